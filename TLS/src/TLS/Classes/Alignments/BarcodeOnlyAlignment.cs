/*
 * Lays out a label as one barcode covering the label's full height, with no letter boxes, colour
 * style or media type. The barcode-width annotation comes from BaseAlignment, while the four
 * textbox and barcode-height annotations are overridden below to draw nothing.
 */
using System;
using TLS.Classes.Extensions;
using TLS.Classes.Labels;

namespace TLS.Classes.Alignments;

public class BarcodeOnlyAlignment : BaseAlignment
{
    public override Guid UniqueId => Guid.Parse("{C3155534-40BA-478C-83E6-93684915F446}");
    public override AlignmentFilter Filter => AlignmentFilter.HasBarcode;

    public override void Draw(AlignmentDrawParameters parameters)
    {
        parameters.DrawBarcode.Invoke(parameters.Graphics, parameters.Label.BarcodeText,
            parameters.BarcodeOffsetXmm + parameters.OffsetXmm, parameters.OffsetYmm,
            parameters.BarcodeWidthmm, parameters.Template.LabelHeight, parameters.Label);
    }

    /// <summary>
    /// Empty overrides: this layout has no textbox, so no textbox or barcode-height dimensions are
    /// drawn.
    /// </summary>
    public override void DrawTemplateInfoTextboxOffset(AlignmentDrawParameters parameters)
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
