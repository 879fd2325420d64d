/*
 * Supplies the checkbox text and tooltip for each advanced option of a label. Four
 * UiTranslationItem properties start with English texts, a loaded language replaces them through
 * the setters, and FromAdvancedOption maps an option value to the matching property so a caller
 * can label a checkbox from the option alone.
 */
using TLS.Classes.Labels;

namespace TLS.Classes.Localization.ComponentLocalizations;

/// <summary>
/// Text and tooltip of each advanced option's checkbox.
/// </summary>
public class AdvancedOptionsLocalization : BaseLocalization
{
    /// <summary>
    /// These initial items are the English fallback and stay in place whenever a language file does
    /// not hold the option's text.
    /// </summary>
    private UiTranslationItem _stretchBarcode = new() { Text = "Stretch barcode", ToolTip = "Stretch the barcode over the whole width the alignment gives it", Context = UiTranslationContext.Checkbox };
    private UiTranslationItem _useChecksum = new() { Text = "Use checksum", ToolTip = "Add the Code 39 modulo 43 check character to the barcode", Context = UiTranslationContext.Checkbox };
    private UiTranslationItem _antialiasingLabel = new() { Text = "Antialiasing label", ToolTip = "Smooth the edges of text and borders on the label", Context = UiTranslationContext.Checkbox };
    private UiTranslationItem _antialiasingBarcode = new() { Text = "Antialiasing barcode", ToolTip = "Smooth the edges of the barcode bars; scanners may read sharp bars better", Context = UiTranslationContext.Checkbox };

    public UiTranslationItem StretchBarcode
    {
        get => _stretchBarcode;
        // Assigning an item equal to the current one raises no PropertyChanged, so bindings
        // refresh only on a real replacement.
        set { if (_stretchBarcode == value) return; _stretchBarcode = value; OnPropertyChanged(); }
    }

    public UiTranslationItem UseChecksum
    {
        get => _useChecksum;
        set { if (_useChecksum == value) return; _useChecksum = value; OnPropertyChanged(); }
    }

    public UiTranslationItem AntialiasingLabel
    {
        get => _antialiasingLabel;
        set { if (_antialiasingLabel == value) return; _antialiasingLabel = value; OnPropertyChanged(); }
    }

    public UiTranslationItem AntialiasingBarcode
    {
        get => _antialiasingBarcode;
        set { if (_antialiasingBarcode == value) return; _antialiasingBarcode = value; OnPropertyChanged(); }
    }

    /// <summary>
    /// The item for one single option; None or a combination of options gives an empty item.
    /// </summary>
    public UiTranslationItem FromAdvancedOption(AdvancedOptions advancedOption)
    {
        // The switch reads the properties at call time, so a replaced item is picked up at once.
        // Any value not listed gets a fresh item whose Text is the value's ToString() and whose
        // ToolTip and Context stay unset.
        return advancedOption switch
        {
            AdvancedOptions.StretchBarcode => StretchBarcode,
            AdvancedOptions.UseChecksum => UseChecksum,
            AdvancedOptions.AntialiasingLabel => AntialiasingLabel,
            AdvancedOptions.AntialiasingBarcode => AntialiasingBarcode,
            _ => new UiTranslationItem { Text = advancedOption.ToString() }
        };
    }
}
