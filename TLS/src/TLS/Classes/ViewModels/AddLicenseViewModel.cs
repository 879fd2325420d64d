using System.IO;
using System.Windows;
using MaterialDesignThemes.Wpf;
using NLog;
using TLS.Classes.Localization;
using TLS.Classes.Services;
using TLS.Classes.ViewModels.Shared;
using TLS.Classes.ViewModels.WelcomePage;

namespace TLS.Classes.ViewModels;

/// <summary>
/// Backs the add-licence dialog. Whatever the user drops or pastes (activation files or the
/// activation text itself) is handed to LicensingService.ActivateLicense, which verifies it,
/// contacts the activation server and stores the licence; this view model only feeds it and
/// tracks the progress.
/// </summary>
public class AddLicenseViewModel : BaseViewModel
{
    private bool _activationInProgress;

    public bool ActivationInProgress
    {
        get => _activationInProgress;
        set
        {
            if (_activationInProgress == value)
                return;
            _activationInProgress = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Each dropped or pasted file is read as text and activated in turn; unreadable files are
    /// reported with the usual file-open message.
    /// </summary>
    public async Task FromFiles(string[]? files)
    {
        if (files == null)
            return;

        foreach (var file in files)
        {
            string text;
            try
            {
                text = await File.ReadAllTextAsync(file);
            }
            catch (Exception ex)
            {
                LogService.Log(LogLevel.Warn, ex);
                await Language.ShowLocalizedExpandableMessage(
                    Language.Instance.CurrenTranslation.Components.Messages.FileOpenErrorMessage,
                    MessageBoxButton.OK, MessageBoxImage.Error, ex.Message, file);
                continue;
            }

            if (await FromText(text))
                return;
        }
    }

    /// <summary>
    /// Activates the given activation text. While it runs the licence card shows its progress; a
    /// successful activation closes the dialog.
    /// </summary>
    public async Task<bool> FromText(string? text)
    {
        if (string.IsNullOrWhiteSpace(text) || ActivationInProgress)
            return false;

        ActivationInProgress = true;
        LicenseCardViewModel.Instance.CheckLicenseInProgress = true;
        bool result;
        try
        {
            result = await LicensingService.ActivateLicense(text.Trim());
        }
        finally
        {
            ActivationInProgress = false;
            LicenseCardViewModel.Instance.CheckLicenseInProgress = false;
        }

        LicenseCardViewModel.Instance.CheckLicenseSuccess = result;
        if (result)
            DialogHost.CloseDialogCommand.Execute(true, null);
        return result;
    }
}
