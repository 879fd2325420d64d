namespace TLS.XAML.WelcomePage
{
    /// <summary>
    /// Interaction logic for CheckUpdatesCardControl.xaml
    /// </summary>
    public partial class CheckUpdatesCardControl
    {
        /// <summary>
        /// Loads the XAML layout; no further setup is done here.
        /// </summary>
        public CheckUpdatesCardControl() { InitializeComponent(); }
    }
}
