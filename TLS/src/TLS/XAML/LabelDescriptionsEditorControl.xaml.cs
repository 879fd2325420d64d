namespace TLS.XAML
{
  public partial class LabelDescriptionsEditorControl
  {
    /// <summary>
    ///   Constructor
    /// </summary>
    public LabelDescriptionsEditorControl() => InitializeComponent();
  }
}
