/*
 * Lays out a label as one text row at the top offset with the barcode in the band beneath it. The
 * row holds the label description on the left and the identifier plus optional media type against
 * the barcode's right edge. The x positions come from the barcode's left edge and width minus the
 * measured text widths, while the row's vertical place depends only on OffsetYxu and the
 * identifier's height. The barcode is drawn last, starting LetterBoxHeight below the offset and
 * LabelHeight minus LetterBoxHeight tall.
 */
using System;
using TLS.Classes.Extensions;

namespace TLS.Classes.Alignments
{
    public class BarcodeHorizontalTextAtTopLabelDescriptionLeftAlignment : BaseAlignment
    {
        public override Guid UniqueId { get { return Guid.Parse("{6B064E9D-B8BF-42AD-ADF1-35DA9CD450B4}"); } }
        public override AlignmentFilter Filter { get { return AlignmentFilter.HasBarcode | AlignmentFilter.HasLabelDescription; } }

        public override void Draw(AlignmentDrawParameters parameters)
        {
            // Don't want to proceed if the label doesn't have the data set or the label itself is empty
            if (parameters.Label.ColorStyle?.Data is null || string.IsNullOrEmpty(parameters.Label.Identifier))
            {
                // Nothing is drawn, not even the barcode, because the barcode call comes last.
                return;
            }

            // Get the full dimensions of the full label identifier
            PdfSharp.Drawing.XSize labelIdentifierDimensions = parameters.Graphics.MeasureString(parameters.Label.Identifier, parameters.LabelFont);
            // Zero size without an active, non-blank media type, so the identifier then ends 4
            // units short of the barcode's right edge.
            PdfSharp.Drawing.XSize mediaTypeDimensions = parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType) ? parameters.Graphics.MeasureString(parameters.Label.MediaType, parameters.MediaTypeFont) : new PdfSharp.Drawing.XSize(0, 0);

            // Define the baseline
            double labelHeightBaseLine = parameters.OffsetYxu + labelIdentifierDimensions.Height - 1;

            // Calculate the label description box
            PdfSharp.Drawing.XUnit labelDescriptionBoxLeftX = PdfSharp.Drawing.XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm);
            // Also the identifier's x. With a barcode right edge of 200, an identifier width of 50
            // and a media width of 10, it is 136, and the identifier spans 136 to 186.
            PdfSharp.Drawing.XUnit labelDescriptionBoxRightX = (PdfSharp.Drawing.XUnit)(PdfSharp.Drawing.XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm + parameters.BarcodeWidthmm) - labelIdentifierDimensions.Width - mediaTypeDimensions.Width - 4);

            // Ends 3 units short of the right edge; with the numbers above it starts at 187, 1
            // unit after the identifier.
            PdfSharp.Drawing.XUnit mediaTypeX = (PdfSharp.Drawing.XUnit)(PdfSharp.Drawing.XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm + parameters.BarcodeWidthmm) - mediaTypeDimensions.Width - 3);

            // Write the label identifier to the right of the label description box
            PdfSharp.Drawing.XSolidBrush textBrush = new PdfSharp.Drawing.XSolidBrush(parameters.Label.ColorStyle.Data.GetDefaultForegroundColor().ToXColor());
            // Zero height since BaseLineLeft anchors the text baseline at y, here one identifier
            // height minus 1 below the top offset.
            PdfSharp.Drawing.XRect labelIdentifierBox = new PdfSharp.Drawing.XRect(labelDescriptionBoxRightX, labelHeightBaseLine, labelIdentifierDimensions.Width, 0);
            parameters.Graphics.DrawString(parameters.Label.Identifier, parameters.LabelFont, textBrush, labelIdentifierBox, PdfSharp.Drawing.XStringFormats.BaseLineLeft);

            // If a media type exists then write that too
            if (parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType))
            {
                // Reuses the identifier's baseline, so the two strings line up despite their
                // separate fonts.
                labelIdentifierBox = new PdfSharp.Drawing.XRect(mediaTypeX, labelHeightBaseLine, mediaTypeDimensions.Width, 0);
                parameters.Graphics.DrawString(parameters.Label.MediaType, parameters.MediaTypeFont, textBrush, labelIdentifierBox, PdfSharp.Drawing.XStringFormats.BaseLineLeft);
            }

            // Define the label description box
            PdfSharp.Drawing.XRect labelDescriptionBox = new PdfSharp.Drawing.XRect(labelDescriptionBoxLeftX, labelHeightBaseLine - labelIdentifierDimensions.Height + 1, labelDescriptionBoxRightX - labelDescriptionBoxLeftX, labelIdentifierDimensions.Height);
            // Its top works out to OffsetYxu, so the description shares the identifier's row.
            // BottomLeft keeps it against the barcode's left edge.
            parameters.Label.LabelDescription?.Data?.Draw(parameters, labelDescriptionBox, textBrush, PdfSharp.Drawing.XStringFormats.BottomLeft);

            // Barcode will be either at the top or bottom
            parameters.DrawBarcode(parameters.Graphics, parameters.Label.BarcodeText, parameters.BarcodeOffsetXmm + parameters.OffsetXmm, parameters.Template.LetterBoxHeight + parameters.OffsetYmm, parameters.BarcodeWidthmm, parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight, parameters.Label);
        }

        /// <summary>
        /// Both overrides are empty, so no textbox offset or width info is drawn. Barcode height
        /// and textbox height are not overridden here and keep the base class behavior.
        /// </summary>
        public override void DrawTemplateInfoTextboxOffset(AlignmentDrawParameters parameters)
        {
        }

        public override void DrawTemplateInfoTextboxWidth(AlignmentDrawParameters parameters)
        {
        }
    }
}
