/*
 * Holds a user-typed text as an info-label element; it is edited through a modal dialog and
 * persisted through its two data-member properties.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using PdfSharp.Drawing;
using TLS.Annotations;
using TLS.Classes.Labels;
using TLS.Classes.ViewModels;
using TLS.XAML;

namespace TLS.Classes.InfoLabels.Elements;

/// <summary>
/// A free-text element. The text entered in the dialog becomes both its shown name and the text
/// inserted into the label (PatternVariable, which is also its value).
/// </summary>
[UsedImplicitly]
public class TextElement : BasicInfoLabelElement, IEditableInfoLabelElement, IInfoLabelElement
{
    private string _displayName;
    private string _patternVariable = string.Empty;

    /// <summary>
    /// Opens the text editor dialog, pre-filled with the current DisplayName, on the DialogHost
    /// registered as "RootDialog".
    /// </summary>
    public async Task<bool> Edit()
    {
        InfoLabelElementTextEditorViewModel viewModel = new InfoLabelElementTextEditorViewModel { Text = DisplayName };
        InfoLabelElementTextEditorControl editorControl = new InfoLabelElementTextEditorControl { DataContext = viewModel };
        object obj = await MaterialDesignThemes.Wpf.DialogHost.Show( editorControl, "RootDialog" );

        // Only a boolean true result counts as accepted; cancelling or any other result leaves
        // both properties unchanged and returns false.
        if ( obj is not bool returnValue || !returnValue ) return false;

        // Both properties take the same text, and each setter raises PropertyChanged only if its
        // value actually changes.
        DisplayName           = viewModel.Text;
        PatternVariable       = viewModel.Text;

        return true;
    }

    [DataMember]
    public override string DisplayName
    {
        get => _displayName;
        set
        {
            // Assigning an equal value returns early, so no change notification is raised.
            if ( _displayName == value ) return;
            _displayName = value;

            OnPropertyChanged(nameof(DisplayName));
        }
    }

    [DataMember]
    public string PatternVariable
    {
        get => _patternVariable;
        set
        {
            if ( _patternVariable == value ) return;
            _patternVariable = value;

            OnPropertyChanged(nameof(PatternVariable));
        }
    }

    public override bool IsEditable => true;

    public string Type => nameof(TextElement);

    /// <summary>
    /// A null PatternVariable, which the setter permits, is returned as an empty string so that
    /// measuring never receives null.
    /// </summary>
    public string GetValue(LabelDocument labelDocument) => PatternVariable ?? string.Empty;

    /// <summary>
    /// Width and Height are the measured size of GetValue's text in the given font.
    /// </summary>
    public double Width(LabelDocument d, XGraphics g, XFont f, XRect r) => g.MeasureString(GetValue(d), f).Width;

    public double Height(LabelDocument d, XGraphics g, XFont f, XRect r) => g.MeasureString(GetValue(d), f).Height;
}
