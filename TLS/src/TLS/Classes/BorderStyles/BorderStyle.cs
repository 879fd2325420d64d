using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.Json;

namespace TLS.Classes.BorderStyles
{
    /// <summary>
    /// Frame drawn around a label, stored as JSON: four lines and four corners. The lines stop half
    /// a corner size before each corner, and the corners are drawn last over the line ends.
    /// </summary>
    public class BorderStyle : TlsDataObject
    {
        private Visibility _visible;

        public BorderStyle()
        {
            SettingsType = SettingsType.BorderStyle;
            HookParts();
        }

        /// <summary>
        /// The editor binds the lines' and corners' own properties; each change is passed on as a
        /// change of the style, so its previews redraw. Hooked again after loading, which may
        /// replace the parts.
        /// </summary>
        [OnDeserialized]
        private void HookParts(StreamingContext context = default)
        {
            foreach (var part in Parts.OfType<BorderLineStyle>())
            {
                part.PropertyChanged -= PartChanged;
                part.PropertyChanged += PartChanged;
            }
        }

        private void PartChanged(object? sender, PropertyChangedEventArgs e) => OnPropertyChanged(nameof(Parts));

        public TopBorderLineStyle TopBorder { get; set; } = new();
        public RightBorderLineStyle RightBorder { get; set; } = new();
        public BottomBorderLineStyle BottomBorder { get; set; } = new();
        public LeftBorderLineStyle LeftBorder { get; set; } = new();

        public TopLeftBorderCornerStyle TopLeftCorner { get; set; } = new();
        public TopRightBorderCornerStyle TopRightCorner { get; set; } = new();
        public BottomRightBorderCornerStyle BottomRightCorner { get; set; } = new();
        public BottomLeftBorderCornerStyle BottomLeftCorner { get; set; } = new();

        [JsonIgnore]
        public Visibility Visible
        {
            get => _visible;
            set
            {
                if (_visible == value) return;
                _visible = value;
                OnPropertyChanged();
            }
        }

        private IEnumerable<BorderLineStyle?> Parts => new BorderLineStyle?[]
        {
            TopBorder, RightBorder, BottomBorder, LeftBorder, TopLeftCorner, TopRightCorner, BottomRightCorner, BottomLeftCorner
        };

        /// <summary>
        /// Colour for every line and corner that has none of its own.
        /// </summary>
        public void SetFallbackBorderColor(Color color)
        {
            foreach (var part in Parts)
            {
                if (part != null) part.FallbackColor = color;
            }
        }

        /// <summary>
        /// Draws the frame on <paramref name="rect"/>, the label's outline in page units.
        /// </summary>
        public void DrawTo(XGraphics g, XRect rect)
        {
            double topLeft = CornerSize(TopLeftCorner), topRight = CornerSize(TopRightCorner);
            double bottomRight = CornerSize(BottomRightCorner), bottomLeft = CornerSize(BottomLeftCorner);

            TopBorder?.DrawTo(g, rect, topLeft, topRight);
            RightBorder?.DrawTo(g, rect, topRight, bottomRight);
            BottomBorder?.DrawTo(g, rect, bottomRight, bottomLeft);
            LeftBorder?.DrawTo(g, rect, bottomLeft, topLeft);
            TopLeftCorner?.DrawTo(g, rect);
            TopRightCorner?.DrawTo(g, rect);
            BottomRightCorner?.DrawTo(g, rect);
            BottomLeftCorner?.DrawTo(g, rect);
        }

        /// <summary>
        /// A canvas of the given size showing the frame a little inside its edges, for lists and
        /// previews; <paramref name="borderColor"/> stands in for lines without a colour.
        /// </summary>
        public Canvas GetCanvas(Color borderColor, float targetHeight, float targetWidth)
        {
            var canvas = new Canvas { Width = targetWidth, Height = targetHeight };
            SetFallbackBorderColor(borderColor);
            // Keeps outward corner marks and half the line width inside the canvas.
            var inset = Math.Max(1, Parts.OfType<BorderCornerStyle>().Select(CornerSize).Prepend(0).Max() / 2 + 1);
            if (targetWidth - 2 * inset > 0 && targetHeight - 2 * inset > 0)
            {
                using var graphics = XGraphics.FromCanvas(canvas, new XSize(targetWidth, targetHeight), XGraphicsUnit.Presentation);
                DrawTo(graphics, new XRect(inset, inset, targetWidth - 2 * inset, targetHeight - 2 * inset));
            }
            return canvas;
        }

        private static double CornerSize(BorderCornerStyle? corner) => corner != null && corner.Size > 0 ? corner.Size : 0;

        public override string ToString() => Name;
    }
}
