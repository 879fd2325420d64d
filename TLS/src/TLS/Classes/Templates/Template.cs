using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows;
using PdfSharp;
using PdfSharp.Drawing;
using TLS.Classes.Extensions;
using TLS.Classes.Json;
using TLS.Classes.Labels;
using TLS.Classes.Localization;
using TLS.Classes.Meta;
using FontStyle = System.Drawing.FontStyle;
using SystemFonts = System.Drawing.SystemFonts;

namespace TLS.Classes.Templates
{
    /// <summary>
    /// Label printing template that defines the layout and configuration for printing barcode labels.
    /// </summary>
    /// <remarks>
    /// This class represents a complete template for printing tape labels, containing all the necessary
    /// configuration for page layout, label dimensions, text formatting, and barcode settings. Templates
    /// can be serialized to JSON and support property change notifications for UI data binding.
    /// </remarks>
    public class Template : TlsDataObject
    {
        /// <summary>
        /// Minimum tolerance value used for comparing double-precision floating-point values.
        /// </summary>
        /// <remarks>
        /// This constant is used when determining if two double values are effectively equal,
        /// accounting for floating-point precision issues that can occur in calculations.
        /// The value is set to 0.001, which provides reasonable accuracy for measurements
        /// in millimeters or other units where this precision is sufficient.
        /// </remarks>
        private const double Tolerance = 0.001;
        /// <summary>
        /// The defaults in these fields describe a two-column sheet of 32 labels, 79 x 17 mm each,
        /// with a 15 mm margin on both axes; they apply until a serialized template overrides them.
        /// </summary>
        private double _barcodeWidth = 65.45;
        private int _columnsPerPage = 2;
        private bool _continuousPaper;
        private LabelFont _customTextFont = LabelFont.FromFont(SystemFonts.DefaultFont);
        private LabelFont _labelFont = LabelFont.FromFont(SystemFonts.DefaultFont);
        private double _labelHeight = 17.0;
        /// <summary>
        /// Counts only the identifier characters; the two media type characters are added by
        /// OverallLabelLength when UsingMediaType is true.
        /// </summary>
        private int _labelLength = 6;
        /// <summary>
        /// Only consulted for sheet printing; the LabelsPerPage getter ignores this field while
        /// ContinuousPaper is set.
        /// </summary>
        private int _labelsPerPage = 32;
        private double _labelWidth = 79.0;
        private double _letterBoxHeight = 4.25;
        private double _letterBoxWidth = 9.35;
        private LabelFont _mediaTypeFont = LabelFont.FromFont(SystemFonts.DefaultFont);
        private double _offsetBoxX = 6.78;
        private double _offsetNextColumn = 100.0;
        private double _offsetNextRow = 17.0;
        private double _overallOffsetX = 15.0;
        private double _overallOffsetY = 15.0;
        /// <summary>
        /// Interpreted by GetPageSize and PageSizeStringToFormattedString: a PdfSharp PageSize name
        /// or number, a "width x height" pair in millimetres, or, for continuous paper, just the
        /// roll width.
        /// </summary>
        private string _pageSize = "A4";
        /// <summary>
        /// Not serialized; FilterItems sets it from the current search, and the default value of
        /// the enum leaves a template visible until a filter runs.
        /// </summary>
        private Visibility _visible;
        private bool _usingMediaType = true;

        /// <summary>
        /// Gets the localized display format string for template information labels.
        /// </summary>
        /// <value>
        /// The localized string used to format template information for display purposes.
        /// This string contains placeholders that are replaced with actual template values
        /// when displaying template information to users.
        /// </value>
        /// <remarks>
        /// This property retrieves the localized text from the current language settings 
        /// for the template information display format. The format string typically includes
        /// placeholders for supported labels, label dimensions, page size, and other template details.
        /// </remarks>
        [JsonIgnore]
        public string DisplayFormatString =>
            Language.Instance.CurrenTranslation.Components.TemplatesEditor
                .TemplateInfoTextLabel.Text;

        /// <summary>
        /// Gets a formatted display name for the template that includes key configuration details.
        /// </summary>
        /// <value>
        /// A localized string (e.g., German or English) containing the supported label types, 
        /// label count information, and page size formatted according to the current language settings.
        /// </value>
        [JsonIgnore]
        public string DisplayName
        {
            get
            {
                // Widths and heights use the invariant culture so the text shows "79.5" rather
                // than "79,5" under a German culture, whatever the format string around them is.
                var pageinfo = PageSizeStringFormatted;
                var labelWidth = LabelWidth.ToString(CultureInfo.InvariantCulture);
                var labelHeight = LabelHeight.ToString(CultureInfo.InvariantCulture);
                // On continuous paper the count would otherwise print int.MaxValue, so a localized
                // "unlimited" text replaces it.
                var labelcountString = ContinuousPaper ? Language.Instance.CurrenTranslation.Components.TemplatesEditor.UnlimitedLabelsLabel.Text : LabelsPerPage.ToString();
                var supportedLabels = GetSupportedLabels(LanguageStatics.GetLocalizationIsoCode());
                // Argument order is fixed by the localized format string: {0} supported labels,
                // {1} count, {2} width, {3} height, {4} page size. Changing it here means changing
                // every translation.
                return string.Format(DisplayFormatString ?? string.Empty, [supportedLabels, labelcountString, labelWidth, labelHeight, pageinfo]);
            }
        }

        /// <summary>
        /// Gets or sets the overall horizontal offset for the entire printing area.
        /// </summary>
        /// <value>
        /// The horizontal offset in millimeters applied to the entire printing layout.
        /// Default value is 15.0 mm. Changes that exceed the tolerance threshold will raise property change notifications.
        /// </value>
        public double OverallOffsetX
        {
            get => _overallOffsetX;
            set
            {
                // Changes smaller than 0.001 mm are dropped without notification, so values that
                // differ only by rounding from a text box do not trigger a redraw loop.
                if (Math.Abs(_overallOffsetX - value) < Tolerance) return;
                _overallOffsetX = value;
                OnPropertyChanged(nameof(OverallOffsetX));
            }
        }

        /// <summary>
        /// Overall offset for printing on y-axis
        /// </summary>
        public double OverallOffsetY
        {
            get => _overallOffsetY;
            set
            {
                if (Math.Abs(_overallOffsetY - value) < Tolerance) return;
                _overallOffsetY = value;
                OnPropertyChanged(nameof(OverallOffsetY));
            }
        }

        /// <summary>
        /// Offset for the next column.
        /// </summary>
        public double OffsetNextColumn
        {
            get => _offsetNextColumn;
            set
            {
                if (Math.Abs(_offsetNextColumn - value) < Tolerance) return;
                _offsetNextColumn = value;
                OnPropertyChanged(nameof(OffsetNextColumn));
            }
        }

        /// <summary>
        /// Offset for the printing on the next row
        /// </summary>
        public double OffsetNextRow
        {
            get => _offsetNextRow;
            set
            {
                if (Math.Abs(_offsetNextRow - value) < Tolerance) return;
                _offsetNextRow = value;
                OnPropertyChanged(nameof(OffsetNextRow));
            }
        }

        /// <summary>
        /// Gets or sets the width of a single label in millimeters.
        /// </summary>
        /// <value>
        /// The label width in millimeters. Default value is 79.0 mm.
        /// Changes that exceed the tolerance threshold will raise property change notifications.
        /// </value>
        public double LabelWidth
        {
            get => _labelWidth;
            set
            {
                if (Math.Abs(_labelWidth - value) < Tolerance) return;
                _labelWidth = value;
                OnPropertyChanged(nameof(LabelWidth));
                // DisplayName is computed, so it must be announced explicitly whenever one of its
                // inputs changes; the same applies to LabelHeight and LabelsPerPage.
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        /// <summary>
        /// Gets or sets the hight of a single label in millimeters.
        /// </summary>
        /// <value>
        /// The label height in millimeters. Default value is 17.0 mm.
        /// Changes that exceed the tolerance threshold will raise property change notifications.
        /// </value>
        public double LabelHeight
        {
            get => _labelHeight;
            set
            {
                if (Math.Abs(_labelHeight - value) < Tolerance) return;
                _labelHeight = value;
                OnPropertyChanged(nameof(LabelHeight));
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        /// <summary>
        /// Defines how many columns is one page wide
        /// </summary>
        public int ColumnsPerPage
        {
            get => _columnsPerPage;
            set
            {
                if (_columnsPerPage == value) return;
                _columnsPerPage = value;
                OnPropertyChanged(nameof(ColumnsPerPage));
            }
        }

        /// <summary>
        /// Defines how many labels can be printed on one page
        /// </summary>
        public int LabelsPerPage
        {
            // Continuous paper has no page break, so the page capacity is reported as int.MaxValue
            // while the stored sheet count is kept for when the mode is switched back.
            get => ContinuousPaper ? int.MaxValue : _labelsPerPage;
            set
            {
                if (_labelsPerPage == value) return;
                _labelsPerPage = value;
                OnPropertyChanged(nameof(LabelsPerPage));
                // ContinuousPaper also feeds DisplayName and LabelsPerPage, but its setter raises
                // neither notification, so bound views only refresh those when another property
                // changes.
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        /// <summary>
        /// Defines the Height of the letter box
        /// </summary>
        public double LetterBoxHeight
        {
            get => _letterBoxHeight;
            set
            {
                if (Math.Abs(_letterBoxHeight - value) < Tolerance) return;
                _letterBoxHeight = value;
                OnPropertyChanged(nameof(LetterBoxHeight));
            }
        }

        /// <summary>
        /// Defines the width of the letter box
        /// </summary>
        public double LetterBoxWidth
        {
            get => _letterBoxWidth;
            set
            {
                if (Math.Abs(_letterBoxWidth - value) < Tolerance) return;
                _letterBoxWidth = value;
                OnPropertyChanged(nameof(LetterBoxWidth));
            }
        }

        /// <summary>
        /// Defines the start position of the label box
        /// </summary>
        public double OffsetBoxX
        {
            get => _offsetBoxX;
            set
            {
                if (Math.Abs(_offsetBoxX - value) < Tolerance) return;
                _offsetBoxX = value;
                OnPropertyChanged(nameof(OffsetBoxX));
            }
        }

        /// <summary>
        /// Defines how wide the barcode will be
        /// </summary>
        public double BarcodeWidth
        {
            get => _barcodeWidth;
            set
            {
                if (Math.Abs(_barcodeWidth - value) < Tolerance) return;
                _barcodeWidth = value;
                OnPropertyChanged(nameof(BarcodeWidth));
            }
        }

        /// <summary>
        /// Defines how high the barcode will be
        /// </summary>
        [JsonIgnore]
        public double BarcodeHeight => Math.Round(Math.Max(0.0, LabelHeight - LetterBoxHeight), 2);

        /// <summary>
        /// Gets or sets the page size for printing. This can be a standard page size (e.g. A4, Letter, etc.) 
        /// or a custom size (e.g. 210x297, 210mmx297mm, etc.).
        /// </summary>
        public string PageSize
        {
            get => _pageSize;
            set
            {
                if (_pageSize == value) return;
                _pageSize = value;
                OnPropertyChanged(nameof(PageSize));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use continuous paper printing instead of discrete pages.
        /// </summary>
        /// <remarks>
        /// Indicates whether to use continuous paper printing mode for the printer templates.
        /// </remarks>
        public bool ContinuousPaper
        {
            get => _continuousPaper;
            set
            {
                if (_continuousPaper == value) return;
                _continuousPaper = value;
                OnPropertyChanged(nameof(ContinuousPaper));
            }
        }

        /// <summary>
        /// Gets a formatted string representation of the page size.
        /// </summary>
        /// <value>
        /// A formatted string that represents the current page size and continuous paper mode. 
        /// Returns the page size suffixed with "mm" when <see cref="ContinuousPaper"/> is true.
        /// </value>
        [JsonIgnore]
        public string PageSizeStringFormatted => PageSizeStringToFormattedString(PageSize, ContinuousPaper);

        /// <summary>
        /// Gets or sets the font used for label text rendering.
        /// </summary>
        /// <value>
        /// A <see cref="LabelFont"/> instance specifying the font properties for standard label text.
        /// </value>
        public LabelFont LabelFont
        {
            get => _labelFont;
            set
            {
                // Compared by reference unless LabelFont defines its own equality, so assigning a
                // new instance with equal values still raises the notifications.
                if (_labelFont == value) return;
                _labelFont = value;
                OnPropertyChanged(nameof(LabelFont));
                OnPropertyChanged(nameof(LabelFontFormatted));
            }
        }

        /// <summary>
        /// Gets a formatted string representation of the <see cref="LabelFont"/>.
        /// </summary>
        /// <value>
        /// A formatted string that combines font name, font size, and font style with the current culture.
        /// </value>
        [JsonIgnore]
        public string LabelFontFormatted => $"{LabelFont.Name}, {LabelFont.Size}, {(FontStyle)LabelFont.Style}";

        /// <summary>
        /// Gets or sets the font used for displaying media type text.
        /// </summary>
        /// <value>
        /// A <see cref="LabelFont"/> instance specifying the font properties for media type text rendering.
        /// </value>
        public LabelFont MediaTypeFont
        {
            get => _mediaTypeFont;
            set
            {
                if (_mediaTypeFont == value) return;
                _mediaTypeFont = value;
                OnPropertyChanged(nameof(MediaTypeFont));
                OnPropertyChanged(nameof(MediaTypeFontFormatted));
            }
        }

        /// <summary>
        /// Gets a formatted string representation of the <see cref="MediaTypeFont"/>.
        /// </summary>
        /// <value>
        /// A formatted string that combines font name, font size, and font style with the current culture.
        /// </value>
        [JsonIgnore]
        public string MediaTypeFontFormatted => $"{MediaTypeFont.Name}, {MediaTypeFont.Size}, {(FontStyle)MediaTypeFont.Style}";

        /// <summary>
        /// Gets or sets the font used for custom text elements on labels.
        /// </summary>
        /// <value>
        /// A <see cref="LabelFont"/> instance specifying the font properties for custom text elements.
        /// </value>
        public LabelFont CustomTextFont
        {
            get => _customTextFont;
            set
            {
                if (_customTextFont == value) return;
                _customTextFont = value;
                OnPropertyChanged(nameof(CustomTextFont));
                OnPropertyChanged(nameof(CustomTextFontFormatted));
            }
        }

        /// <summary>
        /// Gets a formatted string representation of the <see cref="CustomTextFont"/>.
        /// </summary>
        /// <value>
        /// A formatted string that combines font name, font size, and font style with the current culture.
        /// </value>
        [JsonIgnore]
        public string CustomTextFontFormatted =>
            $"{CustomTextFont.Name}, {CustomTextFont.Size}, {(FontStyle)CustomTextFont.Style}";

        /// <summary>
        /// Gets or sets a value indicating whether to use media type information in label generation.
        /// </summary>
        public bool UsingMediaType
        {
            get => _usingMediaType;
            set
            {
                if (_usingMediaType == value) return;
                _usingMediaType = value;
                OnPropertyChanged(nameof(UsingMediaType));
            }
        }

        /// <summary>
        /// Length of the label, without media type
        /// </summary>
        public int LabelLength
        {
            get => _labelLength;
            set
            {
                if (_labelLength == value) return;
                _labelLength = value;
                OnPropertyChanged(nameof(LabelLength));
            }
        }

        /// <inheritdoc cref="LabelLength" />
        [JsonIgnore]
        public int OverallLabelLength => LabelLength + (UsingMediaType ? 2 : 0);

        /// <summary>
        /// Calculated result of the <see cref="LabelWidth"/> minus <see cref="BarcodeWidth"/> in order to center the barcode on the label.
        /// </summary>
        [JsonIgnore]
        public double BarcodeOffsetX => (LabelWidth - BarcodeWidth) / 2;

        /// <summary>
        /// Gets or sets a value indicating whether the template should be visible in user interfaces.
        /// </summary>
        /// <value>
        /// A <see cref="System.Windows.Visibility"/> value that determines if the template is displayed. 
        /// Raises a property change notification when value changes.
        /// </value>
        [JsonIgnore]
        public Visibility Visible
        {
            get => _visible;
            set
            {
                if (_visible == value) return;
                _visible = value;
                OnPropertyChanged(nameof(Visible));
            }
        }

        /// <summary>
        /// Retrieves the supported label formats for a specific language code.
        /// </summary>
        /// <param name="languageCode">The two-character ISO language code (e.g., "en", "de", "fr").</param>
        /// <returns>
        /// A string containing the supported label formats for the specified language, 
        /// or an empty string if the language code is not found in the metadata.
        /// </returns>
        public string GetSupportedLabels(string languageCode)
        {
            // Uses the first metadata entry whose language matches exactly, so the code must be in
            // the same form as stored in MetaData.
            var metaData = MetaData.FirstOrDefault(item => item.Language == languageCode);
            return metaData == null ? string.Empty : metaData.SupportedLabels;
        }

        /// <summary>
        /// The template's name in the given language, from the first metadata entry for it; the
        /// template's own name when there is none.
        /// </summary>
        public string GetName(string languageCode)
        {
            var metaData = MetaData.FirstOrDefault(item => item.Language == languageCode);
            return string.IsNullOrWhiteSpace(metaData?.Name) ? Name : metaData.Name;
        }

        /// <summary>
        /// Converts a page size string to a human-readable formatted string.
        /// </summary>
        /// <param name="pagesize">The page size string to convert. Can be a standard page size name (e.g., "A4", "Letter"), 
        /// dimensions in "width x height" format (e.g., "210x297"), or a numeric enum value.</param>
        /// <param name="continousPaper">If true, formats the page size as continuous paper with "mm" suffix.</param>
        /// <returns>A formatted string representation of the page size, such as "A4", "210mm x 297mm", 
        /// "210mm" for continuous paper, or "Unknown" if the format cannot be parsed.</returns>
        /// <remarks>
        /// This method supports multiple input formats:
        /// - Standard PdfSharp page size enum names (A0-A6, Letter, Legal, etc.)
        /// - Custom dimensions in "width x height" format (with or without "mm" suffix)
        /// - Numeric enum values corresponding to PageSize enum
        /// - Continuous paper mode for roll-based printing
        /// </remarks>
        public static string PageSizeStringToFormattedString(string pagesize, bool continousPaper)
        {
            // For continuous paper the string holds only the roll width; an unparseable value
            // falls back to 210.
            if (continousPaper)
            {
                var width = pagesize.ToDouble(210.0).Result;
                return $"{width}mm";
            }

            // The order of checks matters: a "210x297" string is handled before enum parsing, and
            // only a PageSize name or text without an x reaches the PageSize name or number checks.
            if (pagesize.ToLower().Contains('x') && !Enum.IsDefined(typeof(PageSize), pagesize))
            {
                string[] values = pagesize.ToLower().Split(new[] { 'x' }, 2);
                var valuewidth = values[0].ToDouble(210.0).Result;
                var valueheight = values[1].ToDouble(297.0).Result;
                return $"{valuewidth}mm x {valueheight}mm";
            }

            // Enum.TryParse also accepts numeric strings, so a value like "5" succeeds here as long
            // as it maps to a name.
            if (Enum.TryParse<PageSize>(pagesize, out var pageSize) && Enum.IsDefined(typeof(PageSize), pageSize))
            {
                return pageSize.ToString();
            }

            // An unparseable string becomes 5 and is shown as that PageSize member if defined;
            // "Unknown" only results when even this value is not in the enum.
            var numericSize = pagesize.ToInt(5).Result;
            if (Enum.IsDefined(typeof(PageSize), numericSize))
            {
                return ((PageSize)numericSize).ToString();
            }

            return "Unknown";
        }

        /// <summary>
        /// Calculates the page size dimensions based on the label count and starting position.
        /// </summary>
        /// <param name="labels">The total number of labels to be printed.</param>
        /// <param name="startingpoint">The starting position offset on the page.</param>
        /// <returns>An <see cref="XSize"/> representing the calculated page dimensions in points.</returns>
        /// <remarks>
        /// For continuous paper, the height is calculated based on the number of columns.
        /// For standard page sizes, returns the configured size or defaults to A4 if parsing fails.
        /// </remarks>
        public XSize GetPageSize(int labels, int startingpoint)
        {
            var pagesize = PageSize;
            if (ContinuousPaper)
            {
                // Rows: labels plus the skipped start positions, divided by the labels per row
                // and rounded up. For example 7 labels from start 1 over 2 columns give 4 rows.
                var rows = (int)Math.Ceiling((double)(labels + startingpoint) / ColumnsPerPage);
                var width = pagesize.ToDouble(210.0).Result;
                // The roll is only as long as the top offset plus one row pitch per row; with the
                // defaults 15 + 4 x 17 gives 83 mm.
                var height = OverallOffsetY + (rows * OffsetNextRow);
                return new XSize(XUnit.FromMillimeter(width), XUnit.FromMillimeter(height));
            }

            if (pagesize.ToLower().Contains('x') && !Enum.IsDefined(typeof(PageSize), pagesize))
            {
                string[] values = pagesize.ToLower().Split(new[] { 'x' }, 2);
                var width = values[0].ToDouble(210.0).Result;
                var height = values[1].ToDouble(297.0).Result;
                return new XSize(XUnit.FromMillimeter(width), XUnit.FromMillimeter(height));
            }

            if (Enum.TryParse(pagesize, out PageSize pageSize) && Enum.IsDefined(typeof(PageSize), pageSize))
            {
                return PageSizeConverter.ToSize(pageSize);
            }

            // Mirrors PageSizeStringToFormattedString, so the preview text and the generated page
            // agree about which size a string means.
            var numericSize = pagesize.ToInt(5).Result;
            if (Enum.IsDefined(typeof(PageSize), numericSize))
            {
                return PageSizeConverter.ToSize((PageSize)numericSize);
            }

            //Fallback to A4 if any parsing fails
            return PageSizeConverter.ToSize(PdfSharp.PageSize.A4);
        }
    }
}
