/*
 * Supplies the {OL} info-label variable, which is replaced by the label document's left printer
 * margin written in millimetres.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using TLS.Annotations;
using TLS.Classes.Labels;

namespace TLS.Classes.InfoLabels.Elements;

[UsedImplicitly]
public class OffsetLeft : BasicInfoLabelElement, IInfoLabelRegexElement
{
    public string DisplayName { get; set; }
    public string EditorInsertVariable { get; set; } = "{OL}";
    public string RegexPattern => @"({ol})";
    public RegexOptions RegexOptions => RegexOptions.IgnoreCase;
    public bool IsEditable => false;

    public string Replacement(string variableFound, LabelDocument labelDocument, GroupCollection groups)
    {
        // An empty whole-match value, or no groups at all, gives an empty replacement.
        if ( groups.Count == 0 || string.IsNullOrEmpty(groups[0].Value) ) return string.Empty;

        // N1 formats one decimal in the current culture, so 4 becomes "4.0mm"; any exception
        // yields an empty string.
        try { return $"{labelDocument.PrinterMarginLeft:N1}mm"; }
        catch ( Exception ) { return string.Empty; }
    }
}
