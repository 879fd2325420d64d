using System.Collections.Generic;
using System.Windows;
using PdfSharp.Drawing;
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
    /// One step is LabelWidth plus left and right padding plus SpacingX. For example 60 + 2 + 2 + 3
    /// = 67 mm, so OffsetX 2 gives 134 mm; an OffsetX of 0 gives 0.
    /// </summary>
    public double OffsetXmm { get => Template.LabelWidth * OffsetX + (Template.PaddingLeft * OffsetX) + (Template.PaddingRight * OffsetX) + (Template.SpacingX * OffsetX); }
    public double OffsetXxu { get => XUnit.FromMillimeter(OffsetXmm); }

    /// <summary>
    /// The vertical step follows the same rule with LabelHeight, top and bottom padding, and
    /// SpacingY.
    /// </summary>
    public double OffsetYmm { get => Template.LabelHeight * OffsetY + (Template.PaddingTop * OffsetY) + (Template.PaddingBottom * OffsetY) + (Template.SpacingY * OffsetY); }
    public double OffsetYxu { get => XUnit.FromMillimeter(OffsetYmm); }

    public double BoxOffsetXxu { get => XUnit.FromMillimeter(Template.OffsetBoxX); }
    public double BoxWidthxu { get => XUnit.FromMillimeter(Template.LetterBoxWidth); }

    public double BarcodeHeightxu { get => XUnit.FromMillimeter(Template.BarcodeHeight); }
    /// <summary>
    /// Converted from LetterBoxHeight.
    /// </summary>
    public double BoxOffsetYxu { get => XUnit.FromMillimeter(Template.LetterBoxHeight); }

    /// <summary>
    /// This is the only settable member; the draw functions treat it as the textbox height in page
    /// units.
    /// </summary>
    public double BoxHeightxu { get; set; }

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
