// Stands in for PDFsharp's WPF build: XGraphics.FromCanvas(Canvas, XSize[, XGraphicsUnit]). There is no renderer onto
// a WPF Canvas here: the returned XGraphics draws into a scratch PDF page of that size (in that unit), and nothing is
// copied onto the Canvas. Declared in the global namespace so that callers naming PdfSharp.Drawing.XGraphics in full,
// without a using of PdfSharp.Drawing, find it too.
using System.Windows.Controls;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

public static class XGraphicsWpf
{
    extension(XGraphics)
    {
        public static XGraphics FromCanvas(Canvas canvas, XSize size)
        {
            return XGraphics.FromCanvas(canvas, size, XGraphicsUnit.Point);
        }

        public static XGraphics FromCanvas(Canvas canvas, XSize size, XGraphicsUnit unit)
        {
            ArgumentNullException.ThrowIfNull(canvas);
            PdfPage page = new PdfDocument().AddPage();
            page.Width = new XUnit(size.Width, unit);
            page.Height = new XUnit(size.Height, unit);
            return XGraphics.FromPdfPage(page, unit);
        }
    }
}
