/*
 * Builds small label documents from a template, colour style and border style written to a fresh
 * temp folder, with two columns and four labels a page. Each document is rendered through
 * CreatePdfDocument or RenderPage. The PDF is saved to memory and read back, and its "rg"
 * fill-colour and "re" rectangle operators are compared with the colours, page counts and bar
 * widths the styles and options should produce.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using PdfSharp.Snippets.Font;
using TapeLabels.Classes.Alignment;
using TapeLabels.Classes.BorderStyle;
using TapeLabels.Classes.ColorStyle;
using TapeLabels.Classes.TLS;
using Xunit;

namespace TapeLabels.Tests
{
    public class TLSLabelDocumentTests
    {
        // Fill colours as the PDF content writes them: lime = position 1, red = letter A, grey = media type.
        const string Lime = "0 1 0", Red = "1 0 0", Grey = "0.784 0.784 0.784";

        /// <summary>
        /// Every call writes its own three files, so tests share no files. All labels of one
        /// document share the same colour and border style instances, so a change made through one
        /// label reaches every label. Identifiers are "AAB00" followed by the index, so the first
        /// label is "AAB000".
        /// </summary>
        static async Task<TLSLabelDocument> Document(int labels, int startPosition)
        {
            // The resolver is set only when none is set yet, which keeps one already installed by
            // another test class.
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "t.xml"), "<?xml version=\"1.0\"?><Settings><Template><Page><OverallOffsetX>10</OverallOffsetX><OverallOffsetY>15</OverallOffsetY>"
                + "<OffsetNextColumn>100</OffsetNextColumn><OffsetNextRow>20</OffsetNextRow><Columns>2</Columns><LabelsPerPage>4</LabelsPerPage><Size>A4</Size></Page>"
                + "<Label><Width>79</Width><Height>17</Height><Length>6</Length><MediaType><HasMediaType>True</HasMediaType></MediaType></Label></Template></Settings>");
            // Colours appear here as ARGB numbers, a name and a hex code. The media type grey
            // 200,200,200 becomes 200/255 = 0.784 per channel in the PDF, which is the Grey
            // constant. Position 1 is lime and the letter A is red.
            File.WriteAllText(Path.Combine(folder, "c.colorstyle"), "<?xml version=\"1.0\"?><Settings><TLSVersion>2</TLSVersion><ColorStyle><Colors>"
                + "<Defaults><ForegroundColor>255,0,0,0</ForegroundColor><BackgroundColor>255,255,255,255</BackgroundColor></Defaults>"
                + "<MediaType><BackgroundColor>255,200,200,200</BackgroundColor></MediaType><Identifier>"
                + "<ByContent><Char_A><BackgroundColor>255,255,0,0</BackgroundColor><ForegroundColor>White</ForegroundColor></Char_A></ByContent>"
                + "<ByPosition><Position_1><BackgroundColor>#00FF00</BackgroundColor></Position_1></ByPosition></Identifier></Colors></ColorStyle></Settings>");
            // Only the top border and the top-left corner are given; their values are what the
            // undo test reads back.
            File.WriteAllText(Path.Combine(folder, "b.borderstyle"), "<?xml version=\"1.0\"?><Settings><BorderStyle><Border><Top><Width>0.5</Width></Top>"
                + "<TopLeftCorner><Size>3</Size><CornerStyle>0</CornerStyle></TopLeftCorner></Border></BorderStyle></Settings>");
            TLSXMLColorStyle colorStyle = await TLSXMLColorStyle.FromFileAsync(Path.Combine(folder, "c.colorstyle"));
            TLSXMLBorderStyle borderStyle = await TLSXMLBorderStyle.FromFileAsync(Path.Combine(folder, "b.borderstyle"));
            return new TLSLabelDocument
            {
                Template = await TLSXMLTemplate.FromFileAsync(Path.Combine(folder, "t.xml")),
                StartPosition = startPosition,
                Labels = Enumerable.Range(0, labels).Select(i => (TLSLabelBase)new TLSBarcodeLabel
                {
                    Identifier = "AAB00" + i, MediaType = "L8", Alignment = TLSAlignmentType.BarcodeHorizontalTextAtTop, ColorStyle = colorStyle, BorderStyle = borderStyle
                }).ToList()
            };
        }

        // The fill colours set on each page of the saved document, in drawing order.
        static List<List<string>> Fills(PdfDocument document)
        {
            var stream = new MemoryStream();
            // The false argument leaves the memory stream open, so PdfReader can read the saved
            // bytes back from it.
            document.Save(stream, false);
            // Operands may be integers or reals, so 0 and 1 come back as CInteger. Each operand is
            // formatted with at most three decimals in the invariant culture, so 0.78431 reads as
            // 0.784 to match the constants.
            return PdfReader.Open(stream, PdfDocumentOpenMode.Import).Pages.Cast<PdfPage>().Select(page => ContentReader.ReadContent(page).OfType<COperator>()
                .Where(op => op.OpCode.Name == "rg")
                .Select(op => string.Join(" ", op.Operands.Select(o => (o is CReal r ? r.Value : ((CInteger)o).Value).ToString("0.###", CultureInfo.InvariantCulture)))).ToList()).ToList();
        }

        [Fact]
        public async Task SkippedPlacesCountTowardsThePages()
        {
            // Four places a page: four labels starting at place 0 fit on one page, while starting
            // at 1 skips one place and pushes the fourth label onto page 2.
            Assert.Equal(1, (await Document(4, 0)).Pages);
            Assert.Equal(2, (await Document(4, 1)).Pages);
        }

        [Fact]
        public async Task PdfHoldsTheLabelsOnTheirPagesOrOnlyTheFirstPage()
        {
            // The trial's five labels from the first place; a page holds four.
            TLSLabelDocument document = await Document(5, 0);
            // Five labels at four a page give two pages.
            List<List<string>> pages = Fills(document.CreatePdfDocument("c", "a", "t", "s", false, -1));
            // One grey media type box per label.
            Assert.Equal(new[] { 4, 1 }, pages.Select(fills => fills.Count(fill => fill == Grey)));
            // Passing true and 1 instead of false and -1 limits the output to a single page.
            Assert.Single(Fills(document.CreatePdfDocument("c", "a", "t", "s", true, 1)));
            // A page size whose name holds an x is that size, not width x height.
            document.Template.PageSizeString = "Executive";
            // "Executive" contains an x, so reading it as width x height would give a wrong size.
            // The page width must match PDFsharp's Executive width within one point.
            Assert.Equal(PdfSharp.PageSizeConverter.ToSize(PdfSharp.PageSize.Executive).Width, document.CreatePdfDocument("c", "a", "t", "s", true, 1).Pages[0].Width.Point, 1);
        }

        [Fact]
        public async Task LetterColoursFollowPositionBeforeContent()
        {
            TLSLabelDocument document = await Document(1, 0);
            List<string> fills = Fills(document.CreatePdfDocument("c", "a", "t", "s", false, -1))[0];
            // "AAB000": the first A takes the colour of position 1, the second the colour of A.
            Assert.Equal(new[] { Lime, Red }, fills.Where(fill => fill == Lime || fill == Red));

            // A text colour set by position is read back when the label is drawn.
            ((TLSBarcodeLabel)document.Labels[0]).ColorStyle.SetForegroundColorByPosition(2, System.Drawing.Color.Blue);
            // Text colours are set with the same "rg" fill operator, so the blue text of position
            // 2 shows up among the fills as 0 0 1.
            Assert.Contains("0 0 1", Fills(document.CreatePdfDocument("c", "a", "t", "s", false, -1))[0]);
        }

        [Fact]
        public async Task UndoRevertsTheColoursAndBordersTheLabelsAreDrawnWith()
        {
            TLSLabelDocument document = await Document(1, 0);
            TLSXMLColorStyle colorStyle = document.Labels[0].ColorStyle;
            TLSXMLBorderStyle borderStyle = document.Labels[0].BorderStyle;
            colorStyle.SetBackgroundColorByPosition(1, System.Drawing.Color.Blue);
            colorStyle.DefaultBackgroundColor = System.Drawing.Color.Yellow;
            borderStyle.TopBorder.Width = 2;
            // A single Undo on the colour style must revert both of its changes: the blue at
            // position 1 and the yellow default background (1 1 0). A single Undo on the border
            // style must bring the top width back from 2 to 0.5.
            colorStyle.Undo();
            borderStyle.Undo();
            List<string> fills = Fills(document.CreatePdfDocument("c", "a", "t", "s", false, -1))[0];
            Assert.Contains(Lime, fills);
            Assert.DoesNotContain("0 0 1", fills);
            Assert.DoesNotContain("1 1 0", fills);
            Assert.Equal(0.5, borderStyle.TopBorder.Width);
        }

        [Fact]
        public async Task AdvancedOptionsStretchTheBarcodeAndSetTheSmoothing()
        {
            TLSLabelDocument document = await Document(1, 0);
            // The barcode's width: from the left of its first bar (the first rectangle after the background) to the right of its last.
            double BarcodeWidth(TLSAdvancedOptions options)
            {
                document.Labels[0].AdvancedOptions = options;
                var stream = new MemoryStream();
                document.CreatePdfDocument("c", "a", "t", "s", false, -1).Save(stream, false);
                // "re" operands are x, y, width and height. The first rectangle, the background,
                // is skipped. Bars are taken while they stay under 5 points wide, so the first
                // wider rectangle after them ends the list.
                List<double[]> bars = ContentReader.ReadContent(PdfReader.Open(stream, PdfDocumentOpenMode.Import).Pages[0]).OfType<COperator>().Where(op => op.OpCode.Name == "re")
                    .Select(op => op.Operands.Select(o => o is CReal r ? r.Value : ((CInteger)o).Value).ToArray()).Skip(1).TakeWhile(bar => bar[2] < 5).ToList();
                // Right edge of the last bar minus the left edge of the first: x plus width of the
                // last bar, less x of the first.
                return bars.Last()[0] + bars.Last()[2] - bars[0][0];
            }
            // "AAB000L8" with start and stop takes 160 points; stretched it takes the whole barcode area, 65.45 mm wide.
            Assert.Equal(160, BarcodeWidth(TLSAdvancedOptions.None), 0);
            // 65.45 mm × 72 / 25.4 ≈ 185.5 points, against 160 unstretched.
            Assert.Equal(185.5, BarcodeWidth(TLSAdvancedOptions.StretchBarcode), 0);

            var gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(new PdfDocument().AddPage());
            document.RenderPage(0, gfx);
            // The graphics keep the smoothing mode the last render left. Reusing the same gfx
            // means the second render must switch it to antialiasing itself, not inherit a
            // default.
            Assert.Equal(PdfSharp.Drawing.XSmoothingMode.None, gfx.SmoothingMode);
            document.Labels[0].AdvancedOptions = TLSAdvancedOptions.AntialiasingLabel;
            document.RenderPage(0, gfx);
            Assert.Equal(PdfSharp.Drawing.XSmoothingMode.AntiAlias, gfx.SmoothingMode);
        }
    }
}
