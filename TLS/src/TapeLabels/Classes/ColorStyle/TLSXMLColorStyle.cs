/*
 * Reads and writes a label colour style kept in an XML settings document: default, barcode and
 * media-type colours, plus colours chosen per identifier character and per identifier position.
 * Each getter first reads a path under "ColorStyle/", then falls back to an older "Scheme/" path
 * and, for the single colours, to a fixed colour. The single colours are cached in nullable fields
 * that are filled on first read. Every successful write or removal rebuilds three dictionaries,
 * for background, foreground and border, keyed by tag name. FromFileAsync and AfterClone also
 * rebuild them, so the dictionaries match the settings as soon as an instance is handed out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using TapeLabels.Classes.TLS;
using XMLSettings;

namespace TapeLabels.Classes.ColorStyle
{
    public class TLSXMLColorStyle : TLSXMLSettings<TLSXMLColorStyle>
    {
        /// <summary>
        /// Together with the letters these give 37 characters (10 digits, 26 letters and a space),
        /// and the version 1 cache rebuild asks for a colour for each of them.
        /// </summary>
        private const string SupportedcharactersNumbers = "0123456789";
        private const string SupportedcharactersLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ ";

        #region Construction

        /// <summary>
        /// Loads through the base loader and then fills the three dictionaries before returning, so
        /// callers get a filled cache without calling anything else.
        /// </summary>
        public static async Task<TLSXMLColorStyle> FromFileAsync(string filename)
        {
            TLSXMLColorStyle Result = await BaseSettings<TLSXMLColorStyle>.FromFileAsync(filename);
            Result.ReBuildCache();
            return Result;
        }

        protected override void AfterClone()
        {
            base.AfterClone();
            // A clone shares no cache with its source, so it builds its own from the copied
            // settings; after an undo the cached colours are read again from the restored ones.
            _fDefaultForegroundColor = _fDefaultBackgroundColor = _fDefaultBorderColor = _fBarcodeColor = _fMediaTypeForegroundColor = _fMediaTypeBackgroundColor = _fMediaTypeBorderColor = null;
            ReBuildCache();
        }

        #endregion
        #region Properties

        /// <summary>
        /// Read again on every call, with 1 when absent; it selects the layout ReBuildCache reads,
        /// and any value other than 1 or 2 leaves all three dictionaries empty.
        /// </summary>
        public int TLSVersion { get { return ReadInt("TLSVersion", 1); } }

        /// <summary>
        /// A converted cache made for encapsulating invalid values
        /// (so default values can be used and nothing needs to be translated later)
        /// </summary>
        public Dictionary<string, Color> BackgroundColors { get; private set; }
        /// <summary>
        /// A converted cache made for encapsulating invalid values
        /// (so default values can be used and nothing needs to be translated later)
        /// </summary>
        public Dictionary<string, Color> ForegroundColors { get; private set; }
        /// <summary>
        /// A converted cache made for encapsulating invalid values
        /// (so default values can be used and nothing needs to be translated later)
        /// </summary>
        public Dictionary<string, Color> BorderColors { get; private set; }

        /// <summary>
        /// Null means the colour has not been read yet; the setters and AfterClone are the only
        /// other places that change it.
        /// </summary>
        private Color? _fDefaultForegroundColor;
        public Color DefaultForegroundColor
        {
            // The Scheme fallback is an argument, so it is evaluated before the outer read. With
            // no ColorStyle/Colors/Defaults/ForegroundColor and no "Text" value for Scheme/Colors,
            // the result is Color.Black, and it is then cached.
            get { return (_fDefaultForegroundColor ?? (_fDefaultForegroundColor = ReadColor("ColorStyle/Colors/Defaults/ForegroundColor", ReadColor("Scheme/Colors", Color.Black, "Text")))).Value; }
            // Writes only when the value differs from the cached one; while the field is still
            // null the comparison is false, so the write is tried. The cache is updated and the
            // dictionaries are rebuilt only when WriteColor reports success.
            set { if (_fDefaultForegroundColor == value || !WriteColor("ColorStyle/Colors/Defaults/ForegroundColor", value)) { return; } _fDefaultForegroundColor = value; ReBuildCache(); }
        }
        private Color? _fDefaultBackgroundColor;
        public Color DefaultBackgroundColor
        {
            get { return (_fDefaultBackgroundColor ?? (_fDefaultBackgroundColor = ReadColor("ColorStyle/Colors/Defaults/BackgroundColor", ReadColor("Scheme/Colors", Color.White, "LabelBackground")))).Value; }
            set { if (_fDefaultBackgroundColor == value || !WriteColor("ColorStyle/Colors/Defaults/BackgroundColor", value)) { return; } _fDefaultBackgroundColor = value; ReBuildCache(); }
        }
        private Color? _fDefaultBorderColor;
        public Color DefaultBorderColor
        {
            get { return (_fDefaultBorderColor ?? (_fDefaultBorderColor = ReadColor("ColorStyle/Colors/Defaults/BorderColor", ReadColor("Scheme/Colors", Color.Black, "Textborder")))).Value; }
            set { if (_fDefaultBorderColor == value || !WriteColor("ColorStyle/Colors/Defaults/BorderColor", value)) { return; } _fDefaultBorderColor = value; ReBuildCache(); }
        }

        private Color? _fBarcodeColor;
        public Color BarcodeColor
        {
            // Same pattern as the default colours, falling back to the "Barcode" value under
            // Scheme/Colors and then to black.
            get { return (_fBarcodeColor ?? (_fBarcodeColor = ReadColor("ColorStyle/Colors/Barcode/ForegroundColor", ReadColor("Scheme/Colors", Color.Black, "Barcode")))).Value; }
            set { if (_fBarcodeColor == value || !WriteColor("ColorStyle/Colors/Barcode/ForegroundColor", value)) { return; } _fBarcodeColor = value; ReBuildCache(); }
        }

        #region MediaType
        private Color? _fMediaTypeForegroundColor;
        public Color MediaTypeForegroundColor
        {
            // The media-type colours have no Scheme fallback; they go straight to black, or to
            // white for the background.
            get { return (_fMediaTypeForegroundColor ?? (_fMediaTypeForegroundColor = ReadColor("ColorStyle/Colors/MediaType/ForegroundColor", Color.Black))).Value; }
            set { if (_fMediaTypeForegroundColor == value || !WriteColor("ColorStyle/Colors/MediaType/ForegroundColor", value)) { return; } _fMediaTypeForegroundColor = value; ReBuildCache(); }
        }
        private Color? _fMediaTypeBackgroundColor;
        public Color MediaTypeBackgroundColor
        {
            get { return (_fMediaTypeBackgroundColor ?? (_fMediaTypeBackgroundColor = ReadColor("ColorStyle/Colors/MediaType/BackgroundColor", Color.White))).Value; }
            set { if (_fMediaTypeBackgroundColor == value || !WriteColor("ColorStyle/Colors/MediaType/BackgroundColor", value)) { return; } _fMediaTypeBackgroundColor = value; ReBuildCache(); }
        }
        private Color? _fMediaTypeBorderColor;
        public Color MediaTypeBorderColor
        {
            get { return (_fMediaTypeBorderColor ?? (_fMediaTypeBorderColor = ReadColor("ColorStyle/Colors/MediaType/BorderColor", Color.Black))).Value; }
            set { if (_fMediaTypeBorderColor == value || !WriteColor("ColorStyle/Colors/MediaType/BorderColor", value)) { return; } _fMediaTypeBorderColor = value; ReBuildCache(); }
        }
        #endregion

        #region By Content
        /// <summary>
        /// Returns null when neither path holds a colour. For c = "A" it reads
        /// ColorStyle/Colors/Identifier/ByContent/Char_A/BackgroundColor, then the "Background"
        /// value of Scheme/Colors/CharA.
        /// </summary>
        public Color? GetBackgroundColorByContent(string c)
        {
            return ReadColor("ColorStyle/Colors/Identifier/ByContent/Char_" + c + "/BackgroundColor", ReadColor("Scheme/Colors/Char" + c, null, "Background"));
        }

        public void SetBackgroundColorByContent(string c, Color color)
        {
            // Rebuilds the dictionaries only when WriteColor reports that something was written.
            if (WriteColor("ColorStyle/Colors/Identifier/ByContent/Char_" + c + "/BackgroundColor", color)) { ReBuildCache(); }
        }

        public void RemoveBackgroundColorByContent(string c)
        {
            // Rebuilds only when RemoveSection reports that a section was removed. Afterwards the
            // getter can still return the Scheme fallback for this character.
            if (RemoveSection("ColorStyle/Colors/Identifier/ByContent/Char_" + c + "/BackgroundColor")) { ReBuildCache(); }
        }

        public Color? GetForegroundColorByContent(string c)
        {
            return ReadColor("ColorStyle/Colors/Identifier/ByContent/Char_" + c + "/ForegroundColor", ReadColor("Scheme/Colors/Char" + c, null, "Text"));
        }

        public void SetForegroundColorByContent(string c, Color color)
        {
            if (WriteColor("ColorStyle/Colors/Identifier/ByContent/Char_" + c + "/ForegroundColor", color)) { ReBuildCache(); }
        }

        public void RemoveForegroundColorByContent(string c)
        {
            if (RemoveSection("ColorStyle/Colors/Identifier/ByContent/Char_" + c + "/ForegroundColor")) { ReBuildCache(); }
        }

        public Color? GetBorderColorByContent(string c)
        {
            // Border colours have no Scheme fallback, so null means no ColorStyle entry.
            return ReadColor("ColorStyle/Colors/Identifier/ByContent/Char_" + c + "/BorderColor");
        }

        public void SetBorderColorByContent(string c, Color color)
        {
            if (WriteColor("ColorStyle/Colors/Identifier/ByContent/Char_" + c + "/BorderColor", color)) { ReBuildCache(); }
        }

        public void RemoveBorderColorByContent(string c)
        {
            if (RemoveSection("ColorStyle/Colors/Identifier/ByContent/Char_" + c + "/BorderColor")) { ReBuildCache(); }
        }
        #endregion
        #region By Position
        public Color? GetBackgroundColorByPosition(int i)
        {
            // For i = 3 this reads ByPosition/Position_3/BackgroundColor, then the "Background"
            // value of Scheme/Digits/Digit3; null if neither is present.
            return ReadColor($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/BackgroundColor", ReadColor("Scheme/Digits/" + $"Digit{i}", null, "Background"));
        }

        public void SetBackgroundColorByPosition(int i, Color color)
        {
            if (WriteColor($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/BackgroundColor", color)) { ReBuildCache(); }
        }

        public void RemoveBackgroundColorByPosition(int i)
        {
            if (RemoveSection($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/BackgroundColor")) { ReBuildCache(); }
        }

        public Color? GetForegroundColorByPosition(int i)
        {
            // Same lookup as the background one, but it falls back to the "Text" value of the
            // Digit node.
            return ReadColor($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/ForegroundColor", ReadColor("Scheme/Digits/" + $"Digit{i}", null, "Text"));
        }

        public void SetForegroundColorByPosition(int i, Color color)
        {
            if (WriteColor($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/ForegroundColor", color)) { ReBuildCache(); }
        }

        public void RemoveForegroundColorByPosition(int i)
        {
            if (RemoveSection($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/ForegroundColor")) { ReBuildCache(); }
        }

        public Color? GetBorderColorByPosition(int i)
        {
            // There is no Scheme fallback here either; null when Position_{i}/BorderColor is
            // absent.
            return ReadColor($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/BorderColor");
        }

        public void SetBorderColorByPosition(int i, Color color)
        {
            if (WriteColor($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/BorderColor", color)) { ReBuildCache(); }
        }

        public void RemoveBorderColorByPosition(int i)
        {
            if (RemoveSection($"ColorStyle/Colors/Identifier/ByPosition/Position_{i}/BorderColor")) { ReBuildCache(); }
        }
        #endregion

        #endregion
        #region TLS Version -> Operations
        /// <summary>
        /// Rebuild the cache that converts the settings into properties (by sectioning them out).
        /// </summary>
        private void ReBuildCache()
        {
            // The existing dictionary instances are kept and cleared rather than replaced, so a
            // reference a caller already holds shows the rebuilt content.
            BackgroundColors = BackgroundColors ?? new Dictionary<string, Color>();
            ForegroundColors = ForegroundColors ?? new Dictionary<string, Color>();
            BorderColors = BorderColors ?? new Dictionary<string, Color>();

            BackgroundColors.Clear();
            ForegroundColors.Clear();
            BorderColors.Clear();

            // Version 2 builds the cache from the nodes that are actually present under
            // ColorStyle, and not from fixed lists of characters and positions.
            if (TLSVersion == 2)
            {
                // The keys are the child node names, such as Char_A or Position_2, so content and
                // position entries cannot collide. Two sibling nodes with the same name would make
                // Dictionary.Add throw an ArgumentException.
                List<XmlNode> Tags = ReadSectionNodes("ColorStyle/Colors/Identifier/ByContent").ToList();
                Tags.AddRange(ReadSectionNodes("ColorStyle/Colors/Identifier/ByPosition").ToList());

                foreach (XmlNode tag in Tags)
                {
                    // A child that is missing, or that ReadColor cannot turn into a colour, adds
                    // no entry, so the dictionary only holds usable colours.
                    XmlNode colorNode = tag.GetExistingNode("BackgroundColor");
                    if (colorNode != null)
                    { 
                        Color? a = ReadColor(colorNode);
                        if (a.HasValue)
                        {
                            BackgroundColors.Add(tag.Name, a.Value);
                        }
                    }

                    colorNode = tag.GetExistingNode("ForegroundColor");
                    if (colorNode != null)
                    {
                        Color? a = ReadColor(colorNode);
                        if (a.HasValue)
                        {
                            ForegroundColors.Add(tag.Name, a.Value);
                        }
                    }

                    colorNode = tag.GetExistingNode("BorderColor");
                    if (colorNode != null)
                    {
                        Color? a = ReadColor(colorNode);
                        if (a.HasValue)
                        {
                            BorderColors.Add(tag.Name, a.Value);
                        }
                    }
                }

                {
                    // The media-type colours go in under the fixed key "MediaType". They are read
                    // without a default, so an absent colour adds no entry, unlike the MediaType
                    // properties, which fall back to black or white.
                    Color? a = ReadColor("ColorStyle/Colors/MediaType/ForegroundColor");
                    if (a.HasValue)
                    {
                        ForegroundColors.Add("MediaType", a.Value);
                    }
                }

                {
                    Color? a = ReadColor("ColorStyle/Colors/MediaType/BackgroundColor");
                    if (a.HasValue)
                    {
                        BackgroundColors.Add("MediaType", a.Value);
                    }
                }

                {
                    Color? a = ReadColor("ColorStyle/Colors/MediaType/BorderColor");
                    if (a.HasValue)
                    {
                        BorderColors.Add("MediaType", a.Value);
                    }
                }
            }
            else if (TLSVersion == 1)
            {
                // Only these 37 characters are looked up; a ByContent entry for any other
                // character does not reach the cache in version 1.
                string chars = SupportedcharactersNumbers + SupportedcharactersLetters;

                // Border colours are not collected in this branch, so BorderColors stays empty for
                // version 1 files.
                for (int i = 0; i < chars.Length; i++)
                {
                    char c = chars[i];
                    
                    {
                        Color? a = GetBackgroundColorByContent(c.ToString());
                        if (a.HasValue)
                        {
                            BackgroundColors.Add($"Char_{c}", a.Value);
                        }
                    }
                    
                    {
                        Color? a = GetForegroundColorByContent(c.ToString());
                        if (a.HasValue)
                        {
                            ForegroundColors.Add($"Char_{c}", a.Value);
                        }
                    }
                }

                // Only positions 1 to 6 are looked up; a Position_7 entry or higher is ignored
                // here.
                for (int i = 1; i <= 6; i++)
                {
                    {
                        Color? a = GetBackgroundColorByPosition(i);
                        if (a.HasValue)
                        {
                            BackgroundColors.Add($"Position_{i}", a.Value);
                        }
                    }

                    {
                        Color? a = GetForegroundColorByPosition(i);
                        if (a.HasValue)
                        {
                            ForegroundColors.Add($"Position_{i}", a.Value);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
