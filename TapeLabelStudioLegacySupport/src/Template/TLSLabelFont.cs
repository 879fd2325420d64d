/*
 * Captures a System.Drawing font's size, name and style as plain values.
 */
using System.Drawing;

namespace TapeLabelStudioLegacySupport.Template
{
    public class TLSLabelFont
    {
        public decimal Size { get; set; }
        public string Name { get; set; }
        public int Style { get; set; }

        public static TLSLabelFont FromFont(Font f)
        {
            // Style keeps the FontStyle flag bits as an int.
            return new TLSLabelFont() { Size = (decimal)f.Size, Name = f.Name, Style = (int)f.Style };
        }
    }
}
