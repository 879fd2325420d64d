namespace TLS.Components.ColorPicker.Models
{
  /// <summary>
  /// The colour picker's colour, held at once as RGB, HSV and HSL (each channel 0..1, hues in degrees) plus alpha.
  /// </summary>
  public struct ColorState
  {
    public double A { get; set; }
    public double RGB_R { get; set; }
    public double RGB_G { get; set; }
    public double RGB_B { get; set; }
    public double HSV_H { get; set; }
    public double HSV_S { get; set; }
    public double HSV_V { get; set; }
    public double HSL_H { get; set; }
    public double HSL_S { get; set; }
    public double HSL_L { get; set; }
  }
}
