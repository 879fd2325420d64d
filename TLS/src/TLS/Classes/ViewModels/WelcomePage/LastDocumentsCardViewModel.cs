/*
 * Card command that picks a file through FileService's dialog and opens it with an unknown
 * settings type. Any exception while opening becomes a localized error message with details,
 * followed by a warning log entry.
 */
using System;
using System.Windows;
using System.Windows.Input;
using NLog;
using TLS.Classes.Helpers;
using TLS.Classes.Json;
using TLS.Classes.Localization;
using TLS.Classes.Services;

namespace TLS.Classes.ViewModels.WelcomePage
{
    public class LastDocumentsCardViewModel : WelcomePageCardBaseViewModel
    {
        public ICommand OpenFileCommand
        {
            get
            {
                return new DelegateCommand(async () =>
                {
                    var filename = FileService.PickTlsFileUsingDialog();

                    try
                    {
                        await FileService.OpenTlsFileFromFilename(filename, SettingsType.Unknown);
                    }
                    catch (Exception ex)
                    {
                        // The exception text and the chosen filename go into the expandable
                        // details, so the user sees which file failed and why.
                        await Language.ShowLocalizedExpandableMessage(
                            Language.Instance.CurrenTranslation.Components.Messages.FileOpenErrorMessage,
                            MessageBoxButton.OK, MessageBoxImage.Error, ex.Message, filename);

                        LogService.Log(LogLevel.Warn, ex);
                    }
                });
            }
        }
    }
}
