/*
 * Reads and writes label-sheet templates kept in an XML settings store. Meta fields such as name,
 * author and version are stored per language under Meta/{language}, and reads fall back through
 * English and older Scheme and Template keys. Most geometry and font properties read their current
 * nested path first, then an older flat Template key, then a default that is often derived from
 * other properties, so changing one stored value can shift the defaults of others. Their setters
 * write the nested path and drop the older key. Page size text becomes a display string or a
 * PdfSharp size through the same sequence of checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TapeLabels.Annotations;
using XMLSettings;

namespace TapeLabels.Classes.TLS
{
    /// <summary>
    /// Adds per-language meta fields on top of BaseSettings; T is constrained to the deriving type
    /// itself, with a parameterless constructor.
    /// </summary>
    public class TLSXMLSettings<T> : BaseSettings<T> where T : TLSXMLSettings<T>, new()
    {
        /// <summary>
        /// Each read uses the previous result as its default, so the most specific value present
        /// wins: Meta/{language}, then Meta/en, then Scheme {field}_{language}, then Scheme
        /// {field}_en, then the lowercased field under Template. For example, with language "de"
        /// and only Scheme "Name_en" stored, the three later reads find nothing and the Name_en
        /// value is returned.
        /// </summary>
        protected string ReadMeta(string field, string languageCode)
        {
            string old = ReadString("Template", string.Empty, field.ToLower());
            string oldAll = ReadString("Scheme", old, $"{field}_en");
            string oldLanguage = ReadString("Scheme", oldAll, $"{field}_{languageCode}");
            string english = ReadString($"Meta/en/{field}", oldLanguage);
            return ReadString($"Meta/{languageCode}/{field}", english);
        }
        protected bool WriteMeta(string field, string languageCode, string value)
        {
            // The first value written in another language seeds an empty English entry with the
            // English value ReadMeta finds (or this value if none), so English readers keep theirs.
            if (languageCode != "en" && string.IsNullOrEmpty(ReadString($"Meta/en/{field}", null)))
            {
                string english = ReadMeta(field, "en");
                WriteString($"Meta/en/{field}", string.IsNullOrEmpty(english) ? value : english);
            }

            // From here on, Meta/en (seeded above or written now) outranks this older English
            // Scheme entry in ReadMeta, so the entry is no longer needed.
            RemoveValue("Scheme", $"{field}_en");
            RemoveValue("Template", $"{field}_en");
            // The result of WriteString is passed back to the caller; the public setters below
            // ignore it.
            return WriteString($"Meta/{languageCode}/{field}", value);
        }
        /// <summary>
        /// These Get and Set pairs only fix the field name for ReadMeta and WriteMeta, so they
        /// share all of their fallback and seeding rules.
        /// </summary>
        public string GetVersion(string languageCode)
        {
            return ReadMeta("Version", languageCode);
        }
        public void SetVersion(string languageCode, string value)
        {
            WriteMeta("Version", languageCode, value);
        }
        public string GetAuthor(string languageCode)
        {
            return ReadMeta("Author", languageCode);
        }
        public void SetAuthor(string languageCode, string value)
        {
            WriteMeta("Author", languageCode, value);
        }
        public string GetName(string languageCode)
        {
            return ReadMeta("Name", languageCode);
        }
        public void SetName(string languageCode, string value)
        {
            WriteMeta("Name", languageCode, value);
        }
        /// <summary>
        /// The name in that language for prompts and file names; the file name when there is none.
        /// </summary>
        public string GetNameOrFileName(string languageCode)
        {
            string name = GetName(languageCode);
            return string.IsNullOrEmpty(name) ? System.IO.Path.GetFileNameWithoutExtension(Filename) : name;
        }
    }

    /// <summary>
    /// Label sheet template with page and label geometry, fonts and page size. No shown setter
    /// raises PropertyChanged.
    /// </summary>
    public class TLSXMLTemplate : TLSXMLSettings<TLSXMLTemplate>, INotifyPropertyChanged
    {
        /// <summary>
        /// Fallback page dimensions in millimetres (A4 portrait), used when a part of a custom size
        /// or a continuous width fails to parse.
        /// </summary>
        private const double DefaultPageWidth = 210;
        private const double DefaultPageHeight = 297;
        /// <summary>
        /// Fallback PageSize number used when the size text can't be read as a number.
        /// </summary>
        private const int DefaultPageSizetoInt = 5;

        public string GetSupportedLabels(string languageCode)
        {
            return ReadMeta("SupportedLabels", languageCode);
        }
        public void SetSupportedLabels(string languageCode, string value)
        {
            WriteMeta("SupportedLabels", languageCode, value);
        }
        /// <summary>
        /// Each subsection under Meta/{language}/BuyLinks becomes a (Text, Link) pair; pairs with a
        /// missing or whitespace-only part are dropped. Unlike ReadMeta, there is no fallback to
        /// English.
        /// </summary>
        public List<Tuple<string, string>> GetBuyLinks(string languageCode)
        {
            return ReadSections($"Meta/{languageCode}/BuyLinks").Select(section =>
            {
                return new Tuple<string, string>(ReadString($"Meta/{languageCode}/BuyLinks/{section}/Text", null),
                        ReadString($"Meta/{languageCode}/BuyLinks/{section}/Link", null));
            }).Where(item => !string.IsNullOrWhiteSpace(item.Item1) && !string.IsNullOrWhiteSpace(item.Item2)).ToList();
        }
        /// <summary>
        /// Millimetres, going by GetPageSize, which adds the Y offset to row heights and converts
        /// with FromMillimeter; both offsets default to 15.
        /// </summary>
        public double OverallOffsetX
        {
            get { return ReadDouble("Template/Page/OverallOffsetX", ReadDouble("Template", 15, "OverallOffsetX")); }
            set
            {
                WriteDouble("Template/Page/OverallOffsetX", value);
                RemoveValue("Template", "OverallOffsetX");
            }
        }
        public double OverallOffsetY
        {
            get { return ReadDouble("Template/Page/OverallOffsetY", ReadDouble("Template", 15, "OverallOffsetY")); }
            set
            {
                WriteDouble("Template/Page/OverallOffsetY", value);
                RemoveValue("Template", "OverallOffsetY");
            }
        }
        public double OffsetNextColumn
        {
            get { return ReadDouble("Template/Page/OffsetNextColumn", ReadDouble("Template", 100, "OffsetNextColumn")); }
            set
            {
                WriteDouble("Template/Page/OffsetNextColumn", value);
                RemoveValue("Template", "OffsetNextColumn");
            }
        }
        public double OffsetNextRow
        {
            // The final default is the older BmpOffsetY (default 0) plus LabelHeight, so with no
            // keys stored it is 0 + 17 = 17 and rows touch without a gap.
            get { return ReadDouble("Template/Page/OffsetNextRow", ReadDouble("Template", ReadDouble("Template", 0, "BmpOffsetY") + LabelHeight, "OffsetNextRow")); }
            set
            {
                WriteDouble("Template/Page/OffsetNextRow", value);
                RemoveValue("Template", "OffsetNextRow");
            }
        }
        public double LabelWidth
        {
            // Chain: Template/Label/Width, then Template LabelWidth, then Template BmpWidth, then
            // 79.
            get { return ReadDouble("Template/Label/Width", ReadDouble("Template", ReadDouble("Template", 79.0, "BmpWidth"), "LabelWidth")); }
            set
            {
                WriteDouble("Template/Label/Width", value);
                RemoveValue("Template", "LabelWidth");
            }
        }
        public double LabelHeight
        {
            get { return ReadDouble("Template/Label/Height", ReadDouble("Template", ReadDouble("Template", 17, "BmpHeight"), "LabelHeight")); }
            set
            {
                WriteDouble("Template/Label/Height", value);
                RemoveValue("Template", "LabelHeight");
            }
        }
        public int ColumnsPerPage
        {

            get { return ReadInt("Template/Page/Columns", ReadInt("Template", 2, "MaxColumns")); }
            set
            {
                WriteInt("Template/Page/Columns", value);
                RemoveValue("Template", "MaxColumns");
            }
        }
        public int LabelsPerPage
        {
            // On continuous paper the stored count is ignored and int.MaxValue is reported
            // instead.
            get { return ContinousPaper ? int.MaxValue : ReadInt("Template/Page/LabelsPerPage", ReadInt("Template", 32, "MaxLabelsPerPage")); }
            set
            {
                WriteInt("Template/Page/LabelsPerPage", value);
                RemoveValue("Template", "MaxLabelsPerPage");
            }
        }
        public double BarcodeToLabelHeightFactor
        {
            get { return ReadDouble("Template/Label/BarcodeToLabelHeightFactor", ReadDouble("Template", 3.5, "BarcodeHeightFactor")); }
        }
        public double LetterBoxHeight
        {
            // With defaults this is 17 / 3.5, about 4.857; it follows LabelHeight and the factor
            // until a box height is stored.
            get { return ReadDouble("Template/Label/BoxHeight", ReadDouble("Template", LabelHeight / BarcodeToLabelHeightFactor, "BoxHeight")); }
            set
            {
                WriteDouble("Template/Label/BoxHeight", value);
                RemoveValue("Template", "BoxHeight");
            }
        }
        public double LetterBoxWidth
        {
            // Seven boxes span the barcode width by default: 65.448 / 7, about 9.35 with the
            // default barcode width.
            get { return ReadDouble("Template/Label/BoxWidth", ReadDouble("Template", BarcodeWidth / 7, "BoxWidth")); }
            set
            {
                WriteDouble("Template/Label/BoxWidth", value);
                RemoveValue("Template", "BoxWidth");
            }
        }
        public double OffsetBoxX
        {
            // Centres seven boxes on the label: with defaults (79 - 7 × 9.3497) / 2 = 6.776, the
            // same as BarcodeOffsetX, so the boxes line up under the barcode.
            get { return ReadDouble("Template/Label/FirstBoxOffsetX", ReadDouble("Template", (LabelWidth - LetterBoxWidth * 7) / 2, "FirstBoxOffsetX")); }
            set
            {
                WriteDouble("Template/Label/FirstBoxOffsetX", value);
                RemoveValue("Template", "FirstBoxOffsetX");
            }
        }
        /// <summary>
        /// Read-only; it is subtracted twice from the scaled label width in the BarcodeWidth
        /// default.
        /// </summary>
        public double QuietZoneFactor { get { return ReadDouble("Template/Label/QuietZoneFactor", ReadDouble("Template", 4.32, "QuietZoneFactor")); } }
        public double BarcodeWidth
        {
            // With defaults: 0.9378227848101265 × 79 = 74.088, minus 2 × 4.32 gives 65.448. It
            // depends on LabelWidth, so a new label width moves the barcode, box width and box
            // offset defaults too.
            get { return ReadDouble("Template/Label/BarcodeWidth", ReadDouble("Template", 0.9378227848101265 * LabelWidth - 2 * (QuietZoneFactor), "BarcodeWidth")); }
            set
            {
                WriteDouble("Template/Label/BarcodeWidth", value);
                RemoveValue("Template", "BarcodeWidth");
            }
        }
        public string PageSizeString
        {
            // The final default is the name of PdfSharp's A4 value, so it takes the named-size
            // branch when parsed.
            get { return ReadString("Template/Page/Size", ReadString("Template", PdfSharp.PageSize.A4.ToString(), "PageSize")); }
            set
            {
                WriteString("Template/Page/Size", value);
                RemoveValue("Template", "PageSize");
            }
        }
        public bool ContinousPaper
        {
            // Has no older flat key to fall back to; it defaults to false, and its setter removes
            // nothing.
            get { return ReadBool("Template/Page/ContinousPaper", false); }
            set { WriteBool("Template/Page/ContinousPaper", value); }
        }

        public string PageSizeStringFormatted
        {
            get
            {
                return PageSizeStringToFormattedString(PageSizeString, ContinousPaper);
            }
        }

        /// <summary>
        /// Each get builds a new TLSLabelFont, so changing its properties stores nothing; assign a
        /// whole font through the setter, which needs a non-null value.
        /// </summary>
        public TLSLabelFont LabelFont
        {
            get
            {
                return new TLSLabelFont
                {
                    Name = ReadString("Template/Label/Identifier/Font/Name", ReadString("Template", "Arial", "PrefixFontName")),
                    Size = ReadDouble("Template/Label/Identifier/Font/Size", ReadDouble("Template", 9, "PrefixFontSize")),
                    Style = ReadInt("Template/Label/Identifier/Font/Style", ReadInt("Template", 1, "PrefixFontStyle"))
                };
            }
            set
            {
                WriteString("Template/Label/Identifier/Font/Name", value.Name);
                WriteDouble("Template/Label/Identifier/Font/Size", value.Size);
                WriteInt("Template/Label/Identifier/Font/Style", value.Style);
                RemoveValue("Template", "PrefixFontName");
                RemoveValue("Template", "PrefixFontSize");
                RemoveValue("Template", "PrefixFontStyle");
            }
        }
        public TLSLabelFont MediaTypeFont
        {
            get
            {
                return new TLSLabelFont
                {
                    Name = ReadString("Template/Label/MediaType/Font/Name", ReadString("Template", "Arial", "SuffixFontName")),
                    Size = ReadDouble("Template/Label/MediaType/Font/Size", ReadDouble("Template", 6, "SuffixFontSize")),
                    Style = ReadInt("Template/Label/MediaType/Font/Style", ReadInt("Template", 1, "SuffixFontStyle"))
                };
            }
            set
            {
                WriteString("Template/Label/MediaType/Font/Name", value.Name);
                WriteDouble("Template/Label/MediaType/Font/Size", value.Size);
                WriteInt("Template/Label/MediaType/Font/Style", value.Style);
                RemoveValue("Template", "SuffixFontName");
                RemoveValue("Template", "SuffixFontSize");
                RemoveValue("Template", "SuffixFontStyle");
            }
        }
        public TLSLabelFont CustomTextFont
        {
            get
            {
                return new TLSLabelFont
                {
                    Name = ReadString("Template/Label/CustomText/Font/Name", ReadString("Template", "Arial", "CustomFontName")),
                    Size = ReadDouble("Template/Label/CustomText/Font/Size", ReadDouble("Template", 6, "CustomFontSize")),
                    Style = ReadInt("Template/Label/CustomText/Font/Style", ReadInt("Template", 1, "CustomFontStyle"))
                };
            }
            set
            {
                WriteString("Template/Label/CustomText/Font/Name", value.Name);
                WriteDouble("Template/Label/CustomText/Font/Size", value.Size);
                WriteInt("Template/Label/CustomText/Font/Style", value.Style);
                RemoveValue("Template", "CustomFontName");
                RemoveValue("Template", "CustomFontSize");
                RemoveValue("Template", "CustomFontStyle");
            }
        }
        public bool UsingMediaType
        {
            // Defaults to true, so templates without either key expect a media type.
            get { return ReadBool("Template/Label/MediaType/HasMediaType", ReadBool("Template", true, "HasMediaType")); }
            set
            {
                WriteBool("Template/Label/MediaType/HasMediaType", value);
                RemoveValue("Template", "HasMediaType");
            }
        }
        public int LabelLength
        {
            get { return ReadInt("Template/Label/Length", ReadInt("Template", 6, "LabelLength")); }
            set
            {
                WriteInt("Template/Label/Length", value);
                RemoveValue("Template", "LabelLength");
            }
        }
        /// <summary>
        /// Counts two more characters for the media type when one is used: the default 6 becomes 8.
        /// </summary>
        public int OverallLabelLength => LabelLength + (UsingMediaType ? 2 : 0);
        /// <summary>
        /// Centres the barcode on the label: with defaults (79 - 65.448) / 2 = 6.776.
        /// </summary>
        public double BarcodeOffsetX => (LabelWidth - BarcodeWidth) / 2;

        /// <summary>
        /// Size strings are tried in this order: a continuous width, then "WxH" in millimetres
        /// (unless the text is a PageSize name such as Executive), then a PdfSharp PageSize name,
        /// then a PageSize number. Parts that fail to parse fall
        /// back to 210 × 297 mm, and an unparsable number falls back to 5.
        /// </summary>
        public static string PageSizeStringToFormattedString(string pagesize, bool continousPaper)
        {
            // Continuous paper stores only a width; the height is worked out per print job in
            // GetPageSize.
            if (continousPaper)
            {
                double width = pagesize.ToDouble(DefaultPageWidth);
                return $"{width}mm";
            }
            else if (pagesize.ToLower().Contains("x") && !Enum.IsDefined(typeof(PdfSharp.PageSize), pagesize))
            {
                // The text is lowercased first, so "100X150" also works; it is split at the first
                // x only, giving width 100 and height 150, and any later x stays in the height
                // part.
                var vals = pagesize.ToLower().Split(new[] { 'x' }, 2);

                double width = vals[0].ToDouble(DefaultPageWidth);
                double height = vals[1].ToDouble(DefaultPageHeight);

                return $"{width}mm x {height}mm";
            }
            else if (Enum.TryParse(pagesize, out PdfSharp.PageSize size) && Enum.IsDefined(typeof(PdfSharp.PageSize), size))
            {
                // Enum.TryParse also accepts numeric text and is case-sensitive, so a defined
                // number is turned into its name here, IsDefined rejects undefined numbers, and
                // lowercase names such as "a4" drop to the numeric branch.
                return size.ToString();
            }
            else
            {
                var nr = pagesize.ToInt(DefaultPageSizetoInt);
                if (!Enum.IsDefined(typeof(PdfSharp.PageSize), nr))
                {
                    // For the same input, GetPageSize returns A4 instead, so the displayed text
                    // and the printed size differ in this case.
                    return "Unknown";
                }
                else
                {
                    return ((PdfSharp.PageSize)nr).ToString();
                }
            }
        }
        /// <summary>
        /// Uses the same branch order as PageSizeStringToFormattedString. On continuous paper the
        /// height covers the labels plus startingpoint positions, in rows of ColumnsPerPage, which
        /// has to be above zero: 5 labels, start 2 and 2 columns give ceil(7 / 2) = 4 rows, so 15 +
        /// 4 × 17 = 83 mm.
        /// </summary>
        public PdfSharp.Drawing.XSize GetPageSize(int labels, int startingpoint)
        {
            var ps = PageSizeString;
            if (ContinousPaper)
            {
                int Rows = (int)Math.Ceiling((double)(labels + startingpoint) / ColumnsPerPage);
                double width = ps.ToDouble(DefaultPageWidth);
                double height = OverallOffsetY + Rows * OffsetNextRow;
                return new PdfSharp.Drawing.XSize(PdfSharp.Drawing.XUnit.FromMillimeter(width), PdfSharp.Drawing.XUnit.FromMillimeter(height));
            }
            else if (ps.ToLower().Contains("x") && !Enum.IsDefined(typeof(PdfSharp.PageSize), ps))
            {
                var vals = ps.ToLower().Split(new[] { 'x' }, 2);

                double width = vals[0].ToDouble(DefaultPageWidth);
                double height = vals[1].ToDouble(DefaultPageHeight);

                return new PdfSharp.Drawing.XSize(PdfSharp.Drawing.XUnit.FromMillimeter(width), PdfSharp.Drawing.XUnit.FromMillimeter(height));
            }
            else if (Enum.TryParse(ps, out PdfSharp.PageSize e) && Enum.IsDefined(typeof(PdfSharp.PageSize), e))
            {
                // PageSizeConverter gives PdfSharp's own dimensions for a named size, in points
                // rather than the millimetre conversion used above.
                return PdfSharp.PageSizeConverter.ToSize(e);
            }
            else
            {
                var nr = ps.ToInt(DefaultPageSizetoInt);
                if (!Enum.IsDefined(typeof(PdfSharp.PageSize), nr))
                {
                    return PdfSharp.PageSizeConverter.ToSize(PdfSharp.PageSize.A4);
                }
                else
                {
                    return PdfSharp.PageSizeConverter.ToSize((PdfSharp.PageSize)nr);
                }
            }
        }

        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
