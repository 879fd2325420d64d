/*
 * Drives the update card on the welcome page. CheckUpdates runs one check at a time through
 * UpdateService, then sets the status text and button visibilities from the result and raises a
 * completion flag for three seconds. The install commands ask for confirmation first.
 * InstallUpdate then starts the download, shows a progress dialog in the "RootDialog" host and
 * lets the download's callbacks close that dialog. One shared instance is created lazily through
 * Instance, and each setter notifies only when the value actually changes.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using TLS.Classes.Helpers;
using TLS.Classes.Localization;
using TLS.Classes.Services;
using TLS.XAML;

namespace TLS.Classes.ViewModels.WelcomePage
{
    public class CheckUpdatesCardViewModel : WelcomePageCardBaseViewModel
    {
        private static CheckUpdatesCardViewModel _instance;
        private Visibility _checkAgainButtonsVisibility;
        private bool _isUpdateChecking;
        private bool _isUpdateCheckingComplete;

        private Visibility _newVersionButtonsVisibility;

        private string _updateAvailable;

        // Static Instance Property
        public static CheckUpdatesCardViewModel Instance
        {
            // Created on first read; the setter lets other code replace the shared instance.
            get { return _instance ?? (_instance = new CheckUpdatesCardViewModel()); }
            set { _instance = value; }
        }

        // Visibility of buttons to check for updates again
        public Visibility CheckAgainButtonsVisibility
        {
            get => _checkAgainButtonsVisibility;
            set
            {
                if (_checkAgainButtonsVisibility == value)
                {
                    return;
                }

                _checkAgainButtonsVisibility = value;
                OnPropertyChanged(nameof(CheckAgainButtonsVisibility));
            }
        }

        // Message indicating if an update is available
        public string UpdateAvailable
        {
            get => _updateAvailable;
            set
            {
                if (_updateAvailable == value)
                {
                    return;
                }

                _updateAvailable = value;
                OnPropertyChanged(nameof(UpdateAvailable));
            }
        }

        // Status indicating if update checking is in progress
        public bool IsUpdateChecking
        {
            get => _isUpdateChecking;
            set
            {
                if (_isUpdateChecking == value)
                {
                    return;
                }

                _isUpdateChecking = value;
                OnPropertyChanged(nameof(IsUpdateChecking));
            }
        }

        // Status indicating if update checking has completed
        public bool IsUpdateCheckingComplete
        {
            get => _isUpdateCheckingComplete;
            set
            {
                if (_isUpdateCheckingComplete == value)
                {
                    return;
                }

                _isUpdateCheckingComplete = value;
                OnPropertyChanged(nameof(IsUpdateCheckingComplete));
            }
        }

        // Visibility of buttons indicating a new version is available
        public Visibility NewVersionButtonsVisibility
        {
            get => _newVersionButtonsVisibility;
            set
            {
                if (_newVersionButtonsVisibility == value)
                {
                    return;
                }

                _newVersionButtonsVisibility = value;
                OnPropertyChanged(nameof(NewVersionButtonsVisibility));
            }
        }

        // Command to check for updates again
        public ICommand CheckAgainCommand
        {
            // The returned task is not awaited, so the command returns while the check runs; a
            // second press during a check is ignored by the guard in CheckUpdates.
            get { return new DelegateCommand(() => { CheckUpdates(); }); }
        }

        // Command to show information about what's new in the update
        public ICommand WhatsNewCommand
        {
            get { return new DelegateCommand(async () => await UpdateService.ShowUpdateInfo()); }
        }

        // Command to install the update now
        public ICommand InstallNowCommand
        {
            get
            {
                return new DelegateCommand(async () =>
                {
                    // Only a Yes answer continues, and true is passed as the now flag to
                    // InstallUpdate; any other answer does nothing.
                    if (await Language.ShowLocalizedMessage(
                            Language.Instance.CurrenTranslation.Components.Messages.InstallUpdateNowMessage,
                            MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        await InstallUpdate(true);
                    }
                });
            }
        }

        /// <summary>
        /// Same confirmation flow as InstallNowCommand, but with the install-later message and
        /// false as the now flag.
        /// </summary>
        public ICommand InstallLaterCommand
        {
            get
            {
                return new DelegateCommand(async () =>
                {
                    if (await Language.ShowLocalizedMessage(
                            Language.Instance.CurrenTranslation.Components.Messages.InstallUpdateLaterMessage,
                            MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        await InstallUpdate(false);
                    }
                });
            }
        }

        // Method to check for updates
        public async Task CheckUpdates()
        {
            // Re-entry guard: the flag is set before the first await, so any call made while a
            // check is running returns at once.
            if (IsUpdateChecking)
            {
                return;
            }

            // Reset before checking: the new-version buttons are hidden and the completion flag is
            // cleared, so the previous result does not show beside the checking label.
            NewVersionButtonsVisibility = Visibility.Hidden;
            IsUpdateCheckingComplete = false;
            IsUpdateChecking = true;
            UpdateAvailable = Language.Instance.CurrenTranslation.Components.WelcomePage.CheckingForUpdatesLabel.Text;

            // Fixed three-second pause before the service call, so the checking label stays
            // visible for at least that long.
            await Task.Delay(3000);
            var checkResult = await UpdateService.CheckUpdates();

            // Each handled result replaces the checking label. The available case formats its
            // label with the product name and UpdateService.VersionAvailable as the two arguments.
            switch (checkResult)
            {
                case UpdateCheckResult.Error:
                    UpdateAvailable = Language.Instance.CurrenTranslation.Components.WelcomePage
                        .ErrorCheckingForUpdatesLabel.Text;
                    break;
                case UpdateCheckResult.NoUpdateAvailable:
                    UpdateAvailable = Language.Instance.CurrenTranslation.Components.WelcomePage
                        .NoUpdatesAvailableLabel.Text;
                    break;
                case UpdateCheckResult.UpdateAvailable:
                    UpdateAvailable = string.Format(Language.Instance.CurrenTranslation.Components.WelcomePage
                        .UpdatesAvailableLabel.Text, "Tape Label Studio",
                        UpdateService.VersionAvailable);
                    break;
            }

            // Install buttons appear only for an available update and retry buttons only after an
            // error; for example, NoUpdateAvailable hides both.
            NewVersionButtonsVisibility = checkResult == UpdateCheckResult.UpdateAvailable
                ? Visibility.Visible
                : Visibility.Hidden;

            CheckAgainButtonsVisibility = checkResult == UpdateCheckResult.Error
                ? Visibility.Visible
                : Visibility.Hidden;

            // IsUpdateChecking is cleared before the completion flag is raised, and the flag drops
            // again three seconds later. A new check can start during that window, because the
            // guard looks only at IsUpdateChecking.
            IsUpdateChecking = false;
            IsUpdateCheckingComplete = true;
            await Task.Delay(3000);
            IsUpdateCheckingComplete = false;
        }

        // Method to download and install the update
        private async Task InstallUpdate(bool now)
        {
            var downloadUpdateViewModel = new DownloadUpdateViewModel();
            var control = new DownloadUpdateControl { DataContext = downloadUpdateViewModel };
            // Set by the dialog-opened callback below. Until the dialog opens it stays null, and
            // because the close callbacks use ?., they do nothing before then.
            MaterialDesignThemes.Wpf.DialogOpenedEventArgs args = null;

            // Not awaited yet: the download waits briefly before it starts, so the dialog opens first.
            var download = UpdateService.DownloadUpdate(now, (totalBytes, bytesReceived) =>
                {
                    // The total size arrives as a nullable and is copied only when known; the
                    // received byte count is copied on every report.
                    if (totalBytes != null) downloadUpdateViewModel.TotalBytes = totalBytes.Value;
                    downloadUpdateViewModel.BytesReceived = bytesReceived;
                },
                () => { args?.Session.Close(false); }, () => { args?.Session.Close(false); },
                Statics.UserSettings.ProxyServerSettings);

            // Show completes once the session closes, which happens when either of the two
            // callbacks passed after the progress callback runs.
            await MaterialDesignThemes.Wpf.DialogHost.Show(control, "RootDialog",
                delegate(object _, MaterialDesignThemes.Wpf.DialogOpenedEventArgs eventargs)
                {
                    args = eventargs;
                });
            // The download is awaited only after the dialog closes, so its result or exception
            // surfaces here.
            await download;
        }
    }
}
