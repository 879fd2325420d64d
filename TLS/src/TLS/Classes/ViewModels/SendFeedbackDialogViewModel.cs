/*
 * Holds the comment text and the include-logs choice entered in the feedback dialog, notifying the
 * view on each change.
 */
using TLS.Classes.Helpers;
using TLS.Classes.Json;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

public class SendFeedbackDialogViewModel : BaseViewModel
{
    private string _comments;
    /// <summary>
    /// Starts true, so logs are included unless the user turns it off.
    /// </summary>
    private bool _includeLogs = true;

    public string Comments
    {
        get => _comments;
        set
        {
            if (_comments == value)
                return;
            _comments = value;
            OnPropertyChanged();
        }
    }

    public bool IncludeLogs
    {
        get => _includeLogs;
        set
        {
            if (_includeLogs == value)
                return;
            _includeLogs = value;
            OnPropertyChanged();
        }
    }
}
