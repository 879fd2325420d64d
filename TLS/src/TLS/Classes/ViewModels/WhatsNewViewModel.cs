using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Content of the "what's new" dialog built by UpdateService when a newer version is found.
/// </summary>
public class WhatsNewViewModel : BaseViewModel
{
    private string? _title;
    private UpdateInfo? _updateInfo;

    public string? Title
    {
        get => _title;
        set
        {
            if (_title == value)
                return;
            _title = value;
            OnPropertyChanged();
        }
    }

    public UpdateInfo? UpdateInfo
    {
        get => _updateInfo;
        set
        {
            if (_updateInfo == value)
                return;
            _updateInfo = value;
            OnPropertyChanged();
        }
    }
}
