using System;
using PdfSharp.Drawing;
using TLS.Classes.Extensions;

namespace TLS.Classes.Alignments;

/// <summary>
/// Provides a center alignment for text only labels. If a barcode is present, ignore that.
/// </summary>
public class NoBarcodeTextCenteredAlignment : BaseAlignment
{
    public override Guid UniqueId => Guid.Parse("{EAFA8177-C41D-49DC-BD6F-7825D4275615}");
    public override AlignmentFilter Filter => AlignmentFilter.HasText;

    public override void Draw(AlignmentDrawParameters parameters)
    {
        // The text brush needs the style's foreground colour, so labels without one draw nothing.
        if (parameters.Label.ColorStyle?.Data is null)
        {
            return;
        }

        // The text takes the barcode's slot across the full label height.
        var labelBounds = new XRect(
            XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm),
            XUnit.FromMillimeter(parameters.OffsetYmm),
            XUnit.FromMillimeter(parameters.BarcodeWidthmm),
            XUnit.FromMillimeter(parameters.Template.LabelHeight)
        );

        var xBrush = new XSolidBrush(parameters.Label.ColorStyle.Data.GetDefaultForegroundColor().ToXColor());
        var font = new XFont(parameters.LabelFont.Name, parameters.LabelFont.Size);
        var fontSize = font.Size;
        XSize measure;

        // The do-while always measures at least once, so a configured size above 24 is still drawn
        // at that size. From smaller sizes it grows one point per pass. It stops when the text
        // reaches the area's width or height, or after 24 is measured. The largest measured size
        // that fits is drawn, or the first one if none fits.
        do
        {
            font = new XFont(parameters.LabelFont.Name, fontSize);
            measure = parameters.Graphics.MeasureString(parameters.Label.Label, font);

            fontSize += 1;
        }
        while (measure.Width < labelBounds.Width && (measure.Height < labelBounds.Height && fontSize <= 24));
        if ((measure.Width >= labelBounds.Width || measure.Height >= labelBounds.Height) && font.Size > parameters.LabelFont.Size)
            font = new XFont(parameters.LabelFont.Name, font.Size - 1);

        parameters.Graphics.DrawString(parameters.Label.Label, font, xBrush, labelBounds, XStringFormats.Center);
    }

    public override void DrawTemplateInfoTextboxOffset(AlignmentDrawParameters parameters)
    {
    }

    public override void DrawTemplateInfoBarcodeWidth(AlignmentDrawParameters parameters)
    {
    }

    public override void DrawTemplateInfoBarcodeHeight(AlignmentDrawParameters parameters)
    {
    }

    public override void DrawTemplateInfoTextboxHeight(AlignmentDrawParameters parameters)
    {
    }

    public override void DrawTemplateInfoTextboxWidth(AlignmentDrawParameters parameters)
    {
    }
}
