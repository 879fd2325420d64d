// Stand-in for MaterialDesignThemes.Wpf.SnackbarMessageQueue: holds enqueued messages; each one is current for the
// queue's message duration, then the next one follows. There is no Snackbar control in this stand-in.
using System.Windows.Threading;

namespace MaterialDesignThemes.Wpf;

public class SnackbarMessageQueue
{
    private readonly Queue<object> _pending = new();
    private readonly DispatcherTimer _timer;

    public SnackbarMessageQueue(TimeSpan messageDuration)
    {
        _timer = new DispatcherTimer { Interval = messageDuration };
        _timer.Tick += (_, _) => ShowNext();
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

    // The dequeued message is the current one until the timer ticks.
    private void ShowNext()
    {
        if (_pending.Count == 0)
        {
            _timer.Stop();
            return;
        }

        _pending.Dequeue();
        _timer.Start();
    }
}
