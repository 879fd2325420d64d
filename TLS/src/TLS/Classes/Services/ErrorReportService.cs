/*
 * Builds a flat string dictionary describing the product, environment and the user's comments from
 * the exception dialog, optionally adds recent event log entries, and posts it to the error URL
 * through the configured proxy. Registry and log read failures are swallowed or recorded as
 * entries in the report, and a failed post is logged, so sending never throws to the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Win32;
using NLog;
using TLS.Classes.ViewModels;

namespace TLS.Classes.Services
{
	public static class ErrorReportService
	{
		public static async Task SendReport(ExceptionDialogViewModel viewModel)
		{
			var dictionary = new Dictionary<string, string> {
				{ "Product", Statics.UpdateName},
				{ "Version", Statics.RawVersion},
				{ "MaxEdition", Statics.MaxEdition.ToString()},
				{ "TimestampUTC", DateTime.UtcNow.ToString(CultureInfo.InvariantCulture) },
				{ "IncludeLogs", viewModel.IncludeLogs.ToString() },
				{ "Comments", viewModel.Comments },
				{ "OS", $"{Environment.OSVersion} / 64bit: { Environment.Is64BitOperatingSystem}" },
				{ "Culture", CultureInfo.CurrentCulture.ToString() }
			};

			try
			{
				// Missing or unreadable registry data leaves this key out instead of aborting the
				// report.
				dictionary.Add("OSReleaseID", Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "ReleaseId", "").ToString());
			}
			catch (Exception)
			{
			}

			if (viewModel.IncludeLogs)
			{
				try
				{
					using (EventLog eventLog = new EventLog(Statics.UpdateName))
					{
						// Entries are numbered from 1, newest first, so EventlogEntry1 is the
						// latest entry.
						var i = 1;
						eventLog.Entries.Cast<EventLogEntry>().OrderByDescending(x => x.TimeGenerated).ToList()
							.ForEach(x => dictionary.Add($"EventlogEntry{i++}", x.TimeGenerated.ToString(CultureInfo.InvariantCulture) + " " + x.Message));
					}
				}
				catch (Exception ex)
				{
					// Records why the product's own log failed, then falls back to Application log
					// entries whose message mentions the product name.
					dictionary.Add("EventlogEntryError", "Unable to add log entries from " + Statics.UpdateName + " log: " + ex.Message);
					try
					{
						using (EventLog eventLog = new EventLog("Application"))
						{
							var i = 1;
							eventLog.Entries.Cast<EventLogEntry>().Where(item => item.Source == "Application" && item.Message.Contains(Statics.UpdateName)).OrderByDescending(x => x.TimeGenerated).ToList()
								.ForEach(x => dictionary.Add($"EventlogEntry{i++}", x.TimeGenerated.ToString(CultureInfo.InvariantCulture) + " " + x.Message));
						}
					}
					catch (Exception ex2)
					{
						// Appends to the existing error text so both failure reasons reach the
						// report.
						dictionary["EventlogEntryError"] += " / Unable to add log entries from Application log: " + ex2.Message;
					}
				}
			}

			try
			{
				await CommonFunctions.HttpPostObject(Statics.ErrorUrl, dictionary, Statics.UserSettings.ProxyServerSettings);
			}
			catch (Exception ex)
			{
				// Posting errors are logged rather than rethrown.
				LogService.Log(LogLevel.Error, ex);
			}
		}
	}
}
