using System.Windows.Controls;

namespace TLS.XAML;

/// <summary>
/// Interaction logic for ModalProgressControl.xaml
/// </summary>
public partial class ModalProgressControl : UserControl
{
    /// <summary>
    /// Builds the visual tree declared in ModalProgressControl.xaml; the control has no code-behind
    /// state.
    /// </summary>
    public ModalProgressControl()
    {
        InitializeComponent();
    }
}
