using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using TLS.Annotations;
using TLS.Classes.Labels;
using TLS.Classes.Localization;

namespace TLS.Classes.InfoLabels.Elements;

[UsedImplicitly]
public class TemplateName : BasicInfoLabelElement, IInfoLabelRegexElement
{
    public string DisplayName { get; set; }
    public string EditorInsertVariable { get; set; } = "{TN}";
    /// <summary>
    /// Matches "{TN}" in any case.
    /// </summary>
    public string RegexPattern => @"({tn})";
    public RegexOptions RegexOptions => RegexOptions.IgnoreCase;
    public bool IsEditable => false;

    public string Replacement(string variableFound, LabelDocument labelDocument, GroupCollection groups)
    {
        if ( groups.Count == 0 || string.IsNullOrEmpty(groups[0].Value) ) return string.Empty;

        // The name is localized to the UI language. A missing document or template gives an empty
        // string.
        try { return labelDocument?.Template?.Data.GetName(LanguageStatics.GetLocalizationIsoCode()) ?? string.Empty; }
        catch ( Exception ) { return string.Empty; }
    }
}
