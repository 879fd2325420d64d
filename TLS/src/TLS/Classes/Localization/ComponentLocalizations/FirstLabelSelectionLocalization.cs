using System.Windows;

namespace TLS.Classes.Localization.ComponentLocalizations
{
    /// <summary>
    /// Provides localization for the first-label and number-of-labels selection component.
    /// </summary>
    public class FirstLabelSelectionLocalization : BaseLocalization
    {
        /// <summary>
        /// Localized title/dialog text.
        /// </summary>
        private UiTranslationItem _title = new UiTranslationItem { Text = "Edit First Label and Number of Labels" };
        /// <summary>
        /// Every property follows the same pattern: a default English item, a setter that returns
        /// early on the same reference, then a notification named with nameof so renames stay in
        /// step with bindings.
        /// </summary>
        public UiTranslationItem Title
        {
            get => _title;
            set { if (_title == value) return; _title = value; OnPropertyChanged(nameof(Title)); }
        }

        /// <summary>
        /// Text for editing the first label.
        /// </summary>
        private UiTranslationItem _editFirstLabelHereLabel = new UiTranslationItem { Text = "Edit first label here" };
        public UiTranslationItem EditFirstLabelHereLabel
        {
            get => _editFirstLabelHereLabel;
            set { if (_editFirstLabelHereLabel == value) return; _editFirstLabelHereLabel = value; OnPropertyChanged(nameof(EditFirstLabelHereLabel)); }
        }

        /// <summary>
        /// Label describing the number of labels setting.
        /// </summary>
        private UiTranslationItem _numberOfLabelsLabel = new UiTranslationItem { Text = "Number of Labels" };
        public UiTranslationItem NumberOfLabelsLabel
        {
            get => _numberOfLabelsLabel;
            set { if (_numberOfLabelsLabel == value) return; _numberOfLabelsLabel = value; OnPropertyChanged(nameof(NumberOfLabelsLabel)); }
        }

        /// <summary>
        /// Format used when displaying the maximum number of labels.
        /// </summary>
        private UiTranslationItem _maximumLabelsLabel = new UiTranslationItem { Text = "With your combination of fixed and variable letters, you can create up to {0} labels." };
        /// <summary>
        /// {0} receives the maximum count; a translation must keep exactly that placeholder or the
        /// count is not shown.
        /// </summary>
        public UiTranslationItem MaximumLabelsLabel
        {
            get => _maximumLabelsLabel;
            set { if (_maximumLabelsLabel == value) return; _maximumLabelsLabel = value; OnPropertyChanged(nameof(MaximumLabelsLabel)); }
        }

        /// <summary>
        /// Text displayed when only one label can be generated.
        /// </summary>
        private UiTranslationItem _oneLabelLabel = new UiTranslationItem { Text = "Without any variable characters, you can create exactly 1 label." };
        /// <summary>
        /// Separate fixed wording for the single-label case, so no count is formatted into it and
        /// it needs no placeholder.
        /// </summary>
        public UiTranslationItem OneLabelLabel
        {
            get => _oneLabelLabel;
            set { if (_oneLabelLabel == value) return; _oneLabelLabel = value; OnPropertyChanged(nameof(OneLabelLabel)); }
        }

        /// <summary>
        /// Format used to show a character of the label by its index.
        /// </summary>
        private UiTranslationItem _labelCharacterLabel = new UiTranslationItem { Text = "Character {0}" };
        /// <summary>
        /// {0} is the character's index, for example "Character 3"; the index base is set by the
        /// caller.
        /// </summary>
        public UiTranslationItem LabelCharacterLabel
        {
            get => _labelCharacterLabel;
            set { if (_labelCharacterLabel == value) return; _labelCharacterLabel = value; OnPropertyChanged(nameof(LabelCharacterLabel)); }
        }

        /// <summary>
        /// Text for the fixed/variable toggle button.
        /// </summary>
        private UiTranslationItem _fixedVariableButton = new UiTranslationItem { Text = "Switch between variable and fixed mode" };
        /// <summary>
        /// Shared text for a button that flips between two modes, so it should name both rather
        /// than the current one.
        /// </summary>
        public UiTranslationItem FixedVariableButton
        {
            get => _fixedVariableButton;
            set { if (_fixedVariableButton == value) return; _fixedVariableButton = value; OnPropertyChanged(nameof(FixedVariableButton)); }
        }

        /// <summary>
        /// Text for searching predefined media types.
        /// </summary>
        private UiTranslationItem _searchMediaTypeButton = new UiTranslationItem { Text = "Search for predefined media types" };
        /// <summary>
        /// Media type search and label live here, beside the label-count texts, as part of the same
        /// first-label dialog.
        /// </summary>
        public UiTranslationItem SearchMediaTypeButton
        {
            get => _searchMediaTypeButton;
            set { if (_searchMediaTypeButton == value) return; _searchMediaTypeButton = value; OnPropertyChanged(nameof(SearchMediaTypeButton)); }
        }

        /// <summary>
        /// Label for the media type area.
        /// </summary>
        private UiTranslationItem _mediaTypeLabel = new UiTranslationItem { Text = "Media Type" };
        public UiTranslationItem MediaTypeLabel
        {
            get => _mediaTypeLabel;
            set { if (_mediaTypeLabel == value) return; _mediaTypeLabel = value; OnPropertyChanged(nameof(MediaTypeLabel)); }
        }
    }
}
