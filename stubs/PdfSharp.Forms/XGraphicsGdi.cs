// Stands in for PDFsharp's GDI build: XGraphics.FromGraphics(Graphics, XSize). The returned XGraphics draws into a
// scratch PDF page of that size; nothing is copied back onto the Graphics. Declared in the global namespace so that
// callers naming PdfSharp.Drawing.XGraphics in full, without a using of PdfSharp.Drawing, find it too.
using System.Drawing;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

public static class XGraphicsGdi
{
    extension(XGraphics)
    {
        public static XGraphics FromGraphics(Graphics graphics, XSize size)
        {
            PdfPage page = new PdfDocument().AddPage();
            page.Width = XUnit.FromPoint(size.Width);
            page.Height = XUnit.FromPoint(size.Height);
            return XGraphics.FromPdfPage(page);
        }
    }
}
