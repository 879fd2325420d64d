/*
 * Lays out a label with the barcode at the top and a row of coloured letter boxes along the bottom
 * edge. Draw passes the barcode to the DrawBarcode delegate, sets smoothing, draws one box per
 * character of LabelDocument.Reversestring(Identifier) with the character rotated 90 degrees, then
 * the media-type box in the first slot. Because the barcode sits at the top, the four textbox and
 * barcode-height annotations are redirected to the ForBarcodeAtTop helpers instead of
 * BaseAlignment's bottom-barcode defaults.
 */
using System;
using TLS.Classes.Extensions;
using TLS.Classes.Labels;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;
using XBrush = PdfSharp.Drawing.XBrush;
using XRect = PdfSharp.Drawing.XRect;

namespace TLS.Classes.Alignments;

public class BarcodeVerticalTextOnTheRightAlignment : BaseAlignment
{
    public override Guid UniqueId => Guid.Parse("{37A14E32-9800-49C6-9D90-5B247FD64351}");
    public override AlignmentFilter Filter => AlignmentFilter.HasBarcode;

    public override void Draw(AlignmentDrawParameters parameters)
    {
        // Missing colour style data or an empty identifier skips the whole label, barcode
        // included.
        if (parameters.Label.ColorStyle?.Data == null || string.IsNullOrEmpty(parameters.Label.Identifier))
            return;
        string reversedIdentifier = LabelDocument.Reversestring(parameters.Label.Identifier);

        // The barcode begins at the top offset with height LabelHeight - LetterBoxHeight, leaving
        // the bottom strip for the boxes.
        parameters.DrawBarcode.Invoke(parameters.Graphics, parameters.Label.BarcodeText, parameters.BarcodeOffsetXmm + parameters.OffsetXmm, parameters.OffsetYmm,
            parameters.BarcodeWidthmm, parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight, parameters.Label);
        parameters.Graphics.SmoothingMode = parameters.Label.AdvancedOptions.HasFlag(AdvancedOptions.AntialiasingLabel)
            ? PdfSharp.Drawing.XSmoothingMode.HighQuality
            : PdfSharp.Drawing.XSmoothingMode.HighSpeed;
        for (int index = 0; index < reversedIdentifier.Length; index++)
        {
            Color boxBackgroundColor = parameters.Label.ColorStyle.Data.GetBackgroundColor(reversedIdentifier[index], index);
            Color boxForegroundColor = parameters.Label.ColorStyle.Data.GetForegroundColor(reversedIdentifier[index], index);
            Color borderColor = parameters.Label.ColorStyle.Data.GetBorderColor(reversedIdentifier[index], index);
            XBrush brush = new PdfSharp.Drawing.XSolidBrush(boxBackgroundColor.ToXColor());
            XBrush characterBrush = new PdfSharp.Drawing.XSolidBrush(boxForegroundColor.ToXColor());
            // Boxes share one y, LabelHeight - LetterBoxHeight + OffsetYmm in millimetres: a 30mm
            // label with 8mm boxes and OffsetYmm 5 puts them at 27mm. x advances by LetterBoxWidth
            // from slot 1, slot 0 being the media-type box.
            var boxRectangle = new XRect(
                PdfSharp.Drawing.XUnit.FromMillimeter(parameters.Template.OffsetBoxX + parameters.Template.LetterBoxWidth * (index + 1) +
                                                      parameters.OffsetXmm),
                PdfSharp.Drawing.XUnit.FromMillimeter(parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight + parameters.OffsetYmm),
                parameters.BoxWidthxu, parameters.BoxHeightxu);
            parameters.Graphics.DrawRectangle(brush, boxRectangle);
            // The border pen is built per box from the colour style and disposed straight after
            // use.
            using (var borderPen = new Pen(borderColor))
            {
                parameters.Graphics.DrawRectangle(borderPen.ToXPen(), boxRectangle);
            }
            var state = parameters.Graphics.Save();

            // Swapping width and height and anchoring at the box's right edge makes the 90-degree
            // rotation land the text rectangle exactly on the box.
            boxRectangle = new XRect(boxRectangle.Left + parameters.BoxWidthxu, 
                boxRectangle.Top, 
                parameters.BoxHeightxu, 
                parameters.BoxWidthxu);
            parameters.Graphics.RotateAtTransform(90, new PdfSharp.Drawing.XPoint(boxRectangle.Left, boxRectangle.Top));
            parameters.Graphics.DrawString(reversedIdentifier[index].ToString(), parameters.LabelFont,
                characterBrush, boxRectangle, PdfSharp.Drawing.XStringFormats.Center);
            // Restore drops the rotation before the next box is placed.
            parameters.Graphics.Restore(state);
        }

        // Unlike the left-text variant, the media-type box is drawn whenever the template uses
        // media types, even when MediaType is blank; null is replaced with an empty string.
        if (parameters.Template.UsingMediaType)
        {
            var boxRectangle = new XRect(
                PdfSharp.Drawing.XUnit.FromMillimeter(parameters.Template.OffsetBoxX + parameters.OffsetXmm),
                PdfSharp.Drawing.XUnit.FromMillimeter(parameters.Template.LabelHeight -
                                                      parameters.Template.LetterBoxHeight +
                                                      parameters.OffsetYmm),
                parameters.BoxWidthxu, parameters.BoxHeightxu);
            parameters.Graphics.DrawRectangle(parameters.MediaTypeBackgroundBrush, boxRectangle);
            parameters.Graphics.DrawRectangle(parameters.MediaTypeBorderPen, boxRectangle);
            var state = parameters.Graphics.Save();

            boxRectangle = new XRect(boxRectangle.Left + parameters.BoxWidthxu,
                boxRectangle.Top,
                parameters.BoxHeightxu,
                parameters.BoxWidthxu);
            parameters.Graphics.RotateAtTransform(90, new PdfSharp.Drawing.XPoint(boxRectangle.Left, boxRectangle.Top));
            parameters.Graphics.DrawString(parameters.Label.MediaType ?? "", parameters.MediaTypeFont,
                parameters.MediaTypeForegroundBrush, boxRectangle,
                PdfSharp.Drawing.XStringFormats.Center);
            parameters.Graphics.Restore(state);
        }
    }

    /// <summary>
    /// Top-barcode helpers replace BaseAlignment's bottom-barcode defaults for this and the next
    /// three annotations.
    /// </summary>
    public override void DrawTemplateInfoBarcodeHeight(AlignmentDrawParameters parameters)
    {
        TemplateInfoDrawFunctions.DrawTemplateInfoBarcodeHeightForBarcodeAtTop(parameters);
    }

    public override void DrawTemplateInfoTextboxHeight(AlignmentDrawParameters parameters)
    {
        TemplateInfoDrawFunctions.DrawTemplateInfoTextboxHeightForBarcodeAtTop(parameters);
    }

    public override void DrawTemplateInfoTextboxWidth(AlignmentDrawParameters parameters)
    {
        TemplateInfoDrawFunctions.DrawTemplateInfoTextboxWidthForBarcodeAtTop(parameters);
    }

    public override void DrawTemplateInfoTextboxOffset(AlignmentDrawParameters parameters)
    {
        TemplateInfoDrawFunctions.DrawTemplateInfoTextboxOffsetForBarcodeAtTop(parameters);
    }
}
