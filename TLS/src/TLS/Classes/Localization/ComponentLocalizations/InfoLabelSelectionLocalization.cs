/*
 * Holds the three translation items for picking an info label: the title, the search box text and
 * the button that applies the choice. Each property is backed by a private field that starts with
 * English text. Each setter stores a new item and calls the base class's OnPropertyChanged with
 * that property's name only when the item differs by !=, so assigning the current item again is
 * silent.
 */
namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class InfoLabelSelectionLocalization : BaseLocalization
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
        public UiTranslationItem SearchInfoLabelsBox
        {
            get => _searchInfoLabelsBox;
            set
            {
                if (_searchInfoLabelsBox != value)
                {
                    _searchInfoLabelsBox = value;
                    OnPropertyChanged(nameof(SearchInfoLabelsBox));
                }
            }
        }
        public UiTranslationItem UseInfoLabelButton
        {
            get => _useInfoLabelButton;
            set
            {
                if (_useInfoLabelButton != value)
                {
                    _useInfoLabelButton = value;
                    OnPropertyChanged(nameof(UseInfoLabelButton));
                }
            }
        }
        #endregion
        #region Private variables

        /// <summary>
        /// None of these defaults sets a ToolTip, unlike most buttons in the label description
        /// editor.
        /// </summary>
        private UiTranslationItem _searchInfoLabelsBox = new()
        {
            Text = "Search Info Labels",
        };
        private UiTranslationItem _title = new()
        {
            Text = "Select Info Label",
        };
        private UiTranslationItem _useInfoLabelButton = new()
        {
            Text = "Use Info Label",
        };
        #endregion
    }
}
