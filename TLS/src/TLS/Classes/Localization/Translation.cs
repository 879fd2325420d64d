using TLS.Classes.Json;
using TLS.Classes.Localization.ComponentLocalizations;

namespace TLS.Classes.Localization;

/// <summary>
/// One language, stored as a SignableJsonFile in the languages folder. A new Translation holds the
/// English texts the component classes start with; loading a language file overwrites only the
/// texts it contains, so a missing text falls back to English.
/// </summary>
public class Translation : BasicDataObject
{
    public Translation()
    {
        SettingsType = SettingsType.Language;
    }

    /// <summary>
    /// Two-letter language code, e.g. "en" or "de"; picks the language when it is detected from the
    /// Windows UI culture and chooses the localized template names.
    /// </summary>
    public string Iso6391Code { get; set; } = "en";

    public TranslationComponents Components { get; set; } = new();
}

/// <summary>
/// The texts of one language, grouped by the screen or dialog that shows them. Each property is
/// named after its *Localization class without that suffix; settings and editor panes sit inside
/// their editor (e.g. TemplatesEditor.TemplatesEditorSettings).
/// </summary>
public class TranslationComponents
{
    public AdvancedOptionsLocalization AdvancedOptions { get; set; } = new();
    public AlignmentSelectionLocalization AlignmentSelection { get; set; } = new();
    public AutomaticModeLocalization AutomaticMode { get; set; } = new();
    public BorderStyleSelectionLocalization BorderStyleSelection { get; set; } = new();
    public BorderStylesEditorLocalization BorderStylesEditor { get; set; } = new();
    public ColorPickerLocalization ColorPicker { get; set; } = new();
    public ColorStyleSelectionLocalization ColorStyleSelection { get; set; } = new();
    public ColorStylesEditorLocalization ColorStylesEditor { get; set; } = new();
    public CommonControlsLocalization CommonControls { get; set; } = new();
    public CommonTextLocalizations CommonTexts { get; set; } = new();
    public FileTypeLocalizations FileTypes { get; set; } = new();
    public FirstLabelSelectionLocalization FirstLabelSelection { get; set; } = new();
    public FontPickerLocalization FontPicker { get; set; } = new();
    public InfoLabelEditorLocalization InfoLabelEditor { get; set; } = new();
    public InfoLabelSelectionLocalization InfoLabelSelection { get; set; } = new();
    public InfoLabelVariablesLocalization InfoLabelVariables { get; set; } = new();
    public LabelDescriptionEditorLocalization LabelDescriptionEditor { get; set; } = new();
    public LabelDescriptionSelectionLocalization LabelDescriptionSelection { get; set; } = new();
    public MainWindowLocalization MainWindow { get; set; } = new();
    public MessageLocalizations Messages { get; set; } = new();
    public MessagesWindowLocalization MessagesWindow { get; set; } = new();
    public MetaDataLocalization MetaData { get; set; } = new();
    public PageLayoutLocalization PageLayout { get; set; } = new();
    public PaperSizeLocalization PaperSize { get; set; } = new();
    public PrinterCalibrationLocalization PrinterCalibration { get; set; } = new();
    public PrinterCalibrationSelectionLocalization PrinterCalibrationSelection { get; set; } = new();
    public SendFeedbackLocalization SendFeedback { get; set; } = new();
    public SettingsLocalization Settings { get; set; } = new();
    public TemplateSelectionLocalization TemplateSelection { get; set; } = new();
    public TemplatesEditorLocalization TemplatesEditor { get; set; } = new();
    public WelcomePageLocalization WelcomePage { get; set; } = new();
}
