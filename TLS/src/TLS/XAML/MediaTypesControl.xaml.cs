using TLS.XAML.Components;

namespace TLS.XAML
{
  public partial class MediaTypesControl
  {
    /// <summary>
    ///   Constructor
    /// </summary>
    public MediaTypesControl() => InitializeComponent();
  }
}
