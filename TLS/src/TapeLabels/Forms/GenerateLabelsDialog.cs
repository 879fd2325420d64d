using System.Drawing;
using System.Windows.Forms;
using TapeLabels.Classes.TLSUI;
using TapeLabels.UserControls;

namespace TapeLabels.Forms
{
	/// <summary>
	/// Hosts an automatic-mode editor of its own, so labels can be generated for the advanced list
	/// without touching the main window's automatic settings.
	/// </summary>
	public class GenerateLabelsDialog : TLSSubForm
	{
		private Panel panelButtons;
		private Button btnOk;
		private Button btnCancel;

		public AutomaticModeEditor AutomaticModeEditor { get; private set; }

		public GenerateLabelsDialog(MainForm owner) : base(owner)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			AutomaticModeEditor = new AutomaticModeEditor(MainForm) { Dock = DockStyle.Fill };
			btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(310, 8), Size = new Size(75, 23) };
			btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(391, 8), Size = new Size(75, 23) };
			panelButtons = new Panel { Name = "panelButtons", Dock = DockStyle.Bottom, Height = 40 };
			panelButtons.Controls.AddRange(new Control[] { btnOk, btnCancel });
			// The editor fills what the button row leaves, so it is added first.
			Controls.Add(AutomaticModeEditor);
			Controls.Add(panelButtons);
			CancelButton = btnCancel;
			ClientSize = new Size(478, 532);
			MinimizeBox = false;
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "GenerateLabelsDialog";
			Text = "Generate labels";
		}
	}
}
