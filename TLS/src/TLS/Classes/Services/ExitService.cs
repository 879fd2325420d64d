/*
 * Decides whether the application may close while editor files have unsaved changes, and saves the
 * user settings on exit. CanCloseBecauseOfUnsavedChanges gathers each unsaved file from the two
 * mode editors and the five style, template and label collections. It pairs each file with the
 * localized menu name of its editor, asks about each one in a message box and saves those the user
 * confirms. Exit does not run that check; it only persists the user settings file.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using TLS.Classes.BorderStyles;
using TLS.Classes.ColorStyles;
using TLS.Classes.InfoLabels;
using TLS.Classes.Json;
using TLS.Classes.LabelDescriptions;
using TLS.Classes.Localization;
using TLS.Classes.Templates;
using TLS.Classes.ViewModels;

namespace TLS.Classes.Services;

/// <summary>
/// Provides functionality to handle the application exit process. Ensures unsaved changes are prompted
/// before exiting the application and saves the user settings.
/// </summary>
public static class ExitService
{
    /// <summary>
    /// Handles the application exit process by saving the user settings.
    /// </summary>
    public static async Task Exit()
    {
        await SaveFiles();
    }

    /// <summary>
    /// Returns true when closing may go ahead, and false when the user cancels or a confirmed save
    /// fails. Answers already given stand, so a file saved before a later Cancel stays saved.
    /// </summary>
    public static async Task<bool> CanCloseBecauseOfUnsavedChanges()
    {
        // Maps each unsaved file to the editor name shown in its prompt; the property patterns
        // below skip a null current file.
        Dictionary<ISignableJsonFile, string> filesToCheckInEditor = [];

        if (AdvancedModeEditorViewModel.Instance.CurrentFile is { UnsavedChanges: true })
        {
            filesToCheckInEditor.Add(AdvancedModeEditorViewModel.Instance.CurrentFile, Language.Instance.CurrenTranslation.Components.MainWindow.AdvancedModeMenu.Text!);
        }
        if (AutomaticModeEditorViewModel.Instance.CurrentFile is { UnsavedChanges: true })
        {
            filesToCheckInEditor.Add(AutomaticModeEditorViewModel.Instance.CurrentFile, Language.Instance.CurrenTranslation.Components.MainWindow.AutomaticModeMenu.Text!);
        }

        foreach (SignableJsonFile<ColorStyle> item in ColorStyleStatics.ColorStylesCollection.Where(item => item.UnsavedChanges))
        {
            filesToCheckInEditor.Add(item, Language.Instance.CurrenTranslation.Components.MainWindow.ColorStylesEditorMenu.Text!);
        }
        foreach (SignableJsonFile<BorderStyle> item in BorderStyleStatics.BorderStylesCollection.Where(item => item.UnsavedChanges))
        {
            filesToCheckInEditor.Add(item, Language.Instance.CurrenTranslation.Components.MainWindow.BorderStylesEditorMenu.Text!);
        }
        foreach (SignableJsonFile<Template> item in TemplateStatics.TemplatesCollection.Where(item => item.UnsavedChanges))
        {
            filesToCheckInEditor.Add(item, Language.Instance.CurrenTranslation.Components.MainWindow.TemplatesEditorMenu.Text!);
        }
        foreach (SignableJsonFile<InfoLabel> item in InfoLabelStatics.InfoLabelsCollection.Where(item => item.UnsavedChanges))
        {
            filesToCheckInEditor.Add(item, Language.Instance.CurrenTranslation.Components.MainWindow.InfoLabelEditorMenu.Text!);
        }
        foreach (SignableJsonFile<LabelDescription> item in LabelDescriptionStatics.LabelDescriptionsCollection.Where(item => item.UnsavedChanges))
        {
            filesToCheckInEditor.Add(item, Language.Instance.CurrenTranslation.Components.MainWindow.LabelDescriptionEditorMenu.Text!);
        }

        foreach ((ISignableJsonFile jsonFile, string modeName) in filesToCheckInEditor)
        {
            MessageBoxCustomButton yesButton = new(Language.Instance.CurrenTranslation.Components.Messages.YesButton.Text!);
            MessageBoxCustomButton noButton = new(Language.Instance.CurrenTranslation.Components.Messages.NoButton.Text!);
            MessageBoxCustomButton noToAllButton = new(Language.Instance.CurrenTranslation.Components.Messages.NoToAllButton.Text!);
            MessageBoxCustomButton cancelButton = new(Language.Instance.CurrenTranslation.Components.Messages.CancelButton.Text!) { IsCancel = true };

            // No to all is offered only when more than one file is unsaved. With three unsaved
            // files each prompt shows four buttons; with one file it shows three.
            List<MessageBoxCustomButton> buttons = filesToCheckInEditor.Count <= 1
                ? [
                    yesButton,
                    noButton,
                    cancelButton,
                ]
                : [
                    yesButton,
                    noButton,
                    noToAllButton,
                    cancelButton,
                ];

            // An unnamed file gets a title built from its editor name, falling back to a built-in
            // English pattern when the translation has no text.
            string title = jsonFile.FileName ?? string.Format(Language.Instance.CurrenTranslation.Components.Messages.UnnamedEditorFileMessage.Text ?? "Unnamed {0} file", modeName);
            MessageBoxCustomButton messageBoxCustomResultButton = await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.LabelFileHasUnsavedChangesMessage, buttons, image: MessageBoxImage.Question, new TextTitleArgs([modeName], [title]));

            if (messageBoxCustomResultButton == cancelButton)
            {
                return false;
            }

            // Yes saves this file, and a failed save stops the close so the changes are kept. No
            // just moves on to the next file.
            if (messageBoxCustomResultButton == yesButton)
            {
                if (!await FileService.SaveLabelConfigFile(jsonFile))
                {
                    // Something went wrong saving...
                    return false;
                }
            }

            // No to all skips the prompts for every remaining file and allows closing at once.
            if (messageBoxCustomResultButton == noToAllButton)
            {
                return true;
            }
        }

        // Reached when every file was answered Yes or No, or when no file was unsaved.
        return true;
    }

    /// <summary>
    /// The user settings file may be null, in which case nothing is written.
    /// </summary>
    private static async Task SaveFiles()
    {
        if (Statics.UserSettingsFile is not null)
        {
            await Statics.UserSettingsFile.SaveAsync();
        }
    }
}
