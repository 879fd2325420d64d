using System.Windows;

namespace TLS.Classes.Localization.ComponentLocalizations
{
    /// <summary>
    /// Provides localization for common controls used across dialogs.
    /// </summary>
    public class CommonControlsLocalization : BaseLocalization
    {
        /// <summary>
        /// Close button text and tooltip.
        /// </summary>
        private UiTranslationItem _closeButton = new UiTranslationItem { Text = "Close", ToolTip = "Close this dialog" };
        /// <summary>
        /// Text and ToolTip travel together in one item, so a translation replacing it must supply
        /// both or the tooltip is lost.
        /// </summary>
        public UiTranslationItem CloseButton
        {
            get => _closeButton;
            set { if (_closeButton == value) return; _closeButton = value; OnPropertyChanged(nameof(CloseButton)); }
        }

        /// <summary>
        /// OK button text and tooltip.
        /// </summary>
        private UiTranslationItem _okButton = new UiTranslationItem { Text = "OK", ToolTip = "Apply changes and close this dialog" };
        /// <summary>
        /// The equality check compares the item as a whole; editing Text inside the same item
        /// raises no notification here.
        /// </summary>
        public UiTranslationItem OkButton
        {
            get => _okButton;
            set { if (_okButton == value) return; _okButton = value; OnPropertyChanged(nameof(OkButton)); }
        }

        /// <summary>
        /// Cancel button text and tooltip.
        /// </summary>
        private UiTranslationItem _cancelButton = new UiTranslationItem { Text = "Cancel", ToolTip = "Cancel all actions and close this dialog" };
        public UiTranslationItem CancelButton
        {
            get => _cancelButton;
            set { if (_cancelButton == value) return; _cancelButton = value; OnPropertyChanged(nameof(CancelButton)); }
        }

        /// <summary>
        /// Text used when jumping to a specific page; format placeholders: {0} page number, {1} total pages.
        /// </summary>
        private UiTranslationItem _goToPageButton = new UiTranslationItem { Text = "Go to page {0} of {1}" };
        /// <summary>
        /// Both placeholders must survive translation, in any order; dropping {1} hides the total,
        /// while adding {2} makes string formatting throw.
        /// </summary>
        public UiTranslationItem GoToPageButton
        {
            get => _goToPageButton;
            // Assigning null is accepted and notified, so bound views must cope with a missing
            // item.
            set { if (_goToPageButton == value) return; _goToPageButton = value; OnPropertyChanged(nameof(GoToPageButton)); }
        }

        /// <summary>
        /// Text format used when jumping to a fixed zoom level; placeholder {0} zoom percentage.
        /// </summary>
        private UiTranslationItem _zoomToButton = new UiTranslationItem { Text = "Zoom to {0}%" };
        /// <summary>
        /// The literal percent sign follows {0}, so callers pass the bare number, for example 150
        /// giving "Zoom to 150%".
        /// </summary>
        public UiTranslationItem ZoomToButton
        {
            get => _zoomToButton;
            set { if (_zoomToButton == value) return; _zoomToButton = value; OnPropertyChanged(nameof(ZoomToButton)); }
        }

        /// <summary>
        /// This item has no tooltip, unlike the dialog buttons, so only its Text carries the
        /// description.
        /// </summary>
        private UiTranslationItem _zoomToggleButton = new UiTranslationItem { Text = "Switch between best fit and full page views" };
        public UiTranslationItem ZoomToggleButton
        {
            get => _zoomToggleButton;
            set { if (_zoomToggleButton == value) return; _zoomToggleButton = value; OnPropertyChanged(nameof(ZoomToggleButton)); }
        }
    }
}
