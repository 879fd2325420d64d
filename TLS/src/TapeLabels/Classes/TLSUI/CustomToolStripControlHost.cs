/*
 * Hosts a WinForms control in a ToolStrip; the parameterless constructor hosts a new blank
 * Control.
 */
using System.Windows.Forms;

namespace TapeLabels.Classes.TLSUI
{
    public class CustomToolStripControlHost : ToolStripControlHost
    {
        public CustomToolStripControlHost() : base(new Control())
        {
        }

        public CustomToolStripControlHost(Control c) : base(c)
        {
        }
    }
}
