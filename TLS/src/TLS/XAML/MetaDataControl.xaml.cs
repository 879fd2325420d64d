using TLS.XAML.Components;

namespace TLS.XAML
{
  public partial class MetaDataControl
  {
    /// <summary>
    ///   Constructor
    /// </summary>
    public MetaDataControl() => InitializeComponent();
  }
}
