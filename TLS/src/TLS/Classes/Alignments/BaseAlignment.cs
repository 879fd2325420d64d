/*
 * Base class for label alignments: subclasses supply UniqueId, Filter and Draw, and inherit
 * template-info annotations that draw dimension lines with captions describing a template's
 * offsets and sizes. Each annotation builds an XRect, draws a capped line along one of its edges
 * through TemplateInfoDrawFunctions.DrawLineWithCap, and writes the localized caption with the
 * millimetre value inside that rectangle. Offset and label-size annotations are non-virtual and
 * shared by every subclass; barcode and textbox annotations are virtual, defaulting to the
 * bottom-barcode helpers. Visible raises change notifications through NotifyPropertyChanged.
 */
using System.Windows;
using PdfSharp.Drawing;
using TLS.Classes.Labels;

namespace TLS.Classes.Alignments;

public abstract class BaseAlignment : NotifyPropertyChanged, IAlignment
{
    #region interface implementations

    /// <summary>
    /// Abstract members each alignment must provide; Draw renders the label's content into
    /// parameters.Graphics.
    /// </summary>
    public abstract Guid UniqueId { get; }
    public abstract AlignmentFilter Filter { get; }

    public abstract void Draw(AlignmentDrawParameters parameters);

    #endregion interface implementations

    #region Visible Property

    /// <summary>
    /// Backing field for Visible; it starts as Visibility.Visible, the enum's zero value.
    /// </summary>
    Visibility _visible;

    public Visibility Visible
    {
        get => _visible;
        set
        {
            // Setting the same value raises no PropertyChanged event.
            if (_visible == value)
                return;
            _visible = value;
            OnPropertyChanged("Visible");
        }
    }

    #endregion Visible Property

    #region virtual functions

    /// <summary>
    /// Draws a vertical line from the page top (y 0) down to the label's top offset, one third
    /// across the label's width, with the caption to its right; the rectangle's height is the
    /// larger of the offset and the text height, so a zero offset still leaves room for the
    /// caption.
    /// </summary>
    public void DrawTemplateInfoOffsetFromTop(AlignmentDrawParameters parameters)
    {
        TemplateInfoDrawFunctions.DrawLineWithCap(
            parameters.Graphics,
            StaticLabelResources.TemplateInfoDimensionPen,
            parameters.OffsetXxu + XUnit.FromMillimeter(parameters.Template.LabelWidth) / 3 - 1, 0,
            parameters.OffsetXxu + XUnit.FromMillimeter(parameters.Template.LabelWidth) / 3 - 1,
            parameters.OffsetYxu);
        // The caption is measured first so the rectangle can be sized to the text width.
        var size = parameters.Graphics.MeasureString(
            $"{Localization.Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.OffsetFromTopLabel.Text} = {parameters.OffsetYmm}mm",
            StaticLabelResources.TemplateInfoDimensionFont);
        var rect = new XRect(
            parameters.OffsetXxu + XUnit.FromMillimeter(parameters.Template.LabelWidth) / 3, 0,
            size.Width, Math.Max(parameters.OffsetYxu, size.Height));
        parameters.Graphics.DrawString(
            $"{Localization.Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.OffsetFromTopLabel.Text} = {parameters.OffsetYmm}mm",
            StaticLabelResources.TemplateInfoDimensionFont,
            StaticLabelResources.TemplateInfoDimensionBrush,
            rect, PdfSharp.Drawing.XStringFormats.Center);
    }

    public void DrawTemplateInfoOffsetNextRow(AlignmentDrawParameters parameters)
    {
        var size = parameters.Graphics.MeasureString(
            $"{Localization.Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.OffsetNextRowLabel.Text} = {parameters.Template.OffsetNextRow}mm",
            StaticLabelResources.TemplateInfoDimensionFont);
        // The rectangle starts at the rendered label's top, a quarter across its width, and is
        // OffsetNextRow millimetres tall; the line runs down its left side, one unit outside it.
        var rect = new XRect(
            parameters.Label.RenderedAt.Left + parameters.Label.RenderedAt.Width / 4,
            parameters.Label.RenderedAt.Top,
            size.Width,
            XUnit.FromMillimeter(parameters.Template.OffsetNextRow));
        TemplateInfoDrawFunctions.DrawLineWithCap(
            parameters.Graphics,
            StaticLabelResources.TemplateInfoDimensionPen,
            rect.Left - 1,
            rect.Top,
            rect.Left - 1,
            rect.Bottom
        );
        parameters.Graphics.DrawString(
            $"{Localization.Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.OffsetNextRowLabel.Text} = {parameters.Template.OffsetNextRow}mm",
            StaticLabelResources.TemplateInfoDimensionFont,
            StaticLabelResources.TemplateInfoDimensionBrush,
            rect, PdfSharp.Drawing.XStringFormats.Center);
    }

    public void DrawTemplateInfoOffsetFromLeft(AlignmentDrawParameters parameters)
    {
        // Horizontal line from x 0 to the left offset at the label's vertical middle.
        TemplateInfoDrawFunctions.DrawLineWithCap(
            parameters.Graphics,
            StaticLabelResources.TemplateInfoDimensionPen,
            0, parameters.OffsetYxu + XUnit.FromMillimeter(parameters.Template.LabelHeight) / 2,
            parameters.OffsetXxu,
            parameters.OffsetYxu + XUnit.FromMillimeter(parameters.Template.LabelHeight) / 2);
        var size = parameters.Graphics.MeasureString(
            $"{Localization.Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.OffsetFromLeftLabel.Text} = {parameters.OffsetXmm}mm",
            StaticLabelResources.TemplateInfoDimensionFont);
        // The caption box ends at that middle line and is at least as wide as the offset, so
        // BottomCenter places the text just above the line.
        var rect = new XRect(
            0, parameters.OffsetYxu,
            Math.Max(size.Width, parameters.OffsetXxu),
            XUnit.FromMillimeter(parameters.Template.LabelHeight) / 2);
        parameters.Graphics.DrawString(
            $"{Localization.Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.OffsetFromLeftLabel.Text} = {parameters.OffsetXmm}mm",
            StaticLabelResources.TemplateInfoDimensionFont,
            StaticLabelResources.TemplateInfoDimensionBrush,
            rect, PdfSharp.Drawing.XStringFormats.BottomCenter);
    }

    public void DrawTemplateInfoOffsetNextColumn(AlignmentDrawParameters parameters)
    {
        // Alternates the line height per label: even LabelIndex gives 1 and odd gives 2, so the
        // line sits one third or two thirds down the label; index 3, for instance, puts it at two
        // thirds.
        var thirds = parameters.LabelIndex % 2 + 1;
        var rect = new XRect(
            parameters.OffsetXxu, parameters.OffsetYxu,
            XUnit.FromMillimeter(parameters.Template.OffsetNextColumn),
            thirds * XUnit.FromMillimeter(parameters.Template.LabelHeight) / 3);
        // The line runs along the rectangle's bottom from the label's left offset,
        // OffsetNextColumn millimetres to the right, with the caption bottom-centred on it.
        TemplateInfoDrawFunctions.DrawLineWithCap(
            parameters.Graphics,
            StaticLabelResources.TemplateInfoDimensionPen,
            rect.BottomLeft, rect.BottomRight);
        parameters.Graphics.DrawString(
            $"{Localization.Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.OffsetNextColumnLabel.Text} = {parameters.Template.OffsetNextColumn}mm",
            StaticLabelResources.TemplateInfoDimensionFont,
            StaticLabelResources.TemplateInfoDimensionBrush,
            rect,
            PdfSharp.Drawing.XStringFormats.BottomCenter);
    }

    public void DrawTemplateInfoLabelHeight(AlignmentDrawParameters parameters)
    {
        var size = parameters.Graphics.MeasureString(
            $"{Localization.Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.LabelHeightLabel.Text} = {parameters.Template.LabelHeight}mm",
            StaticLabelResources.TemplateInfoDimensionFont);
        // Vertical line over the full rendered height, one third across the label, with the
        // caption centred to its right.
        var rect = new XRect(
            parameters.Label.RenderedAt.Left + parameters.Label.RenderedAt.Width / 3,
            parameters.Label.RenderedAt.Top,
            size.Width, parameters.Label.RenderedAt.Height);
        TemplateInfoDrawFunctions.DrawLineWithCap(
            parameters.Graphics,
            StaticLabelResources.TemplateInfoDimensionPen,
            rect.Left - 1, rect.Top, rect.Left - 1, rect.Bottom);
        parameters.Graphics.DrawString(
            $"{Localization.Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.LabelHeightLabel.Text} = {parameters.Template.LabelHeight}mm",
            StaticLabelResources.TemplateInfoDimensionFont,
            StaticLabelResources.TemplateInfoDimensionBrush,
            rect, PdfSharp.Drawing.XStringFormats.Center);
    }

    public void DrawTemplateInfoLabelWidth(AlignmentDrawParameters parameters)
    {
        // Horizontal line across the full rendered width at half height, with the caption just
        // above it.
        var rect = new XRect(
            parameters.Label.RenderedAt.Left, parameters.Label.RenderedAt.Top,
            parameters.Label.RenderedAt.Width, parameters.Label.RenderedAt.Height / 2);
        TemplateInfoDrawFunctions.DrawLineWithCap(
            parameters.Graphics,
            StaticLabelResources.TemplateInfoDimensionPen,
            rect.BottomLeft, rect.BottomRight);
        parameters.Graphics.DrawString(
            $"{Localization.Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.LabelWidthLabel.Text} = {parameters.Template.LabelWidth}mm",
            StaticLabelResources.TemplateInfoDimensionFont,
            StaticLabelResources.TemplateInfoDimensionBrush,
            rect, PdfSharp.Drawing.XStringFormats.BottomCenter);
    }

    /// <summary>
    /// The line starts at BarcodeOffsetXmm + OffsetXmm and is BarcodeWidthmm long at half the
    /// label's rendered height, while the caption shows Template.BarcodeWidth; the no-barcode
    /// layout overrides this with an empty body.
    /// </summary>
    public virtual void DrawTemplateInfoBarcodeWidth(AlignmentDrawParameters parameters)
    {
        var rect = new XRect(
            XUnit.FromMillimeter(parameters.BarcodeOffsetXmm + parameters.OffsetXmm),
            parameters.Label.RenderedAt.Top,
            XUnit.FromMillimeter(parameters.BarcodeWidthmm), parameters.Label.RenderedAt.Height / 2);
        TemplateInfoDrawFunctions.DrawLineWithCap(
            parameters.Graphics,
            StaticLabelResources.TemplateInfoDimensionPen,
            rect.BottomLeft, rect.BottomRight);
        parameters.Graphics.DrawString(
            $"{Localization.Language.Instance.CurrenTranslation.Components.TemplatesEditor.TemplatesEditorSettings.BarcodeWidthLabel.Text} = {parameters.Template.BarcodeWidth}mm",
            StaticLabelResources.TemplateInfoDimensionFont,
            StaticLabelResources.TemplateInfoDimensionBrush,
            rect, PdfSharp.Drawing.XStringFormats.BottomCenter);
    }

    /// <summary>
    /// These four defaults use the bottom-barcode helpers; layouts with the barcode on top, or
    /// without a textbox, override them.
    /// </summary>
    public virtual void DrawTemplateInfoBarcodeHeight(AlignmentDrawParameters parameters)
    {
        TemplateInfoDrawFunctions.DrawTemplateInfoBarcodeHeightForBarcodeAtBottom(parameters);
    }

    public virtual void DrawTemplateInfoTextboxHeight(AlignmentDrawParameters parameters)
    {
        TemplateInfoDrawFunctions.DrawTemplateInfoTextboxHeightForBarcodeAtBottom(parameters);
    }

    public virtual void DrawTemplateInfoTextboxWidth(AlignmentDrawParameters parameters)
    {
        TemplateInfoDrawFunctions.DrawTemplateInfoTextboxWidthForBarcodeAtBottom(parameters);
    }

    public virtual void DrawTemplateInfoTextboxOffset(AlignmentDrawParameters parameters)
    {
        TemplateInfoDrawFunctions.DrawTemplateInfoTextboxOffsetForBarcodeAtBottom(parameters);
    }
    #endregion virtual functions
}
