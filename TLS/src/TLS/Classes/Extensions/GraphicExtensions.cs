using PdfSharp.Drawing;

namespace TLS.Classes.Extensions;

/// <summary>
/// Conversions between System.Drawing (styles), WPF (views) and PDFsharp (rendering) colours
/// and pens.
/// </summary>
public static class GraphicExtensions
{
    public static XColor ToXColor(this System.Drawing.Color color) => XColor.FromArgb(color.A, color.R, color.G, color.B);

    /// <summary>
    /// Same colour, width and dash style; System.Drawing's DashStyle and XDashStyle list the same
    /// styles in the same order.
    /// </summary>
    public static XPen ToXPen(this System.Drawing.Pen pen) => new(pen.Color.ToXColor(), pen.Width) { DashStyle = (XDashStyle)(int)pen.DashStyle };

    public static System.Drawing.Color ToSDColor(this System.Windows.Media.Color color) => System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);

    public static System.Windows.Media.Color ToSWMColor(this System.Drawing.Color color) => System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
}
