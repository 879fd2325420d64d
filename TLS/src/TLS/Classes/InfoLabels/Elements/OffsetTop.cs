/*
 * Supplies the {OT} info-label variable, which is replaced by the label document's top printer
 * margin written in millimetres.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using TLS.Annotations;
using TLS.Classes.Labels;

namespace TLS.Classes.InfoLabels.Elements;

[UsedImplicitly]
public class OffsetTop : BasicInfoLabelElement, IInfoLabelRegexElement
{
    public string DisplayName { get; set; }
    public string EditorInsertVariable { get; set; } = "{OT}";
    public string RegexPattern => @"({ot})";
    public RegexOptions RegexOptions => RegexOptions.IgnoreCase;
    public bool IsEditable => false;

    public string Replacement(string variableFound, LabelDocument labelDocument, GroupCollection groups)
    {
        // No groups, or an empty whole match, gives an empty replacement.
        if ( groups.Count == 0 || string.IsNullOrEmpty(groups[0].Value) ) return string.Empty;

        // The margin is written with one decimal in the current culture, for example 2 as "2.0mm";
        // any exception gives an empty string.
        try { return $"{labelDocument.PrinterMarginTop:N1}mm"; }
        catch ( Exception ) { return string.Empty; }
    }
}
