using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TapeLabels.Classes.TLSUI;

namespace TapeLabels.Forms
{
	/// <summary>
	/// Shows the program's name, version, copyright and website.
	/// </summary>
	public class AboutForm : TLSSubForm
	{
		public AboutForm(MainForm owner) : base(owner)
		{
			var lblInfo = new Label { Text = $"{Program.Name}\n{Program.Version}\n{Program.Copyright}", Location = new Point(12, 12), Size = new Size(336, 60), Font = GetFont(10) };
			var llWebsite = new LinkLabel { Text = Program.WebsiteLabel, Location = new Point(12, 80), AutoSize = true };
			llWebsite.LinkClicked += (sender, e) => Process.Start(Program.Website);
			var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(273, 110) };
			Controls.AddRange(new Control[] { lblInfo, llWebsite, btnOk });
			AcceptButton = CancelButton = btnOk;
			ClientSize = new Size(360, 145);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "AboutForm";
			Text = "About " + Program.Name;
		}
	}
}
