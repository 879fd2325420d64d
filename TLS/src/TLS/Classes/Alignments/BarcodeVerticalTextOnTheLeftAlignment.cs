/*
 * Lays out a label with a row of coloured letter boxes along the top and the barcode below them,
 * each box holding one character rotated 90 degrees so it reads top to bottom. Draw first hands
 * the barcode to the DrawBarcode delegate, then sets smoothing, then draws one box per character
 * of LabelDocument.Reversestring(Identifier), and finally an optional media-type box in the slot
 * left of the first character. All template-info annotations are inherited from BaseAlignment,
 * whose virtual defaults use the bottom-barcode helpers.
 */
using System;
using TLS.Classes.Extensions;
using TLS.Classes.Labels;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;
using XBrush = PdfSharp.Drawing.XBrush;
using XRect = PdfSharp.Drawing.XRect;

namespace TLS.Classes.Alignments;

public class BarcodeVerticalTextOnTheLeftAlignment : BaseAlignment
{
    public override Guid UniqueId => Guid.Parse("{7B36B149-D99A-4627-9A2F-5CF855B66385}");
    public override AlignmentFilter Filter => AlignmentFilter.HasBarcode;

    public override void Draw(AlignmentDrawParameters parameters)
    {
        // Without colour style data or an identifier nothing is drawn at all, not even the
        // barcode.
        if (parameters.Label.ColorStyle?.Data == null || string.IsNullOrEmpty(parameters.Label.Identifier))
            return;
        string reversedIdentifier = LabelDocument.Reversestring(parameters.Label.Identifier);

        // The barcode starts LetterBoxHeight below the label's top offset and takes the remaining
        // LabelHeight - LetterBoxHeight, leaving the top strip for the boxes.
        parameters.DrawBarcode.Invoke(parameters.Graphics, parameters.Label.BarcodeText, parameters.BarcodeOffsetXmm + parameters.OffsetXmm, parameters.Template.LetterBoxHeight + parameters.OffsetYmm,
            parameters.BarcodeWidthmm, parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight, parameters.Label);
        // Set after the barcode, so only the boxes and their text follow this mode; it is not
        // reset on the shared graphics when Draw returns.
        parameters.Graphics.SmoothingMode = parameters.Label.AdvancedOptions.HasFlag(AdvancedOptions.AntialiasingLabel)
            ? PdfSharp.Drawing.XSmoothingMode.HighQuality
            : PdfSharp.Drawing.XSmoothingMode.HighSpeed;
        for (int index = 0; index < reversedIdentifier.Length; index++)
        {
            Color boxBackgroundColor = parameters.Label.ColorStyle.Data.GetBackgroundColor(reversedIdentifier[index], index);
            Color boxForegroundColor = parameters.Label.ColorStyle.Data.GetForegroundColor(reversedIdentifier[index], index);
            Pen pen = new Pen(parameters.Label.ColorStyle.Data.GetBorderColor(reversedIdentifier[index], index));
            XBrush brush = new PdfSharp.Drawing.XSolidBrush(boxBackgroundColor.ToXColor());
            XBrush characterBrush = new PdfSharp.Drawing.XSolidBrush(boxForegroundColor.ToXColor());
            // Box i sits LetterBoxWidth * (i + 1) right of OffsetBoxX, keeping slot 0 for the
            // media-type box: with OffsetBoxX 2, LetterBoxWidth 5 and OffsetXmm 10, the media box
            // is at 12mm and characters at 17, 22, 27mm.
            var boxRectangle = new XRect(
                PdfSharp.Drawing.XUnit.FromMillimeter(parameters.Template.OffsetBoxX + parameters.Template.LetterBoxWidth * (index + 1) +
                                                      parameters.OffsetXmm),
                parameters.OffsetYxu, parameters.BoxWidthxu, parameters.BoxHeightxu);
            parameters.Graphics.DrawRectangle(brush, boxRectangle);
            parameters.Graphics.DrawRectangle(pen.ToXPen(), boxRectangle);
            var state = parameters.Graphics.Save();
            // The text rectangle starts at the box's right edge with width and height swapped;
            // rotating 90 degrees about that corner maps it back onto the box, so the character is
            // centred in it reading downwards.
            boxRectangle = new XRect(boxRectangle.Left + parameters.BoxWidthxu, 
                                     boxRectangle.Top, 
                                     parameters.BoxHeightxu, 
                                     parameters.BoxWidthxu);
            parameters.Graphics.RotateAtTransform(90, new PdfSharp.Drawing.XPoint(boxRectangle.Left, boxRectangle.Top));
            parameters.Graphics.DrawString(reversedIdentifier[index].ToString(), parameters.LabelFont,
                characterBrush, boxRectangle, PdfSharp.Drawing.XStringFormats.Center);
            // Restoring undoes the rotation so the next box is laid out unrotated.
            parameters.Graphics.Restore(state);
        }

        // The media-type box is drawn only when the template uses media types and the label has
        // non-blank MediaType text.
        if (parameters.Template.UsingMediaType)
            if (!string.IsNullOrWhiteSpace(parameters.Label.MediaType))
            {
                var boxRectangle = new XRect(
                    PdfSharp.Drawing.XUnit.FromMillimeter(parameters.Template.OffsetBoxX + parameters.OffsetXmm),
                    parameters.OffsetYxu, parameters.BoxWidthxu, parameters.BoxHeightxu);
                parameters.Graphics.DrawRectangle(parameters.MediaTypeBackgroundBrush, boxRectangle);
                parameters.Graphics.DrawRectangle(parameters.MediaTypeBorderPen, boxRectangle);
                var state = parameters.Graphics.Save();

                boxRectangle = new XRect(boxRectangle.Left + parameters.BoxWidthxu, 
                                    boxRectangle.Top, 
                                    parameters.BoxHeightxu, 
                                    parameters.BoxWidthxu);
                parameters.Graphics.RotateAtTransform(90, new PdfSharp.Drawing.XPoint(boxRectangle.Left, boxRectangle.Top));
                parameters.Graphics.DrawString(parameters.Label.MediaType ?? "", parameters.MediaTypeFont,
                    parameters.MediaTypeForegroundBrush, boxRectangle, PdfSharp.Drawing.XStringFormats.Center);
                parameters.Graphics.Restore(state);
            }
    }
}
