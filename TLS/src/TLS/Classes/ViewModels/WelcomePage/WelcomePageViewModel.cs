/*
 * Keeps the welcome page's card controls in one shared collection. It builds them once from a
 * fixed default list and reorders and restyles them from the saved item settings. Whenever the
 * cards change, it writes every card's order, size and visibility back to UserSettings and
 * refreshes HasHiddenItems. UpdateSettings does nothing until LoadWelcomePageElements has run.
 */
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
    /// <summary>
    /// Created on first read of Instance; the setter can replace or clear it, and the next read
    /// then creates a fresh one.
    /// </summary>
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
            // The comparison is by reference, so changes inside the same collection raise no
            // notification here.
            if (_welcomePageElements == value)
                return;
            _welcomePageElements = value;
            OnPropertyChanged(nameof(WelcomePageElements));
            // HasHiddenItems is derived from the collection, so it must be re-raised when the
            // collection is replaced.
            OnPropertyChanged(nameof(HasHiddenItems));
        }
    }

    /// <summary>
    /// Each read of the property builds a new command object.
    /// </summary>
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
            // While screenshots are being taken this reports true, whatever the cards' visibility
            // is.
            if (MainWindowViewModel.Instance.TakingScreenshots) return true;
            return WelcomePageElements?.Any(item => ((WelcomePageCardBaseViewModel)item.DataContext).Visibility != Visibility.Visible) is true;
        }
    }

    /// <summary>
    /// Builds the cards once, in the order and with the size and visibility saved in
    /// UserSettings.WelcomePageItemSettings. Cards without a saved entry (first start, or new in
    /// this version) keep their default place after the saved ones.
    /// </summary>
    public void LoadWelcomePageElements()
    {
        // Later calls return here, so settings are applied only to the first set of cards.
        if (WelcomePageElements is not null)
            return;

        // Default order; each card has its own view model type, which is how a card finds its
        // control (WelcomePageCardBaseViewModel.OwnerControl).
        var cards = new List<WelcomePageCardBaseControl>
        {
            new AutomaticModeCardControl { DataContext = new AutomaticModeCardViewModel() },
            new AdvancedModeCardControl { DataContext = new AdvancedModeCardViewModel() },
            new LastDocumentsCardControl { DataContext = new LastDocumentsCardViewModel() },
            new LicenseCardControl { DataContext = LicenseCardViewModel.Instance },
            new CheckUpdatesCardControl { DataContext = CheckUpdatesCardViewModel.Instance },
            new NewsCardControl { DataContext = NewsCardViewModel.Instance },
            new ReadTheDocumentationCardControl { DataContext = new ReadTheDocumentationCardViewModel() },
            new AddHiddenItemCardControl { DataContext = new AddHiddenItemCardViewModel() },
        };

        var settings = UserSettings.WelcomePageItemSettings ?? [];
        // Size and visibility are set while WelcomePageElements is still null, so the settings
        // being read are not written back card by card.
        foreach (var card in cards)
        {
            // Matching is by the control's type name; if several entries share a name, the first
            // one wins.
            var setting = settings.FirstOrDefault(item => item.ItemType == card.GetType().Name);
            if (setting == null)
                continue;
            var viewModel = (WelcomePageCardBaseViewModel)card.DataContext;
            viewModel.Size = setting.Size;
            viewModel.Visibility = setting.Visibility;
        }

        // OrderBy is stable. Saved cards come first, sorted by their saved Order, and unsaved
        // cards follow in default-list order. For example, if only News is saved with Order 0,
        // News comes first, then AutomaticMode, AdvancedMode and the rest.
        WelcomePageElements = new ObservableCollection<WelcomePageCardBaseControl>(cards
            .Select((card, index) => (card, index, setting: settings.FirstOrDefault(item => item.ItemType == card.GetType().Name)))
            .OrderBy(item => item.setting == null ? 1 : 0)
            .ThenBy(item => item.setting?.Order ?? item.index)
            .Select(item => item.card));
    }

    public void UpdateSettings()
    {
        // Before loading there is nothing to save, so existing settings are not overwritten.
        if (WelcomePageElements is null)
            return;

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

        // The saved visibility may have changed, so HasHiddenItems is re-raised.
        OnPropertyChanged(nameof(HasHiddenItems));
    }
}
