namespace TLS.XAML.WelcomePage
{
    /// <summary>
    /// Interaction logic for ReadTheDocumentationCardControl.xaml
    /// </summary>
    public partial class ReadTheDocumentationCardControl
    {
        /// <summary>
        /// Loads the XAML layout; the card adds no code-behind behaviour.
        /// </summary>
        public ReadTheDocumentationCardControl() { InitializeComponent(); }
    }
}
