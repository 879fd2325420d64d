/*
 * Plain data types for printed labels: a base with border, color and advanced options, an
 * information label carrying free text, a barcode label whose printed text joins identifier and
 * media type, and a font description copied from a System.Drawing.Font.
 */
using TapeLabels.Classes.Alignment;
using TapeLabels.Classes.ColorStyle;
using TapeLabels.Classes.BorderStyle;
namespace TapeLabels.Classes.TLS
{
    public class TLSLabelBase
    {
       public TLSXMLBorderStyle BorderStyle { get; set; }
       public TLSXMLColorStyle ColorStyle { get; set; }
       public TLSAdvancedOptions AdvancedOptions { get; set; }
    }
    public class TLSInfoLabel : TLSLabelBase
    {
        public string Text { get; set; }
    }

    public class TLSBarcodeLabel : TLSLabelBase
    {
        public string Identifier { get; set; }
        public string MediaType { get; set; }
        public TLSAlignmentType Alignment { get; set; }
        public string CustomText { get; set; }
        public int ImageIndex { get; set; }
        public string ToolTipText { get; set; }
        /// <summary>
        /// New barcode labels start out as needing validation until something sets another state.
        /// </summary>
        public TLSValidityType Validity { get; set; } = TLSValidityType.NeedsValidation;

        /// <summary>
        /// Identifier "000123" with media type "L6" gives "000123L6"; a null part adds nothing,
        /// because string concatenation treats null as empty.
        /// </summary>
        public string Label => Identifier + MediaType;
        public TLSBarcodeLabel()
        {
            // Barcode labels start with no advanced options; the base class sets none itself.
            AdvancedOptions = TLSAdvancedOptions.None;
        }
        public override string ToString()
        {
            return $"{Label}";
        }
    }

    public class TLSLabelFont
    {
        public double Size { get; set; }
        public string Name { get; set; }
        public int Style { get; set; }
        public static TLSLabelFont FromFont(System.Drawing.Font f)
        {
            // Style keeps the FontStyle flags as their integer value, and Size is taken in the
            // font's own unit.
            return new TLSLabelFont { Size = f.Size, Name = f.Name, Style = (int)f.Style };
        }
    }
}
