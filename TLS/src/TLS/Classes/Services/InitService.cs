using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using NLog;
using TLS.Classes.BorderStyles;
using TLS.Classes.ColorStyles;
using TLS.Classes.Helpers;
using TLS.Classes.InfoLabels;
using TLS.Classes.Json;
using TLS.Classes.LabelDescriptions;
using TLS.Classes.Localization;
using TLS.Classes.Templates;
using TLS.Classes.ViewModels;
using TLS.Classes.ViewModels.WelcomePage;
using TLS.XAML.WelcomePage;

namespace TLS.Classes.Services;

/// <summary>
/// What the program does at start: before the main window exists it loads everything the statics
/// serve (the main window's view models read them in their constructors); once the window shows
/// it checks the licence and fills the update and news cards.
/// </summary>
public static class InitService
{
    /// <summary>
    /// Loads the user settings, the languages (and switches to the chosen one), the templates,
    /// colour styles, border styles, info labels and label descriptions, and imports the custom
    /// texts of old settings as label descriptions. Without a template, colour style or border
    /// style the program cannot show a label, so it tells the user and ends.
    /// </summary>
    public static async Task InitBeforeMainWindowLoaded()
    {
        SetStatus("Loading settings...");
        await LoadUserSettings();
        LogService.Init(Statics.UserSettings.LogLevel);
        try
        {
            ThemeHelper.SetTheme(Statics.UserSettings.Theme);
        }
        catch (Exception ex)
        {
            LogService.Log(LogLevel.Warn, ex, "Theme");
        }

        SetStatus("Loading languages...");
        Fill(LanguageStatics.LanguagesCollection, await FileService.LoadFilesAsync<Translation>(SettingsType.Language));
        LanguageStatics.SetDesiredLanguage(Statics.UserSettings.LanguageAutoDetect ? null : Statics.UserSettings.LanguageId);

        SetStatus("Loading templates...");
        Fill(TemplateStatics.TemplatesCollection, await FileService.LoadFilesAsync<Template>(SettingsType.Template));
        SetStatus("Loading color styles...");
        Fill(ColorStyleStatics.ColorStylesCollection, await FileService.LoadFilesAsync<ColorStyle>(SettingsType.ColorStyle));
        SetStatus("Loading border styles...");
        Fill(BorderStyleStatics.BorderStylesCollection, await FileService.LoadFilesAsync<BorderStyle>(SettingsType.BorderStyle));
        SetStatus("Loading info labels...");
        Fill(InfoLabelStatics.InfoLabelsCollection, await FileService.LoadFilesAsync<InfoLabel>(SettingsType.InfoLabel));
        SetStatus("Loading label descriptions...");
        Fill(LabelDescriptionStatics.LabelDescriptionsCollection, await FileService.LoadFilesAsync<LabelDescription>(SettingsType.LabelDescription));

        if (Statics.UserSettings.CustomTexts is { Count: > 0 } customTexts)
        {
            SetStatus("Importing custom texts...");
            foreach (var customText in customTexts)
            {
                await ImportOldCustomText(customText);
            }

            // Imported once; the settings are saved without them on exit.
            Statics.UserSettings.CustomTexts = null;
        }

        foreach (var (count, settingsType) in new[]
                 {
                     (TemplateStatics.TemplatesCollection.Count, SettingsType.Template),
                     (ColorStyleStatics.ColorStylesCollection.Count, SettingsType.ColorStyle),
                     (BorderStyleStatics.BorderStylesCollection.Count, SettingsType.BorderStyle)
                 })
        {
            if (count > 0)
                continue;

            var message = $"No {settingsType} file (*{FileService.FileExtension}) was found in {FileService.ProgramFolder(settingsType)} or {FileService.UserFolder(settingsType)}.";
            LogService.Log(LogLevel.Fatal, message);
            await CloseSplashScreen();
            MessageBox.Show(message, Statics.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error);
            Environment.Exit(1);
        }

        SetStatus("Starting...");
    }

    /// <summary>
    /// Closes the splash screen, checks the licence (the edition the output limits read), then
    /// checks for updates and fetches the news in the background unless the settings hide their
    /// cards on the welcome page.
    /// </summary>
    public static async Task InitAfterMainWindowLoaded()
    {
        await CloseSplashScreen();

        await LicensingService.CheckLicense();
        LogService.Log(LogLevel.Info, $"Edition: {Statics.MaxEdition}, licences: {Statics.ActiveLicenses.Count}");

        if (CardShown(nameof(CheckUpdatesCardControl)))
            RunInBackground(() => CheckUpdatesCardViewModel.Instance.CheckUpdates());

        if (CardShown(nameof(NewsCardControl)))
            RunInBackground(async () => NewsCardViewModel.Instance.FeedItems = new ObservableCollection<BlogFeedItem>(await BlogFeedService.GetFeed()));
    }

    /// <summary>
    /// Turns a custom text of an old file or old settings into a label description (saved in the
    /// user's label descriptions folder) and returns it; one imported before (same id) is reused.
    /// Null for an empty text. The automatic mode calls this while its file is read and waits for
    /// the result, so everything after the collection is changed runs off the caller's thread.
    /// </summary>
    public static async Task<SignableJsonFile<LabelDescription>?> ImportOldCustomText(OldCustomText oldCustomText)
    {
        if (string.IsNullOrWhiteSpace(oldCustomText.Text))
            return null;

        // The old id is kept, so a custom text met again (in settings or another file) is found.
        var existing = LabelDescriptionStatics.LabelDescriptionsCollection.FirstOrDefault(item => oldCustomText.Guid != Guid.Empty
            ? item.Data?.Guid == oldCustomText.Guid
            : string.Equals(item.Data?.Name, oldCustomText.Name ?? oldCustomText.Text, StringComparison.Ordinal));
        if (existing != null)
            return existing;

        var labelDescription = new LabelDescription { Name = oldCustomText.Name ?? oldCustomText.Text, Pattern = oldCustomText.Text };
        if (oldCustomText.Guid != Guid.Empty)
            labelDescription.Guid = oldCustomText.Guid;
        var file = FileService.AddNewFile(labelDescription, SettingsType.LabelDescription, LabelDescriptionStatics.LabelDescriptionsCollection);
        try
        {
            await Task.Run(file.SaveAsync).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            LogService.Log(LogLevel.Warn, ex, file.FileName ?? oldCustomText.Text);
        }

        return file;
    }

    /// <summary>
    /// settings.tls from the user's folder; defaults when there is none or it cannot be read. The
    /// file name is set either way, so the settings are saved there on exit.
    /// </summary>
    private static async Task LoadUserSettings()
    {
        SignableJsonFile<UserSettings>? file = null;
        if (File.Exists(FileService.UserSettingsFileName))
        {
            try
            {
                file = await SignableJsonFile<UserSettings>.LoadFromFileAsync(FileService.UserSettingsFileName, FileService.JsonConverters);
            }
            catch (Exception ex)
            {
                LogService.Log(LogLevel.Warn, ex, FileService.UserSettingsFileName);
            }
        }

        file ??= new SignableJsonFile<UserSettings>();
        file.Data ??= new UserSettings();
        file.FileName = FileService.UserSettingsFileName;
        Statics.UserSettingsFile = file;
    }

    private static void Fill<T>(ObservableCollection<T> collection, IEnumerable<T> items)
    {
        collection.Clear();
        foreach (var item in items)
            collection.Add(item);
    }

    /// <summary>
    /// False only when the saved welcome page layout hides the card.
    /// </summary>
    private static bool CardShown(string itemType)
    {
        return Statics.UserSettings.WelcomePageItemSettings.FirstOrDefault(item => item.ItemType == itemType)?.Visibility is null or Visibility.Visible;
    }

    private static async void RunInBackground(Func<Task> job)
    {
        try
        {
            await job();
        }
        catch (Exception ex)
        {
            LogService.Log(LogLevel.Warn, ex);
        }
    }

    private static void SetStatus(string status)
    {
        SplashWindowViewModel.Instance.Status = status;
    }

    private static bool _splashScreenClosed;

    /// <summary>
    /// The splash window belongs to its own thread, which sets Statics.SplashScreen itself and then
    /// shows it; the close is queued on that thread's dispatcher (once), so it runs even if the
    /// window is not showing yet.
    /// </summary>
    private static async Task CloseSplashScreen()
    {
        if (_splashScreenClosed)
            return;

        for (var i = 0; i < 50 && Statics.SplashScreen == null; i++)
            await Task.Delay(100);

        var splashScreen = Statics.SplashScreen;
        if (splashScreen == null)
            return;

        _splashScreenClosed = true;
        splashScreen.Dispatcher.InvokeAsync(splashScreen.Close);
        // MainWindow_OnLoaded then finds no splash to close again on a thread that may have ended.
        Statics.SplashScreen = null;
    }
}
