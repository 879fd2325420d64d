using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TapeLabels.Classes.TLSUI;
using XMLSettings;

namespace TapeLabels.Forms
{
	/// <summary>
	/// Picks a template's paper: a PDFsharp page size name, a custom "WxH" size in millimetres, or
	/// continuous paper, for which PaperSize holds only the width in millimetres (the forms
	/// TLSXMLTemplate.GetPageSize reads).
	/// </summary>
	public class PaperSizeDialog : TLSSubForm
	{
		private const string Custom = "Custom";

		private CheckBox chkContinous;
		private ComboBox boxPaperSize;
		private Label lblWidth;
		private Label lblHeight;
		private NumericUpDown nudWidth;
		private NumericUpDown nudHeight;
		private Button btnOk;
		private Button btnCancel;

		public string PaperSize
		{
			get
			{
				string width = nudWidth.Value.ToString(CultureInfo.InvariantCulture);
				if (ContinousPaper) return width;
				return (string)boxPaperSize.SelectedItem == Custom ? width + "x" + nudHeight.Value.ToString(CultureInfo.InvariantCulture) : (string)boxPaperSize.SelectedItem;
			}
		}

		public bool ContinousPaper => chkContinous.Checked;

		public PaperSizeDialog(MainForm owner) : base(owner)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the dialog with the given paper selected; a number names a PageSize by value.
		/// </summary>
		public DialogResult ShowDialog(string paperSize, bool continousPaper)
		{
			paperSize ??= string.Empty;
			chkContinous.Checked = continousPaper;
			boxPaperSize.SelectedItem = Custom;
			if (continousPaper)
			{
				SetMillimeters(nudWidth, paperSize.ToDouble(210));
			}
			else if (paperSize.ToLower().Contains("x") && !Enum.IsDefined(typeof(PdfSharp.PageSize), paperSize))
			{
				string[] vals = paperSize.ToLower().Split(new[] { 'x' }, 2);
				SetMillimeters(nudWidth, vals[0].ToDouble(210));
				SetMillimeters(nudHeight, vals[1].ToDouble(297));
			}
			else if (Enum.TryParse(paperSize, out PdfSharp.PageSize size) && size != PdfSharp.PageSize.Undefined)
			{
				boxPaperSize.SelectedItem = size.ToString();
			}
			UpdateControls(this, EventArgs.Empty);
			return ShowDialog();
		}

		private static void SetMillimeters(NumericUpDown nud, double value)
		{
			nud.Value = Math.Max(nud.Minimum, Math.Min(nud.Maximum, (decimal)value));
		}

		private void UpdateControls(object sender, EventArgs e)
		{
			bool custom = (string)boxPaperSize.SelectedItem == Custom;
			boxPaperSize.Enabled = !ContinousPaper;
			nudWidth.Enabled = ContinousPaper || custom;
			nudHeight.Enabled = !ContinousPaper && custom;
		}

		private void InitializeComponent()
		{
			chkContinous = new CheckBox { Name = "chkContinous", Text = "Continuous paper", AutoSize = true, Location = new Point(12, 12) };
			boxPaperSize = new ComboBox { Name = "boxPaperSize", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 40), Size = new Size(300, 21) };
			boxPaperSize.Items.AddRange(Enum.GetNames(typeof(PdfSharp.PageSize)).Where(n => n != nameof(PdfSharp.PageSize.Undefined)).Cast<object>().ToArray());
			boxPaperSize.Items.Add(Custom);
			lblWidth = new Label { Name = "lblWidth", Text = "Width (mm)", AutoSize = true, Location = new Point(12, 75) };
			nudWidth = new NumericUpDown { Name = "nudWidth", DecimalPlaces = 1, Minimum = 1, Maximum = 2000, Value = 210, Location = new Point(160, 73), Size = new Size(152, 20) };
			lblHeight = new Label { Name = "lblHeight", Text = "Height (mm)", AutoSize = true, Location = new Point(12, 101) };
			nudHeight = new NumericUpDown { Name = "nudHeight", DecimalPlaces = 1, Minimum = 1, Maximum = 2000, Value = 297, Location = new Point(160, 99), Size = new Size(152, 20) };
			btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(156, 135), Size = new Size(75, 23) };
			btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(237, 135), Size = new Size(75, 23) };
			chkContinous.CheckedChanged += UpdateControls;
			boxPaperSize.SelectedIndexChanged += UpdateControls;
			Controls.AddRange(new Control[] { chkContinous, boxPaperSize, lblWidth, nudWidth, lblHeight, nudHeight, btnOk, btnCancel });
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			ClientSize = new Size(324, 170);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "PaperSizeDialog";
			Text = "Paper size";
		}
	}
}
