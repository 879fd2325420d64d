using System.ComponentModel;
using System.Windows.Forms;
using TapeLabels.Forms;

namespace TapeLabels.Classes.TLSUI
{
	/// <summary>
	/// Base of the editors and the status bar shown in the main window.
	/// </summary>
	public class TLSUserControl : UserControl
	{
		protected IContainer components;

		public MainForm MainForm { get; }

		/// <summary>
		/// Whether the control takes the program's colours; the status bar, which draws its own, turns it off.
		/// </summary>
		public bool UseTLSColors { get; set; } = true;

		public TLSUserControl()
		{
		}

		public TLSUserControl(MainForm owner)
		{
			MainForm = owner;
		}
	}
}
