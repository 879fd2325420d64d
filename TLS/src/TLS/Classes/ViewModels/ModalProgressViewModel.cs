/*
 * Holds the progress value, taskbar progress state and status text for one shared modal progress
 * display, reached through the lazily created Instance. Setting Progress also pumps the dispatcher
 * so pending rendering can run while work continues on the UI thread.
 */
#region

using System;
using System.Windows;
using System.Windows.Shell;
using System.Windows.Threading;
using TLS.Classes.ViewModels.Shared;

#endregion

namespace TLS.Classes.ViewModels;

public class ModalProgressViewModel : BaseViewModel
{
    private static ModalProgressViewModel _instance;

    private double _progress;

    private TaskbarItemProgressState _progressState;

    private string _status;

    public static ModalProgressViewModel Instance
    {
        // Created on first read; the setter lets callers replace or reset the shared instance.
        get => _instance ?? (_instance = new ModalProgressViewModel());
        set => _instance = value;
    }

    public double Progress
    {
        get => _progress;
        set
        {
            // Changes smaller than 0.01 are dropped, e.g. going from 0.50 to 0.505 raises no
            // notification and skips the dispatcher pump.
            if (Math.Abs(_progress - value) < 0.01) return;
            _progress = value;
            OnPropertyChanged();
            // Synchronously invoking an empty delegate at Background priority makes the dispatcher
            // first process queued work of higher priority, such as rendering, before the setter
            // returns.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
        }
    }

    public TaskbarItemProgressState ProgressState
    {
        get => _progressState;
        set
        {
            if (_progressState == value)
                return;
            _progressState = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(ProgressBarVisibility));
        }
    }

    /// <summary>
    /// Visible only for the Normal state and collapsed for every other state, which is why the
    /// ProgressState setter also notifies this derived value.
    /// </summary>
    public Visibility ProgressBarVisibility => ProgressState == TaskbarItemProgressState.Normal ? Visibility.Visible : Visibility.Collapsed;

    public string Status
    {
        get => _status;
        set
        {
            if (_status == value)
                return;
            _status = value;
            OnPropertyChanged();
        }
    }
}
