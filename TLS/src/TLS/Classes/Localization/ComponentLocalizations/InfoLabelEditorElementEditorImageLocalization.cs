/*
 * Holds the default English strings for the image-element editing dialog as seven
 * UiTranslationItem properties, each backed by a field whose initializer sets only Text. Every
 * setter returns early when the new item equals the current one under ==. Otherwise it stores the
 * item and calls the inherited OnPropertyChanged with that property's own name, so listeners
 * re-read just that entry. Replacing this whole object is reported one level up, by the
 * InfoLabelEditorElementEditorImage setter of the parent node.
 */
namespace TLS.Classes.Localization.ComponentLocalizations;

public class InfoLabelEditorElementEditorImageLocalization : BaseLocalization
{
    public UiTranslationItem Title
    {
        get => _title;
        // Assigning the item already stored returns before OnPropertyChanged, so reloading the
        // same object raises no change notification and causes no rebinding.
        set
        {
            if (_title == value)
                return;

            _title = value;
            OnPropertyChanged(nameof(Title));
        }
    }

    public UiTranslationItem LoadImageButton
    {
        get => _loadImageButton;
        set
        {
            if (_loadImageButton == value)
                return;

            _loadImageButton = value;
            OnPropertyChanged(nameof(LoadImageButton));
        }
    }

    public UiTranslationItem OriginalSizeButton
    {
        get => _originalSizeButton;
        set
        {
            if (_originalSizeButton == value)
                return;

            _originalSizeButton = value;
            OnPropertyChanged(nameof(OriginalSizeButton));
        }
    }

    public UiTranslationItem InLineButton
    {
        get => _inLineButton;
        set
        {
            if (_inLineButton == value)
                return;

            _inLineButton = value;
            OnPropertyChanged(nameof(InLineButton));
        }
    }

    public UiTranslationItem StretchAndFillButton
    {
        get => _stretchAndFillButton;
        set
        {
            if (_stretchAndFillButton == value)
                return;

            _stretchAndFillButton = value;
            OnPropertyChanged(nameof(StretchAndFillButton));
        }
    }

    public UiTranslationItem CustomSizeButton
    {
        get => _customSizeButton;
        set
        {
            if (_customSizeButton == value)
                return;

            _customSizeButton = value;
            OnPropertyChanged(nameof(CustomSizeButton));
        }
    }

    public UiTranslationItem WidthXHeightLabel
    {
        get => _widthXHeightLabel;
        set
        {
            if (_widthXHeightLabel == value)
                return;

            _widthXHeightLabel = value;
            OnPropertyChanged(nameof(WidthXHeightLabel));
        }
    }

    /// <summary>
    /// None of these defaults sets a ToolTip, so each image-editor entry keeps whatever ToolTip
    /// value UiTranslationItem starts with; only Text differs between them.
    /// </summary>
    private UiTranslationItem _title = new()
    {
        Text = "Edit image element"
    };

    private UiTranslationItem _loadImageButton = new()
    {
        Text = "Load image"
    };

    private UiTranslationItem _originalSizeButton = new()
    {
        Text = "Original image size"
    };

    private UiTranslationItem _inLineButton = new()
    {
        Text = "Image height matches text height"
    };

    private UiTranslationItem _stretchAndFillButton = new()
    {
        Text = "Stretch and Fill"
    };

    private UiTranslationItem _customSizeButton = new()
    {
        Text = "Custom size"
    };

    private UiTranslationItem _widthXHeightLabel = new()
    {
        Text = "width x height"
    };
}
