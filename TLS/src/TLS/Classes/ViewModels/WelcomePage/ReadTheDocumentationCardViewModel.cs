/*
 * Card command that opens the documentation site from Statics in the default browser; each read of
 * the property builds a new command.
 */
using System.Windows.Input;
using TLS.Classes.Helpers;

namespace TLS.Classes.ViewModels.WelcomePage
{
    public class ReadTheDocumentationCardViewModel : WelcomePageCardBaseViewModel
    {
        public ICommand ReadTheDocumentationCommand
        {
            get
            {
                return new DelegateCommand(() => ProcessHelper.OpenInDefaultBrowser(Statics.DocumentationWesbite));
            }
        }
    }
}
