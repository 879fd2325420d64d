using MaterialDesignThemes.Wpf;

namespace TLS.Classes
{
  /// <summary>
  /// A message kept in the messages list; Read is set once the user has selected it.
  /// </summary>
  public class SnackbarItem : NotifyPropertyChanged
  {
    private bool _read;

    public string? Text { get; set; }
    public string? Title { get; set; }
    public PackIconKind IconKind { get; set; }

    public bool Read
    {
      get => _read;
      set
      {
        if (_read == value) return;
        _read = value;
        OnPropertyChanged();
      }
    }
  }
}
