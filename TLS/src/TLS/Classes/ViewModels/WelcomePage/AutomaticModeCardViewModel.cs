/*
 * Welcome-page card whose command runs the main window's automatic-mode menu command, so the card
 * and the menu trigger the same action.
 */
using System.Windows.Input;
using TLS.Classes.Helpers;

namespace TLS.Classes.ViewModels.WelcomePage
{
    public class AutomaticModeCardViewModel : WelcomePageCardBaseViewModel
    {
        public ICommand CreateLabelsWithAutomaticModeCommand
        {
            get { return new DelegateCommand(() => MainWindowViewModel.Instance.MenuAutomaticModeCommand.Execute(null)); }
        }
    }
}
