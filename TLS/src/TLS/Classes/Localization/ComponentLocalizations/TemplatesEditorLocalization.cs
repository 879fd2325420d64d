/*
 * Holds the English defaults for the templates editor. These are toolbar buttons with captions and
 * tooltips, status labels for signature, edit state and unsaved changes, a search box caption and
 * a formatted template summary. It also holds two nested localization objects, one for paper size
 * and one for editor settings. Each UiTranslationItem lives in a private field exposed by a
 * property whose setter ignores an equal value and otherwise stores it and calls OnPropertyChanged
 * with its name. The nested objects are exposed the same way, so assigning one replaces its whole
 * group of texts at once.
 */
using TLS.Classes.Localization;
using TLS.Classes.Localization.ComponentLocalizations;

namespace TLS.Classes.Localization.ComponentLocalizations;

/// <summary>
/// Besides its own items, this class owns a PaperSizeLocalization and a
/// TemplatesEditorSettingsLocalization instance, each created with its own defaults when this
/// object is constructed.
/// </summary>
public class TemplatesEditorLocalization : BaseLocalization
{
    /// <summary>
    /// Items with a ToolTip carry two texts, the visible caption and the hover help, and both need
    /// translating.
    /// </summary>
    private UiTranslationItem _cloneButton = new()
    {
        Text = "Clone",
        ToolTip = "Clone this configuration",
    };

    private UiTranslationItem _deleteButton = new()
    {
        Text = "Delete",
        ToolTip = "Delete this configuration",
    };

    private UiTranslationItem _editableLabel = new()
    {
        Text = "This template can be edited",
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
        ToolTip = "Edit metadata for the selected template",
    };

    /// <summary>
    /// The tooltip names Windows Explorer, so its wording assumes a Windows shell.
    /// </summary>
    private UiTranslationItem _openFolderButton = new()
    {
        Text = "Open Folder",
        ToolTip = "Open the parent folder of this configuration in Windows Explorer",
    };

    /// <summary>
    /// Created at construction with its own defaults, so PaperSize is non-null until a caller
    /// assigns null through the setter.
    /// </summary>
    private PaperSizeLocalization _paperSize = new();

    private UiTranslationItem _printerCalibrationButton = new()
    {
        Text = "Printer Calibration",
        ToolTip = "Select printer calibration to be shown on the document",
    };

    /// <summary>
    /// ReadOnlyLabel and EditableLabel are alternative status texts: one for standard templates
    /// that cannot be edited, one for templates that can.
    /// </summary>
    private UiTranslationItem _readOnlyLabel = new()
    {
        Text = "This standard template cannot be edited",
    };

    private UiTranslationItem _redoButton = new()
    {
        Text = "Redo",
    };

    private UiTranslationItem _saveButton = new()
    {
        Text = "Save",
        ToolTip = "Save this configuration",
    };

    private UiTranslationItem _searchTemplatesBox = new()
    {
        Text = "Search Templates",
    };

    /// <summary>
    /// A composite-format pattern with five numbered placeholders. Going by the English wording,
    /// {0} is the label count, {1} labels per page, {2} and {3} label width and height in
    /// millimetres, and {4} the paper format. Filled positionally with 100, 24, 70, 37 and A4, it
    /// reads "Labels: 100", "24 labels per page, each 70mm x 37mm", "Paper format: A4" on three
    /// lines split by \r\n. If it is filled with string.Format, an index above the supplied values
    /// throws.
    /// </summary>
    private UiTranslationItem _templateInfoTextLabel = new()
    {
        Text = "Labels: {0}\r\n{1} labels per page, each {2}mm x {3}mm\r\nPaper format: {4}",
    };

    private TemplatesEditorSettingsLocalization _templatesEditorSettings = new();

    private UiTranslationItem _undoButton = new()
    {
        Text = "Undo",
    };

    private UiTranslationItem _unlimitedLabelsLabel = new()
    {
        Text = "Unlimited",
    };

    private UiTranslationItem _unsavedChangesLabel = new()
    {
        Text = "This template has unsaved changes",
    };

    /// <summary>
    /// Mirrors the wording of SettingsLocalization's ValidSignatureLabel but speaks of a standard
    /// template rather than a language pack; the two are separate items.
    /// </summary>
    private UiTranslationItem _validSignatureLabel = new()
    {
        Text = "This standard template has a valid signature",
    };

    /// <summary>
    /// The backing field is declared at the end of the class. Field initializers run in textual
    /// order, but none of these depend on each other, so the position has no effect.
    /// </summary>
    public UiTranslationItem NewConfigDefaultName
    {
        get => _newConfigDefaultName;
        set
        {
            // Equal values return early, so setting the same item twice calls OnPropertyChanged
            // only once.
            if (_newConfigDefaultName == value)
            {
                return;
            }

            _newConfigDefaultName = value;
            OnPropertyChanged("NewConfigDefaultName");
        }
    }

    public UiTranslationItem NewButton
    {
        get => _newButton;
        set
        {
            if (_newButton == value)
            {
                return;
            }

            _newButton = value;
            OnPropertyChanged("NewButton");
        }
    }

    public UiTranslationItem SaveButton
    {
        get => _saveButton;
        set
        {
            if (_saveButton == value)
            {
                return;
            }

            _saveButton = value;
            OnPropertyChanged("SaveButton");
        }
    }

    public UiTranslationItem CloneButton
    {
        get => _cloneButton;
        set
        {
            if (_cloneButton == value)
            {
                return;
            }

            _cloneButton = value;
            OnPropertyChanged("CloneButton");
        }
    }

    public UiTranslationItem OpenFolderButton
    {
        get => _openFolderButton;
        set
        {
            if (_openFolderButton == value)
            {
                return;
            }

            _openFolderButton = value;
            OnPropertyChanged("OpenFolderButton");
        }
    }

    public UiTranslationItem DeleteButton
    {
        get => _deleteButton;
        set
        {
            if (_deleteButton == value)
            {
                return;
            }

            _deleteButton = value;
            OnPropertyChanged("DeleteButton");
        }
    }

    public UiTranslationItem ExportButton
    {
        get => _exportButton;
        set
        {
            if (_exportButton == value)
            {
                return;
            }

            _exportButton = value;
            OnPropertyChanged("ExportButton");
        }
    }

    public UiTranslationItem ImportButton
    {
        get => _importButton;
        set
        {
            if (_importButton == value)
            {
                return;
            }

            _importButton = value;
            OnPropertyChanged("ImportButton");
        }
    }

    public UiTranslationItem UndoButton
    {
        get => _undoButton;
        set
        {
            if (_undoButton == value)
            {
                return;
            }

            _undoButton = value;
            OnPropertyChanged("UndoButton");
        }
    }

    public UiTranslationItem RedoButton
    {
        get => _redoButton;
        set
        {
            if (_redoButton == value)
            {
                return;
            }

            _redoButton = value;
            OnPropertyChanged("RedoButton");
        }
    }

    public UiTranslationItem SearchTemplatesBox
    {
        get => _searchTemplatesBox;
        set
        {
            if (_searchTemplatesBox == value)
            {
                return;
            }

            _searchTemplatesBox = value;
            OnPropertyChanged("SearchTemplatesBox");
        }
    }

    public UiTranslationItem ValidSignatureLabel
    {
        get => _validSignatureLabel;
        set
        {
            if (_validSignatureLabel == value)
            {
                return;
            }

            _validSignatureLabel = value;
            OnPropertyChanged("ValidSignatureLabel");
        }
    }

    public UiTranslationItem ReadOnlyLabel
    {
        get => _readOnlyLabel;
        set
        {
            if (_readOnlyLabel == value)
            {
                return;
            }

            _readOnlyLabel = value;
            OnPropertyChanged("ReadOnlyLabel");
        }
    }

    public UiTranslationItem EditableLabel
    {
        get => _editableLabel;
        set
        {
            if (_editableLabel == value)
            {
                return;
            }

            _editableLabel = value;
            OnPropertyChanged("EditableLabel");
        }
    }

    public UiTranslationItem UnsavedChangesLabel
    {
        get => _unsavedChangesLabel;
        set
        {
            if (_unsavedChangesLabel == value)
            {
                return;
            }

            _unsavedChangesLabel = value;
            OnPropertyChanged("UnsavedChangesLabel");
        }
    }

    public UiTranslationItem TemplateInfoTextLabel
    {
        get => _templateInfoTextLabel;
        set
        {
            if (_templateInfoTextLabel == value)
            {
                return;
            }

            _templateInfoTextLabel = value;
            OnPropertyChanged("TemplateInfoTextLabel");
        }
    }

    public UiTranslationItem UnlimitedLabelsLabel
    {
        get => _unlimitedLabelsLabel;
        set
        {
            if (_unlimitedLabelsLabel == value)
            {
                return;
            }

            _unlimitedLabelsLabel = value;
            OnPropertyChanged("UnlimitedLabelsLabel");
        }
    }

    public UiTranslationItem MetaDataButton
    {
        get => _metaDataButton;
        set
        {
            if (_metaDataButton == value)
            {
                return;
            }

            _metaDataButton = value;
            OnPropertyChanged("MetaDataButton");
        }
    }

    public UiTranslationItem PrinterCalibrationButton
    {
        get => _printerCalibrationButton;
        set
        {
            if (_printerCalibrationButton == value)
            {
                return;
            }

            _printerCalibrationButton = value;
            OnPropertyChanged("PrinterCalibrationButton");
        }
    }

    /// <summary>
    /// Replacing the nested object calls OnPropertyChanged once under this name, covering its whole
    /// group of texts in one step.
    /// </summary>
    public TemplatesEditorSettingsLocalization TemplatesEditorSettings
    {
        get => _templatesEditorSettings;
        set
        {
            if (_templatesEditorSettings == value)
            {
                return;
            }

            _templatesEditorSettings = value;
            OnPropertyChanged("TemplatesEditorSettings");
        }
    }

    /// <summary>
    /// PaperSizeLocalization's own setters handle changes to its individual texts; this setter runs
    /// only when the whole object is swapped.
    /// </summary>
    public PaperSizeLocalization PaperSize
    {
        get => _paperSize;
        set
        {
            if (_paperSize == value)
            {
                return;
            }

            _paperSize = value;
            OnPropertyChanged("PaperSize");
        }
    }

    /// <summary>
    /// Like the other toolbar items, it pairs a caption with a tooltip. Although it sits after the
    /// properties, it is initialized at construction along with every other field.
    /// </summary>
    private UiTranslationItem _newButton = new()
    {
        Text = "New",
        ToolTip = "Create a new configuration",
    };

    private UiTranslationItem _newConfigDefaultName = new()
    {
        Text = "New Template",
    };
}
