using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TapeLabels.Classes.TLSUI;
using BorderStyle = TapeLabels.Classes.BorderStyle.BorderStyle;

namespace TapeLabels.Forms
{
	/// <summary>
	/// Edits one side of a border style (colour, width, dash style); the counterpart of
	/// BorderCornerStyleDialog. The values go into the given BorderStyle only on OK.
	/// </summary>
	public class BorderStyleDialog : TLSSubForm
	{
		private Label lblLineWidth;
		private NumericUpDown udLinewidth;
		private Label lblStyle;
		private ComboBox cbBorderstyle;
		private Label lblBorderColor;
		private Panel panelBorderColorPreview;
		private Button btnSelectBorderColor;
		private Button btnOk;
		private Button btnCancel;

		private BorderStyle _border;

		/// <summary>
		/// Must be set before showing; a Width above 20 raises the box's Maximum to it.
		/// </summary>
		public BorderStyle Border
		{
			get => _border;
			set
			{
				_border = value;
				udLinewidth.Maximum = Math.Max(udLinewidth.Maximum, (decimal)value.Width);
				udLinewidth.Value = (decimal)value.Width;
				cbBorderstyle.SelectedIndex = (int)value.DashStyle;
				panelBorderColorPreview.BackColor = value.Color;
			}
		}

		public BorderStyleDialog(MainForm owner) : base(owner)
		{
			InitializeComponent();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Border.Color = panelBorderColorPreview.BackColor;
			Border.Width = (double)udLinewidth.Value;
			Border.DashStyle = (DashStyle)cbBorderstyle.SelectedIndex;
		}

		private void btnSelectBorderColor_Click(object sender, EventArgs e)
		{
			Color? c = ExtendedColorDialog.GetColor(panelBorderColorPreview.BackColor, MainForm);
			if (c != null) panelBorderColorPreview.BackColor = c.Value;
		}

		/// <summary>
		/// The item index doubles as the DashStyle value, Solid = 0 to DashDotDot = 4.
		/// </summary>
		private void cbBorderstyle_DrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index <= -1) return;
			e.DrawBackground();
			using Pen p = new Pen(Color.Black, 3) { DashStyle = (DashStyle)e.Index };
			e.Graphics.DrawLine(p, e.Bounds.Left + 5, e.Bounds.Top + 7, e.Bounds.Right - 10, e.Bounds.Top + 7);
		}

		private void InitializeComponent()
		{
			lblLineWidth = new Label { Name = "lblLineWidth", Text = "Line width", AutoSize = true, Location = new Point(13, 14) };
			udLinewidth = new NumericUpDown { Name = "udLinewidth", DecimalPlaces = 1, Maximum = 20, Location = new Point(16, 30), Size = new Size(226, 20) };
			lblStyle = new Label { Name = "lblStyle", Text = "Style", AutoSize = true, Location = new Point(13, 60) };
			cbBorderstyle = new ComboBox { Name = "cbBorderstyle", DrawMode = DrawMode.OwnerDrawFixed, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(16, 76), Size = new Size(465, 21) };
			cbBorderstyle.Items.AddRange(new object[] { "Solid = 0", "Dash = 1", "Dot = 2", "DashDot = 3", "DashDotDot = 4" });
			cbBorderstyle.DrawItem += cbBorderstyle_DrawItem;
			lblBorderColor = new Label { Name = "lblBorderColor", Text = "Color", AutoSize = true, Location = new Point(13, 109) };
			panelBorderColorPreview = new Panel { Name = "panelBorderColorPreview", Location = new Point(16, 126), Size = new Size(20, 20) };
			btnSelectBorderColor = new Button { Name = "btnSelectBorderColor", Text = "Select", Location = new Point(44, 125), Size = new Size(75, 23) };
			btnSelectBorderColor.Click += btnSelectBorderColor_Click;
			btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(325, 170), Size = new Size(75, 23) };
			btnOk.Click += btnOk_Click;
			btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(406, 170), Size = new Size(75, 23) };
			ClientSize = new Size(494, 205);
			Controls.AddRange(new Control[] { lblLineWidth, udLinewidth, lblStyle, cbBorderstyle, lblBorderColor, panelBorderColorPreview, btnSelectBorderColor, btnOk, btnCancel });
			CancelButton = btnCancel;
			BackColor = Color.White;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "BorderStyleDialog";
			Text = "BorderStyleDialog";
		}
	}
}
