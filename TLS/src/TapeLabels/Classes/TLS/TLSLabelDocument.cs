using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.BarCodes;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using TapeLabels.Classes.Alignment;
using TapeLabels.Classes.ColorStyle;

namespace TapeLabels.Classes.TLS
{
    /// <summary>
    /// Lays the labels out on pages as the template says and draws them. Template sizes are
    /// millimetres, drawing coordinates are points. Label i takes place StartPosition + i, counted
    /// row by row across all pages, so the first StartPosition places of page 0 stay empty.
    /// </summary>
    public class TLSLabelDocument : INotifyPropertyChanged
    {
        private const string Code39Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

        private int _fStartPosition;
        private double _fUserConfiguredOffsetX;
        private double _fUserConfiguredOffsetY;
        private bool _fInfoLabelActive;
        private string _fInfoLabelMask;

        public event PropertyChangedEventHandler PropertyChanged;

        // Labels, Template and the debug values are set while the main form refreshes and renders,
        // so they raise no PropertyChanged (the main form refreshes on it).
        public List<TLSLabelBase> Labels { get; set; } = new List<TLSLabelBase>();
        public TLSXMLTemplate Template { get; set; }
        public bool PrintDebugInfo { get; set; }
        public Dictionary<string, string> DebugLabels { get; set; }

        public int StartPosition { get => _fStartPosition; set => Set(ref _fStartPosition, value); }
        public double UserConfiguredOffsetX { get => _fUserConfiguredOffsetX; set => Set(ref _fUserConfiguredOffsetX, value); }
        public double UserConfiguredOffsetY { get => _fUserConfiguredOffsetY; set => Set(ref _fUserConfiguredOffsetY, value); }
        public bool InfoLabelActive { get => _fInfoLabelActive; set => Set(ref _fInfoLabelActive, value); }
        public string InfoLabelMask { get => _fInfoLabelMask; set => Set(ref _fInfoLabelMask, value); }

        /// <summary>
        /// Pages needed for the labels and the skipped places; one on continuous paper, none
        /// without labels or template.
        /// </summary>
        public int Pages => Template == null || Labels == null || Labels.Count == 0 ? 0 : (int)((Labels.Count + StartPosition - 1L) / Template.LabelsPerPage) + 1;

        public IEnumerable<FontFamily> ValidFonts => FontFamily.Families.Where(family => family.IsStyleAvailable(FontStyle.Regular));

        /// <summary>
        /// Draws the labels of one page, counted from 0; a page past the end stays empty.
        /// </summary>
        public void RenderPage(int page, XGraphics gfx)
        {
            if (Template == null || Labels == null) return;
            int labelsPerPage = Template.LabelsPerPage, columns = Template.ColumnsPerPage;
            for (int i = 0; i < Labels.Count; i++)
            {
                long place = StartPosition + (long)i;
                if (place / labelsPerPage != page) continue;
                int index = (int)(place % labelsPerPage);
                double x = Mm(Template.OverallOffsetX + UserConfiguredOffsetX + index % columns * Template.OffsetNextColumn);
                double y = Mm(Template.OverallOffsetY + UserConfiguredOffsetY + index / columns * Template.OffsetNextRow);
                DrawLabel(Labels[i], gfx, x, y, PrintDebugInfo, index);
            }
        }

        /// <summary>
        /// All pages, or the first maxPages (-1: no limit); the optional info page at the end
        /// counts against the limit too.
        /// </summary>
        public PdfDocument CreatePdfDocument(string creator, string author, string title, string subject, bool infoPage, int maxPages)
        {
            PdfDocument document = new PdfDocument();
            document.Info.Creator = creator;
            document.Info.Author = author;
            document.Info.Title = title;
            document.Info.Subject = subject;
            XSize size = Template.GetPageSize(Labels.Count, StartPosition);
            int pages = maxPages < 0 ? Pages : Math.Min(maxPages, Pages);
            for (int page = 0; page < pages; page++)
            {
                using (XGraphics gfx = AddPage(document, size)) RenderPage(page, gfx);
            }
            if (infoPage && (maxPages < 0 || pages < maxPages))
            {
                using (XGraphics gfx = AddPage(document, size))
                    new XTextFormatter(gfx).DrawString(string.Join("\n", title, subject, author, creator), new XFont("Arial", 10), XBrushes.Black, new XRect(Mm(15), Mm(15), size.Width - Mm(30), size.Height - Mm(30)));
            }
            return document;
        }

        /// <summary>
        /// Draws a label with its top left corner at (x, y). The flag and the place on the page
        /// (-1: none) choose the template dimensions drawn over it.
        /// </summary>
        public void DrawOneLabel(TLSBarcodeLabel label, XGraphics gfx, int x, int y, bool printDebugInfo, int index)
        {
            DrawLabel(label, gfx, x, y, printDebugInfo, index);
        }

        /// <summary>
        /// False when there is nothing to draw: no template or no identifier.
        /// </summary>
        public bool DrawPreviewLabel(TLSBarcodeLabel label, XGraphics gfx, int x, int y)
        {
            if (Template == null || string.IsNullOrEmpty(label?.Identifier)) return false;
            DrawLabel(label, gfx, x, y, false, -1);
            return true;
        }

        private void DrawLabel(TLSLabelBase label, XGraphics gfx, double x, double y, bool printDebugInfo, int index)
        {
            TLSXMLColorStyle style = label?.ColorStyle;
            if (Template == null || style == null) return;
            XRect rect = new XRect(x, y, Mm(Template.LabelWidth), Mm(Template.LabelHeight));
            gfx.SmoothingMode = Smoothing(label, TLSAdvancedOptions.AntialiasingLabel);
            gfx.DrawRectangle(Brush(style.DefaultBackgroundColor), rect);
            if (label is TLSInfoLabel info)
            {
                new XTextFormatter(gfx).DrawString(info.Text ?? "", Font(Template.CustomTextFont), Brush(style.DefaultForegroundColor), new XRect(x + 2, y + 2, rect.Width - 4, rect.Height - 4));
            }
            else if (label is TLSBarcodeLabel barcodeLabel && !string.IsNullOrEmpty(barcodeLabel.Identifier))
            {
                DrawBarcodeLabel(barcodeLabel, gfx, x, y);
            }
            label.BorderStyle?.DrawTo(gfx, rect);
            if (printDebugInfo) DrawDebugInfo(gfx, x, y, index);
        }

        /// <summary>
        /// Places the parts as the alignment says: a strip of LetterBoxHeight at the top or bottom
        /// holds the letter boxes or the plain texts, the barcode takes the rest of the height.
        /// </summary>
        private void DrawBarcodeLabel(TLSBarcodeLabel label, XGraphics gfx, double x, double y)
        {
            TLSXMLTemplate t = Template;
            int alignment = (label.Alignment ?? TLSAlignmentType.BarcodeHorizontalTextAtTop).Value;
            bool Is(params TLSAlignmentType[] types) => types.Any(type => type.Value == alignment);

            bool textAtTop = Is(TLSAlignmentType.BarcodeHorizontalTextAtTop, TLSAlignmentType.BarcodeVerticalTextOnTheLeft,
                TLSAlignmentType.BarcodeHorizontalTextAtTopCustomTextLeft, TLSAlignmentType.BarcodeHorizontalTextAtTopCustomTextRight);
            bool barcodeOnly = Is(TLSAlignmentType.BarcodeOnly);
            double stripY = y + (textAtTop ? 0 : Mm(t.LabelHeight - t.LetterBoxHeight));
            double barcodeX = x + Mm(t.BarcodeOffsetX), barcodeWidth = Mm(t.BarcodeWidth);

            DrawBarcode(label, gfx, new XRect(barcodeX, y + (textAtTop ? Mm(t.LetterBoxHeight) : 0), barcodeWidth, Mm(barcodeOnly ? t.LabelHeight : t.LabelHeight - t.LetterBoxHeight)));
            if (barcodeOnly) return;
            if (Is(TLSAlignmentType.BarcodeHorizontalTextAtTop, TLSAlignmentType.BarcodeHorizontalTextAtBottom))
            {
                DrawLetterBoxes(label, gfx, x, stripY, false);
            }
            else if (Is(TLSAlignmentType.BarcodeVerticalTextOnTheLeft, TLSAlignmentType.BarcodeVerticalTextOnTheRight))
            {
                DrawLetterBoxes(label, gfx, x, stripY, true);
            }
            else
            {
                DrawTexts(label, gfx, new XRect(barcodeX, stripY, barcodeWidth, Mm(t.LetterBoxHeight)),
                    Is(TLSAlignmentType.BarcodeHorizontalTextAtTopCustomTextLeft, TLSAlignmentType.BarcodeHorizontalTextAtBottomCustomTextLeft));
            }
        }

        /// <summary>
        /// One box per identifier letter from OffsetBoxX on, then the media type box. Vertical
        /// layouts put the media type first, the letters in reverse order and turn each by 90°,
        /// so the label reads top down once turned.
        /// </summary>
        private void DrawLetterBoxes(TLSBarcodeLabel label, XGraphics gfx, double x, double y, bool vertical)
        {
            TLSXMLTemplate t = Template;
            TLSXMLColorStyle style = label.ColorStyle;
            string identifier = label.Identifier;
            XFont font = Font(t.LabelFont);
            XRect Box(int slot) => new XRect(x + Mm(t.OffsetBoxX + t.LetterBoxWidth * slot), y, Mm(t.LetterBoxWidth), Mm(t.LetterBoxHeight));

            for (int i = 0; i < identifier.Length; i++)
            {
                string letter = identifier[i].ToString();
                DrawBox(gfx, Box(vertical ? identifier.Length - i : i), letter, font,
                    Pick(style.BackgroundColors, letter, i, style.DefaultBackgroundColor),
                    Pick(style.ForegroundColors, letter, i, style.DefaultForegroundColor),
                    Pick(style.BorderColors, letter, i, style.DefaultBorderColor), vertical);
            }
            if (t.UsingMediaType && !string.IsNullOrWhiteSpace(label.MediaType))
            {
                DrawBox(gfx, Box(vertical ? 0 : identifier.Length), label.MediaType, Font(t.MediaTypeFont),
                    style.MediaTypeBackgroundColor, style.MediaTypeForegroundColor, style.MediaTypeBorderColor, vertical);
            }
        }

        /// <summary>
        /// A colour for the letter's position (counted from 1) wins over one for the letter
        /// itself; without either the style's default is used.
        /// </summary>
        private static Color Pick(Dictionary<string, Color> colors, string letter, int index, Color fallback)
        {
            return colors != null && (colors.TryGetValue("Position_" + (index + 1), out Color color) || colors.TryGetValue("Char_" + letter, out color)) ? color : fallback;
        }

        private static void DrawBox(XGraphics gfx, XRect box, string text, XFont font, Color background, Color foreground, Color border, bool turned)
        {
            gfx.DrawRectangle(new XPen(border.ToXColor()), Brush(background), box);
            XGraphicsState state = gfx.Save();
            if (turned) gfx.RotateAtTransform(90, box.Center);
            gfx.DrawString(text, font, Brush(foreground), box, XStringFormats.Center);
            gfx.Restore(state);
        }

        /// <summary>
        /// Custom-text layouts: identifier and media type as plain text at one end of the strip,
        /// the custom text in the rest, all in the default text colour.
        /// </summary>
        private void DrawTexts(TLSBarcodeLabel label, XGraphics gfx, XRect strip, bool customTextLeft)
        {
            XBrush brush = Brush(label.ColorStyle.DefaultForegroundColor);
            XFont identifierFont = Font(Template.LabelFont), mediaTypeFont = Font(Template.MediaTypeFont);
            string mediaType = Template.UsingMediaType ? label.MediaType ?? "" : "";
            double identifierWidth = gfx.MeasureString(label.Identifier, identifierFont).Width + 1;
            double textsWidth = identifierWidth + (mediaType.Length > 0 ? gfx.MeasureString(mediaType, mediaTypeFont).Width : 0);
            double left = customTextLeft ? strip.Right - textsWidth : strip.Left;

            gfx.DrawString(label.Identifier, identifierFont, brush, new XRect(left, strip.Top, identifierWidth, strip.Height), XStringFormats.CenterLeft);
            if (mediaType.Length > 0)
            {
                gfx.DrawString(mediaType, mediaTypeFont, brush, new XRect(left + identifierWidth, strip.Top, textsWidth - identifierWidth, strip.Height), XStringFormats.CenterLeft);
            }
            if (!string.IsNullOrEmpty(label.CustomText))
            {
                double width = Math.Max(0, strip.Width - textsWidth - 5);
                gfx.DrawString(label.CustomText, Font(Template.CustomTextFont), brush,
                    new XRect(customTextLeft ? strip.Left : strip.Right - width, strip.Top, width, strip.Height),
                    customTextLeft ? XStringFormats.CenterLeft : XStringFormats.CenterRight);
            }
        }

        /// <summary>
        /// Code 39 of identifier and media type over the whole area with StretchBarcode, else at its
        /// own width (16 points a character with start and stop) centred in it; with UseChecksum the
        /// modulo 43 check character is appended.
        /// </summary>
        private static void DrawBarcode(TLSBarcodeLabel label, XGraphics gfx, XRect area)
        {
            string text = label.Label;
            if (label.AdvancedOptions.HasFlag(TLSAdvancedOptions.UseChecksum))
            {
                text += Code39Characters[text.Sum(c => Code39Characters.IndexOf(c)) % 43];
            }
            if (!label.AdvancedOptions.HasFlag(TLSAdvancedOptions.StretchBarcode)) area.Inflate((Math.Min((text.Length + 2) * 16, area.Width) - area.Width) / 2, 0);
            gfx.SmoothingMode = Smoothing(label, TLSAdvancedOptions.AntialiasingBarcode);
            gfx.DrawBarCode(new Code3of9Standard(text, area.Size) { TextLocation = TextLocation.None }, Brush(label.ColorStyle.BarcodeColor), area.Location);
            gfx.SmoothingMode = Smoothing(label, TLSAdvancedOptions.AntialiasingLabel);
        }

        /// <summary>
        /// Template dimensions for the template editor: the label at place 0 carries its own
        /// sizes and the page offsets, the one beside it the column step, the first of the second
        /// row the row step. Captions come from DebugLabels.
        /// </summary>
        private void DrawDebugInfo(XGraphics gfx, double x, double y, int index)
        {
            TLSXMLTemplate t = Template;
            double w = Mm(t.LabelWidth), h = Mm(t.LabelHeight), boxX = x + Mm(t.OffsetBoxX), boxWidth = Mm(t.LetterBoxWidth), boxHeight = Mm(t.LetterBoxHeight);
            if (index == 0)
            {
                Dimension(gfx, "lblTemplateEditorOffsettop", t.OverallOffsetY, x + w / 3, 0, x + w / 3, y);
                Dimension(gfx, "lblTemplateEditorOffsetleft", t.OverallOffsetX, 0, y + h / 2, x, y + h / 2);
                Dimension(gfx, "lblTemplateEditorLabelwidth", t.LabelWidth, x, y + h / 2, x + w, y + h / 2);
                Dimension(gfx, "lblTemplateEditorLabelheight", t.LabelHeight, x + w * 2 / 3, y, x + w * 2 / 3, y + h);
                Dimension(gfx, "lblTemplateEditorTextboxwidth", t.LetterBoxWidth, boxX, y + boxHeight / 2, boxX + boxWidth, y + boxHeight / 2);
                Dimension(gfx, "lblTemplateEditorTextboxheight", t.LetterBoxHeight, boxX + boxWidth / 2, y, boxX + boxWidth / 2, y + boxHeight);
                Dimension(gfx, "lblTemplateEditorTextboxleft", t.OffsetBoxX, x, y + boxHeight, boxX, y + boxHeight);
                Dimension(gfx, "lblTemplateEditorBarcodewidth", t.BarcodeWidth, x + Mm(t.BarcodeOffsetX), y + h * 3 / 4, x + Mm(t.BarcodeOffsetX + t.BarcodeWidth), y + h * 3 / 4);
            }
            if (index == 1 && t.ColumnsPerPage > 1)
            {
                Dimension(gfx, "lblTemplateEditorOffsetcolumn", t.OffsetNextColumn, x - Mm(t.OffsetNextColumn), y + h / 4, x, y + h / 4);
            }
            if (index == t.ColumnsPerPage)
            {
                Dimension(gfx, "lblTemplateEditorOffsetrow", t.OffsetNextRow, x + w / 4, y - Mm(t.OffsetNextRow), x + w / 4, y);
            }
        }

        /// <summary>
        /// A measuring line with end caps and "caption = value mm" beside its middle.
        /// </summary>
        private void Dimension(XGraphics gfx, string key, double value, double x1, double y1, double x2, double y2)
        {
            XPen pen = new XPen(XColors.Red, 0.5);
            bool horizontal = y1 == y2;
            gfx.DrawLine(pen, x1, y1, x2, y2);
            foreach (XPoint end in new[] { new XPoint(x1, y1), new XPoint(x2, y2) })
            {
                gfx.DrawLine(pen, end.X - (horizontal ? 0 : 2), end.Y - (horizontal ? 2 : 0), end.X + (horizontal ? 0 : 2), end.Y + (horizontal ? 2 : 0));
            }
            string caption = DebugLabels != null && DebugLabels.TryGetValue(key, out string text) ? text.TrimEnd(' ', ':') : key;
            gfx.DrawString($"{caption} = {value:0.##}mm", new XFont("Arial", 5), XBrushes.Red, (x1 + x2) / 2 + 2, (y1 + y2) / 2 - 2);
        }

        private static XGraphics AddPage(PdfDocument document, XSize size)
        {
            PdfPage page = document.AddPage();
            page.Width = XUnit.FromPoint(size.Width);
            page.Height = XUnit.FromPoint(size.Height);
            return XGraphics.FromPdfPage(page);
        }

        private static double Mm(double millimetres) => XUnit.FromMillimeter(millimetres).Point;

        private static XBrush Brush(Color color) => new XSolidBrush(color.ToXColor());

        private static XSmoothingMode Smoothing(TLSLabelBase label, TLSAdvancedOptions flag) => label.AdvancedOptions.HasFlag(flag) ? XSmoothingMode.AntiAlias : XSmoothingMode.None;

        private static XFont Font(TLSLabelFont font) => new XFont(font.Name, font.Size, (XFontStyleEx)font.Style);

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
