/*
 * Holds the title and search box translation items for picking a label description, each backed by
 * a field that starts with English text. A setter stores a differing item and calls the base
 * class's OnPropertyChanged with the property name, and an item equal by != is ignored.
 */
namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class LabelDescriptionSelectionLocalization : BaseLocalization
    {
        #region Properties
        public UiTranslationItem Title
        {
            get => _title;
            set
            {
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged(nameof(Title));
                }
            }
        }
        public UiTranslationItem SearchLabelDescriptionsBox
        {
            get => _searchLabelDescriptionsBox;
            set
            {
                if (_searchLabelDescriptionsBox != value)
                {
                    _searchLabelDescriptionsBox = value;
                    OnPropertyChanged(nameof(SearchLabelDescriptionsBox));
                }
            }
        }
        #endregion
        #region Private variables

        /// <summary>
        /// This is a separate object from the editor's search box item, even though both start with
        /// the same text.
        /// </summary>
        private UiTranslationItem _searchLabelDescriptionsBox = new()
        {
            Text = "Search Label Descriptions",
        };
        private UiTranslationItem _title = new()
        {
            Text = "Select Label Description",
        };
        #endregion
    }
}
