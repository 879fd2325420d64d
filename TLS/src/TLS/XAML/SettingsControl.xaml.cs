/*
 * Code-behind for a ResizableUserControl-derived control whose constructor only loads its
 * XAML-defined layout via InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MaterialDesignThemes.Wpf;
using TLS.XAML.Components;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for SettingsControl.xaml
/// </summary>
public partial class SettingsControl : ResizableUserControl
{
    public SettingsControl()
    {
        InitializeComponent();
    }
}
