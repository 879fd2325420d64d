/*
 * Draws one label layout. The barcode fills the area above a bottom row of square boxes. That
 * bottom row holds a framed description on the left and one coloured box per identifier character
 * on the right, plus an optional media-type box at the far right. Draw works out where the box row
 * begins, then draws the description rectangle up to that point, then the character boxes, then
 * the media-type box. The template-info overrides reuse the barcode-at-top helpers because this
 * layout also puts the barcode above the text row.
 */
using PdfSharp.Drawing;
using System;
using System.Drawing;
using TLS.Classes.Extensions;

namespace TLS.Classes.Alignments
{
    public class BarcodeHorizontalTextAndLabelDescriptionAtBottomAlignment : BaseAlignment
    {
        public override Guid UniqueId => Guid.Parse("{E1921537-8602-459D-8E81-F6249FED68AB}");

        public override AlignmentFilter Filter => AlignmentFilter.HasBarcode | AlignmentFilter.HasLabelDescription;

        public override void Draw(AlignmentDrawParameters parameters)
        {
            // Without colour data or an identifier there is nothing to lay out, so nothing is
            // drawn, not even the barcode.
            if(parameters.Label.ColorStyle?.Data == null || string.IsNullOrEmpty(parameters.Label.Identifier))
            {
                return;
            }

            // The barcode height is the label height minus the letter-box row, so the barcode
            // stops exactly where the bottom row begins.
            parameters.DrawBarcode(parameters.Graphics, parameters.Label.BarcodeText, parameters.BarcodeOffsetXmm + parameters.OffsetXmm, parameters.OffsetYmm,
                parameters.BarcodeWidthmm, parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight, parameters.Label);

            parameters.Graphics.SmoothingMode = parameters.Label.AdvancedOptions.HasFlag(Labels.AdvancedOptions.AntialiasingLabel) ? PdfSharp.Drawing.XSmoothingMode.AntiAlias : PdfSharp.Drawing.XSmoothingMode.None;

            // Boxes are square with side BoxHeightxu and end at the label's right edge. For
            // example, Right 200, BoxHeightxu 20 and identifier "ABC" give 200 - 60 = 140.
            double letterBoxLeftX = parameters.Label.RenderedAt.Right - parameters.BoxHeightxu * parameters.Label.Identifier.Length;

            if (parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType))
            {
                // This reserves one more box for the media type, so the example moves to 120. The
                // same condition is checked again below when that box is drawn.
                letterBoxLeftX -= parameters.BoxHeightxu;
            }

            XBrush fontBrush = new XSolidBrush(parameters.Label.ColorStyle.Data.GetDefaultForegroundColor().ToXColor());
            XPen borderPen = new XPen(parameters.Label.ColorStyle.Data.GetDefaultBorderColor().ToXColor());
            // The description rectangle runs from the label's left edge up to the first letter box
            // and has the same height as the boxes. RenderedAt is treated as points and the
            // template heights as millimetres.
            XRect labelDescriptionRect = new XRect(XUnit.FromPoint(parameters.Label.RenderedAt.Left), XUnit.FromMillimeter((parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight) + parameters.OffsetYmm), XUnit.FromPoint(letterBoxLeftX - parameters.Label.RenderedAt.Left), parameters.BoxHeightxu);
            parameters.Graphics.DrawRectangle(borderPen, labelDescriptionRect);

            parameters.Label.LabelDescription?.Data?.Draw(parameters, labelDescriptionRect, fontBrush, XStringFormats.CenterLeft);

            for (int i = 0; i < parameters.Label.Identifier.Length; i++)
            {
                // The colours are looked up from the character of Label.Label at this index and
                // from its position, not from Identifier.
                Color bgColor = parameters.Label.ColorStyle.Data.GetBackgroundColor(parameters.Label.Label[i], i);
                Color fgColor = parameters.Label.ColorStyle.Data.GetForegroundColor(parameters.Label.Label[i], i);
                Color borderColor = parameters.Label.ColorStyle.Data.GetBorderColor(parameters.Label.Label[i], i);

                XBrush bgBrush = new XSolidBrush(bgColor.ToXColor());
                XBrush brush = new XSolidBrush(fgColor.ToXColor());

                XRect letterBoxRect = new XRect(XUnit.FromPoint(letterBoxLeftX) + parameters.BoxHeightxu * i, XUnit.FromMillimeter(parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight + parameters.OffsetYmm), parameters.BoxHeightxu, parameters.BoxHeightxu);
                // The box is filled before it is outlined so that the fill does not cover the
                // border.
                parameters.Graphics.DrawRectangle(bgBrush, letterBoxRect);

                // The System.Drawing pen is converted for PdfSharp and disposed after each box.
                using (Pen letterBoxPen = new Pen(borderColor))
                {
                    parameters.Graphics.DrawRectangle(letterBoxPen.ToXPen(), letterBoxRect);
                }

                letterBoxRect = new XRect(letterBoxRect.Left, letterBoxRect.Top, parameters.BoxHeightxu, parameters.BoxHeightxu);
                parameters.Graphics.DrawString(parameters.Label.Identifier[i].ToString(), parameters.LabelFont, brush, letterBoxRect, XStringFormats.Center);
            }

            if (parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType))
            {
                // The media-type box sits at index Identifier.Length, the slot reserved by the
                // extra shift above.
                XRect letterBoxRect = new XRect(XUnit.FromPoint(letterBoxLeftX) + parameters.BoxHeightxu * parameters.Label.Identifier.Length, XUnit.FromMillimeter(parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight + parameters.OffsetYmm), parameters.BoxHeightxu, parameters.BoxHeightxu);
                parameters.Graphics.DrawRectangle(parameters.MediaTypeBackgroundBrush, letterBoxRect);
                parameters.Graphics.DrawRectangle(parameters.MediaTypeBorderPen, letterBoxRect);
                letterBoxRect = new XRect(letterBoxRect.Left, letterBoxRect.Top, parameters.BoxHeightxu, parameters.BoxHeightxu);
                parameters.Graphics.DrawString(parameters.Label.MediaType ?? "", parameters.MediaTypeFont, parameters.MediaTypeForegroundBrush, letterBoxRect, XStringFormats.Center);
            }
        }

        public override void DrawTemplateInfoBarcodeHeight(AlignmentDrawParameters parameters)
        {
            // Height info uses the barcode-at-top variant, which matches the barcode being drawn
            // above the box row.
            TemplateInfoDrawFunctions.DrawTemplateInfoBarcodeHeightForBarcodeAtTop(parameters);
        }

        public override void DrawTemplateInfoTextboxHeight(AlignmentDrawParameters parameters)
        {
            TemplateInfoDrawFunctions.DrawTemplateInfoTextboxHeightForBarcodeAtTop(parameters);
        }

        public override void DrawTemplateInfoTextboxOffset(AlignmentDrawParameters parameters)
        {
            //Value not depending if barcode has been enabled or not
        }

        public override void DrawTemplateInfoTextboxWidth(AlignmentDrawParameters parameters)
        {
            //Value not depending if barcode has been enabled or not
        }
    }
}
