using TLS.Classes.InfoLabels;
using TLS.Classes.Json;

namespace TLS.Classes.Labels
{
    /// <summary>
    /// The info label that documents and automatic mode put at the first place: the info label
    /// file's text, drawn with the label's colour and border style.
    /// </summary>
    public class PrintedInfoLabel : PrintedBaseLabel
    {
        public SignableJsonFile<InfoLabel>? InfoLabelFile { get; set; }
    }
}
