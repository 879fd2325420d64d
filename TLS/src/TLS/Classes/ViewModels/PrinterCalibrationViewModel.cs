/*
 * Runs a two-step printer calibration through a shared Instance. Step 1 prints a calibration page,
 * and step 2 collects a section letter and bar count for each edge. SaveButtonEnabled turns true
 * once the printer name and all eight choices are set. Saving stores one calibration per printer
 * name in the user settings. Both save and cancel then swap in a fresh instance and navigate away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using PdfSharp;
using TLS.Classes.Helpers;
using TLS.Classes.Services;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

public class PrinterCalibrationViewModel : BaseViewModel
{
    private static PrinterCalibrationViewModel _instance;

    /// <summary>
    /// Nullable so an edge with no choice yet stays null, which keeps saving disabled; the section
    /// letters below work the same way.
    /// </summary>
    private int? _barsBCount;

    private int? _barsLCount;
    private int? _barsRCount;
    private int? _barsTCount;

    private string _printerName;

    /// <summary>
    /// Qualified with the namespace because inside this class the PageSize property hides the enum
    /// name.
    /// </summary>
    private PageSize _predefinedPaperSizeValue = PdfSharp.PageSize.A4;

    private char? _selectedBChar;
    private char? _selectedLChar;
    private char? _selectedRChar;
    private char? _selectedTChar;

    /// <summary>
    /// Starts as the enum's default value, Visible, so a new instance opens on step 1.
    /// </summary>
    private Visibility _step1Visibility;

    private Visibility _step2Visibility = Visibility.Collapsed;

    public PrinterCalibrationViewModel()
    {
        // Passing null as the property name announces a change of every property, so all bindings
        // re-read.
        RefreshCommand = new DelegateCommand(() => { OnPropertyChanged(null); });
    }

    public static PrinterCalibrationViewModel Instance
    {
        // Created on first read; CancelCommand replaces it with a fresh instance.
        get => _instance ?? (_instance = new PrinterCalibrationViewModel());
        set => _instance = value;
    }

    /// <summary>
    /// Takes a bool parameter and does nothing for anything else. With true it prints first and
    /// takes the printer name the output service reports, and with false it moves straight to step
    /// 2 with the current PrinterName.
    /// </summary>
    public ICommand PrintCommand => new DelegateCommand(obj =>
    {
        if (obj is not bool) return;
        var needsPrinterName = (bool)obj;

        // The else pairs with the inner if, so a failed print returns before the steps switch.
        if (needsPrinterName)
            if (OutputService.PrintCalibrationDocument(out var usedPrinterName))
                PrinterName = usedPrinterName;
            else
                return;

        Step1Visibility = Visibility.Collapsed;
        Step2Visibility = Visibility.Visible;
    });

    /// <summary>
    /// PdfSharp reports the size in points, e.g. A4 is about 595 by 842, and it is converted to a
    /// WPF Size.
    /// </summary>
    public Size PageSize => PdfSharp.PageSizeConverter.ToSize(PredefinedPaperSizeValue).ToSize();

    public Visibility Step1Visibility
    {
        get => _step1Visibility;
        set
        {
            if (_step1Visibility == value)
                return;
            _step1Visibility = value;
            OnPropertyChanged();
        }
    }

    public Visibility Step2Visibility
    {
        get => _step2Visibility;
        set
        {
            if (_step2Visibility == value)
                return;
            _step2Visibility = value;
            OnPropertyChanged();
        }
    }

    public static IEnumerable<PageSize> PageSizes => Enum.GetValues(typeof(PageSize)).Cast<PageSize>().Where(ps => ps != PdfSharp.PageSize.Undefined);

    /// <summary>
    /// Yields the 26 capital letters A to Z, since 65 is the code of A.
    /// </summary>
    public static IEnumerable<char> SectionLetters => Enumerable.Range(0, 26).Select(i => Convert.ToChar(65 + i));

    /// <summary>
    /// Offers bar counts 1 through 10.
    /// </summary>
    public static IEnumerable<int> SectionBarCounts => Enumerable.Range(1, 10);

    public PageSize PredefinedPaperSizeValue
    {
        get => _predefinedPaperSizeValue;
        set
        {
            if (_predefinedPaperSizeValue == value)
                return;
            _predefinedPaperSizeValue = value;
            OnPropertyChanged();
            // PageSize is derived from this value and gets no notification of its own, so it is
            // raised here.
            OnPropertyChanged(nameof(PageSize));
        }
    }

    public char? SelectedLChar
    {
        get => _selectedLChar;
        set
        {
            if (_selectedLChar == value)
                return;
            _selectedLChar = value;
            OnPropertyChanged();
            // Every section letter, bar count and PrinterName setter also notifies
            // SaveButtonEnabled, because it is computed from them.
            OnPropertyChanged(nameof(SaveButtonEnabled));
        }
    }

    public char? SelectedTChar
    {
        get => _selectedTChar;
        set
        {
            if (_selectedTChar == value)
                return;
            _selectedTChar = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(SaveButtonEnabled));
        }
    }

    public char? SelectedRChar
    {
        get => _selectedRChar;
        set
        {
            if (_selectedRChar == value)
                return;
            _selectedRChar = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(SaveButtonEnabled));
        }
    }

    public char? SelectedBChar
    {
        get => _selectedBChar;
        set
        {
            if (_selectedBChar == value)
                return;
            _selectedBChar = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(SaveButtonEnabled));
        }
    }

    public int? BarsLCount
    {
        get => _barsLCount;
        set
        {
            if (_barsLCount == value)
                return;
            _barsLCount = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(SaveButtonEnabled));
        }
    }

    public int? BarsTCount
    {
        get => _barsTCount;
        set
        {
            if (_barsTCount == value)
                return;
            _barsTCount = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(SaveButtonEnabled));
        }
    }

    public int? BarsRCount
    {
        get => _barsRCount;
        set
        {
            if (_barsRCount == value)
                return;
            _barsRCount = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(SaveButtonEnabled));
        }
    }

    public int? BarsBCount
    {
        get => _barsBCount;
        set
        {
            if (_barsBCount == value)
                return;
            _barsBCount = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(SaveButtonEnabled));
        }
    }

    public string PrinterName
    {
        get => _printerName;
        set
        {
            if (_printerName == value)
                return;
            _printerName = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(SaveButtonEnabled));
        }
    }

    /// <summary>
    /// True only when the printer name is non-empty and all eight edge values are set, e.g. a
    /// missing bottom bar count alone keeps it false.
    /// </summary>
    public bool SaveButtonEnabled => !string.IsNullOrEmpty(PrinterName) &&
                                     SelectedBChar != null &&
                                     SelectedLChar != null &&
                                     SelectedRChar != null &&
                                     SelectedTChar != null &&
                                     BarsLCount != null &&
                                     BarsBCount != null &&
                                     BarsRCount != null &&
                                     BarsTCount != null;

    public ICommand RefreshCommand { get; set; }

    public ICommand SaveCommand => new DelegateCommand(() =>
    {
        // Repeats the same conditions, so running the command with a value missing saves nothing
        // and leaves the view as it is.
        if (!string.IsNullOrEmpty(PrinterName) &&
            SelectedBChar != null &&
            SelectedLChar != null &&
            SelectedRChar != null &&
            SelectedTChar != null &&
            BarsLCount != null &&
            BarsBCount != null &&
            BarsRCount != null &&
            BarsTCount != null)
        {
            var printerCalibration = new PrinterCalibration
            {
                Printer = PrinterName,
                LeftSection = SelectedLChar.Value,
                LeftBarsCount = BarsLCount.Value,
                TopSection = SelectedTChar.Value,
                TopBarsCount = BarsTCount.Value,
                RightSection = SelectedRChar.Value,
                RightBarsCount = BarsRCount.Value,
                BottomSection = SelectedBChar.Value,
                BottomBarsCount = BarsBCount.Value
            };

            // Keeps one entry per printer: the first entry whose Printer matches exactly, case
            // included, is removed before the new one is added.
            var found = UserSettings.PrinterCalibration.FirstOrDefault(item => item.Printer == printerCalibration.Printer);
            if (found != null)
                UserSettings.PrinterCalibration.Remove(found);

            UserSettings.PrinterCalibration.Add(printerCalibration);

            // Cancel does the reset and navigation after a save as well.
            CancelCommand.Execute(null);
        }
    });

    public ICommand CancelCommand => new DelegateCommand(() =>
    {
        Step1Visibility = Visibility.Visible;
        Step2Visibility = Visibility.Collapsed;
        // The steps are reset on this object, and then a fresh instance replaces the shared one,
        // so the next Instance read starts empty. Navigation uses this object's ReturnToCommand,
        // or the main window's command when that is null.
        _instance = new PrinterCalibrationViewModel();
        (ReturnToCommand ?? MainWindowViewModel.Instance.MenuTapeLabelStudioCommand).Execute(null);
    });

    /// <summary>
    /// Left null on the fresh instance created by cancel, so the next run uses the default target
    /// unless it is set again.
    /// </summary>
    public ICommand ReturnToCommand { get; set; }
}
