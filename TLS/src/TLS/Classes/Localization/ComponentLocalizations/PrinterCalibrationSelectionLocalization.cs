/*
 * Provides the English defaults for the printer-calibration selection view. These are its title, a
 * message for an empty list, two texts that point the user toward calibrating a printer, and an
 * explanation of showing non-printable areas on the preview. Every item is a UiTranslationItem
 * field initialized with its Text and published by a property. The setter does nothing on an equal
 * value and otherwise stores the item and calls OnPropertyChanged with its name.
 */
using TLS.Classes.Localization;

namespace TLS.Classes.Localization.ComponentLocalizations;

public class PrinterCalibrationSelectionLocalization : BaseLocalization
{
    /// <summary>
    /// This longer call to action and CalibrateAPrinterButton below are separate items, so each can
    /// be translated on its own.
    /// </summary>
    private UiTranslationItem _goToPrinterCalibrationButton = new()
    {
        Text = "Go and calibrate a printer now",
    };

    private UiTranslationItem _calibrateAPrinterButton = new()
    {
        Text = "Calibrate a printer",
    };

    /// <summary>
    /// Text for the case where no calibration data exists yet.
    /// </summary>
    private UiTranslationItem _noItemsLabel = new()
    {
        Text = "No calibration data available yet...",
    };

    /// <summary>
    /// Despite the Button name, this holds a two-sentence explanation split by \r\n. The second
    /// sentence says the red overlay is only a visual guide and is neither printed nor exported.
    /// </summary>
    private UiTranslationItem _showNonPrintableAreasButton = new()
    {
        Text = "Highlight non-printable areas on the preview document based on the selected printer calibration.\r\nNon-printable areas are shown with a red overlay. These areas will not be printed or exported — they are only visual guides.",
    };

    private UiTranslationItem _title = new()
    {
        Text = "Select Printer Calibration",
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

    public UiTranslationItem ShowNonPrintableAreasButton
    {
        get => _showNonPrintableAreasButton;
        set
        {
            if (_showNonPrintableAreasButton == value)
            {
                return;
            }

            _showNonPrintableAreasButton = value;
            OnPropertyChanged("ShowNonPrintableAreasButton");
        }
    }

    public UiTranslationItem NoItemsLabel
    {
        get => _noItemsLabel;
        set
        {
            if (_noItemsLabel == value)
            {
                return;
            }

            _noItemsLabel = value;
            OnPropertyChanged("NoItemsLabel");
        }
    }

    public UiTranslationItem CalibrateAPrinterButton
    {
        get => _calibrateAPrinterButton;
        set
        {
            if (_calibrateAPrinterButton == value)
            {
                return;
            }

            _calibrateAPrinterButton = value;
            OnPropertyChanged("CalibrateAPrinterButton");
        }
    }

    public UiTranslationItem GoToPrinterCalibrationButton
    {
        get => _goToPrinterCalibrationButton;
        set
        {
            if (_goToPrinterCalibrationButton == value)
            {
                return;
            }

            _goToPrinterCalibrationButton = value;
            OnPropertyChanged("GoToPrinterCalibrationButton");
        }
    }
}
