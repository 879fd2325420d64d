/*
 * Welcome-page card whose command runs the main window's advanced-mode menu command, so the card
 * and the menu trigger the same action.
 */
using System.Windows.Input;
using TLS.Classes.Helpers;

namespace TLS.Classes.ViewModels.WelcomePage
{
    public class AdvancedModeCardViewModel : WelcomePageCardBaseViewModel
    {
        public ICommand CreateLabelsWithAdvancedModeCommand
        {
            get { return new DelegateCommand(() => MainWindowViewModel.Instance.MenuAdvancedModeCommand.Execute(null)); }
        }
    }
}
