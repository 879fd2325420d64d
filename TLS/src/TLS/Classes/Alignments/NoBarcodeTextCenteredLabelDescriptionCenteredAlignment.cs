/*
 * Lays out a label without a barcode: the label text and its description are stacked and centred
 * in the area given by BarcodeOffsetXmm + OffsetXmm, BarcodeWidthmm and LabelHeight. Draw picks
 * the largest font, from LabelFont's size up to 24pt, that fits that area with room kept for a
 * fixed-height description below, then centres text plus description vertically and hands the
 * description rectangle to LabelDescription.Data.Draw. The barcode and textbox annotations are
 * overridden to draw nothing.
 */
using TLS.Classes.Extensions;
using TLS.Classes.Labels;

namespace TLS.Classes.Alignments;

public class NoBarcodeTextCenteredLabelDescriptionCenteredAlignment : BaseAlignment
{
    public override Guid UniqueId => Guid.Parse("{53309763-25B9-4C4F-9306-A15142CDCB34}");
    public override AlignmentFilter Filter => AlignmentFilter.HasLabelDescription;
    
    public override void Draw(AlignmentDrawParameters parameters)
    {
        // Without colour style data nothing is drawn, since the text brush comes from its default
        // foreground colour.
        if (parameters.Label.ColorStyle?.Data == null)
            return;
        var rectangle = new PdfSharp.Drawing.XRect(
            PdfSharp.Drawing.XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm),
            PdfSharp.Drawing.XUnit.FromMillimeter(parameters.OffsetYmm),
            PdfSharp.Drawing.XUnit.FromMillimeter(parameters.BarcodeWidthmm),
            PdfSharp.Drawing.XUnit.FromMillimeter(parameters.Template.LabelHeight));
        
        // Fixed height, in the same XUnit points as the rectangle, reserved under the text for the
        // description.
        var descriptionHeight = 10;
        var brush = new PdfSharp.Drawing.XSolidBrush(parameters.Label.ColorStyle.Data.GetDefaultForegroundColor().ToXColor());
        var font = new PdfSharp.Drawing.XFont(parameters.LabelFont.Name, parameters.LabelFont.Size);
        double size = font.Size;
        PdfSharp.Drawing.XSize stringSize;
        // Font grows by 1pt from LabelFont's size while the text stays narrower than the area and
        // shorter than its height minus the description and 2pt. It stops after size 24. The font
        // kept is the largest measured one that fits, or the first one if none fits.
        do
        {
            font = new PdfSharp.Drawing.XFont(parameters.LabelFont.Name, size);
            stringSize = parameters.Graphics.MeasureString(parameters.Label.Label, font);
            size++;
        } while (stringSize.Width < rectangle.Width && stringSize.Height < (rectangle.Height - descriptionHeight - 2) && size <= 24);
        // Steps back one size when the last measurement overflowed: from a 10pt LabelFont, if 12pt
        // is the first size too wide, the loop ends on 12 and this drops to 11.
        if ((stringSize.Width >= rectangle.Width || stringSize.Height >= (rectangle.Height - descriptionHeight - 2)) && font.Size > parameters.LabelFont.Size)
            font = new PdfSharp.Drawing.XFont(parameters.LabelFont.Name, font.Size - 1);
        stringSize = parameters.Graphics.MeasureString(parameters.Label.Label, font);

        // Centres the text-plus-description block vertically: a 100pt area with 20pt text puts its
        // top 35pt down.
        var centerTextRectangle = new PdfSharp.Drawing.XRect(
            rectangle.Left, rectangle.Top + (rectangle.Height - stringSize.Height - descriptionHeight) / 2, 
            rectangle.Width, stringSize.Height + descriptionHeight);
        
        parameters.Graphics.DrawString(
            parameters.Label.Label,
            font,
            brush,
            centerTextRectangle, PdfSharp.Drawing.XStringFormats.TopCenter);
        
        // The description fills the descriptionHeight left under the text; it is skipped if
        // LabelDescription or its Data is null.
        var descriptionRectangle = new PdfSharp.Drawing.XRect(
            centerTextRectangle.Left, 
            centerTextRectangle.Top + stringSize.Height, 
            centerTextRectangle.Width, 
            centerTextRectangle.Height - stringSize.Height);

        parameters.Label.LabelDescription?.Data?.Draw(parameters, descriptionRectangle, brush, PdfSharp.Drawing.XStringFormats.Center);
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
