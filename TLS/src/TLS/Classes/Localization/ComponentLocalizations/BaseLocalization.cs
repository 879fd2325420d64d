/*
 * Base for every localization group. It implements INotifyPropertyChanged so that a derived
 * setter's bare OnPropertyChanged() call reports the calling property's name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TLS.Properties;

namespace TLS.Classes.Localization.ComponentLocalizations
{
    [CheckTranslationForNull]
    public class BaseLocalization : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional skips the call when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
