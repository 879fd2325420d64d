/*
 * Asks a server whether a newer release exists, downloads it as a zip, extracts the .msi inside it
 * and has msiexec install it when the application exits. CheckUpdates must first return
 * UpdateAvailable, because it stores the download URL and the What's New dialog in static fields
 * that ShowUpdateInfo and DownloadUpdate rely on. DownloadUpdate passes a finished download to
 * DownloadFileCompleted, which sets _updateFilename and hooks OnApplicationExit. CancelDownload
 * shares the cancellation token and the _isCancelled flag with a running download. All state is
 * static, so one check and one download are tracked at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using MaterialDesignThemes.Wpf;
using Newtonsoft.Json;
using NLog;
using TLS.Classes;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;
using TLS.Classes.Localization;
using TLS.Classes.ViewModels;
using TLS.XAML;

namespace TLS.Classes.Services;

public static class UpdateService
{
    /// <summary>
    /// Built by CheckUpdates only when a newer version is found; ShowUpdateInfo does nothing while
    /// this is null.
    /// </summary>
    private static WhatsNewControl _whatsNewControl;
    private static string _downloadUrl;
    private static string _updateFilename;
    /// <summary>
    /// Callback from the latest DownloadUpdate call; CancelDownload invokes it as well.
    /// </summary>
    private static Action _downloadCancelled;
    private static bool _isCancelled;
    private static CancellationTokenSource _cancellationTokenSource;

    /// <summary>
    /// Set to the server's version whenever the response parses, even when that version is not
    /// newer than the installed one.
    /// </summary>
    public static string VersionAvailable { get; private set; }

    /// <summary>
    ///     Contacts server for update info.
    /// </summary>
    /// <returns>NoUpdateAvailable if up-to-date, UpdateAvailable when a newer version exists, Error otherwise</returns>
    public static async Task<UpdateCheckResult> CheckUpdates(string updateUrl, string updateName, string rawVersion)
    {
        // Fills updateUrl's {0} and {1} with updateName and rawVersion, fetches JSON through the
        // configured proxy and compares the versions semantically. Any exception, including a
        // version string that fails to parse, is logged as a warning and reported as Error instead
        // of being thrown.
        try
        {
            var jsonString = await CommonFunctions.SimpleHttpGet(string.Format(updateUrl, updateName, rawVersion), Statics.UserSettings.ProxyServerSettings, "application/json");
            var updateInfo = JsonConvert.DeserializeObject<UpdateInfo>(jsonString);
            if (updateInfo == null) return UpdateCheckResult.Error;

            var installed = SemanticVersion.Parse(rawVersion);
            var received = SemanticVersion.Parse(updateInfo.Version);
            VersionAvailable = updateInfo.Version;
            // A CompareTo result of zero or more means the installed version is the same or newer,
            // so the stored download URL and dialog are left as they were.
            if (installed.CompareTo(received) >= 0) return UpdateCheckResult.NoUpdateAvailable;

            _downloadUrl = updateInfo.DownloadUrl;
            var whatsNewControl = new WhatsNewControl();
            whatsNewControl.DataContext = new WhatsNewViewModel
            {
                UpdateInfo = updateInfo,
                Title = Language.Instance.CurrenTranslation.Components.WelcomePage.UpdatesAvailableLabel.Text.FormatWith("Tape Label Studio", updateInfo.Version)
            };

            _whatsNewControl = whatsNewControl;

            LogService.Log(LogLevel.Info, "Update available: " + updateInfo.Version);
            return UpdateCheckResult.UpdateAvailable;
        }
        catch (Exception ex)
        {
            LogService.Log(LogLevel.Warn, ex);
            return UpdateCheckResult.Error;
        }
    }

    public static async Task<UpdateCheckResult> CheckUpdates()
    {
        return await CheckUpdates(Statics.UpdateUrl, Statics.UpdateName, Statics.RawVersion);
    }

    public static async Task ShowUpdateInfo()
    {
        if (_whatsNewControl == null) return;
        await DialogHost.Show(_whatsNewControl, "RootDialog");
    }

    public static void CancelDownload()
    {
        // The flag is set before cancelling, so DownloadFileCompleted skips extraction even if the
        // transfer has already finished. The caller's cancel callback runs at once.
        _isCancelled = true;
        _cancellationTokenSource?.Cancel();
        _downloadCancelled?.Invoke();
    }

    /// <summary>
    /// Downloads _downloadUrl into the temp folder and reports (total size, bytes so far) through
    /// downloadProgress. A cancelled download ends quietly. Any other failure invokes
    /// downloadCancelled, shows an error with the exception message in an expander, and on Yes
    /// opens the URL in the browser.
    /// </summary>
    public static async Task DownloadUpdate(bool installNow, Action<long?, long> downloadProgress, Action downloadCompleted, Action downloadCancelled, ProxyServerSettings proxyServerSettings)
    {
        _downloadCancelled = downloadCancelled;
        _isCancelled = false;

        // The file name is the last segment of the URL; for example, a URL ending in /setup.zip is
        // saved as setup.zip in the temp folder.
        var tempPathZip = Path.GetTempPath().TrimEnd('\\') + "\\" + Path.GetFileName(_downloadUrl);

        // A new source is made on every call, so CancelDownload always targets the newest
        // download.
        _cancellationTokenSource = new CancellationTokenSource();

        var handler = new HttpClientHandler();
        // Manual proxy credentials are attached only when both the user name and the password are
        // set. With any setting other than the two proxy modes, the handler keeps its defaults.
        if (proxyServerSettings.ProxyServerUsage == ProxyServerUsage.ManualProxy)
        {
            var proxy = new WebProxy(proxyServerSettings.Host, proxyServerSettings.Port);
            if (!string.IsNullOrEmpty(proxyServerSettings.Username) && !string.IsNullOrEmpty(proxyServerSettings.Password))
                proxy.Credentials = new NetworkCredential(proxyServerSettings.Username, proxyServerSettings.Password);
            handler.Proxy = proxy;
            handler.UseProxy = true;
        }
        else if (proxyServerSettings.ProxyServerUsage == ProxyServerUsage.AutoProxy)
        {
            var proxy = WebRequest.GetSystemWebProxy();
            // The system proxy authenticates with the credentials of the current user's security
            // context.
            proxy.Credentials = CredentialCache.DefaultCredentials;
            handler.Proxy = proxy;
            handler.UseProxy = true;
        }

        var client = new HttpClientWithProgress(_downloadUrl, tempPathZip, handler, _cancellationTokenSource.Token);

        try
        {
            client.DefaultRequestHeaders.UserAgent.ParseAdd("Tape Label Studio " + Statics.RawVersion);

            client.ProgressChanged += (size, downloaded, _) =>
            {
                downloadProgress.Invoke(size, downloaded);
            };

            try
            {
                // If a small delay is not set, the first progressbar-update is not displayed correctly
                await Task.Delay(500);

                await client.StartDownload();
                await DownloadFileCompleted(tempPathZip, installNow, downloadCompleted);
            }
            catch (OperationCanceledException)
            {
                // When canceling a download, we get a OperationCanceledException. We want to ignore that one
            }
            catch (Exception ex)
            {
                downloadCancelled?.Invoke();
                var result = await Language.ShowLocalizedExpandableMessage(Language.Instance.CurrenTranslation.Components.Messages.UpdateDownloadErrorMessage, MessageBoxButton.YesNo, MessageBoxImage.Error, ex.Message, []);
                if (result == MessageBoxResult.Yes)
                {
                    ProcessHelper.OpenInDefaultBrowser(_downloadUrl);
                }

                LogService.Log(LogLevel.Warn, ex);
            }
        }
        finally
        {
            // The client is disposed on every path, including cancellation and errors.
            client.Dispose();
        }
    }

    /// <summary>
    /// Runs after a download finishes. It notifies the caller, then stops if CancelDownload was
    /// called. Otherwise it takes the first .msi entry in the zip, extracts it beside the zip,
    /// deletes the zip and registers the installer to run on exit. A missing folder, a missing
    /// entry or a bad target path shows the download error and offers to open the URL on Yes.
    /// </summary>
    private static async Task DownloadFileCompleted(string filename, bool installnow, Action downloadCompleted)
    {
        LogService.Log(LogLevel.Info, $"Update download completed: {filename}; install now?: {installnow}");
        downloadCompleted.Invoke();
        if (_isCancelled) return;
        var extractPath = Path.GetDirectoryName(filename);

        if (string.IsNullOrEmpty(extractPath) || !Directory.Exists(extractPath))
        {
            var result = await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.UpdateDownloadErrorMessage, MessageBoxButton.YesNo, MessageBoxImage.Error, []);
            if (result == MessageBoxResult.Yes)
            {
                ProcessHelper.OpenInDefaultBrowser(_downloadUrl);
            }
            return;
        }
        try
        {
            using (var archive = ZipFile.OpenRead(filename))
            {
                var entry = archive.Entries.FirstOrDefault(item => item.FullName.EndsWith(".msi", StringComparison.OrdinalIgnoreCase));
                if (entry == null)
                {
                    var result = await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.UpdateDownloadErrorMessage, MessageBoxButton.YesNo, MessageBoxImage.Error, []);
                    if (result == MessageBoxResult.Yes)
                    {
                        ProcessHelper.OpenInDefaultBrowser(_downloadUrl);
                    }
                    return;
                }

                var basePath = Path.GetFullPath(extractPath);
                // The trailing separator makes the prefix test match whole folder names only, so a
                // sibling folder such as "Temp2" does not pass for "Temp".
                if (!basePath.EndsWith(Path.DirectorySeparatorChar))
                    basePath += Path.DirectorySeparatorChar;
                var destinationPath = Path.GetFullPath(Path.Combine(extractPath, entry.FullName));
                // Rejects entry names that resolve outside the folder, such as "..\setup.msi",
                // which would otherwise be written one level above the temp folder.
                if (!destinationPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    var result = await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.UpdateDownloadErrorMessage, MessageBoxButton.YesNo, MessageBoxImage.Error, []);
                    if (result == MessageBoxResult.Yes)
                    {
                        ProcessHelper.OpenInDefaultBrowser(_downloadUrl);
                    }
                    return;
                }

                // Overwrites any existing file of the same name; the stored path is the one
                // msiexec later installs.
                entry.ExtractToFile(destinationPath, true);
                _updateFilename = destinationPath;
            }
        }
        catch (Exception ex)
        {
            LogService.Log(LogLevel.Warn, ex);
            var result = await Language.ShowLocalizedExpandableMessage(Language.Instance.CurrenTranslation.Components.Messages.UpdateExtractErrorMessage, MessageBoxButton.YesNo, MessageBoxImage.Error, ex.Message, []);
            if (result == MessageBoxResult.Yes)
            {
                // On Yes, the zip itself is opened with the program the shell associates with it.
                Process.Start(new ProcessStartInfo(filename) { UseShellExecute = true });
            }
            // Nothing was extracted, so there is no installer to run on exit.
            return;
        }

        try
        {
            // The zip is no longer needed; a failed delete is only logged and does not stop the
            // install.
            File.Delete(filename);
        }
        catch (Exception ex)
        {
            LogService.Log(LogLevel.Warn, ex);
        }

        // The installer runs from OnApplicationExit, so when installnow is false it waits for the
        // user's next normal exit.
        Application.Current.Exit += OnApplicationExit;
        if (installnow)
        {
            Application.Current.Shutdown();
        }
    }

    private static void OnApplicationExit(object o, ExitEventArgs args)
    {
        // Starts msiexec with /i and the .msi path in quotes, so a path with spaces stays one
        // argument; the method does not wait for the installer to finish.
        var process = new Process();
        var startInfo = new ProcessStartInfo
        {
            Arguments = "/i \"" + _updateFilename + "\"",
            FileName = "msiexec.exe"
        };
        process.StartInfo = startInfo;
        process.Start();
    }
}
