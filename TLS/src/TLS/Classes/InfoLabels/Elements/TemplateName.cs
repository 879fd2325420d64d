/*
 * Exposes the label's template name, localised to the current language, as an info-label element
 * whose size is measured from that name.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using TLS.Annotations;
using TLS.Classes.Labels;
using TLS.Classes.Localization;

namespace TLS.Classes.InfoLabels.Elements;

[UsedImplicitly]
public class TemplateNameElement : BasicInfoLabelElement, IInfoLabelRegexElement
{
    public override string DisplayName { get; set; }
    public string PatternVariable { get; set; } = "{TN}";
    public string RegexPattern => @"({tn})";
    public RegexOptions RegexOptions => RegexOptions.IgnoreCase;
    public override bool IsEditable => false;
    public string Type => nameof(TemplateNameElement);

    /// <summary>
    /// Width and Height measure the same string that GetValue returns, in the given font.
    /// </summary>
    public double Width(LabelDocument d, XGraphics g, XFont f, XRect r) => g.MeasureString(GetValue(d), f).Width;

    public double Height(LabelDocument d, XGraphics g, XFont f, XRect r) => g.MeasureString(GetValue(d), f).Height;

    public string GetValue(LabelDocument labelDocument)
    {
        // A null document or template gives an empty string, and any exception raised while
        // looking up the localised name also gives an empty string.
        try { return labelDocument?.Template?.Data.GetName(LanguageStatics.GetLocalizationIsoCode()) ?? string.Empty; }
        catch ( Exception ) { return string.Empty; }
    }
}
