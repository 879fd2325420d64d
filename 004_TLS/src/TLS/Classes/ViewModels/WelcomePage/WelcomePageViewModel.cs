using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.ViewModels.Shared;
using TLS.XAML.WelcomePage;

namespace TLS.Classes.ViewModels.WelcomePage;

public class WelcomePageViewModel : BaseViewModel
{
    private static WelcomePageViewModel? _instance;

    public static WelcomePageViewModel Instance
    {
        get => _instance ??= new WelcomePageViewModel();
        set => _instance = value;
    }

    private ObservableCollection<WelcomePageCardBaseControl>? _welcomePageElements;
    public ObservableCollection<WelcomePageCardBaseControl>? WelcomePageElements
    {
        get => _welcomePageElements;
        set
        {
            if (_welcomePageElements == value)
                return;
            _welcomePageElements = value;
            OnPropertyChanged(nameof(WelcomePageElements));
            OnPropertyChanged(nameof(HasHiddenItems));
        }
    }

    public ICommand RestoreHiddenElementsCommand => new DelegateCommand(() =>
    {
        // Every card's DataContext must be a WelcomePageCardBaseViewModel, or the cast throws.
        WelcomePageElements?.ForEach(item => ((WelcomePageCardBaseViewModel)item.DataContext).Visibility = Visibility.Visible);
        UpdateSettings();
    }, null);

    public bool HasHiddenItems
    {
        get
        {
            // During screenshots this reports hidden cards even when every card is visible.
            if (MainWindowViewModel.Instance.TakingScreenshots) return true;
            return WelcomePageElements?.Any(item => ((WelcomePageCardBaseViewModel)item.DataContext).Visibility != Visibility.Visible) is true;
        }
    }

    public void UpdateSettings()
    {
        if (WelcomePageElements is null)
            return;

        // Replaces the whole stored list; Order comes from each view model, not list position.
        UserSettings.WelcomePageItemSettings = WelcomePageElements?.Select(item =>
        {
            var viewModel = (WelcomePageCardBaseViewModel)item.DataContext;
            return new WelcomePageItemSetting()
            {
                ItemType = viewModel.ItemType,
                Order = viewModel.Order,
                Size = viewModel.Size,
                Visibility = viewModel.Visibility,
            };
        }).ToList();

        // HasHiddenItems is computed, so it is only re-announced here and when the collection is
        // replaced; visibility changed elsewhere won't update bindings until this runs.
        OnPropertyChanged(nameof(HasHiddenItems));
    }
}
