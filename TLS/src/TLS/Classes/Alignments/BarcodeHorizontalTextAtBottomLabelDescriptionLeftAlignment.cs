/*
 * Lays out a label as a barcode across the upper band with one text row beneath it: the label
 * description on the left, then the identifier and the optional media type pushed against the
 * right edge of the barcode width. Draw measures the identifier and media type text first, because
 * every x position in the row comes from those widths and from the barcode's left edge and width.
 * All text uses the color style's default foreground color. The barcode is drawn last with the
 * same horizontal offsets, and of the template-info items only the barcode height marker is drawn.
 */
using System;
using TLS.Classes.Extensions;

namespace TLS.Classes.Alignments
{
    public class BarcodeHorizontalTextAtBottomLabelDescriptionLeftAlignment : BaseAlignment
    {
        public override Guid UniqueId { get { return Guid.Parse("{BE11168F-E1CE-4ED3-85CC-F1729EF7A620}"); } }
        public override AlignmentFilter Filter { get { return AlignmentFilter.HasBarcode | AlignmentFilter.HasLabelDescription; } }

        /// <summary>
        /// The guard also skips the barcode, since DrawBarcode only runs at the end, so a label
        /// without color style data or identifier stays blank.
        /// </summary>
        public override void Draw(AlignmentDrawParameters parameters)
        {
            // Don't want to proceed if the label doesn't have the data set or the label itself is empty
            if (parameters.Label.ColorStyle?.Data is null || string.IsNullOrEmpty(parameters.Label.Identifier))
                return;

            // Get the full dimensions of the full label identifier
            PdfSharp.Drawing.XSize labelIdentifierDimensions = parameters.Graphics.MeasureString(parameters.Label.Identifier, parameters.LabelFont);
            // A zero size when the template does not use media types or the label's media type is
            // blank, so the positions below fall back to the identifier alone.
            PdfSharp.Drawing.XSize mediaTypeDimensions = parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType) ? parameters.Graphics.MeasureString(parameters.Label.MediaType, parameters.MediaTypeFont) : new PdfSharp.Drawing.XSize(0, 0);

            // Define the baseline
            double labelHeightBaseLine = parameters.OffsetYxu + PdfSharp.Drawing.XUnit.FromMillimeter(parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight) + labelIdentifierDimensions.Height - 1;

            // Calculate the label description box
            PdfSharp.Drawing.XUnit labelDescriptionBoxLeftX = PdfSharp.Drawing.XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm);
            // Serves both as the description box's right edge and as the identifier's x. With a
            // barcode right edge of 200, an identifier width of 50 and a media width of 10, it
            // gives 136, so the identifier spans 136 to 186.
            PdfSharp.Drawing.XUnit labelDescriptionBoxRightX = (PdfSharp.Drawing.XUnit)(PdfSharp.Drawing.XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm + parameters.BarcodeWidthmm) - labelIdentifierDimensions.Width - mediaTypeDimensions.Width - 4);

            // The media type ends 3 units short of the barcode's right edge; with the numbers
            // above it starts at 187, leaving a 1 unit gap after the identifier.
            PdfSharp.Drawing.XUnit mediaTypeX = (PdfSharp.Drawing.XUnit)(PdfSharp.Drawing.XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm + parameters.BarcodeWidthmm) - mediaTypeDimensions.Width - 3);

            // Write the label identifier to the right of the label description box
            PdfSharp.Drawing.XSolidBrush textBrush = new PdfSharp.Drawing.XSolidBrush(parameters.Label.ColorStyle.Data.GetDefaultForegroundColor().ToXColor());
            // Zero height because BaseLineLeft puts the text's baseline on the rectangle's y, the
            // baseline computed just below the barcode band.
            PdfSharp.Drawing.XRect labelIdentifierBox = new PdfSharp.Drawing.XRect(labelDescriptionBoxRightX, labelHeightBaseLine, labelIdentifierDimensions.Width, 0);
            parameters.Graphics.DrawString(parameters.Label.Identifier, parameters.LabelFont, textBrush, labelIdentifierBox, PdfSharp.Drawing.XStringFormats.BaseLineLeft);

            // If a media type exists then write that too
            if (parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType))
            {
                // Reuses the identifier's baseline, so the media type shares the line even though
                // it uses its own font.
                labelIdentifierBox = new PdfSharp.Drawing.XRect(mediaTypeX, labelHeightBaseLine, mediaTypeDimensions.Width, 0);
                parameters.Graphics.DrawString(parameters.Label.MediaType, parameters.MediaTypeFont, textBrush, labelIdentifierBox, PdfSharp.Drawing.XStringFormats.BaseLineLeft);
            }

            // Define the label description box
            PdfSharp.Drawing.XRect labelDescriptionBox = new PdfSharp.Drawing.XRect(labelDescriptionBoxLeftX, labelHeightBaseLine - labelIdentifierDimensions.Height + 1, labelDescriptionBoxRightX - labelDescriptionBoxLeftX, labelIdentifierDimensions.Height);
            // The box top, baseline minus text height plus 1, lands exactly on the bottom of the
            // barcode band. A missing description or description data skips only this call.
            parameters.Label.LabelDescription?.Data?.Draw(parameters, labelDescriptionBox, textBrush, PdfSharp.Drawing.XStringFormats.BottomLeft);

            // Barcode will be either at the top or bottom
            parameters.DrawBarcode(parameters.Graphics, parameters.Label.BarcodeText, parameters.BarcodeOffsetXmm + parameters.OffsetXmm, parameters.OffsetYmm, parameters.BarcodeWidthmm, parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight, parameters.Label);
        }

        public override void DrawTemplateInfoBarcodeHeight(AlignmentDrawParameters parameters)
        {
            // Draw places the barcode at OffsetYmm above the text row, which is why the
            // barcode-at-top helper is used.
            TemplateInfoDrawFunctions.DrawTemplateInfoBarcodeHeightForBarcodeAtTop(parameters);
        }

        /// <summary>
        /// This and the next two overrides are empty, so this layout draws nothing for textbox
        /// height, width or offset.
        /// </summary>
        public override void DrawTemplateInfoTextboxHeight(AlignmentDrawParameters parameters)
        {
        }

        public override void DrawTemplateInfoTextboxWidth(AlignmentDrawParameters parameters)
        {
        }

        public override void DrawTemplateInfoTextboxOffset(AlignmentDrawParameters parameters)
        {
        }
    }
}
