using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.Extensions;

namespace TLS.Classes.BorderStyles
{
    /// <summary>
    /// One corner of a label frame: a rounded edge, two short edge marks pointing in or out, or a
    /// crop mark (cross or dot). Size is the arc diameter or the mark length in points; each
    /// subclass anchors the marks on its own corner.
    /// </summary>
    public abstract class BorderCornerStyle : BorderLineStyle
    {
        private double _size;
        private BorderCornerStyleType _borderCornerStyleType = BorderCornerStyleType.DrawnEdge;

        public double Size
        {
            get => _size;
            set
            {
                if (Math.Abs(_size - value) < 0.0001) return;
                _size = value;
                OnPropertyChanged();
            }
        }

        public BorderCornerStyleType BorderCornerStyleType
        {
            get => _borderCornerStyleType;
            set
            {
                if (_borderCornerStyleType == value) return;
                _borderCornerStyleType = value;
                OnPropertyChanged();
            }
        }

        public abstract void DrawSimpleEdge(XGraphics g, XRect rect);
        public abstract void DrawCrossMarkEdgeInsideOut(XGraphics g, XRect rect);
        public abstract void DrawCrossMarkEdgeOutsideIn(XGraphics g, XRect rect);
        public abstract void DrawCropMarkCross(XGraphics g, XRect rect);

        /// <summary>
        /// Draws a cross or a dot filling the Size by Size box whose top left is (x, y); the other
        /// types draw nothing here. The dot ignores the width, so it is drawn even at width 0.
        /// </summary>
        public void DrawCropMarkAtPosition(XGraphics g, double x, double y)
        {
            if (BorderCornerStyleType == BorderCornerStyleType.CropMarkCross)
            {
                g.DrawLine(XPen, x, y + Size / 2, x + Size, y + Size / 2);
                g.DrawLine(XPen, x + Size / 2, y, x + Size / 2, y + Size);
            }
            else if (BorderCornerStyleType == BorderCornerStyleType.CropMarkDot)
            {
                g.DrawEllipse(new XSolidBrush(EffectiveColor.ToXColor()), x, y, Size, Size);
            }
        }

        /// <summary>
        /// Nothing is drawn for a size of zero or less, nor for width zero unless the corner is a
        /// dot.
        /// </summary>
        public void DrawTo(XGraphics g, XRect rect)
        {
            if (Width <= 0 && BorderCornerStyleType != BorderCornerStyleType.CropMarkDot || Size <= 0) return;

            switch (BorderCornerStyleType)
            {
                case BorderCornerStyleType.DrawnEdge:
                    DrawSimpleEdge(g, rect);
                    break;
                case BorderCornerStyleType.CropMarkEdgesInsideOut:
                    DrawCrossMarkEdgeInsideOut(g, rect);
                    break;
                case BorderCornerStyleType.CropMarkEdgesOutsideIn:
                    DrawCrossMarkEdgeOutsideIn(g, rect);
                    break;
                default:
                    DrawCropMarkCross(g, rect);
                    break;
            }
        }
    }
}
