using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PdfSharp.Fonts;
using PdfSharp.Snippets.Font;
using TapeLabels.Forms;
using Xunit;

// Under Mono two threads drawing at once crash GDI+, so MainForm's tests don't run beside the others.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TapeLabels.Tests
{
    /// <summary>
    /// MainForm started once as Program.Main starts it, on its own UI thread, with AppData in a scratch folder and
    /// no update check at start.
    /// </summary>
    public sealed class MainFormFixture : IDisposable
    {
        public MainForm Form;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly List<Exception> _errors = new List<Exception>();

        public MainFormFixture()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            File.WriteAllText(Program.AppDataPathName + "settings.xml", "<?xml version=\"1.0\"?><Settings><Settings AutoCheckForUpdates=\"False\" /></Settings>");
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            var ui = new Thread(() =>
            {
                Application.ThreadException += (sender, e) => _errors.Add(e.Exception);
                // Mono posts every await continuation to the one control its first WindowsFormsSynchronizationContext
                // made; another test may have made it on its own thread, so it is pointed at this thread.
                var invoke = new Control();
                invoke.CreateControl();
                typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, invoke);
                var splashShown = new ManualResetEventSlim();
                var splash = new Thread(() =>
                {
                    Program.SplashScreen = new SplashScreen();
                    Program.SplashScreen.Shown += (sender, e) => splashShown.Set();
                    Application.Run(Program.SplashScreen);
                }) { IsBackground = true };
                splash.SetApartmentState(ApartmentState.STA);
                splash.Start();
                splashShown.Wait();
                Form = new MainForm();
                Application.Run(Form);
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Start-up has ended once the splash is gone and the first refresh has made labels.
            for (var i = 0; i < 600 && !(Form != null && Program.SplashScreen == null && Form.LabelDocument.Labels?.Count > 0); i++) Thread.Sleep(100);
            Assert.True(Program.SplashScreen == null && Form.LabelDocument.Labels?.Count > 0, "MainForm did not start");
        }

        /// <summary>
        /// Runs job on the UI thread and waits until no action runs and the label file is not being rewritten, within
        /// a minute; windows opened meanwhile besides MainForm are answered No, and their type and title returned.
        /// </summary>
        public List<string> Run(Func<Task> job)
        {
            var dialogs = new List<string>();
            var done = new TaskCompletionSource<bool>();
            Form.BeginInvoke(new Action(async () =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
                timer.Tick += (sender, e) =>
                {
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(form => form != Form).ToList())
                    {
                        dialogs.Add(dialog.GetType().Name + ": " + dialog.Text);
                        dialog.DialogResult = DialogResult.No;
                    }
                };
                try
                {
                    await job();
                    // Label generation calls DoEvents, so a refresh can still be under way below this job.
                    while (Form.RunningActions > 0 || Form.CurrentLabelFile.SuspendChangeNotification) await Task.Delay(50);
                    done.SetResult(true);
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
                timer.Dispose();
            }));
            Assert.True(done.Task.Wait(TimeSpan.FromMinutes(1)), "MainForm did not finish in time");
            Assert.Empty(_errors);
            return dialogs;
        }

        public void Dispose() => Run(() =>
        {
            Form.Close();
            return Task.CompletedTask;
        });
    }

    public class MainFormTests : IClassFixture<MainFormFixture>
    {
        private readonly MainFormFixture _app;
        private MainForm Form => _app.Form;

        public MainFormTests(MainFormFixture app) => _app = app;

        [Fact]
        public void StartsWithItsDataFilesAndGeneratesLabelsOntoPages()
        {
            Assert.Empty(_app.Run(async () =>
            {
                Form.rbAutomaticTab_Click(Form.rbAutomaticTab, null);
                Form.AutomaticModeEditor.nudLabelsToPrint.Value = 40;
                // Outlasts the refreshes the two changes start after 250 ms.
                await Form.RefreshAllAsync(true, 500);
            }));
            // The settings file in AppData, en.xml, and the shipped template and styles are loaded.
            Assert.False(Form.UserSettings.ReadBool("Settings", true, "AutoCheckForUpdates"));
            Assert.Equal("en", Form.CurrentLanguage.Iso6391Code);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { Form.TemplatesBindingList.Count, Form.ColorStylesBindingList.Count, Form.BorderStylesBindingList.Count });
            // The template holds 32 labels a page; every place of the start label "TLS100" is variable.
            Assert.Equal(40, Form.AutomaticModeEditor.NumberOfLabels);
            Assert.Equal(new[] { "TLS100", "TLS101", "TLS139" }, new[] { 0, 1, 39 }.Select(i => ((Classes.TLS.TLSBarcodeLabel)Form.LabelDocument.Labels[i]).Identifier));
            Assert.Equal(40, Form.LabelDocument.Labels.Count);
            Assert.Equal(2, Form.LabelDocument.Pages);
        }

        [Fact]
        public void UpdateCheckOffersOnlyANewerVersion()
        {
            var dialogs = new List<string>[2];
            for (var i = 0; i < 2; i++)
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                var port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                Environment.SetEnvironmentVariable("TAPELABELS_UPDATE_URL", $"http://127.0.0.1:{port}/update/?product={{0}}&version={{1}}&source=Program");
                using (new VendorServer.VendorServer(port, i == 0 ? "999.0.0" : Program.RawVersion, "http://127.0.0.1/setup.exe", _app.Folder))
                    dialogs[i] = _app.Run(() => Form.CheckUpdates());
            }
            Assert.Equal(new[] { "UpdateAvailableForm: Update available" }, dialogs[0]);
            Assert.Equal(new[] { "MessageBoxForm: Information" }, dialogs[1]);
        }

        [Fact]
        public void AdvancedLabelFileLoadsBackOnlyItsLabels()
        {
            var file = Path.Combine(_app.Folder, "advanced.tls");
            Assert.Empty(_app.Run(async () =>
            {
                Form.AdvancedModeEditor.AdvancedViewLabelsBindingList.Clear();
                Form.AutomaticModeEditor.GetTapeLabelList(3).ForEach(Form.AdvancedModeEditor.AdvancedViewLabelsBindingList.Add);
                Form.rbAutomaticTab_Click(Form.rbAdvancedTab, null);
                // The refresh writes the labels into the label file (ApplyChangesToCurrentLabelFileAsync).
                await Form.RefreshAllAsync(true, 500);
            }));
            Assert.Empty(_app.Run(async () =>
            {
                // What SaveLabelConfigAsync does once its save dialog is answered.
                await Form.CurrentLabelFile.SaveAsAsync(file, true);
                await Form.LoadLabelConfigAsync(file, false);
            }));
            Assert.Equal(new[] { "TLS100", "TLS101", "TLS102" }, Form.AdvancedModeEditor.AdvancedViewLabelsBindingList.Select(label => label.Identifier));
            // An emptied list leaves the label file as it is, its guid included, and its change notification on.
            var guid = Form.CurrentLabelFile.Guid;
            Assert.Empty(_app.Run(async () =>
            {
                Form.AdvancedModeEditor.AdvancedViewLabelsBindingList.Clear();
                await Form.RefreshAllAsync(true, 500);
            }));
            Assert.Equal(guid, Form.CurrentLabelFile.Guid);
            Assert.True(Form.CurrentLabelFile.ReadBool("", false, "Advanced"));
        }
    }
}
