/*
 * Holds the display texts for the alignment picker: a title, a search-box caption, and a map from
 * alignment identifiers to readable English names. Each public property returns its backing field.
 * Assigning a different object replaces the field and raises PropertyChanged through
 * BaseLocalization, so bound views refresh.
 */
using System.Collections.Generic;

namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class AlignmentSelectionLocalization : BaseLocalization
    {
        /// <summary>
        /// Keys are alignment identifiers and values are the texts shown for them. A repeated key
        /// in this initializer makes Dictionary.Add throw when the object is built, so every new
        /// entry needs a distinct key.
        /// </summary>
        private Dictionary<string, string> _alignmentNames =
            new Dictionary<string, string>
            {
                {"BarcodeHorizontalTextAtBottomAlignment", "Barcode horizontal, ID at bottom"},
                {"BarcodeHorizontalTextAtBottomLabelDescriptionLeftAlignment", "Barcode horizontal, ID at bottom, text or logo on the left"},
                {"BarcodeHorizontalTextAtBottomLabelDescriptionRightAlignment", "Barcode horizontal, ID at bottom, text or logo on the right"},
                {"BarcodeHorizontalTextAtTopAlignment", "Barcode horizontal, ID at top"},
                {"BarcodeHorizontalTextAtTopLabelDescriptionLeftAlignment", "Barcode horizontal, ID at top, text or logo on the left"},
                {"BarcodeHorizontalTextAtTopLabelDescriptionRightAlignment", "Barcode horizontal, ID at top, text or logo on the right"},
                {"BarcodeOnlyAlignment", "Barcode only"},
                {"BarcodeVerticalTextOnTheLeftAlignment", "Barcode vertical, ID on the left"},
                {"BarcodeVerticalTextOnTheRightAlignment", "Barcode vertical, ID on the right"},
                {"NoBarcodeTextCenteredAlignment", "No barcode, ID centered"},
                {"NoBarcodeTextCenteredLabelDescriptionCenteredAlignment", "No barcode, ID centered, text or logo centered"},
                {"BarcodeHorizontalTextAndLabelDescriptionAtBottomAlignment", "Barcode horizontal, ID and text or logo at bottom"},
                {"BarcodeHorizontalTextAndLabelDescriptionAtTopAlignment", "Barcode horizontal, ID and text or logo at top"},
            };

        private UiTranslationItem _searchAlignmentsBox = new UiTranslationItem()
        {
            Text = "Search Alignments",
        };

        private UiTranslationItem _title = new UiTranslationItem()
        {
            Text = "Select Alignment"
        };

        public UiTranslationItem Title
        {
            get => _title;
            set
            {
                // An assignment that == judges equal to the current item returns here, so
                // rebinding the same object raises no notification.
                if (_title == value) return;
                _title = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem SearchAlignmentsBox
        {
            get => _searchAlignmentsBox;
            set
            {
                if (_searchAlignmentsBox == value) return;
                _searchAlignmentsBox = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only replacing the whole dictionary notifies listeners. Adding, removing or editing
        /// entries on the returned instance changes what readers see but raises no PropertyChanged,
        /// so a bound view may keep showing the old names.
        /// </summary>
        public Dictionary<string, string> AlignmentNames
        {
            get => _alignmentNames;
            set
            {
                if (_alignmentNames == value) return;
                _alignmentNames = value;
                OnPropertyChanged();
            }
        }
    }
}
