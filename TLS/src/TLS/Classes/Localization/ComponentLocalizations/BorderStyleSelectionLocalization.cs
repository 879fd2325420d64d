/*
 * Holds two replaceable translation items with English defaults: the search box label and the
 * window title. Each setter calls OnPropertyChanged with the property's name only when given a
 * different instance.
 */
namespace TLS.Classes.Localization.ComponentLocalizations;

/// <summary>
/// Localization strings for <see cref="Controls.ComponentWindows.BorderStyleSelectionWindow"/>
/// </summary>
public class BorderStyleSelectionLocalization : BaseLocalization
{
    private UiTranslationItem _searchBorderStylesBox = new() { Text = "Search Border Styles" };

    public UiTranslationItem SearchBorderStylesBox
    {
        get => _searchBorderStylesBox;

        set
        {
            // The reference comparison means reassigning the current item is a no-op, while a
            // distinct item with identical text still notifies.
            if (ReferenceEquals(_searchBorderStylesBox, value))
                return;

            _searchBorderStylesBox = value;
            OnPropertyChanged(nameof(SearchBorderStylesBox));
        }
    }

    UiTranslationItem _title = new() { Text = "Select Border Style" };

    public UiTranslationItem Title
    {
        get => _title;

        set
        {
            if (ReferenceEquals(_title, value))
                return;

            _title = value;
            OnPropertyChanged(nameof(Title));
        }
    }
}
