/*
 * Code-behind for a welcome page card; its constructor does nothing beyond loading the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using TLS.Classes.ViewModels;
using TLS.Classes.ViewModels.WelcomePage;
using TLS.Properties;

namespace TLS.XAML.WelcomePage
{
    public partial class LicenseCardControl
    {
        public LicenseCardControl() { InitializeComponent(); }
    }
}
