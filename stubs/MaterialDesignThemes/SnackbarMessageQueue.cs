// Stand-in for MaterialDesignThemes.Wpf.SnackbarMessageQueue: holds enqueued messages; each one is current for the
// queue's message duration, then the next one follows. There is no Snackbar control in this stand-in.
using System.ComponentModel;
using System.Windows.Threading;

namespace MaterialDesignThemes.Wpf;

public class SnackbarMessageQueue : INotifyPropertyChanged
{
    private readonly Queue<object> _pending = new();
    private readonly DispatcherTimer _timer;
    private object? _currentMessage;

    public SnackbarMessageQueue(TimeSpan messageDuration)
    {
        _timer = new DispatcherTimer { Interval = messageDuration };
        _timer.Tick += (_, _) => ShowNext();
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>The message being shown, or null when the queue is empty.</summary>
    public object? CurrentMessage
    {
        get => _currentMessage;
        private set
        {
            _currentMessage = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentMessage)));
        }
    }

    public void Enqueue(object content)
    {
        ArgumentNullException.ThrowIfNull(content);
        _pending.Enqueue(content);
        if (!_timer.IsEnabled)
        {
            ShowNext();
        }
    }

    private void ShowNext()
    {
        if (_pending.Count == 0)
        {
            _timer.Stop();
            CurrentMessage = null;
            return;
        }

        CurrentMessage = _pending.Dequeue();
        _timer.Start();
    }
}
