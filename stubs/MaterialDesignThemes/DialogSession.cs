// Stand-in for MaterialDesignThemes.Wpf.DialogSession: the handle of one open dialog.
namespace MaterialDesignThemes.Wpf;

public class DialogSession
{
    private readonly DialogHost _owner;

    internal DialogSession(DialogHost owner, object? content)
    {
        _owner = owner;
        Content = content;
    }

    public object? Content { get; }

    public bool IsEnded { get; internal set; }

    public void Close() => Close(null);

    public void Close(object? parameter) => _owner.Close(this, parameter);
}
