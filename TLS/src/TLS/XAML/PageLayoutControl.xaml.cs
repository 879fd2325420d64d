/*
 * Code-behind for a ResizableUserControl-derived control whose constructor only loads the layout
 * defined in its XAML via InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MaterialDesignThemes.Wpf;
using TLS.Classes;
using TLS.XAML.Components;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for PageLayoutControl.xaml
/// </summary>
public partial class PageLayoutControl : ResizableUserControl
{
    public PageLayoutControl()
    {
        InitializeComponent();
    }
}
