using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using Newtonsoft.Json;
using NLog;
using PdfSharp.Drawing;
using TLS.Classes.BorderStyles;
using TLS.Classes.ColorStyles;
using TLS.Classes.InfoLabels;
using TLS.Classes.Json;
using TLS.Classes.LabelDescriptions;
using TLS.Classes.Localization;
using TLS.Classes.Modes;
using TLS.Classes.Templates;
using TLS.Classes.ViewModels;

namespace TLS.Classes.Services;

/// <summary>
/// Where the program's files live and how they are opened, imported, created, saved, cloned,
/// deleted and exported. Every file is a SignableJsonFile with the extension .tls; the kind is
/// Data.SettingsType. Each kind has a folder of that name beside the program (shipped, read-only)
/// and one under Statics.AppDataPathName (the user's, editable): languages, templates,
/// colorstyles, borderstyles, infolabels, labeldescriptions. The user settings are
/// settings.tls in Statics.AppDataPathName.
/// </summary>
public static class FileService
{
    public const string FileExtension = ".tls";

    /// <summary>
    /// Converters every load passes: info label elements are created from their "Type", and
    /// System.Drawing colours are read from hex strings.
    /// </summary>
    public static JsonConverter[] JsonConverters => [new InfoLabelElementCreationConverter(), new ColorPropertyConverter()];

    public static string UserSettingsFileName => Statics.AppDataPathName + "settings" + FileExtension;

    public static string FolderName(SettingsType settingsType)
    {
        return settingsType switch
        {
            SettingsType.Language => "languages",
            SettingsType.Template => "templates",
            SettingsType.ColorStyle => "colorstyles",
            SettingsType.BorderStyle => "borderstyles",
            SettingsType.InfoLabel => "infolabels",
            SettingsType.LabelDescription => "labeldescriptions",
            _ => "documents"
        };
    }

    /// <summary>
    /// The shipped files of one kind, beside the program.
    /// </summary>
    public static string ProgramFolder(SettingsType settingsType) => Path.Combine(Statics.ExePathName, FolderName(settingsType));

    /// <summary>
    /// The user's files of one kind; the folder is created on every read.
    /// </summary>
    public static string UserFolder(SettingsType settingsType) => Directory.CreateDirectory(Path.Combine(Statics.AppDataPathName, FolderName(settingsType))).FullName;

    #region Loading at start

    /// <summary>
    /// Reads every .tls file of one kind, the shipped ones first (read-only), then the user's. A file
    /// may hold one signed object or a JSON array of them. Objects of another kind, a second object
    /// with an id already read, and unreadable files are logged and skipped. Each signature is
    /// checked against Statics.Pk, so HasValidSignature tells shipped, signed files from custom ones.
    /// </summary>
    public static async Task<List<SignableJsonFile<T>>> LoadFilesAsync<T>(SettingsType settingsType) where T : BasicDataObject
    {
        var result = new List<SignableJsonFile<T>>();
        foreach (var (folder, readOnly) in new[] { (ProgramFolder(settingsType), true), (UserFolder(settingsType), false) })
        {
            if (!Directory.Exists(folder))
                continue;

            foreach (var filename in Directory.GetFiles(folder, "*" + FileExtension).OrderBy(item => item, StringComparer.OrdinalIgnoreCase))
            {
                try
                {
                    foreach (var file in await SignableJsonFile<T>.GetJsonFiles(filename, JsonConverters))
                    {
                        if (file.Data == null || file.Data.SettingsType != settingsType)
                        {
                            LogService.Log(LogLevel.Warn, $"{filename} holds no {settingsType}; skipped.");
                            continue;
                        }

                        if (result.Any(item => item.Data!.Guid == file.Data.Guid))
                        {
                            LogService.Log(LogLevel.Warn, $"{filename}: {settingsType} {file.Data.Guid} was already loaded; skipped.");
                            continue;
                        }

                        file.VerifySignature(Statics.Pk);
                        file.ReadOnly = readOnly;
                        result.Add(file);
                    }
                }
                catch (Exception ex)
                {
                    LogService.Log(LogLevel.Warn, ex, filename);
                }
            }
        }

        return result;
    }

    #endregion

    #region Dialogs

    /// <summary>
    /// Lets the user pick a .tls file; null when the dialog is cancelled.
    /// </summary>
    public static string? PickTlsFileUsingDialog()
    {
        var openFileDialog = new OpenFileDialog
        {
            Filter = $"{Language.Instance.CurrenTranslation.Components.FileTypes.TLS}|*{FileExtension}|{Language.Instance.CurrenTranslation.Components.FileTypes.ALL}|*.*"
        };
        return openFileDialog.ShowDialog() == true ? openFileDialog.FileName : null;
    }

    /// <summary>
    /// The text of a file the user picks; an empty string when the dialog is cancelled.
    /// </summary>
    public static async Task<string> ReadAllTextFromFileUsingDialog()
    {
        var openFileDialog = new OpenFileDialog
        {
            Filter = $"{Language.Instance.CurrenTranslation.Components.FileTypes.ALL}|*.*"
        };
        return openFileDialog.ShowDialog() == true ? await File.ReadAllTextAsync(openFileDialog.FileName) : string.Empty;
    }

    private static readonly string[] ImageFileExtensions = [".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tif", ".tiff"];

    /// <summary>
    /// The bytes of an image the user picks, at most maxSizeInKilobytes large; null when the dialog
    /// is cancelled or the file cannot be used (the user is told why).
    /// </summary>
    public static async Task<byte[]?> OpenImageFileUsingDialog(int maxSizeInKilobytes)
    {
        var patterns = string.Join(";", ImageFileExtensions.Select(item => "*" + item));
        var openFileDialog = new OpenFileDialog
        {
            Filter = $"{Language.Instance.CurrenTranslation.Components.FileTypes.ImageFiles}|{patterns}|{Language.Instance.CurrenTranslation.Components.FileTypes.ALL}|*.*"
        };
        if (openFileDialog.ShowDialog() != true)
            return null;

        var messages = Language.Instance.CurrenTranslation.Components.Messages;
        try
        {
            if (!ImageFileExtensions.Contains(Path.GetExtension(openFileDialog.FileName).ToLowerInvariant()))
            {
                await Language.ShowLocalizedMessage(messages.ImageFileNotAllowedMessage, MessageBoxButton.OK, MessageBoxImage.Warning, string.Join(", ", ImageFileExtensions));
                return null;
            }

            if (new FileInfo(openFileDialog.FileName).Length > maxSizeInKilobytes * 1024L)
            {
                await Language.ShowLocalizedMessage(messages.ImageFileExceedsSizeMessage, MessageBoxButton.OK, MessageBoxImage.Warning, $"{maxSizeInKilobytes} KB");
                return null;
            }

            var bytes = await File.ReadAllBytesAsync(openFileDialog.FileName);
            // The image element draws the bytes with PDFsharp, so they must load as an XImage.
            using (XImage.FromStream(new MemoryStream(bytes)))
            {
            }

            return bytes;
        }
        catch (Exception ex)
        {
            LogService.Log(LogLevel.Warn, ex, openFileDialog.FileName);
            await Language.ShowLocalizedExpandableMessage(messages.ImageFileUnknownErrorMessage, MessageBoxButton.OK, MessageBoxImage.Error, ex.Message);
            return null;
        }
    }

    #endregion

    #region Open and import

    /// <summary>
    /// Opens or imports a file; errors are thrown to the caller. With an expected kind (an editor's
    /// import) that editor stays shown; without one (Unknown) the editor holding the file is shown.
    /// </summary>
    public static Task OpenTlsFileFromFilename(string? filename, SettingsType expectedType = SettingsType.Unknown)
    {
        return OpenTlsFileFromFilename(filename, true, expectedType, expectedType == SettingsType.Unknown);
    }

    /// <summary>
    /// Opens a label file (automatic or advanced mode) in its editor and lists it in the last used
    /// documents, or imports a template, style, info label, label description or language into the
    /// user's folder of its kind and selects it in its editor. With an expected kind, a file of another kind is imported only if
    /// the user agrees, and a file of no known kind is refused with the message for the expected kind.
    /// A null or empty file name (a cancelled dialog) does nothing.
    /// </summary>
    /// <param name="filename">The file to open.</param>
    /// <param name="throwOnError">True: errors go to the caller; false: they are logged and shown here.</param>
    /// <param name="expectedType">The kind the caller asks for; Unknown accepts any kind.</param>
    /// <param name="switchToEditor">Show the editor holding the file afterwards.</param>
    public static async Task OpenTlsFileFromFilename(string? filename, bool throwOnError, SettingsType expectedType, bool switchToEditor)
    {
        if (string.IsNullOrEmpty(filename))
            return;

        try
        {
            var settingsType = await SignableJsonFile<BasicDataObject>.GetTypeFromFile(filename);
            if (!await AcceptType(settingsType, expectedType))
                return;

            switch (settingsType)
            {
                case SettingsType.AdvancedMode:
                    var advancedModeFile = await LoadSingleFile<AdvancedMode>(filename);
                    AdvancedModeEditorViewModel.Instance.CurrentFile = advancedModeFile;
                    Statics.UserSettings.AddLastUsedDocument(filename);
                    if (switchToEditor)
                        MainWindowViewModel.Instance.MenuAdvancedModeCommand.Execute(null);
                    break;
                case SettingsType.AutomaticMode:
                    var automaticModeFile = await LoadSingleFile<AutomaticMode>(filename);
                    AutomaticModeEditorViewModel.Instance.CurrentFile = automaticModeFile;
                    Statics.UserSettings.AddLastUsedDocument(filename);
                    if (switchToEditor)
                        MainWindowViewModel.Instance.MenuAutomaticModeCommand.Execute(null);
                    break;
                case SettingsType.Template:
                    TemplatesEditorViewModel.Instance.SettingsViewModel.SelectedStyle = await Import(filename, settingsType, TemplateStatics.TemplatesCollection);
                    if (switchToEditor)
                        MainWindowViewModel.Instance.MenuTemplatesEditorCommand.Execute(null);
                    break;
                case SettingsType.ColorStyle:
                    ColorStylesEditorViewModel.Instance.SettingsViewModel.SelectedStyle = await Import(filename, settingsType, ColorStyleStatics.ColorStylesCollection);
                    if (switchToEditor)
                        MainWindowViewModel.Instance.MenuColorStylesEditorCommand.Execute(null);
                    break;
                case SettingsType.BorderStyle:
                    BorderStylesEditorViewModel.Instance.SettingsViewModel.SelectedStyle = await Import(filename, settingsType, BorderStyleStatics.BorderStylesCollection);
                    if (switchToEditor)
                        MainWindowViewModel.Instance.MenuBorderStylesEditorCommand.Execute(null);
                    break;
                case SettingsType.InfoLabel:
                    InfoLabelEditorViewModel.Instance.SettingsViewModel.SelectedStyle = await Import(filename, settingsType, InfoLabelStatics.InfoLabelsCollection);
                    if (switchToEditor)
                        MainWindowViewModel.Instance.MenuInfoLabelEditorCommand.Execute(null);
                    break;
                case SettingsType.LabelDescription:
                    LabelDescriptionsEditorViewModel.Instance.SettingsViewModel.SelectedStyle = await Import(filename, settingsType, LabelDescriptionStatics.LabelDescriptionsCollection);
                    if (switchToEditor)
                        MainWindowViewModel.Instance.MenuLabelDescriptionsEditorCommand.Execute(null);
                    break;
                case SettingsType.Language:
                    await Import(filename, settingsType, LanguageStatics.LanguagesCollection);
                    break;
                default:
                    throw new InvalidDataException($"{Language.Instance.CurrenTranslation.Components.CommonTexts.FileTypeNames.GetValueOrDefault(settingsType, settingsType.ToString())}: {filename}");
            }
        }
        catch (Exception ex) when (!throwOnError)
        {
            LogService.Log(LogLevel.Warn, ex, filename);
            await Language.ShowLocalizedExpandableMessage(Language.Instance.CurrenTranslation.Components.Messages.FileOpenErrorMessage,
                MessageBoxButton.OK, MessageBoxImage.Error, ex.Message, filename);
        }
    }

    /// <summary>
    /// Any kind is accepted when none is expected. A file of no known kind is refused with the
    /// expected kind's message; a file of another known kind is accepted if the user agrees.
    /// </summary>
    private static async Task<bool> AcceptType(SettingsType settingsType, SettingsType expectedType)
    {
        if (expectedType == SettingsType.Unknown || settingsType == expectedType)
            return true;

        var messages = Language.Instance.CurrenTranslation.Components.Messages;
        if (settingsType == SettingsType.Unknown)
        {
            var notThisTypeMessage = expectedType switch
            {
                SettingsType.BorderStyle => messages.FailedToImportNotABorderStyleMessage,
                SettingsType.ColorStyle => messages.FailedToImportNotAColorStyleMessage,
                SettingsType.InfoLabel => messages.FailedToImportNotAnInfoLabelMessage,
                SettingsType.Template => messages.FailedToImportNotATemplateMessage,
                SettingsType.LabelDescription => messages.FailedToImportNotALabelDescriptionMessage,
                _ => messages.FileOpenErrorMessage
            };
            await Language.ShowLocalizedMessage(notThisTypeMessage, MessageBoxButton.OK, MessageBoxImage.Warning);
            return false;
        }

        var typeNames = Language.Instance.CurrenTranslation.Components.CommonTexts.FileTypeNames;
        return await Language.ShowLocalizedMessage(messages.AskForImportMessage, MessageBoxButton.YesNo, MessageBoxImage.Question,
            typeNames.GetValueOrDefault(expectedType, expectedType.ToString()),
            typeNames.GetValueOrDefault(settingsType, settingsType.ToString())) == MessageBoxResult.Yes;
    }

    private static async Task<SignableJsonFile<T>> LoadSingleFile<T>(string filename) where T : BasicDataObject
    {
        var file = await SignableJsonFile<T>.LoadFromFileAsync(filename, JsonConverters)
                   ?? throw new InvalidDataException(filename);
        file.VerifySignature(Statics.Pk);
        return file;
    }

    /// <summary>
    /// Copies the file byte for byte into the user's folder of its kind (so its signature still
    /// verifies), loads the copy and adds it to the collection. A file already loaded from that path,
    /// or an object whose id is already loaded, is not added twice: the loaded one is returned.
    /// </summary>
    private static async Task<SignableJsonFile<T>> Import<T>(string filename, SettingsType settingsType, ObservableCollection<SignableJsonFile<T>> collection) where T : BasicDataObject
    {
        var fullName = Path.GetFullPath(filename);
        var alreadyLoaded = collection.FirstOrDefault(item => item.FileName != null && string.Equals(Path.GetFullPath(item.FileName), fullName, StringComparison.OrdinalIgnoreCase));
        if (alreadyLoaded != null)
            return alreadyLoaded;

        var file = await LoadSingleFile<T>(fullName);
        var sameId = collection.FirstOrDefault(item => item.Data!.Guid == file.Data!.Guid);
        if (sameId != null)
        {
            LogService.Log(LogLevel.Info, $"{filename}: {settingsType} {file.Data!.Guid} is already loaded from {sameId.FileName}.");
            return sameId;
        }

        // A file already in the user's folder is taken as it is.
        if (!string.Equals(Path.GetDirectoryName(fullName), UserFolder(settingsType), StringComparison.OrdinalIgnoreCase))
        {
            var target = GetFreeFileName(settingsType, Path.GetFileNameWithoutExtension(fullName), collection);
            File.Copy(fullName, target);
            file = await LoadSingleFile<T>(target);
        }

        collection.Add(file);
        return file;
    }

    #endregion

    #region Save

    /// <summary>
    /// Saves the file where it was loaded from; a file never saved asks for a name. False when the
    /// user cancels or the save fails (the user is told).
    /// </summary>
    public static async Task<bool> SaveLabelConfigFile(ISignableJsonFile file)
    {
        if (string.IsNullOrEmpty(file.FileName))
            return await SaveAsLabelConfigFile(file);

        try
        {
            await file.SaveAsync();
            return true;
        }
        catch (Exception ex)
        {
            LogService.Log(LogLevel.Warn, ex, file.FileName);
            await Language.ShowLocalizedExpandableMessage(Language.Instance.CurrenTranslation.Components.Messages.FileSaveErrorMessage,
                MessageBoxButton.OK, MessageBoxImage.Error, ex.Message, file.FileName);
            return false;
        }
    }

    /// <summary>
    /// Asks for a .tls file name and saves the file there; from then on the file belongs to that
    /// name. False when the user cancels or the save fails (the user is told).
    /// </summary>
    public static async Task<bool> SaveAsLabelConfigFile(ISignableJsonFile file)
    {
        var saveFileDialog = new SaveFileDialog
        {
            Filter = $"{Language.Instance.CurrenTranslation.Components.FileTypes.TLS}|*{FileExtension}",
            DefaultExt = FileExtension,
            FileName = string.IsNullOrEmpty(file.FileName) ? string.Empty : Path.GetFileName(file.FileName)
        };
        if (saveFileDialog.ShowDialog() != true)
            return false;

        var previousFileName = file.FileName;
        file.FileName = saveFileDialog.FileName;
        if (await SaveLabelConfigFile(file))
            return true;

        file.FileName = previousFileName;
        return false;
    }

    #endregion

    #region New

    /// <summary>
    /// Replaces the advanced mode's file with a new, empty one (first template).
    /// </summary>
    public static void NewAdvancedModeConfig()
    {
        AdvancedModeEditorViewModel.Instance.NewConfig();
        MainWindowViewModel.Instance.Filename = null;
    }

    public static SignableJsonFile<BorderStyle> NewBorderStyle()
    {
        return AddNewFile(new BorderStyle { Name = "New Border Style" }, SettingsType.BorderStyle, BorderStyleStatics.BorderStylesCollection);
    }

    public static SignableJsonFile<LabelDescription> NewLabelDescription()
    {
        return AddNewFile(new LabelDescription { Name = "New Label Description" }, SettingsType.LabelDescription, LabelDescriptionStatics.LabelDescriptionsCollection);
    }

    public static SignableJsonFile<Template> NewTemplate()
    {
        return AddNewFile(new Template { Name = "New Template" }, SettingsType.Template, TemplateStatics.TemplatesCollection);
    }

    public static SignableJsonFile<ColorStyle> NewColorStyle()
    {
        return AddNewFile(new ColorStyle { Name = "New Color Style" }, SettingsType.ColorStyle, ColorStyleStatics.ColorStylesCollection);
    }

    public static SignableJsonFile<InfoLabel> NewInfoLabel()
    {
        return AddNewFile(new InfoLabel { Name = "New Info Label" }, SettingsType.InfoLabel, InfoLabelStatics.InfoLabelsCollection);
    }

    /// <summary>
    /// A new, unsigned, unsaved file in the user's folder of its kind, added to the collection; its
    /// name is taken from the object's name and made unique. Saving writes it there.
    /// </summary>
    internal static SignableJsonFile<T> AddNewFile<T>(T data, SettingsType settingsType, ObservableCollection<SignableJsonFile<T>> collection) where T : BasicDataObject
    {
        data.SettingsType = settingsType;
        data.Name = GetFreeName(data.Name, collection);
        var file = new SignableJsonFile<T>
        {
            Data = data,
            FileName = GetFreeFileName(settingsType, data.Name, collection)
        };
        collection.Add(file);
        return file;
    }

    #endregion

    #region Clone, delete, export

    public static SignableJsonFile<BorderStyle> CloneBorderStyle(SignableJsonFile<BorderStyle> file) => Clone(file, SettingsType.BorderStyle, BorderStyleStatics.BorderStylesCollection);

    public static void DeleteBorderStyle(SignableJsonFile<BorderStyle>? file) => Delete(file, BorderStyleStatics.BorderStylesCollection);

    public static Task ExportBorderStyle(SignableJsonFile<BorderStyle>? file) => Export(file);

    public static SignableJsonFile<LabelDescription> CloneLabelDescription(SignableJsonFile<LabelDescription> file) => Clone(file, SettingsType.LabelDescription, LabelDescriptionStatics.LabelDescriptionsCollection);

    public static void DeleteLabelDescription(SignableJsonFile<LabelDescription>? file) => Delete(file, LabelDescriptionStatics.LabelDescriptionsCollection);

    public static Task ExportLabelDescription(SignableJsonFile<LabelDescription>? file) => Export(file);

    public static SignableJsonFile<Template> CloneTemplate(SignableJsonFile<Template> file) => Clone(file, SettingsType.Template, TemplateStatics.TemplatesCollection);

    public static void DeleteTemplate(SignableJsonFile<Template>? file) => Delete(file, TemplateStatics.TemplatesCollection);

    public static Task ExportTemplate(SignableJsonFile<Template>? file) => Export(file);

    public static SignableJsonFile<ColorStyle> CloneColorStyle(SignableJsonFile<ColorStyle> file) => Clone(file, SettingsType.ColorStyle, ColorStyleStatics.ColorStylesCollection);

    public static void DeleteColorStyle(SignableJsonFile<ColorStyle>? file) => Delete(file, ColorStyleStatics.ColorStylesCollection);

    public static Task ExportColorStyle(SignableJsonFile<ColorStyle>? file) => Export(file);

    public static SignableJsonFile<InfoLabel> CloneInfoLabel(SignableJsonFile<InfoLabel> file) => Clone(file, SettingsType.InfoLabel, InfoLabelStatics.InfoLabelsCollection);

    public static void DeleteInfoLabel(SignableJsonFile<InfoLabel>? file) => Delete(file, InfoLabelStatics.InfoLabelsCollection);

    public static Task ExportInfoLabel(SignableJsonFile<InfoLabel>? file) => Export(file);

    /// <summary>
    /// An editable copy: new id, "Copy of …" name, no signature (so it counts as custom), in the
    /// user's folder of its kind, added to the collection and not yet saved.
    /// </summary>
    private static SignableJsonFile<T> Clone<T>(SignableJsonFile<T> source, SettingsType settingsType, ObservableCollection<SignableJsonFile<T>> collection) where T : BasicDataObject
    {
        var data = JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source.Data, JsonConverters), new JsonSerializerSettings
        {
            Converters = JsonConverters,
            ObjectCreationHandling = ObjectCreationHandling.Replace
        })!;
        data.Guid = Guid.NewGuid();
        data.Name = "Copy of " + source.Data!.Name;
        return AddNewFile(data, settingsType, collection);
    }

    /// <summary>
    /// Removes the file from the collection and from disk; shipped (read-only) files stay.
    /// </summary>
    private static void Delete<T>(SignableJsonFile<T>? file, ObservableCollection<SignableJsonFile<T>> collection)
    {
        if (file == null || file.ReadOnly)
            return;

        if (!string.IsNullOrEmpty(file.FileName) && File.Exists(file.FileName))
            File.Delete(file.FileName);
        collection.Remove(file);
    }

    /// <summary>
    /// Writes the file as it is now (data and signature) to a place the user picks; the file itself
    /// keeps its own name and unsaved state.
    /// </summary>
    private static async Task Export<T>(SignableJsonFile<T>? file)
    {
        if (file == null)
            return;

        var saveFileDialog = new SaveFileDialog
        {
            Filter = $"{Language.Instance.CurrenTranslation.Components.FileTypes.TLS}|*{FileExtension}",
            DefaultExt = FileExtension,
            FileName = string.IsNullOrEmpty(file.FileName) ? string.Empty : Path.GetFileName(file.FileName)
        };
        if (saveFileDialog.ShowDialog() == true)
            await File.WriteAllTextAsync(saveFileDialog.FileName, file.Json);
    }

    #endregion

    #region Names

    /// <summary>
    /// The name itself, or "name (2)", "name (3)"… if another file of the collection has it.
    /// </summary>
    private static string GetFreeName<T>(string name, ObservableCollection<SignableJsonFile<T>> collection) where T : BasicDataObject
    {
        var candidate = name;
        for (var number = 2; collection.Any(item => string.Equals(item.Data?.Name, candidate, StringComparison.CurrentCultureIgnoreCase)); number++)
            candidate = $"{name} ({number})";
        return candidate;
    }

    /// <summary>
    /// A path in the user's folder of this kind, named after the object, that neither exists on
    /// disk nor belongs to a file of the collection.
    /// </summary>
    private static string GetFreeFileName<T>(SettingsType settingsType, string name, ObservableCollection<SignableJsonFile<T>> collection)
    {
        var folder = UserFolder(settingsType);
        var baseName = string.Concat(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c)).Trim();
        if (string.IsNullOrEmpty(baseName))
            baseName = FolderName(settingsType);

        var candidate = Path.Combine(folder, baseName + FileExtension);
        for (var number = 2; File.Exists(candidate) || collection.Any(item => string.Equals(item.FileName, candidate, StringComparison.OrdinalIgnoreCase)); number++)
            candidate = Path.Combine(folder, $"{baseName} ({number}){FileExtension}");
        return candidate;
    }

    #endregion
}
