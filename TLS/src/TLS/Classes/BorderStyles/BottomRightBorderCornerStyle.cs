/*
 * Corner drawing for the bottom-right corner of a rectangle. Each method offsets by Size from
 * rect.Right and rect.Bottom, so that every mark centres on that corner.
 */
using PdfSharp.Drawing;

namespace TLS.Classes.BorderStyles
{
    public class BottomRightBorderCornerStyle : BorderCornerStyle
    {
        public override void DrawSimpleEdge(XGraphics g, XRect rect)
        {
            // This is a quarter arc inside the Size square in the corner, sweeping 90 degrees from
            // angle 0.
            g.DrawArc(XPen, rect.Right - Size, rect.Bottom - Size, Size, Size, 0, 90);
        }

        public override void DrawCrossMarkEdgeInsideOut(XGraphics g, XRect rect)
        {
            // Both lines start at the corner and run Size inward, along the bottom edge and up the
            // right edge.
            g.DrawLine(XPen, rect.Right, rect.Bottom, rect.Right - Size, rect.Bottom);
            g.DrawLine(XPen, rect.Right, rect.Bottom, rect.Right, rect.Bottom - Size);
        }

        public override void DrawCrossMarkEdgeOutsideIn(XGraphics g, XRect rect)
        {
            // Both lines run Size outward from the corner, past the rectangle.
            g.DrawLine(XPen, rect.Right, rect.Bottom, rect.Right + Size, rect.Bottom);
            g.DrawLine(XPen, rect.Right, rect.Bottom, rect.Right, rect.Bottom + Size);
        }

        public override void DrawCropMarkCross(XGraphics g, XRect rect)
        {
            // With Size 10 and the corner at (100, 50), the mark is placed at (95, 45).
            DrawCropMarkAtPosition(g, rect.Right - Size / 2, rect.Bottom - Size / 2);
        }
    }
}
