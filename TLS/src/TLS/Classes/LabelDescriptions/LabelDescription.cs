using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.Alignments;
using TLS.Classes.Helpers;
using TLS.Classes.InfoLabels;
using TLS.Classes.InfoLabels.Elements;
using TLS.Classes.Json;

namespace TLS.Classes.LabelDescriptions
{
    /// <summary>
    /// Text printed in the description or custom-text box of a barcode label. Like an info label it
    /// is a list of elements (fixed text and variables such as the date or the template name)
    /// split into lines at new-line elements; images are left out because the box holds text only.
    /// </summary>
    public class LabelDescription : TlsDataObject, IInfoLabelPatternViewModel
    {
        private ItemsChangeObservableCollection<IInfoLabelElement> _items = new();
        private Visibility _visible;

        public LabelDescription()
        {
            SettingsType = SettingsType.LabelDescription;
        }

        /// <summary>
        /// Write-only in effect, as on InfoLabel: a non-blank pattern replaces all Items.
        /// </summary>
        public string? Pattern
        {
            get => null;
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                    return;

                Items = InfoLabelStatics.ParsePattern(value);
                OnPropertyChanged();
            }
        }

        public ItemsChangeObservableCollection<IInfoLabelElement> Items
        {
            get => _items;
            set
            {
                if (_items == value) return;
                _items = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(ItemsSplitByNewLine));
            }
        }

        [JsonIgnore]
        public List<List<IInfoLabelElement>> ItemsSplitByNewLine => InfoLabel.SplitByNewLine(Items);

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

        /// <summary>
        /// The text lines with every variable resolved against the label's document.
        /// </summary>
        public List<string> GetLines(Labels.LabelDocument? labelDocument)
        {
            return ItemsSplitByNewLine
                .Select(line => string.Concat(line.Where(item => item is not ImageElement).Select(item => item.GetValue(labelDocument!))))
                .Where(line => line.Length > 0)
                .ToList();
        }

        /// <summary>
        /// Size of the text in <paramref name="font"/>: the widest line by the height of all lines;
        /// empty without text.
        /// </summary>
        public XSize Measure(AlignmentDrawParameters parameters, XFont font)
        {
            var lines = GetLines(parameters.LabelDocument);
            if (lines.Count == 0) return new XSize(0, 0);
            var sizes = lines.Select(line => parameters.Graphics.MeasureString(line, font)).ToList();
            return new XSize(sizes.Max(size => size.Width), sizes.Sum(size => size.Height));
        }

        /// <summary>
        /// Draws the text into <paramref name="rect"/> in the custom text font, shrinking the font
        /// in steps of 0.1 point (down to 2 points) until every line fits. Each line gets an equal
        /// share of the height and is placed in it as <paramref name="format"/> says. Nothing is
        /// drawn into a box without width.
        /// </summary>
        public void Draw(AlignmentDrawParameters parameters, XRect rect, XBrush brush, XStringFormat format)
        {
            var lines = GetLines(parameters.LabelDocument);
            if (lines.Count == 0 || rect.Width <= 0) return;

            var font = parameters.CustomTextFont;
            double Widest(XFont f) => lines.Select(line => parameters.Graphics.MeasureString(line, f).Width).Max();
            double Tallest(XFont f) => lines.Count * parameters.Graphics.MeasureString(lines[0], f).Height;
            while ((Widest(font) > rect.Width || rect.Height > 0 && Tallest(font) > rect.Height) && font.Size > 2.0)
            {
                font = new XFont(font.FontFamily.Name, font.Size - .1, font.Style);
            }

            if (lines.Count == 1)
            {
                parameters.Graphics.DrawString(lines[0], font, brush, rect, format);
                return;
            }

            var lineHeight = rect.Height / lines.Count;
            for (var i = 0; i < lines.Count; i++)
            {
                parameters.Graphics.DrawString(lines[i], font, brush, new XRect(rect.X, rect.Y + i * lineHeight, rect.Width, lineHeight), format);
            }
        }

        public override string ToString() => Name;
    }
}
