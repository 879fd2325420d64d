/*
 * Code-behind for a welcome page card; its constructor does nothing beyond loading the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using TLS.Classes.Services;
using TLS.Classes.ViewModels.WelcomePage;
using TLS.Properties;
using TLS.XAML.Components;

namespace TLS.XAML.WelcomePage
{
    public partial class NewsCardControl
    {
        public NewsCardControl() { InitializeComponent(); }
    }
}
