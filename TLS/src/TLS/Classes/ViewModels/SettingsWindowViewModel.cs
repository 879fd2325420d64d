/*
 * Exposes the settings window's bindable state, reading and writing straight through to
 * UserSettings rather than keeping copies, so each getter reflects the stored setting. The proxy
 * choice is one enum shown as three booleans; each setter changes the enum and raises change
 * notifications for all three, so the radio-style options stay consistent. Language choice goes
 * through LanguageStatics.SetDesiredLanguage, and only the selected tab index is held locally.
 */
using System;
using System.Windows;
using TLS.Classes.ViewModels.Shared;
using TLS.Classes.Localization;
using TLS.XAML;
using NLog;
using TLS.Classes.Helpers;

namespace TLS.Classes.ViewModels
{
    public class SettingsWindowViewModel : BaseViewModel
    {
        // Start PropertyChanged

        private static SettingsWindowViewModel _instance;

        // End PropertyChanged

        private int _selectedTabIndex;

        /// <summary>
        /// Lazily creates an instance on first read. Because the constructor also assigns
        /// _instance, any instance constructed later (for example one created by the view) replaces
        /// it as the shared one.
        /// </summary>
        public static SettingsWindowViewModel Instance
        {
            get => _instance ?? (_instance = new SettingsWindowViewModel());
            set => _instance = value;
        }

        public SettingsWindowViewModel()
        {
            _instance = this;
        }

        public bool NoProxyChecked
        {
            get => UserSettings.ProxyServerSettings.ProxyServerUsage == ProxyServerUsage.NoProxy;
            set
            {
                // Ignores false: an option is only turned off by another being turned on, so
                // unchecking never leaves the usage without a value. It also skips when the usage
                // is already NoProxy, which avoids redundant notifications.
                if (!value || UserSettings.ProxyServerSettings.ProxyServerUsage == ProxyServerUsage.NoProxy)
                {
                    return;
                }

                UserSettings.ProxyServerSettings.ProxyServerUsage = ProxyServerUsage.NoProxy;
                OnPropertyChanged();
                // The other two booleans derive from the same enum, so their bindings must be told
                // they may have flipped.
                OnPropertyChanged(nameof(ManualProxyChecked));
                OnPropertyChanged(nameof(AutoProxyChecked));
            }
        }

        public bool ManualProxyChecked
        {
            get => UserSettings.ProxyServerSettings.ProxyServerUsage == ProxyServerUsage.ManualProxy;
            set
            {
                if (!value || UserSettings.ProxyServerSettings.ProxyServerUsage == ProxyServerUsage.ManualProxy)
                {
                    return;
                }

                UserSettings.ProxyServerSettings.ProxyServerUsage = ProxyServerUsage.ManualProxy;
                OnPropertyChanged();
                OnPropertyChanged(nameof(NoProxyChecked));
                OnPropertyChanged(nameof(AutoProxyChecked));
            }
        }

        public bool AutoProxyChecked
        {
            get => UserSettings.ProxyServerSettings.ProxyServerUsage == ProxyServerUsage.AutoProxy;
            set
            {
                if (!value || UserSettings.ProxyServerSettings.ProxyServerUsage == ProxyServerUsage.AutoProxy)
                {
                    return;
                }

                UserSettings.ProxyServerSettings.ProxyServerUsage = ProxyServerUsage.AutoProxy;
                OnPropertyChanged();
                OnPropertyChanged(nameof(NoProxyChecked));
                OnPropertyChanged(nameof(ManualProxyChecked));
            }
        }

        public bool LanguageAutoDetect
        {
            get => UserSettings.LanguageAutoDetect;
            set
            {
                if (UserSettings.LanguageAutoDetect == value)
                {
                    return;
                }

                UserSettings.LanguageAutoDetect = value;
                // With auto-detect on, null is passed so the language is chosen automatically.
                // When it is turned off, the currently selected translation's Guid is pinned as
                // the desired language.
                LanguageStatics.SetDesiredLanguage(UserSettings.LanguageAutoDetect ? null : SelectedTranslation.Data.Guid);
                OnPropertyChanged();
                // SelectedTranslation is read back from UserSettings.LanguageId, so the view must
                // re-read it after the change.
                OnPropertyChanged(nameof(SelectedTranslation));
            }
        }

        public Classes.Json.SignableJsonFile<Translation> SelectedTranslation
        {
            get => LanguageStatics.LanguageFromId(UserSettings.LanguageId);
            set
            {
                // There is no equality check, so choosing a translation calls SetDesiredLanguage
                // and raises a change even when it is already the current one.
                LanguageStatics.SetDesiredLanguage(value.Data.Guid);
                OnPropertyChanged();
            }
        }

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set
            {
                if (_selectedTabIndex == value)
                {
                    return;
                }

                _selectedTabIndex = value;
                OnPropertyChanged();
            }
        }
    }
}
