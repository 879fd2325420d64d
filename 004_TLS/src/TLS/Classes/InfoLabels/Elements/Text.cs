using System.ComponentModel;
using System.Threading.Tasks;
using TLS.Annotations;
using TLS.Classes.ViewModels;
using TLS.XAML;

namespace TLS.Classes.InfoLabels.Elements;

/// <summary>
/// A free-text element. The text entered in the dialog becomes both its shown name and the text
/// inserted into the label.
/// </summary>
[UsedImplicitly]
public class Text : BasicInfoLabelElement, IEditableInfoLabelElement
{
    private string _displayName;
    private string _editorInsertVariable = string.Empty;

    /// <summary>
    /// Shows the editor in the "RootDialog" host. It returns true and applies the text only when
    /// the dialog closes with a true result; cancel or any other result leaves the element
    /// unchanged.
    /// </summary>
    public async Task<bool> Edit()
    {
        InfoLabelElementTextEditorViewModel viewModel = new InfoLabelElementTextEditorViewModel { Text = DisplayName };
        InfoLabelElementTextEditorControl contentAsync = new InfoLabelElementTextEditorControl { DataContext = viewModel };
        object obj = await MaterialDesignThemes.Wpf.DialogHost.Show( contentAsync, "RootDialog" );

        if ( obj is not bool returnValue || !returnValue ) return false;

        DisplayName           = viewModel.Text;
        EditorInsertVariable  = viewModel.Text;

        return true;
    }

    public string DisplayName
    {
        get => _displayName;
        set
        {
            // Skips unchanged values so bindings are not notified needlessly.
            if ( _displayName == value ) return;
            _displayName = value;

            OnPropertyChanged(nameof(DisplayName));
        }
    }

    public string EditorInsertVariable
    {
        get => _editorInsertVariable;
        set
        {
            if ( _editorInsertVariable == value ) return;
            _editorInsertVariable = value;

            OnPropertyChanged(nameof(EditorInsertVariable));
        }
    }

    public bool IsEditable => true;
}
