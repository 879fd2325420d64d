/*
 * Supplies captions and tooltips for a set of commands and labels. Each is a UiTranslationItem
 * seeded with an English default in its field initializer, so a new instance starts fully
 * populated. Every public property pairs with one backing field: reading returns the current item,
 * and assigning a different item stores it and calls OnPropertyChanged. The CallerMemberName
 * argument of that call becomes the property's own name, so a loader can swap items one at a time
 * while each bound control updates for its own property only.
 */
namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class AutomaticModeLocalization : BaseLocalization
    {
        private UiTranslationItem _advancedOptionsButton = new UiTranslationItem()
        {
            Text = "Advanced Options",
        };

        /// <summary>
        /// The {0} slot follows .NET composite formatting. If this text is passed to String.Format,
        /// a replacement must keep the slot for the supplied value to appear. Unpaired braces
        /// elsewhere in the text would make that call throw a FormatException.
        /// </summary>
        private UiTranslationItem _advancedOptionsSelectedLabel = new UiTranslationItem()
        {
            Text = "{0} advanced options selected",
        };

        /// <summary>
        /// This is the only item in this class that sets Context. Every other item leaves Context
        /// at UiTranslationItem's default.
        /// </summary>
        private UiTranslationItem _alignmentButton = new UiTranslationItem()
        {
            Text = "Alignment",
            Context = UiTranslationContext.Button,
        };

        private UiTranslationItem _borderStyleButton = new UiTranslationItem()
        {
            Text = "Border Style"
        };

        private UiTranslationItem _colorStyleButton = new UiTranslationItem()
        {
            Text = "Color Style"
        };

        private UiTranslationItem _labelDescriptionButton = new UiTranslationItem()
        {
            Text = "Label Description"
        };

        /// <summary>
        /// Items like this one carry two texts, a caption and a ToolTip. Items such as the Template
        /// and First Label buttons set only Text and leave ToolTip unset.
        /// </summary>
        private UiTranslationItem _exportLabelsButton = new UiTranslationItem()
        {
            Text = "Export Labels",
            ToolTip = "Export the current document",
        };

        private UiTranslationItem _firstLabelButton = new UiTranslationItem()
        {
            Text = "First Label and Number of Labels",
        };

        private UiTranslationItem _ghostLabelsButton = new UiTranslationItem()
        {
            Text = "Ghost Labels",
            ToolTip = "Show or hide ghost labels",
        };

        private UiTranslationItem _infoLabelButton = new UiTranslationItem()
        {
            Text = "Info Label",
            ToolTip = "Configure an info label for the current document",
        };

        private UiTranslationItem _newButton = new UiTranslationItem()
        {
            Text = "New",
            ToolTip = "Create a new configuration",
        };

        private UiTranslationItem _openButton = new UiTranslationItem()
        {
            Text = "Open",
            ToolTip = "Open an existing configuration",
        };

        private UiTranslationItem _pageLayoutButton = new UiTranslationItem()
        {
            Text = "Page Layout",
            ToolTip = "Configure page layout for the current document",
        };

        private UiTranslationItem _printerCalibrationButton = new UiTranslationItem()
        {
            Text = "Printer Calibration",
            ToolTip = "Select printer calibration to be displayed on the document",
        };

        private UiTranslationItem _printLabelsButton = new UiTranslationItem()
        {
            Text = "Print Labels",
            ToolTip = "Print the current document",
        };

        private UiTranslationItem _redoButton = new UiTranslationItem()
        {
            Text = "Redo",
            ToolTip = "Redo the last undone action",
        };

        private UiTranslationItem _saveAsButton = new UiTranslationItem()
        {
            Text = "Save As",
            ToolTip = "Save this configuration as a new file",
        };

        private UiTranslationItem _saveButton = new UiTranslationItem()
        {
            Text = "Save",
            ToolTip = "Save this configuration",
        };

        private UiTranslationItem _setAsStartingPointButton = new UiTranslationItem()
        {
            Text = "Set as Starting Point",
            ToolTip = "Set the selected label as the starting point",
        };

        /// <summary>
        /// Text only, with no ToolTip; a bound control receives whatever default UiTranslationItem
        /// gives that member.
        /// </summary>
        private UiTranslationItem _templateButton = new UiTranslationItem()
        {
            Text = "Template",
        };

        private UiTranslationItem _undoButton = new UiTranslationItem()
        {
            Text = "Undo",
            ToolTip = "Undo the last action",
        };

        /// <summary>
        /// The two What's this? items share a caption and differ only in ToolTip. They are separate
        /// objects, so replacing or editing one leaves the other untouched.
        /// </summary>
        private UiTranslationItem _whatsThisGhostLabelButton = new UiTranslationItem()
        {
            Text = "What's this?",
            ToolTip = "What is a ghost label?",
        };

        private UiTranslationItem _whatsThisTrialLabelButton = new UiTranslationItem()
        {
            Text = "What's this?",
            ToolTip = "What is a trial label?",
        };

        /// <summary>
        /// Adding a new text needs both a backing field and a property with this same
        /// compare-store-notify setter; a field without a property cannot be replaced with
        /// notification.
        /// </summary>
        public UiTranslationItem NewButton
        {
            get => _newButton;
            set
            {
                // The comparison uses ==, so assigning the item already held, or one the operator
                // deems equal, returns early and raises nothing. This setter does not reject null;
                // a null is stored and then returned by the getter.
                if (_newButton == value) return;
                _newButton = value;
                // Raised only after the field is updated, so a handler that reads NewButton inside
                // the event already sees the new item.
                OnPropertyChanged();
            }
        }
        public UiTranslationItem OpenButton
        {
            get => _openButton;
            set
            {
                if (_openButton == value) return;
                _openButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem SaveButton
        {
            get => _saveButton;
            set
            {
                if (_saveButton == value) return;
                _saveButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem SaveAsButton
        {
            get => _saveAsButton;
            set
            {
                if (_saveAsButton == value) return;
                _saveAsButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem UndoButton
        {
            get => _undoButton;
            set
            {
                if (_undoButton == value) return;
                _undoButton = value;
                // The event carries only the property name, here UndoButton, not the item, so
                // listeners must read the property back to get the new texts.
                OnPropertyChanged();
            }
        }
        public UiTranslationItem RedoButton
        {
            get => _redoButton;
            set
            {
                if (_redoButton == value) return;
                _redoButton = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Print and Export share the same shape: a verb caption plus a tooltip naming the current
        /// document.
        /// </summary>
        public UiTranslationItem PrintLabelsButton
        {
            get => _printLabelsButton;
            set
            {
                if (_printLabelsButton == value) return;
                _printLabelsButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem ExportLabelsButton
        {
            get => _exportLabelsButton;
            set
            {
                if (_exportLabelsButton == value) return;
                _exportLabelsButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem InfoLabelButton
        {
            get => _infoLabelButton;
            set
            {
                if (_infoLabelButton == value) return;
                _infoLabelButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem PageLayoutButton
        {
            get => _pageLayoutButton;
            set
            {
                if (_pageLayoutButton == value) return;
                _pageLayoutButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem GhostLabelsButton
        {
            get => _ghostLabelsButton;
            set
            {
                if (_ghostLabelsButton == value) return;
                _ghostLabelsButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem PrinterCalibrationButton
        {
            get => _printerCalibrationButton;
            set
            {
                if (_printerCalibrationButton == value) return;
                _printerCalibrationButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem WhatsThisGhostLabelButton
        {
            get => _whatsThisGhostLabelButton;
            set
            {
                if (_whatsThisGhostLabelButton == value) return;
                _whatsThisGhostLabelButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem WhatsThisTrialLabelButton
        {
            get => _whatsThisTrialLabelButton;
            set
            {
                if (_whatsThisTrialLabelButton == value) return;
                _whatsThisTrialLabelButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem SetAsStartingPointButton
        {
            get => _setAsStartingPointButton;
            set
            {
                if (_setAsStartingPointButton == value) return;
                _setAsStartingPointButton = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Replacing this item swaps the whole format text. The new Text should still contain the
        /// {0} slot that the default has.
        /// </summary>
        public UiTranslationItem AdvancedOptionsSelectedLabel
        {
            get => _advancedOptionsSelectedLabel;
            set
            {
                if (_advancedOptionsSelectedLabel == value) return;
                _advancedOptionsSelectedLabel = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem LabelDescriptionButton
        {
            get => _labelDescriptionButton;
            set
            {
                if (_labelDescriptionButton == value) return;
                _labelDescriptionButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem TemplateButton
        {
            get => _templateButton;
            set
            {
                if (_templateButton == value) return;
                _templateButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem ColorStyleButton
        {
            get => _colorStyleButton;
            set
            {
                if (_colorStyleButton == value) return;
                _colorStyleButton = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Replacing this item with one lacking Context drops the only Context value in the class,
        /// because the whole item is swapped.
        /// </summary>
        public UiTranslationItem AlignmentButton
        {
            get => _alignmentButton;
            set
            {
                if (_alignmentButton == value) return;
                _alignmentButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem BorderStyleButton
        {
            get => _borderStyleButton;
            set
            {
                if (_borderStyleButton == value) return;
                _borderStyleButton = value;
                OnPropertyChanged();
            }
        }
        public UiTranslationItem AdvancedOptionsButton
        {
            get => _advancedOptionsButton;
            set
            {
                if (_advancedOptionsButton == value) return;
                _advancedOptionsButton = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Like every property here, this raises PropertyChanged only when the item is replaced.
        /// Changing Text or ToolTip on the held item goes through UiTranslationItem itself and is
        /// not relayed by this class.
        /// </summary>
        public UiTranslationItem FirstLabelButton
        {
            get => _firstLabelButton;
            set
            {
                if (_firstLabelButton == value) return;
                _firstLabelButton = value;
                OnPropertyChanged();
            }
        }
    }
}
