namespace TLS.Classes
{
  /// <summary>
  /// An item of a check box list with its text and tool tip.
  /// </summary>
  public class CheckedListItem<T> : NotifyPropertyChanged
  {
    private bool _isChecked;

    public CheckedListItem(T item, bool isChecked, string? text, string? toolTip)
    {
      Item = item;
      _isChecked = isChecked;
      Text = text;
      ToolTip = toolTip;
    }

    public T Item { get; }
    public string? Text { get; }
    public string? ToolTip { get; }

    public bool IsChecked
    {
      get => _isChecked;
      set
      {
        if (_isChecked == value) return;
        _isChecked = value;
        OnPropertyChanged();
      }
    }
  }
}
