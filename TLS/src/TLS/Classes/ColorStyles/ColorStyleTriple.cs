using System.Drawing;
using Newtonsoft.Json;
using TLS.Classes.Extensions;

namespace TLS.Classes.ColorStyles
{
    /// <summary>
    /// Represents the three-color scheme used by a color style: foreground (text), background,
    /// and border. Each slot provides both a raw string representation (a named color, hex code,
    /// or <see cref="ColorStyleColorOperator"/> operator) and a resolved
    /// <see cref="Color"/> value, with change notifications for data binding.
    /// </summary>
    public class ColorStyleTriple : NotifyPropertyChanged
    {
        /// <summary>
        /// These strings are the only stored state; the Color properties are computed from them on
        /// every read.
        /// </summary>
        private string? _background;
        private string? _border;
        private string? _foreground;

        /// <summary>
        /// Gets or sets the background color as a <see cref="Color"/> value, resolving from
        /// the underlying background string (ignored during JSON serialization).
        /// </summary>
        [JsonIgnore]
        public Color? BackgroundColor
        {
            // Passing this lets an operator string read the other slots, so "InverseText" here
            // gives the inverse of the resolved foreground.
            get => ColorStyleColorExtensions.ColorStyleColorStringToColor(_background, this);
            // Writing a Color always stores a hex string, which replaces any operator that was
            // held in this slot.
            set => Background = value.ColorToHexString();
        }

        /// <summary>
        /// Gets or sets the border color as a <see cref="Color"/> value, resolving from
        /// the underlying border string (ignored during JSON serialization).
        /// </summary>
        [JsonIgnore]
        public Color? BorderColor
        {
            get => ColorStyleColorExtensions.ColorStyleColorStringToColor(_border, this);
            set => Border = value.ColorToHexString();
        }

        /// <summary>
        /// Gets or sets the foreground color as a <see cref="Color"/> value, resolving from
        /// the underlying foreground string (ignored during JSON serialization).
        /// </summary>
        [JsonIgnore]
        public Color? ForegroundColor
        {
            get => ColorStyleColorExtensions.ColorStyleColorStringToColor(_foreground, this);
            set => Foreground = value.ColorToHexString();
        }

        /// <summary>
        /// Gets or sets the raw background color string (a named color, hex code, or
        /// <see cref="ColorStyleColorOperator"/> operator), raising a change notification
        /// for both this property and <see cref="BackgroundColor"/> when changed.
        /// </summary>
        public string? Background
        {
            get => _background;
            set
            {
                if (_background == value)
                    return;

                _background = value;
                OnPropertyChanged();
                // BackgroundColor has no field of its own, so it must be announced here or
                // bindings to it stay stale.
                OnPropertyChanged(nameof(BackgroundColor));
            }
        }

        /// <summary>
        /// Gets or sets the raw border color string (a named color, hex code, or
        /// <see cref="ColorStyleColorOperator"/> operator), raising a change notification
        /// for both this property and <see cref="BorderColor"/> when changed.
        /// </summary>
        public string? Border
        {
            get => _border;
            set
            {
                if (_border == value)
                    return;

                _border = value;
                OnPropertyChanged();
                // BorderColor has no field of its own, so it must be announced here or bindings to
                // it stay stale.
                OnPropertyChanged(nameof(BorderColor));
            }
        }

        /// <summary>
        /// Gets or sets the raw foreground (text) color string (a named color, hex code, or
        /// <see cref="ColorStyleColorOperator"/> operator), raising a change notification
        /// for both this property and <see cref="ForegroundColor"/> when changed.
        /// </summary>
        public string? Foreground
        {
            get => _foreground;
            set
            {
                if (_foreground == value)
                    return;

                _foreground = value;
                OnPropertyChanged();
                // Only ForegroundColor is announced here, so a slot holding "InverseText"
                // recomputes on its next read but gets no change notification of its own.
                OnPropertyChanged(nameof(ForegroundColor));
            }
        }
    }
}
