/*
 * Draws one label layout: the barcode fills the upper part, and a text row sits in the letter box
 * at the bottom. The identifier and the optional media type are pushed against the barcode's right
 * edge. The custom text fills the space from the barcode's left edge up to the identifier. The
 * text row is drawn first and the barcode last, and all text positions come from measured string
 * sizes plus the millimetre offsets in the parameters.
 */
using System;
using PdfSharp.Drawing;
using TLS.Classes.Extensions;

namespace TLS.Classes.Alignments;

/*
 * Barcode above the text.  Text is at the bottom of the label, custom text printed bottom left.
 */

public class BarcodeHorizontalTextAtBottomCustomTextLeftAlignment : BaseAlignment, IAlignment
{
    #region Properties, Indexers

    public override Guid UniqueId => Guid.Parse("{986F2728-9089-4AB7-9E8B-28F622C3645D}");
    public override AlignmentFilter Filter => AlignmentFilter.HasBarcode | AlignmentFilter.HasCustomText;

    #endregion

    public override void Draw(AlignmentDrawParameters parameters)
    {
        // Nothing is drawn, not even the barcode, when the label lacks colour style data or an
        // identifier; the later ColorStyle! dereference relies on this guard.
        if ( parameters.Label.ColorStyle?.Data is null || string.IsNullOrEmpty(parameters.Label.Identifier) ) return;

        XSize identifierSize = parameters.Graphics.MeasureString(parameters.Label.Identifier, parameters.LabelFont);
        // The media type's size is zero when it is not shown, so the positions below then depend
        // only on the identifier.
        XSize mediaTypeSize = parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType)
                          ? parameters.Graphics.MeasureString(parameters.Label.MediaType, parameters.MediaTypeFont)
                          : new XSize(0, 0);
        // y is the text baseline: the label's top offset, plus the barcode area height
        // (LabelHeight - LetterBoxHeight), plus one identifier height, minus 1 point.
        double y = parameters.OffsetYxu
                 + XUnit.FromMillimeter(parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight)
                 + identifierSize.Height - 1;

        XUnit offsetX      = XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm);
        // With the barcode's right edge at 100pt, an identifier 30pt wide and a media type 10pt
        // wide, identifierX is 56 and the identifier ends at 86. The media type then starts at 87
        // and ends at 97, leaving a 1pt gap between them and 3pt before the edge.
        XUnit identifierX  = ( XUnit ) ( XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm + parameters.BarcodeWidthmm) - identifierSize.Width - mediaTypeSize.Width
                                       - 4 );
        XUnit mediaTypeX   = ( XUnit ) ( XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm + parameters.BarcodeWidthmm) - mediaTypeSize.Width - 3 );
        XSolidBrush textBrush = new XSolidBrush(parameters.Label.ColorStyle!.Data.GetDefaultForegroundColor().ToXColor());
        // A zero-height rectangle with BaseLineLeft places the text's baseline exactly on y.
        XRect       layoutRectangle1 = new XRect(identifierX, y, identifierSize.Width, 0.0);

        parameters.Graphics.DrawString(parameters.Label.Identifier, parameters.LabelFont, textBrush, layoutRectangle1, XStringFormats.BaseLineLeft);

        if ( parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType) )
        {
            XRect layoutRectangle2 = new XRect(mediaTypeX, y, mediaTypeSize.Width, 0.0);

            parameters.Graphics.DrawString(parameters.Label.MediaType, parameters.MediaTypeFont, textBrush, layoutRectangle2, XStringFormats.BaseLineLeft);
        }

        // Top is y - height + 1, which equals the bottom of the barcode area, so this box covers
        // the letter-box row from the barcode's left edge up to identifierX.
        XRect layoutRectangle = new XRect(offsetX, y - identifierSize.Height + 1, (double) identifierX - offsetX, identifierSize.Height);

        parameters.Label.CustomText?.Draw(parameters, layoutRectangle, textBrush, XStringFormats.BottomLeft);

        // The barcode is placed in millimetres, with its top at OffsetYmm, its height equal to the
        // area above the letter box, and the same left edge and width as the text row.
        parameters.DrawBarcode(parameters.Graphics, parameters.Label.BarcodeText
                             , parameters.BarcodeOffsetXmm + parameters.OffsetXmm
                             , parameters.OffsetYmm
                             , parameters.BarcodeWidthmm
                             , parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight
                             , parameters.Label
                              );
    }
}
