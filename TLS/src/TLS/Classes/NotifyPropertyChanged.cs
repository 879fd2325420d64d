using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TLS.Classes;

/// <summary>
/// Base for bindable objects. OnPropertyChanged is public so other objects can ask an instance to
/// re-raise a change; a null name tells WPF bindings that every property changed.
/// </summary>
public class NotifyPropertyChanged : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    public void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
