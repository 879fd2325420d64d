/*
 * Binds a template picker to a search text that lives in TemplateStatics and is shared there.
 * Typing stores the text there and triggers filtering, and changes made elsewhere come back
 * through the SearchTextChanged event as a notification.
 */
using System.Windows.Input;
using TLS.Classes.Helpers;
using TLS.Classes.Json;
using TLS.Classes.Templates;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

public class PaperTemplateSelectionViewModel : BaseViewModel
{
    private SignableJsonFile<Template> _selectedTemplate;

    public PaperTemplateSelectionViewModel()
    {
        // Relays changes from the shared static search text so this view refreshes even when
        // another instance or code path changed it.
        TemplateStatics.SearchTextChanged += delegate { OnPropertyChanged(nameof(SearchText)); };
    }

    public SignableJsonFile<Template> SelectedTemplate
    {
        get => _selectedTemplate;
        set
        {
            if (_selectedTemplate == value)
                return;
            _selectedTemplate = value;
            OnPropertyChanged();
        }
    }

    public string SearchText
    {
        get => TemplateStatics.SearchText;
        set
        {
            if (TemplateStatics.SearchText == value)
                return;
            TemplateStatics.SearchText = value;
            OnPropertyChanged();
            // Filtering runs after the value is stored and the view notified, using the new text.
            TemplateStatics.FilterItems(value);
        }
    }

    /// <summary>
    /// Clearing assigns null through the setter, so a non-null text is replaced and FilterItems
    /// runs with null.
    /// </summary>
    public ICommand ClearSearchTextCommand => new DelegateCommand(() => { SearchText = null; });
}
