// Stand-in for MaterialDesignThemes.Wpf.DialogSession: the handle of one open dialog.
namespace MaterialDesignThemes.Wpf;

public class DialogSession
{
    private readonly DialogHost _owner;

    internal DialogSession(DialogHost owner)
    {
        _owner = owner;
    }

    public void Close(object? parameter) => _owner.Close(this, parameter);
}
