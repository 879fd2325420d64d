/*
 * Draws dimension annotations for a label template with PDFsharp. Each Draw function builds a
 * caption from the translated label text, " = ", the template value and "mm". It measures that
 * caption and lays out a rectangle from its size and from the template's millimetre values,
 * converted with XUnit.FromMillimeter. It then draws a capped dimension line along one edge of the
 * rectangle and centres the caption in it. The AtTop and AtBottom pairs differ in their rectangle
 * tops: with the barcode at the top, the annotations move down by the barcode height. All
 * positions come from AlignmentDrawParameters, so its offsets, BoxHeightxu and rendered label
 * bounds must be set first.
 */
using PdfSharp.Drawing;
using System;
using System.Linq;
using TLS.Classes.Labels;
using TLS.Classes.Localization;

namespace TLS.Classes.Alignments
{
  /// <summary>
  /// Static holder for the extension methods and the draw functions; nothing is cached, so every
  /// call measures its caption again.
  /// </summary>
  public static class TemplateInfoDrawFunctions
  {
    /// <summary>
    /// Wraps the raw coordinates in two XPoints and passes them to the overload below, so both
    /// overloads follow the same cap rules.
    /// </summary>
    public static void DrawLineWithCap(this XGraphics g, XPen pen, double x1, double y1, double x2, double y2)
    {
      DrawLineWithCap(g, pen, new XPoint(x1, y1), new XPoint(x2, y2));
    }

    /// <summary>
    /// Draws the line, then a 2-unit tick across each end if the line is horizontal or vertical. A
    /// diagonal line gets no ticks. A zero-length line counts as both, so it gets a small cross at
    /// its point.
    /// </summary>
    public static void DrawLineWithCap(this XGraphics g, XPen pen, XPoint pt1, XPoint pt2)
    {
      g.DrawLine(pen, pt1, pt2);

      // Uses a 0.01 tolerance instead of exact equality, because the coordinates are doubles from
      // millimetre conversions and can differ by rounding.
      var horizontal = Math.Abs(pt1.Y - pt2.Y) < 0.01;
      var vertical = Math.Abs(pt1.X - pt2.X) < 0.01;
      // Half the length of each end tick in drawing units, so each tick is 4 units long.
      int capSize = 2;

      if (horizontal)
      { // draw caps for the ends of the line
        g.DrawLine(pen, new XPoint(pt1.X, pt1.Y - capSize), new XPoint(pt1.X, pt1.Y + capSize)); // left boundary end
        g.DrawLine(pen, new XPoint(pt2.X, pt2.Y - capSize), new XPoint(pt2.X, pt2.Y + capSize)); // right boundary end
      }

      if (vertical)
      { // draw caps for the ends of the line
        g.DrawLine(pen, new XPoint(pt1.X - capSize, pt1.Y), new XPoint(pt1.X + capSize, pt1.Y)); // top boundary end
        g.DrawLine(pen, new XPoint(pt2.X - capSize, pt2.Y), new XPoint(pt2.X + capSize, pt2.Y)); // bottom boundary end
      }
    }

    /// <summary>
    /// Annotates the barcode strip below the textbox. The rectangle starts a third of the way
    /// across the rendered label, its top is BoxHeightxu below the label top, and its height is the
    /// rest of the label. For example, a label 100 tall with BoxHeightxu 30 gives a vertical line
    /// from 30 to 100. This function reads Label.RenderedAt, while the textbox functions use
    /// OffsetXxu and OffsetYxu.
    /// </summary>
    public static void DrawTemplateInfoBarcodeHeightForBarcodeAtBottom(AlignmentDrawParameters parameters)
    {
      // The measured size only sets the rectangle width. The caption drawn below is built from the
      // same expression, and the two must stay the same for the text to fit.
      var textSize = parameters.Graphics.MeasureString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.BarcodeHeightLabel.Text} = {parameters.Template.BarcodeHeight}mm", StaticLabelResources.TemplateInfoDimensionFont);
      var barcodeHeightTextBoxRect = new XRect(parameters.Label.RenderedAt.Left + parameters.Label.RenderedAt.Width / 3d, parameters.Label.RenderedAt.Top + parameters.BoxHeightxu, textSize.Width, parameters.Label.RenderedAt.Height - parameters.BoxHeightxu);
      // The line runs the full height of the rectangle, one unit left of it, just outside the
      // caption.
      parameters.Graphics.DrawLineWithCap(StaticLabelResources.TemplateInfoDimensionPen, barcodeHeightTextBoxRect.Left - 1, barcodeHeightTextBoxRect.Top, barcodeHeightTextBoxRect.Left - 1, barcodeHeightTextBoxRect.Bottom);
      parameters.Graphics.DrawString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.BarcodeHeightLabel.Text} = {parameters.Template.BarcodeHeight}mm", StaticLabelResources.TemplateInfoDimensionFont, StaticLabelResources.TemplateInfoDimensionBrush, barcodeHeightTextBoxRect, XStringFormats.Center);
    }

    /// <summary>
    /// Annotates the textbox height when the textbox is at the top of the label. The x position is
    /// added up in millimetres and converted once: OffsetBoxX 5 + OffsetXmm 149 + LetterBoxWidth 30
    /// / 3 = 164 mm. OffsetXmm already includes the page offset, so OffsetXxu is not added again.
    /// </summary>
    public static void DrawTemplateInfoTextboxHeightForBarcodeAtBottom(AlignmentDrawParameters parameters)
    {
      var textSize = parameters.Graphics.MeasureString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.TextboxHeightLabel.Text} = {parameters.Template.LetterBoxHeight}mm", StaticLabelResources.TemplateInfoDimensionFont);
      var letterBoxHeightRect = new XRect(XUnit.FromMillimeter(parameters.Template.OffsetBoxX + parameters.OffsetXmm + parameters.Template.LetterBoxWidth / 3d), parameters.OffsetYxu, textSize.Width, parameters.BoxHeightxu);
      parameters.Graphics.DrawLineWithCap(StaticLabelResources.TemplateInfoDimensionPen, letterBoxHeightRect.Left - 1, letterBoxHeightRect.Top, letterBoxHeightRect.Left - 1, letterBoxHeightRect.Bottom);
      parameters.Graphics.DrawString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.TextboxHeightLabel.Text} = {parameters.Template.LetterBoxHeight}mm", StaticLabelResources.TemplateInfoDimensionFont, StaticLabelResources.TemplateInfoDimensionBrush, letterBoxHeightRect, XStringFormats.Center);
    }

    /// <summary>
    /// Draws a horizontal line LetterBoxWidth long from the textbox's left edge, halfway down the
    /// textbox. The caption rectangle is only as wide as the text and at least 1.5 × BoxHeightxu
    /// tall. For example, BoxHeightxu 20 with a text height of 8 gives a 30-unit rectangle from 10
    /// to 40, which reaches below the textbox.
    /// </summary>
    public static void DrawTemplateInfoTextboxWidthForBarcodeAtBottom(AlignmentDrawParameters parameters)   // line2
    {
      var textSize = parameters.Graphics.MeasureString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.TextboxWidthLabel.Text} = {parameters.Template.LetterBoxWidth}mm", StaticLabelResources.TemplateInfoDimensionFont);
      var letterBoxWidthRect = new XRect(XUnit.FromMillimeter(parameters.Template.OffsetBoxX + parameters.OffsetXmm), parameters.OffsetYxu + parameters.BoxHeightxu / 2, textSize.Width, Math.Max(parameters.BoxHeightxu + (parameters.BoxHeightxu / 2), textSize.Height));
      parameters.Graphics.DrawLineWithCap(StaticLabelResources.TemplateInfoDimensionPen, letterBoxWidthRect.Left, letterBoxWidthRect.Top, letterBoxWidthRect.Left + XUnit.FromMillimeter(parameters.Template.LetterBoxWidth), letterBoxWidthRect.Top);
      parameters.Graphics.DrawString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.TextboxWidthLabel.Text} = {parameters.Template.LetterBoxWidth}mm", StaticLabelResources.TemplateInfoDimensionFont, StaticLabelResources.TemplateInfoDimensionBrush, letterBoxWidthRect, XStringFormats.Center);
    }

    /// <summary>
    /// Shows the gap between the label's left edge and the textbox. The line runs OffsetBoxX mm
    /// from OffsetXxu, 2 units above the textbox bottom. The caption sits in a text-sized rectangle
    /// that starts at that bottom.
    /// </summary>
    public static void DrawTemplateInfoTextboxOffsetForBarcodeAtBottom(AlignmentDrawParameters parameters)   // line3
    {
      var textSize = parameters.Graphics.MeasureString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.TextboxOffsetLeftLabel.Text} = {parameters.Template.OffsetBoxX}mm", StaticLabelResources.TemplateInfoDimensionFont);
      var offsetBoxRect = new XRect(parameters.OffsetXxu, parameters.OffsetYxu + parameters.BoxHeightxu, textSize.Width, textSize.Height);
      parameters.Graphics.DrawLineWithCap(StaticLabelResources.TemplateInfoDimensionPen, offsetBoxRect.Left, offsetBoxRect.Top - 2, offsetBoxRect.Left + XUnit.FromMillimeter(parameters.Template.OffsetBoxX), offsetBoxRect.Top - 2);
      parameters.Graphics.DrawString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.TextboxOffsetLeftLabel.Text} = {parameters.Template.OffsetBoxX}mm", StaticLabelResources.TemplateInfoDimensionFont, StaticLabelResources.TemplateInfoDimensionBrush, offsetBoxRect, XStringFormats.Center);
    }

    /// <summary>
    /// Barcode-at-top form: the rectangle starts at the rendered label's top instead of below the
    /// textbox, and is still BoxHeightxu shorter than the label.
    /// </summary>
    public static void DrawTemplateInfoBarcodeHeightForBarcodeAtTop(AlignmentDrawParameters parameters)
    {
      var textSize = parameters.Graphics.MeasureString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.BarcodeHeightLabel.Text} = {parameters.Template.BarcodeHeight}mm", StaticLabelResources.TemplateInfoDimensionFont);
      var barcodeHeightTextBoxRect = new XRect(parameters.Label.RenderedAt.Left + parameters.Label.RenderedAt.Width / 3d, parameters.Label.RenderedAt.Top, textSize.Width, parameters.Label.RenderedAt.Height - parameters.BoxHeightxu);
      parameters.Graphics.DrawLineWithCap(StaticLabelResources.TemplateInfoDimensionPen, barcodeHeightTextBoxRect.Left - 1, barcodeHeightTextBoxRect.Top, barcodeHeightTextBoxRect.Left - 1, barcodeHeightTextBoxRect.Bottom);
      parameters.Graphics.DrawString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.BarcodeHeightLabel.Text} = {parameters.Template.BarcodeHeight}mm", StaticLabelResources.TemplateInfoDimensionFont, StaticLabelResources.TemplateInfoDimensionBrush, barcodeHeightTextBoxRect, XStringFormats.Center);
    }

    /// <summary>
    /// The rectangle is moved down by BarcodeHeight mm, converted to units, so it covers the
    /// textbox that lies below the barcode.
    /// </summary>
    public static void DrawTemplateInfoTextboxHeightForBarcodeAtTop(AlignmentDrawParameters parameters)
    {
      var textSize = parameters.Graphics.MeasureString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.TextboxHeightLabel.Text} = {parameters.Template.LetterBoxHeight}mm", StaticLabelResources.TemplateInfoDimensionFont);
      var letterBoxHeightRect = new XRect(XUnit.FromMillimeter(parameters.Template.OffsetBoxX + parameters.OffsetXmm + parameters.Template.LetterBoxWidth / 3d), parameters.OffsetYxu + XUnit.FromMillimeter(parameters.Template.BarcodeHeight), textSize.Width, parameters.BoxHeightxu);
      parameters.Graphics.DrawLineWithCap(StaticLabelResources.TemplateInfoDimensionPen, letterBoxHeightRect.Left - 1, letterBoxHeightRect.Top, letterBoxHeightRect.Left - 1, letterBoxHeightRect.Bottom);
      parameters.Graphics.DrawString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.TextboxHeightLabel.Text} = {parameters.Template.LetterBoxHeight}mm", StaticLabelResources.TemplateInfoDimensionFont, StaticLabelResources.TemplateInfoDimensionBrush, letterBoxHeightRect, XStringFormats.Center);
    }

    /// <summary>
    /// Uses the same line and caption layout as the bottom variant, lowered by the barcode height:
    /// the line sits at OffsetYxu + barcode height + BoxHeightxu / 2.
    /// </summary>
    public static void DrawTemplateInfoTextboxWidthForBarcodeAtTop(AlignmentDrawParameters parameters)   // line2
    {
      var textSize = parameters.Graphics.MeasureString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.TextboxWidthLabel.Text} = {parameters.Template.LetterBoxWidth}mm", StaticLabelResources.TemplateInfoDimensionFont);
      var letterBoxWidthRect = new XRect(XUnit.FromMillimeter(parameters.Template.OffsetBoxX + parameters.OffsetXmm), parameters.OffsetYxu + XUnit.FromMillimeter(parameters.Template.BarcodeHeight) + parameters.BoxHeightxu / 2, textSize.Width, Math.Max(parameters.BoxHeightxu + (parameters.BoxHeightxu / 2), textSize.Height));
      parameters.Graphics.DrawLineWithCap(StaticLabelResources.TemplateInfoDimensionPen, letterBoxWidthRect.Left, letterBoxWidthRect.Top, letterBoxWidthRect.Left + XUnit.FromMillimeter(parameters.Template.LetterBoxWidth), letterBoxWidthRect.Top);
      parameters.Graphics.DrawString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.TextboxWidthLabel.Text} = {parameters.Template.LetterBoxWidth}mm", StaticLabelResources.TemplateInfoDimensionFont, StaticLabelResources.TemplateInfoDimensionBrush, letterBoxWidthRect, XStringFormats.Center);
    }

    /// <summary>
    /// The caption's top is at the textbox bottom, OffsetYxu + barcode height + BoxHeightxu, and
    /// the offset line is 2 units above it.
    /// </summary>
    public static void DrawTemplateInfoTextboxOffsetForBarcodeAtTop(AlignmentDrawParameters parameters)   // line3
    {
      var textSize = parameters.Graphics.MeasureString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.TextboxOffsetLeftLabel.Text} = {parameters.Template.OffsetBoxX}mm", StaticLabelResources.TemplateInfoDimensionFont);
      var offsetBoxRect = new XRect(parameters.OffsetXxu, parameters.OffsetYxu + XUnit.FromMillimeter(parameters.Template.BarcodeHeight) + parameters.BoxHeightxu, textSize.Width, textSize.Height);
      parameters.Graphics.DrawLineWithCap(StaticLabelResources.TemplateInfoDimensionPen, offsetBoxRect.Left, offsetBoxRect.Top - 2, offsetBoxRect.Left + XUnit.FromMillimeter(parameters.Template.OffsetBoxX), offsetBoxRect.Top - 2);
      parameters.Graphics.DrawString($"{Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.TextboxOffsetLeftLabel.Text} = {parameters.Template.OffsetBoxX}mm", StaticLabelResources.TemplateInfoDimensionFont, StaticLabelResources.TemplateInfoDimensionBrush, offsetBoxRect, XStringFormats.Center);
    }
  }
}
