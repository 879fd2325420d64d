/*
 * Supplies the splash window's bound text and appearance: fixed opacity values, product name and
 * version strings taken from Statics and Flavor, and a Status message that raises a change
 * notification only when its text actually changes. The static Instance is created lazily on first
 * read and can be replaced by assigning it.
 */
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels
{
    public class SplashWindowViewModel : BaseViewModel
    {
        // Start PropertyChanged

        private static SplashWindowViewModel _instance;
        private string _status;

        // End PropertyChanged

        public double MaxOpacity => 0.7;

        public double BackgroundBrushOpacity => 0;

        public static SplashWindowViewModel Instance
        {
            get => _instance ?? (_instance = new SplashWindowViewModel());
            set => _instance = value;
        }

        public string Version => Statics.RawVersion;

        public string Product => "Tape Label Studio";

        public int ProductFontSize => Flavor.SplashScreenTitleFontSize;

        public string MajorVersion => Statics.YearVersion;

        public string Status
        {
            get => _status;
            set
            {
                if (_status == value)
                {
                    return;
                }

                _status = value;
                OnPropertyChanged();
            }
        }
    }
}
