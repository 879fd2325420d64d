using TLS.XAML.Components;

namespace TLS.XAML
{
  public partial class LabelDescriptionsSelectionControl
  {
    /// <summary>
    ///   Constructor
    /// </summary>
    public LabelDescriptionsSelectionControl() => InitializeComponent();
  }
}
