using System.Windows;
using System.Windows.Threading;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for SplashWindow.xaml
/// </summary>
public sealed partial class SplashWindow : Window
{
    /// <summary>
    /// Builds the splash window from the XAML; the class is sealed and holds no state.
    /// </summary>
    public SplashWindow()
    {
        InitializeComponent();
    }
}
