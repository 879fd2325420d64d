using PdfSharp.Drawing;

namespace TLS.Classes.BorderStyles
{
    /// <summary>
    /// Draws the bottom-left corner of a label frame; every mark is anchored on rect.Left and
    /// rect.Bottom.
    /// </summary>
    public class BottomLeftBorderCornerStyle : BorderCornerStyle
    {
        public override void DrawSimpleEdge(XGraphics g, XRect rect)
        {
            // The arc box sits Size up from the bottom edge; the sweep from 90 to 180 degrees
            // traces the quarter circle touching the left and bottom sides.
            g.DrawArc(XPen, rect.Left, rect.Bottom - Size, Size, Size, 90, 90);
        }

        public override void DrawCrossMarkEdgeInsideOut(XGraphics g, XRect rect)
        {
            g.DrawLine(XPen, rect.Left, rect.Bottom, rect.Left + Size, rect.Bottom);
            g.DrawLine(XPen, rect.Left, rect.Bottom, rect.Left, rect.Bottom - Size);
        }

        public override void DrawCrossMarkEdgeOutsideIn(XGraphics g, XRect rect)
        {
            g.DrawLine(XPen, rect.Left, rect.Bottom, rect.Left - Size, rect.Bottom);
            g.DrawLine(XPen, rect.Left, rect.Bottom, rect.Left, rect.Bottom + Size);
        }

        public override void DrawCropMarkCross(XGraphics g, XRect rect)
        {
            // Centred on the corner, half a Size each way.
            DrawCropMarkAtPosition(g, rect.Left - Size / 2, rect.Bottom - Size / 2);
        }
    }
}
