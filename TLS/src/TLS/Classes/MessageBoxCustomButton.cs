using System.Windows;

namespace TLS.Classes
{
  /// <summary>
  /// A button of the message box. The dialog returns the clicked button itself, so callers compare
  /// it with the buttons they passed; MessageBoxResult maps it back for the standard buttons.
  /// </summary>
  public class MessageBoxCustomButton
  {
    public MessageBoxCustomButton()
    {
    }

    public MessageBoxCustomButton(string? text)
    {
      Text = text;
    }

    public string? Text { get; set; }
    public MessageBoxResult? MessageBoxResult { get; set; }
    public bool IsCancel { get; set; }

    public override string ToString() => Text ?? string.Empty;
  }
}
