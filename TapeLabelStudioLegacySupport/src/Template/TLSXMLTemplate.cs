/*
 * Wraps a legacy settings document as a label template, exposing page layout, label size, barcode
 * geometry, fonts and content options as typed properties. Most properties read a hierarchical
 * path first, then fall back to a flat key in the "Template" section, then to a built-in default.
 * Their setters write the hierarchical path and delete the flat key, so a file migrates key by key
 * as it is edited. Several defaults derive from other properties, so unset values follow
 * LabelWidth and LabelHeight. FromFileAsync loads the file and then builds per-language metadata
 * from it.
 */
using Newtonsoft.Json;
using TapeLabelStudioLegacySupport.XmlSettings;

namespace TapeLabelStudioLegacySupport.Template
{
    /// <summary>
    /// OptIn means only members marked JsonProperty are serialized, so the read-only factors and
    /// calculated values below are left out.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TLSXMLTemplate : TLSXMLSettings<TLSXMLTemplate>
    {

        /// <summary>
        /// Loads the settings through the base loader, then fills MetaData with one entry per
        /// section under "Meta", each gathering author, name, version and supported labels for that
        /// language code.
        /// </summary>
        public static async Task<TLSXMLTemplate> FromFileAsync(string filename)
        {
            TLSXMLTemplate template = await BaseSettings<TLSXMLTemplate>.FromFileAsync(filename);
            List<string> metaLanguages = template.ReadSections("Meta");
            // A file with no Meta sections still gets entries for "en" and "de", built through the
            // same getters as stored languages.
            if (!metaLanguages.Any()) 
                metaLanguages = new() { "en", "de" };
            template.MetaData = metaLanguages.Select(item => new LegacyMetaData()
            {
                Language = item,
                Author = template.GetAuthor(item),
                Name = template.GetName(item),
                Version = template.GetVersion(item),
                SupportedLabels = template.GetSupportedLabels(item),
            }).ToList();
            return template;
        }
        /// <summary>
        /// Reads the SupportedLabels meta key for the given language, and SetSupportedLabels writes
        /// that same key.
        /// </summary>
        public string GetSupportedLabels(string languageCode)
        {
            return this.ReadMeta("SupportedLabels", languageCode);
        }
        public void SetSupportedLabels(string languageCode, string value)
        {
            this.WriteMeta("SupportedLabels", languageCode, value);
        }
        /// <summary>
        /// Each subsection under Meta/&lt;language&gt;/BuyLinks yields a (text, link) pair. Pairs
        /// where either part is empty or whitespace are dropped, so an entry that lacks a link
        /// never reaches callers.
        /// </summary>
        public List<Tuple<string, string>> GetBuyLinks(string languageCode)
        {
            return this.ReadSections($"Meta/{languageCode}/BuyLinks").Select(section => new Tuple<string, string>(
                this.ReadString($"Meta/{languageCode}/BuyLinks/{section}/Text"),
                this.ReadString($"Meta/{languageCode}/BuyLinks/{section}/Link")
                )).Where(item => !string.IsNullOrWhiteSpace(item.Item1) && !string.IsNullOrWhiteSpace(item.Item2)).ToList();
        }
        #region Properties
        #region Global (page)
        [JsonProperty]
        public double OverallOffsetX
        {
            // Both arguments are evaluated on every get, so the legacy key is read even when the
            // hierarchical value exists. With neither present the result is 15.
            get => ReadDouble("Template/Page/OverallOffsetX", ReadDouble("Template", 15, "OverallOffsetX"));
            set
            {
                // Writing moves the value to the hierarchical path and drops the legacy key, so
                // later reads cannot pick up a stale flat value.
                WriteDouble("Template/Page/OverallOffsetX", value);
                RemoveValue("Template", "OverallOffsetX");
            }
        }
        [JsonProperty]
        public double OverallOffsetY
        {
            get => ReadDouble("Template/Page/OverallOffsetY", ReadDouble("Template", 15, "OverallOffsetY"));
            set
            {
                WriteDouble("Template/Page/OverallOffsetY", value);
                RemoveValue("Template", "OverallOffsetY");
            }
        }
        [JsonProperty]
        public double OffsetNextColumn
        {
            get => ReadDouble("Template/Page/OffsetNextColumn", ReadDouble("Template", 100, "OffsetNextColumn"));
            set
            {
                WriteDouble("Template/Page/OffsetNextColumn", value);
                RemoveValue("Template", "OffsetNextColumn");
            }
        }
        [JsonProperty]
        public double OffsetNextRow
        {
            // The default chain is legacy OffsetNextRow, else legacy BmpOffsetY (0) plus
            // LabelHeight. With nothing stored that gives 0 + 17 = 17, and it follows any stored
            // height.
            get => ReadDouble("Template/Page/OffsetNextRow", ReadDouble("Template", ReadDouble("Template", 0, "BmpOffsetY") + LabelHeight, "OffsetNextRow"));
            set
            {
                WriteDouble("Template/Page/OffsetNextRow", value);
                RemoveValue("Template", "OffsetNextRow");
            }
        }
        #endregion Global (page)
        #region Labels
        [JsonProperty]
        public double LabelWidth
        {
            // Falls back to legacy LabelWidth, then legacy BmpWidth, then 79. LabelHeight uses the
            // same two-level chain, ending at 17.
            get => ReadDouble("Template/Label/Width", ReadDouble("Template", ReadDouble("Template", 79, "BmpWidth"), "LabelWidth"));
            set
            {
                WriteDouble("Template/Label/Width", value);
                RemoveValue("Template", "LabelWidth");
            }
        }
        [JsonProperty]
        public double LabelHeight
        {
            get => ReadDouble("Template/Label/Height", ReadDouble("Template", ReadDouble("Template", 17, "BmpHeight"), "LabelHeight"));
            set
            {
                WriteDouble("Template/Label/Height", value);
                RemoveValue("Template", "LabelHeight");
            }
        }
        [JsonProperty]
        public int ColumnsPerPage
        {
            get => ReadInt("Template/Page/Columns", ReadInt("Template", 2, "MaxColumns"));
            set
            {
                WriteInt("Template/Page/Columns", value);
                RemoveValue("Template", "MaxColumns");
            }
        }
        [JsonProperty]
        public int LabelsPerPage
        {
            // With continuous paper this returns int.MaxValue regardless of what is stored. The
            // setter still writes, and that stored value reappears once ContinousPaper is false.
            get => ContinousPaper ? int.MaxValue : ReadInt("Template/Page/LabelsPerPage", ReadInt("Template", 32, "MaxLabelsPerPage"));
            set
            {
                WriteInt("Template/Page/LabelsPerPage", value);
                RemoveValue("Template", "MaxLabelsPerPage");
            }
        }
        #endregion Labels
        #region Barcode
        /// <summary>
        /// This value is read-only and not serialized, and here it only divides LabelHeight to give
        /// LetterBoxHeight's default.
        /// </summary>
        public double BarcodeToLabelHeightFactor
        {
            get => ReadDouble("Template/Label/BarcodeToLabelHeightFactor", ReadDouble("Template", 3.5, "BarcodeHeightFactor"));
        }
        [JsonProperty]
        public double LetterBoxHeight
        {
            // The default is LabelHeight / BarcodeToLabelHeightFactor, for example 17 / 3.5 ≈ 4.86
            // with all defaults.
            get => ReadDouble("Template/Label/BoxHeight", ReadDouble("Template", LabelHeight / BarcodeToLabelHeightFactor, "BoxHeight"));
            set
            {
                WriteDouble("Template/Label/BoxHeight", value);
                RemoveValue("Template", "BoxHeight");
            }
        }
        [JsonProperty]
        public double LetterBoxWidth
        {
            // The default splits the barcode width into seven equal boxes, giving 65.448 / 7 ≈
            // 9.35 with all defaults.
            get => ReadDouble("Template/Label/BoxWidth", ReadDouble("Template", BarcodeWidth / 7, "BoxWidth"));
            set
            {
                WriteDouble("Template/Label/BoxWidth", value);
                RemoveValue("Template", "BoxWidth");
            }
        }
        [JsonProperty]
        public double OffsetBoxX
        {
            // The default centres the seven boxes, giving (79 − 7 × 9.35) / 2 ≈ 6.78. While
            // LetterBoxWidth is unset this reduces to (LabelWidth − BarcodeWidth) / 2, the same as
            // BarcodeOffsetX.
            get => ReadDouble("Template/Label/FirstBoxOffsetX", ReadDouble("Template", ((LabelWidth - (LetterBoxWidth * 7)) / 2), "FirstBoxOffsetX"));
            set
            {
                WriteDouble("Template/Label/FirstBoxOffsetX", value);
                RemoveValue("Template", "FirstBoxOffsetX");
            }
        }
        public double QuietZoneFactor
        {
            get => ReadDouble("Template/Label/QuietZoneFactor", ReadDouble("Template", 4.32, "QuietZoneFactor"));
        }
        [JsonProperty]
        public double BarcodeWidth
        {
            // The default scales LabelWidth and subtracts a quiet zone on each side, giving
            // 0.9378227848101265 × 79 − 2 × 4.32 ≈ 65.45 with all defaults. A stored LabelWidth
            // changes this and, through it, the derived box width and offsets.
            get => ReadDouble("Template/Label/BarcodeWidth", ReadDouble("Template", ((0.9378227848101265 * LabelWidth) - (2 * QuietZoneFactor)), "BarcodeWidth"));
            set
            {
                WriteDouble("Template/Label/BarcodeWidth", value);
                RemoveValue("Template", "BarcodeWidth");
            }
        }
        #endregion Barcode
        #region Page
        [JsonProperty]
        public string PageSize
        {
            get => ReadString("Template/Page/Size", ReadString("Template", "A4", "PageSize"));

            set
            {
                WriteString("Template/Page/Size", value);
                RemoveValue("Template", "PageSize");
            }
        }
        [JsonProperty]
        public bool ContinousPaper
        {
            // There is no legacy key, so a file without the hierarchical value reads as false, and
            // the setter has nothing to remove.
            get => ReadBool("Template/Page/ContinousPaper", false);
            set => WriteBool("Template/Page/ContinousPaper", value);
        }
        #endregion Page
        #region Fonts
        [JsonProperty]
        public TLSLabelFont LabelFont
        {
            // The getter returns a new object each time, so changing its members does not persist.
            // Assign a whole TLSLabelFont back through the setter instead.
            get => new()
            {
                Name = ReadString("Template/Label/Identifier/Font/Name", ReadString("Template", "Arial", "PrefixFontName")),
                Size = ReadDecimal("Template/Label/Identifier/Font/Size", ReadDecimal("Template", 9, "PrefixFontSize")),
                Style = ReadInt("Template/Label/Identifier/Font/Style", ReadInt("Template", 1, "PrefixFontStyle"))
            };
            set
            {
                // The value must be non-null because its members are dereferenced here. The three
                // legacy Prefix keys are removed once the new keys are written.
                WriteString("Template/Label/Identifier/Font/Name", value.Name);
                WriteDecimal("Template/Label/Identifier/Font/Size", value.Size);
                WriteInt("Template/Label/Identifier/Font/Style", value.Style);
                RemoveValue("Template", "PrefixFontName");
                RemoveValue("Template", "PrefixFontSize");
                RemoveValue("Template", "PrefixFontStyle");
            }
        }
        [JsonProperty]
        public TLSLabelFont MediaTypeFont
        {
            // Follows the same pattern as LabelFont, using the legacy Suffix keys and a default
            // size of 6.
            get => new()
            {
                Name = ReadString("Template/Label/MediaType/Font/Name", ReadString("Template", "Arial", "SuffixFontName")),
                Size = ReadDecimal("Template/Label/MediaType/Font/Size", ReadDecimal("Template", 6, "SuffixFontSize")),
                Style = ReadInt("Template/Label/MediaType/Font/Style", ReadInt("Template", 1, "SuffixFontStyle"))
            };
            set
            {
                WriteString("Template/Label/MediaType/Font/Name", value.Name);
                WriteDecimal("Template/Label/MediaType/Font/Size", value.Size);
                WriteInt("Template/Label/MediaType/Font/Style", value.Style);
                RemoveValue("Template", "SuffixFontName");
                RemoveValue("Template", "SuffixFontSize");
                RemoveValue("Template", "SuffixFontStyle");
            }
        }
        [JsonProperty]
        public TLSLabelFont CustomTextFont
        {
            // Follows the same pattern as LabelFont, using the legacy Custom keys and a default
            // size of 6.
            get => new()
            {
                Name = ReadString("Template/Label/CustomText/Font/Name", ReadString("Template", "Arial", "CustomFontName")),
                Size = ReadDecimal("Template/Label/CustomText/Font/Size", ReadDecimal("Template", 6, "CustomFontSize")),
                Style = ReadInt("Template/Label/CustomText/Font/Style", ReadInt("Template", 1, "CustomFontStyle"))
            };
            set
            {
                WriteString("Template/Label/CustomText/Font/Name", value.Name);
                WriteDecimal("Template/Label/CustomText/Font/Size", value.Size);
                WriteInt("Template/Label/CustomText/Font/Style", value.Style);
                RemoveValue("Template", "CustomFontName");
                RemoveValue("Template", "CustomFontSize");
                RemoveValue("Template", "CustomFontStyle");
            }
        }
        #endregion Fonts
        #region Content
        [JsonProperty]
        public bool UsingMediaType
        {
            get => ReadBool("Template/Label/MediaType/HasMediaType", ReadBool("Template", true, "HasMediaType"));
            set
            {
                WriteBool("Template/Label/MediaType/HasMediaType", value);
                RemoveValue("Template", "HasMediaType");
            }
        }
        [JsonProperty]
        public int LabelLength
        {
            get => ReadInt("Template/Label/Length", ReadInt("Template", 6, "LabelLength"));
            set
            {
                WriteInt("Template/Label/Length", value);
                RemoveValue("Template", "LabelLength");
            }
        }
        public int OverallLabelLength
        {
            // Adds 2 when a media type is used, so with defaults the result is 6 + 2 = 8. It is
            // not serialized.
            get => LabelLength + (UsingMediaType ? 2 : 0);
        }
        #endregion Content
        #region Calculated
        public double BarcodeOffsetX
        {
            // Centres the barcode horizontally, giving (79 − 65.448) / 2 ≈ 6.78 with all defaults.
            // It is not serialized.
            get => (LabelWidth - BarcodeWidth) / 2;
        }
        #endregion Calculated
        #endregion Properties
    }

}
