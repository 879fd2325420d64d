using System.Windows.Input;

namespace TLS.Classes.ViewModels.WelcomePage
{
    /// <summary>
    /// The last card of the welcome page: brings back the cards the user has hidden.
    /// </summary>
    public class AddHiddenItemCardViewModel : WelcomePageCardBaseViewModel
    {
        public AddHiddenItemCardViewModel()
        {
            // HasHiddenItems is computed by the welcome page, which announces its changes.
            WelcomePageViewModel.Instance.PropertyChanged += (_, args) =>
            {
                if (args.PropertyName == nameof(WelcomePageViewModel.HasHiddenItems))
                    OnPropertyChanged(nameof(HasHiddenItems));
            };
        }

        public ICommand RestoreHiddenElementsCommand => WelcomePageViewModel.Instance.RestoreHiddenElementsCommand;

        public bool HasHiddenItems => WelcomePageViewModel.Instance.HasHiddenItems;
    }
}
