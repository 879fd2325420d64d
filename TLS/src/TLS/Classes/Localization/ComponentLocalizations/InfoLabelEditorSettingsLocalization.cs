/*
 * Holds the strings for the info label settings area and links two deeper nodes:
 * InfoLabelEditorElementEditor, which itself holds the text and image editor strings, and
 * InfoLabelEditorElementSelection. The four UiTranslationItem captions are created with Text only.
 * All six properties share the same guarded setter, so notifications are raised per property name
 * and never for the contents of a replaced child.
 */
namespace TLS.Classes.Localization.ComponentLocalizations;

public class InfoLabelEditorSettingsLocalization : BaseLocalization
{
    public InfoLabelEditorElementEditorLocalization InfoLabelEditorElementEditor
    {
        get => _infoLabelEditorElementEditor;
        set
        {
            if (_infoLabelEditorElementEditor == value)
                return;

            _infoLabelEditorElementEditor = value;
            OnPropertyChanged(nameof(InfoLabelEditorElementEditor));
        }
    }

    public InfoLabelEditorElementSelectionLocalization InfoLabelEditorElementSelection
    {
        get => _infoLabelEditorElementSelection;
        set
        {
            if (_infoLabelEditorElementSelection == value)
                return;

            _infoLabelEditorElementSelection = value;
            OnPropertyChanged(nameof(InfoLabelEditorElementSelection));
        }
    }

    public UiTranslationItem AddElementButton
    {
        get => _addElementButton;
        set
        {
            if (_addElementButton == value)
                return;

            _addElementButton = value;
            OnPropertyChanged(nameof(AddElementButton));
        }
    }

    public UiTranslationItem PreviewLabel
    {
        get => _previewLabel;
        set
        {
            if (_previewLabel == value)
                return;

            _previewLabel = value;
            OnPropertyChanged(nameof(PreviewLabel));
        }
    }

    public UiTranslationItem RemoveElementButton
    {
        get => _removeElementButton;
        set
        {
            if (_removeElementButton == value)
                return;

            _removeElementButton = value;
            OnPropertyChanged(nameof(RemoveElementButton));
        }
    }

    public UiTranslationItem EditElementButton
    {
        get => _editElementButton;
        set
        {
            if (_editElementButton == value)
                return;

            _editElementButton = value;
            OnPropertyChanged(nameof(EditElementButton));
        }
    }

    /// <summary>
    /// The add, edit and remove element captions have no ToolTip, unlike the configuration buttons
    /// in InfoLabelEditorLocalization.
    /// </summary>
    private UiTranslationItem _addElementButton = new() { Text = "Add Element" };
    private UiTranslationItem _editElementButton = new() { Text = "Edit Element" };

    /// <summary>
    /// Both child nodes are built eagerly, so a lookup through InfoLabelEditorElementEditor into
    /// the text or image strings never meets null unless a caller assigns one.
    /// </summary>
    private InfoLabelEditorElementEditorLocalization _infoLabelEditorElementEditor = new();
    private InfoLabelEditorElementSelectionLocalization _infoLabelEditorElementSelection = new();
    private UiTranslationItem _previewLabel = new() { Text = "Preview" };
    private UiTranslationItem _removeElementButton = new() { Text = "Remove Element" };
}
