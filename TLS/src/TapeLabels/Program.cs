using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TapeLabels.Classes;
using TapeLabels.Forms;

[assembly: InternalsVisibleTo("TapeLabels.Tests")]

namespace TapeLabels
{
    internal static class Program
    {
        private static MainForm _mainform;

        public static SplashScreen SplashScreen;

        public static string Pk
        {
            get
            {
                return
                    "PERTQUtleVZhbHVlPjxQPnJwREd4VEhBTUFSTkRQaUo1emE4c1lnZjd0cXZwWFV2TmlHRVppV0FhMVcxOHF2aE5MbzFWYVhyUll5WUtSWTBodjJKK2ExQktPUnR6YnMzNW5zK2dJZWloOE9pTjZhWWx6M2xxSUJQaDd1WlB6UWE5SDIvUm9WZDV1WGpCZVdtQk9uaWM5MDlVeDZTU1VGbWpWY3M1aW5sbVBzYmIreGVRd3hVUkpvZW52MD08L1A+PFE+Z2VIOXU3blpKQXQ5MC8zcVJwMllacWxoMVZFPTwvUT48Rz5LNy9VdUVpdVg3TzJJa2FsdDFyYmRnaDFjaVJsMm9BN3FSbnkvRGdBM2tmR3E4TzFHVVd3OWR4OXRRNldLTFl3YXAwS2pGaVZndXAwdXIxdlpJSWJGMG44MmhXSUtRbVh4UkNUTGpNMkFCVWtCd3RNNmkwS2hiN3kwekcyU0RSb3NEazRZdEZtL1ZjajlaTGFZYkVqMTJlMWJPRjVWUHMzczltWVZFcEgwSHc9PC9HPjxZPkwxMCtPVFJjWlNYNWpEUCtIa0hSNVpiM0lvd2FFZ0h5TVl3WU5MZCtIWXkrZkZQZmM5VVcxQUZ6aXQzU1VZc3hxNXhubEEwVjQrbzRFRmxncExvYisvNTZWSWRoNmF2R3NpeDJFT2NCZkNWdWp6VExyY0FIVUVRQXpqYmJsSWd4THJ1WXFOZzFkVUZCalBPekNKeUlyRXNMcnlNc01uUDRSRkhTN1IyMlE5MD08L1k+PFNlZWQ+dkV4QnBzS0NkVkZtTDJlTWlmeWJlQTlxSDFNPTwvU2VlZD48UGdlbkNvdW50ZXI+b1E9PTwvUGdlbkNvdW50ZXI+PC9EU0FLZXlWYWx1ZT4=";
            }
        }

        public static string Website
        {
            get { return "https://www.product-site.example"; }
        }

        public static string UpgradeWesbite
        {
            get { return Website + "/Upgrade"; }
        }

        public static string DocumentationWebsite
        {
            get { return "https://www.product-site.example/documentation"; }
        }

        public static string WebsiteLabel
        {
            get { return "https://www.product-site.example"; }
        }

        public static string UpdateUrl
        {
            get
            {
                // {0} is the product name and {1} is the version, filled in with string.Format.
                // TAPELABELS_UPDATE_URL, when set, replaces the address (e.g. a stand-in server on this machine).
                return Environment.GetEnvironmentVariable("TAPELABELS_UPDATE_URL") ??
                    "https://products.vendor.example/update/?product={0}&version={1}&source=Program";
            }
        }

        public static string ErrorUrl
        {
            get { return Environment.GetEnvironmentVariable("TAPELABELS_ERROR_URL") ?? "https://products.vendor.example/errorreport/"; }
        }

        public static SettingsForm Settingsform { get; set; }

        public static string GlobalMutexId
        {
            get { return @"Global\de643266-dc82-404b-b88c-dd0f4ef6bd96"; }
        }

        public static Mutex GlobalMutex { get; set; }

        public static string LocalMutexId
        {
            get { return "de643266-dc82-404b-b88c-dd0f4ef6bd96"; }
        }

        public static Mutex LocalMutex { get; set; }

        public static string RawVersion
        {
            get { return FileVersionInfo.GetVersionInfo(ExeFileName).ProductVersion; }
        }

        public static string MajorVersion
        {
            get
            {
                var v = PrideRex.Extensions.Classes.SemanticVersion.Parse(RawVersion);
                return v.Major.ToString();
            }
        }

        public static string Version
        {
            get { return "Version " + RawVersion; }
        }

        public static string Name
        {
            get { return Application.ProductName; }
        }

        public static string UpdateName
        {
            // Everything except ASCII letters is removed, so "Tape Label Studio 3" gives
            // "TapeLabelStudio".
            get { return Regex.Replace(Application.ProductName, "[^A-Za-z]", string.Empty); }
        }

        public static string Copyright
        {
            get { return FileVersionInfo.GetVersionInfo(ExeFileName).LegalCopyright; }
        }


        public static string ExeFileName
        {
            get { return Assembly.GetExecutingAssembly().Location; }
        }

        /// <summary>
        ///     Path to the EXE
        /// </summary>
        public static string ExePathName
        {
            // The result always ends with exactly one backslash.
            get { return (Path.GetDirectoryName(ExeFileName)?.TrimEnd('\\') + "\\"); }
        }

        /// <summary>
        ///     Path to our AppData folder, matching the same as the Installer
        /// </summary>
        public static string AppDataPathName
        {
            get
            {
                var invalid = new string(Path.GetInvalidFileNameChars());
                // This strips characters that are invalid in file names. For example, ProductName
                // "A:B" with major version 2 gives "AB 2".
                var appname = Regex.Replace(Application.ProductName + " " + MajorVersion, "[" + invalid + "]+", "",
                    RegexOptions.Compiled);

                var path =
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appname);

                // The folder is created on every read, so callers always get an existing path that
                // ends with one backslash.
                Directory.CreateDirectory(path);

                return (path.TrimEnd('\\') + "\\");
            }
        }

        /// <summary>
        ///     Concat all the license file names, looking in the AppPath first, then the ExePath
        /// </summary>
        public static List<string> LicenseFileNames
        {
            get
            {
                var licenses = new List<string>();

                // Files from AppData come first. A file name present in both folders appears
                // twice.
                licenses.AddRange(Directory.GetFiles(AppDataPathName, "*.li3"));
                licenses.AddRange(Directory.GetFiles(ExePathName, "*.li3"));

                return (licenses);
            }
        }

        public static string LicensedUser { get; set; } = string.Empty;

        public static bool Licensed { get; set; } = false;

        public static Edition MaxEdition { get; set; } = Edition.Trial;

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs args)
        {
            // Exceptions raised before _mainform is assigned are neither logged nor shown.
            if (_mainform == null)
            {
                return;
            }

            var e = args.Exception;

            var error = "Unhandled Exception:\n\n" + e.Message + "\n\n" + e.GetType() + "\n\nStack Trace:\n" +
                        e.StackTrace;
            _mainform.WriteLog(error);

            var exceptionForm = new ExceptionForm(_mainform) { ErrorText = error };
            exceptionForm.ShowDialog();
        }


        /// <summary>
        ///     The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // PDFsharp finds no fonts of its own on this platform; the resolver serves the system's (fc-match), else the ones PDFsharp ships.
            PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Forms.SystemFontResolver();
            // set global mutex so the update installer can check if the program is running
            GlobalMutex = new Mutex(false, GlobalMutexId);
            LocalMutex = new Mutex(false, LocalMutexId);

            // This rule lets any account open the global mutex, so an updater running under a
            // different user can still find it.
            var everyoneFullAccessRule =
                new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                    MutexRights.FullControl, AccessControlType.Allow);

            var gSec = new MutexSecurity();
            gSec.AddAccessRule(everyoneFullAccessRule);
            // Mutex access rules exist on Windows only; elsewhere the mutex keeps its default access.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) GlobalMutex.SetAccessControl(gSec);

            // This must be set before any window exists. SetUnhandledExceptionMode throws once a
            // control has been created.
            Application.ThreadException += Application_ThreadException;
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            // Both calls must come before the first form is created, including the splash form on
            // the other thread.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono's WinForms posts every await continuation to the thread that first made a
            // WindowsFormsSynchronizationContext; making one here keeps them off the splash thread.
            _ = new WindowsFormsSynchronizationContext();

            // The splash runs its own message loop on a separate STA thread so it keeps painting
            // while MainForm is built. MainForm reports progress to it, so it is built only once
            // the splash is shown (two threads drawing at once also crash Mono's GDI+).
            var splashShown = new ManualResetEventSlim();
            var ss = new Thread(() =>
            {
                SplashScreen = new SplashScreen();
                SplashScreen.Shown += (sender, e) => splashShown.Set();
                Application.Run(SplashScreen);
            });
            ss.SetApartmentState(ApartmentState.STA);
            ss.Start();
            splashShown.Wait();

            _mainform = new MainForm { ShowInTaskbar = true, StartupArguments = args };
            Application.Run(_mainform);
        }
    }
}
