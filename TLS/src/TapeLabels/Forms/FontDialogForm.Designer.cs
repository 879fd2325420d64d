namespace TapeLabels.Forms
{
    partial class FontDialogForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwenden Sie "Dispose", um verwendete Ressourcen freizugeben.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        protected void InitializeComponent()
        {
            this.cbFontname = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbFontstyle = new System.Windows.Forms.ComboBox();
            this.lblFont = new System.Windows.Forms.Label();
            this.lblFontstyle = new System.Windows.Forms.Label();
            this.lblFontsize = new System.Windows.Forms.Label();
            this.cbFontsize = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbFontname
            // 
            this.cbFontname.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFontname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontname.FormattingEnabled = true;
            this.cbFontname.Location = new System.Drawing.Point(12, 26);
            this.cbFontname.Name = "cbFontname";
            this.cbFontname.Size = new System.Drawing.Size(366, 24);
            this.cbFontname.TabIndex = 0;
            this.cbFontname.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbFontname_DrawItem);
            this.cbFontname.SelectedIndexChanged += new System.EventHandler(this.cbFontname_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(221, 127);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(302, 127);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbFontstyle
            // 
            this.cbFontstyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFontstyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontstyle.FormattingEnabled = true;
            this.cbFontstyle.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "4",
            "8"});
            this.cbFontstyle.Location = new System.Drawing.Point(12, 83);
            this.cbFontstyle.Name = "cbFontstyle";
            this.cbFontstyle.Size = new System.Drawing.Size(249, 24);
            this.cbFontstyle.TabIndex = 3;
            this.cbFontstyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbFontstyle_DrawItem);
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.Location = new System.Drawing.Point(8, 8);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(31, 15);
            this.lblFont.TabIndex = 4;
            this.lblFont.Text = "Font";
            // 
            // lblFontstyle
            // 
            this.lblFontstyle.AutoSize = true;
            this.lblFontstyle.Location = new System.Drawing.Point(8, 64);
            this.lblFontstyle.Name = "lblFontstyle";
            this.lblFontstyle.Size = new System.Drawing.Size(55, 15);
            this.lblFontstyle.TabIndex = 5;
            this.lblFontstyle.Text = "Fontstyle";
            // 
            // lblFontsize
            // 
            this.lblFontsize.AutoSize = true;
            this.lblFontsize.Location = new System.Drawing.Point(276, 64);
            this.lblFontsize.Name = "lblFontsize";
            this.lblFontsize.Size = new System.Drawing.Size(27, 15);
            this.lblFontsize.TabIndex = 7;
            this.lblFontsize.Text = "Size";
            // 
            // cbFontsize
            // 
            this.cbFontsize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbFontsize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontsize.FormattingEnabled = true;
            this.cbFontsize.Location = new System.Drawing.Point(280, 83);
            this.cbFontsize.Name = "cbFontsize";
            this.cbFontsize.Size = new System.Drawing.Size(98, 24);
            this.cbFontsize.TabIndex = 8;
            this.cbFontsize.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbFontsize_DrawItem);
            this.cbFontsize.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cbFontsize_MeasureItem);
            // 
            // FontDialogForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(389, 162);
            this.Controls.Add(this.cbFontsize);
            this.Controls.Add(this.lblFontsize);
            this.Controls.Add(this.lblFontstyle);
            this.Controls.Add(this.lblFont);
            this.Controls.Add(this.cbFontstyle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cbFontname);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FontDialogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Font";
            this.Load += new System.EventHandler(this.FontDialogForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbFontname;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cbFontstyle;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.Label lblFontstyle;
        private System.Windows.Forms.Label lblFontsize;
        private System.Windows.Forms.ComboBox cbFontsize;
    }
}
