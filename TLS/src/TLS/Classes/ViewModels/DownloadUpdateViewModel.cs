using System.Windows.Input;
using TLS.Classes.Helpers;
using TLS.Classes.Services;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Progress of the update download shown while UpdateService.DownloadUpdate runs.
/// </summary>
public class DownloadUpdateViewModel : BaseViewModel
{
    private long _bytesReceived;
    private long _totalBytes;

    public long TotalBytes
    {
        get => _totalBytes;
        set
        {
            if (_totalBytes == value)
                return;
            _totalBytes = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(Progress));
            OnPropertyChanged(nameof(IsIndeterminate));
        }
    }

    public long BytesReceived
    {
        get => _bytesReceived;
        set
        {
            if (_bytesReceived == value)
                return;
            _bytesReceived = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(Progress));
        }
    }

    /// <summary>
    /// Percent from 0 to 100; 0 while the total size is still unknown.
    /// </summary>
    public double Progress => TotalBytes > 0 ? Math.Min(100.0, 100.0 * BytesReceived / TotalBytes) : 0;

    /// <summary>
    /// The server may not send a length; the progress bar then just spins.
    /// </summary>
    public bool IsIndeterminate => TotalBytes <= 0;

    public ICommand CancelCommand => new DelegateCommand(UpdateService.CancelDownload);
}
