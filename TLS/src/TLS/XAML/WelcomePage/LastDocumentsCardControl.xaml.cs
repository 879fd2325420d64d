/*
 * Code-behind for a welcome page card; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using TLS.Properties;

namespace TLS.XAML.WelcomePage
{
    public partial class LastDocumentsCardControl
    {
        public LastDocumentsCardControl() { InitializeComponent(); }
    }
}
