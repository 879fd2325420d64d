using System;
using System.Drawing;
using TLS.Classes.Extensions;
using TLS.Classes.Labels;

namespace TLS.Classes.Alignments
{
    /// <summary>
    /// Layout with the description box and the coloured identifier boxes in a row along the top,
    /// right-aligned to the rendered label, and the barcode below them.
    /// </summary>
    public class BarcodeHorizontalTextAndLabelDescriptionAtTopAlignment : BaseAlignment
    {
        /// <summary>
        /// This value identifies the layout and must stay fixed, since changing it makes this a
        /// different layout.
        /// </summary>
        public override Guid UniqueId { get { return Guid.Parse("{0E937698-46F4-467A-A636-1A5C4C111F86}"); } }
        /// <summary>
        /// Offered only for labels that have both a barcode and a label description.
        /// </summary>
        public override AlignmentFilter Filter { get { return AlignmentFilter.HasBarcode | AlignmentFilter.HasLabelDescription; } }

        public override void Draw(AlignmentDrawParameters parameters)
        {
            // Don't want to proceed if the label doesn't have the data set or the label itself is empty
            if (parameters.Label.ColorStyle?.Data is null || string.IsNullOrEmpty(parameters.Label.Identifier))
            {
                // Nothing is drawn at all, not even the barcode, when there is no colour style or
                // no identifier.
                return;
            }

            // Barcode will be either at the top or bottom
            parameters.DrawBarcode(parameters.Graphics, parameters.Label.BarcodeText, parameters.BarcodeOffsetXmm + parameters.OffsetXmm, parameters.Template.LetterBoxHeight + parameters.OffsetYmm, parameters.BarcodeWidthmm, parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight, parameters.Label);

            // Smoothing will be none if defined that the label will be aliased, otherwise anti aliasing will be applied
            parameters.Graphics.SmoothingMode = parameters.Label.AdvancedOptions.HasFlag(AdvancedOptions.AntialiasingLabel) ? PdfSharp.Drawing.XSmoothingMode.AntiAlias : PdfSharp.Drawing.XSmoothingMode.None;

            // Need to know the length of the identifier to know how long the text box needs to be
            double letterBoxStartX = parameters.Label.RenderedAt.Right - parameters.BoxHeightxu * parameters.Label.Identifier.Length;

            // And if the media type is being used you need to subtract by another box
            if (parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType))
            {
                // One extra square box for the media type. For example, with a 6-character
                // identifier and 20 pt boxes, the row starts 140 pt left of the right edge instead
                // of 120 pt.
                letterBoxStartX -= parameters.BoxHeightxu;
            }

            // Text and border colors are defined as the default
            PdfSharp.Drawing.XSolidBrush foregroundBrush = new PdfSharp.Drawing.XSolidBrush(parameters.Label.ColorStyle.Data.GetDefaultForegroundColor().ToXColor());
            // Only the description box uses the default colours; each identifier character gets
            // its own colours inside the loop.
            PdfSharp.Drawing.XPen borderPen = new PdfSharp.Drawing.XPen(parameters.Label.ColorStyle.Data.GetDefaultBorderColor().ToXColor());

            // The description box fills whatever space is left between the left edge of the label
            // and the first character box. If the identifier is long, this width can shrink to
            // zero or go negative.
            PdfSharp.Drawing.XRect labelDescriptionBox = new PdfSharp.Drawing.XRect(PdfSharp.Drawing.XUnit.FromPoint(parameters.Label.RenderedAt.Left), parameters.OffsetYxu, PdfSharp.Drawing.XUnit.FromPoint(letterBoxStartX - parameters.Label.RenderedAt.Left), parameters.BoxHeightxu);
            parameters.Graphics.DrawRectangle(borderPen, labelDescriptionBox);

            // Nothing is drawn in the box when the label has no description or the description has
            // no data.
            parameters.Label.LabelDescription?.Data?.Draw(parameters, labelDescriptionBox, foregroundBrush, PdfSharp.Drawing.XStringFormats.CenterLeft);

            // Each character box is square, with side BoxHeightxu, so the row's width comes from
            // the box height, not from the template's letter box width.
            for (int i = 0; i < parameters.Label.Identifier.Length; i++)
            {
                // Color will be overriten with a meta color already if it exists
                Color backgroundColor = parameters.Label.ColorStyle.Data.GetBackgroundColor(parameters.Label.Label[i], i);
                // Colours are looked up by the character at index i of Label.Label, while the text
                // drawn comes from Identifier. The two strings are expected to line up, with Label
                // at least as long as Identifier.
                Color foregroundColor = parameters.Label.ColorStyle.Data.GetForegroundColor(parameters.Label.Label[i], i);
                Color borderColor = parameters.Label.ColorStyle.Data.GetBorderColor(parameters.Label.Label[i], i);
                PdfSharp.Drawing.XBrush backgroundBrush = new PdfSharp.Drawing.XSolidBrush(backgroundColor.ToXColor());
                PdfSharp.Drawing.XBrush charForegroundBrush = new PdfSharp.Drawing.XSolidBrush(foregroundColor.ToXColor());

                // The box for character i starts i box-heights to the right of letterBoxStartX.
                PdfSharp.Drawing.XRect identifierCharBox = new PdfSharp.Drawing.XRect(PdfSharp.Drawing.XUnit.FromPoint(letterBoxStartX) + parameters.BoxHeightxu * i, parameters.OffsetYxu, parameters.BoxHeightxu, parameters.BoxHeightxu);

                // First fill the rect with a solid as for PNGs not having transparent pixels every character ends up having a solid black square around it
                parameters.Graphics.DrawRectangle(backgroundBrush, identifierCharBox);
                // The border is drawn after the fill so that the fill does not cover it.
                using (System.Drawing.Pen pen = new System.Drawing.Pen(borderColor))
                    parameters.Graphics.DrawRectangle(pen.ToXPen(), identifierCharBox);

                // Calculate the rectangle that will be drawn to.  It needs to be a font size bigger than is drawn initially, DrawString wouldn't fit in the same area, and then the string is resized down
                identifierCharBox = new PdfSharp.Drawing.XRect(identifierCharBox.Left, identifierCharBox.Top, parameters.BoxHeightxu, parameters.BoxHeightxu);
                // The character is centred in its square.
                parameters.Graphics.DrawString(parameters.Label.Identifier[i].ToString(), parameters.LabelFont, charForegroundBrush, identifierCharBox, PdfSharp.Drawing.XStringFormats.Center);
            }

            // The media type box sits directly after the last identifier box, which is where the
            // extra box subtracted earlier was reserved.
            if (parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType))
            {
                // First fill the rect with a solid as for PNGs not having transparent pixels every character ends up having a solid black square around it
                PdfSharp.Drawing.XRect mediaNumberCharBox = new PdfSharp.Drawing.XRect(PdfSharp.Drawing.XUnit.FromPoint(letterBoxStartX) + parameters.BoxHeightxu * parameters.Label.Identifier.Length, parameters.OffsetYxu, parameters.BoxHeightxu, parameters.BoxHeightxu);
                // Media type colours come from the parameters, not from the label's colour style.
                parameters.Graphics.DrawRectangle(parameters.MediaTypeBackgroundBrush, mediaNumberCharBox);
                parameters.Graphics.DrawRectangle(parameters.MediaTypeBorderPen, mediaNumberCharBox);

                // Calculate the rectangle that will be drawn to.  It needs to be a font size bigger than is drawn initially, DrawString wouldn't fit centered inside the parameters.Graphics.DrawRectangle, and then the string is resized down
                mediaNumberCharBox = new PdfSharp.Drawing.XRect(mediaNumberCharBox.Left, mediaNumberCharBox.Top, parameters.BoxHeightxu, parameters.BoxHeightxu);
                parameters.Graphics.DrawString(parameters.Label.MediaType ?? "", parameters.MediaTypeFont, parameters.MediaTypeForegroundBrush, mediaNumberCharBox, PdfSharp.Drawing.XStringFormats.Center);
            }
        }

        /// <summary>
        /// These overrides draw nothing in the template info for this layout.
        /// </summary>
        public override void DrawTemplateInfoTextboxOffset(AlignmentDrawParameters parameters)
        {
        }

        public override void DrawTemplateInfoTextboxWidth(AlignmentDrawParameters parameters)
        {
        }
    }
}
