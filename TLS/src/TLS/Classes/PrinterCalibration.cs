using Newtonsoft.Json;

namespace TLS.Classes
{
  /// <summary>
  /// What the user read off the calibration page of one printer: for each edge the first lettered
  /// section (A, B, ...) with a visible tick and how many of its ten ticks are visible. On the page
  /// section n holds ticks n*10+1 to n*10+10 and tick k is k/10 mm long, so a printer that trims c
  /// mm shows 10 - (c - n)*10 ticks in section n. The margins turn that back into millimetres:
  /// section C (n = 2) with 7 visible ticks gives 2 + (10 - 7)/10 = 2.3 mm.
  /// </summary>
  public class PrinterCalibration
  {
    public string Printer { get; set; } = string.Empty;

    public char LeftSection { get; set; } = 'A';
    public int LeftBarsCount { get; set; } = 10;
    public char TopSection { get; set; } = 'A';
    public int TopBarsCount { get; set; } = 10;
    public char RightSection { get; set; } = 'A';
    public int RightBarsCount { get; set; } = 10;
    public char BottomSection { get; set; } = 'A';
    public int BottomBarsCount { get; set; } = 10;

    [JsonIgnore] public double LeftMargin => SectionToMillimeter(LeftSection, LeftBarsCount);
    [JsonIgnore] public double TopMargin => SectionToMillimeter(TopSection, TopBarsCount);
    [JsonIgnore] public double RightMargin => SectionToMillimeter(RightSection, RightBarsCount);
    [JsonIgnore] public double BottomMargin => SectionToMillimeter(BottomSection, BottomBarsCount);

    /// <summary>
    /// Non-printable width in mm of one edge; letters count from A = 0 and bar counts are kept
    /// within 0 to 10.
    /// </summary>
    public static double SectionToMillimeter(char section, int barsCount)
    {
      var index = Math.Max(0, char.ToUpperInvariant(section) - 'A');
      var bars = Math.Max(0, Math.Min(10, barsCount));
      return index + (10 - bars) / 10.0;
    }

    public override string ToString() => Printer;
  }
}
