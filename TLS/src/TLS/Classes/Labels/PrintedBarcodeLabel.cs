using Newtonsoft.Json;
using TLS.Classes.Alignments;

namespace TLS.Classes.Labels
{
    /// <summary>
    /// A barcode label laid out by its alignment. Index numbers the labels of an advanced mode
    /// document from 1 in list order.
    /// </summary>
    public class PrintedBarcodeLabel : ColoredLabel
    {
        private IAlignment? _alignment;
        private uint _index;

        [JsonIgnore]
        public IAlignment? Alignment
        {
            get => _alignment;
            set
            {
                if (_alignment == value) return;
                _alignment = value;
                OnPropertyChanged();
            }
        }

        public Guid? AlignmentId
        {
            get => Alignment?.UniqueId;
            set => Alignment = value == null ? null : AlignmentStatics.AlignmentFromId(value);
        }

        [JsonIgnore]
        public uint Index
        {
            get => _index;
            set
            {
                if (_index == value) return;
                _index = value;
                OnPropertyChanged();
            }
        }
    }
}
