/*
 * Shared, lazily created holder for the news feed items bound by the welcome-page card.
 */
using System.Collections.ObjectModel;

namespace TLS.Classes.ViewModels.WelcomePage
{
    public class NewsCardViewModel : WelcomePageCardBaseViewModel
    {
        private static NewsCardViewModel _instance;
        private ObservableCollection<BlogFeedItem> _feedItems;

        public static NewsCardViewModel Instance
        {
            get { return _instance ?? (_instance = new NewsCardViewModel()); }
            set { _instance = value; }
        }

        public ObservableCollection<BlogFeedItem> FeedItems
        {
            get => _feedItems;
            set
            {
                if (_feedItems == value)
                {
                    return;
                }

                // Only replacing the whole collection raises a notification here; the
                // ObservableCollection itself reports items being added or removed.
                _feedItems = value;
                OnPropertyChanged(nameof(FeedItems));
            }
        }
    }
}
