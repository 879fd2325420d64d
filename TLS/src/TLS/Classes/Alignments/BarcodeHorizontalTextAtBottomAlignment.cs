using System;
using System.Drawing;
using TLS.Classes.Extensions;
using TLS.Classes.Labels;

namespace TLS.Classes.Alignments
{
    /// <summary>
    /// Layout with the barcode at the top and one coloured box per identifier character along the
    /// bottom, placed from the template's fixed box offset and box width.
    /// </summary>
    public class BarcodeHorizontalTextAtBottomAlignment : BaseAlignment
    {
        /// <summary>
        /// This value identifies the layout and must stay fixed, since changing it makes this a
        /// different layout.
        /// </summary>
        public override Guid UniqueId { get { return Guid.Parse("{08476CC6-93BC-43A4-83BD-CED2C299174D}"); } }
        public override AlignmentFilter Filter { get { return AlignmentFilter.HasBarcode; } }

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
            parameters.DrawBarcode(parameters.Graphics, parameters.Label.BarcodeText, parameters.BarcodeOffsetXmm + parameters.OffsetXmm, parameters.OffsetYmm, parameters.BarcodeWidthmm, parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight, parameters.Label);

            // Smoothing will be none if defined that the label will be aliased, otherwise anti aliasing will be applied
            parameters.Graphics.SmoothingMode = parameters.Label.AdvancedOptions.HasFlag(AdvancedOptions.AntialiasingLabel) ? PdfSharp.Drawing.XSmoothingMode.AntiAlias : PdfSharp.Drawing.XSmoothingMode.None;

            // Boxes start at OffsetBoxX and step by LetterBoxWidth. For example, with an offset of
            // 5 mm and a width of 6 mm, box 2 starts at 17 mm.
            for (int i = 0; i < parameters.Label.Identifier.Length; i++)
            {
                // Color will be overriten with a meta color already if it exists
                Color backgroundColor = parameters.Label.ColorStyle.Data.GetBackgroundColor(parameters.Label.Label[i], i);
                // Colours are looked up by the character at index i of Label.Label, so Label must
                // be at least as long as Identifier.
                Color foregroundColor = parameters.Label.ColorStyle.Data.GetForegroundColor(parameters.Label.Label[i], i);
                Color borderColor = parameters.Label.ColorStyle.Data.GetBorderColor(parameters.Label.Label[i], i);
                PdfSharp.Drawing.XBrush backgroundBrush = new PdfSharp.Drawing.XSolidBrush(backgroundColor.ToXColor());
                PdfSharp.Drawing.XBrush foregroundBrush = new PdfSharp.Drawing.XSolidBrush(foregroundColor.ToXColor());

                // The row's top sits at LabelHeight minus LetterBoxHeight, directly below the
                // barcode, which has that same height.
                PdfSharp.Drawing.XRect identifierCharBox = new PdfSharp.Drawing.XRect(PdfSharp.Drawing.XUnit.FromMillimeter(parameters.Template.OffsetBoxX + parameters.Template.LetterBoxWidth * i + parameters.OffsetXmm), PdfSharp.Drawing.XUnit.FromMillimeter(parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight + parameters.OffsetYmm), parameters.BoxWidthxu, parameters.BoxHeightxu);

                // First fill the rect with a solid as for PNGs not having transparent pixels every character ends up having a solid black square around it
                parameters.Graphics.DrawRectangle(backgroundBrush, identifierCharBox);
                // The border is drawn after the fill so that the fill does not cover it.
                using (System.Drawing.Pen pen = new System.Drawing.Pen(borderColor))
                    parameters.Graphics.DrawRectangle(pen.ToXPen(), identifierCharBox);

                // Calculate the rectangle that will be drawn to.  It needs to be a font size bigger than is drawn initially, DrawString wouldn't fit in the same area, and then the string is resized down
                identifierCharBox = new PdfSharp.Drawing.XRect(identifierCharBox.Left, identifierCharBox.Top, parameters.BoxWidthxu, parameters.BoxHeightxu);
                parameters.Graphics.DrawString(parameters.Label.Identifier[i].ToString(), parameters.LabelFont, foregroundBrush, identifierCharBox, PdfSharp.Drawing.XStringFormats.Center);
            }

            if (parameters.Template.UsingMediaType && !string.IsNullOrWhiteSpace(parameters.Label.MediaType))
            {
                // First fill the rect with a solid as for PNGs not having transparent pixels every character ends up having a solid black square around it
                PdfSharp.Drawing.XRect mediaNumberCharBox = new PdfSharp.Drawing.XRect(PdfSharp.Drawing.XUnit.FromMillimeter(parameters.Template.OffsetBoxX + parameters.Template.LetterBoxWidth * parameters.Label.Identifier.Length + parameters.OffsetXmm), PdfSharp.Drawing.XUnit.FromMillimeter(parameters.Template.LabelHeight - parameters.Template.LetterBoxHeight + parameters.OffsetYmm), parameters.BoxWidthxu, parameters.BoxHeightxu);
                // The media type box takes the slot one step past the last character.
                parameters.Graphics.DrawRectangle(parameters.MediaTypeBackgroundBrush, mediaNumberCharBox);
                parameters.Graphics.DrawRectangle(parameters.MediaTypeBorderPen, mediaNumberCharBox);

                // Calculate the rectangle that will be drawn to.  It needs to be a font size bigger than is drawn initially, DrawString wouldn't fit centered inside the parameters.Graphics.DrawRectangle, and then the string is resized down
                mediaNumberCharBox = new PdfSharp.Drawing.XRect(mediaNumberCharBox.Left, mediaNumberCharBox.Top, parameters.BoxWidthxu, parameters.BoxHeightxu);
                parameters.Graphics.DrawString(parameters.Label.MediaType ?? "", parameters.MediaTypeFont, parameters.MediaTypeForegroundBrush, mediaNumberCharBox, PdfSharp.Drawing.XStringFormats.Center);
            }
        }

        /// <summary>
        /// Uses the barcode-at-top helpers because in this layout the barcode is at the top.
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
}
