using System.Windows;

namespace TLS.Classes.CustomText
{
  /// <summary>
  /// A custom text in the searchable list; Visible is set by CustomTextStatics.FilterItems.
  /// </summary>
  public class CustomTextItem : NotifyPropertyChanged
  {
    private string? _text;
    private Visibility _visible;

    public string? Text
    {
      get => _text;
      set
      {
        if (_text == value) return;
        _text = value;
        OnPropertyChanged();
      }
    }

    public Visibility Visible
    {
      get => _visible;
      set
      {
        if (_visible == value) return;
        _visible = value;
        OnPropertyChanged();
      }
    }
  }
}
