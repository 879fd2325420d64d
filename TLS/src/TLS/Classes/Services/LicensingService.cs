/*
 * Turns an activation string into a saved license file and re-evaluates every stored license to
 * set the application's edition and licensed state. ActivateLicense checks the activation's
 * signature, asks the activation server for a license, checks that license's signature, saves it
 * to the app-data folder, then calls CheckLicense. CheckLicense loads each file in
 * Statics.LicenseFileNames and writes the results into Statics before refreshing LicenseStatics. A
 * static timer repeats CheckLicense every three minutes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Newtonsoft.Json;
using TLS.Classes.Json;
using TLS.Classes.Localization;
using TLS.Classes.Licensing;

namespace TLS.Classes.Services
{
    public static class LicensingService
    {
        public static async Task<bool> ActivateLicense(string activationstring)
        {
            try
            {
                // A bad signature on the activation is thrown so it reaches the general catch
                // below, which offers to open the upgrade website.
                var activationFile = SignableJsonFile<JsonActivation>.FromCompressedString(activationstring);
                activationFile.VerifySignature(Statics.Pk);
                if (!activationFile.HasValidSignature)
                {
                    LogService.Log(NLog.LogLevel.Error, "The activation's signature is not valid. " + activationFile.Json);
                    throw new Exception("The activation is not valid.");
                }

                // The activation's own URL is the format string, and its {0} placeholder takes the
                // activation Id.
                var licenseUrl = string.Format(activationFile.Data.ActivationUrl, activationFile.Data.Id );
                string jsonContent = await CommonFunctions.SimpleHttpGet(licenseUrl, "application/json");
                var response = JsonConvert.DeserializeObject<LicenseResponse>(jsonContent);
                // Only a "passed" result, compared case-insensitively, leads to a saved license;
                // any other result shows response.Data as the error text and returns false.
                if (string.Equals(response.Result, "passed", StringComparison.InvariantCultureIgnoreCase))
                {
                    var license = SignableJsonFile<JsonLicense>.FromCompressedString(response.Data);
                    license.VerifySignature(Statics.Pk);
                    if (!license.HasValidSignature)
                    {
                        LogService.Log(NLog.LogLevel.Error, "The license's signature is not valid. " + license.Json);
                        throw new Exception("The license is not valid.");
                    }

                    // A new GUID file name means each activation adds a file rather than replacing
                    // an earlier one. CheckLicense then rebuilds the shared license state; if it
                    // returns false, no message is shown and the method returns false.
                    await license.SaveToCompressedFileAsync($"{Statics.AppDataPathName}{Guid.NewGuid()}.li3");
                    if (await CheckLicense())
                    {
                        await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.LicenseValidationSuccessMessage, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return true;
                    }
                }
                else
                {
                    LogService.Log(NLog.LogLevel.Warn, "License is not valid: " + response.Data);
                    await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.LicenseActivationErrorMessage, MessageBoxButton.OK, MessageBoxImage.Exclamation, response.Data);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                LogService.Log(NLog.LogLevel.Warn, ex);
                await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.LicenseFileAccessErrorMessage, MessageBoxButton.OK, MessageBoxImage.Exclamation, ex.Message);
            }
            catch (Exception ex)
            {
                LogService.Log(NLog.LogLevel.Warn, ex);
                var result = await Language.ShowLocalizedMessage(Language.Instance.CurrenTranslation.Components.Messages.LicenseValidationErrorMessage, MessageBoxButton.YesNo, MessageBoxImage.Question, ex.Message);
                if (result == MessageBoxResult.Yes)
                {
                    Helpers.ProcessHelper.OpenInDefaultBrowser(Statics.UpgradeWesbite);
                }
            }

            return false;
        }

        public static bool IsTrial()
        {
            return Statics.MaxEdition == Edition.Trial;
        }

        /// <summary>
        /// Files that fail to load or verify are logged and skipped, so one bad file does not stop
        /// the scan.
        /// </summary>
        public static async Task<bool> CheckLicense()
        {
            var licensed = false;
            var licenseTerms = new List<JsonLicense>();
            var maxEdition = Edition.Trial;
            foreach (var legacyfile in Statics.LicenseFileNames)
            {
                SignableJsonFile<JsonLicense> license;
                try
                {
                    license = await SignableJsonFile<JsonLicense>.LoadFromCompressedFileAsync(legacyfile);
                    license.VerifySignature(Statics.Pk);
                    if (!license.HasValidSignature)
                    {
                        LogService.Log(NLog.LogLevel.Warn, "The license's signature is not valid. " + license.Json);
                        continue;
                    }

                    // A license Id already collected is ignored, so the same license saved in two
                    // files counts once.
                    if (licenseTerms.All(item => item.Id != license.Data.Id))
                    {
                        licenseTerms.Add(license.Data);

                        // Edition names are matched exactly and case-sensitively; any other value,
                        // including null, counts as Standard.
                        if (license.Data.Edition == "Enterprise Edition")
                        {
                            // Math.Max over the enum's integer values keeps the highest edition
                            // seen so far, whatever order the files come in.
                            maxEdition = (Edition)Math.Max((int)maxEdition, (int)Edition.Enterprise);
                        }
                        else if (license.Data.Edition == "Professional Edition")
                        {
                            maxEdition = (Edition)Math.Max((int)maxEdition, (int)Edition.Professional);
                        }
                        else if (license.Data.Edition == "Home Edition")
                        {
                            maxEdition = (Edition)Math.Max((int)maxEdition, (int)Edition.Home);
                        }
                        else
                        {
                            maxEdition = (Edition)Math.Max((int)maxEdition, (int)Edition.Standard);
                        }

                        licensed = true;
                    }
                }
                catch (Exception ex)
                {
                    LogService.Log(NLog.LogLevel.Warn, ex);
                }
            }

            // The shared state is written only after the whole scan. With no valid file,
            // MaxEdition stays Trial, the list is empty and Licensed is false.
            Statics.MaxEdition = maxEdition;
            Statics.ActiveLicenses = licenseTerms;
            Statics.Licensed = licensed;
            LicenseStatics.Instance.Refresh();
            return licensed;
        }

        /// <summary>
        /// First runs three minutes after the field is initialized, then every three minutes, and
        /// ignores the returned result.
        /// </summary>
        private static readonly Timer Timer = new Timer(async state =>
        {
            await CheckLicense();
        }, null, TimeSpan.FromMinutes(3), TimeSpan.FromMinutes(3));
    }
}
