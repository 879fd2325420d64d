/*
 * A modal dialog for editing a BorderCornerStyle: setting BorderCorner loads the object's width,
 * dash style, colour, corner shape and size into the controls, and OK writes the control values
 * back into that same object. Both combo boxes are owner-drawn. The dash list draws a sample line
 * for each item, and the shape list draws localized enum names onto a white or gradient
 * background. The colour button changes only the preview panel, which OK then reads as the new
 * colour.
 */
using System;
using System.Windows.Forms;
using System.IO.Compression;
using System.Collections.Generic;
using System.Drawing;
using TapeLabels.Classes;
using TapeLabels.Classes.BorderStyle;
using TapeLabels.Forms;
using TapeLabels.Classes.TLSUI;

namespace TapeLabels.Forms
{
    /// <summary>
    /// Edits a BorderCornerStyle in place; the caller's object is changed, not a copy.
    /// </summary>
    public class BorderCornerStyleDialog : TLSSubForm
    {
        #region IDisposable-Implementierung
        /// <summary>
        /// The designer container; the null check in Dispose skips it when nothing was assigned to
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private System.Windows.Forms.Button btnSelectCornerColor;
        private System.Windows.Forms.NumericUpDown udLinewidth;
        private System.Windows.Forms.Label lblLineWidth;
        private System.Windows.Forms.ComboBox cbBorderstyle;
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.Label lblCornerColor;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.NumericUpDown udCornersize;
        private System.Windows.Forms.Label lblCornerSize;
        private System.Windows.Forms.Label lblCornerStyle;
        private System.Windows.Forms.ComboBox boxCornerStyle;
        private System.Windows.Forms.Panel panelCornerColorPreview;

        /// <summary>
        /// Shared by the BorderCorner setter and btnOk_Click, which writes straight into this
        /// object.
        /// </summary>
        private BorderCornerStyle _borderCorner;

        /// <summary>
        /// Must be set before showing. The setter needs a non-null value and throws when Width or
        /// Size lie below 0 or DashStyle is above 4; a Width or Size above 20 raises its box's
        /// Maximum to it.
        /// </summary>
        public BorderCornerStyle BorderCorner
        {
            get
            {
                return _borderCorner;
            }
            set
            {
                _borderCorner = value;
                this.panelCornerColorPreview.BackColor = this._borderCorner.Color;
                // Raising Maximum first keeps the next assignment inside the range: a Width of 25
                // lifts Maximum from 20 to 25, while a Width of 5 leaves it at 20.
                this.udLinewidth.Maximum = Math.Max(this.udLinewidth.Maximum, (decimal)BorderCorner.Width);
                this.udLinewidth.Value = (decimal)BorderCorner.Width;
                // This relies on the five items added in InitializeComponent being in DashStyle
                // order, Solid = 0 to DashDotDot = 4.
                this.cbBorderstyle.SelectedIndex = (int)BorderCorner.DashStyle;
                this.panelCornerColorPreview.BackColor = BorderCorner.Color;
                // The data source is rebound on every set, so SelectedItem must be assigned after
                // it.
                this.boxCornerStyle.DataSource = Enum.GetValues(typeof(BorderCornerStyleType));
                this.boxCornerStyle.SelectedItem = BorderCorner.BorderCornerStyleType;
                this.udCornersize.Maximum = Math.Max(this.udCornersize.Maximum, (decimal)BorderCorner.Size);
                this.udCornersize.Value = (decimal)BorderCorner.Size;
            }
        }

        public BorderCornerStyleDialog(MainForm owner) : base(owner)
        {
            // This builds the controls and wires the Click and DrawItem handlers; the BorderCorner
            // setter relies on these controls already existing.
            InitializeComponent();
        }

        private void BorderCornerStyleDialog_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The item index doubles as the DashStyle value, so the list order must follow the
        /// DashStyle enum from Solid = 0.
        /// </summary>
        private void cbBorderstyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 arrives when there is no item to draw.
            if (e.Index <= -1)
            {
                return;
            }
            // The item index becomes the pen's dash pattern, so index 2 draws a dotted 3-pixel
            // line.
            Pen p = new Pen(Color.Black)
            {
                Width = 3,
                DashStyle = (System.Drawing.Drawing2D.DashStyle)e.Index
            };
            // The sample line runs 7 pixels below the item's top edge, from 5 pixels inside the
            // left edge to 10 pixels short of the right edge.
            e.Graphics.DrawLine(p, e.Bounds.Left + 5, e.Bounds.Top + 7, e.Bounds.Right - 10, e.Bounds.Top + 7);
        }

        /// <summary>
        /// btnOk has DialogResult.OK, so the dialog closes with OK after this handler runs;
        /// btnCancel and the Escape key close it without reaching this code.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Width, dash, size, shape and colour are copied back only on OK, so Cancel leaves them
            // as they were.
            this.BorderCorner.Color = this.panelCornerColorPreview.BackColor;
            this.BorderCorner.Width = (double)this.udLinewidth.Value;
            this.BorderCorner.DashStyle = (System.Drawing.Drawing2D.DashStyle)this.cbBorderstyle.SelectedIndex;
            this.BorderCorner.Size = (float)this.udCornersize.Value;
            // SelectedItem holds a boxed BorderCornerStyleType from the enum data source, so the
            // cast gets the value back.
            this.BorderCorner.BorderCornerStyleType = (BorderCornerStyleType)this.boxCornerStyle.SelectedItem;
        }

        private void btnBordercolor_Click(object sender, EventArgs e)
        {
            // A null result leaves the colour as it was.
            Color? c = ExtendedColorDialog.GetColor(this.panelCornerColorPreview.BackColor, this.MainForm);
            // No colour comes back when the picker is left without a choice.
            if (c == null)
            {
                return;
            }
            // The colour is only shown in the preview here and is written back on OK.
            this.panelCornerColorPreview.BackColor = (Color)c;
        }

        private void boxCornerStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The item is drawn into a bitmap first, then copied to the item bounds in one call.
            using Bitmap bmp = new Bitmap(e.Bounds.Width, e.Bounds.Height);
            using Graphics g = Graphics.FromImage(bmp);
            // Selected is one flag among others in State, so it is masked out before comparing.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // A horizontal gradient from ColorVariable on the left to white on the right marks
                // the selected item.
                Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height), this.MainForm.ColorVariable, Color.White, 0.0F);
                g.FillRectangle(b, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }
            else
            {
                g.FillRectangle(Brushes.White, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }
            ComboBox cb = sender as ComboBox;
            // Out-of-range indexes return before any text is drawn, so the background bitmap is
            // never copied to the screen for them.
            if (cb == null || e.Index <= -1 || e.Index >= cb.Items.Count)
            {
                return;
            }
            // With the enum array as data source, ToString yields the member name, which becomes
            // both the last part of the localization key and the fallback text.
            string text = cb.Items[e.Index].ToString();
            // The enum name is the key suffix and also the fallback text.
            text = this.MainForm.GetLocalizedText("Language/Controls/BorderCornerStyleDialog/CornerStyles/" + text, text);
            // Text is drawn in the dialog's font at a 1-pixel offset inside the bitmap.
            g.DrawString(text, Font, Brushes.Black, 1, 1);
            // The finished bitmap is copied to the item's top-left corner in one call.
            e.Graphics.DrawImage(bmp, e.Bounds.Left, e.Bounds.Top);
        }

        /// <summary>Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.</summary>
        protected void InitializeComponent()
        {
            btnCancel = new System.Windows.Forms.Button();
            lblCornerStyle = new System.Windows.Forms.Label();
            udCornersize = new System.Windows.Forms.NumericUpDown();
            boxCornerStyle = new System.Windows.Forms.ComboBox();
            btnSelectCornerColor = new System.Windows.Forms.Button();
            lblCornerSize = new System.Windows.Forms.Label();
            lblCornerColor = new System.Windows.Forms.Label();
            cbBorderstyle = new System.Windows.Forms.ComboBox();
            lblLineWidth = new System.Windows.Forms.Label();
            lblStyle = new System.Windows.Forms.Label();
            udLinewidth = new System.Windows.Forms.NumericUpDown();
            panelCornerColorPreview = new System.Windows.Forms.Panel();
            btnOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)udCornersize).BeginInit();
            ((System.ComponentModel.ISupportInitialize)udLinewidth).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(406, 221);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 56;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblCornerStyle
            // 
            this.lblCornerStyle.AutoSize = true;
            this.lblCornerStyle.Location = new System.Drawing.Point(13, 14);
            this.lblCornerStyle.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblCornerStyle.Name = "lblCornerStyle";
            this.lblCornerStyle.Size = new System.Drawing.Size(64, 13);
            this.lblCornerStyle.TabIndex = 0;
            this.lblCornerStyle.Text = "Corner Style";
            // 
            // udCornersize
            // 
            this.udCornersize.Location = new System.Drawing.Point(255, 77);
            this.udCornersize.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.udCornersize.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.udCornersize.Name = "udCornersize";
            this.udCornersize.Size = new System.Drawing.Size(226, 20);
            this.udCornersize.TabIndex = 59;
            this.udCornersize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // boxCornerStyle
            // 
            this.boxCornerStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.boxCornerStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.boxCornerStyle.FormattingEnabled = true;
            this.boxCornerStyle.Location = new System.Drawing.Point(16, 30);
            this.boxCornerStyle.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.boxCornerStyle.Name = "boxCornerStyle";
            this.boxCornerStyle.Size = new System.Drawing.Size(465, 21);
            this.boxCornerStyle.TabIndex = 1;
            this.boxCornerStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.boxCornerStyle_DrawItem);
            // 
            // btnSelectCornerColor
            // 
            this.btnSelectCornerColor.Location = new System.Drawing.Point(44, 172);
            this.btnSelectCornerColor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSelectCornerColor.Name = "btnSelectCornerColor";
            this.btnSelectCornerColor.Size = new System.Drawing.Size(75, 23);
            this.btnSelectCornerColor.TabIndex = 53;
            this.btnSelectCornerColor.Text = "Select";
            this.btnSelectCornerColor.UseVisualStyleBackColor = true;
            this.btnSelectCornerColor.Click += new System.EventHandler(this.btnBordercolor_Click);
            // 
            // lblCornerSize
            // 
            this.lblCornerSize.AutoSize = true;
            this.lblCornerSize.BackColor = System.Drawing.Color.Transparent;
            this.lblCornerSize.Location = new System.Drawing.Point(252, 61);
            this.lblCornerSize.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblCornerSize.Name = "lblCornerSize";
            this.lblCornerSize.Size = new System.Drawing.Size(59, 13);
            this.lblCornerSize.TabIndex = 58;
            this.lblCornerSize.Text = "Corner size";
            // 
            // lblCornerColor
            // 
            this.lblCornerColor.AutoSize = true;
            this.lblCornerColor.BackColor = System.Drawing.Color.Transparent;
            this.lblCornerColor.Location = new System.Drawing.Point(13, 156);
            this.lblCornerColor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblCornerColor.Name = "lblCornerColor";
            this.lblCornerColor.Size = new System.Drawing.Size(31, 13);
            this.lblCornerColor.TabIndex = 52;
            this.lblCornerColor.Text = "Color";
            // 
            // cbBorderstyle
            // 
            this.cbBorderstyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbBorderstyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBorderstyle.FormattingEnabled = true;
            this.cbBorderstyle.Items.AddRange(new object[] {
            "Solid = 0",
            "Dash = 1",
            "Dot = 2",
            "DashDot = 3",
            "DashDotDot = 4"});
            this.cbBorderstyle.Location = new System.Drawing.Point(16, 123);
            this.cbBorderstyle.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbBorderstyle.Name = "cbBorderstyle";
            this.cbBorderstyle.Size = new System.Drawing.Size(465, 21);
            this.cbBorderstyle.TabIndex = 54;
            this.cbBorderstyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbBorderstyle_DrawItem);
            // 
            // lblLineWidth
            // 
            this.lblLineWidth.AutoSize = true;
            this.lblLineWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblLineWidth.Location = new System.Drawing.Point(13, 61);
            this.lblLineWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblLineWidth.Name = "lblLineWidth";
            this.lblLineWidth.Size = new System.Drawing.Size(55, 13);
            this.lblLineWidth.TabIndex = 50;
            this.lblLineWidth.Text = "Line width";
            // 
            // lblStyle
            // 
            this.lblStyle.AutoSize = true;
            this.lblStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblStyle.Location = new System.Drawing.Point(13, 107);
            this.lblStyle.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(30, 13);
            this.lblStyle.TabIndex = 51;
            this.lblStyle.Text = "Style";
            // 
            // udLinewidth
            // 
            this.udLinewidth.Location = new System.Drawing.Point(16, 77);
            this.udLinewidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.udLinewidth.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.udLinewidth.Name = "udLinewidth";
            this.udLinewidth.Size = new System.Drawing.Size(226, 20);
            this.udLinewidth.TabIndex = 55;
            this.udLinewidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // panelCornerColorPreview
            // 
            this.panelCornerColorPreview.Location = new System.Drawing.Point(16, 173);
            this.panelCornerColorPreview.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panelCornerColorPreview.Name = "panelCornerColorPreview";
            this.panelCornerColorPreview.Size = new System.Drawing.Size(20, 20);
            this.panelCornerColorPreview.TabIndex = 60;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(325, 221);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 57;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // BorderCornerStyleDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(494, 256);
            this.Controls.Add(this.panelCornerColorPreview);
            this.Controls.Add(this.btnSelectCornerColor);
            this.Controls.Add(this.udCornersize);
            this.Controls.Add(this.lblCornerColor);
            this.Controls.Add(this.lblCornerStyle);
            this.Controls.Add(this.cbBorderstyle);
            this.Controls.Add(this.boxCornerStyle);
            this.Controls.Add(this.lblStyle);
            this.Controls.Add(this.lblCornerSize);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblLineWidth);
            this.Controls.Add(this.udLinewidth);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BorderCornerStyleDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BorderStyleDialog";
            this.Load += new System.EventHandler(this.BorderCornerStyleDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.udCornersize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLinewidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
