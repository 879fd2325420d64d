using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TapeLabels.Classes.TLSUI;
using TapeLabels.Forms;

namespace TapeLabels.UserControls
{
	/// <summary>
	/// The tape manager tab; the ribbon announces it as coming soon, so it shows only that notice.
	/// </summary>
	public class TapeManager : TLSUserControl
	{
		private Label lblComingSoon;

		public TapeManager(MainForm owner) : base(owner)
		{
			lblComingSoon = new Label { Name = "lblComingSoon", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font.FontFamily, 16f) };
			Controls.Add(lblComingSoon);
			Name = "TapeManager";
		}

		/// <summary>
		/// Shows the notice in the current language; runs each time the tab is opened.
		/// </summary>
		public void Initialize()
		{
			lblComingSoon.Text = MainForm.GetLocalizedText("Language/Controls/TapeManager/lblComingSoon", "The tape manager is coming soon!");
		}

		/// <summary>
		/// Opens the program's website; the code names no other page to follow.
		/// </summary>
		public void Facebook()
		{
			Process.Start(Program.Website);
		}
	}
}
