using System.Collections.Generic;
using System.Windows;
using PdfSharp.Drawing;
using TLS.Classes.BorderStyles;
using TLS.Classes.Extensions;
using TLS.Classes.InfoLabels;
using TLS.Classes.Json;
using TLS.Classes.Labels;
using TLS.Classes.Templates;

namespace TLS.Classes.Alignments
{
  /// <summary>
  /// Holds every input for drawing one label and its template annotations. OffsetX and OffsetY
  /// count label steps; the mm and xu members convert them to millimetres and page units.
  /// </summary>
  public class AlignmentDrawParameters
  {
    public LabelDocument LabelDocument { get; }
    public XGraphics Graphics { get; }
    public ColoredLabel Label { get; }
    public XFont Font { get; }
    public XMatrix Matrix { get; }
    public List<ColoredLabel> Labels { get; }
    public List<ColorStyleContainer> ColorContainer { get; }
    public BorderStyle BorderStyle { get; }
    public XPoint[,] LabelCoordinates { get; }
    public string Letters { get; }
    public System.Drawing.Color BackgroundColor { get; }
    public System.Drawing.Color BarcodeToColor { get; }
    public System.Drawing.Color TextboxToColor { get; }
    public bool StretchBarcode { get; }
    public bool UseChecksum { get; }
    public bool AntialiasingLabel { get; }
    public bool AntialiasingBarcode { get; }
    public double ZoomFactor { get; }
    public Thickness Padding { get; }
    public Size Spacing { get; }
    public Template Template { get; }
    public List<IInfoLabelElement> Elements { get; }
    public int Rows { get; }
    public int Columns { get; }
    public int Labelcount { get; }
    public int OffsetX { get; }
    public int OffsetY { get; }

    /// <summary>
    /// Width and Height read Label.RenderedAt, so Label must not be null when they are read.
    /// </summary>
    public double Width { get => Label.RenderedAt.Width; }
    public double Height { get => Label.RenderedAt.Height; }

    /// <summary>
    /// The label's left edge on the page: the template's and the printer's left offsets plus one
    /// OffsetNextColumn per step. For example 15 + 0 + 2 * 67 = 149 mm; a label drawn alone
    /// (IsOnPage false) sits at 0.
    /// </summary>
    public double OffsetXmm { get => IsOnPage ? Template.OverallOffsetX + LabelDocument.PrinterMarginLeft + Template.OffsetNextColumn * OffsetX : 0; }
    public double OffsetXxu { get => XUnit.FromMillimeter(OffsetXmm); }

    /// <summary>
    /// The vertical position follows the same rule with the top offsets and OffsetNextRow.
    /// </summary>
    public double OffsetYmm { get => IsOnPage ? Template.OverallOffsetY + LabelDocument.PrinterMarginTop + Template.OffsetNextRow * OffsetY : 0; }
    public double OffsetYxu { get => XUnit.FromMillimeter(OffsetYmm); }

    public double BoxOffsetXxu { get => XUnit.FromMillimeter(Template.OffsetBoxX); }
    public double BoxWidthxu { get => XUnit.FromMillimeter(Template.LetterBoxWidth); }

    public double BarcodeHeightxu { get => XUnit.FromMillimeter(Template.BarcodeHeight); }
    /// <summary>
    /// Converted from LetterBoxHeight.
    /// </summary>
    public double BoxOffsetYxu { get => XUnit.FromMillimeter(Template.LetterBoxHeight); }

    /// <summary>
    /// Set from the template; the draw functions treat it as the textbox height in page
    /// units.
    /// </summary>
    public double BoxHeightxu { get; set; }

    /// <summary>
    /// False for a label drawn alone at the origin of a label-sized surface.
    /// </summary>
    public bool IsOnPage { get; set; } = true;

    /// <summary>
    /// Zero-based place of the label on its page.
    /// </summary>
    public int LabelIndex { get; set; }

    public double BarcodeOffsetXmm { get => Template.BarcodeOffsetX; }
    public double BarcodeWidthmm { get => Template.BarcodeWidth; }

    /// <summary>
    /// The template's identifier font; it converts to an XFont where one is drawn with, and its
    /// Name and Size seed the layouts that size the text themselves.
    /// </summary>
    public LabelFont LabelFont { get => Template.LabelFont; }
    public XFont MediaTypeFont { get => _mediaTypeFont ??= Template.MediaTypeFont.ToXFont(); }
    public XFont CustomTextFont { get => _customTextFont ??= Template.CustomTextFont.ToXFont(); }
    private XFont? _mediaTypeFont, _customTextFont;

    /// <summary>
    /// The media-type box takes the colour style's media-type colours, white on black by default.
    /// </summary>
    public XBrush MediaTypeBackgroundBrush { get => new XSolidBrush((Label.ColorStyle?.Data?.MediaTypeColors?.BackgroundColor ?? System.Drawing.Color.White).ToXColor()); }
    public XBrush MediaTypeForegroundBrush { get => new XSolidBrush((Label.ColorStyle?.Data?.MediaTypeColors?.ForegroundColor ?? System.Drawing.Color.Black).ToXColor()); }
    public XPen MediaTypeBorderPen { get => new XPen((Label.ColorStyle?.Data?.MediaTypeColors?.BorderColor ?? System.Drawing.Color.Black).ToXColor()); }

    /// <summary>
    /// Draws the barcode: graphics, text, left, top, width and height in mm, and the label whose
    /// colour and options apply.
    /// </summary>
    public Action<XGraphics, string, double, double, double, double, ColoredLabel> DrawBarcode { get; set; } = (_, _, _, _, _, _, _) => { };

    public AlignmentDrawParameters(LabelDocument labelDocument, XGraphics graphics, ColoredLabel label, XFont font, XMatrix matrix, List<ColoredLabel> labels, List<ColorStyleContainer> colorContainer, BorderStyle borderStyle, XPoint[,] labelCoordinates, string letters, System.Drawing.Color backgroundColor, System.Drawing.Color barcodeToColor, System.Drawing.Color textboxToColor, bool stretchBarcode, bool useChecksum, bool antialiasingLabel, bool antialiasingBarcode, double zoomFactor, Thickness padding, Size spacing, Template template, List<IInfoLabelElement> elements, int rows, int columns, int labelcount, int offsetX, int offsetY, double boxHeightxu)
    {
      this.LabelDocument = labelDocument;
      this.Graphics = graphics;
      this.Label = label;
      this.Font = font;
      this.Matrix = matrix;
      this.Labels = labels;
      this.ColorContainer = colorContainer;
      this.BorderStyle = borderStyle;
      this.LabelCoordinates = labelCoordinates;
      this.Letters = letters;
      this.BackgroundColor = backgroundColor;
      this.BarcodeToColor = barcodeToColor;
      this.TextboxToColor = textboxToColor;
      this.StretchBarcode = stretchBarcode;
      this.UseChecksum = useChecksum;
      this.AntialiasingLabel = antialiasingLabel;
      this.AntialiasingBarcode = antialiasingBarcode;
      this.ZoomFactor = zoomFactor;
      this.Padding = padding;
      this.Spacing = spacing;
      this.Template = template;
      this.Elements = elements;
      this.Rows = rows;
      this.Columns = columns;
      this.Labelcount = labelcount;
      this.OffsetX = offsetX;
      this.OffsetY = offsetY;
      this.BoxHeightxu = boxHeightxu;
    }
  }
}
