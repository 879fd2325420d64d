using System.Windows.Input;
using TLS.Classes.Helpers;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Commands, icon and tooltips of the zoom buttons shown over a page preview. The owning preview
/// view model fills all of them; plus, minus and 100% are DelegateCommands so their can-execute
/// state can be re-queried when the zoom changes.
/// </summary>
public class ZoomButtonViewModel : BaseViewModel
{
    private DelegateCommand? _plusButtonCommand;
    private DelegateCommand? _minusButtonCommand;
    private DelegateCommand? _hundedPercentButtonCommand;
    private ICommand? _toggleButtonCommand;
    private string? _toggleButtonIcon;
    private string? _plusButtonToolTip;
    private string? _minusButtonToolTip;
    private string? _hundedPercentButtonToolTip;
    private string? _toggleButtonToolTip;

    public DelegateCommand? PlusButtonCommand
    {
        get => _plusButtonCommand;
        set
        {
            if (_plusButtonCommand == value)
                return;
            _plusButtonCommand = value;
            OnPropertyChanged();
        }
    }

    public DelegateCommand? MinusButtonCommand
    {
        get => _minusButtonCommand;
        set
        {
            if (_minusButtonCommand == value)
                return;
            _minusButtonCommand = value;
            OnPropertyChanged();
        }
    }

    public DelegateCommand? HundedPercentButtonCommand
    {
        get => _hundedPercentButtonCommand;
        set
        {
            if (_hundedPercentButtonCommand == value)
                return;
            _hundedPercentButtonCommand = value;
            OnPropertyChanged();
        }
    }

    public ICommand? ToggleButtonCommand
    {
        get => _toggleButtonCommand;
        set
        {
            if (_toggleButtonCommand == value)
                return;
            _toggleButtonCommand = value;
            OnPropertyChanged();
        }
    }

    public string? ToggleButtonIcon
    {
        get => _toggleButtonIcon;
        set
        {
            if (_toggleButtonIcon == value)
                return;
            _toggleButtonIcon = value;
            OnPropertyChanged();
        }
    }

    public string? PlusButtonToolTip
    {
        get => _plusButtonToolTip;
        set
        {
            if (_plusButtonToolTip == value)
                return;
            _plusButtonToolTip = value;
            OnPropertyChanged();
        }
    }

    public string? MinusButtonToolTip
    {
        get => _minusButtonToolTip;
        set
        {
            if (_minusButtonToolTip == value)
                return;
            _minusButtonToolTip = value;
            OnPropertyChanged();
        }
    }

    public string? HundedPercentButtonToolTip
    {
        get => _hundedPercentButtonToolTip;
        set
        {
            if (_hundedPercentButtonToolTip == value)
                return;
            _hundedPercentButtonToolTip = value;
            OnPropertyChanged();
        }
    }

    public string? ToggleButtonToolTip
    {
        get => _toggleButtonToolTip;
        set
        {
            if (_toggleButtonToolTip == value)
                return;
            _toggleButtonToolTip = value;
            OnPropertyChanged();
        }
    }
}
