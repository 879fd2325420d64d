/*
 * Modal dialog that collects tape labels typed as free text, separated by comma, semicolon or
 * whitespace. A caller invokes GetLabels with a maximum length, which stores it and shows the
 * form; the Shown handler then puts that length into the localized instruction text. While the
 * user types, KeyUp turns the text red when it contains unsupported characters. When focus leaves
 * the box, Validating repeats the check and blocks the focus change on failure, and Validated
 * copies the text into Labels. The Cancel button has CausesValidation off, so it closes the dialog
 * without these checks.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO.Compression;
using System.Drawing;
using TapeLabels.Classes;
using TapeLabels.Forms;
using TapeLabels.Classes.TLSUI;

namespace TapeLabels.Forms
{
    public class AddLabelDialog : TLSSubForm
    {
        /// <summary>
        /// Set by GetLabels before ShowDialog, and read only when the Shown handler formats the
        /// instruction text.
        /// </summary>
        private int _maxLength;

        private Label lbInfo;
        private TextBox tbInput;
        private Button btnCancel;
        private Button btnOk;

        #region IDisposable-Implementierung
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

        public string Labels
        {
            get;
            private set;
        }

        public AddLabelDialog(MainForm owner) : base(owner)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text is uppercased before matching, so a lowercase letter passes if its uppercase
        /// form is supported. Because the pattern uses +, empty text fails, which cancels the focus
        /// change and keeps the user in the box.
        /// </summary>
        private void tbInput_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
            {
                return;
            }
            string pattern = "^[" + TapeLabelStudio.Resources.Strings.SupportedCharacters + ",;\\s)]+$";
            e.Cancel = !Regex.IsMatch(tb.Text.ToUpper(), pattern);
            tb.ForeColor = (e.Cancel) ? System.Drawing.Color.Red : System.Drawing.SystemColors.WindowText;
        }

        /// <summary>
        /// This handler only recolors the text and never blocks input. Its pattern leaves out the
        /// closing parenthesis that Validating accepts.
        /// </summary>
        private void tbInput_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
            {
                return;
            }
            string pattern = "^[" + TapeLabelStudio.Resources.Strings.SupportedCharacters + ",;\\s]+$";
            tb.ForeColor = Regex.IsMatch(tb.Text.ToUpper(), pattern) ? System.Drawing.SystemColors.WindowText : System.Drawing.Color.Red;
        }

        public DialogResult GetLabels(int maxLength)
        {
            _maxLength = maxLength;
            return ShowDialog();
        }

        /// <summary>
        /// Runs only when Validating did not cancel, and stores the text as typed, not uppercased.
        /// </summary>
        private void tbInput_Validated(object sender, System.EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
            {
                return;
            }
            Labels = tb.Text;
        }

        private void AddLabelDialog_Shown(object sender, EventArgs e)
        {
            lbInfo.Text = this.MainForm.GetLocalizedText("Language/Controls/AddLabelDialog/lbInfo", "Please add as many labels as you want. Labels must contain a combination\r\n of {0} alphanumerical characters and must be separated by comma, semicolon or new line.", _maxLength);
        }

        /// <summary>Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.</summary>
        protected void InitializeComponent()
        {
            lbInfo = new Label();
            tbInput = new TextBox();
            btnCancel = new Button();
            btnOk = new Button();
            SuspendLayout();
            // 
            // lbInfo
            // 
            lbInfo.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            lbInfo.Location = new Point(15, 15);
            lbInfo.Name = "lbInfo";
            lbInfo.Size = new Size(471, 38);
            lbInfo.TabIndex = 0;
            lbInfo.Text = "label1";
            // 
            // tbInput
            // 
            tbInput.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            tbInput.Location = new Point(14, 68);
            tbInput.Multiline = true;
            tbInput.Name = "tbInput";
            tbInput.Size = new Size(472, 182);
            tbInput.TabIndex = 1;
            tbInput.KeyUp += tbInput_KeyUp;
            tbInput.Validating += tbInput_Validating;
            tbInput.Validated += tbInput_Validated;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnCancel.CausesValidation = false;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(411, 258);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 13;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            btnOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(330, 258);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 12;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // AddLabelDialog
            // 
            AutoScaleDimensions = new SizeF(7.0F, 15.0F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(500, 293);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(tbInput);
            Controls.Add(lbInfo);
            Font = new Font("Segoe UI", 9F);
            ForeColor = System.Drawing.SystemColors.ControlText;
            Margin = new Padding(2, 2, 2, 2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddLabelDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "AddLabelDialog";
            Shown += AddLabelDialog_Shown;
            ResumeLayout(false);
            PerformLayout();
        }

    }

}
