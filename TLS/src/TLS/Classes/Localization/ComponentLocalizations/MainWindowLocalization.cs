/*
 * Holds the texts of the main window's seven menu entries, one per mode or editor, each tagged
 * with the Menu context. Every property follows the same pattern: its field starts with the
 * English text, and the setter replaces the item and raises PropertyChanged under the property's
 * name, so anything bound to it sees the new text when a language is applied.
 */
namespace TLS.Classes.Localization.ComponentLocalizations;

/// <summary>
/// Texts of the main window's menu; the editor names also title the unsaved-changes prompts on exit.
/// </summary>
public class MainWindowLocalization : BaseLocalization
{
    /// <summary>
    /// Only Text and Context are set; none of the menu entries has a ToolTip.
    /// </summary>
    private UiTranslationItem _automaticModeMenu = new() { Text = "Automatic Mode", Context = UiTranslationContext.Menu };
    private UiTranslationItem _advancedModeMenu = new() { Text = "Advanced Mode", Context = UiTranslationContext.Menu };
    private UiTranslationItem _colorStylesEditorMenu = new() { Text = "Color Styles Editor", Context = UiTranslationContext.Menu };
    private UiTranslationItem _borderStylesEditorMenu = new() { Text = "Border Styles Editor", Context = UiTranslationContext.Menu };
    private UiTranslationItem _templatesEditorMenu = new() { Text = "Templates Editor", Context = UiTranslationContext.Menu };
    private UiTranslationItem _infoLabelEditorMenu = new() { Text = "Info Label Editor", Context = UiTranslationContext.Menu };
    private UiTranslationItem _labelDescriptionEditorMenu = new() { Text = "Label Description Editor", Context = UiTranslationContext.Menu };

    public UiTranslationItem AutomaticModeMenu
    {
        get => _automaticModeMenu;
        // The equality check keeps a repeated assignment of the same item from notifying bindings
        // again.
        set { if (_automaticModeMenu == value) return; _automaticModeMenu = value; OnPropertyChanged(); }
    }

    public UiTranslationItem AdvancedModeMenu
    {
        get => _advancedModeMenu;
        set { if (_advancedModeMenu == value) return; _advancedModeMenu = value; OnPropertyChanged(); }
    }

    public UiTranslationItem ColorStylesEditorMenu
    {
        get => _colorStylesEditorMenu;
        set { if (_colorStylesEditorMenu == value) return; _colorStylesEditorMenu = value; OnPropertyChanged(); }
    }

    public UiTranslationItem BorderStylesEditorMenu
    {
        get => _borderStylesEditorMenu;
        set { if (_borderStylesEditorMenu == value) return; _borderStylesEditorMenu = value; OnPropertyChanged(); }
    }

    public UiTranslationItem TemplatesEditorMenu
    {
        get => _templatesEditorMenu;
        set { if (_templatesEditorMenu == value) return; _templatesEditorMenu = value; OnPropertyChanged(); }
    }

    /// <summary>
    /// Each setter writes only its own backing field; pointing one at another entry's field would
    /// change that entry's text instead.
    /// </summary>
    public UiTranslationItem InfoLabelEditorMenu
    {
        get => _infoLabelEditorMenu;
        set { if (_infoLabelEditorMenu == value) return; _infoLabelEditorMenu = value; OnPropertyChanged(); }
    }

    public UiTranslationItem LabelDescriptionEditorMenu
    {
        // Reading the property returns the current item, so after a language is applied this
        // returns the replaced text rather than the English default.
        get => _labelDescriptionEditorMenu;
        set { if (_labelDescriptionEditorMenu == value) return; _labelDescriptionEditorMenu = value; OnPropertyChanged(); }
    }
}
