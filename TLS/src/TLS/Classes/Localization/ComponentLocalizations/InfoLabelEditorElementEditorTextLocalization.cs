/*
 * Keeps one replaceable translation item, the title for editing a text element, starting from
 * English text and handed to the base class's OnPropertyChanged whenever it is swapped.
 */
namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class InfoLabelEditorElementEditorTextLocalization : BaseLocalization
    {
        #region Properties
        public UiTranslationItem Title
        {
            get => _title;
            set
            {
                // Assigning an item equal to the current one by != changes nothing and makes no
                // call.
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged(nameof(Title));
                }
            }
        }
        #endregion
        #region Private variables

        private UiTranslationItem _title = new()
        {
            Text = "Edit text element",
        };
        #endregion
    }
}
