using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.BorderStyles;
using TLS.Classes.ColorStyles;
using TLS.Classes.Json;

namespace TLS.Classes.Labels
{
    /// <summary>
    /// A label placed on a LabelDocument. The styles are kept as their loaded files; in saved
    /// documents only their ids are written and looked up again on loading. RenderedAt,
    /// IndexOnPage and Limitation are set each time the document draws the label.
    /// </summary>
    public abstract class PrintedBaseLabel : NotifyPropertyChanged
    {
        private SignableJsonFile<BorderStyle>? _borderStyle;
        private SignableJsonFile<ColorStyle>? _colorStyle;
        private AdvancedOptions _advancedOptions;
        private bool _isSelected;

        [JsonIgnore]
        public SignableJsonFile<BorderStyle>? BorderStyle
        {
            get => _borderStyle;
            set
            {
                if (_borderStyle == value) return;
                _borderStyle = value;
                OnPropertyChanged();
            }
        }

        [JsonIgnore]
        public SignableJsonFile<ColorStyle>? ColorStyle
        {
            get => _colorStyle;
            set
            {
                if (_colorStyle == value) return;
                _colorStyle = value;
                OnPropertyChanged();
            }
        }

        public Guid? BorderStyleId
        {
            get => BorderStyle?.Data?.Guid;
            set => BorderStyle = value == null ? null : BorderStyleStatics.BorderStyleFromId(value);
        }

        public Guid? ColorStyleId
        {
            get => ColorStyle?.Data?.Guid;
            set => ColorStyle = value == null ? null : ColorStyleStatics.ColorStyleFromId(value);
        }

        public AdvancedOptions AdvancedOptions
        {
            get => _advancedOptions;
            set
            {
                if (_advancedOptions == value) return;
                _advancedOptions = value;
                OnPropertyChanged();
            }
        }

        [JsonIgnore]
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Why the label is drawn as a placeholder instead of its content; None draws it normally.
        /// </summary>
        [JsonIgnore]
        public LimitationType Limitation { get; set; }

        /// <summary>
        /// Zero-based place on its page, counted row by row.
        /// </summary>
        [JsonIgnore]
        public int IndexOnPage { get; set; }

        /// <summary>
        /// Zero-based page the label was last drawn on.
        /// </summary>
        [JsonIgnore]
        public int Page { get; set; }

        /// <summary>
        /// The label's outline in page units where it was last drawn.
        /// </summary>
        [JsonIgnore]
        public XRect RenderedAt { get; set; }
    }
}
