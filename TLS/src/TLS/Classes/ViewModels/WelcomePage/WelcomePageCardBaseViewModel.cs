/*
 * Base for the welcome-page card view models. Changes to Size and Visibility raise notifications
 * and then call WelcomePageViewModel.Instance.UpdateSettings. Order and ItemType are worked out by
 * finding this card's control in the page's element list, and Width follows from Size.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TLS.Classes.Helpers;
using TLS.Classes.ViewModels.Shared;
using TLS.XAML.WelcomePage;

namespace TLS.Classes.ViewModels.WelcomePage
{
    public abstract class WelcomePageCardBaseViewModel : BaseViewModel
    {
        private WelcomePageCardSize _size;

        private Visibility _visibility;

        public WelcomePageCardSize Size
        {
            get => _size;
            set
            {
                if (_size == value)
                {
                    return;
                }

                _size = value;
                OnPropertyChanged(nameof(Size));
                // Width is computed from Size, so it is notified as well.
                OnPropertyChanged(nameof(Width));
                UpdateSettings();
            }
        }

        public int Width
        {
            // Small gives 300; every other size gives 620.
            get => Size == WelcomePageCardSize.Small ? 300 : 620;
        }

        public Visibility Visibility
        {
            get => _visibility;
            set
            {
                if (_visibility == value)
                {
                    return;
                }

                _visibility = value;
                OnPropertyChanged(nameof(Visibility));
                UpdateSettings();
            }
        }

        private WelcomePageCardBaseControl OwnerControl
        {
            get
            {
                // Matches on the runtime type of each element's DataContext and takes the first
                // control bound to a view model of this card's own type; with no match, the result
                // is null.
                return WelcomePageViewModel.Instance.WelcomePageElements.FirstOrDefault(item =>
                    item.DataContext.GetType() == GetType());
            }
        }

        public int Order
        {
            // Position of the card's control in the element list; for example, the third element
            // gives 2.
            get { return WelcomePageViewModel.Instance.WelcomePageElements.IndexOf(OwnerControl); }
        }

        public string ItemType
        {
            // The card's control must be in the list, since its type name is read without a null
            // check.
            get { return OwnerControl.GetType().Name; }
        }

        public ICommand ToggleSizeCommand
        {
            get
            {
                // Small becomes Medium, and Medium or any other size becomes Small.
                return new DelegateCommand(() => { Size = Size == WelcomePageCardSize.Small ? WelcomePageCardSize.Medium : WelcomePageCardSize.Small; });
            }
        }

        public ICommand ToggleVisibilityCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    // Visible becomes Hidden, and Hidden or Collapsed becomes Visible.
                    Visibility = Visibility == Visibility.Visible ? Visibility.Hidden : Visibility.Visible;
                });
            }
        }

        public void UpdateSettings()
        {
            WelcomePageViewModel.Instance.UpdateSettings();
        }
    }
}
