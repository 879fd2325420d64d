/*
 * Code-behind for a ResizableUserControl-derived control; it has no logic of its own, and its
 * constructor only loads the layout defined in its XAML via InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MaterialDesignThemes.Wpf;
using PdfSharp.Drawing;
using PdfSharp.Windows;
using TLS.Classes;
using TLS.Classes.ViewModels;
using TLS.XAML.Components;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for PrinterCalibrationSelectionControl.xaml
/// </summary>
public partial class PrinterCalibrationSelectionControl : ResizableUserControl
{
    public PrinterCalibrationSelectionControl()
    {
        InitializeComponent();
    }
}
