/*
 * Groups the texts for the border-style editor: command buttons with tooltips, status labels about
 * the selected style, a search-box caption, a default name, and a nested settings localization.
 * Each property returns its backing field. Assigning a different object stores it and raises
 * PropertyChanged with the property's own name through BaseLocalization. The nested
 * BorderStylesEditorSettingsLocalization is created along with the parent, so a new instance
 * starts with both levels filled with English defaults.
 */
namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class BorderStylesEditorLocalization : BaseLocalization
    {
        /// <summary>
        /// Created here so that the settings texts exist as soon as this object does. This class
        /// does not subscribe to the nested object's PropertyChanged, so changes inside it are
        /// raised only on the nested object.
        /// </summary>
        private BorderStylesEditorSettingsLocalization _borderStylesEditorSettings = new BorderStylesEditorSettingsLocalization();

        private UiTranslationItem _cloneButton = new UiTranslationItem()
        {
            Text = "Clone",
            ToolTip = "Clone this configuration"
        };

        private UiTranslationItem _deleteButton = new UiTranslationItem()
        {
            Text = "Delete",
            ToolTip = "Delete this configuration"
        };

        /// <summary>
        /// The four status texts (editable, read-only, unsaved changes, valid signature) are plain
        /// labels with no ToolTip. This class only holds them and has no logic that chooses among
        /// them.
        /// </summary>
        private UiTranslationItem _editableLabel = new UiTranslationItem()
        {
            Text = "This border style can be edited"
        };

        private UiTranslationItem _exportButton = new UiTranslationItem()
        {
            Text = "Export",
            ToolTip = "Export this configuration"
        };

        private UiTranslationItem _importButton = new UiTranslationItem()
        {
            Text = "Import",
            ToolTip = "Import configuration from file"
        };

        private UiTranslationItem _metaDataButton = new UiTranslationItem()
        {
            Text = "Metadata",
            ToolTip = "Edit metadata for the selected style"
        };

        private UiTranslationItem _openFolderButton = new UiTranslationItem()
        {
            Text = "Open Folder",
            ToolTip = "Open the parent folder of this configuration in Windows Explorer"
        };

        private UiTranslationItem _readOnlyLabel = new UiTranslationItem()
        {
            Text = "This standard border style cannot be edited"
        };

        /// <summary>
        /// Unlike the Undo and Redo items in AutomaticModeLocalization, these two set no ToolTip,
        /// so it stays at UiTranslationItem's default.
        /// </summary>
        private UiTranslationItem _redoButton = new UiTranslationItem()
        {
            Text = "Redo"
        };

        private UiTranslationItem _saveButton = new UiTranslationItem()
        {
            Text = "Save",
            ToolTip = "Save this configuration"
        };

        /// <summary>
        /// Caption for the search field; like the status labels, it has Text only.
        /// </summary>
        private UiTranslationItem _searchBorderStylesBox = new UiTranslationItem()
        {
            Text = "Search Border Styles"
        };

        private UiTranslationItem _undoButton = new UiTranslationItem()
        {
            Text = "Undo"
        };

        private UiTranslationItem _unsavedChangesLabel = new UiTranslationItem()
        {
            Text = "This border style has unsaved changes"
        };

        private UiTranslationItem _validSignatureLabel = new UiTranslationItem()
        {
            Text = "This standard border style has a valid signature"
        };

        private UiTranslationItem _newButton = new UiTranslationItem()
        {
            Text = "New",
            ToolTip = "Create a new configuration"
        };

        /// <summary>
        /// A default name rather than a button caption. It is held in the same UiTranslationItem
        /// shape, so it is replaced and notified the same way as the captions.
        /// </summary>
        private UiTranslationItem _newConfigDefaultName = new UiTranslationItem()
        {
            Text = "New BorderStyle",
        };

        public UiTranslationItem NewConfigDefaultName
        {
            get => _newConfigDefaultName;
            set
            {
                // Reassigning the current item returns here without notifying. A null passes
                // through and is stored.
                if (_newConfigDefaultName == value) return;
                _newConfigDefaultName = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem NewButton
        {
            get => _newButton;
            set
            {
                if (_newButton == value) return;
                _newButton = value;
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

        public UiTranslationItem CloneButton
        {
            get => _cloneButton;
            set
            {
                if (_cloneButton == value) return;
                _cloneButton = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem OpenFolderButton
        {
            get => _openFolderButton;
            set
            {
                if (_openFolderButton == value) return;
                _openFolderButton = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem DeleteButton
        {
            get => _deleteButton;
            set
            {
                if (_deleteButton == value) return;
                _deleteButton = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Export and Import are separate items with opposite tooltips, so each can be replaced
        /// independently.
        /// </summary>
        public UiTranslationItem ExportButton
        {
            get => _exportButton;
            set
            {
                if (_exportButton == value) return;
                _exportButton = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem ImportButton
        {
            get => _importButton;
            set
            {
                if (_importButton == value) return;
                _importButton = value;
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

        public UiTranslationItem SearchBorderStylesBox
        {
            get => _searchBorderStylesBox;
            set
            {
                if (_searchBorderStylesBox == value) return;
                _searchBorderStylesBox = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem ValidSignatureLabel
        {
            get => _validSignatureLabel;
            set
            {
                if (_validSignatureLabel == value) return;
                _validSignatureLabel = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem ReadOnlyLabel
        {
            get => _readOnlyLabel;
            set
            {
                if (_readOnlyLabel == value) return;
                _readOnlyLabel = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem EditableLabel
        {
            get => _editableLabel;
            set
            {
                if (_editableLabel == value) return;
                _editableLabel = value;
                OnPropertyChanged();
            }
        }

        public UiTranslationItem UnsavedChangesLabel
        {
            get => _unsavedChangesLabel;
            set
            {
                if (_unsavedChangesLabel == value) return;
                _unsavedChangesLabel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Metadata button caption and tooltip; it raises PropertyChanged under the name
        /// MetaDataButton, the spelling bindings must use.
        /// </summary>
        public UiTranslationItem MetaDataButton
        {
            get => _metaDataButton;
            set
            {
                if (_metaDataButton == value) return;
                _metaDataButton = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Swapping the nested object raises PropertyChanged for BorderStylesEditorSettings on this
        /// parent, so path bindings through it resolve against the new instance. Handlers attached
        /// directly to the old instance stay attached to the old one.
        /// </summary>
        public BorderStylesEditorSettingsLocalization BorderStylesEditorSettings
        {
            get => _borderStylesEditorSettings;
            set
            {
                // A null assignment is stored like any other value, after which
                // BorderStylesEditorSettings returns null to every reader.
                if (_borderStylesEditorSettings == value) return;
                _borderStylesEditorSettings = value;
                OnPropertyChanged();
            }
        }
    }
}
