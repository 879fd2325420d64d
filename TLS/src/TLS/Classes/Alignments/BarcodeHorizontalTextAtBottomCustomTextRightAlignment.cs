/*
 * Draws the mirrored form of the bottom-text layout: the barcode sits above and the text row sits
 * in the bottom letter box. Here the identifier starts at the barcode's left edge, followed by the
 * optional media type. The custom text takes the remaining width up to the barcode's right edge
 * and is right-aligned there. The baseline and the barcode placement are computed the same way as
 * in the left-aligned variant, and the barcode is drawn after the text.
 */
using System;
using PdfSharp.Drawing;
using TLS.Classes.Extensions;

namespace TLS.Classes.Alignments;

/*
 * Barcode above the text.  Text is at the bottom of the label, custom text printed bottom right.
 */

public class BarcodeHorizontalTextAtBottomCustomTextRightAlignment : BaseAlignment, IAlignment
{
    #region Properties, Indexers

    public override Guid UniqueId => Guid.Parse("{2A4A1D85-6247-4383-A3ED-33290BB3E09E}");
    public override AlignmentFilter Filter => AlignmentFilter.HasBarcode | AlignmentFilter.HasCustomText;

    #endregion

    public override void Draw(AlignmentDrawParameters parameters)
    {
        // Without colour style data or an identifier the method returns before drawing anything,
        // which the ColorStyle! dereference further down depends on.
        if ( parameters.Label.ColorStyle?.Data is null || string.IsNullOrEmpty(parameters.Label.Identifier) ) return;

        XSize identifierSize = parameters.Graphics.MeasureString(parameters.Label.Identifier, parameters.LabelFont);
        XSize mediaTypeSize = parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType)
                          ? parameters.Graphics.MeasureString(parameters.Label.MediaType, parameters.MediaTypeFont)
                          : new XSize(0, 0);
        // The baseline lies one identifier height, minus 1 point, below the bottom of the barcode
        // area.
        double y = parameters.OffsetYxu
                 + XUnit.FromMillimeter(parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight)
                 + identifierSize.Height - 1;

        XUnit identifierX    = XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm);
        // The media type starts 1pt after the identifier ends.
        XUnit mediaTypeX     = ( XUnit ) ( identifierX + identifierSize.Width + 1 );
        XUnit barcodeRightX        = XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm + parameters.BarcodeWidthmm);
        // The custom text starts 5pt after the combined widths of the identifier and media type.
        // With the identifier at 20pt and 30pt wide and the media type 10pt wide, the media type
        // ends at 61 and the custom text starts at 65. Without a media type it would start at 55.
        XUnit customTextLeft = ( XUnit ) ( identifierX + identifierSize.Width + mediaTypeSize.Width + 5 );

        XSolidBrush textBrush = new XSolidBrush(parameters.Label.ColorStyle!.Data.GetDefaultForegroundColor().ToXColor());
        // One rectangle variable is reused for the identifier, the media type and the custom text.
        XRect       layoutRectangle = new XRect(identifierX, y, identifierSize.Width, 0.0);

        parameters.Graphics.DrawString(parameters.Label.Identifier, parameters.LabelFont, textBrush, layoutRectangle, XStringFormats.BaseLineLeft);

        if ( parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType) )
        {
            layoutRectangle = new XRect(mediaTypeX, y, mediaTypeSize.Width, 0.0);

            parameters.Graphics.DrawString(parameters.Label.MediaType, parameters.MediaTypeFont, textBrush, layoutRectangle, XStringFormats.BaseLineLeft);
        }

        // The box's bottom lines up with the text row and its right edge with barcodeRightX, so
        // BottomRight keeps the custom text flush with the barcode's right edge.
        layoutRectangle = new XRect(customTextLeft, y - identifierSize.Height + 1, (double) barcodeRightX - customTextLeft, identifierSize.Height);

        parameters.Label.CustomText?.Draw(parameters, layoutRectangle, textBrush, XStringFormats.BottomRight);

        parameters.DrawBarcode(parameters.Graphics, parameters.Label.BarcodeText
                             , parameters.BarcodeOffsetXmm + parameters.OffsetXmm
                             , parameters.OffsetYmm
                             , parameters.BarcodeWidthmm
                             , parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight
                             , parameters.Label
                              );
    }
}
