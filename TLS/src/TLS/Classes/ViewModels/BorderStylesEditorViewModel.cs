/*
 * Backs the border-style editor with a lazily created shared Instance, a settings view model that
 * holds the style being edited, and commands that act on that style through FileService, Language
 * message boxes and LogService. The search text shares its storage with the selection view model
 * through BorderStyleStatics. Most commands return early when no style is selected. Save, export
 * and import failures are shown to the user and logged as warnings instead of propagating.
 */
using System.Windows;
using System.Windows.Input;
using NLog;
using TLS.Classes.BorderStyles;
using TLS.Classes.Helpers;
using TLS.Classes.Json;
using TLS.Classes.Localization;
using TLS.Classes.Services;
using TLS.Classes.ViewModels.Shared;
using TLS.Components.ColorPicker.Models;

namespace TLS.Classes.ViewModels;

public class BorderStylesEditorViewModel : BaseViewModel
{
    private static BorderStylesEditorViewModel _instance;
    private BorderStylesEditorSettingsViewModel _settingsViewModel = new();
    public static BorderStylesEditorViewModel Instance
    {
        // The first get creates the instance, and the setter can replace it. The constructor is
        // public, so separate instances can also exist, and each one subscribes to
        // SearchTextChanged.
        get => _instance ?? (_instance = new BorderStylesEditorViewModel());
        set => _instance = value;
    }
    public BorderStylesEditorSettingsViewModel SettingsViewModel
    {
        get => _settingsViewModel;
        set
        {
            if (_settingsViewModel == value) return;
            _settingsViewModel = value;
            OnPropertyChanged();
        }
    }
    public BorderStylesEditorViewModel()
    {
        // The handler ignores the event argument and only re-raises SearchText, so bindings reread
        // the shared value after another view model changes it.
        BorderStyleStatics.SearchTextChanged += _ => OnPropertyChanged(nameof(SearchText));
    }
    public string SearchText
    {
        get => BorderStyleStatics.SearchText;
        set
        {
            if (BorderStyleStatics.SearchText == value) return;
            BorderStyleStatics.SearchText = value;
            OnPropertyChanged();
            BorderStyleStatics.FilterItems(value);
        }
    }
    public ICommand UndoCommand => new DelegateCommand(() =>
    {
        if (SettingsViewModel?.SelectedStyle is null) return;
        SettingsViewModel.Undo();
    });
    public ICommand RedoCommand => new DelegateCommand(() =>
    {
        if (SettingsViewModel?.SelectedStyle is null) return;
        SettingsViewModel.Redo();
    });
    public ICommand DeleteCommand => new DelegateCommand(async () =>
    {
        if (SettingsViewModel?.SelectedStyle is null) return;
        // The selected file name is inserted into the localized warning. Only a Yes answer deletes
        // the file; No leaves it untouched.
        var result = await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.DeleteFileMessage, MessageBoxButton.YesNo, MessageBoxImage.Warning, SettingsViewModel.SelectedStyle.FileName);
        if (result == MessageBoxResult.Yes)
            FileService.DeleteBorderStyle(SettingsViewModel.SelectedStyle);
    });
    public ICommand OpenFolderCommand => new DelegateCommand(() =>
    {
        if (SettingsViewModel?.SelectedStyle is null) return;
        SettingsViewModel.SelectedStyle.OpenContainingFolderInExplorer();
    });
    public ICommand ExportCommand => new DelegateCommand(async () =>
    {
        if (SettingsViewModel?.SelectedStyle is null) return;
        try
        {
            await FileService.ExportBorderStyle(SettingsViewModel.SelectedStyle);
        }
        catch (Exception exception)
        {
            // The exception text goes into the expandable part of the message. Logging happens
            // only after the awaited message call completes.
            await Language.ShowLocalizedExpandableMessage(Language.Instance.CurrenTranslation.Components.Messages.FileSaveErrorMessage, messageBoxImage: MessageBoxImage.Error, expanderContent: exception.Message);
            LogService.Log(LogLevel.Warn, exception);
        }
    });
    public ICommand ImportCommand => new DelegateCommand(async () =>
    {
        // The dialog call sits outside the try, so only failures while opening the file are
        // caught. The chosen filename is passed into the error message.
        var filename = FileService.PickTlsFileUsingDialog();
        try
        {
            await FileService.OpenTlsFileFromFilename(filename, SettingsType.BorderStyle);
        }
        catch (Exception exception)
        {
            await Language.ShowLocalizedExpandableMessage(Language.Instance.CurrenTranslation.Components.Messages.FileOpenErrorMessage, MessageBoxButton.OK, MessageBoxImage.Error, exception.Message, filename);
            LogService.Log(LogLevel.Warn, exception);
        }
    });
    public ICommand NewCommand => new DelegateCommand(() =>
    {
        var style = FileService.NewBorderStyle();
        // The new style replaces the current selection, so the editor switches to it at once.
        SettingsViewModel.SelectedStyle = style;
    });
    public ICommand SaveCommand => new DelegateCommand(async () =>
    {
        if (SettingsViewModel?.SelectedStyle is null) return;
        try
        {
            await SettingsViewModel.SelectedStyle.SaveAsync();
        }
        catch (Exception exception)
        {
            await Language.ShowLocalizedExpandableMessage(Language.Instance.CurrenTranslation.Components.Messages.FileSaveErrorMessage, messageBoxImage: MessageBoxImage.Error, expanderContent: exception.Message);
            LogService.Log(LogLevel.Warn, exception);
        }
    });
    public ICommand CloneCommand => new DelegateCommand(() =>
    {
        if (SettingsViewModel?.SelectedStyle is null) return;
        var clone = FileService.CloneBorderStyle(SettingsViewModel.SelectedStyle);
        // The clone becomes the selection, so later edits and saves apply to the copy.
        SettingsViewModel.SelectedStyle = clone;
    });
    /// <summary>
    /// Setting null goes through the SearchText setter, so it notifies bindings and reruns
    /// filtering with null.
    /// </summary>
    public ICommand ClearSearchTextCommand => new DelegateCommand(() => SearchText = null);
}
