namespace TLS.XAML.WelcomePage
{
    /// <summary>
    /// Interaction logic for AdvancedModeCardControl.xaml
    /// </summary>
    public partial class AdvancedModeCardControl
    {
        /// <summary>
        /// Loads the XAML layout; the card holds no code-behind logic.
        /// </summary>
        public AdvancedModeCardControl() { InitializeComponent(); }
    }
}
