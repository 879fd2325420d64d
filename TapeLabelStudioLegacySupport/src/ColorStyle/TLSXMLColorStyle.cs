/*
 * Reads and edits a legacy colour style: seven single colours for text, background, border,
 * barcode and media type, plus optional colours per label character and per character position.
 * Each single colour is read once through ReadColor from the current ColorStyle path, in four
 * cases with the older Scheme entry behind it, then a fixed colour, and is kept in a nullable
 * field. Setters write through WriteColor and, only when that succeeds, update the field and
 * rebuild the two lookup dictionaries. The per-character and per-position getters read the file on
 * every call, while ByContentColors and ByPositionColors hold the same data as ReBuildCache builds
 * it from version 2 nodes.
 */
using System.Drawing;
using Newtonsoft.Json;
using TapeLabelStudioLegacySupport.XmlSettings;

namespace TapeLabelStudioLegacySupport.ColorStyle
{
    [JsonObject(MemberSerialization.OptIn)]
    public class TLSXMLColorStyle : TLSXMLSettings<TLSXMLColorStyle>
    {
        private const string SupportedcharactersNumbers = "0123456789";
        private const string SupportedcharactersLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ ";
        public static async Task<TLSXMLColorStyle> FromFileAsync(string filename)
        {
            TLSXMLColorStyle colorStyle = await BaseSettings<TLSXMLColorStyle>.FromFileAsync(filename);
            // The cache must be built before any getter reads ByContentColors or ByPositionColors,
            // which stay null until then.
            colorStyle.ReBuildCache();
            // The section names that ReadSections finds under Meta are used as language codes, and
            // each one gets its own author, name and version.
            List<string> metaLanguages = colorStyle.ReadSections("Meta");
            // Without Meta sections the list falls back to English and German, so metadata is
            // still produced for both from whatever the getters return.
            if (!metaLanguages.Any())
                metaLanguages = new() { "en", "de" };
            // ToList makes the getters run once here, rather than each time MetaData is
            // enumerated.
            colorStyle.MetaData = metaLanguages.Select(item => new LegacyMetaData()
            {
                Language = item,
                Author = colorStyle.GetAuthor(item),
                Name = colorStyle.GetName(item),
                Version = colorStyle.GetVersion(item),
            }).ToList();
            return colorStyle;
        }
        /// <summary>
        /// A clone gets its own dictionaries rebuilt from its own XML instead of sharing the
        /// source's.
        /// </summary>
        protected override void AfterClone()
        {
            base.AfterClone();
            ReBuildCache();
        }

        /// <summary>
        /// Files that do not state a version count as version 1, which ReBuildCache rejects with an
        /// exception.
        /// </summary>
        public int TLSVersion { get => ReadInt("TLSVersion", 1); }

        /// <summary>
        /// These are filled only for version 2 files; a member of a triple stays unset when its
        /// node has no matching colour child.
        /// </summary>
        public Dictionary<char, LegacyColorStyleTriple> ByContentColors { get; private set; }
        /// <summary>
        /// Only code inside this class can replace either dictionary; the Set and Remove methods
        /// refresh both by calling ReBuildCache.
        /// </summary>
        public Dictionary<int, LegacyColorStyleTriple> ByPositionColors { get; private set; }
        /// <summary>
        /// Null means the colour has not been read yet. The first getter call fills the field, and
        /// only the setters change it afterwards, so file changes made by other means are not seen.
        /// </summary>
        private Color? _fDefaultForegroundColor = null;
        private Color? _fDefaultBackgroundColor = null;
        private Color? _fBarcodeColor = null;
        private Color? _fDefaultBorderColor = null;
        private Color? _fMediaTypeForegroundColor = null;
        private Color? _fMediaTypeBackgroundColor = null;
        private Color? _fMediaTypeBorderColor = null;
        
        #region Required Colors
        public Color DefaultForegroundColor
        {
            // The value is cached on the first read, falling back to the legacy "Scheme/Colors"
            // entry and then to black.
            get => _fDefaultForegroundColor ??= ReadColor("ColorStyle/Colors/Defaults/ForegroundColor", 
                ReadColor("Scheme/Colors", Color.Black, "Text"));
            set
            {
                // An unchanged value returns early, so no write or cache rebuild happens.
                if (_fDefaultForegroundColor == value)
                    return;
                // If the write fails, the cached field is left alone so it still matches the file.
                if (!WriteColor("ColorStyle/Colors/Defaults/ForegroundColor", value))
                    return;
                _fDefaultForegroundColor = value;
                // ReBuildCache does not touch the seven single-colour fields; the rebuild
                // refreshes only the two dictionaries.
                ReBuildCache();
            }
        }
        public Color DefaultBackgroundColor
        {
            // The inner ReadColor runs as an argument before the outer call, so the legacy entry
            // is read even when the new path holds a colour; the ?? operator skips both reads only
            // after the first one.
            get => _fDefaultBackgroundColor ??= ReadColor("ColorStyle/Colors/Defaults/BackgroundColor", 
                ReadColor("Scheme/Colors", Color.White, "LabelBackground"));
            set
            {
                // Before the first read the field is null, so this comparison is false and any
                // value is written, even one equal to what the file already holds.
                if (_fDefaultBackgroundColor == value)
                    return;
                if (!WriteColor("ColorStyle/Colors/Defaults/BackgroundColor", value))
                    return;
                _fDefaultBackgroundColor = value;
                ReBuildCache();
            }
        }
        public Color DefaultBorderColor
        {
            // The legacy border colour is the Textborder entry of Scheme/Colors; black is used
            // when neither entry exists.
            get => _fDefaultBorderColor ??= ReadColor("ColorStyle/Colors/Defaults/BorderColor", 
                ReadColor("Scheme/Colors", Color.Black, "Textborder"));
            set
            {
                if (_fDefaultBorderColor == value)
                    return;
                if (!WriteColor("ColorStyle/Colors/Defaults/BorderColor", value))
                    return;
                _fDefaultBorderColor = value;
                ReBuildCache();
            }
        }
        public Color BarcodeColor
        {
            // The barcode colour sits in its own Barcode section rather than under Defaults, with
            // the legacy Barcode entry and then black behind it.
            get => _fBarcodeColor ??= ReadColor("ColorStyle/Colors/Barcode/ForegroundColor", 
                ReadColor("Scheme/Colors", Color.Black, "Barcode"));
            set
            {
                if (_fBarcodeColor == value)
                    return;
                if (!WriteColor("ColorStyle/Colors/Barcode/ForegroundColor", value))
                    return;
                _fBarcodeColor = value;
                ReBuildCache();
            }
        }
        public Color MediaTypeForegroundColor
        {
            // There is no legacy fallback here, only the fixed default.
            get => _fMediaTypeForegroundColor ??= ReadColor("ColorStyle/Colors/MediaType/ForegroundColor", Color.Black);
            set
            {
                if (_fMediaTypeForegroundColor == value)
                    return;
                if (!WriteColor("ColorStyle/Colors/MediaType/ForegroundColor", value))
                    return;
                _fMediaTypeForegroundColor = value;
                ReBuildCache();
            }
        }
        public Color MediaTypeBackgroundColor
        {
            get => _fMediaTypeBackgroundColor ??= ReadColor("ColorStyle/Colors/MediaType/BackgroundColor", Color.White);
            set
            {
                if (_fMediaTypeBackgroundColor == value)
                    return;
                if (!WriteColor("ColorStyle/Colors/MediaType/BackgroundColor", value))
                    return;
                _fMediaTypeBackgroundColor = value;
                ReBuildCache();
            }
        }
        public Color MediaTypeBorderColor
        {
            get => _fMediaTypeBorderColor ??= ReadColor("ColorStyle/Colors/MediaType/BorderColor", Color.Black);
            set
            {
                if (_fMediaTypeBorderColor == value)
                    return;
                if (!WriteColor("ColorStyle/Colors/MediaType/BorderColor", value))
                    return;
                _fMediaTypeBorderColor = value;
                ReBuildCache();
            }
        }
        #endregion Required Colors

        /// <summary>
        /// Returns null when neither the new path nor the legacy Char entry has a color.
        /// </summary>
        public Color? GetBackgroundColorByContent(string c) => ReadColor(
          $"ColorStyle/Colors/Identifier/ByContent/Char_{c}/BackgroundColor",
          ReadColor($"Scheme/Colors/Char{c}", null, "Background"));
        /// <summary>
        /// The key is written as Char_ plus the whole string, and a rebuild keeps only its last
        /// character, so c = "AB" is written under Char_AB and appears in ByContentColors under
        /// 'B'.
        /// </summary>
        public void SetBackgroundColorByContent(string c, Color color)
        {
            if (!WriteColor($"ColorStyle/Colors/Identifier/ByContent/Char_{c}/BackgroundColor", color))
                return;
            ReBuildCache();
        }
        /// <summary>
        /// When RemoveSection returns false, no rebuild happens and the dictionaries stay as they
        /// are.
        /// </summary>
        public void RemoveBackgroundColorByContent(string c)
        {
            if (!RemoveSection($"ColorStyle/Colors/Identifier/ByContent/Char_{c}/BackgroundColor"))
                return;
            ReBuildCache();
        }
        /// <summary>
        /// Legacy per-character colours sit under Scheme/Colors/Char{c}, with no underscore, unlike
        /// the new Char_{c} path.
        /// </summary>
        public Color? GetForegroundColorByContent(string c) => ReadColor(
          $"ColorStyle/Colors/Identifier/ByContent/Char_{c}/ForegroundColor",
          ReadColor($"Scheme/Colors/Char{c}", null, "Text"));
        public void SetForegroundColorByContent(string c, Color color)
        {
            if (!WriteColor($"ColorStyle/Colors/Identifier/ByContent/Char_{c}/ForegroundColor", color))
                return;
            ReBuildCache();
        }
        public void RemoveForegroundColorByContent(string c)
        {
            if (!RemoveSection($"ColorStyle/Colors/Identifier/ByContent/Char_{c}/ForegroundColor"))
                return;
            ReBuildCache();
        }
        /// <summary>
        /// Border colors have no legacy fallback.
        /// </summary>
        public Color? GetBorderColorByContent(string c) => ReadColor(
          $"ColorStyle/Colors/Identifier/ByContent/Char_{c}/BorderColor");
        public void SetBorderColorByContent(string c, Color color)
        {
            if (!WriteColor($"ColorStyle/Colors/Identifier/ByContent/Char_{c}/BorderColor", color))
                return;
            ReBuildCache();
        }
        public void RemoveBorderColorByContent(string c)
        {
            if (!RemoveSection($"ColorStyle/Colors/Identifier/ByContent/Char_{c}/BorderColor"))
                return;
            ReBuildCache();
        }

        /// <summary>
        /// Legacy positions are read from Scheme/Digits/Digit{i}; for i = 3 the new path is
        /// Position_3 and the legacy one is Digit3.
        /// </summary>
        public Color? GetBackgroundColorByPosition(int i) => ReadColor(
          $"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/BackgroundColor",
          ReadColor($"Scheme/Digits/Digit{i}", null, "Background"));
        /// <summary>
        /// Nothing checks i: i = -2 is written as Position_-2, and the digit match in the rebuild
        /// reads that back as position 2.
        /// </summary>
        public void SetBackgroundColorByPosition(int i, Color color)
        {
            if (!WriteColor($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/BackgroundColor", color))
                return;
            ReBuildCache();
        }
        public void RemoveBackgroundColorByPosition(int i)
        {
            if (!RemoveSection($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/BackgroundColor"))
                return;
            ReBuildCache();
        }
        public Color? GetForegroundColorByPosition(int i) => ReadColor(
          $"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/ForegroundColor",
          ReadColor($"Scheme/Digits/Digit{i}", null,"Text"));
        public void SetForegroundColorByPosition(int i, Color color)
        {
            if (!WriteColor($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/ForegroundColor", color))
                return;
            ReBuildCache();
        }
        public void RemoveForegroundColorByPosition(int i)
        {
            if (!RemoveSection($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/ForegroundColor"))
                return;
            ReBuildCache();
        }
        /// <summary>
        /// Border colours by position have no legacy fallback either; null means no colour is set.
        /// </summary>
        public Color? GetBorderColorByPosition(int i) => ReadColor(
          $"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/BorderColor");
        public void SetBorderColorByPosition(int i, Color color)
        {
            if (!WriteColor($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/BorderColor", color))
                return;
            ReBuildCache();
        }
        public void RemoveBorderColorByPosition(int i)
        {
            if (!RemoveSection($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/BorderColor"))
                return;
            ReBuildCache();
        }

        /// <summary>
        /// Builds both dictionaries from the version 2 ByContent and ByPosition nodes. It runs on
        /// load, after a clone and after every successful colour write or removal.
        /// </summary>
        private void ReBuildCache()
        {
            // The dictionaries are replaced rather than cleared, so a reference a caller obtained
            // earlier keeps the old data.
            ByContentColors = new Dictionary<char, LegacyColorStyleTriple>();
            ByPositionColors = new Dictionary<int, LegacyColorStyleTriple>();
            // Only version 2 files fill the dictionaries.
            if (TLSVersion == 2)
            {
                // Each child of ByContent stands for one character; only its BackgroundColor,
                // ForegroundColor and BorderColor children are read, and any others are ignored.
                List<System.Xml.XmlNode> xnl_colorsByContent = ReadSectionNodes("ColorStyle/Colors/Identifier/ByContent").ToList();
                foreach (System.Xml.XmlNode xn in xnl_colorsByContent)
                {
                    LegacyColorStyleTriple triple = new();
                    // The key is taken from the last character of the node name, e.g. "Char_A"
                    // gives 'A'. Two names ending in the same character make Add throw.
                    char c = xn.Name.Last();
                    // A missing child leaves that member of the triple at its default, so a partly
                    // filled node still gets a dictionary key.
                    System.Xml.XmlNode? node = xn.GetExistingNode("BackgroundColor");
                    if (node != null)
                        triple.Background = ReadColor(node);
                    node = xn.GetExistingNode("ForegroundColor");
                    if (node != null)
                        triple.Foreground = ReadColor(node);
                    node = xn.GetExistingNode("BorderColor");
                    if (node != null)
                        triple.Border = ReadColor(node);
                    ByContentColors.Add(c, triple);
                }
                // Positions are built in the same way; two nodes whose names carry the same number
                // make Add throw, because Dictionary.Add rejects a duplicate key.
                List<System.Xml.XmlNode> xnl_colorsByPosition = ReadSectionNodes("ColorStyle/Colors/Identifier/ByPosition").ToList();
                foreach (System.Xml.XmlNode xn in xnl_colorsByPosition)
                {
                    LegacyColorStyleTriple triple = new();
                    // The position is parsed from the first run of digits in the node name, e.g.
                    // "Position_3" gives 3. A name with no digits makes int.Parse throw.
                    int i = int.Parse(System.Text.RegularExpressions.Regex.Match(xn.Name, @"\d+").Value);
                    System.Xml.XmlNode? node = xn.GetExistingNode("BackgroundColor");
                    if (node != null)
                        triple.Background = ReadColor(node);
                    node = xn.GetExistingNode("ForegroundColor");
                    if (node != null)
                        triple.Foreground = ReadColor(node);
                    node = xn.GetExistingNode("BorderColor");
                    if (node != null)
                        triple.Border = ReadColor(node);
                    ByPositionColors.Add(i, triple);
                }
            }
            else if (TLSVersion == 1)
            {
                // Any version other than 1 or 2 leaves both dictionaries empty without an error.
                throw new Exception("Version 1 styles are not supported.");
            }
        }
    }
}
