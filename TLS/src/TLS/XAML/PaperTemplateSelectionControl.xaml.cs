/*
 * Code-behind for a ResizableUserControl-derived control whose constructor only loads the layout
 * defined in its XAML via InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MaterialDesignThemes.Wpf;
using TLS.XAML.Components;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for PaperTemplateSelectionControl.xaml
/// </summary>
public partial class PaperTemplateSelectionControl : ResizableUserControl
{
    public PaperTemplateSelectionControl()
    {
        InitializeComponent();
    }
}
