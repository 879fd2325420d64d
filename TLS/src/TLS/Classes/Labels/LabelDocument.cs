using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.BarCodes;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using TLS.Classes.Alignments;
using TLS.Classes.BorderStyles;
using TLS.Classes.Extensions;
using TLS.Classes.InfoLabels;
using TLS.Classes.Json;
using TLS.Classes.Localization;
using TLS.Classes.Templates;

namespace TLS.Classes.Labels
{
    /// <summary>
    /// Lays the labels out on pages as the template says and draws them. Template sizes are
    /// millimetres, drawing coordinates are points. Label i takes place StartPosition + i, counted
    /// row by row across all pages, so the first StartPosition places of page 0 stay empty. Each
    /// barcode label is drawn by its alignment; the border style goes on top.
    /// </summary>
    public class LabelDocument : NotifyPropertyChanged
    {
        /// <summary>
        /// In the trial only this many barcode labels are drawn; the others become trial labels.
        /// </summary>
        public const int TrialLabelCount = 5;

        /// <summary>
        /// Without StretchBarcode every bar is a whole number of dots of a 300 dpi printer wide.
        /// </summary>
        private const double PrinterDot = 72.0 / 300.0;

        private readonly List<PrintedShadowLabel> _shadowLabels = new();
        private PrintedBaseLabel? _highlightAnchor;
        private int _renderedPage = -1;
        private int _startPosition;
        private double _printerMarginLeft;
        private double _printerMarginTop;

        public LabelDocument(SignableJsonFile<Template>? template)
        {
            Template = template;
        }

        public SignableJsonFile<Template>? Template { get; set; }

        public IList<PrintedBaseLabel> Labels { get; set; } = new List<PrintedBaseLabel>();

        /// <summary>
        /// Template dimensions are drawn over the labels (template editor).
        /// </summary>
        public bool PrintDebugInfo { get; set; }

        /// <summary>
        /// Zero-based place of the first label.
        /// </summary>
        public int StartPosition
        {
            get => _startPosition;
            set
            {
                if (_startPosition == value) return;
                _startPosition = Math.Max(0, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Extra offset in mm added to the template's left offset, e.g. to make up for a printer.
        /// </summary>
        public double PrinterMarginLeft
        {
            get => _printerMarginLeft;
            set
            {
                if (Math.Abs(_printerMarginLeft - value) < 0.0001) return;
                _printerMarginLeft = value;
                OnPropertyChanged();
            }
        }

        public double PrinterMarginTop
        {
            get => _printerMarginTop;
            set
            {
                if (Math.Abs(_printerMarginTop - value) < 0.0001) return;
                _printerMarginTop = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Pages needed for the labels and the skipped places; one on continuous paper, none
        /// without labels or template.
        /// </summary>
        public int Pages => Template?.Data == null || Labels == null || Labels.Count == 0
            ? 0
            : (int)((Labels.Count + StartPosition - 1L) / Math.Max(1, Template.Data.LabelsPerPage)) + 1;

        public static string Reversestring(string? s)
        {
            if (string.IsNullOrEmpty(s)) return string.Empty;
            var chars = s.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        #region Rendering

        /// <summary>
        /// Draws the labels of one page, counted from 0; a page past the end stays empty. The
        /// preview (<paramref name="isPreview"/>) also shows the selection and, when asked, the
        /// ghost labels on free places and the printer's non-printable margins in red.
        /// </summary>
        public void RenderPage(int page, XGraphics gfx, bool fromAdvancedMode, bool showGhostLabels = false, bool isPreview = false,
            PrinterCalibration? nonPrintableAreaFor = null)
        {
            var template = Template?.Data;
            if (template == null || Labels == null) return;

            UpdateLimitations(fromAdvancedMode);
            _renderedPage = page;
            _shadowLabels.Clear();

            long labelsPerPage = Math.Max(1, template.LabelsPerPage);
            var columns = Math.Max(1, template.ColumnsPerPage);
            var used = new HashSet<long>();

            for (var i = 0; i < Labels.Count; i++)
            {
                var place = StartPosition + (long)i;
                // Every label learns its page, so one that moved off this page is not found here.
                Labels[i].Page = (int)(place / labelsPerPage);
                if (place / labelsPerPage != page) continue;
                var index = (int)(place % labelsPerPage);
                used.Add(index);
                var label = Labels[i];
                label.IndexOnPage = index;
                DrawLabel(label, gfx, index % columns, index / columns, PrintDebugInfo, index);
                if (isPreview && label.IsSelected) DrawSelection(gfx, label.RenderedAt);
            }

            if (isPreview && showGhostLabels)
            {
                // On sheets every free place of the page gets a ghost; on continuous paper the
                // places before the start and the rest of the last row.
                var places = template.ContinuousPaper
                    ? (long)Math.Ceiling((double)(Labels.Count + StartPosition) / columns) * columns
                    : labelsPerPage;
                for (var index = 0; index < places; index++)
                {
                    if (used.Contains(index)) continue;
                    var ghost = new PrintedShadowLabel { Page = page, IndexOnPage = index, RenderedAt = GetLabelRect((int)(index % columns), (int)(index / columns)) };
                    // Ghosts are made anew on every render; a selected one stays selected.
                    if (_highlightAnchor is PrintedShadowLabel { IsSelected: true } anchor && anchor.Page == page && anchor.IndexOnPage == index)
                    {
                        ghost.IsSelected = true;
                        _highlightAnchor = ghost;
                    }
                    _shadowLabels.Add(ghost);
                    DrawGhostLabel(gfx, ghost.RenderedAt);
                    if (ghost.IsSelected) DrawSelection(gfx, ghost.RenderedAt);
                }
            }

            if (nonPrintableAreaFor != null)
            {
                DrawNonPrintableArea(gfx, template.GetPageSize(Labels.Count, StartPosition), nonPrintableAreaFor);
            }
        }

        /// <summary>
        /// All pages, or the first maxPages (-1: no limit); the optional info page at the end counts
        /// against the limit too. Ghost labels, the selection and margins are never exported.
        /// </summary>
        public PdfDocument CreatePdfDocument(bool fromAdvancedMode, string creator, string author, string title, string subject, bool infoPage, int maxPages)
        {
            var document = new PdfDocument();
            document.Info.Creator = creator;
            document.Info.Author = author;
            document.Info.Title = title;
            document.Info.Subject = subject;
            if (Template?.Data == null) return document;

            var size = Template.Data.GetPageSize(Labels.Count, StartPosition);
            var pages = maxPages < 0 ? Pages : Math.Min(maxPages, Pages);
            for (var page = 0; page < pages; page++)
            {
                using var gfx = AddPage(document, size);
                RenderPage(page, gfx, fromAdvancedMode);
            }

            if (infoPage && (maxPages < 0 || pages < maxPages))
            {
                using var gfx = AddPage(document, size);
                new XTextFormatter(gfx).DrawString(string.Join("\n", title, subject, author, creator), new XFont("Arial", 10), XBrushes.Black,
                    new XRect(Mm(15), Mm(15), size.Width - Mm(30), size.Height - Mm(30)));
            }

            return document;
        }

        /// <summary>
        /// Draws one label at the place in the given column and row of a page, or, with
        /// <paramref name="alone"/>, at the origin of a label-sized surface (single-label
        /// previews). It is always drawn as it is: no licence limit applies to a preview.
        /// </summary>
        public void DrawOneLabel(PrintedBaseLabel label, XGraphics gfx, int column, int row, int index, bool alone)
        {
            if (Template?.Data == null) return;
            label.IndexOnPage = index;
            DrawLabel(label, gfx, column, row, PrintDebugInfo, index, !alone);
        }

        private void DrawLabel(PrintedBaseLabel label, XGraphics gfx, int column, int row, bool printDebugInfo, int index) =>
            DrawLabel(label, gfx, column, row, printDebugInfo, index, true);

        /// <summary>
        /// Background, content (alignment, info label or placeholder), border and, for the template
        /// editor, the dimensions. <paramref name="onPage"/> false draws the label at the origin.
        /// </summary>
        private void DrawLabel(PrintedBaseLabel label, XGraphics gfx, int column, int row, bool printDebugInfo, int index, bool onPage)
        {
            var template = Template!.Data!;
            var rect = onPage ? GetLabelRect(column, row) : new XRect(0, 0, Mm(template.LabelWidth), Mm(template.LabelHeight));
            label.RenderedAt = rect;
            var colorStyle = label.ColorStyle?.Data;
            var state = gfx.Save();
            // Text and boxes follow AntialiasingLabel in every layout; the barcode sets its own.
            gfx.SmoothingMode = label.AdvancedOptions.HasFlag(AdvancedOptions.AntialiasingLabel) ? XSmoothingMode.AntiAlias : XSmoothingMode.None;

            gfx.DrawRectangle(new XSolidBrush((colorStyle?.GetDefaultBackgroundColor() ?? System.Drawing.Color.White).ToXColor()), rect);

            if (label.Limitation != LimitationType.None)
            {
                DrawLimitedLabel(gfx, rect, label.Limitation);
            }
            else if (label is PrintedInfoLabel infoLabel)
            {
                infoLabel.InfoLabelFile?.Data?.Draw(infoLabel, this, gfx, template.CustomTextFont.ToXFont(),
                    new XSolidBrush((colorStyle?.GetDefaultForegroundColor() ?? System.Drawing.Color.Black).ToXColor()));
            }
            else if (label is ColoredLabel coloredLabel)
            {
                var parameters = CreateDrawParameters(coloredLabel, gfx, onPage ? column : 0, onPage ? row : 0, index, onPage);
                var alignment = (label as PrintedBarcodeLabel)?.Alignment ?? new BarcodeHorizontalTextAtTopAlignment();
                alignment.Draw(parameters);
                gfx.Restore(state);
                state = gfx.Save();
                if (printDebugInfo && index == 0) DrawTemplateInfo(alignment, parameters);
            }

            gfx.Restore(state);

            var borderStyle = label.BorderStyle?.Data;
            if (borderStyle != null)
            {
                borderStyle.SetFallbackBorderColor(colorStyle?.GetDefaultBorderColor() ?? System.Drawing.Color.Black);
                borderStyle.DrawTo(gfx, rect);
            }
        }

        /// <summary>
        /// The alignment's inputs for one label. Column and row count label steps from the page
        /// origin, which the offsets turn into millimetres; a label drawn alone uses the origin
        /// with no template offset.
        /// </summary>
        private AlignmentDrawParameters CreateDrawParameters(ColoredLabel label, XGraphics gfx, int column, int row, int index, bool onPage)
        {
            var template = Template!.Data!;
            var columns = Math.Max(1, template.ColumnsPerPage);
            var coloredLabels = Labels.OfType<ColoredLabel>().ToList();
            var rows = template.ContinuousPaper
                ? (int)Math.Ceiling((double)(Labels.Count + StartPosition) / columns)
                : (int)Math.Ceiling((double)template.LabelsPerPage / columns);
            rows = Math.Max(1, Math.Min(rows, 1000));
            var coordinates = new XPoint[rows, columns];
            for (var r = 0; r < rows; r++)
            for (var c = 0; c < columns; c++)
                coordinates[r, c] = GetLabelRect(c, r).TopLeft;

            var colorStyle = label.ColorStyle?.Data;
            var letters = label.Label;
            var colors = letters.Select((c, i) => new ColorStyleContainer(c, i,
                colorStyle?.GetBackgroundColor(c, i) ?? System.Drawing.Color.White,
                colorStyle?.GetForegroundColor(c, i) ?? System.Drawing.Color.Black,
                colorStyle?.GetBorderColor(c, i) ?? System.Drawing.Color.Black)).ToList();
            var options = label.AdvancedOptions;

            return new AlignmentDrawParameters(this, gfx, label, template.LabelFont.ToXFont(), gfx.Transform, coloredLabels, colors,
                label.BorderStyle?.Data!, coordinates, letters,
                colorStyle?.GetDefaultBackgroundColor() ?? System.Drawing.Color.White,
                colorStyle?.BarcodeColor ?? System.Drawing.Color.Black,
                colorStyle?.GetDefaultForegroundColor() ?? System.Drawing.Color.Black,
                options.HasFlag(AdvancedOptions.StretchBarcode), options.HasFlag(AdvancedOptions.UseChecksum),
                options.HasFlag(AdvancedOptions.AntialiasingLabel), options.HasFlag(AdvancedOptions.AntialiasingBarcode),
                1.0, new Thickness(0),
                new Size(Math.Max(0, template.OffsetNextColumn - template.LabelWidth), Math.Max(0, template.OffsetNextRow - template.LabelHeight)),
                template, label.LabelDescription?.Data?.Items.ToList() ?? new List<IInfoLabelElement>(),
                rows, columns, coloredLabels.Count, column, row, XUnit.FromMillimeter(template.LetterBoxHeight).Point)
            {
                LabelIndex = index,
                IsOnPage = onPage,
                DrawBarcode = DrawBarcode,
            };
        }

        /// <summary>
        /// The template dimensions the alignment knows how to annotate; the steps to the next
        /// column and row only when there is one.
        /// </summary>
        private void DrawTemplateInfo(IAlignment alignment, AlignmentDrawParameters parameters)
        {
            var template = parameters.Template;
            alignment.DrawTemplateInfoOffsetFromTop(parameters);
            alignment.DrawTemplateInfoOffsetFromLeft(parameters);
            if (template.ColumnsPerPage > 1) alignment.DrawTemplateInfoOffsetNextColumn(parameters);
            if (template.ContinuousPaper || template.LabelsPerPage > template.ColumnsPerPage) alignment.DrawTemplateInfoOffsetNextRow(parameters);
            alignment.DrawTemplateInfoLabelHeight(parameters);
            alignment.DrawTemplateInfoLabelWidth(parameters);
            alignment.DrawTemplateInfoBarcodeWidth(parameters);
            alignment.DrawTemplateInfoBarcodeHeight(parameters);
            alignment.DrawTemplateInfoTextboxHeight(parameters);
            alignment.DrawTemplateInfoTextboxWidth(parameters);
            alignment.DrawTemplateInfoTextboxOffset(parameters);
        }

        /// <summary>
        /// Code 39 of <paramref name="text"/> in the colour style's barcode colour, over the area
        /// given in mm. Characters Code 39 cannot encode are left out. With StretchBarcode the
        /// barcode fills the width; otherwise its narrow bar is a whole number of printer dots and
        /// the barcode is centred in the area.
        /// </summary>
        public void DrawBarcode(XGraphics gfx, string text, double xmm, double ymm, double widthmm, double heightmm, ColoredLabel label)
        {
            var code = new string((text ?? string.Empty).ToUpperInvariant().Where(c => ColoredLabel.Code39Characters.Contains(c)).ToArray());
            if (code.Length == 0 || widthmm <= 0 || heightmm <= 0) return;

            var area = new XRect(Mm(xmm), Mm(ymm), Mm(widthmm), Mm(heightmm));
            var barcode = new Code3of9Standard(code, area.Size) { TextLocation = TextLocation.None, Anchor = AnchorType.TopLeft };
            if (!label.AdvancedOptions.HasFlag(AdvancedOptions.StretchBarcode))
            {
                // Start and stop characters included; each character is six narrow and three wide
                // elements plus a narrow gap.
                var characters = code.Length + 2;
                var modules = characters * (6 + 3 * barcode.WideNarrowRatio) + characters - 1;
                var narrow = Math.Max(PrinterDot, Math.Floor(area.Width / modules / PrinterDot) * PrinterDot);
                var width = Math.Min(area.Width, narrow * modules);
                area = new XRect(area.X + (area.Width - width) / 2, area.Y, width, area.Height);
                barcode.Size = area.Size;
            }

            var smoothing = gfx.SmoothingMode;
            gfx.SmoothingMode = label.AdvancedOptions.HasFlag(AdvancedOptions.AntialiasingBarcode) ? XSmoothingMode.AntiAlias : XSmoothingMode.None;
            gfx.DrawBarCode(barcode, new XSolidBrush((label.ColorStyle?.Data?.BarcodeColor ?? System.Drawing.Color.Black).ToXColor()), area.Location);
            gfx.SmoothingMode = smoothing;
        }

        /// <summary>
        /// A label that may not be used is crossed out and names its reason.
        /// </summary>
        private static void DrawLimitedLabel(XGraphics gfx, XRect rect, LimitationType limitation)
        {
            var pen = new XPen(XColors.Gray, 0.5);
            gfx.DrawLine(pen, rect.TopLeft, rect.BottomRight);
            gfx.DrawLine(pen, rect.BottomLeft, rect.TopRight);
            var font = new XFont("Arial", Math.Max(4, Math.Min(10, rect.Height / 3)), XFontStyleEx.Bold);
            gfx.DrawString(LimitationText(limitation), font, XBrushes.Gray, rect, XStringFormats.Center);
        }

        private static string LimitationText(LimitationType limitation)
        {
            try
            {
                var messages = Language.Instance.CurrenTranslation.Components.Messages;
                var text = limitation switch
                {
                    LimitationType.TrialVersionLimitation => messages.TrialLabelWhatsThisMessage.Title,
                    LimitationType.HomeEditionOnePageOnly => messages.HomeEditionOnePageMaxMessage.Title,
                    LimitationType.NoAdvancedModeInHomeAndStandardEditions => messages.NoAdvancedModeInHomeAndStandardEditionsMessage.Title,
                    LimitationType.ColorStyleHasNoValidSignature => messages.ColorStyleHasNoValidSignatureMessage.Title,
                    LimitationType.BorderStyleHasNoValidSignature => messages.BorderStyleHasNoValidSignatureMessage.Title,
                    LimitationType.LabelDescriptionHasNoValidSignature => messages.LabelDescriptionHasNoValidSignatureMessage.Title,
                    LimitationType.TemplateHasNoValidSignature => messages.TemplateHasNoValidSignatureMessage.Title,
                    LimitationType.InfoLabelHasNoValidSignature => messages.InfoLabelHasNoValidSignatureMessage.Title,
                    _ => null,
                };
                return string.IsNullOrWhiteSpace(text) ? limitation.ToString() : text;
            }
            catch (Exception)
            {
                return limitation.ToString();
            }
        }

        private static void DrawGhostLabel(XGraphics gfx, XRect rect)
        {
            gfx.DrawRectangle(new XPen(XColor.FromArgb(90, 128, 128, 128), 0.5) { DashStyle = XDashStyle.Dash },
                new XSolidBrush(XColor.FromArgb(25, 128, 128, 128)), rect);
        }

        private static void DrawSelection(XGraphics gfx, XRect rect)
        {
            gfx.DrawRectangle(new XPen(XColor.FromArgb(200, 33, 150, 243), 1.5), new XSolidBrush(XColor.FromArgb(50, 33, 150, 243)), rect);
        }

        /// <summary>
        /// Red bands along the edges the printer cannot reach, as wide as the calibration's
        /// margins.
        /// </summary>
        private static void DrawNonPrintableArea(XGraphics gfx, XSize pageSize, PrinterCalibration calibration)
        {
            var brush = new XSolidBrush(XColor.FromArgb(70, 255, 0, 0));
            double left = Mm(calibration.LeftMargin), right = Mm(calibration.RightMargin);
            double top = Mm(calibration.TopMargin), bottom = Mm(calibration.BottomMargin);
            if (left > 0) gfx.DrawRectangle(brush, 0, 0, left, pageSize.Height);
            if (right > 0) gfx.DrawRectangle(brush, pageSize.Width - right, 0, right, pageSize.Height);
            if (top > 0) gfx.DrawRectangle(brush, left, 0, Math.Max(0, pageSize.Width - left - right), top);
            if (bottom > 0) gfx.DrawRectangle(brush, left, pageSize.Height - bottom, Math.Max(0, pageSize.Width - left - right), bottom);
        }

        /// <summary>
        /// The outline of the place in the given column and row, in points.
        /// </summary>
        private XRect GetLabelRect(int column, int row)
        {
            var template = Template!.Data!;
            return new XRect(Mm(template.OverallOffsetX + PrinterMarginLeft + column * template.OffsetNextColumn),
                Mm(template.OverallOffsetY + PrinterMarginTop + row * template.OffsetNextRow),
                Mm(template.LabelWidth), Mm(template.LabelHeight));
        }

        private static XGraphics AddPage(PdfDocument document, XSize size)
        {
            var page = document.AddPage();
            page.Width = XUnit.FromPoint(size.Width);
            page.Height = XUnit.FromPoint(size.Height);
            return XGraphics.FromPdfPage(page);
        }

        private static double Mm(double millimetres) => XUnit.FromMillimeter(millimetres).Point;

        #endregion

        #region Licence limits

        /// <summary>
        /// Home and Standard have no advanced mode, so there every label of an advanced document
        /// is limited. The trial uses only the first five barcode labels, the Home edition only
        /// the first page. In Home and Standard a label that uses a custom (unsigned) colour
        /// style, border style, label description, template or info label is limited too.
        /// </summary>
        private void UpdateLimitations(bool fromAdvancedMode)
        {
            var edition = Statics.MaxEdition;
            long labelsPerPage = Math.Max(1, Template?.Data?.LabelsPerPage ?? 1);
            var barcodeLabels = 0;
            var homeOrStandard = edition is Edition.Home or Edition.Standard;
            for (var i = 0; i < Labels.Count; i++)
            {
                var label = Labels[i];
                if (label is ColoredLabel) barcodeLabels++;

                if (fromAdvancedMode && homeOrStandard)
                    label.Limitation = LimitationType.NoAdvancedModeInHomeAndStandardEditions;
                else if (edition == Edition.Trial && label is ColoredLabel && barcodeLabels > TrialLabelCount)
                    label.Limitation = LimitationType.TrialVersionLimitation;
                else if (edition == Edition.Home && (StartPosition + (long)i) / labelsPerPage > 0)
                    label.Limitation = LimitationType.HomeEditionOnePageOnly;
                else if (homeOrStandard && label.ColorStyle is { HasValidSignature: false })
                    label.Limitation = LimitationType.ColorStyleHasNoValidSignature;
                else if (homeOrStandard && label.BorderStyle is { HasValidSignature: false })
                    label.Limitation = LimitationType.BorderStyleHasNoValidSignature;
                else if (homeOrStandard && label is ColoredLabel { LabelDescription.HasValidSignature: false })
                    label.Limitation = LimitationType.LabelDescriptionHasNoValidSignature;
                else if (homeOrStandard && Template is { HasValidSignature: false })
                    label.Limitation = LimitationType.TemplateHasNoValidSignature;
                else if (homeOrStandard && label is PrintedInfoLabel { InfoLabelFile.HasValidSignature: false })
                    label.Limitation = LimitationType.InfoLabelHasNoValidSignature;
                else
                    label.Limitation = LimitationType.None;
            }
        }

        #endregion

        #region Selection

        /// <summary>
        /// The label (or ghost label) drawn at <paramref name="point"/> on the page last rendered,
        /// in page units.
        /// </summary>
        public PrintedBaseLabel? GetLabelAt(Point point)
        {
            var p = new XPoint(point.X, point.Y);
            return Labels?.FirstOrDefault(label => label.Page == _renderedPage && label.RenderedAt.Contains(p))
                   ?? _shadowLabels.FirstOrDefault(label => label.RenderedAt.Contains(p));
        }

        /// <summary>
        /// True when a label was selected before.
        /// </summary>
        public Task<bool> HighlightNone()
        {
            var changed = false;
            foreach (var label in AllLabels().Where(label => label.IsSelected))
            {
                label.IsSelected = false;
                changed = true;
            }
            _highlightAnchor = null;
            return Task.FromResult(changed);
        }

        public async Task<bool> HighlightOneLabel(PrintedBaseLabel label)
        {
            await HighlightNone();
            label.IsSelected = true;
            _highlightAnchor = label;
            return true;
        }

        /// <summary>
        /// Selects every label from the last one clicked (or the first selected) to
        /// <paramref name="label"/>, in document order.
        /// </summary>
        public async Task<bool> HighlightMultipleLabelsTo(PrintedBaseLabel label)
        {
            var anchor = _highlightAnchor is { IsSelected: true } ? _highlightAnchor : Labels.FirstOrDefault(item => item.IsSelected);
            var from = anchor == null ? -1 : Labels.IndexOf(anchor);
            var to = Labels.IndexOf(label);
            if (from < 0 || to < 0)
            {
                return await HighlightOneLabel(label);
            }

            foreach (var item in AllLabels()) item.IsSelected = false;
            for (var i = Math.Min(from, to); i <= Math.Max(from, to); i++) Labels[i].IsSelected = true;
            _highlightAnchor = anchor;
            return true;
        }

        public static void SwitchHighlightLabel(PrintedBaseLabel label)
        {
            label.IsSelected = !label.IsSelected;
        }

        private IEnumerable<PrintedBaseLabel> AllLabels() => (Labels ?? Enumerable.Empty<PrintedBaseLabel>()).Concat(_shadowLabels);

        #endregion
    }
}
