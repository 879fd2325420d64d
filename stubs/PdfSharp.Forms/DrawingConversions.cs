// Conversion helper: PDFsharp 6 core has no implicit System.Drawing Color->XColor or Pen->XPen conversion.
using System.Drawing;

namespace PdfSharp.Drawing
{
    public static class DrawingConversions
    {
        public static XColor ToXColor(this Color color) => XColor.FromArgb(color.A, color.R, color.G, color.B);

        // System.Drawing's DashStyle and XDashStyle list the same styles in the same order.
        public static XPen ToXPen(this Pen pen) => new XPen(pen.Color.ToXColor(), pen.Width) { DashStyle = (XDashStyle)pen.DashStyle };
    }
}
