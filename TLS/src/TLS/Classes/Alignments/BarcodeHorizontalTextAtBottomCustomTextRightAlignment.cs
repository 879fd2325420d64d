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

    /// <summary>
    /// The GUID is the persisted key for this layout, so changing it breaks stored references to
    /// it.
    /// </summary>
    public override Guid UniqueId => Guid.Parse("{70922CDE-6302-471D-A3DF-F482775F756C}");
    public override AlignmentFilter Filter => AlignmentFilter.HasBarcode | AlignmentFilter.HasCustomText;

    #endregion

    public override void Draw(AlignmentDrawParameters parameters)
    {
        // Without a colour style or an identifier the whole label, barcode included, is skipped.
        if ( parameters.Label.ColorStyle?.Data is null || string.IsNullOrEmpty(parameters.Label.Identifier) ) return;

        XSize size1 = parameters.Graphics.MeasureString(parameters.Label.Identifier, parameters.LabelFont);
        XSize size2 = parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType)
                          ? parameters.Graphics.MeasureString(parameters.Label.MediaType, parameters.MediaTypeFont)
                          : new XSize(0, 0);
        // Baseline sits one identifier-line height below the top of the letter box, less one
        // point, on the bottom strip.
        double y = parameters.OffsetYxu
                 + XUnit.FromMillimeter(parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight)
                 + size1.Height - 1;

        XUnit identifierX    = XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm);
        // Media type follows the identifier with a 1pt gap. Identifier and media type start at the
        // barcode's left edge.
        XUnit mediaTypeX     = ( XUnit ) ( identifierX + size1.Width + 1 );
        XUnit offsetX        = XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm + parameters.BarcodeWidthmm);
        // Custom text starts 5pt past the identifier and media type. Example: left 10pt, widths 40
        // and 10 give 65pt; it is right-aligned up to the barcode's right edge.
        XUnit customTextLeft = ( XUnit ) ( identifierX + size1.Width + size2.Width + 5 );

        XSolidBrush brush1 = new XSolidBrush(parameters.Label.ColorStyle!.Data.GetDefaultForegroundColor().ToXColor());
        XRect       layoutRectangle = new XRect(identifierX, y, size1.Width, 0.0);

        parameters.Graphics.DrawString(parameters.Label.Identifier, parameters.LabelFont, brush1, layoutRectangle, XStringFormats.BaseLineLeft);

        if ( parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType) )
        {
            layoutRectangle = new XRect(mediaTypeX, y, size2.Width, 0.0);

            parameters.Graphics.DrawString(parameters.Label.MediaType, parameters.MediaTypeFont, brush1, layoutRectangle, XStringFormats.BaseLineLeft);
        }

        layoutRectangle = new XRect(customTextLeft, y - size1.Height + 1, (double) offsetX - customTextLeft, size1.Height);

        parameters.Label.CustomText?.Draw(parameters, layoutRectangle, brush1, XStringFormats.BottomRight);

        parameters.DrawBarcode(parameters.Graphics, parameters.Label.BarcodeText
                             , parameters.BarcodeOffsetXmm + parameters.OffsetXmm
                             , parameters.OffsetYmm
                             , parameters.BarcodeWidthmm
                             , parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight
                             , parameters.Label
                              );
    }
}
