using System.Drawing;
using System.Windows.Forms;
using TapeLabels.Classes.TLSUI;

namespace TapeLabels.Forms
{
	/// <summary>
	/// Edits the info label: whether it is printed before the labels, and its mask with the
	/// placeholders that MainForm.GetInfoLabelText fills in.
	/// </summary>
	public class InfoLabelForm : TLSSubForm
	{
		private readonly CheckBox cbActive = new CheckBox { Text = "Print an info label before the labels", Location = new Point(12, 12), AutoSize = true };
		private readonly TextBox tbMask = new TextBox { Location = new Point(12, 40), Width = 416 };

		private InfoLabelForm(MainForm owner) : base(owner)
		{
			var lblPlaceholders = new Label
			{
				Text = "{lc} number of labels, {fl} first label, {ll} last label, {ol} left offset, {ot} top offset, {tn} template name, {n} new line, {dt} date and time, {dt:format} date and time in a .NET format, e.g. {dt:yyyy-MM-dd}",
				Location = new Point(12, 70), Size = new Size(416, 60)
			};
			var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(272, 140) };
			var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(353, 140) };
			Controls.AddRange(new Control[] { cbActive, tbMask, lblPlaceholders, btnOk, btnCancel });
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			ClientSize = new Size(440, 175);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "InfoLabelForm";
			Text = "Info label";
		}

		/// <summary>
		/// Shows the mask (the default mask when none is set) and the flag; the edited values come back in newMask and newActive.
		/// </summary>
		public static DialogResult ShowDialog(string mask, bool active, MainForm owner, out string newMask, out bool newActive)
		{
			using (var form = new InfoLabelForm(owner))
			{
				form.tbMask.Text = mask ?? owner.DefaultInfoLabel;
				form.cbActive.Checked = active;
				var result = form.ShowDialog(owner);
				newMask = form.tbMask.Text;
				newActive = form.cbActive.Checked;
				return result;
			}
		}
	}
}
