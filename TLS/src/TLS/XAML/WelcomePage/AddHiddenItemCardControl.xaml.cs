namespace TLS.XAML.WelcomePage
{
    /// <summary>
    /// Interaction logic for AddHiddenItemCardControl.xaml
    /// </summary>
    public partial class AddHiddenItemCardControl
    {
        /// <summary>
        /// Only loads the XAML layout; no state is set up here.
        /// </summary>
        public AddHiddenItemCardControl() { InitializeComponent(); }
    }
}
