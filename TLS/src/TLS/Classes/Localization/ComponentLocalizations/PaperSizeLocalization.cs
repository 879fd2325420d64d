/*
 * Supplies the English defaults for the paper-size dialog: a title, three mode buttons and two
 * size labels. The modes are predefined size, custom size and continuous paper with fixed width.
 * Each item lives in a private field initialized with its Text, and each public property exposes
 * that field. A setter ignores an equal value and otherwise stores the new item and calls
 * OnPropertyChanged with the matching name. TemplatesEditorLocalization holds an instance of this
 * class as a nested object.
 */
using TLS.Classes.Localization;

namespace TLS.Classes.Localization.ComponentLocalizations;

public class PaperSizeLocalization : BaseLocalization
{
    private UiTranslationItem _continuousPaperButton = new()
    {
        Text = "Continuous Paper with Fixed Width",
    };

    private UiTranslationItem _customPaperSizeButton = new()
    {
        Text = "Custom Paper Size",
    };

    private UiTranslationItem _predefinedPaperSizeButton = new()
    {
        Text = "Predefined Paper Size",
    };

    private UiTranslationItem _title = new()
    {
        Text = "Edit Paper Size",
    };

    private UiTranslationItem _widthLabel = new()
    {
        Text = "Width",
    };

    /// <summary>
    /// The × here is the Unicode multiplication sign, not the letter x, so it survives only where
    /// the text is kept as Unicode.
    /// </summary>
    private UiTranslationItem _widthXHeightLabel = new()
    {
        Text = "Width × Height",
    };

    public UiTranslationItem Title
    {
        get => _title;
        set
        {
            if (_title == value)
            {
                return;
            }

            _title = value;
            OnPropertyChanged("Title");
        }
    }

    public UiTranslationItem PredefinedPaperSizeButton
    {
        get => _predefinedPaperSizeButton;
        set
        {
            if (_predefinedPaperSizeButton == value)
            {
                return;
            }

            _predefinedPaperSizeButton = value;
            OnPropertyChanged("PredefinedPaperSizeButton");
        }
    }

    public UiTranslationItem CustomPaperSizeButton
    {
        get => _customPaperSizeButton;
        set
        {
            if (_customPaperSizeButton == value)
            {
                return;
            }

            _customPaperSizeButton = value;
            OnPropertyChanged("CustomPaperSizeButton");
        }
    }

    public UiTranslationItem ContinuousPaperButton
    {
        get => _continuousPaperButton;
        set
        {
            if (_continuousPaperButton == value)
            {
                return;
            }

            _continuousPaperButton = value;
            OnPropertyChanged("ContinuousPaperButton");
        }
    }

    public UiTranslationItem WidthXHeightLabel
    {
        get => _widthXHeightLabel;
        set
        {
            // An equal value short-circuits here, leaving the field unchanged and skipping
            // OnPropertyChanged.
            if (_widthXHeightLabel == value)
            {
                return;
            }

            _widthXHeightLabel = value;
            // The literal must stay identical to the property name; the compiler does not check
            // it.
            OnPropertyChanged("WidthXHeightLabel");
        }
    }

    public UiTranslationItem WidthLabel
    {
        get => _widthLabel;
        set
        {
            if (_widthLabel == value)
            {
                return;
            }

            _widthLabel = value;
            OnPropertyChanged("WidthLabel");
        }
    }
}
