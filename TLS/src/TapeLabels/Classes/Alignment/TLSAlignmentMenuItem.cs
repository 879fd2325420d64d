/*
 * Hosts a TLSAlignmentComboBox in a tool strip item that the designer offers only in menu strips
 * and context menus, and exposes the hosted control typed as that combo box.
 */
using System.Windows.Forms.Design;
using TapeLabels.Classes.TLSUI;

namespace TapeLabels.Classes.Alignment
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.MenuStrip | ToolStripItemDesignerAvailability.ContextMenuStrip)]
    public sealed class TLSAlignmentMenuItem : CustomToolStripControlHost 
    {
        public TLSAlignmentComboBox ComboBox
        {
            get
            {
                // The cast uses as, so this gives null if the hosted control is ever something
                // other than a TLSAlignmentComboBox.
                return Control as TLSAlignmentComboBox;
            }
        }
        public TLSAlignmentMenuItem() : base(new TLSAlignmentComboBox())
        {
        }
    }
}
