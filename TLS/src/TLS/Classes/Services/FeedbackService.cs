/*
 * Collects a feedback report from the dialog's view model and either posts it to the error
 * endpoint or writes it to disk as a zip holding one JSON entry. Both paths use GetFeedbackData,
 * so the uploaded form fields and the saved JSON carry the same keys. These are product and
 * version data, the user's comments, OS and culture details and, when requested, each line of the
 * log file.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using TLS.Classes.ViewModels;

namespace TLS.Classes.Services
{
    /// <summary>
    /// Provides methods for sending feedback reports to a designated endpoint and saving reports locally as zipped JSON files.
    /// </summary>
    public static class FeedbackService
    {
        /// <summary>
        /// Builds the report as key/value pairs. The timestamp uses the invariant culture so its
        /// format does not depend on the user's locale.
        /// </summary>
        private static async Task<Dictionary<string, string?>> GetFeedbackData(SendFeedbackDialogViewModel viewModel)
        {
            Dictionary<string, string?> postParameters = new()
            {
                { "Product", Statics.UpdateName },
                { "Version", Statics.RawVersion },
                { "MaxEdition", Statics.MaxEdition.ToString() },
                { "TimestampUTC", DateTime.UtcNow.ToString(System.Globalization.CultureInfo.InvariantCulture) },
                { "IncludeLogs", viewModel.IncludeLogs.ToString() },
                { "Comments", viewModel.Comments },
                { "OS", $"{Environment.OSVersion} / 64bit: {Environment.Is64BitOperatingSystem}" },
                { "Culture", System.Globalization.CultureInfo.CurrentCulture.ToString() }
            };

            // The Windows release ID is optional: any failure reading the registry leaves the key
            // out instead of failing the report. Registry.GetValue yields null when the key is
            // missing and the empty default when only the value is missing.
            try
            {
                postParameters.Add("OSReleaseID", Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ReleaseId", "")?.ToString());
            }
            catch (Exception)
            {
                // ignore
            }

            if (viewModel.IncludeLogs)
            {
                try
                {
                    // The whole file is read before any entry is added, so a read failure adds
                    // only FileLogError and no partial log. Each line gets its own numbered key,
                    // so a three-line log yields FileLogEntry1 to FileLogEntry3.
                    string[] logLines = await File.ReadAllLinesAsync(Statics.LogFileName);
                    int entry = 1;
                    foreach (string line in logLines)
                    {
                        postParameters.Add($"FileLogEntry{entry++}", line);
                    }
                }
                catch (Exception exception)
                {
                    postParameters.Add("FileLogError", "Unable to add log entries from file log: " + exception.Message);
                }
            }

            return postParameters;
        }

        public static async Task SendReport(SendFeedbackDialogViewModel viewModel)
        {
            Dictionary<string, string?> postParameters = await GetFeedbackData(viewModel);
            try
            {
                string answer = await CommonFunctions.HttpPostObject(Statics.ErrorUrl, postParameters, Statics.UserSettings.ProxyServerSettings);
                // Any reply other than the exact text success counts as a failure.
                if (answer != "success")
                {
                    throw new Exception("Webserver returned an error while sending feedback");
                }
            }
            catch (Exception e)
            {
                // Errors are logged and then rethrown so the calling dialog still sees the
                // failure.
                Classes.Services.LogService.Log(LogLevel.Error, e);
                throw;
            }
        }

        public static async Task SaveReport(SendFeedbackDialogViewModel viewModel, string filename)
        {
            string json = JsonConvert.SerializeObject(await GetFeedbackData(viewModel));
            // The archive is built in memory first. leaveOpen keeps the memory stream usable after
            // the archive is disposed, and disposing the archive is what completes the zip data,
            // so the copy must come after the using block.
            await using MemoryStream memoryStream = new();
            using (ZipArchive archive = new(memoryStream, ZipArchiveMode.Create, leaveOpen: true))
            {
                ZipArchiveEntry entry = archive.CreateEntry("feedback.json");
                await using Stream entryStream = entry.Open();
                await using (StreamWriter streamWriter = new(entryStream))
                {
                    await streamWriter.WriteAsync(json);
                }
            }

            // FileMode.Create overwrites an existing file. The memory stream is rewound because
            // building the archive left its position at the end.
            await using FileStream fileStream = new(filename, FileMode.Create);
            memoryStream.Seek(0, SeekOrigin.Begin);
            await memoryStream.CopyToAsync(fileStream);
        }
    }
}
