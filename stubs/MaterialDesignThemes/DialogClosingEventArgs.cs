// Stand-in for MaterialDesignThemes.Wpf.DialogClosingEventArgs: the closing dialog's session and parameter; Cancel keeps it open.
namespace MaterialDesignThemes.Wpf;

public class DialogClosingEventArgs : EventArgs
{
    public DialogClosingEventArgs(DialogSession session, object? parameter)
    {
        Session = session;
        Parameter = parameter;
    }

    public DialogSession Session { get; }

    public object? Parameter { get; }

    public bool IsCancelled { get; private set; }

    public void Cancel() => IsCancelled = true;
}
