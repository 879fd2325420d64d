// Stands in for PDFsharp's GDI build (PdfSharp.Forms.PagePreview, Zoom, the render delegate). No screen renderer:
// the program's render function draws on one page of a real PDFsharp document, which is shown rasterised by
// poppler's pdftoppm when it is installed, else as a blank page of the right size.
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace PdfSharp.Forms
{
    /// <summary>Zoom of a PagePreview: a percentage, or a fit mode (negative).</summary>
    public enum Zoom { FullPage = -2, BestFit = -1, Percent75 = 75, Percent100 = 100 }

    public class PagePreview : UserControl
    {
        public delegate void RenderEvent(XGraphics gfx);

        const int Gap = 10; // desktop margin around the page, in pixels
        public VScrollBar vScrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        readonly HScrollBar hScrollBar = new HScrollBar { Dock = DockStyle.Bottom, Visible = false };
        RenderEvent render;
        Bitmap image;
        XSize pageSize;
        Zoom zoom = Zoom.BestFit;
        Color pageColor = Color.White, desktopColor = SystemColors.ControlDark;

        public PagePreview()
        {
            DoubleBuffered = ResizeRedraw = true;
            Controls.Add(vScrollBar);
            Controls.Add(hScrollBar);
            vScrollBar.ValueChanged += (s, e) => Invalidate();
            hScrollBar.ValueChanged += (s, e) => Invalidate();
        }

        public XSize PageSize { get => pageSize; set { pageSize = value; Changed(); } }
        public SizeF PageSizeF { get => new SizeF((float)pageSize.Width, (float)pageSize.Height); set => PageSize = new XSize(value.Width, value.Height); }
        public Color PageColor { get => pageColor; set { pageColor = value; Changed(); } }
        public Color DesktopColor { get => desktopColor; set { desktopColor = value; Invalidate(); } }
        public Zoom Zoom { get => zoom; set { zoom = value; Changed(); } }

        /// <summary>The zoom in percent; in the fit modes the percentage that fits the control.</summary>
        public int ZoomPercent
        {
            get
            {
                if (zoom >= 0) return (int)zoom;
                if (pageSize.Width <= 0 || pageSize.Height <= 0) return 100;
                double fitX = (ClientSize.Width - 2 * Gap - vScrollBar.Width) * 75 / pageSize.Width, fitY = (ClientSize.Height - 2 * Gap) * 75 / pageSize.Height;
                return System.Math.Max(1, (int)(zoom == Zoom.BestFit ? fitX : System.Math.Min(fitX, fitY)));
            }
            set => Zoom = (Zoom)System.Math.Max(1, value);
        }

        public void SetRenderEvent(RenderEvent renderEvent) { render = renderEvent; Changed(); }

        /// <summary>Renders the page again and repaints.</summary>
        public override void Refresh() { Changed(); base.Refresh(); }

        void Changed() { image?.Dispose(); image = null; Invalidate(); }

        protected override void OnResize(System.EventArgs e) { if (zoom < 0) Changed(); base.OnResize(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(desktopColor);
            double scale = ZoomPercent / 75.0; // pixels per point at 96 dpi
            Size size = new Size((int)(pageSize.Width * scale), (int)(pageSize.Height * scale));
            if (size.Width < 1 || size.Height < 1) return;
            int x = Place(hScrollBar, size.Width, ClientSize.Width - (vScrollBar.Visible ? vScrollBar.Width : 0));
            int y = Place(vScrollBar, size.Height, ClientSize.Height - (hScrollBar.Visible ? hScrollBar.Height : 0));
            e.Graphics.DrawImage(image = image ?? Rasterise(size), x, y, size.Width, size.Height);
            e.Graphics.DrawRectangle(Pens.Gray, x - 1, y - 1, size.Width + 1, size.Height + 1);
        }

        // Shows the scroll bar when the page does not fit the view and returns the page's position along it.
        static int Place(ScrollBar bar, int page, int view)
        {
            bar.Visible = page + 2 * Gap > view;
            if (!bar.Visible) return (view - page) / 2;
            bar.Maximum = page + 2 * Gap;
            bar.LargeChange = System.Math.Max(1, view);
            return Gap - System.Math.Min(bar.Value, System.Math.Max(0, bar.Maximum - bar.LargeChange + 1));
        }

        Bitmap Rasterise(Size size)
        {
            string pdf = Path.GetTempFileName(), png = pdf + ".png";
            try
            {
                using (PdfDocument document = new PdfDocument())
                {
                    PdfPage page = document.AddPage();
                    page.Width = XUnit.FromPoint(pageSize.Width);
                    page.Height = XUnit.FromPoint(pageSize.Height);
                    using (XGraphics gfx = XGraphics.FromPdfPage(page)) render?.Invoke(gfx);
                    document.Save(pdf);
                }
                ProcessStartInfo info = new ProcessStartInfo("pdftoppm", $"-png -singlefile -scale-to-x {size.Width} -scale-to-y {size.Height} \"{pdf}\" \"{pdf}\"") { UseShellExecute = false, CreateNoWindow = true };
                using (Process process = Process.Start(info)) process.WaitForExit();
                using (Bitmap bitmap = new Bitmap(png)) return new Bitmap(bitmap);
            }
            catch (Win32Exception) { } // pdftoppm is not installed
            finally { File.Delete(pdf); File.Delete(png); }
            Bitmap blank = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(blank)) g.Clear(pageColor);
            return blank;
        }
    }
}
