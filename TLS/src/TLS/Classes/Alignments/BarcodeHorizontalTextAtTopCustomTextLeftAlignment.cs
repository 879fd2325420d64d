/*
 * Draws the layout with the text row at the top of the label and the barcode below it. The
 * identifier and optional media type are right-aligned against the barcode's right edge. The
 * custom text shares their baseline and starts at the barcode's left edge. The barcode's top is
 * pushed down by the letter-box height so that it starts under the text row.
 */
using System;
using PdfSharp.Drawing;
using TLS.Classes.Extensions;

namespace TLS.Classes.Alignments;

/*
 * Barcode below the text.  Text is at the top of the label, custom text printed on the baseline at the left.
 */

public class BarcodeHorizontalTextAtTopCustomTextLeftAlignment : BaseAlignment, IAlignment
{
    #region Properties, Indexers

    public override Guid UniqueId => Guid.Parse("{45617D01-B6DF-4DA1-B9AB-D7909B15329C}");
    public override AlignmentFilter Filter => AlignmentFilter.HasBarcode | AlignmentFilter.HasCustomText;

    #endregion

    public override void Draw(AlignmentDrawParameters parameters)
    {
        // If the colour style data or the identifier is missing, nothing is drawn, and the
        // ColorStyle! dereference below is only safe because of this check.
        if ( parameters.Label.ColorStyle?.Data is null || string.IsNullOrEmpty(parameters.Label.Identifier) ) return;

        XSize identifierSize = parameters.Graphics.MeasureString(parameters.Label.Identifier, parameters.LabelFont);
        XSize mediaTypeSize = parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType)
                          ? parameters.Graphics.MeasureString(parameters.Label.MediaType, parameters.MediaTypeFont)
                          : new XSize(0, 0);
        // The baseline is one identifier height, minus 1 point, below the label's top offset, so
        // the text occupies the top row.
        double y = parameters.OffsetYxu + identifierSize.Height - 1;

        XUnit offsetX      = XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm);
        // This uses the same right-edge packing as the bottom variants: the identifier ends 1pt
        // before the media type, and the media type ends 3pt before the barcode's right edge.
        XUnit identifierX  = ( XUnit ) ( XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm + parameters.BarcodeWidthmm) - identifierSize.Width - mediaTypeSize.Width
                                       - 4 );
        XUnit mediaTypeX   = ( XUnit ) ( XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm + parameters.BarcodeWidthmm) - mediaTypeSize.Width - 3 );
        XSolidBrush textBrush = new XSolidBrush(parameters.Label.ColorStyle!.Data.GetDefaultForegroundColor().ToXColor());
        XRect       layoutRectangle = new XRect(identifierX, y, identifierSize.Width, 0.0);
        
        parameters.Graphics.DrawString(parameters.Label.Identifier, parameters.LabelFont, textBrush, layoutRectangle, XStringFormats.BaseLineLeft);

        if ( parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType) )
        {
            layoutRectangle = new XRect(mediaTypeX, y, mediaTypeSize.Width, 0.0);

            parameters.Graphics.DrawString(parameters.Label.MediaType, parameters.MediaTypeFont, textBrush, layoutRectangle, XStringFormats.BaseLineLeft);
        }

        // A zero-height box with BaseLineLeft puts the custom text on the identifier's baseline,
        // starting at the barcode's left edge.
        XRect customTextRectangle = new XRect(offsetX, y, (double) identifierX - offsetX, 0.0);
        
        parameters.Label.CustomText?.Draw(parameters, customTextRectangle, textBrush, XStringFormats.BaseLineLeft);

        // The barcode's top sits LetterBoxHeight below OffsetYmm, and its height is LabelHeight -
        // LetterBoxHeight, so it fills the rest of the label under the text row.
        parameters.DrawBarcode(parameters.Graphics, parameters.Label.BarcodeText
                             , parameters.BarcodeOffsetXmm + parameters.OffsetXmm
                             , parameters.Template.LetterBoxHeight + parameters.OffsetYmm
                             , parameters.BarcodeWidthmm
                             , parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight
                             , parameters.Label
                              );
    }
}
