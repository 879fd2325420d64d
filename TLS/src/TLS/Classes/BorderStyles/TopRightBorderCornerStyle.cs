/*
 * Corner drawing for the top-right corner. Each method works from rect.Right and rect.Top and uses
 * Size as its length or offset.
 */
using PdfSharp.Drawing;

namespace TLS.Classes.BorderStyles
{
    public class TopRightBorderCornerStyle : BorderCornerStyle
    {
        public override void DrawSimpleEdge(XGraphics g, XRect rect)
        {
            // The arc is drawn in the Size square flush with the top-right corner, sweeping 90
            // degrees from 270.
            g.DrawArc(XPen, rect.Right - Size, rect.Top, Size, Size, 270, 90);
        }

        public override void DrawCrossMarkEdgeInsideOut(XGraphics g, XRect rect)
        {
            // Both lines run Size inward, to the left and downward.
            g.DrawLine(XPen, rect.Right, rect.Top, rect.Right - Size, rect.Top);
            g.DrawLine(XPen, rect.Right, rect.Top, rect.Right, rect.Top + Size);
        }

        public override void DrawCrossMarkEdgeOutsideIn(XGraphics g, XRect rect)
        {
            // Both lines run Size outward, to the right and upward.
            g.DrawLine(XPen, rect.Right, rect.Top, rect.Right + Size, rect.Top);
            g.DrawLine(XPen, rect.Right, rect.Top, rect.Right, rect.Top - Size);
        }

        public override void DrawCropMarkCross(XGraphics g, XRect rect)
        {
            // With Size 10 and the corner at (100, 0), the mark is placed at (95, -5).
            DrawCropMarkAtPosition(g, rect.Right - Size / 2, rect.Top - Size / 2);
        }
    }
}
