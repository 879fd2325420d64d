using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using Newtonsoft.Json;
using TLS.Classes.Json;

namespace TLS.Classes.ColorStyles
{
    /// <summary>
    /// Colour scheme of a label, stored as JSON. Every colour of a letter box is looked up in the
    /// same order: the triple for the letter's position (counted from 1) or the one for the letter
    /// itself, whichever Priority ranks higher, then the other one, then the default colours, then
    /// white background and black text and border.
    /// </summary>
    public class ColorStyle : TlsDataObject
    {
        private ColorStyleTriple? _defaultColors;
        private ColorStyleTriple? _mediaTypeColors;
        private Dictionary<char, ColorStyleTriple>? _colorsByContent;
        private Dictionary<int, ColorStyleTriple>? _colorsByPosition;
        private Color? _barcodeColor;
        private Visibility _visible;

        public ColorStyle()
        {
            SettingsType = SettingsType.ColorStyle;
        }

        public ColorStyleTriple? DefaultColors
        {
            get => _defaultColors;
            set
            {
                if (_defaultColors == value) return;
                _defaultColors = value;
                OnPropertyChanged();
            }
        }

        public ColorStyleTriple? MediaTypeColors
        {
            get => _mediaTypeColors;
            set
            {
                if (_mediaTypeColors == value) return;
                _mediaTypeColors = value;
                OnPropertyChanged();
            }
        }

        public Dictionary<char, ColorStyleTriple>? ColorsByContent
        {
            get => _colorsByContent;
            set
            {
                if (_colorsByContent == value) return;
                _colorsByContent = value;
                OnPropertyChanged();
            }
        }

        public Dictionary<int, ColorStyleTriple>? ColorsByPosition
        {
            get => _colorsByPosition;
            set
            {
                if (_colorsByPosition == value) return;
                _colorsByPosition = value;
                OnPropertyChanged();
            }
        }

        public ColorStylePriority Priority { get; set; } = new();

        /// <summary>
        /// Black while unset. Setting Color.Empty (what a cleared value arrives as) unsets it.
        /// </summary>
        [JsonConverter(typeof(Json.Converters.ColorPropertyConverter))]
        public Color BarcodeColor
        {
            get => _barcodeColor ?? Color.Black;
            set
            {
                Color? newValue = value.IsEmpty ? null : value;
                if (_barcodeColor == newValue) return;
                _barcodeColor = newValue;
                OnPropertyChanged();
            }
        }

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

        public Color GetDefaultBackgroundColor() => DefaultColors?.BackgroundColor ?? Color.White;
        public Color GetDefaultForegroundColor() => DefaultColors?.ForegroundColor ?? Color.Black;
        public Color GetDefaultBorderColor() => DefaultColors?.BorderColor ?? Color.Black;

        /// <summary>
        /// Background of the letter box showing <paramref name="content"/> at the zero-based
        /// <paramref name="index"/>.
        /// </summary>
        public Color GetBackgroundColor(char content, int index) =>
            Pick(content, index, triple => triple.BackgroundColor) ?? GetDefaultBackgroundColor();

        public Color GetForegroundColor(char content, int index) =>
            Pick(content, index, triple => triple.ForegroundColor) ?? GetDefaultForegroundColor();

        public Color GetBorderColor(char content, int index) =>
            Pick(content, index, triple => triple.BorderColor) ?? GetDefaultBorderColor();

        private Color? Pick(char content, int index, Func<ColorStyleTriple, Color?> slot)
        {
            Color? byPosition = ColorsByPosition != null && ColorsByPosition.TryGetValue(index + 1, out var positionTriple) && positionTriple != null
                ? slot(positionTriple)
                : null;
            Color? byContent = ColorsByContent != null && ColorsByContent.TryGetValue(char.ToUpperInvariant(content), out var contentTriple) && contentTriple != null
                ? slot(contentTriple)
                : null;
            return (Priority?.ByPosition ?? 2) >= (Priority?.ByContent ?? 1) ? byPosition ?? byContent : byContent ?? byPosition;
        }

        public override string ToString() => Name;
    }
}
