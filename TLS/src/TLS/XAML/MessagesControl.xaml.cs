using TLS.XAML.Components;

namespace TLS.XAML
{
  public partial class MessagesControl
  {
    /// <summary>
    ///   Constructor
    /// </summary>
    public MessagesControl() => InitializeComponent();
  }
}
