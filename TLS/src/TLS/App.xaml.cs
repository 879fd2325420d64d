/*
 * Starts the application. The constructor hooks handlers that log unhandled exceptions from the
 * AppDomain, the dispatcher and unobserved tasks. On startup it sets up binding tracing, the UI
 * language and the PDF font resolver, and shows a splash window on its own thread while the first
 * initialisation step runs. It then creates the main window, makes it the window that ends the
 * app, shows it with the welcome page and runs the second initialisation step. Finally it checks
 * the command-line arguments for "/GetHash" and for a file to open.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using NLog;
using TLS.Classes;
using TLS.Classes.Helpers;
using TLS.Classes.Json;
using TLS.Classes.Services;
using TLS.Classes.ViewModels;
using TLS.XAML;

namespace TLS
{
    public partial class App : Application
    {
        /// <summary>
        /// Assigned once in App_OnStartup and null before then.
        /// </summary>
        public static MainWindow Window;

        public App()
        {
            SetupExceptionHandling();
        }

        private void SetupExceptionHandling()
        {
            AppDomain.CurrentDomain.UnhandledException += (_, e) =>
                LogUnhandledException((Exception)e.ExceptionObject, "AppDomain.CurrentDomain.UnhandledException");

            DispatcherUnhandledException += (_, e) =>
            {
                // Marking the exception handled keeps the application running instead of letting
                // the dispatcher terminate it.
                e.Handled = true;
                LogUnhandledException(e.Exception, "Application.Current.DispatcherUnhandledException");
            };

            TaskScheduler.UnobservedTaskException += (_, e) =>
                LogUnhandledException(e.Exception, "TaskScheduler.UnobservedTaskException");
        }

        private static void LogUnhandledException(Exception exception, string source)
        {
            // This fallback names the event source and is kept only if reading the version throws;
            // the versioned message replaces it and drops the source.
            var message = "Unhandled exception (" + source + ")";
            try
            {
                message = "Unhandled exception in Tape Label Studio v" + Statics.RawVersion;
            }
            catch (Exception ex)
            {
                LogService.Error(ex, "Exception in LogUnhandledException");
            }
            finally
            {
                // Sits in finally so the original exception is logged whether or not the version
                // lookup succeeded.
                LogService.Error(exception, message);
            }
        }

        private async void App_OnStartup(object sender, StartupEventArgs e)
        {
            PresentationTraceSources.Refresh();
            PresentationTraceSources.DataBindingSource.Listeners.Add(new ConsoleTraceListener());
            PresentationTraceSources.DataBindingSource.Listeners.Add(new DebugTraceListener());
            // Only binding messages at warning level or above reach the console and debug
            // listeners.
            PresentationTraceSources.DataBindingSource.Switch.Level = SourceLevels.Warning;

            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
                new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));

            // Labels, previews and PDFs draw in the fonts WPF finds; set before any font is used.
            PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Windows.WpfFontResolver();

            // The splash window gets its own thread and dispatcher, so ShowDialog blocks that
            // thread rather than the UI thread that awaits initialisation.
            var splashThread = new Thread(() =>
            {
                Statics.SplashScreen = new SplashWindow { DataContext = SplashWindowViewModel.Instance };
                Statics.SplashScreen.ShowDialog();
            });
            // WPF windows can only be created on a single-threaded apartment thread, so this must
            // be set before Start.
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.Start();

            await InitService.InitBeforeMainWindowLoaded();

            Window = new MainWindow { DataContext = MainWindowViewModel.Instance };
            try
            {
                Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
            }
            catch (Exception)
            {
            }
            Current.MainWindow = Window;
            // Content is set before Show so the first render already displays the welcome page.
            MainWindowViewModel.Instance.MainWindowContent = MainWindowViewModel.Instance.WelcomePageControl;
            Window.Show();
            Window.Activate();

            await InitService.InitAfterMainWindowLoaded();
            LogService.Log(LogLevel.Info, "Tape Label Studio " + Statics.RawVersion + " Startup complete");

            if (e.Args.ToList().Contains("/GetHash"))
            {
                LogService.Log(LogLevel.Info, Statics.ExeFileName + " = " + Statics.ExeFileHash);
            }

            // The first argument is taken as a path even when it is "/GetHash". The File.Exists
            // check means only an existing file is opened.
            var fileName = e.Args.FirstOrDefault();
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                await FileService.OpenTlsFileFromFilename(fileName, false, SettingsType.Unknown, true);
            }
        }
    }
}
