/*
 * Builds and runs a modal prompt with a label, a text box and OK/Cancel buttons, then writes the
 * text box contents back to the caller's ref value. An optional validation delegate runs when the
 * dialog closes with OK, and a non-empty message keeps the dialog open behind an error box.
 */
using System;
using Drawing=System.Drawing;
using Forms=System.Windows.Forms;

namespace XMLLocalization {
    /// <summary>
    /// Receives the entered text. It returns "" to accept, or the message to show.
    /// </summary>
    public delegate string InputBoxValidation(string input);

    public class InputBox {
        public static Forms.DialogResult Show(string title, string promptText, ref string value, InputBoxValidation validation = null) {
            Forms.Form form = new Forms.Form();
            Forms.Label label = new Forms.Label();
            Forms.TextBox textBox = new Forms.TextBox();
            Forms.Button buttonOk = new Forms.Button();
            Forms.Button buttonCancel = new Forms.Button();

            form.Text = title;
            label.Text = promptText;
            // The incoming value is shown as the starting text, so callers pass the current value
            // when they want it edited.
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = Forms.DialogResult.OK;
            buttonCancel.DialogResult = Forms.DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor |= Forms.AnchorStyles.Right;
            buttonOk.Anchor = Forms.AnchorStyles.Bottom | Forms.AnchorStyles.Right;
            buttonCancel.Anchor = Forms.AnchorStyles.Bottom | Forms.AnchorStyles.Right;

            form.ClientSize = new Drawing.Size(396, 107);
            form.Controls.AddRange(new Forms.Control[] { label, textBox, buttonOk, buttonCancel });
            // The controls are added before this width change so that the right-anchored text box
            // stretches and the buttons move with the new width. The auto-sized label's Right edge
            // sets the width: a label ending at 150 gives the floor of 300, and one ending at 450
            // gives 460.
            form.ClientSize = new Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = Forms.FormBorderStyle.FixedDialog;
            form.StartPosition = Forms.FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            
            if (validation != null) {
                form.FormClosing += (sender, e) => {
                    if (form.DialogResult == Forms.DialogResult.OK) {
                        var validationMessage = validation(textBox.Text);
                        // Assigning the comparison to e.Cancel keeps the form open for any result
                        // other than exactly "", including null.
                        if (e.Cancel = validationMessage != "") {
                            Forms.MessageBox.Show(form, validationMessage, "Validation Error", 
                                Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                            textBox.Focus();
                        }
                    }
                };
            }
            
            var dialogResult = form.ShowDialog();
            // The value is copied back even after Cancel, so callers must check the returned
            // result before using it.
            value = textBox.Text;
            return dialogResult;
        }
    }
}
