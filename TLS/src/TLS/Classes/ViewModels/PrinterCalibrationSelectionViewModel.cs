/*
 * Lets the user pick one of the saved printer calibrations from the user settings and choose
 * whether the non-printable area is shown. From here the user can also leave the dialog to start a
 * new calibration in the main window.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using TLS.Classes.Helpers;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

public class PrinterCalibrationSelectionViewModel : BaseViewModel
{
    private PrinterCalibration _selectedPrinterCalibration;
    private bool _showNonPrintableArea;

    public PrinterCalibrationSelectionViewModel(bool showNonPrintableArea, PrinterCalibration selectedPrinterCalibration)
    {
        ShowNonPrintableArea = showNonPrintableArea;
        _selectedPrinterCalibration = selectedPrinterCalibration;
        // Going through the setter also sets ShowNonPrintableArea to true.
        SelectedPrinterCalibration = selectedPrinterCalibration;
    }

    public List<PrinterCalibration> PrinterCalibrations => UserSettings.PrinterCalibration;

    public PrinterCalibration SelectedPrinterCalibration
    {
        get => _selectedPrinterCalibration;
        set
        {
            // No equality check: every assignment, including the same value or null, turns
            // ShowNonPrintableArea on and raises a notification.
            ShowNonPrintableArea = true;
            _selectedPrinterCalibration = value;
            OnPropertyChanged();
        }
    }


    public bool ShowNonPrintableArea
    {
        get => _showNonPrintableArea;
        set
        {
            if (_showNonPrintableArea == value)
                return;
            _showNonPrintableArea = value;
            OnPropertyChanged();
        }
    }

    public ICommand CalibratePrinterCommand => new DelegateCommand(() =>
    {
        // Closes the open dialog with false as its result before starting the main window's
        // calibration flow.
        DialogHost.CloseDialogCommand.Execute(false, null);
        MainWindowViewModel.Instance.PrinterCalibrationCommand.Execute(null);
    });

    /// <summary>
    /// Re-evaluated on every read, but nothing here raises a notification when the calibration list
    /// changes.
    /// </summary>
    public Visibility SwitchVisibility => PrinterCalibrations.Any() ? Visibility.Visible : Visibility.Collapsed;
    public Visibility CalibrateAPrinterButtonVisibility => PrinterCalibrations.Any() ? Visibility.Visible : Visibility.Collapsed;
}
