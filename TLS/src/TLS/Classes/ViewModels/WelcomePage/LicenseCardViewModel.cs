/*
 * Backs the license card through one lazily created shared instance. It exposes the shared
 * LicenseStatics for binding, a command that opens the order page in the default browser, and two
 * change-notifying status flags. It also has a command that opens the add-license dialog in the
 * "RootDialog" host.
 */
using System;
using System.Windows.Input;
using TLS.Classes.Helpers;
using TLS.Classes.Localization;
using TLS.Classes.Services;
using TLS.XAML;

namespace TLS.Classes.ViewModels.WelcomePage
{
    public class LicenseCardViewModel : WelcomePageCardBaseViewModel
    {
        private static LicenseCardViewModel _instance;
        private bool _checkLicenseInProgress;
        private bool _checkLicenseSuccess;

        public static LicenseCardViewModel Instance
        {
            get { return _instance ?? (_instance = new LicenseCardViewModel()); }
            set { _instance = value; }
        }

        /// <summary>
        /// Static pass-through to LicenseStatics.Instance, so bindings on the card reach the shared
        /// license state.
        /// </summary>
        public static LicenseStatics LicenseStatics
        {
            get { return LicenseStatics.Instance; }
        }

        public static ICommand BuyLicenseCommand
        {
            get
            {
                return new DelegateCommand(() => ProcessHelper.OpenInDefaultBrowser(Statics.OrderWesbite));
            }
        }

        public bool CheckLicenseInProgress
        {
            get => _checkLicenseInProgress;
            set
            {
                if (_checkLicenseInProgress == value)
                {
                    return;
                }

                _checkLicenseInProgress = value;
                OnPropertyChanged(nameof(CheckLicenseInProgress));
            }
        }

        public bool CheckLicenseSuccess
        {
            get => _checkLicenseSuccess;
            set
            {
                if (_checkLicenseSuccess == value)
                {
                    return;
                }

                _checkLicenseSuccess = value;
                OnPropertyChanged(nameof(CheckLicenseSuccess));
            }
        }

        public ICommand AddLicenseCommand
        {
            get
            {
                return new DelegateCommand(async () =>
                {
                    // While a license check is in progress, the command returns without opening
                    // the dialog.
                    if (CheckLicenseInProgress)
                    {
                        return;
                    }

                    // A fresh view model on each press means the dialog shares no state with an
                    // earlier one; the await lasts until the dialog closes.
                    var viewModel = new AddLicenseViewModel();
                    await MaterialDesignThemes.Wpf.DialogHost.Show(new AddLicenseControl { DataContext = viewModel },
                        "RootDialog");
                });
            }
        }
    }
}
