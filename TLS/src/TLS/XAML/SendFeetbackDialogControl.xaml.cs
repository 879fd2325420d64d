/*
 * Code-behind for a ResizableUserControl-derived control; its constructor only loads the layout
 * defined in its XAML via InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MaterialDesignThemes.Wpf;
using TLS.XAML.Components;

namespace TLS.XAML;

/// <summary>
///     Interaction logic for SendFeedbackDialogControl.xaml
/// </summary>
public partial class SendFeedbackDialogControl : ResizableUserControl
{
    public SendFeedbackDialogControl()
    {
        InitializeComponent();
    }
}
