using System.Windows;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for ScreenShotBackgroundWindow.xaml
/// </summary>
public partial class ScreenShotBackgroundWindow : Window
{
    /// <summary>
    /// Builds the window from the XAML; it has no code-behind behaviour.
    /// </summary>
    public ScreenShotBackgroundWindow()
    {
        InitializeComponent();
    }
}
