using System.Windows.Forms;
using TapeLabels.UserControls;

namespace TapeLabels.Classes.TLSUI
{
    /// <summary>
    /// The one-character text box inside a LabelLetterEditor.
    /// </summary>
    public class TLSLabelLetterTextBox : TextBox
    {
        /// <summary>
        /// The last accepted character; invalid input is reverted to it.
        /// </summary>
        public string LastText { get; set; }

        /// <summary>
        /// The editor that holds this text box.
        /// </summary>
        public LabelLetterEditor LabelLetterEditor() => Parent as LabelLetterEditor;
    }
}
