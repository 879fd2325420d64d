using System;
using System.Drawing;
using System.Windows.Forms;
using TapeLabels.Forms;

namespace TapeLabels.Classes.TLSUI
{
	/// <summary>
	/// Base of the main window and its dialogs; a dialog knows the main window that owns it.
	/// </summary>
	public class TLSSubForm : Form
	{
		public MainForm MainForm { get; }

		public TLSSubForm()
		{
		}

		public TLSSubForm(MainForm owner)
		{
			MainForm = owner;
		}

		/// <summary>
		/// A dialog takes its texts from the language file (Language/Controls/&lt;form name&gt;), like the main window.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			MainForm?.LocalizeContainer(this);
			base.OnLoad(e);
		}

		/// <summary>
		/// The program's UI font in the given size (points).
		/// </summary>
		public Font GetFont(int size)
		{
			return new Font("Segoe UI", size);
		}
	}
}
