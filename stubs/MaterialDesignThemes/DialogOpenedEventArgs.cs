// Stand-in for MaterialDesignThemes.Wpf.DialogOpenedEventArgs: gives the opened dialog's session.
namespace MaterialDesignThemes.Wpf;

public class DialogOpenedEventArgs : EventArgs
{
    internal DialogOpenedEventArgs(DialogSession session)
    {
        Session = session;
    }

    public DialogSession Session { get; }
}
