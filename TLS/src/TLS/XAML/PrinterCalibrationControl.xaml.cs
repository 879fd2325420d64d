using System.Windows.Controls;
using PdfSharp.Drawing;
using PdfSharp.Windows;
using TLS.Classes;
using TLS.Classes.Labels;
using TLS.Classes.ViewModels;
using TLS.Properties;
using TLS.XAML.Components;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for PrinterCalibrationControl.xaml
/// </summary>
public partial class PrinterCalibrationControl : UserControl
{
    /// <summary>
    /// Chains to the parameterless constructor first so InitializeComponent has created PagePreview
    /// before it is touched here.
    /// </summary>
    public PrinterCalibrationControl(PrinterCalibrationViewModel model) : this()
    {
        // Setting DataContext raises DataContextChanged, which subscribes to the view model and
        // drops the zoom to 70 before the 100 below is applied.
        DataContext = model;
        PagePreview.ZoomPercent = 100;
        PagePreview.SetRenderFunction(RenderPagePreview);
    }

    public PrinterCalibrationControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// main dialog model instance
    /// </summary>
    [CanBeNull]
    private PrinterCalibrationViewModel ViewModel => PrinterCalibrationViewModel.Instance;

    /// <summary>
    /// Reads the static Instance rather than the new DataContext, so nothing is done until that
    /// singleton exists.
    /// </summary>
    private void PrinterCalibrationControl_OnDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
    {
        // exit if model was not created yet
        if (ViewModel == null) { return; }

        // listen to View Model changes, once
        ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
        ViewModel.PropertyChanged += ViewModelOnPropertyChanged;

        RefreshPreview();
    }

    /// <summary>
    /// renders 'PagePreview' to graphics object 'targetgfx'
    /// </summary>
    /// <param name="targetgfx">The printing target graphics object</param>
    public void RenderPagePreview(XGraphics targetgfx)
    {
        // exit if model was not created yet
        if (ViewModel == null) { return; }

        // The calibration page needs no label text, so an empty string is passed as the last
        // argument.
        CalibrationDocument.RenderPage(targetgfx, ViewModel.PredefinedPaperSizeValue, string.Empty);
    }

    /// <summary>
    /// Refreshes paper size and printing preview
    /// </summary>
    private void RefreshPreview()
    {
        // Each refresh resets the zoom to 70 percent, overriding any earlier value such as the 100
        // set in the constructor.
        PagePreview.ZoomPercent = 70;
        // The page is as large as the paper size chosen for the calibration.
        PagePreview.PageSize = ViewModel.PageSize;
        PagePreview.SetRenderFunction(RenderPagePreview);
    }

    private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
    {
        // exit if model was not created yet
        if (ViewModel == null) { return; }

        // react on changes
        switch (propertyChangedEventArgs.PropertyName)
        {
            // A null property name means all properties changed, so it is treated like a paper
            // size change.
            case null:
            case nameof(PrinterCalibrationViewModel.PredefinedPaperSizeValue):
                RefreshPreview();
                break;
        }
    }
}
