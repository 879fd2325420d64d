/*
 * Supplies the translatable texts for a template editor's settings view, one property per text,
 * each backed by a field seeded with an English default so a value exists before any translation
 * is applied. Every setter follows the same pattern: return if the new value compares equal to the
 * current one, store it, then call the base class's OnPropertyChanged with the property's own
 * name. Only replacing a whole item triggers notification; changing Text inside an existing item
 * goes through no setter here.
 */
using System.Linq;

namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class TemplatesEditorSettingsLocalization : BaseLocalization
    {
        /// <summary>
        /// The field is private, so a translation replaces the whole UiTranslationItem through the
        /// property below rather than touching this field.
        /// </summary>
        UiTranslationItem _alignmentSelectionLabel = new UiTranslationItem() { Text = "Alignment Selection" };

        public UiTranslationItem AlignmentSelectionLabel
        {
            get { return _alignmentSelectionLabel; }
            set
            {
                // The == check uses UiTranslationItem's equality operator, which compares
                // references unless that type overloads it, so reassigning the same instance stops
                // here without notifying.
                if (_alignmentSelectionLabel == value) return;

                _alignmentSelectionLabel = value;

                // Called after the assignment so any handler that reads AlignmentSelectionLabel
                // during notification already sees the new item.
                OnPropertyChanged(nameof(AlignmentSelectionLabel));
            }
        }

        /// <summary>
        /// A multi-sentence default, unlike the short captions elsewhere in this class.
        /// </summary>
        UiTranslationItem _alignmentExplanationLabel = new UiTranslationItem() { Text = "The selected alignment is for display purposes only. This options helps setting up a template for the different alignment types. Alignments may not use all of the values available." };

        public UiTranslationItem AlignmentExplanationLabel
        {
            get { return _alignmentExplanationLabel; }
            set
            {
                if (_alignmentExplanationLabel == value) return;

                _alignmentExplanationLabel = value;

                // nameof ties the notified name to the property, so renaming the property cannot
                // leave listeners waiting on a stale string.
                OnPropertyChanged(nameof(AlignmentExplanationLabel));
            }
        }

        UiTranslationItem _generalFormatSettingsLabel = new UiTranslationItem() { Text = "General Format Settings" };

        public UiTranslationItem GeneralFormatSettingsLabel
        {
            get { return _generalFormatSettingsLabel; }
            set
            {
                // Example: setting GeneralFormatSettingsLabel to a new item with Text "Formatting"
                // stores it and calls OnPropertyChanged("GeneralFormatSettingsLabel"); setting it
                // again to that same item returns here with no call.
                if (_generalFormatSettingsLabel == value) return;

                _generalFormatSettingsLabel = value;

                OnPropertyChanged(nameof(GeneralFormatSettingsLabel));
            }
        }

        /// <summary>
        /// Like every field here it is initialized inline, so each instance of the class gets its
        /// own UiTranslationItem objects rather than shared ones.
        /// </summary>
        UiTranslationItem _paperSizeLabel = new UiTranslationItem() { Text = "Paper size" };

        public UiTranslationItem PaperSizeLabel
        {
            get { return _paperSizeLabel; }
            set
            {
                // With reference equality, assigning null passes this guard while the field holds
                // an item, so the property can end up null and code reading its Text must allow
                // for that.
                if (_paperSizeLabel == value) return;

                _paperSizeLabel = value;

                OnPropertyChanged(nameof(PaperSizeLabel));
            }
        }

        /// <summary>
        /// A button caption among the label captions; it follows the same notify-on-change pattern.
        /// </summary>
        UiTranslationItem _selectButton = new UiTranslationItem() { Text = "Select" };

        public UiTranslationItem SelectButton
        {
            get { return _selectButton; }
            set
            {
                if (_selectButton == value) return;

                _selectButton = value;

                OnPropertyChanged(nameof(SelectButton));
            }
        }

        UiTranslationItem _numberOfColumnsLabel = new UiTranslationItem() { Text = "Number of columns" };

        public UiTranslationItem NumberOfColumnsLabel
        {
            get { return _numberOfColumnsLabel; }
            set
            {
                // Each property guards, stores and notifies on its own, so replacing several items
                // raises one OnPropertyChanged call per changed property, in assignment order.
                if (_numberOfColumnsLabel == value) return;

                _numberOfColumnsLabel = value;

                OnPropertyChanged(nameof(NumberOfColumnsLabel));
            }
        }

        /// <summary>
        /// A separate item from the column count caption above, so the two take separate
        /// translations.
        /// </summary>
        UiTranslationItem _numberOfLabelsPerPageLabel = new UiTranslationItem() { Text = "Number of labels per page" };

        public UiTranslationItem NumberOfLabelsPerPageLabel
        {
            get { return _numberOfLabelsPerPageLabel; }
            set
            {
                if (_numberOfLabelsPerPageLabel == value) return;

                _numberOfLabelsPerPageLabel = value;

                OnPropertyChanged(nameof(NumberOfLabelsPerPageLabel));
            }
        }

        UiTranslationItem _numberOfLabelCharactersLabel = new UiTranslationItem() { Text = "Number of label characters" };

        public UiTranslationItem NumberOfLabelCharactersLabel
        {
            get { return _numberOfLabelCharactersLabel; }
            set
            {
                if (_numberOfLabelCharactersLabel == value) return;

                _numberOfLabelCharactersLabel = value;

                OnPropertyChanged(nameof(NumberOfLabelCharactersLabel));
            }
        }

        UiTranslationItem _useMediaTypeLabel = new UiTranslationItem() { Text = "Use media type" };

        public UiTranslationItem UseMediaTypeLabel
        {
            get { return _useMediaTypeLabel; }
            set
            {
                // No check is made on the item or its Text, so an item with empty Text is stored
                // and notified as given.
                if (_useMediaTypeLabel == value) return;

                _useMediaTypeLabel = value;

                OnPropertyChanged(nameof(UseMediaTypeLabel));
            }
        }

        /// <summary>
        /// Heading default for the offset and size captions that follow; those entries share no
        /// state with each other.
        /// </summary>
        UiTranslationItem _marginsAndSizesLabel = new UiTranslationItem() { Text = "Margins and Sizes" };

        public UiTranslationItem MarginsAndSizesLabel
        {
            get { return _marginsAndSizesLabel; }
            set
            {
                if (_marginsAndSizesLabel == value) return;

                _marginsAndSizesLabel = value;

                OnPropertyChanged(nameof(MarginsAndSizesLabel));
            }
        }

        UiTranslationItem _offsetFromTopLabel = new UiTranslationItem() { Text = "Offset from top" };

        public UiTranslationItem OffsetFromTopLabel
        {
            get { return _offsetFromTopLabel; }
            set
            {
                // Returning early for an equal value also avoids redundant refreshes when a whole
                // translation set is reapplied with unchanged items.
                if (_offsetFromTopLabel == value) return;

                _offsetFromTopLabel = value;

                OnPropertyChanged(nameof(OffsetFromTopLabel));
            }
        }

        UiTranslationItem _offsetFromLeftLabel = new UiTranslationItem() { Text = "Offset from left" };

        public UiTranslationItem OffsetFromLeftLabel
        {
            get { return _offsetFromLeftLabel; }
            set
            {
                if (_offsetFromLeftLabel == value) return;

                _offsetFromLeftLabel = value;

                OnPropertyChanged(nameof(OffsetFromLeftLabel));
            }
        }

        UiTranslationItem _offsetNextRowLabel = new UiTranslationItem() { Text = "Offset next row" };

        public UiTranslationItem OffsetNextRowLabel
        {
            get { return _offsetNextRowLabel; }
            set
            {
                if (_offsetNextRowLabel == value) return;

                _offsetNextRowLabel = value;

                OnPropertyChanged(nameof(OffsetNextRowLabel));
            }
        }

        UiTranslationItem _offsetNextColumnLabel = new UiTranslationItem() { Text = "Offset next column" };

        public UiTranslationItem OffsetNextColumnLabel
        {
            get { return _offsetNextColumnLabel; }
            set
            {
                if (_offsetNextColumnLabel == value) return;

                _offsetNextColumnLabel = value;

                OnPropertyChanged(nameof(OffsetNextColumnLabel));
            }
        }

        /// <summary>
        /// Width and height captions come in pairs for label, textbox and barcode; each member of a
        /// pair has its own field and notification name.
        /// </summary>
        UiTranslationItem _labelWidthLabel = new UiTranslationItem() { Text = "Label width" };

        public UiTranslationItem LabelWidthLabel
        {
            get { return _labelWidthLabel; }
            set
            {
                if (_labelWidthLabel == value) return;

                _labelWidthLabel = value;

                OnPropertyChanged(nameof(LabelWidthLabel));
            }
        }

        UiTranslationItem _labelHeightLabel = new UiTranslationItem() { Text = "Label height" };

        public UiTranslationItem LabelHeightLabel
        {
            get { return _labelHeightLabel; }
            set
            {
                if (_labelHeightLabel == value) return;

                _labelHeightLabel = value;

                OnPropertyChanged(nameof(LabelHeightLabel));
            }
        }

        UiTranslationItem _textboxWidthLabel = new UiTranslationItem() { Text = "Textbox width" };

        public UiTranslationItem TextboxWidthLabel
        {
            get { return _textboxWidthLabel; }
            set
            {
                if (_textboxWidthLabel == value) return;

                _textboxWidthLabel = value;

                OnPropertyChanged(nameof(TextboxWidthLabel));
            }
        }

        UiTranslationItem _textboxHeightLabel = new UiTranslationItem() { Text = "Textbox height" };

        public UiTranslationItem TextboxHeightLabel
        {
            get { return _textboxHeightLabel; }
            set
            {
                if (_textboxHeightLabel == value) return;

                _textboxHeightLabel = value;

                OnPropertyChanged(nameof(TextboxHeightLabel));
            }
        }

        UiTranslationItem _textboxOffsetLeftLabel = new UiTranslationItem() { Text = "Textbox offset left" };

        public UiTranslationItem TextboxOffsetLeftLabel
        {
            get { return _textboxOffsetLeftLabel; }
            set
            {
                if (_textboxOffsetLeftLabel == value) return;

                _textboxOffsetLeftLabel = value;

                OnPropertyChanged(nameof(TextboxOffsetLeftLabel));
            }
        }

        UiTranslationItem _barcodeWidthLabel = new UiTranslationItem() { Text = "Barcode width" };

        public UiTranslationItem BarcodeWidthLabel
        {
            get { return _barcodeWidthLabel; }
            set
            {
                if (_barcodeWidthLabel == value) return;

                _barcodeWidthLabel = value;

                OnPropertyChanged(nameof(BarcodeWidthLabel));
            }
        }

        UiTranslationItem _barcodeHeightLabel = new UiTranslationItem() { Text = "Barcode height" };

        public UiTranslationItem BarcodeHeightLabel
        {
            get { return _barcodeHeightLabel; }
            set
            {
                if (_barcodeHeightLabel == value) return;

                _barcodeHeightLabel = value;

                OnPropertyChanged(nameof(BarcodeHeightLabel));
            }
        }

        /// <summary>
        /// Heading default for the font captions that follow, covering label, media type and custom
        /// text.
        /// </summary>
        UiTranslationItem _fontsLabel = new UiTranslationItem() { Text = "Fonts" };

        public UiTranslationItem FontsLabel
        {
            get { return _fontsLabel; }
            set
            {
                if (_fontsLabel == value) return;

                _fontsLabel = value;

                OnPropertyChanged(nameof(FontsLabel));
            }
        }

        /// <summary>
        /// Each font caption is a separate item, so a translation set that supplies only some of
        /// them leaves the rest at their English defaults.
        /// </summary>
        UiTranslationItem _labelFontLabel = new UiTranslationItem() { Text = "Label font" };

        public UiTranslationItem LabelFontLabel
        {
            get { return _labelFontLabel; }
            set
            {
                if (_labelFontLabel == value) return;

                _labelFontLabel = value;

                OnPropertyChanged(nameof(LabelFontLabel));
            }
        }

        UiTranslationItem _mediaTypeFontLabel = new UiTranslationItem() { Text = "Media type font" };

        public UiTranslationItem MediaTypeFontLabel
        {
            get { return _mediaTypeFontLabel; }
            set
            {
                if (_mediaTypeFontLabel == value) return;

                _mediaTypeFontLabel = value;

                OnPropertyChanged(nameof(MediaTypeFontLabel));
            }
        }

        UiTranslationItem _customTextFontLabel = new UiTranslationItem() { Text = "Customtext font" };

        public UiTranslationItem CustomTextFontLabel
        {
            get { return _customTextFontLabel; }
            set
            {
                // Last property in the class; any added text should repeat this guard, store and
                // notify sequence so listeners stay in step.
                if (_customTextFontLabel == value) return;

                _customTextFontLabel = value;

                // Reached only once per actual change, because the guard above returns for an
                // equal value.
                OnPropertyChanged(nameof(CustomTextFontLabel));
            }
        }
    }
}
