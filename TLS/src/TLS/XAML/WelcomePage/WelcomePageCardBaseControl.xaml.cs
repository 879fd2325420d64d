/*
 * Serves as the shared UserControl base that welcome page cards are identified by during dragging.
 */
using System.Windows;
using System.Windows.Controls;
using TLS.Classes.Services;
using TLS.Classes.ViewModels.WelcomePage;

namespace TLS.XAML.WelcomePage
{
    public class WelcomePageCardBaseControl : UserControl
    {
        public WelcomePageCardBaseControl() { }
    }
}
