// Stand-in for MaterialDesignThemes.Wpf.DialogClosingEventArgs: the arguments of DialogHost.DialogClosing (the program's
// handler reads none of them).
namespace MaterialDesignThemes.Wpf;

public class DialogClosingEventArgs : EventArgs
{
    internal DialogClosingEventArgs()
    {
    }
}
