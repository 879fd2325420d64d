/*
 * Supplies the default English wording for the color style settings panel. It covers the not-set
 * placeholders, the headings for content-based and position-based colors, the fallback-color panel
 * labels and the choose and remove color button captions. Each entry is a UiTranslationItem behind
 * a property whose setter skips equal values and otherwise stores the item and calls
 * OnPropertyChanged with the property's own name. Fields and properties are interleaved rather
 * than grouped. This does not affect behavior because every field initializer is a standalone
 * object creation that reads no other field.
 */
using TLS.Classes.Extensions;

namespace TLS.Classes.Localization.ComponentLocalizations;

public class ColorStylesEditorSettingsLocalization : BaseLocalization
{
    /// <summary>
    /// Two variants of the unset-color wording: one for a color that falls back to another value,
    /// one for a plain unset color. This class holds both and does not choose between them.
    /// </summary>
    private UiTranslationItem _notSetUsingFallBackColorLabel = new() { Text = "Not set, using fallback color" };
    private UiTranslationItem _notSetLabel = new() { Text = "Not set" };

    public UiTranslationItem NotSetUsingFallBackColorLabel
    {
        get => _notSetUsingFallBackColorLabel;
        set
        {
            if (_notSetUsingFallBackColorLabel == value) return;
            _notSetUsingFallBackColorLabel = value;
            OnPropertyChanged(nameof(NotSetUsingFallBackColorLabel));
        }
    }

    public UiTranslationItem NotSetLabel
    {
        get => _notSetLabel;
        set
        {
            if (_notSetLabel == value) return;
            _notSetLabel = value;
            OnPropertyChanged(nameof(NotSetLabel));
        }
    }

    /// <summary>
    /// nameof passes the property name, not the text, to OnPropertyChanged, so renaming
    /// ColorBasedOnContentLabel changes the notification key that listeners match on.
    /// </summary>
    private UiTranslationItem _colorBasedOnContentLabel = new() { Text = "Colors Based on Content" };

    public UiTranslationItem ColorBasedOnContentLabel
    {
        get => _colorBasedOnContentLabel;
        set
        {
            if (_colorBasedOnContentLabel == value) return;
            _colorBasedOnContentLabel = value;
            OnPropertyChanged(nameof(ColorBasedOnContentLabel));
        }
    }

    public UiTranslationItem ColorsBasedOnPositionLabel
    {
        get => _colorsBasedOnPositionLabel;
        set
        {
            if (_colorsBasedOnPositionLabel == value) return;
            _colorsBasedOnPositionLabel = value;
            OnPropertyChanged(nameof(ColorsBasedOnPositionLabel));
        }
    }

    /// <summary>
    /// Declared after the property that reads it. Field initializers all run at construction,
    /// before any property can be read, so the position has no effect.
    /// </summary>
    private UiTranslationItem _colorsBasedOnPositionLabel = new() { Text = "Colors Based on Position" };

    #region Default Colors Panel

    public UiTranslationItem DefaultColorsLabel
    {
        get => _defaultColorsLabel;
        set
        {
            if (_defaultColorsLabel == value) return;
            _defaultColorsLabel = value;
            OnPropertyChanged(nameof(DefaultColorsLabel));
        }
    }

    /// <summary>
    /// Heading text for the panel that groups the fallback colors with the other colors; only Text
    /// is set.
    /// </summary>
    private UiTranslationItem _defaultColorsLabel = new() { Text = "Fallback and Other Colors" };

    public UiTranslationItem BackgroundLabel
    {
        get => _backgroundLabel;
        set
        {
            if (_backgroundLabel == value) return;
            _backgroundLabel = value;
            OnPropertyChanged(nameof(BackgroundLabel));
        }
    }

    public UiTranslationItem TextLabel
    {
        get => _textLabel;
        set
        {
            if (_textLabel == value) return;
            _textLabel = value;
            OnPropertyChanged(nameof(TextLabel));
        }
    }

    public UiTranslationItem BorderLabel
    {
        get => _borderLabel;
        set
        {
            if (_borderLabel == value) return;
            _borderLabel = value;
            OnPropertyChanged(nameof(BorderLabel));
        }
    }

    /// <summary>
    /// Short captions with trailing colons; the colon is part of the translatable text, so a
    /// translation supplies its own punctuation.
    /// </summary>
    private UiTranslationItem _backgroundLabel = new() { Text = "Background:" };
    private UiTranslationItem _textLabel = new() { Text = "Text:" };
    private UiTranslationItem _borderLabel = new() { Text = "Border:" };

    #endregion

    #region Local Property Backings



    /// <summary>
    /// Backing fields for the fallback color labels. Their public properties are split across the
    /// two Default Colors Panel regions and the Colors Based on Position region.
    /// </summary>
    private UiTranslationItem _defaultLabelBackgroundColorLabel = new() { Text = "Fallback Label Background Color" };

    private UiTranslationItem _defaultLabelTextColorLabel = new() { Text = "Fallback Label Text Color" };

    private UiTranslationItem _defaultLabelBorderColorLabel = new() { Text = "Fallback Label Border Color" };

    /// <summary>
    /// The name DefaultMediaTypeBackgrondColorLabel is spelled the same way in field and property,
    /// and that property name is the key passed to OnPropertyChanged.
    /// </summary>
    private UiTranslationItem _defaultMediaTypeBackgrondColorLabel = new() { Text = "Fallback media type background color" };

    private UiTranslationItem _defaultMediaTypeTextColorLabel = new() { Text = "Fallback media type text color" };

    private UiTranslationItem _defaultMediaTypeBorderColorLabel = new() { Text = "Fallback media type border color" };

    private UiTranslationItem _defaultBarcodeColorLabel = new() { Text = "Barcode Color" };

    #endregion

    #region Colors Based on Position

    /// <summary>
    /// The specific captions name the color part (text, border, background), while the generic
    /// SetColorButton item at the end names no part.
    /// </summary>
    private UiTranslationItem _setTextColorButton = new() { Text = "Choose Text Color" };
    private UiTranslationItem _setBorderColorButton = new() { Text = "Choose Border Color" };
    private UiTranslationItem _setBackgroundColorButton = new() { Text = "Choose Background Color" };
    private UiTranslationItem _setColorButton = new() { Text = "Choose Color" };

    /// <summary>
    /// Remove counterparts of the choose buttons above, again with one generic item that names no
    /// color part.
    /// </summary>
    private UiTranslationItem _clearTextColorButton = new() { Text = "Remove Text Color" };
    private UiTranslationItem _clearBorderColorButton = new() { Text = "Remove Border Color" };
    private UiTranslationItem _clearBackgroundColorButton = new() { Text = "Remove Background Color" };
    private UiTranslationItem _clearColorButton = new() { Text = "Remove Color" };

    /// <summary>
    /// As with every property in this class, the field is written before OnPropertyChanged, so a
    /// handler reading SetTextColorButton during the notification gets the new item.
    /// </summary>
    public UiTranslationItem SetTextColorButton
    {
        get => _setTextColorButton;
        set
        {
            if (_setTextColorButton == value) return;
            _setTextColorButton = value;
            OnPropertyChanged(nameof(SetTextColorButton));
        }
    }

    public UiTranslationItem SetBorderColorButton
    {
        get => _setBorderColorButton;
        set
        {
            if (_setBorderColorButton == value) return;
            _setBorderColorButton = value;
            OnPropertyChanged(nameof(SetBorderColorButton));
        }
    }

    public UiTranslationItem SetBackgroundColorButton
    {
        get => _setBackgroundColorButton;
        set
        {
            if (_setBackgroundColorButton == value) return;
            _setBackgroundColorButton = value;
            OnPropertyChanged(nameof(SetBackgroundColorButton));
        }
    }

    public UiTranslationItem ClearTextColorButton
    {
        get => _clearTextColorButton;
        set
        {
            if (_clearTextColorButton == value) return;
            _clearTextColorButton = value;
            OnPropertyChanged(nameof(ClearTextColorButton));
        }
    }

    public UiTranslationItem ClearBorderColorButton
    {
        get => _clearBorderColorButton;
        set
        {
            if (_clearBorderColorButton == value) return;
            _clearBorderColorButton = value;
            OnPropertyChanged(nameof(ClearBorderColorButton));
        }
    }

    public UiTranslationItem ClearBackgroundColorButton
    {
        get => _clearBackgroundColorButton;
        set
        {
            if (_clearBackgroundColorButton == value) return;
            _clearBackgroundColorButton = value;
            OnPropertyChanged(nameof(ClearBackgroundColorButton));
        }
    }


    /// <summary>
    /// Placed among the position-based buttons although its field sits with the other
    /// fallback-color backings; its place in the file does not change its behavior.
    /// </summary>
    public UiTranslationItem DefaultLabelBackgroundColorLabel
    {
        get => _defaultLabelBackgroundColorLabel;
        set
        {
            if (_defaultLabelBackgroundColorLabel == value) return;
            _defaultLabelBackgroundColorLabel = value;
            OnPropertyChanged(nameof(DefaultLabelBackgroundColorLabel));
        }
    }

    public UiTranslationItem SetColorButton
    {
        get => _setColorButton;
        set
        {
            if (_setColorButton == value) return;
            _setColorButton = value;
            OnPropertyChanged(nameof(SetColorButton));
        }
    }

    public UiTranslationItem ClearColorButton
    {
        get => _clearColorButton;
        set
        {
            if (_clearColorButton == value) return;
            _clearColorButton = value;
            OnPropertyChanged(nameof(ClearColorButton));
        }
    }

    #endregion

    #region Default Colors Panel

    /// <summary>
    /// Text and border counterparts of DefaultLabelBackgroundColorLabel, followed by the media type
    /// and barcode labels, all with the same setter pattern.
    /// </summary>
    public UiTranslationItem DefaultLabelTextColorLabel
    {
        get => _defaultLabelTextColorLabel;
        set
        {
            if (_defaultLabelTextColorLabel == value) return;
            _defaultLabelTextColorLabel = value;
            OnPropertyChanged(nameof(DefaultLabelTextColorLabel));
        }
    }

    public UiTranslationItem DefaultLabelBorderColorLabel
    {
        get => _defaultLabelBorderColorLabel;
        set
        {
            if (_defaultLabelBorderColorLabel == value) return;
            _defaultLabelBorderColorLabel = value;
            OnPropertyChanged(nameof(DefaultLabelBorderColorLabel));
        }
    }

    public UiTranslationItem DefaultMediaTypeBackgrondColorLabel
    {
        get => _defaultMediaTypeBackgrondColorLabel;
        set
        {
            if (_defaultMediaTypeBackgrondColorLabel == value) return;
            _defaultMediaTypeBackgrondColorLabel = value;
            OnPropertyChanged(nameof(DefaultMediaTypeBackgrondColorLabel));
        }
    }

    public UiTranslationItem DefaultMediaTypeTextColorLabel
    {
        get => _defaultMediaTypeTextColorLabel;
        set
        {
            if (_defaultMediaTypeTextColorLabel == value) return;
            _defaultMediaTypeTextColorLabel = value;
            OnPropertyChanged(nameof(DefaultMediaTypeTextColorLabel));
        }
    }

    public UiTranslationItem DefaultMediaTypeBorderColorLabel
    {
        get => _defaultMediaTypeBorderColorLabel;
        set
        {
            if (_defaultMediaTypeBorderColorLabel == value) return;
            _defaultMediaTypeBorderColorLabel = value;
            OnPropertyChanged(nameof(DefaultMediaTypeBorderColorLabel));
        }
    }

    /// <summary>
    /// Unlike its neighbours, the barcode label's default text does not include the word Fallback.
    /// </summary>
    public UiTranslationItem DefaultBarcodeColorLabel
    {
        get => _defaultBarcodeColorLabel;
        set
        {
            if (_defaultBarcodeColorLabel == value) return;
            _defaultBarcodeColorLabel = value;
            OnPropertyChanged(nameof(DefaultBarcodeColorLabel));
        }
    }
    #endregion

}
