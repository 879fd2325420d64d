/*
 * Holds the color style selection dialog's title and search box text, each starting with English
 * defaults; assigning a different item raises a change notification through the base class.
 */
using System.Windows;

namespace TLS.Classes.Localization.ComponentLocalizations
{
    /// <summary>
    /// Provides localization for the Color Style Selection dialog.
    /// </summary>
    public class ColorStyleSelectionLocalization : BaseLocalization
    {
        // Title and search box
        private UiTranslationItem _title = new UiTranslationItem { Text = "Select Color Style" };
        public UiTranslationItem Title
        {
            get => _title;
            // Assigning an item that == reports as equal to the current one returns early, so no
            // change notification fires.
            set { if (_title == value) return; _title = value; OnPropertyChanged(nameof(Title)); }
        }

        private UiTranslationItem _searchColorStylesBox = new UiTranslationItem { Text = "Search Color Styles" };
        public UiTranslationItem SearchColorStylesBox
        {
            get => _searchColorStylesBox;
            set { if (_searchColorStylesBox == value) return; _searchColorStylesBox = value; OnPropertyChanged(nameof(SearchColorStylesBox)); }
        }
    }
}
