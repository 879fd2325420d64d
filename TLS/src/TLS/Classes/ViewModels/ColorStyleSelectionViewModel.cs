using System.Windows.Input;
using TLS.Classes.ColorStyles;
using TLS.Classes.Helpers;
using TLS.Classes.Json;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Dialog state for choosing a colour style, like BorderStyleSelectionViewModel for border styles.
/// </summary>
public class ColorStyleSelectionViewModel : BaseViewModel
{
    private SignableJsonFile<ColorStyle>? _selectedColorStyle;

    public ColorStyleSelectionViewModel()
    {
        // Search text is shared with the colour style editor through ColorStyleStatics.
        ColorStyleStatics.SearchTextChanged += _ => OnPropertyChanged(nameof(SearchText));
    }

    public SignableJsonFile<ColorStyle>? SelectedColorStyle
    {
        get => _selectedColorStyle;
        set
        {
            if (_selectedColorStyle == value)
                return;
            _selectedColorStyle = value;
            OnPropertyChanged();
        }
    }

    public string? SearchText
    {
        get => ColorStyleStatics.SearchText;
        set
        {
            if (ColorStyleStatics.SearchText == value)
                return;
            ColorStyleStatics.SearchText = value;
            OnPropertyChanged();
            ColorStyleStatics.FilterItems(value);
        }
    }

    public ICommand ClearSearchTextCommand => new DelegateCommand(() => SearchText = null);
}
