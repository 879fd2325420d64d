using PdfSharp.Drawing;

namespace TLS.Classes.Labels
{
  /// <summary>
  /// A font as a template stores it. Style keeps the numeric value of the System.Drawing FontStyle
  /// flags, which match XFontStyleEx, so combined styles such as bold italic survive as one number.
  /// </summary>
  public class LabelFont
  {
    public string Name { get; set; } = "Arial";
    public double Size { get; set; } = 8;
    public int Style { get; set; }

    public static LabelFont FromFont(System.Drawing.Font f)
    {
      return new LabelFont { Size = f.Size, Name = f.Name, Style = (int)f.Style };
    }

    /// <summary>
    /// The font for drawing; a size of zero or less falls back to 8 points.
    /// </summary>
    public XFont ToXFont()
    {
      return new XFont(string.IsNullOrWhiteSpace(Name) ? "Arial" : Name, Size > 0 ? Size : 8, (XFontStyleEx)Style);
    }

    /// <summary>
    /// Lets a LabelFont be drawn with wherever an XFont is expected.
    /// </summary>
    public static implicit operator XFont(LabelFont font) => font.ToXFont();
  }
}
