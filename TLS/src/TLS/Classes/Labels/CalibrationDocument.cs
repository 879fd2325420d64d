/*
 * Draws a printer calibration page onto a PdfSharp graphics surface for the given page size.
 * RenderPage gets the page size in points and does its layout maths in millimetres: the page
 * length minus a 30 mm margin at each end is split into 20 lettered bands and 200 tick marks along
 * every edge. Each tick is 0.1 mm longer than the one before it. After the edge scales it draws a
 * centred banner image with a size caption and, when a name is given, the printer name, using
 * PointToMm for the caption's millimetre figures.
 */
using PdfSharp.Drawing;
using PdfSharp;
using System.Windows;

namespace TLS.Classes.Labels
{
    public static class CalibrationDocument
    {
        /// <summary>
        /// Converts at 72 points per inch and 25.4 mm per inch, then rounds to whole millimetres,
        /// so 595 pt becomes 209.9 and then 210.
        /// </summary>
        public static double PointToMm(double x)
        {
            return Math.Round((x / 72) * 25.4);
        }
        // 1 point (pt) = 0.0138889 inch (in) = 0.3527778 millimeter (mm)
        public static void RenderPage(XGraphics objGraphics, PdfSharp.PageSize pageSize, string printerName)
        {

            XPen blackPen = XPens.Black;
            XFont smallFont = new("Courier New", 8);
            XFont mediumFont = new("Arial", 12);
            XFont largeFont = new("Arial", 16);
            XBrush blackBrush = XBrushes.Black;
            // Every drawing coordinate below is in points, and millimetre values pass through
            // XUnit.FromMillimeter to get there.
            XSize sz = PageSizeConverter.ToSize(pageSize);
            Size size = sz.ToSize();

            // The band height is (page mm − 60) / 20. For a 297 mm page that is 11.85 mm, and the
            // increment is 0.5925 mm. The increment moves every shaded band and label down or
            // right by a twentieth of a band.
            var subGridSizeY = (XUnit.FromPoint(size.Height).Millimeter - 60) / 200 * 10;
            var subGridIncrementY = subGridSizeY / 20;
            var subGridSizeX = (XUnit.FromPoint(size.Width).Millimeter - 60) / 200 * 10;
            var subGridIncrementX = subGridSizeX / 20;

            // Print edge markers.
            for (var iColRow = 0; iColRow < 20; iColRow++)
            {
                // Column markers.
                var yPt = ((iColRow * 10) * (XUnit.FromPoint(size.Height).Millimeter - 60) / 200) + 30;
                // Only odd bands are shaded, so the bands alternate. Band i holds ticks 10i to
                // 10i+10, which are i to i+1 mm long. The trapezoid's width runs from i+6 to i+7
                // mm, so its slanted edge follows the tick ends 6 mm further in.
                if (iColRow % 2 == 1)
                {
                    objGraphics.DrawPolygon(XBrushes.LightGray, new Point[] {
                                        new Point(0, XUnit.FromMillimeter(yPt + subGridIncrementY)),
                                        new Point(XUnit.FromMillimeter(iColRow + 6), XUnit.FromMillimeter(yPt + subGridIncrementY)),
                                        new Point(XUnit.FromMillimeter(iColRow + 7), XUnit.FromMillimeter(yPt + subGridSizeY + subGridIncrementY)),
                                        new Point(XUnit.FromMillimeter(0), XUnit.FromMillimeter(yPt + subGridSizeY + subGridIncrementY))
                                        },
                                            XFillMode.Alternate);
                }
                // The label sits i mm in from the edge plus a small fixed inset and is centred
                // vertically in its band. Indices 0–19 use only the letters A to T.
                objGraphics.DrawString($"L{"ABCDEFGHIJKLMNOPQRSTUVWXYZ"[iColRow]}", smallFont, blackBrush,
                                        XUnit.FromMillimeter(iColRow) + 4, XUnit.FromMillimeter(yPt + subGridSizeY / 2 + subGridIncrementY), XStringFormats.CenterLeft);

                if (iColRow % 2 == 1)
                {
                    // Mirrors the left marker by measuring the x values back from size.Width.
                    objGraphics.DrawPolygon(XBrushes.LightGray, new Point[]
                                         {
                                        new Point(size.Width, XUnit.FromMillimeter(yPt + subGridIncrementY)),
                                        new Point(size.Width - XUnit.FromMillimeter(iColRow + 6), XUnit.FromMillimeter(yPt + subGridIncrementY)),
                                        new Point(size.Width - XUnit.FromMillimeter(iColRow + 7), XUnit.FromMillimeter(yPt + subGridSizeY + subGridIncrementY)),
                                        new Point(size.Width, XUnit.FromMillimeter(yPt + subGridSizeY + subGridIncrementY))
                                         }, XFillMode.Alternate);
                }
                objGraphics.DrawString($"R{"ABCDEFGHIJKLMNOPQRSTUVWXYZ"[iColRow]}", smallFont, blackBrush, size.Width - XUnit.FromMillimeter(iColRow) - 4, XUnit.FromMillimeter(yPt + subGridSizeY / 2 + subGridIncrementY),
               XStringFormats.CenterRight);

                // Row markers.
                var xPt = ((iColRow * 10) * (XUnit.FromPoint(size.Width).Millimeter - 60) / 200) + 30;
                if (iColRow % 2 == 1)
                {
                    objGraphics.DrawPolygon(XBrushes.LightGray, new Point[] {
                                        new Point(XUnit.FromMillimeter(xPt + subGridIncrementX), 0),
                                        new Point(XUnit.FromMillimeter(xPt + subGridSizeX + subGridIncrementX), 0),
                                        new Point(XUnit.FromMillimeter(xPt + subGridSizeX + subGridIncrementX), XUnit.FromMillimeter(iColRow + 7)),
                                        new Point(XUnit.FromMillimeter(xPt + subGridIncrementX), XUnit.FromMillimeter(iColRow + 6))
                                        },
                                            XFillMode.Alternate);
                }
                objGraphics.DrawString($"T{"ABCDEFGHIJKLMNOPQRSTUVWXYZ"[iColRow]}", smallFont, blackBrush, XUnit.FromMillimeter(xPt + subGridSizeX / 2 + subGridIncrementX),
                                        XUnit.FromMillimeter(iColRow) + 4, XStringFormats.TopCenter);
                
                if (iColRow % 2 == 1) 
                {
                    // Mirrors the top marker by measuring the y values back from size.Height.
                    objGraphics.DrawPolygon(XBrushes.LightGray, new Point[]
                                         {
                                        new Point(XUnit.FromMillimeter(xPt + subGridIncrementX), (size.Height)),
                                        new Point(XUnit.FromMillimeter(xPt + subGridSizeX + subGridIncrementX), (size.Height)),
                                        new Point(XUnit.FromMillimeter(xPt + subGridSizeX + subGridIncrementX), (size.Height) - XUnit.FromMillimeter(iColRow + 7)),
                                        new Point(XUnit.FromMillimeter(xPt + subGridIncrementX), (size.Height) - XUnit.FromMillimeter(iColRow + 6))
                                         }, XFillMode.Alternate);
                }
                objGraphics.DrawString($"B{"ABCDEFGHIJKLMNOPQRSTUVWXYZ"[iColRow]}", smallFont, blackBrush, XUnit.FromMillimeter(xPt + subGridSizeX / 2 + subGridIncrementX),
                                        (size.Height) - XUnit.FromMillimeter(iColRow) - 4, XStringFormats.BottomCenter);
            }

            // Tick n on the left edge sits at 30 + n·(page mm − 60)/200 mm and is n/10 mm long. On
            // a 297 mm page, tick 1 is 0.1 mm long at 31.185 mm, and tick 200 is 20 mm long at 267
            // mm, which is 30 mm from the bottom.
            for (var iRow = 1; iRow <= 200; iRow++)
            {
                    var yPt = (iRow * (XUnit.FromPoint(size.Height).Millimeter - 60) / 200) + 30;
                    objGraphics.DrawLine(blackPen, 0,
                        XUnit.FromMillimeter(yPt),
                            XUnit.FromMillimeter(iRow / 10.0),
                            XUnit.FromMillimeter(yPt));
            }
            for (var iRow = 1; iRow <= 200; iRow++)
            {
                var yPt = (iRow * (XUnit.FromPoint(size.Height).Millimeter - 60) / 200) + 30;
                // Right-edge ticks start at the page width minus the tick length and run out to
                // the edge.
                var xPt = XUnit.FromPoint(size.Width).Millimeter - iRow / 10.0;
                objGraphics.DrawLine(blackPen,
                            XUnit.FromMillimeter(xPt), XUnit.FromMillimeter(yPt),
                            XUnit.FromPoint(size.Width), XUnit.FromMillimeter(yPt));
            }
            // Top-edge ticks follow the same spacing along the width and hang down from y = 0.
            for (var iCol = 1; iCol <= 200; iCol++)
            {
                var xPt = (iCol * (XUnit.FromPoint(size.Width).Millimeter - 60) / 200) + 30;
                objGraphics.DrawLine(blackPen,
                            XUnit.FromMillimeter(xPt), 0,
                            XUnit.FromMillimeter(xPt), XUnit.FromMillimeter(iCol / 10.0));
            }
            for (var iCol = 1; iCol <= 200; iCol++)
            {
                var xPt = (iCol * (XUnit.FromPoint(size.Width).Millimeter - 60) / 200) + 30;
                // Bottom-edge ticks start at the page height minus the tick length and run down to
                // the edge.
                var yPt = XUnit.FromPoint(size.Height).Millimeter - iCol / 10.0;

                objGraphics.DrawLine(blackPen, XUnit.FromMillimeter(xPt), XUnit.FromMillimeter(yPt),
                            XUnit.FromMillimeter(xPt), XUnit.FromPoint(size.Height));
            }

            // The banner is loaded through a relative pack URI from the application's resources,
            // not from disk.
            System.Windows.Resources.StreamResourceInfo ssri = System.Windows.Application.GetResourceStream(new Uri("/Tape Label Studio;component/Images/BannerLight.png", UriKind.Relative));
            XImage objImage = null;
            if (ssri != null)
            {   // Convert the streamresourceinfo to an XImage for printing.
                objImage = XImage.FromStream(ssri.Stream);
            }
            // The banner and the page size caption are drawn only when the image loaded. The
            // caption is placed 100 points below the image's top.
            if (objImage != null)
            {
                objGraphics.DrawImage(objImage, size.Width / 2 - objImage.PointWidth / 2, size.Height / 2 - objImage.PixelHeight * 2);
                objGraphics.DrawString($"{pageSize}: {PointToMm(size.Width)}mm x {PointToMm(size.Height)}mm", largeFont, blackBrush, size.Width / 2,
                    size.Height / 2 - objImage.PixelHeight * 2 + 100, XStringFormats.Center);
            }
            if (!string.IsNullOrEmpty(printerName))
            {
                // The printer name is centred on the page, with the heading and the name on
                // separate lines. Nothing is drawn when the name is null or empty.
                objGraphics.DrawString("Calibration page for printer:" + Environment.NewLine + printerName, mediumFont, XBrushes.Black, size.Width / 2, size.Height / 2, XStringFormats.Center);
            }
        }
    }
}
