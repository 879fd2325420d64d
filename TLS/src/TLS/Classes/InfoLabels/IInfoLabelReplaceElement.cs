/*
 * Declares an info-label element's variable names, their comparison mode, and each found
 * variable's replacement text from a LabelDocument.
 */
using System;
using TLS.Classes.Labels;

namespace TLS.Classes.InfoLabels
{
    public interface IInfoLabelReplaceElement : IInfoLabelElement
    {
        string[] Variables { get; }
        StringComparison StringComparison { get; }
        string Replacement(string variableFound, LabelDocument labelDocument);
    }
}
