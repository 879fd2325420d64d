/*
 * Backs the info label editor the same way the colour style editor backs colour styles. One shared
 * instance holds an InfoLabelEditorSettingsViewModel<InfoLabel> whose SelectedStyle is the label
 * being edited, and the commands act on that selection. Export, import and save catch any
 * exception, show a localized error with an OK button, the exception text and the file name, and
 * log a warning; the command itself then completes normally.
 */
using System;
using System.Windows;
using System.Windows.Input;
using NLog;
using TLS.Classes.Helpers;
using TLS.Classes.Json;
using TLS.Classes.InfoLabels;
using TLS.Classes.Localization;
using TLS.Classes.Services;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;

public class InfoLabelEditorViewModel : BaseViewModel
{
    /// <summary>
    /// Filled lazily by Instance; other code may also assign it.
    /// </summary>
    private static InfoLabelEditorViewModel _instance;
    private InfoLabelEditorSettingsViewModel<InfoLabel> _settingsViewModel = new();

    /// <summary>
    /// Each constructed instance adds its own handler to the static event, including instances made
    /// directly rather than through Instance.
    /// </summary>
    public InfoLabelEditorViewModel()
    {
        // Search text lives in InfoLabelStatics and is shared, so a change made by another
        // view model must still refresh this binding.
        InfoLabelStatics.SearchTextChanged += s => OnPropertyChanged(nameof(SearchText));
    }

    /// <summary>
    /// The commands read this at the moment they run, so swapping it redirects them to the new
    /// selection.
    /// </summary>
    public InfoLabelEditorSettingsViewModel<InfoLabel> SettingsViewModel
    {
        get => _settingsViewModel;
        set
        {
            if (_settingsViewModel == value)
                return;

            _settingsViewModel = value;
            OnPropertyChanged(nameof(SettingsViewModel));
        }
    }

    public static InfoLabelEditorViewModel Instance
    {
        get => _instance ?? (_instance = new InfoLabelEditorViewModel());
        set => _instance = value;
    }

    /// <summary>
    /// An unchanged value returns early, so neither the change event nor the filter runs. Otherwise
    /// the text is stored first, then the binding is refreshed and the shared list is filtered by
    /// it.
    /// </summary>
    public string SearchText
    {
        get => InfoLabelStatics.SearchText;
        set
        {
            if (InfoLabelStatics.SearchText == value)
                return;

            InfoLabelStatics.SearchText = value;
            OnPropertyChanged(nameof(SearchText));

            InfoLabelStatics.FilterItems(value);
        }
    }

    /// <summary>
    /// Every command property returns a new DelegateCommand on each read. Undo and redo do nothing
    /// while no label is selected.
    /// </summary>
    public ICommand UndoCommand => new DelegateCommand(() =>
    {
        if (SettingsViewModel?.SelectedStyle == null)
            return;

        SettingsViewModel.Undo();
    });

    public ICommand RedoCommand => new DelegateCommand(() =>
    {
        if (SettingsViewModel?.SelectedStyle == null)
            return;

        SettingsViewModel.Redo();
    });


    public ICommand DeleteCommand => new DelegateCommand(async () =>
    {
        if (SettingsViewModel?.SelectedStyle == null)
            return;

        // Only a Yes answer deletes the file. The file name is passed to the message along with
        // the localized text.
        var result = await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.DeleteFileMessage,
            MessageBoxButton.YesNo, MessageBoxImage.Warning, SettingsViewModel.SelectedStyle.FileName);

        if (result == MessageBoxResult.Yes)
            FileService.DeleteInfoLabel(SettingsViewModel?.SelectedStyle);
    });

    public ICommand OpenFolderCommand => new DelegateCommand(() =>
    {
        if (SettingsViewModel?.SelectedStyle == null)
            return;

        SettingsViewModel?.SelectedStyle.OpenContainingFolderInExplorer();
    });

    public ICommand ExportCommand => new DelegateCommand(async () =>
    {
        if (SettingsViewModel?.SelectedStyle == null)
            return;

        try
        {
            await FileService.ExportInfoLabel(SettingsViewModel?.SelectedStyle);
        }
        catch (Exception ex)
        {
            // The error message gets the exception text for its expander and the selected label's
            // file name.
            await Language.ShowLocalizedExpandableMessage(
                Language.Instance.CurrenTranslation.Components.Messages.FileSaveErrorMessage,
                MessageBoxButton.OK, MessageBoxImage.Error, ex.Message, SettingsViewModel.SelectedStyle.FileName);

            LogService.Log(LogLevel.Warn, ex);
        }
    });

    public ICommand ImportCommand => new DelegateCommand(async () =>
    {
        // The picked name is passed on as the file to open as an info label, and it is reused in
        // the error message if opening fails.
        var filename = FileService.PickTlsFileUsingDialog();

        try
        {
            await FileService.OpenTlsFileFromFilename(filename, SettingsType.InfoLabel);
        }
        catch (Exception ex)
        {
            await Language.ShowLocalizedExpandableMessage(
                Language.Instance.CurrenTranslation.Components.Messages.FileOpenErrorMessage,
                MessageBoxButton.OK, MessageBoxImage.Error, ex.Message, filename);

            LogService.Log(LogLevel.Warn, ex);
        }
    });

    public ICommand NewCommand => new DelegateCommand(() =>
    {
        // The new label becomes the selection at once.
        var newItem = FileService.NewInfoLabel();
        SettingsViewModel.SelectedStyle = newItem;
    });

    public ICommand SaveCommand => new DelegateCommand(async () =>
    {
        if (SettingsViewModel?.SelectedStyle == null)
            return;

        try
        {
            await SettingsViewModel.SelectedStyle.SaveAsync();
        }
        catch (Exception ex)
        {
            await Language.ShowLocalizedExpandableMessage(
                Language.Instance.CurrenTranslation.Components.Messages.FileSaveErrorMessage,
                MessageBoxButton.OK, MessageBoxImage.Error, ex.Message, SettingsViewModel.SelectedStyle.FileName);

            LogService.Log(LogLevel.Warn, ex);
        }
    });

    /// <summary>
    /// Cloning needs a selection; the copy that FileService returns then replaces it as the
    /// selection.
    /// </summary>
    public ICommand CloneCommand => new DelegateCommand(() =>
    {
        if (SettingsViewModel?.SelectedStyle == null)
            return;

        var newItem = FileService.CloneInfoLabel(SettingsViewModel.SelectedStyle);
        SettingsViewModel.SelectedStyle = newItem;
    });

    /// <summary>
    /// This goes through the SearchText setter, so the list is filtered with null.
    /// </summary>
    public ICommand ClearSearchTextCommand => new DelegateCommand(() => { SearchText = null; });
}
