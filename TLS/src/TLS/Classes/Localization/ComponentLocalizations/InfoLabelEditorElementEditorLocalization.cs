/*
 * Groups the text-element and image-element editor localizations under one node, and creates both
 * eagerly so neither is null on first read. Replacing either child through its setter raises a
 * change only for that property name, never for the individual strings inside the new child.
 */
namespace TLS.Classes.Localization.ComponentLocalizations;

public class InfoLabelEditorElementEditorLocalization : BaseLocalization
{
    public InfoLabelEditorElementEditorTextLocalization InfoLabelEditorElementEditorText
    {
        get => _infoLabelEditorElementEditorText;
        set
        {
            if (_infoLabelEditorElementEditorText == value)
                return;

            _infoLabelEditorElementEditorText = value;
            OnPropertyChanged(nameof(InfoLabelEditorElementEditorText));
        }
    }

    public InfoLabelEditorElementEditorImageLocalization InfoLabelEditorElementEditorImage
    {
        get => _infoLabelEditorElementEditorImage;
        set
        {
            if (_infoLabelEditorElementEditorImage == value)
                return;

            _infoLabelEditorElementEditorImage = value;
            OnPropertyChanged(nameof(InfoLabelEditorElementEditorImage));
        }
    }

    private InfoLabelEditorElementEditorTextLocalization _infoLabelEditorElementEditorText = new();
    private InfoLabelEditorElementEditorImageLocalization _infoLabelEditorElementEditorImage = new();
}
