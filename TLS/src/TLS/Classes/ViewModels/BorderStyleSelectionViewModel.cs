/*
 * Holds the selected border style and a search string for a selection view. The search text is
 * stored in the shared BorderStyleStatics, so every view model that reads it sees the same value.
 * The constructor listens for SearchTextChanged, so changes made elsewhere refresh this binding.
 */
using System.Windows.Input;
using TLS.Classes.BorderStyles;
using TLS.Classes.Helpers;
using TLS.Classes.Json;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

public class BorderStyleSelectionViewModel : BaseViewModel
{
    private SignableJsonFile<BorderStyle> _selectedBorderStyle;

    public SignableJsonFile<BorderStyle> SelectedBorderStyle
    {
        get => _selectedBorderStyle;
        set
        {
            if (_selectedBorderStyle == value) return;
            _selectedBorderStyle = value;
            OnPropertyChanged();
        } 
    }

    public BorderStyleSelectionViewModel()
    {
        BorderStyleStatics.SearchTextChanged += _ => OnPropertyChanged(nameof(SearchText));
    } 
    public string SearchText
    {
        get => BorderStyleStatics.SearchText;
        set
        {
            if (BorderStyleStatics.SearchText == value) return;
            BorderStyleStatics.SearchText = value;
            OnPropertyChanged();
            // Filtering runs only when the text actually changed, and it runs after the change
            // notification. Null from ClearSearchTextCommand is passed on as is.
            BorderStyleStatics.FilterItems(value);
        }
    }
    public ICommand ClearSearchTextCommand =>
        new DelegateCommand(() => SearchText = null);
}
