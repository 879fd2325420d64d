using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Dialog state of the free-text info label element editor.
/// </summary>
public class InfoLabelElementTextEditorViewModel : BaseViewModel
{
    private string? _text;

    public string? Text
    {
        get => _text;
        set
        {
            if (_text == value)
                return;
            _text = value;
            OnPropertyChanged();
        }
    }
}
