/*
 * Holds the command, icon and tooltip for a top and a bottom button, so a page can change what
 * each button shows and does by assigning new values. Every setter ignores a value equal to the
 * current one and otherwise notifies the bound view.
 */
#region

using TLS.Classes.Helpers;
using TLS.Classes.ViewModels.Shared;

#endregion

namespace TLS.Classes.ViewModels;

/// <summary>
/// View model, die anzeigt, welche Buttons in der ProgressBar am oberen Rand des Fensters zu sehen sind
/// und welche Befehle beim drücken der buttons ausgeführt werden.
/// </summary>
public class PageButtonViewModel : BaseViewModel
{
    /// <summary>
    /// The bottom button's three fields and the top button's three fields are independent; changing
    /// one button never touches the other.
    /// </summary>
    private DelegateCommand _bottomButtonCommand;
    private string _bottomButtonIcon;
    private string _bottomButtonToolTip;
    private DelegateCommand _topButtonCommand;

    private string _topButtonIcon;
    private string _topButtonToolTip;

    /// <summary>
    /// Nothing here executes the command; the view invokes it, and a null value leaves the button
    /// without a command.
    /// </summary>
    public DelegateCommand BottomButtonCommand
    {
        get => _bottomButtonCommand;
        set
        {
            if (_bottomButtonCommand == value)
                return;
            _bottomButtonCommand = value;
            OnPropertyChanged();
        }
    }

    public DelegateCommand TopButtonCommand
    {
        get => _topButtonCommand;
        set
        {
            if (_topButtonCommand == value)
                return;
            _topButtonCommand = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Icon and tooltip strings are passed through to the view exactly as assigned, with no checks
    /// or conversion.
    /// </summary>
    public string BottomButtonIcon
    {
        get => _bottomButtonIcon;
        set
        {
            if (_bottomButtonIcon == value)
                return;
            _bottomButtonIcon = value;
            OnPropertyChanged();
        }
    }

    public string TopButtonIcon
    {
        get => _topButtonIcon;
        set
        {
            if (_topButtonIcon == value)
                return;
            _topButtonIcon = value;
            OnPropertyChanged();
        }
    }

    public string BottomButtonToolTip
    {
        get => _bottomButtonToolTip;
        set
        {
            if (_bottomButtonToolTip == value)
                return;
            _bottomButtonToolTip = value;
            OnPropertyChanged();
        }
    }

    public string TopButtonToolTip
    {
        get => _topButtonToolTip;
        set
        {
            if (_topButtonToolTip == value)
                return;
            _topButtonToolTip = value;
            OnPropertyChanged();
        }
    }
}
