/*
 * Corner drawing for the top-left corner. Size sets the arc diameter, the line lengths and the
 * offset of the crop mark from rect.Left and rect.Top.
 */
using PdfSharp.Drawing;

namespace TLS.Classes.BorderStyles
{
    public class TopLeftBorderCornerStyle : BorderCornerStyle
    {
        public override void DrawSimpleEdge(XGraphics g, XRect rect)
        {
            // The arc sits inside the Size square at the corner, sweeping 90 degrees from 180.
            g.DrawArc(XPen, rect.Left, rect.Top, Size, Size, 180, 90);
        }

        public override void DrawCrossMarkEdgeInsideOut(XGraphics g, XRect rect)
        {
            // Both lines run Size inward, to the right and downward.
            g.DrawLine(XPen, rect.Left, rect.Top, rect.Left + Size, rect.Top);
            g.DrawLine(XPen, rect.Left, rect.Top, rect.Left, rect.Top + Size);
        }

        public override void DrawCrossMarkEdgeOutsideIn(XGraphics g, XRect rect)
        {
            // Both lines run Size outward, to the left and upward, past the rectangle.
            g.DrawLine(XPen, rect.Left, rect.Top, rect.Left - Size, rect.Top);
            g.DrawLine(XPen, rect.Left, rect.Top, rect.Left, rect.Top - Size);
        }

        public override void DrawCropMarkCross(XGraphics g, XRect rect)
        {
            // With Size 10 and the corner at (0, 0), the mark is placed at (-5, -5).
            DrawCropMarkAtPosition(g, rect.Left - Size / 2, rect.Top - Size / 2);
        }
    }
}
