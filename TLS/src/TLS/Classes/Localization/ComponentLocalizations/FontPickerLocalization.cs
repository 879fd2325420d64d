/*
 * Holds the font picker's title, loading message and sample sentence, each starting as English
 * text; replacing an item raises a change notification through the base class under the property's
 * own name, and assigning the same item again raises none.
 */
using System.Windows;

namespace TLS.Classes.Localization.ComponentLocalizations
{
    /// <summary>
    /// Provides localization for the font picker component.
    /// </summary>
    public class FontPickerLocalization : BaseLocalization
    {
        private UiTranslationItem _title = new UiTranslationItem { Text = "Select Font" };
        public UiTranslationItem Title
        {
            get => _title;
            set { if (_title == value) return; _title = value; OnPropertyChanged(nameof(Title)); }
        }

        private UiTranslationItem _loadingFontsLabel = new UiTranslationItem { Text = "Loading Fonts..." };
        public UiTranslationItem LoadingFontsLabel
        {
            get => _loadingFontsLabel;
            set { if (_loadingFontsLabel == value) return; _loadingFontsLabel = value; OnPropertyChanged(nameof(LoadingFontsLabel)); }
        }

        /// <summary>
        /// The default sample is a pangram, so a preview that uses it shows every letter of the
        /// English alphabet.
        /// </summary>
        private UiTranslationItem _theQuickBrownFoxLabel = new UiTranslationItem { Text = "The quick brown fox jumps over the lazy dog" };
        public UiTranslationItem TheQuickBrownFoxLabel
        {
            get => _theQuickBrownFoxLabel;
            set { if (_theQuickBrownFoxLabel == value) return; _theQuickBrownFoxLabel = value; OnPropertyChanged(nameof(TheQuickBrownFoxLabel)); }
        }
    }
}
