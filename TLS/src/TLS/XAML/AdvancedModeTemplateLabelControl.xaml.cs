/*
 * Code-behind for a template label view that loads its XAML and exposes its rendered width and
 * height through IActualSizeReference.
 */
using System.Windows.Controls;
using TLS.Classes;

namespace TLS.XAML;

/// <summary>
/// Lógica de interacción para AdvancedModeTemplateLabelControl.xaml
/// </summary>
public partial class AdvancedModeTemplateLabelControl : UserControl, IActualSizeReference
{
    public AdvancedModeTemplateLabelControl()
    {
        InitializeComponent();
    }

    double IActualSizeReference.ActualWidth => ActualWidth;

    double IActualSizeReference.ActualHeight => ActualHeight;
}
