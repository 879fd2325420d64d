/*
 * Drives the main window: one shared view model builds each page control once and swaps them into
 * MainWindowContent from menu commands. It also keeps the window title, a short-lived info line,
 * the theme toggle and a list of snackbar messages in step with the bindings. Each page command
 * closes the menu, sets the content and records itself in LastContentCommand, so the calibration
 * page can return to whatever page was shown before it. Dialogs go through DialogHost under the
 * identifier RootDialog. Derived properties such as the mode flags, the title and the
 * message-button visibilities have no storage of their own, so the setters or helper methods that
 * change their inputs re-announce them.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using TLS.Classes.Helpers;
using TLS.Classes.Localization;
using TLS.Classes.Services;
using TLS.Classes.ViewModels.Shared;
using TLS.Classes.ViewModels.WelcomePage;
using TLS.XAML;

namespace TLS.Classes.ViewModels;
public class MainWindowViewModel : BaseViewModel, IDisposable
{
    private static MainWindowViewModel _instance;
    /// <summary>
    /// Page controls are created once in the constructor and reused, so switching pages keeps their
    /// state and the *Active properties can compare by reference.
    /// </summary>
    private readonly AdvancedModeControl _advancedModeControl;
    private readonly AutomaticModeControl _automaticModeControl;
    private readonly BorderStylesEditorControl _borderStylesEditorControl;
    private readonly ColorStylesEditorControl _colorStylesEditorControl;
    private readonly InfoLabelEditorControl _infoLabelEditorControl;
    private readonly LabelDescriptionsEditorControl _labelDescriptionsEditorControl;
    private readonly TemplatesEditorControl _templatesEditorControl;
    public readonly PrinterCalibrationControl PrinterCalibrationControl;
    public readonly WelcomePageControl WelcomePageControl;
    private string _filename;
    private string _infoText;
    /// <summary>
    /// One-shot timer that hides the info text; SetInfoText replaces it on every call and Dispose
    /// releases it.
    /// </summary>
    private Timer _infoTextHideTimer;
    private Visibility _infoTextVisible;
    /// <summary>
    /// Command that last changed the page; PrinterCalibrationCommand passes it on as the
    /// calibration page's return target.
    /// </summary>
    private ICommand _lastContentCommand;
    private object _mainWindowContent;
    private bool _menuOpen;
    private bool _takingScreenshots;
    private bool _snackBarActive;

    /// <summary>
    /// History of every message passed to AddMessage; each item's Read flag feeds UnreadMessages.
    /// </summary>
    public ItemsChangeObservableCollection<SnackbarItem> Messages { get; set; } = [];

    /// <summary>
    /// The TimeSpan given to the queue sets how long each snackbar message stays on screen, here
    /// ten seconds.
    /// </summary>
    private SnackbarMessageQueue _messageQueue = new SnackbarMessageQueue(TimeSpan.FromSeconds(10));

    public MainWindowViewModel()
    {
        // The field is assigned before anything else, so a page view model or control built below
        // that reads Instance gets this object instead of starting a second construction.
        _instance = this;
        _automaticModeControl = new AutomaticModeControl(AutomaticModeEditorViewModel.Instance);
        // Welcome elements are loaded before the control is created and bound to the same view
        // model instance.
        Classes.ViewModels.WelcomePage.WelcomePageViewModel.Instance.LoadWelcomePageElements();
        WelcomePageControl = new WelcomePageControl { DataContext = Classes.ViewModels.WelcomePage.WelcomePageViewModel.Instance };
        _advancedModeControl = new AdvancedModeControl(AdvancedModeEditorViewModel.Instance);
        _colorStylesEditorControl = new ColorStylesEditorControl { DataContext = ColorStylesEditorViewModel.Instance };
        _borderStylesEditorControl = new BorderStylesEditorControl { DataContext = BorderStylesEditorViewModel.Instance };
        _templatesEditorControl = new TemplatesEditorControl(TemplatesEditorViewModel.Instance);
        _infoLabelEditorControl = new InfoLabelEditorControl { DataContext = InfoLabelEditorViewModel.Instance };
        _labelDescriptionsEditorControl = new LabelDescriptionsEditorControl { DataContext = LabelDescriptionsEditorViewModel.Instance };
        PrinterCalibrationControl = new PrinterCalibrationControl(PrinterCalibrationViewModel.Instance);
    }

    /// <summary>
    /// True only while this exact control object is the content; the MainWindowContent setter
    /// re-announces it.
    /// </summary>
    public bool AutomaticModeActive => MainWindowContent == _automaticModeControl;

    public bool AdvancedModeActive => MainWindowContent == _advancedModeControl;

    public bool TemplateEditorActive => MainWindowContent == _templatesEditorControl;

    public static LicenseStatics LicenseStatics => LicenseStatics.Instance;

    public static string Product => "Tape Label Studio";

    public SnackbarMessageQueue MessageQueue
    {
        get => _messageQueue;
        set
        {
            if (_messageQueue == value)
                return;
            _messageQueue = value;
            OnPropertyChanged(nameof(MessageQueue));
        }
    }

    /// <summary>
    /// Recounted on every read and never notified by itself, so UpdateMessageButton must run after
    /// the list or any Read flag changes.
    /// </summary>
    public int UnreadMessages => Messages.Count(item => !item.Read);

    /// <summary>
    /// Shown as soon as at least one message is unread.
    /// </summary>
    public Visibility BadgedMessageButtonVisibility => UnreadMessages > 0 ? Visibility.Visible : Visibility.Collapsed;

    /// <summary>
    /// Example: 3 messages with 1 unread show only the badged button; 3 messages all read show only
    /// the plain one; with no messages both are collapsed.
    /// </summary>
    public Visibility MessageButtonVisibility => Messages.Count > 0 && UnreadMessages == 0 ? Visibility.Visible : Visibility.Collapsed;

    public object MainWindowContent
    {
        get => _mainWindowContent;
        set
        {
            // For an object property this is a reference comparison, so assigning the control
            // already shown raises nothing.
            if (_mainWindowContent == value)
                return;
            _mainWindowContent = value;
            OnPropertyChanged(nameof(MainWindowContent));
            // The menu's check marks are computed from the content.
            OnPropertyChanged(nameof(AutomaticModeActive));
            OnPropertyChanged(nameof(AdvancedModeActive));
            OnPropertyChanged(nameof(TemplateEditorActive));
        }
    }

    /// <summary>
    /// Builds an instance lazily if none exists yet; the setter lets another instance become the
    /// shared one.
    /// </summary>
    public static MainWindowViewModel Instance { get => _instance ??= new MainWindowViewModel(); set => _instance = value; }

    public static ModalProgressViewModel Progress => ModalProgressViewModel.Instance;

    public string Filename
    {
        get => _filename;
        set
        {
            if (_filename == value)
                return;
            _filename = value;
            OnPropertyChanged(nameof(Filename));
            // Title is derived from Filename, so it has to be re-announced here as well.
            OnPropertyChanged(nameof(Title));
        }
    }

    /// <summary>
    /// Example: Filename "a.lbl" yields the product name followed by " - a.lbl"; a null or empty
    /// Filename yields the bare product name.
    /// </summary>
    public string Title => "Tape Label Studio" + (string.IsNullOrEmpty(Filename) ? "" : " - " + Filename);

    public Visibility InfoTextVisible
    {
        get => _infoTextVisible;
        set
        {
            if (_infoTextVisible == value)
                return;
            _infoTextVisible = value;
            OnPropertyChanged(nameof(InfoTextVisible));
        }
    }

    public string InfoText
    {
        get => _infoText;
        // Private, so callers must use SetInfoText, which also shows the line and restarts the
        // hide timer.
        private set
        {
            if (_infoText == value)
                return;
            _infoText = value;
            OnPropertyChanged(nameof(InfoText));
        }
    }

    public bool MenuOpen
    {
        get => _menuOpen;
        set
        {
            // Every menu command clears this flag before acting.
            if (_menuOpen == value)
                return;
            _menuOpen = value;
            OnPropertyChanged(nameof(MenuOpen));
        }
    }

    public bool TakingScreenshots
    {
        get => _takingScreenshots;
        set
        {
            if (_takingScreenshots == value)
                return;
            _takingScreenshots = value;
            OnPropertyChanged(nameof(TakingScreenshots));
        }
    }

    public ICommand LastContentCommand
    {
        get => _lastContentCommand;
        set
        {
            if (_lastContentCommand == value)
                return;
            _lastContentCommand = value;
            OnPropertyChanged(nameof(LastContentCommand));
        }
    }

    /// <summary>
    /// Each read of a command property builds a new DelegateCommand, so the value stored in
    /// LastContentCommand is a fresh instance rather than the one a binding holds.
    /// </summary>
    public ICommand MenuTapeLabelStudioCommand => new DelegateCommand(() =>
                                                   {
                                                       MenuOpen = false;
                                                       MainWindowContent = WelcomePageControl;
                                                       LastContentCommand = MenuTapeLabelStudioCommand;
                                                   });

    public ICommand MenuAutomaticModeCommand => new DelegateCommand(() =>
                                                                 {
                                                                     MenuOpen = false;
                                                                     MainWindowContent = _automaticModeControl;
                                                                     // CurrentFile may be null, which makes Filename null
                                                                     // and the title just the product name.
                                                                     Filename = AutomaticModeEditorViewModel.Instance.CurrentFile?.FileName;
                                                                     LastContentCommand = MenuAutomaticModeCommand;
                                                                 });

    public ICommand MenuAdvancedModeCommand => new DelegateCommand(() =>
                                                                {
                                                                    MenuOpen = false;
                                                                    MainWindowContent = _advancedModeControl;
                                                                    Filename = AdvancedModeEditorViewModel.Instance.CurrentFile?.FileName;
                                                                    LastContentCommand = MenuAdvancedModeCommand;
                                                                });

    /// <summary>
    /// Pages that have no file of their own leave Filename, and so the title, as it was.
    /// </summary>
    public ICommand MenuColorStylesEditorCommand => new DelegateCommand(() =>
                                                                     {
                                                                         MenuOpen = false;
                                                                         MainWindowContent = _colorStylesEditorControl;
                                                                         LastContentCommand = MenuColorStylesEditorCommand;
                                                                     });

    public ICommand MenuBorderStylesEditorCommand => new DelegateCommand(() =>
                                                                      {
                                                                          MenuOpen = false;
                                                                          MainWindowContent = _borderStylesEditorControl;
                                                                          LastContentCommand = MenuBorderStylesEditorCommand;
                                                                      });

    public ICommand MenuTemplatesEditorCommand => new DelegateCommand(() =>
                                                                   {
                                                                       MenuOpen = false;
                                                                       MainWindowContent = _templatesEditorControl;
                                                                       LastContentCommand = MenuTemplatesEditorCommand;
                                                                   });

    public ICommand MenuInfoLabelEditorCommand => new DelegateCommand(() =>
                                                                   {
                                                                       MenuOpen = false;
                                                                       MainWindowContent = _infoLabelEditorControl;
                                                                       LastContentCommand = MenuInfoLabelEditorCommand;
                                                                   });

    public ICommand MenuLabelDescriptionsEditorCommand => new DelegateCommand(() =>
                                                                           {
                                                                               MenuOpen = false;
                                                                               MainWindowContent = _labelDescriptionsEditorControl;
                                                                               LastContentCommand = MenuLabelDescriptionsEditorCommand;
                                                                           });

    public ICommand PrinterCalibrationCommand => new DelegateCommand(() =>
                                                                  {
                                                                      // Captured before LastContentCommand is overwritten
                                                                      // below; swapping these two steps would make
                                                                      // calibration return to itself.
                                                                      PrinterCalibrationViewModel.Instance.ReturnToCommand = LastContentCommand;
                                                                      MenuOpen = false;
                                                                      // Cancel and Save replace Instance, so the page is bound to the current one.
                                                                      PrinterCalibrationControl.DataContext = PrinterCalibrationViewModel.Instance;
                                                                      MainWindowContent = PrinterCalibrationControl;
                                                                      LastContentCommand = PrinterCalibrationCommand;
                                                                  });

    public ICommand MenuAboutCommand => new DelegateCommand(async () =>
                                                            {
                                                                MenuOpen = false;
                                                                var result = await DialogHost.Show(new AboutControl { DataContext = new AboutWindowViewModel() }, "RootDialog");
                                                            });

    public ICommand MenuSendFeedbackCommand => new DelegateCommand(async () =>
                                                                 {
                                                                     MenuOpen = false;
                                                                     SendFeedbackDialogViewModel sendFeedbackDialogViewModel = new SendFeedbackDialogViewModel();
                                                                     await ShowSendFeedbackDialog(sendFeedbackDialogViewModel);
                                                                 });

    /// <summary>
    /// DialogOpenDelegateCommand supplies a handler that is passed on to DialogHost.Show as the
    /// dialog-opened callback.
    /// </summary>
    public ICommand MenuSettingsCommand => new DialogOpenDelegateCommand(async dialogOpenedEventHandler =>
                                                                      {
                                                                          MenuOpen = false;
                                                                          var result = await DialogHost.Show(new SettingsControl { DataContext = SettingsWindowViewModel.Instance }, "RootDialog", dialogOpenedEventHandler);
                                                                      });

    public ICommand AddLicenseCommand => new DelegateCommand(() =>
                                                            {
                                                                MenuOpen = false;
                                                                // Hands off to the license card's own command with a
                                                                // null parameter.
                                                                LicenseCardViewModel.Instance.AddLicenseCommand.Execute(null);

                                                            });

    /// <summary>
    /// Static, and builds a new messages view model each time the dialog opens.
    /// </summary>
    public static ICommand ShowMessagesCommand => new DelegateCommand(async () =>
                                                                                                            {
                                                                                                                var result = await DialogHost.Show(new MessagesControl { DataContext = new MessagesControlViewModel() }, "RootDialog");
                                                                                                            });

    public ICommand MinimizeWindowCommand => new DelegateCommand(() => UserSettings.MainWindowState = WindowState.Minimized);

    /// <summary>
    /// Any state other than Normal, whether maximized or minimized, goes back to Normal, and Normal
    /// goes to Maximized; only UserSettings.MainWindowState is written here.
    /// </summary>
    public ICommand MaximizeRestoreWindowCommand => new DelegateCommand(() => UserSettings.MainWindowState = UserSettings.MainWindowState != WindowState.Normal ? WindowState.Normal : WindowState.Maximized);

    public static ICommand CloseWindowCommand => new DelegateCommand(param =>
                                                                     {
                                                                         // The command parameter must be the Window to close;
                                                                         // anything else, including null, is ignored.
                                                                         if (param is not Window window) return;
                                                                         window.Close();
                                                                     });

    public void Dispose()
    {
        // The info-text timer is the only resource this class releases.
        _infoTextHideTimer?.Dispose();
    }

    //Methoden
    private async Task ShowSendFeedbackDialog(SendFeedbackDialogViewModel sendFeedbackDialogViewModel)
    {
        // The dialog result must be exactly true; closing the form any other way ends the method
        // without sending anything.
        var result = await DialogHost.Show(new SendFeedbackDialogControl { DataContext = sendFeedbackDialogViewModel }, "RootDialog");
        if (result is not true)
            return;

        try
        {
            // A successful send ends the method; only an exception leads into the save-or-retry
            // path below.
            await FeedbackService.SendReport(sendFeedbackDialogViewModel);
        }
        catch (Exception ex)
        {
            // On a failed send, the user is asked whether to save the report as a zip instead,
            // with the exception text placed in the expandable part of the message.
            var messageBoxResult = await Language.ShowLocalizedExpandableMessage(Language.Instance.CurrenTranslation.Components.Messages.SendFeedbackFailedMessage, MessageBoxButton.YesNo, MessageBoxImage.Warning, ex.Message);
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                var saveFileDialog = new Microsoft.Win32.SaveFileDialog
                {
                    Filter = Language.Instance.CurrenTranslation.Components.FileTypes.ZIP + "|*.zip",
                    FileName = "feedback.zip"
                };

                // ShowDialog returns a nullable bool, and only true counts as a chosen file.
                if (saveFileDialog.ShowDialog() == true)
                {
                    try
                    {
                        await FeedbackService.SaveReport(sendFeedbackDialogViewModel, saveFileDialog.FileName);
                    }
                    catch (Exception saveEx)
                    {
                        // The save error appears in the info line, which hides itself after three
                        // seconds.
                        SetInfoText(saveEx.Message);
                        // Every path that neither sends nor saves reopens the form with the same
                        // view model, so entered data is kept; the loop ends only on a successful
                        // send or save, or when the form is dismissed.
                        await ShowSendFeedbackDialog(sendFeedbackDialogViewModel); // Retry if saving did not succeed.
                    }
                }
                else
                    await ShowSendFeedbackDialog(sendFeedbackDialogViewModel); // Retry if user decides not to save.
            }
            else
            {
                await ShowSendFeedbackDialog(sendFeedbackDialogViewModel); // Retry if message won't be saved
            }
        }
    }

    public void SetInfoText(string text)
    {
        // Stopping the previous timer keeps it from hiding a newer text early. Example: calls at 0
        // s and 2 s hide the second text at 5 s, not at 3 s.
        _infoTextHideTimer?.Dispose();
        // One-shot timer due in three seconds, with an infinite period so it never repeats; the
        // callback runs on a thread-pool thread and only collapses the line, leaving InfoText set.
        _infoTextHideTimer = new Timer(_ =>
                                       {
                                           InfoTextVisible = Visibility.Collapsed;
                                       },
                                       null, TimeSpan.FromSeconds(3), Timeout.InfiniteTimeSpan);

        InfoText = text;
        InfoTextVisible = Visibility.Visible;
    }

    /// <summary>
    /// AddMessage sets this to true; nothing in this class sets it back to false.
    /// </summary>
    public bool SnackBarActive
    {
        get => _snackBarActive;
        set
        {
            if (_snackBarActive == value) return;
            _snackBarActive = value;
            OnPropertyChanged(nameof(SnackBarActive));
        }
    }

    /// <summary>
    /// The icon follows the current theme; any value not listed falls back to the Inherit icon.
    /// </summary>
    public PackIconKind ToggleThemeButtonContent => UserSettings.Theme switch
    {
        BaseTheme.Dark    => PackIconKind.ViewTileOutline,
        BaseTheme.Light   => PackIconKind.MoonWaningCrescent,
        BaseTheme.Inherit => PackIconKind.CogRefreshOutline,
        _                 => PackIconKind.CogRefreshOutline
    };

    /// <summary>
    /// ToggleThemeButtonContent has no notification of its own, so this must run whenever
    /// UserSettings.Theme changes.
    /// </summary>
    public void UpdateToggleThemeButtonContent()
    {
        OnPropertyChanged(nameof(ToggleThemeButtonContent));
    }

    public ICommand ToggleThemeButtonCommand => new DelegateCommand(() =>
                                                                    {
                                                                        // Cycles Dark to Light to Inherit and back to Dark;
                                                                        // any other stored value also moves to Dark.
                                                                        if (UserSettings.Theme == BaseTheme.Dark)
                                                                            UserSettings.Theme = BaseTheme.Light;
                                                                        else if (UserSettings.Theme == BaseTheme.Light)
                                                                            UserSettings.Theme = BaseTheme.Inherit;
                                                                        else
                                                                            UserSettings.Theme = BaseTheme.Dark;

                                                                        // Applies the new theme first, then refreshes the
                                                                        // icon, which reads UserSettings.Theme.
                                                                        ThemeHelper.SetTheme(UserSettings.Theme);
                                                                        UpdateToggleThemeButtonContent();
                                                                    });

    /// <summary>
    /// These three properties are computed from Messages and have no setters, so this is the only
    /// place this class announces their changes.
    /// </summary>
    public void UpdateMessageButton()
    {
        OnPropertyChanged(nameof(UnreadMessages));
        OnPropertyChanged(nameof(BadgedMessageButtonVisibility));
        OnPropertyChanged(nameof(MessageButtonVisibility));
    }

    public void AddMessage(UiTranslationItem messageCombo, MessageBoxImage image)
    {
        SnackBarActive = true;
        // Icons follow severity. Because of the WPF enum aliases, Hand and Stop map like Error,
        // Exclamation like Warning and Asterisk like Information; unlisted values get the None
        // icon.
        var message = new SnackbarItem
        {
            Text = messageCombo.Text,
            Title = messageCombo.Title,
            IconKind = image switch
            {
                MessageBoxImage.None        => PackIconKind.HistoryClockOutline,
                MessageBoxImage.Warning     => PackIconKind.AlertOutline,
                MessageBoxImage.Question    => PackIconKind.HelpCircleOutline,
                MessageBoxImage.Error       => PackIconKind.AlertCircleOutline,
                MessageBoxImage.Information => PackIconKind.InformationOutline,
                _                           => PackIconKind.HistoryClockOutline
            }
        };
        // Enqueue runs as a separate task, so AddMessage returns without waiting for it, while the
        // history list and button state update on the calling thread.
        Task.Factory.StartNew(() =>
        {
            MessageQueue.Enqueue(message);
        });
        Messages.Add(message);
        // A new unread message changes the count, so the button properties are re-announced.
        UpdateMessageButton();
    }
}
