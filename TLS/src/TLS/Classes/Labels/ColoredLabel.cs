using Newtonsoft.Json;
using TLS.Classes.Json;
using TLS.Classes.LabelDescriptions;

namespace TLS.Classes.Labels
{
    /// <summary>
    /// A label showing an identifier and media type in the colours of its colour style, with an
    /// optional description text. The barcode encodes Label, the identifier followed directly by
    /// the media type, plus the Code 39 check character when UseChecksum is set.
    /// </summary>
    public abstract class ColoredLabel : PrintedBaseLabel
    {
        public const string Code39Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

        private string _identifier = string.Empty;
        private string? _mediaType;
        private SignableJsonFile<LabelDescription>? _labelDescription;

        public string Identifier
        {
            get => _identifier;
            set
            {
                if (_identifier == value) return;
                _identifier = value ?? string.Empty;
                OnPropertyChanged();
                OnPropertyChanged(nameof(Label));
            }
        }

        public string? MediaType
        {
            get => _mediaType;
            set
            {
                if (_mediaType == value) return;
                _mediaType = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(Label));
            }
        }

        [JsonIgnore]
        public string Label => Identifier + MediaType;

        [JsonIgnore]
        public string BarcodeText
        {
            get
            {
                var text = Label.ToUpperInvariant();
                if (!AdvancedOptions.HasFlag(AdvancedOptions.UseChecksum) || text.Length == 0) return text;
                // Modulo 43 sum of the character values; characters outside Code 39 count as 0.
                return text + Code39Characters[text.Sum(c => Math.Max(0, Code39Characters.IndexOf(c))) % 43];
            }
        }

        [JsonIgnore]
        public SignableJsonFile<LabelDescription>? LabelDescription
        {
            get => _labelDescription;
            set
            {
                if (_labelDescription == value) return;
                _labelDescription = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(CustomText));
            }
        }

        public Guid? LabelDescriptionId
        {
            get => LabelDescription?.Data?.Guid;
            set => LabelDescription = value == null ? null : LabelDescriptionStatics.LabelDescriptionFromId(value);
        }

        /// <summary>
        /// The custom-text layouts print the label description: older custom texts are imported as
        /// label descriptions.
        /// </summary>
        [JsonIgnore]
        public LabelDescription? CustomText => LabelDescription?.Data;

        public override string ToString() => Label;
    }
}
