// Stands in for members of PDFsharp's WPF build that take or give WPF types: XSize.ToSize() and
// XGraphics.DrawPolygon(XBrush, System.Windows.Point[], XFillMode). Global namespace, like XGraphicsWpf.
using PdfSharp.Drawing;

public static class WpfConversions
{
    extension(XSize size)
    {
        public System.Windows.Size ToSize() => new(size.Width, size.Height);
    }

    extension(XGraphics graphics)
    {
        public void DrawPolygon(XBrush brush, System.Windows.Point[] points, XFillMode fillmode)
        {
            ArgumentNullException.ThrowIfNull(points);
            graphics.DrawPolygon(brush, points.Select(p => new XPoint(p.X, p.Y)).ToArray(), fillmode);
        }
    }
}
