/*
 * Sizing modes for an image element, with explicit values from 0 to 3.
 */
namespace TLS.Classes.InfoLabels.Elements
{
  public enum ImageElementSize
  {
    Custom = 0,
    InLine = 1,
    Original = 2,
    StretchAndFill = 3,
  }
}
