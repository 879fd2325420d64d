/*
 * Holds the default English texts and tooltips for the color style editor screen, each as a
 * UiTranslationItem behind a property. Every setter returns early when the new value compares
 * equal to the stored one; otherwise it replaces the whole item and raises a change notification
 * named after the property through OnPropertyChanged. Labels for the editor's settings panel are
 * not held here but in a nested ColorStylesEditorSettingsLocalization instance, which raises its
 * own notifications for its items. Replacing that nested instance as a whole is the only
 * settings-panel change this object reports.
 */
using TLS.Classes.Extensions;

namespace TLS.Classes.Localization.ComponentLocalizations;

public class ColorStylesEditorLocalization : BaseLocalization
{
    /// <summary>
    /// These four labels give the default wording for the style states the editor can report:
    /// signed, read-only, editable and unsaved. Each new instance of the class builds its own items
    /// from these initializers at construction.
    /// </summary>
    private UiTranslationItem _validSignatureLabel = new() { Text = "This standard color style has a valid signature" };
    private UiTranslationItem _readOnlyLabel = new() { Text = "This standard color style cannot be edited" };
    private UiTranslationItem _editableLabel = new() { Text = "This color style can be edited" };
    private UiTranslationItem _unsavedChangesLabel = new() { Text = "This color style has unsaved changes" };

    #region Top area buttons
    /// <summary>
    /// Button items pair a Text caption with a ToolTip, while items such as undo, redo and the
    /// search box set only Text and leave ToolTip at the UiTranslationItem default.
    /// </summary>
    private UiTranslationItem _newButton = new() { Text = "New", ToolTip = "Create a new configuration" };

    private UiTranslationItem _saveButton = new() { Text = "Save", ToolTip = "Save this configuration" };

    private UiTranslationItem _cloneButton = new() { Text = "Clone", ToolTip = "Clone this configuration" };

    private UiTranslationItem _openFolderButton = new()
        { Text = "Open Folder", ToolTip = "Open the parent folder of this configuration in Windows Explorer" };

    private UiTranslationItem _deleteButton = new() { Text = "Delete", ToolTip = "Delete this configuration" };

    private UiTranslationItem _exportButton = new() { Text = "Export", ToolTip = "Export this configuration" };
    private UiTranslationItem _importButton = new() { Text = "Import", ToolTip = "Import configuration from file" };

    private UiTranslationItem _undoButton = new() { Text = "Undo" };


    private UiTranslationItem _redoButton = new() { Text = "Redo" };

    private UiTranslationItem _searchColorStylesBox = new() { Text = "Search Color Styles" };

    /// <summary>
    /// Every property below follows this pattern. The equality check comes first so an unchanged
    /// value raises no notification. The field is written before OnPropertyChanged so a listener
    /// reading the property during the notification already sees the new item.
    /// </summary>
    public UiTranslationItem SearchColorStylesBox
    {
        get => _searchColorStylesBox;
        set
        {
            // Whether == compares identity or content depends on UiTranslationItem; if it compares
            // identity, assigning a different item with the same text still notifies.
            if (_searchColorStylesBox == value) return;
            _searchColorStylesBox = value;
            OnPropertyChanged(nameof(SearchColorStylesBox));
        }
    }


    public UiTranslationItem NewButton
    {
        get => _newButton;
        set
        {
            if (_newButton == value) return;
            _newButton = value;
            OnPropertyChanged(nameof(NewButton));
        }
    }

    public UiTranslationItem SaveButton
    {
        get => _saveButton;
        set
        {
            if (_saveButton == value) return;
            _saveButton = value;
            OnPropertyChanged(nameof(SaveButton));
        }
    }

    public UiTranslationItem CloneButton
    {
        get => _cloneButton;
        set
        {
            if (_cloneButton == value) return;
            _cloneButton = value;
            OnPropertyChanged(nameof(CloneButton));
        }
    }

    public UiTranslationItem OpenFolderButton
    {
        get => _openFolderButton;
        set
        {
            if (_openFolderButton == value) return;
            _openFolderButton = value;
            OnPropertyChanged(nameof(OpenFolderButton));
        }
    }

    public UiTranslationItem DeleteButton
    {
        get => _deleteButton;
        set
        {
            if (_deleteButton == value) return;
            _deleteButton = value;
            OnPropertyChanged(nameof(DeleteButton));
        }
    }

    public UiTranslationItem ExportButton
    {
        get => _exportButton;
        set
        {
            if (_exportButton == value) return;
            _exportButton = value;
            OnPropertyChanged(nameof(ExportButton));
        }
    }

    public UiTranslationItem ImportButton
    {
        get => _importButton;
        set
        {
            if (_importButton == value) return;
            _importButton = value;
            OnPropertyChanged(nameof(ImportButton));
        }
    }

    public UiTranslationItem UndoButton
    {
        get => _undoButton;
        set
        {
            if (_undoButton == value) return;
            _undoButton = value;
            OnPropertyChanged(nameof(UndoButton));
        }
    }

    public UiTranslationItem RedoButton
    {
        get => _redoButton;
        set
        {
            if (_redoButton == value) return;
            _redoButton = value;
            OnPropertyChanged(nameof(RedoButton));
        }
    }


    #endregion

    /// <summary>
    /// Declared outside the top-area region but handled by the same skip-if-equal setter pattern as
    /// the buttons there.
    /// </summary>
    private UiTranslationItem _metaDataButton = new() { Text = "Metadata", ToolTip = "Edit metadata for the selected style" };

    /// <summary>
    /// Created with its own defaults, so a freshly built editor localization already has every
    /// settings-panel label at its default text.
    /// </summary>
    private ColorStylesEditorSettingsLocalization _colorStylesEditorSettings = new();

    /// <summary>
    /// Default name text for a newly created color style configuration; only the item's Text is
    /// set.
    /// </summary>
    private UiTranslationItem _newConfigDefaultName = new() { Text = "New ColorStyle" };

    public UiTranslationItem NewConfigDefaultName
    {
        get => _newConfigDefaultName;
        set
        {
            if (_newConfigDefaultName == value) return;
            _newConfigDefaultName = value;
            OnPropertyChanged(nameof(NewConfigDefaultName));
        }
    }


    public UiTranslationItem ValidSignatureLabel
    {
        get => _validSignatureLabel;
        set
        {
            if (_validSignatureLabel == value) return;
            _validSignatureLabel = value;
            OnPropertyChanged(nameof(ValidSignatureLabel));
        }
    }

    public UiTranslationItem ReadOnlyLabel
    {
        get => _readOnlyLabel;
        set
        {
            if (_readOnlyLabel == value) return;
            _readOnlyLabel = value;
            OnPropertyChanged(nameof(ReadOnlyLabel));
        }
    }

    public UiTranslationItem EditableLabel
    {
        get => _editableLabel;
        set
        {
            if (_editableLabel == value) return;
            _editableLabel = value;
            OnPropertyChanged(nameof(EditableLabel));
        }
    }

    public UiTranslationItem UnsavedChangesLabel
    {
        get => _unsavedChangesLabel;
        set
        {
            if (_unsavedChangesLabel == value) return;
            _unsavedChangesLabel = value;
            OnPropertyChanged(nameof(UnsavedChangesLabel));
        }
    }

    public UiTranslationItem MetaDataButton
    {
        get => _metaDataButton;
        set
        {
            if (_metaDataButton == value) return;
            _metaDataButton = value;
            OnPropertyChanged(nameof(MetaDataButton));
        }
    }

    /// <summary>
    /// Replacing this object notifies under the name ColorStylesEditorSettings only. Items changed
    /// later inside the nested object are reported by that object itself, not here.
    /// </summary>
    public ColorStylesEditorSettingsLocalization ColorStylesEditorSettings
    {
        get => _colorStylesEditorSettings;
        set
        {
            if (_colorStylesEditorSettings == value) return;
            _colorStylesEditorSettings = value;
            OnPropertyChanged(nameof(ColorStylesEditorSettings));
        }
    }

}
