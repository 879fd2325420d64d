using PdfSharp.Drawing;

namespace TLS.Classes.Labels;

/// <summary>
/// Drawing resources for the template dimensions shown in the templates editor.
/// </summary>
public static class StaticLabelResources
{
    public static readonly XFont TemplateInfoDimensionFont = new("Arial", 5);
    public static readonly XPen TemplateInfoDimensionPen = new(XColors.Red, 0.5);
    public static readonly XBrush TemplateInfoDimensionBrush = XBrushes.Red;
}
