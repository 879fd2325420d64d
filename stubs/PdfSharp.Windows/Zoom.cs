// Stand-in for PDFsharp's WPF build: PdfSharp.Windows.Zoom, only the values the program uses. Like PDFsharp's own
// Zoom, a value is a percentage, or a fit mode when negative.
namespace PdfSharp.Windows;

public enum Zoom
{
    FullPage = -2,
    BestFit = -1,
    Percent100 = 100
}
