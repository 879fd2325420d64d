/*
 * Keeps one replaceable translation item, the title for choosing an element to add, starting from
 * English text and handed to the base class's OnPropertyChanged whenever it is swapped.
 */
namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class InfoLabelEditorElementSelectionLocalization : BaseLocalization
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
        #endregion
        #region Private variables

        /// <summary>
        /// Only Text is set here, so the item's other members keep whatever UiTranslationItem
        /// defaults them to.
        /// </summary>
        private UiTranslationItem _title = new()
        {
            Text = "Select an element to add",
        };
        #endregion
    }
}
