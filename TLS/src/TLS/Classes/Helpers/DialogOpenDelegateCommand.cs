using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;

namespace TLS.Classes.Helpers;

/// <summary>
/// ICommand for commands that open a dialog. The delegate gets a DialogOpenedEventHandler to pass
/// to DialogHost.Show; once that dialog has opened, the command cannot run again until the
/// delegate has finished, so a second click does not stack a second dialog.
/// </summary>
public class DialogOpenDelegateCommand : ICommand
{
    private readonly Func<DialogOpenedEventHandler, Task> _execute;
    private bool _dialogOpen;

    public DialogOpenDelegateCommand(Func<DialogOpenedEventHandler, Task> execute)
    {
        ArgumentNullException.ThrowIfNull(execute);
        _execute = execute;
    }

    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(object? parameter)
    {
        return !_dialogOpen;
    }

    public async void Execute(object? parameter)
    {
        try
        {
            await _execute(OnDialogOpened);
        }
        finally
        {
            SetDialogOpen(false);
        }
    }

    private void OnDialogOpened(object sender, DialogOpenedEventArgs eventArgs)
    {
        SetDialogOpen(true);
    }

    private void SetDialogOpen(bool open)
    {
        if (_dialogOpen == open)
        {
            return;
        }

        _dialogOpen = open;
        CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
