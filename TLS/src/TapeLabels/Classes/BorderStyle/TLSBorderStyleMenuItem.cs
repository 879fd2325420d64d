/*
 * Hosts a TLSBorderStyleComboBox as a menu item that the designer offers in menu strips and
 * context menu strips, and exposes the hosted control again, cast to that type, through ComboBox.
 */
namespace TapeLabels.Classes.BorderStyle
{
    using System.Windows.Forms.Design;
    using TapeLabels.Classes.TLSUI;

    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.MenuStrip | ToolStripItemDesignerAvailability.ContextMenuStrip)]
    public sealed class TLSBorderStyleMenuItem : CustomToolStripControlHost
    {
        #region Properties
        public TLSBorderStyleComboBox ComboBox => Control as TLSBorderStyleComboBox;
        #endregion
        public TLSBorderStyleMenuItem() : base(new TLSBorderStyleComboBox())
        {

        }
    }
}
