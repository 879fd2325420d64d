/*
 * Holds the chosen info label file and an on/off flag as plain notifying properties, and keeps
 * search text in the static InfoLabelStatics store. Setting the text here filters the shared list,
 * and a change raised there refreshes this binding.
 */
using System.Windows.Input;
using TLS.Classes.Helpers;
using TLS.Classes.InfoLabels;
using TLS.Classes.Json;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Dialog state for choosing the info label of a label document and whether it is printed.
/// </summary>
public class InfoLabelSelectionViewModel : BaseViewModel
{
    private bool _infoLabelActive;
    private SignableJsonFile<InfoLabel>? _selectedInfoLabel;

    public InfoLabelSelectionViewModel()
    {
        // Search text is shared through InfoLabelStatics with the info label editor.
        InfoLabelStatics.SearchTextChanged += _ => OnPropertyChanged(nameof(SearchText));
    }

    public SignableJsonFile<InfoLabel>? SelectedInfoLabel
    {
        get => _selectedInfoLabel;
        set
        {
            if (_selectedInfoLabel == value)
                return;
            _selectedInfoLabel = value;
            OnPropertyChanged();
        }
    }

    public bool InfoLabelActive
    {
        get => _infoLabelActive;
        set
        {
            if (_infoLabelActive == value)
                return;
            _infoLabelActive = value;
            OnPropertyChanged();
        }
    }

    public string SearchText
    {
        get => InfoLabelStatics.SearchText;
        set
        {
            // Equal text returns early, so a repeated set neither notifies nor filters again.
            if (InfoLabelStatics.SearchText == value)
                return;
            InfoLabelStatics.SearchText = value;
            OnPropertyChanged();
            InfoLabelStatics.FilterItems(value);
        }
    }

    /// <summary>
    /// Null clears the search and reaches FilterItems as the filter value; the null-forgiving
    /// operator only silences the nullable warning for the string property.
    /// </summary>
    public ICommand ClearSearchTextCommand => new DelegateCommand(() => { SearchText = null!; });
}
