using System;
using TLS.Classes.Extensions;
using PdfSharp.Drawing;

namespace TLS.Classes.Alignments
{
    /// <summary>
    /// Label layout with custom text, no barcode label title is centered
    /// </summary>
    public class NoBarcodeTextCenteredCustomTextCenteredAlignment : BaseAlignment, IAlignment
    {
        /// <summary>
        /// Gets the unique identifier for this alignment
        /// </summary>
        public override Guid UniqueId
        {
            get { return Guid.Parse("{ABA43630-9F95-4477-A64E-B129B1CDD495}"); }
        }

        /// <summary>
        /// Gets the alignment filter to use when matching profiles to an alignment
        /// </summary>
        public override AlignmentFilter Filter
        {
            get { return AlignmentFilter.HasCustomText; }
        }

        /// <summary>
        /// Draws the label
        /// </summary>
        /// <param name="parameters">Label drawing parameters</param>
        public override void Draw(AlignmentDrawParameters parameters)
        {
            // Without a colour style there is no foreground colour to draw with, so the label is
            // left blank.
            if (parameters.Label.ColorStyle == null || parameters.Label.ColorStyle.Data == null)
                return;

            XRect bounds = new XRect(XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm), XUnit.FromMillimeter(parameters.OffsetYmm), XUnit.FromMillimeter(parameters.BarcodeWidthmm), XUnit.FromMillimeter(parameters.Template.LabelHeight));

            // With no custom text, its size is zero and no height is reserved for it.
            var customTextSize = (parameters.Label.CustomText?.Measure(parameters, parameters.CustomTextFont) ?? new XSize(0, 0));
            XSolidBrush textBrush = new XSolidBrush(parameters.Label.ColorStyle.Data.GetDefaultForegroundColor().ToXColor());
            XFont font = new XFont(parameters.LabelFont.Name, parameters.LabelFont.Size);

            double fontSize = font.Size;

            XSize textSize;
            // Runs at least once, so a starting size above 24 is measured once and kept. Otherwise
            // sizes grow by 1 until the title hits the width, or the height left after custom text
            // and a 2-unit gap, or size 24. The largest measured size that fits is kept.
            do
            {
                font = new XFont(parameters.LabelFont.Name, fontSize);
                textSize = parameters.Graphics.MeasureString(parameters.Label.Label, font);
                fontSize = fontSize + 1;
            } while (textSize.Width < bounds.Width && textSize.Height < bounds.Height - customTextSize.Height - 2 && fontSize <= 24);
            if ((textSize.Width >= bounds.Width || textSize.Height >= bounds.Height - customTextSize.Height - 2) && font.Size > parameters.LabelFont.Size)
                font = new XFont(parameters.LabelFont.Name, font.Size - 1);

            //Get final text size
            textSize = parameters.Graphics.MeasureString(parameters.Label.Label, font);

            // Centres title and custom text as one block. Example: height 30, title 10, custom 6
            // gives top offset 7.
            XRect textBounds = new XRect(bounds.Left, bounds.Top + (bounds.Height - textSize.Height - customTextSize.Height) / 2, bounds.Width, textSize.Height + customTextSize.Height);
            parameters.Graphics.DrawString(parameters.Label.Label, font, textBrush, textBounds, XStringFormats.TopCenter);
            // Bottom alignment in the same rectangle puts the custom text directly under the
            // title.
            parameters.Label.CustomText?.Draw(parameters, textBounds, textBrush, XStringFormats.BottomCenter);
        }
    }
}
