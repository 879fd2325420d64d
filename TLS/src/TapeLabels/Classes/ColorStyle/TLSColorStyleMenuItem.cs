/*
 * Lets the color style combo box sit in menu strips and context menus by hosting a new
 * TLSColorStyleComboBox, exposed typed through ComboBox.
 */
using System.Security.Permissions;
using System.Windows.Forms.Design;
using TapeLabels.Classes.TLSUI;

namespace TapeLabels.Classes.ColorStyle
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.MenuStrip | ToolStripItemDesignerAvailability.ContextMenuStrip)]
    public sealed class TLSColorStyleMenuItem : CustomToolStripControlHost
    {
        public TLSColorStyleComboBox ComboBox => Control as TLSColorStyleComboBox;

        public TLSColorStyleMenuItem() : base(new TLSColorStyleComboBox())
        {
        }
    }
}
