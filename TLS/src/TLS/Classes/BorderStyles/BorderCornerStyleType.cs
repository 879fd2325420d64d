/*
 * Corner styles for label borders: a drawn edge or one of several crop-mark kinds.
 */
namespace TLS.Classes.BorderStyles
{
  public enum BorderCornerStyleType
  {
    DrawnEdge = 0,
    CropMarkCross = 1,
    CropMarkDot = 2,
    CropMarkEdgesInsideOut = 3,
    CropMarkEdgesOutsideIn = 4,
  }
}
