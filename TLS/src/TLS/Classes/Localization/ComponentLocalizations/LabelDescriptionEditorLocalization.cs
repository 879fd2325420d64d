/*
 * Gathers the strings the label description editor shows: its buttons, the search box, sentences
 * about the selected description's signature, read-only, editable and unsaved states, the name for
 * a new configuration, and a nested localization for the color styles settings. Each property is
 * backed by a private field that starts with English text, and most buttons also start with a
 * tooltip. A setter stores the new object and calls the base class's OnPropertyChanged with the
 * property's name only when the value differs by !=, so setting the same object twice gives one
 * call.
 */
namespace TLS.Classes.Localization.ComponentLocalizations
{
    public class LabelDescriptionEditorLocalization : BaseLocalization
    {
        #region Properties
        /// <summary>
        /// The default Text, "New Label Description", is a name string rather than a button
        /// caption, and no ToolTip is set for it.
        /// </summary>
        public UiTranslationItem NewConfigDefaultName
        {
            get => _newConfigDefaultName;
            set
            {
                // What counts as a change depends on how != behaves for UiTranslationItem; an
                // equal item leaves both the field and the notification untouched.
                if (_newConfigDefaultName != value)
                {
                    _newConfigDefaultName = value;
                    OnPropertyChanged(nameof(NewConfigDefaultName));
                }
            }
        }
        public UiTranslationItem NewButton
        {
            get => _newButton;
            set
            {
                if (_newButton != value)
                {
                    _newButton = value;
                    OnPropertyChanged(nameof(NewButton));
                }
            }
        }

        /// <summary>
        /// Save, Clone, Delete, Export, Import, New and Metadata start with both Text and ToolTip,
        /// while Undo and Redo start with Text only.
        /// </summary>
        public UiTranslationItem SaveButton
        {
            get => _saveButton;
            set
            {
                if (_saveButton != value)
                {
                    _saveButton = value;
                    OnPropertyChanged(nameof(SaveButton));
                }
            }
        }
        public UiTranslationItem CloneButton
        {
            get => _cloneButton;
            set
            {
                if (_cloneButton != value)
                {
                    _cloneButton = value;
                    OnPropertyChanged(nameof(CloneButton));
                }
            }
        }
        /// <summary>
        /// The default tooltip says the configuration's parent folder opens in Windows Explorer.
        /// </summary>
        public UiTranslationItem OpenFolderButton
        {
            get => _openFolderButton;
            set
            {
                if (_openFolderButton != value)
                {
                    _openFolderButton = value;
                    OnPropertyChanged(nameof(OpenFolderButton));
                }
            }
        }
        public UiTranslationItem DeleteButton
        {
            get => _deleteButton;
            set
            {
                if (_deleteButton != value)
                {
                    _deleteButton = value;
                    OnPropertyChanged(nameof(DeleteButton));
                }
            }
        }
        public UiTranslationItem ExportButton
        {
            get => _exportButton;
            set
            {
                if (_exportButton != value)
                {
                    _exportButton = value;
                    OnPropertyChanged(nameof(ExportButton));
                }
            }
        }
        public UiTranslationItem ImportButton
        {
            get => _importButton;
            set
            {
                if (_importButton != value)
                {
                    _importButton = value;
                    OnPropertyChanged(nameof(ImportButton));
                }
            }
        }
        /// <summary>
        /// Undo and Redo are plain captions with no default ToolTip.
        /// </summary>
        public UiTranslationItem UndoButton
        {
            get => _undoButton;
            set
            {
                if (_undoButton != value)
                {
                    _undoButton = value;
                    OnPropertyChanged(nameof(UndoButton));
                }
            }
        }
        public UiTranslationItem RedoButton
        {
            get => _redoButton;
            set
            {
                if (_redoButton != value)
                {
                    _redoButton = value;
                    OnPropertyChanged(nameof(RedoButton));
                }
            }
        }
        /// <summary>
        /// The default text matches the search box in the label description picker, but each class
        /// creates its own object, so replacing one leaves the other as it was.
        /// </summary>
        public UiTranslationItem SearchLabelDescriptionsBox
        {
            get => _searchLabelDescriptionsBox;
            set
            {
                if (_searchLabelDescriptionsBox != value)
                {
                    _searchLabelDescriptionsBox = value;
                    OnPropertyChanged(nameof(SearchLabelDescriptionsBox));
                }
            }
        }
        /// <summary>
        /// This item and the three after it hold full sentences rather than captions, and their
        /// defaults set Text only.
        /// </summary>
        public UiTranslationItem ValidSignatureLabel
        {
            get => _validSignatureLabel;
            set
            {
                if (_validSignatureLabel != value)
                {
                    _validSignatureLabel = value;
                    OnPropertyChanged(nameof(ValidSignatureLabel));
                }
            }
        }
        /// <summary>
        /// The read-only and valid-signature texts both speak of a standard label description,
        /// while the editable and unsaved-changes texts do not.
        /// </summary>
        public UiTranslationItem ReadOnlyLabel
        {
            get => _readOnlyLabel;
            set
            {
                if (_readOnlyLabel != value)
                {
                    _readOnlyLabel = value;
                    OnPropertyChanged(nameof(ReadOnlyLabel));
                }
            }
        }
        public UiTranslationItem EditableLabel
        {
            get => _editableLabel;
            set
            {
                if (_editableLabel != value)
                {
                    _editableLabel = value;
                    OnPropertyChanged(nameof(EditableLabel));
                }
            }
        }
        public UiTranslationItem UnsavedChangesLabel
        {
            get => _unsavedChangesLabel;
            set
            {
                if (_unsavedChangesLabel != value)
                {
                    _unsavedChangesLabel = value;
                    OnPropertyChanged(nameof(UnsavedChangesLabel));
                }
            }
        }
        /// <summary>
        /// Its default tooltip refers to the selected label description, where the other buttons'
        /// tooltips refer to the configuration.
        /// </summary>
        public UiTranslationItem MetaDataButton
        {
            get => _metaDataButton;
            set
            {
                if (_metaDataButton != value)
                {
                    _metaDataButton = value;
                    OnPropertyChanged(nameof(MetaDataButton));
                }
            }
        }

        /// <summary>
        /// Holds a whole nested localization object instead of one item, so replacing it swaps the
        /// entire group at once.
        /// </summary>
        public ColorStylesEditorSettingsLocalization ColorStylesEditorSettings
        {
            get => _colorStylesEditorSettings;
            set
            {
                // The change is reported under the name ColorStylesEditorSettings only, not under
                // the names of properties inside the nested object.
                if (_colorStylesEditorSettings != value)
                {
                    _colorStylesEditorSettings = value;
                    OnPropertyChanged(nameof(ColorStylesEditorSettings));
                }
            }
        }
        #endregion
        #region Private variables

        /// <summary>
        /// Each field gets its own new item, so no two properties share an object and replacing one
        /// leaves the rest unchanged.
        /// </summary>
        private UiTranslationItem _cloneButton = new()
        {
            Text = "Clone",
            ToolTip = "Clone this configuration",
        };
        /// <summary>
        /// Built with new() from its own defaults, so ColorStylesEditorSettings returns an object
        /// from construction until a setter replaces it.
        /// </summary>
        private ColorStylesEditorSettingsLocalization _colorStylesEditorSettings = new();
        private UiTranslationItem _deleteButton = new()
        {
            Text = "Delete",
            ToolTip = "Delete this configuration"
        };
        private UiTranslationItem _editableLabel = new()
        {
            Text = "This label description can be edited",
        };
        private UiTranslationItem _exportButton = new()
        {
            Text = "Export",
            ToolTip = "Export this configuration",
        };
        private UiTranslationItem _importButton = new()
        {
            Text = "Import",
            ToolTip = "Import configuration from file",
        };
        private UiTranslationItem _metaDataButton = new()
        {
            Text = "Metadata",
            ToolTip = "Edit metadata for the selected label description",
        };
        private UiTranslationItem _openFolderButton = new()
        {
            Text = "Open Folder",
            ToolTip = "Open the parent folder of this configuration in Windows Explorer",
        };
        private UiTranslationItem _readOnlyLabel = new()
        {
            Text = "This standard label description cannot be edited",
        };
        private UiTranslationItem _redoButton = new()
        {
            Text = "Redo"
        };
        private UiTranslationItem _saveButton = new()
        {
            Text = "Save",
            ToolTip = "Save this configuration",
        };
        private UiTranslationItem _searchLabelDescriptionsBox = new()
        {
            Text = "Search Label Descriptions",
        };
        private UiTranslationItem _undoButton = new()
        {
            Text = "Undo",
        };
        private UiTranslationItem _unsavedChangesLabel = new()
        {
            Text = "This label description has unsaved changes",
        };
        private UiTranslationItem _validSignatureLabel = new()
        {
            Text = "This standard label description has a valid signature"
        };
        /// <summary>
        /// The New button starts with both a caption and a tooltip, like Save and Clone.
        /// </summary>
        private UiTranslationItem _newButton = new()
        {
            Text = "New",
            ToolTip = "Create a new configuration",
        };
        /// <summary>
        /// Only Text is set, so unlike _newButton just above, this item starts without a ToolTip.
        /// </summary>
        private UiTranslationItem _newConfigDefaultName = new()
        {
            Text = "New Label Description",
        };
        #endregion
    }
}
