/*
 * Base for view models that keeps localized bindings current: a new current translation re-raises
 * Translation, and UserSettings forwards the shared settings object.
 */
using Newtonsoft.Json;
using TLS.Classes.Json;
using TLS.Classes.Localization;
using TLS.Classes.Services;

namespace TLS.Classes.ViewModels.Shared
{
    public class BaseViewModel : NotifyPropertyChanged
    {
        public BaseViewModel()
        {
            Language.Instance.PropertyChanged += (_, args) =>
            {
                if (args.PropertyName == nameof(Language.CurrenTranslation))
                    OnPropertyChanged(nameof(Translation));
            };

            LanguageStatics.LanguageChanged += (_, _) =>
            {
                // A null property name tells WPF bindings to refresh every property of this
                // object.
                OnPropertyChanged(null);
            };
        }
        public Translation Translation => Language.Instance.CurrenTranslation;

        public UserSettings UserSettings => Statics.UserSettings;
    }
}
