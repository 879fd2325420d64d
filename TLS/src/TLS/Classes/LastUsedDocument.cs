namespace TLS.Classes
{
  /// <summary>
  /// One entry of the recently used documents list in the user settings.
  /// </summary>
  public class LastUsedDocument : NotifyPropertyChanged
  {
    private string _filename = string.Empty;
    private DateTime _lastAccess;

    public string Filename
    {
      get => _filename;
      set
      {
        if (_filename == value) return;
        _filename = value;
        OnPropertyChanged();
      }
    }

    public DateTime LastAccess
    {
      get => _lastAccess;
      set
      {
        if (_lastAccess == value) return;
        _lastAccess = value;
        OnPropertyChanged();
      }
    }
  }
}
