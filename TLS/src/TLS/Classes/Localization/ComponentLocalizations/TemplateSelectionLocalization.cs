/*
 * Exposes the translatable texts for a template selection view. Each is held in a field seeded
 * with English default text and replaced through a setter that calls the base class's
 * OnPropertyChanged with the property name only when the value changes.
 */
namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class TemplateSelectionLocalization : BaseLocalization
    {
        UiTranslationItem _searchTemplatesBox = new UiTranslationItem() { Text = "Search Templates" };

        public UiTranslationItem SearchTemplatesBox
        {
            get { return _searchTemplatesBox; }
            set
            {
                // Skipping an assignment of an equal value avoids a redundant change notification.
                if (_searchTemplatesBox == value) return;

                _searchTemplatesBox = value;

                OnPropertyChanged(nameof(SearchTemplatesBox));
            }
        }

        UiTranslationItem _title = new UiTranslationItem() { Text = "Select Template" };

        public UiTranslationItem Title
        {
            get { return _title; }
            set
            {
                if (_title == value) return;

                _title = value;

                OnPropertyChanged(nameof(Title));
            }
        }
    }
}
