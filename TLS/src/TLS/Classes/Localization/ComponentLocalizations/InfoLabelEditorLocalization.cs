/*
 * Holds the strings for the main info label editor: configuration buttons, undo and redo, status
 * sentences about the selected label, a search caption, the default name for a new configuration,
 * and the nested InfoLabelEditorSettings node. Every property has a getter that returns a field
 * initialized with English Text and, for some buttons, a ToolTip. Its setter returns early when
 * the value equals the current one under ==, and otherwise stores it and calls OnPropertyChanged
 * with its own name. The settings node chains further down to the element editor and selection
 * localizations, so replacing it here produces one notification for InfoLabelEditorSettings and
 * none for the strings beneath it.
 */
namespace TLS.Classes.Localization.ComponentLocalizations;

public class InfoLabelEditorLocalization : BaseLocalization
{
    public UiTranslationItem CloneButton
    {
        get => _cloneButton;
        set
        {
            if (_cloneButton == value)
                return;

            _cloneButton = value;
            OnPropertyChanged(nameof(CloneButton));
        }
    }

    public UiTranslationItem DeleteButton
    {
        get => _deleteButton;
        set
        {
            if (_deleteButton == value)
                return;

            _deleteButton = value;
            OnPropertyChanged(nameof(DeleteButton));
        }
    }

    public UiTranslationItem EditableLabel
    {
        get => _editableLabel;
        set
        {
            if (_editableLabel == value)
                return;

            _editableLabel = value;
            OnPropertyChanged(nameof(EditableLabel));
        }
    }

    public UiTranslationItem ExportButton
    {
        get => _exportButton;
        set
        {
            if (_exportButton == value)
                return;

            _exportButton = value;
            OnPropertyChanged(nameof(ExportButton));
        }
    }

    public UiTranslationItem ImportButton
    {
        get => _importButton;
        set
        {
            if (_importButton == value)
                return;

            _importButton = value;
            OnPropertyChanged(nameof(ImportButton));
        }
    }

    /// <summary>
    /// A new settings object reaches nested bindings only through this single notification; no
    /// separate notification fires for each string inside the replaced subtree.
    /// </summary>
    public InfoLabelEditorSettingsLocalization InfoLabelEditorSettings
    {
        get => _infoLabelEditorSettings;
        set
        {
            if (_infoLabelEditorSettings == value)
                return;

            _infoLabelEditorSettings = value;
            OnPropertyChanged(nameof(InfoLabelEditorSettings));
        }
    }

    public UiTranslationItem MetaDataButton
    {
        get => _metaDataButton;
        set
        {
            if (_metaDataButton == value)
                return;

            _metaDataButton = value;
            OnPropertyChanged(nameof(MetaDataButton));
        }
    }

    public UiTranslationItem OpenFolderButton
    {
        get => _openFolderButton;
        set
        {
            if (_openFolderButton == value)
                return;

            _openFolderButton = value;
            OnPropertyChanged(nameof(OpenFolderButton));
        }
    }

    public UiTranslationItem ReadOnlyLabel
    {
        get => _readOnlyLabel;
        set
        {
            if (_readOnlyLabel == value)
                return;

            _readOnlyLabel = value;
            OnPropertyChanged(nameof(ReadOnlyLabel));
        }
    }

    public UiTranslationItem RedoButton
    {
        get => _redoButton;
        set
        {
            if (_redoButton == value)
                return;

            _redoButton = value;
            OnPropertyChanged(nameof(RedoButton));
        }
    }

    public UiTranslationItem SaveButton
    {
        get => _saveButton;
        set
        {
            if (_saveButton == value)
                return;

            _saveButton = value;
            OnPropertyChanged(nameof(SaveButton));
        }
    }

    public UiTranslationItem SearchInfoLabelsBox
    {
        get => _searchInfoLabelsBox;
        set
        {
            if (_searchInfoLabelsBox == value)
                return;

            _searchInfoLabelsBox = value;
            OnPropertyChanged(nameof(SearchInfoLabelsBox));
        }
    }

    public UiTranslationItem UndoButton
    {
        get => _undoButton;
        set
        {
            if (_undoButton == value)
                return;

            _undoButton = value;
            OnPropertyChanged(nameof(UndoButton));
        }
    }

    public UiTranslationItem UnsavedChangesLabel
    {
        get => _unsavedChangesLabel;
        set
        {
            if (_unsavedChangesLabel == value)
                return;

            _unsavedChangesLabel = value;
            OnPropertyChanged(nameof(UnsavedChangesLabel));
        }
    }

    public UiTranslationItem ValidSignatureLabel
    {
        get => _validSignatureLabel;
        set
        {
            if (_validSignatureLabel == value)
                return;

            _validSignatureLabel = value;
            OnPropertyChanged(nameof(ValidSignatureLabel));
        }
    }

    public UiTranslationItem NewButton
    {
        get => _newButton;
        set
        {
            if (_newButton == value)
                return;

            _newButton = value;
            OnPropertyChanged(nameof(NewButton));
        }
    }

    public UiTranslationItem NewConfigDefaultName
    {
        get => _newConfigDefaultName;
        set
        {
            if (_newConfigDefaultName == value)
                return;

            _newConfigDefaultName = value;
            OnPropertyChanged(nameof(NewConfigDefaultName));
        }
    }

    /// <summary>
    /// Buttons that act on a whole configuration carry both Text and ToolTip, while the status
    /// sentences that follow have Text only.
    /// </summary>
    private UiTranslationItem _cloneButton = new() { Text = "Clone", ToolTip = "Clone this configuration" };
    private UiTranslationItem _deleteButton = new() { Text = "Delete", ToolTip = "Delete this configuration" };
    /// <summary>
    /// EditableLabel, ReadOnlyLabel, UnsavedChangesLabel and ValidSignatureLabel are worded as full
    /// sentences about the selected info label's state rather than as short captions.
    /// </summary>
    private UiTranslationItem _editableLabel = new() { Text = "This info label can be edited" };

    private UiTranslationItem _exportButton = new()
    {
        Text = "Export",
        ToolTip = "Export this configuration"
    };

    private UiTranslationItem _importButton = new()
    {
        Text = "Import",
        ToolTip = "Import configuration from file"
    };

    /// <summary>
    /// Created eagerly so that InfoLabelEditorSettings, and the nodes it creates in turn, are
    /// non-null as soon as this object exists, unless a caller later assigns null.
    /// </summary>
    private InfoLabelEditorSettingsLocalization _infoLabelEditorSettings = new();

    private UiTranslationItem _metaDataButton = new()
    {
        Text = "Metadata",
        ToolTip = "Edit metadata for the selected info label"
    };

    /// <summary>
    /// The ToolTip spans two source lines only for layout; it is one string literal.
    /// </summary>
    private UiTranslationItem _openFolderButton = new()
    {
        Text = "Open Folder",
        ToolTip =
            "Open the parent folder of this configuration in Windows Explorer"
    };

    private UiTranslationItem _readOnlyLabel = new() { Text = "This standard info label cannot be edited" };
    /// <summary>
    /// Redo, Search Info Labels and Undo have Text only, with no ToolTip, unlike the configuration
    /// buttons.
    /// </summary>
    private UiTranslationItem _redoButton = new() { Text = "Redo" };
    private UiTranslationItem _saveButton = new() { Text = "Save", ToolTip = "Save this configuration" };
    private UiTranslationItem _searchInfoLabelsBox = new() { Text = "Search Info Labels" };
    private UiTranslationItem _undoButton = new() { Text = "Undo" };
    private UiTranslationItem _unsavedChangesLabel = new() { Text = "This info label has unsaved changes" };
    private UiTranslationItem _validSignatureLabel = new() { Text = "This standard info label has a valid signature" };

    /// <summary>
    /// NewButton pairs a caption with a tooltip, while NewConfigDefaultName holds only the Text
    /// "New Info Label", worded as a name rather than as a command.
    /// </summary>
    private UiTranslationItem _newButton = new() { Text = "New", ToolTip = "Create a new configuration" };
    private UiTranslationItem _newConfigDefaultName = new() { Text = "New Info Label" };
}
