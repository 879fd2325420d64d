/*
 * Holds the two long instruction texts for printer calibration. One is for the start step, before
 * a calibration page is printed, and one is for the analysis step, once the printed page is in
 * hand. Both are multi-line strings, exposed through properties whose setters skip equal values
 * and otherwise store the new item and call OnPropertyChanged with the property name.
 */
using TLS.Classes.Localization;

namespace TLS.Classes.Localization.ComponentLocalizations;

public class PrinterCalibrationLocalization : BaseLocalization
{
    /// <summary>
    /// Lines are separated by \r\n, and a blank line (two consecutive pairs) sets the worked
    /// example apart from the steps. A replacement text keeps the same line layout only if it uses
    /// the same breaks.
    /// </summary>
    private UiTranslationItem _analyzeInstructionsLabel = new()
    {
        Text = "The calibration page should now be in front of you.\r\nOn each of the four sides, you'll see different sections, each labeled with two letters.\r\nFor each side, find the first section where you can clearly identify one or more black bars.\r\nCopy the two-letter code from each of these sections into the boxes below.\r\nThen count the number of visible bars and enter the number below.\r\n\r\nExample:\r\nOn the left, you can see the upper-left part of a calibration page.\r\nThe first section on the left containing any black bars is 'LC'; the first section on the top is 'TD'.\r\nIf you look closely, you can identify 4 bars in the LC section and 4 in the TD section.",
    };

    private UiTranslationItem _startInstructionsLabel = new()
    {
        Text = "Please select the paper size you want to calibrate your printer for.\r\nThis should match the size of your label paper. Then click 'Print Calibration Page'.\r\nMake sure you're using the same tray you intend to use for label printing, and ensure that there's at least one sheet of copy paper loaded in the tray.",
    };

    public UiTranslationItem AnalyzeInstructionsLabel
    {
        get => _analyzeInstructionsLabel;
        set
        {
            if (_analyzeInstructionsLabel == value)
            {
                return;
            }

            _analyzeInstructionsLabel = value;
            OnPropertyChanged("AnalyzeInstructionsLabel");
        }
    }

    public UiTranslationItem StartInstructionsLabel
    {
        get => _startInstructionsLabel;
        set
        {
            if (_startInstructionsLabel == value)
            {
                return;
            }

            _startInstructionsLabel = value;
            OnPropertyChanged("StartInstructionsLabel");
        }
    }
}
