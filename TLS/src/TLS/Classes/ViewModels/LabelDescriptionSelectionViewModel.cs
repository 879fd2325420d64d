/*
 * Holds the currently chosen signable label description and mirrors a search text kept in the
 * shared LabelDescriptionStatics, so every view model bound to that text sees one value. Setting
 * the text stores it, notifies bindings and filters the shared items, while the constructor
 * listens for static changes to refresh its own binding.
 */
using System.Windows.Input;
using TLS.Classes.Helpers;
using TLS.Classes.InfoLabels;
using TLS.Classes.Json;
using TLS.Classes.LabelDescriptions;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

public class LabelDescriptionSelectionViewModel : BaseViewModel
{
    private SignableJsonFile<LabelDescription> _selectedLabelDescription;

    public LabelDescriptionSelectionViewModel()
    {
        // Lets this binding refresh when the shared text is changed through another instance.
        LabelDescriptionStatics.SearchTextChanged += s => OnPropertyChanged(nameof(SearchText));
    }

    public SignableJsonFile<LabelDescription> SelectedLabelDescription
    {
        get => _selectedLabelDescription;
        set
        {
            if (_selectedLabelDescription == value)
                return;

            _selectedLabelDescription = value;
            OnPropertyChanged(nameof(SelectedLabelDescription));
        }
    }

    public string SearchText
    {
        get => LabelDescriptionStatics.SearchText;
        set
        {
            if (LabelDescriptionStatics.SearchText == value)
                return;

            LabelDescriptionStatics.SearchText = value;
            OnPropertyChanged(nameof(SearchText));

            // Filtering runs only after a real change, because the equality guard returns early
            // for a repeated value.
            LabelDescriptionStatics.FilterItems(value);
        }
    }

    public ICommand ClearSearchTextCommand => new DelegateCommand(() => { SearchText = null; });
}
