using TLS.Classes.ViewModels;
using TLS.XAML.Components;

namespace TLS.XAML
{
    /// <summary>
    /// Interaction logic for WhatsNewControl.xaml
    /// </summary>
    public partial class WhatsNewControl
    {
        /// <summary>
        /// Loads the XAML layout; this control has no further code-behind logic.
        /// </summary>
        public WhatsNewControl() { InitializeComponent(); }
    }
}
