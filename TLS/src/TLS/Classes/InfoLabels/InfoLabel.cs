/*
 * Holds a label's elements and draws them into a PDF area with PdfSharp. Writing a pattern string
 * replaces Items through the parser. The Items setter also notifies the derived
 * ItemsSplitByNewLine, which is recomputed on every read by splitting the elements at
 * NewLineElement markers. Draw first shrinks the font until the measured content fits inside the
 * rendered area minus margins. It then lays the elements out left to right, one row per line.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Xaml;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.InfoLabels.Elements;
using TLS.Classes.Json;
using TLS.Classes.Labels;
using TLS.Classes.Localization;
using TLS.Classes.Meta;
using TLS.Classes.UndoRedo;

namespace TLS.Classes.InfoLabels
{
    public class InfoLabel : TlsDataObject, IInfoLabelPatternViewModel, IHasRedoStack, IHasUndoStack, IHasMetaData
    {
        private ItemsChangeObservableCollection<IInfoLabelElement> _items = new();
        private Visibility _visible;

        /// <summary>
        /// Each NewLineElement starts a new group and is itself dropped. The match uses the exact
        /// type, so subclasses would not split. For example, [A, NL, NL, B] gives [[A], [], [B]]
        /// before filtering and [[A], [B]] after.
        /// </summary>
        public static List<List<T>> SplitByNewLine<T>(ItemsChangeObservableCollection<T> collection) where T : INotifyPropertyChanged
        {
#pragma warning disable MA0016
            var resultList = new List<List<T>>()
            {
                new List<T>()
            };
#pragma warning restore MA0016

            collection.ForEach(item =>
            {
                if (item.GetType() == typeof(NewLineElement))
                {
#pragma warning disable MA0016
                    resultList.Add(new List<T>());
#pragma warning restore MA0016

                    return;
                }

                resultList.Last()?.Add(item);
            });

            // This drops the empty groups left by leading, trailing or consecutive
            // NewLineElements.
            return resultList.Where(e => e is { Count: > 0 }).Cast<List<T>>().ToList();
        }


        public string? Pattern
        {
            // Reading always yields null, so this property only feeds the parser.
            get => null;
            set
            {
                // A null or whitespace value is ignored and leaves Items untouched.
                if (string.IsNullOrWhiteSpace(value))
                    return;

                Items = InfoLabelStatics.ParsePattern(value);

                OnPropertyChanged();
            }
        }

        [JsonIgnore]
        public List<List<IInfoLabelElement>> ItemsSplitByNewLine => SplitByNewLine(Items);

        public ItemsChangeObservableCollection<IInfoLabelElement> Items
        {
            get => _items;
            set
            {
                if (_items == value) return;
                _items = value;
                OnPropertyChanged();
                // ItemsSplitByNewLine has no backing field, so bindings must be told separately to
                // re-read it. Changes made inside the existing collection do not pass through this
                // setter.
                OnPropertyChanged(nameof(ItemsSplitByNewLine));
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

        public void Draw(PrintedInfoLabel printedInfoLabel, LabelDocument labelDocument, XGraphics objGraphics, XFont infoLabelFont, XSolidBrush defaultForegroundColorBrush)
        {
            var lines = ItemsSplitByNewLine;

            if (lines.Any())
            {
                // When there is no border style or data, the whole nullable expression is null and
                // GetValueOrDefault gives 0, not 0.5. A corner size of 4 gives 0.5 + 2 = 2.5.
                var topBottomMargin = (0.5 + 0.5 * printedInfoLabel.BorderStyle?.Data?.TopLeftCorner.Size).GetValueOrDefault();

                var leftRightMargin = (0.5 + 0.5 * printedInfoLabel.BorderStyle?.Data?.TopLeftCorner.Size).GetValueOrDefault();

                // A line's height is its tallest counted element, and images sized Original or
                // StretchAndFill are excluded. Prepend(0d) keeps Max from throwing on a line with
                // no counted element. The line heights are then summed. Width is the widest line,
                // summing all element widths.
                var totalHeight = lines
                    .Select(line => line.Where(e => (e as ImageElement)?.Size == ImageElementSize.InLine || (e as ImageElement)?.Size == ImageElementSize.Custom || e is not ImageElement).Select(item => item.Height(labelDocument, objGraphics, infoLabelFont, XRect.Empty)).Prepend(0d).Max())
                    .Prepend(0d)
                    .Sum();

                var totalWidth = lines.Select(line => line.Select(item => item.Width(labelDocument, objGraphics, infoLabelFont, XRect.Empty)).Prepend(0d).Sum()).Prepend(0d).Max();

                // The font shrinks in steps of 0.1 and everything is re-measured each pass. The
                // loop stops at about size 2 even if the content still overflows.
                while ((totalWidth > printedInfoLabel.RenderedAt.Width - 2 * leftRightMargin ||
                        totalHeight > printedInfoLabel.RenderedAt.Height - 2 * topBottomMargin) && infoLabelFont.Size > 2.0)
                {
                    infoLabelFont = new XFont(infoLabelFont.FontFamily.Name, infoLabelFont.Size - .1, infoLabelFont.Style);
                    totalHeight = lines.Select(line => line.Where(e => (e as ImageElement)?.Size == ImageElementSize.InLine || (e as ImageElement)?.Size == ImageElementSize.Custom || e is not ImageElement).Select(item => item.Height(labelDocument, objGraphics, infoLabelFont, XRect.Empty)).Prepend(0d).Max()).Prepend(0d).Sum();
                    totalWidth = lines.Select(line => line.Select(item => item.Width(labelDocument, objGraphics, infoLabelFont, XRect.Empty)).Prepend(0d).Sum()).Prepend(0d).Max();
                }

                // XRect is a struct, so moving rect leaves printedInfoLabel.RenderedAt unchanged.
                // startingPositionX receives X after the margin is added.
                var rect = printedInfoLabel.RenderedAt;

                var startingPositionX = rect.X += leftRightMargin;
                rect.Y += topBottomMargin;
                rect.Width -= 2 * leftRightMargin;

                foreach (var line in lines.Where(line => line.Count > 0))
                {
                    // The row height is reset to the font size for each line. A Custom image below
                    // can enlarge rect.Height for the rest of the row and for the line advance.
                    rect.Height = infoLabelFont.Size; //NOTE: wichtig

                    foreach (var item in line)
                    {
                        if (item is ImageElement imgElement)
                        {
                            // The image is decoded from the element's bytes on every draw.
                            var image = XImage.FromStream(new System.IO.MemoryStream(imgElement.Bytes));

                            // This width is set before the switch and is used to advance X in each
                            // case except StretchAndFill.
                            rect.Width = imgElement.Width(labelDocument, objGraphics, infoLabelFont, rect);

                            switch (imgElement.Size)
                            {
                                case ImageElementSize.InLine:
                                    objGraphics.DrawImage(image, rect);
                                    rect.X += rect.Width;
                                    break;

                                case ImageElementSize.Original:
                                    objGraphics.DrawImage(image, rect.X, rect.Y);
                                    rect.X += rect.Width;
                                    break;

                                case ImageElementSize.Custom:
                                    rect.Height = imgElement.Height(labelDocument, objGraphics, infoLabelFont, rect);
                                    objGraphics.DrawImage(image, rect.X, rect.Y, imgElement.Width(labelDocument, objGraphics, infoLabelFont, rect), rect.Height);
                                    rect.X += rect.Width;
                                    break;

                                case ImageElementSize.StretchAndFill:
                                    // This fills the whole rendered area, ignoring the margins,
                                    // and does not advance X.
                                    objGraphics.DrawImage(image, printedInfoLabel.RenderedAt);
                                    break;

                                default:
                                    break;
                            }

                            continue;
                        }

                        var value = item.GetValue(labelDocument);

                        // The text width comes from the current, possibly shrunk, font. The string
                        // is then drawn left-aligned and vertically centred in rect.
                        rect.Width = objGraphics.MeasureString(value, infoLabelFont).Width;

                        objGraphics.DrawString(value, infoLabelFont, defaultForegroundColorBrush, rect, XStringFormats.CenterLeft);

                        rect.X += rect.Width;
                    }

                    // X returns to the left margin, and Y drops by the current row height.
                    rect.X = startingPositionX;
                    rect.Y += rect.Height;
                }
            }
        }
    }
}
