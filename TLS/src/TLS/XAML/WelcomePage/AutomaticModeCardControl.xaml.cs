namespace TLS.XAML.WelcomePage
{
    /// <summary>
    /// Interaction logic for AutomaticModeCardControl.xaml
    /// </summary>
    public partial class AutomaticModeCardControl
    {
        /// <summary>
        /// Only loads the XAML layout; nothing else happens on construction.
        /// </summary>
        public AutomaticModeCardControl() { InitializeComponent(); }
    }
}
