using System.Drawing;
using System.Drawing.Drawing2D;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.Extensions;
using TLS.Classes.Json.Converters;

namespace TLS.Classes.BorderStyles
{
    /// <summary>
    /// Pen settings shared by the four border lines and the four corners: colour, width in points
    /// and dash style. A line without its own colour is drawn in the fallback colour (the colour
    /// style's border colour on a label), or black.
    /// </summary>
    public abstract class BorderLineStyle : NotifyPropertyChanged
    {
        private Color? _color;
        private double _width = 1;
        private DashStyle _dashStyle = DashStyle.Solid;

        [JsonConverter(typeof(ColorPropertyConverter))]
        public Color? Color
        {
            get => _color;
            set
            {
                if (_color == value) return;
                _color = value;
                OnPropertyChanged();
            }
        }

        public double Width
        {
            get => _width;
            set
            {
                if (Math.Abs(_width - value) < 0.0001) return;
                _width = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Kept within Solid to DashDotDot, which XDashStyle numbers the same way.
        /// </summary>
        public DashStyle DashStyle
        {
            get => _dashStyle;
            set
            {
                var clamped = (DashStyle)Math.Max(0, Math.Min(4, (int)value));
                if (_dashStyle == clamped) return;
                _dashStyle = clamped;
                OnPropertyChanged();
            }
        }

        [JsonIgnore]
        public Color? FallbackColor { get; set; }

        [JsonIgnore]
        public Color EffectiveColor => Color ?? FallbackColor ?? System.Drawing.Color.Black;

        [JsonIgnore]
        public XPen XPen => new XPen(EffectiveColor.ToXColor(), Width) { DashStyle = (XDashStyle)(int)DashStyle };

        /// <summary>
        /// Draws this line along its side of <paramref name="rect"/>, leaving out half of the
        /// neighbouring corners' sizes at both ends. Corners draw nothing here.
        /// </summary>
        public virtual void DrawTo(XGraphics g, XRect rect, double startCornerSize, double endCornerSize)
        {
        }

        protected void DrawLine(XGraphics g, XPoint from, XPoint to)
        {
            if (Width > 0)
            {
                g.DrawLine(XPen, from, to);
            }
        }
    }

    /// <summary>
    /// The top line, drawn left to right between the top-left and top-right corners.
    /// </summary>
    public class TopBorderLineStyle : BorderLineStyle
    {
        public override void DrawTo(XGraphics g, XRect rect, double startCornerSize, double endCornerSize) =>
            DrawLine(g, new XPoint(rect.Left + startCornerSize / 2, rect.Top), new XPoint(rect.Right - endCornerSize / 2, rect.Top));
    }

    /// <summary>
    /// The right line, drawn top to bottom between the top-right and bottom-right corners.
    /// </summary>
    public class RightBorderLineStyle : BorderLineStyle
    {
        public override void DrawTo(XGraphics g, XRect rect, double startCornerSize, double endCornerSize) =>
            DrawLine(g, new XPoint(rect.Right, rect.Top + startCornerSize / 2), new XPoint(rect.Right, rect.Bottom - endCornerSize / 2));
    }

    /// <summary>
    /// The bottom line, drawn right to left between the bottom-right and bottom-left corners.
    /// </summary>
    public class BottomBorderLineStyle : BorderLineStyle
    {
        public override void DrawTo(XGraphics g, XRect rect, double startCornerSize, double endCornerSize) =>
            DrawLine(g, new XPoint(rect.Right - startCornerSize / 2, rect.Bottom), new XPoint(rect.Left + endCornerSize / 2, rect.Bottom));
    }

    /// <summary>
    /// The left line, drawn bottom to top between the bottom-left and top-left corners.
    /// </summary>
    public class LeftBorderLineStyle : BorderLineStyle
    {
        public override void DrawTo(XGraphics g, XRect rect, double startCornerSize, double endCornerSize) =>
            DrawLine(g, new XPoint(rect.Left, rect.Bottom - startCornerSize / 2), new XPoint(rect.Left, rect.Top + endCornerSize / 2));
    }
}
