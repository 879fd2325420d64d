/*
 * Supplies the {DT} info-label variable, which is replaced by the current local date and time.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using TLS.Annotations;
using TLS.Classes.Labels;

namespace TLS.Classes.InfoLabels.Elements;

[UsedImplicitly]
public class SimpleDateTime : BasicInfoLabelElement, IInfoLabelRegexElement
{
    public string DisplayName { get; set; }
    public string EditorInsertVariable { get; set; } = "{DT}";
    public string RegexPattern => @"({dt})";
    public RegexOptions RegexOptions => RegexOptions.IgnoreCase;
    public bool IsEditable => false;

    public string Replacement(string variableFound, LabelDocument labelDocument, GroupCollection groups)
    {
        // With no match groups, or an empty whole match, nothing is substituted.
        if ( groups.Count == 0 || string.IsNullOrEmpty(groups[0].Value) ) return string.Empty;

        // The short date and short time patterns of the current culture are joined by one space;
        // any exception gives an empty string.
        try { return DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString(); }
        catch ( Exception ) { return string.Empty; }
    }
}
