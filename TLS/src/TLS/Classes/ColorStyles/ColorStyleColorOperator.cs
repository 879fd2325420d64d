/*
 * Names which part of a colour style is inverted: the background, the text or the border.
 */
namespace TLS.Classes.ColorStyles
{
  public enum ColorStyleColorOperator
  {
    InverseBackground,
    InverseText,
    InverseBorder
  }
}
