/*
 * Drives the main form's startup, shutdown and a few ribbon and mouse actions. LoadSettingsAsync
 * runs once at start: it loads settings.xml into UserSettings, builds the localization map, then
 * loads languages, templates, color styles and border styles in that order, advancing the splash
 * screen between steps. It then restores the window, opens a command-line file or a new document,
 * shows the form and closes the splash. The three loaders merge install-path files with AppData
 * files and exit the application when a folder or every file is missing. Closing is cancelled
 * first and repeated only after the unsaved-change checks pass.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TapeLabels.Classes;
using TapeLabels.Classes.BorderStyle;
using TapeLabels.Classes.ColorStyle;
using TapeLabels.Classes.Extensions;
using TapeLabels.Classes.TLS;
using TapeLabels.Classes.TLSUI;
using TapeLabelStudio.Resources;
using TapeLabels.Services;

namespace TapeLabels.Forms
{
    public partial class MainForm : TLSSubForm
    {
        #region Pdf

        /// <summary>
        /// Builds and saves the PDF; being async void, callers can't await it, and errors are
        /// logged and shown as a localized message instead of being thrown.
        /// </summary>
        public async void SavePdf(string filename, bool infopage = false)
        {
            LogService.Log();

            // Returns silently, with no message, when the label parameters are not marked correct.
            if (!_fLabelParametersCorrect) return;

            try
            {
                var info = GetInfoLabelText(Strings.PdfDocumentInfo);
                var title = GetInfoLabelText(Strings.PdfDocumentInfoTitle);

                // Awaited so the PDF is built only after the preview and labels have been
                // refreshed.
                await RefreshAllAsync(true, 250);

                // The first argument joins program name, version and website label; the last is 1
                // for the Home edition and -1 for any other.
                var doc = LabelDocument.CreatePdfDocument(Program.Name + " " + Program.Version + " (" + Program.WebsiteLabel + ")", Program.Name, title, info, infopage, Program.MaxEdition == Edition.Home ? 1 : -1);

                doc.Save(filename);
            }
            catch (Exception ex)
            {
                WriteLog("SavePdf: Could not save file: " + ex.Message);
                ShowLocalizedMessage(Language.Language_Messages_FileSaveError_Path, Language.Language_Messages_FileSaveError_DefaultText, Language.Language_Messages_FileSaveError_DefaultTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
            }
        }

        /// <summary>
        /// Steps one entry up or down a fixed zoom ladder. With 125 (not on the ladder), larger
        /// gives 140 and smaller gives 120; from 100, larger gives 120 and smaller gives 90. The
        /// two clamps make sure a match always exists, so the 0 default of
        /// FirstOrDefault/LastOrDefault is never returned.
        /// </summary>
        private static int GetNewZoom(int currentZoom, bool larger)
        {
            var zooms = new[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 120, 140, 160, 180, 200, 250, 300, 350, 400, 450, 500, 600, 700, 800 };

            // At or below the bottom step a zoom-out stays at 10; a value such as 5 still zooms in
            // to 10 through the search below.
            if ((currentZoom <= 10) && (!larger))
                return 10;

            if ((currentZoom >= 800) && (larger))
                return 800;

            // The ladder is ascending, so LastOrDefault returns the largest step strictly below
            // the current value.
            if (!larger)
                return zooms.LastOrDefault(t => currentZoom > t);

            return zooms.FirstOrDefault(t => currentZoom < t);
        }

        /// <summary>
        /// Licensed copies always pass. Unlicensed copies pass only with at most 5 labels and a
        /// start position of 1 or less. Otherwise the user is asked whether to visit the website,
        /// and the result is false whatever they answer.
        /// </summary>
        private bool CanSaveOrPrint()
        {
            if (Program.Licensed)
                return true;

            if ((ModeEditor.NumberOfLabels <= 5) && (LabelDocument.StartPosition <= 1))
                return true;

            // Invokes the website click handler directly with null sender and args; the answer
            // never changes the return value.
            if (ShowLocalizedMessage(Language.Language_Messages_LicenseLabelCountError_Path, Language.Language_Messages_LicenseLabelCountError_DefaultText, Language.Language_Messages_LicenseLabelCountError_DefaultTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, Program.Name, Program.WebsiteLabel) == DialogResult.Yes)
                roWebsite_Click(null, null);

            return false;
        }

        private void rbExport_Click(object sender, EventArgs e)
        {
            ExportLabels();
        }

        #endregion

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintLabels();
        }

        /// <summary>
        /// Change program language if menuitem clicked.
        /// </summary>
        private async void changeLanguageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shared by the automatic-language button and every language button made in
            // LoadLanguages; any sender that isn't a RibbonButton is ignored.
            if (!(sender is RibbonButton button))
                return;

            // Remove all previous checks and set new one.
            roLanguage.DropDownItems.ForEach(delegate (RibbonItem item)
            {
                // Unchecks every dropdown entry so only the clicked button ends up checked.
                item.Checked = false;
            });

            button.Checked = true;

            // A Tag that isn't a Guid becomes null, the same value LoadLanguages treats as
            // automatic when it checks rbLanguageSetAutomatically. The desired language is set
            // before the cached containers are reloaded, so they reload in the new language.
            _languages.SetDesiredLanguage(button.Tag as Guid?);
            _languages.LoadLanguageForCachedContainers();

            // Store setting.
            UserSettings.WriteGuid("Settings", button.Tag as Guid?, "Language");

            await RefreshAllAsync(false, 250);
        }

        /// <summary>
        /// Writes the auto-refresh flag, a saved marker and the window geometry, then flushes to
        /// disk. Any exception is only logged, so the closing handler continues even if saving
        /// fails.
        /// </summary>
        public async Task SaveSettings()
        {
            LogService.Log();

            try
            {
                UserSettings.WriteBool("Settings", true, "saved");
                UserSettings.WriteBool("Settings", rbAutoRefresh.Checked, "AutoRefresh");

                // When minimized or maximized, RestoreBounds is stored instead, so the next start
                // gets the normal-state position and size rather than the full-screen or minimized
                // bounds.
                if (WindowState == FormWindowState.Normal)
                {
                    UserSettings.WritePoint("Settings/MainWindow/Location", Location);
                    UserSettings.WriteSize("Settings/MainWindow/Size", Size);
                }
                else
                {
                    UserSettings.WritePoint("Settings/MainWindow/Location", this.RestoreBounds.Location);
                    UserSettings.WriteSize("Settings/MainWindow/Size", this.RestoreBounds.Size);
                }

                // Stored as the enum's int value; LoadSettingsAsync reads it back clamped to 0..2.
                UserSettings.WriteInt("Settings/MainWindow/State", (int)WindowState);

                await UserSettings.SaveAsync();
            }
            catch (Exception ex)
            {
                WriteLog("Error writing settings: " + ex.Message);
            }
        }

        /// <summary>
        /// Set only once all close checks pass, so the Close() that follows goes through
        /// FormClosing without being cancelled again.
        /// </summary>
        private bool _fCloseConfirmed;

        /// <summary>
        /// The handler is async void, so WinForms reads e.Cancel when the first await yields. The
        /// closing is therefore cancelled at once and the form is closed again once the checks
        /// pass. Settings are saved whatever the outcome; the update is launched only on close.
        /// </summary>
        private async void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            LogService.Log();

            // Second pass, started by the Close() call at the end of this handler: let the form
            // close.
            if (_fCloseConfirmed) return;

            e.Cancel = true;

            WriteLog("Application closing");

            // Don't close if there are unsaved changes.
            var cancel = await TemplatesEditor.HasUnsavedChangesAsync();
            // The || short-circuits, so once one editor reports unsaved changes the later editors
            // are not asked.
            cancel = cancel || await ColorStylesEditorHasUnsavedChangesAsync();
            cancel = cancel || await BorderStylesEditorHasUnsavedChangesAsync();
            cancel = cancel || await LabelsFileHasUnsavedChanges();

            await SaveSettings();

            if (cancel) return;

            if (InstallUpdateOnExit)
            {
                try
                {
                    // A failure to start the update is logged and shutdown continues.
                    Process.Start(UpdateFilename);
                }
                catch (Exception ex)
                {
                    WriteLog("Error running update on exit: " + ex.Message);
                }
            }

            WriteLog("Application shutdown completed");

            // The flag must be set before Close(), otherwise the re-entered handler would cancel
            // again and loop.
            _fCloseConfirmed = true;
            Close();
        }

        /// <summary>
        /// Collects *.colorstyle files from the install styles folder, then from the AppData styles
        /// folder. Each is loaded, flagged read-only if it lies under the install path, subscribed
        /// for changes and added to the binding list. A file that fails to load is reported and
        /// skipped. The application exits when the install folder is missing or no style loads. The
        /// list is then sorted by localized name and the hidden editor is docked and initialized.
        /// </summary>
        public async Task LoadColorStyles()
        {
            LogService.Log();

            WriteLog("Loading colorstyles");

            // Styles (program install path).
            if (Directory.Exists(Program.ExePathName + "styles"))
            {
                var filenames = new List<string>();

                filenames.AddRange(Directory.GetFiles(Program.ExePathName + "styles", "*.colorstyle"));

                // User styles (AppData path).
                if (Directory.Exists(Program.AppDataPathName + "styles"))
                {
                    filenames.AddRange(Directory.GetFiles(Program.AppDataPathName + "styles",
                        "*.colorstyle"));
                }

                // Install files come first in the list, followed by AppData files.
                foreach (var filename in filenames)
                {
                    try
                    {
                        var style = await TLSXMLColorStyle
                            .FromFileAsync(filename);

                        // Ordinal, case-sensitive prefix test: only files whose path begins with
                        // the install path are read-only, so AppData styles stay editable.
                        style.ReadOnly = style.Filename.IndexOf(Program.ExePathName, StringComparison.Ordinal) == 0;
                        style.SettingsChanged += ColorStyle_SettingsChanged;

                        ColorStylesBindingList.Add(style);
                    }
                    catch (Exception ex)
                    {
                        WriteLog($"Error reading style file {filename}: {ex.Message}");

                        // A bad file only produces a warning; loading continues with the next
                        // file.
                        MessageBox.Show($"Error reading style file {filename}: {ex.Message}", "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                WriteLog("Error finding styles directory.");
                MessageBox.Show("Error finding styles directory.", "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Application.Exit doesn't stop this method, so the return is needed to skip the
                // rest.
                Application.Exit();
                return;
            }

            // Reached when the folder held no style files or every file failed to load.
            if (ColorStylesBindingList.Count == 0)
            {
                WriteLog("Error finding any valid color styles.");
                MessageBox.Show("Error finding any valid color styles.", "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            // Sort list by translated name.
            ColorStylesBindingList.SortAscending(style => style.GetName(GetLocalizationIsoCode()));

            // Show screen
            ColorStylesEditor.Visible = false;
            // Added hidden and sent to the back so it stays under the active editor until the user
            // opens it; Initialize runs after the list is filled and sorted.
            MainPanel.Controls.Add(ColorStylesEditor);
            ColorStylesEditor.Dock = DockStyle.Fill;
            ColorStylesEditor.SendToBack();

            ColorStylesEditor.Initialize();
        }

        /// <summary>
        /// Follows the same steps as LoadColorStyles for *.borderstyle files from the same two
        /// styles folders, filling BorderStylesBindingList and hooking BorderStyle_SettingsChanged.
        /// </summary>
        public async Task LoadBorderStyles()
        {
            LogService.Log();

            WriteLog("Loading borderstyles");

            // Styles (program install path).
            if (Directory.Exists(Program.ExePathName + "styles"))
            {
                var filenames = new List<string>();

                filenames.AddRange(Directory.GetFiles(Program.ExePathName + "styles", "*.borderstyle"));

                // User styles (AppData path).
                if (Directory.Exists(Program.AppDataPathName + "styles"))
                {
                    filenames.AddRange(Directory.GetFiles(Program.AppDataPathName + "styles",
                        "*.borderstyle"));
                }

                foreach (var filename in filenames)
                {
                    try
                    {
                        var style = await TLSXMLBorderStyle
                            .FromFileAsync(filename);

                        // Same ordinal prefix test as the color styles: install-path files are
                        // read-only.
                        style.ReadOnly = style.Filename.IndexOf(Program.ExePathName, StringComparison.Ordinal) == 0;
                        style.SettingsChanged += BorderStyle_SettingsChanged;

                        BorderStylesBindingList.Add(style);
                    }
                    catch (Exception ex)
                    {
                        WriteLog("Error reading style file " + filename + ": " + ex.Message);

                        MessageBox.Show("Error reading style file " + filename + ": " + ex.Message, "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                WriteLog("Error finding styles directory.");
                MessageBox.Show("Error finding styles directory.", "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            // An empty list means no border style file could be read, so the application exits.
            if (BorderStylesBindingList.Count == 0)
            {
                WriteLog("Error finding any valid border styles.");
                MessageBox.Show("Error finding any valid border styles.", "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            // Sort list by translated name.
            BorderStylesBindingList.SortAscending(style => style.GetName(GetLocalizationIsoCode()));

            // Show screen
            BorderStylesEditor.Visible = false;
            // Docked hidden behind the other panels and initialized only after sorting.
            MainPanel.Controls.Add(BorderStylesEditor);
            BorderStylesEditor.Dock = DockStyle.Fill;
            BorderStylesEditor.SendToBack();

            BorderStylesEditor.Initialize();
        }

        /// <summary>
        /// Translate self.
        /// </summary>
        /// <param name="languageGuid">Guid of the language.</param>
        public void SetLanguage(Guid? languageGuid = null)
        {
            LogService.Log();

            _languages.SetDesiredLanguage(languageGuid);

            LocalizeContainer(this, components, toolTip1, LanguageComponentList);
            LocalizeContainer(AutomaticModeEditor, null, toolTip1, null);
            LocalizeContainer(AdvancedModeEditor, null, toolTip1, null);
            LocalizeContainer(ColorStylesEditor, null, toolTip1, null);
            LocalizeContainer(BorderStylesEditor, null, toolTip1, null);
            LocalizeContainer(TemplatesEditor, null, toolTip1, null);
            LocalizeContainer(TapeManager, null, toolTip1, null);

            // Store setting.
            UserSettings.WriteGuid("Settings", languageGuid, "Language");
        }

        /// <summary>
        /// Load all language files in the language dir.
        /// </summary>
        public void LoadLanguages()
        {
            LogService.Log();

            WriteLog("Loading languages");

            // UserSettings must already be loaded; LoadSettingsAsync loads settings.xml before
            // calling this.
            var languageGuid = UserSettings.ReadGuid("Settings", null, "Language");

            _languages.SetDesiredLanguage(languageGuid);
            Program.SplashScreen.AddProgress(2);

            rbLanguageSetAutomatically.Click += changeLanguageToolStripMenuItem_Click;
            // The automatic button is checked only when no specific language Guid was stored.
            rbLanguageSetAutomatically.Checked = languageGuid == null;

            if (!_languages.Any())
            {
                WriteLog("Could not find any language files.");
                MessageBox.Show("Could not find any language files.", "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }
            Program.SplashScreen.AddProgress(2);

            // Each new button is inserted at index 0, so the list ends up in reverse file order
            // above the existing items: files A, B, C appear as C, B, A.
            foreach (var lang in _languages.AvailableLanguageFiles)
            {
                var item = new RibbonButton
                {
                    Text = lang.Name,
                    Tag = lang.Guid,
                    Checked = languageGuid == lang.Guid
                };
                item.Click += changeLanguageToolStripMenuItem_Click;

                roLanguage.DropDownItems.Insert(0, item);
            }

            Program.SplashScreen.AddProgress(2);

            // Translate self
            SetLanguage(languageGuid);

            Program.SplashScreen.AddProgress(2);
        }

        /// <summary>
        /// Load all available templates in exe/templates, and the user path.
        /// </summary>
        public async Task LoadTemplates()
        {
            LogService.Log();

            WriteLog("Loading templates");

            // We need to keep track of the selection.
            var oldSelectedIndex = boxTemplate.SelectedIndex;

            // Bind list
            boxTemplate.DataSource = TemplatesBindingList;

            // Templates (program install path).
            if (Directory.Exists(Program.ExePathName + "templates"))
            {
                var filenames = new List<string>();

                filenames.AddRange(Directory.GetFiles(Program.ExePathName + "templates", "*.xml"));

                // User templates (AppData path).
                if (Directory.Exists(Program.AppDataPathName + "templates"))
                {
                    filenames.AddRange(Directory.GetFiles(Program.AppDataPathName + "templates", "*.xml"));
                }

                foreach (var filename in filenames)
                {
                    try
                    {
                        var template = await TLSXMLTemplate.FromFileAsync(filename);

                        template.ReadOnly = template.Filename.IndexOf(Program.ExePathName, StringComparison.Ordinal) == 0;
                        TemplatesBindingList.Add(template);
                    }
                    catch (Exception ex)
                    {
                        WriteLog("Error reading template file " + filename + ": " + ex.Message);

                        MessageBox.Show("Error reading template file " + filename + ": " + ex.Message, "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                WriteLog("Error finding templates directory.");
                MessageBox.Show("Error finding templates directory.", "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            // Counts the bound combo box items; NewEmptyDocument's SelectedIndex = 0 relies on
            // this exit to guarantee at least one template.
            if (boxTemplate.Items.Count == 0)
            {
                WriteLog("Error finding any valid templates.");
                MessageBox.Show("Error finding any valid templates.", "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            // Restored only for an index within the new item count; -1 (nothing selected) is left
            // alone.
            if ((oldSelectedIndex > -1) && (oldSelectedIndex < boxTemplate.Items.Count))
                boxTemplate.SelectedIndex = oldSelectedIndex;

            // Sort list by translated name.
            TemplatesBindingList.SortAscending(style => style.GetName(GetLocalizationIsoCode()));

            // Show screen
            TemplatesEditor.Visible = false;
            MainPanel.Controls.Add(TemplatesEditor);
            TemplatesEditor.Dock = DockStyle.Fill;
            TemplatesEditor.SendToBack();

            UpdateBuyLinkButtons();
        }


        /// <summary>
        /// Settings are loaded when the program starts here.
        /// </summary>
        private async void LoadSettingsAsync()
        {
            LogService.Log();


            // Marks startup as a running action; decremented after the splash screen is closed.
            RunningActions++;

            Program.SplashScreen.AddProgress(4);

            // Automode startscreen
            rbAutomaticTab.Checked = true;
            // Brought to front in this order so the automatic editor ends up on top.
            MainSplitContainer.BringToFront();
            AutomaticModeEditor.BringToFront();

            // Hide debug tab when done.
            ribbonBar.Tabs.Remove(rtDebug);

            Program.SplashScreen.AddProgress(1);

            // Translate.
            LanguageComponentList = new Dictionary<string, object>
            {
                { "rtTapeLabels", rtTapeLabels },
                { "rpConfiguration", rpConfiguration},
                { "rbNewConfig", rbNewConfig},
                { "rbOpenConfig", rbOpenConfig},
                { "rbSaveConfig", rbSaveConfig},
                { "rpView", rpView},
                { "rbAutomaticTab", rbAutomaticTab},
                { "rbAdvancedTab", rbAdvancedTab},
                { "rbRefresh", rbRefresh},
                { "rbAutoRefresh", rbAutoRefresh},
                { "rpLabels", rpLabels },
                { "rbSave", rbExport},
                { "rbPrint", rbPrint},
                { "rbTemplateBuyLink", rbTemplateBuyLink},

                { "rpLabelLayout", rpLabelLayout},
                { "rpPageLayout", rpPageLayout},
                { "rbPageLayout", rbPageLayout},
                { "rbInfoLabel", rbInfoLabel},

                { "rtColorStyles", rtColorStyles},
                { "rpColorStyles", rpColorStyles},
                { "rbColorStyleSave", rbColorStyleSave},
                { "rbColorStyleExport", rbColorStyleExport},
                { "rbColorStyleClone", rbColorStyleClone},
                { "rbColorStyleDelete", rbColorStyleDelete},
                { "rbColorStyleOpenDir", rbColorStyleOpenDir},
                { "rbColorStyleUndo", rbColorStyleUndo},
                { "rbColorStyleMetaData", rbColorStyleMetaData },

                { "rtBorderStyles", rtBorderStyles},
                { "rpBorderStyles", rpBorderStyles},
                { "rbBorderStyleSave", rbBorderStyleSave},
                { "rbBorderStyleExport", rbBorderStyleExport},
                { "rbBorderStyleClone", rbBorderStyleClone},
                { "rbBorderStyleDelete", rbBorderStyleDelete},
                { "rbBorderStyleOpenDir", rbBorderStyleOpenDir},
                { "rbBorderStyleUndo", rbBorderStyleUndo},
                { "rbBorderStyleMetaData", rbBorderStyleMetaData },

                { "rtTemplates", rtTemplates},
                { "rpTemplates", rpTemplates},
                { "rbSelectTemplate", rbSelectTemplate},
                { "rbEditTemplate", rbEditTemplate},

                { "rpTemplateSelection", rpTemplateSelection},
                { "rbTemplateSave", rbTemplateSave},
                { "rbTemplateExport", rbTemplateExport},
                { "rbTemplateClone", rbTemplateClone},
                { "rbTemplateDelete", rbTemplateDelete},
                { "rbTemplateOpenDir", rbTemplateOpenDir},
                { "rbTemplateUndo", rbTemplateUndo},
                { "rbTemplateEditorMetaData", rbTemplateMetaData},

                // Rest of components
                { "roHelp", roHelp},
                { "roAbout", roAbout},
                { "roUpdates", roUpdates},
                { "roWebsite", roWebsite},
                { "roRegistration", roRegistration},
                { "roLanguage", roLanguage},
                { "roExit", roExit},
                { "roSettings", roSettings},
                { "rbLanguageSetAutomatically", rbLanguageSetAutomatically },

                { "rpTapeManager", rpTapeManager},
                { "rbTapeManagerBetaRegistration", rbTapeManagerBetaRegistration},
                { "rbTapeManagerFacebook", rbTapeManagerFacebook},
            };

            Program.SplashScreen.AddProgress(1);

            // Load Licence
            LicensingService.CheckLicense();

            Program.SplashScreen.AddProgress(2);

            // Icon
            Icon = Images.tapelabelstudio;
            Text = Program.Name;

            BackgroundImage = null;

            Program.SplashScreen.AddProgress(1);

            // UserSettings is replaced here from AppData settings.xml; every later ReadX call in
            // this method depends on it.
            UserSettings = await XMLSettings.Settings.FromFileAsync(Path.Combine(Program.AppDataPathName, "settings.xml"));

            Program.SplashScreen.AddProgress(7);

            WriteLog("-------------------------------------------------------------------");
            WriteLog("Application started");
            WriteLog("Loading settings");

            // Languages
            LoadLanguages();

            Program.SplashScreen.AddProgress(5);

            // Event handlers.
            pagePreview.SetRenderEvent(Render);

            // Ctrl+wheel over the form zooms the current preview; the two preview handlers below
            // also scroll when Ctrl isn't held.
            MouseWheel += Form1_MouseWheel;
            pagePreview.MouseWheel += pagePreview_MouseWheel;
            TemplatesEditor.PagePreview.MouseWheel += pagePreview_MouseWheel;

            Program.SplashScreen.AddProgress(1);

            // Load templates list.
            await LoadTemplates();

            Program.SplashScreen.AddProgress(5);

            // Load available colorstyles.
            await LoadColorStyles();

            Program.SplashScreen.AddProgress(5);

            // Load available borderstyles.
            await LoadBorderStyles();

            Program.SplashScreen.AddProgress(5);

            // Recent documents.
            RefreshLastDocumentsMenu();

            Program.SplashScreen.AddProgress(5);

            // Position and size.
            Location = UserSettings.ReadPoint("Settings/MainWindow/Location", RestoreBounds.Location);
            // Saved geometry overrides the current bounds, falling back to RestoreBounds when
            // nothing was stored.
            Size = UserSettings.ReadSize("Settings/MainWindow/Size", RestoreBounds.Size);
            // Clamped to 0..2, the range of FormWindowState (Normal, Minimized, Maximized), so the
            // cast is always a defined value; default Normal.
            WindowState = (FormWindowState)UserSettings.ReadInt("Settings/MainWindow/State", 0, 0, 2);


            // Auto refresh settings.
            rbAutoRefresh.Checked = UserSettings.ReadBool("Settings", true, "AutoRefresh");

            Program.SplashScreen.AddProgress(5);

            // Commandline?
            if (!await ProcessedArguments())
            {
                // No commandline arguments..

                await NewEmptyDocument();

                // AutoLoad last document?
                if (UserSettings.ReadBool("Settings/LastDocument", false, "AutoLoad"))
                {
                    // A new empty document is created first, then the last document is loaded over
                    // it only when AutoLoad is set; the path defaults to null.
                    await LoadLabelConfigAsync(UserSettings.ReadText("Settings/LastDocument", null), true);
                }
            }


            Program.SplashScreen.AddProgress(5);

            // Set before Visible/Show so the form is allowed to appear from here on.
            _fAllowShowForm = true;

            Visible = true;
            Show();
            Refresh();

            Program.SplashScreen.AddProgress(3);

            // Kill splashscreen.
            if (Program.SplashScreen is null)
                return;

            // Closed through Invoke so Close runs on the thread that owns the splash form, then
            // disposed and cleared so later code sees null.
            Program.SplashScreen.Invoke(new Action(Program.SplashScreen.Close));
            Program.SplashScreen.Dispose();
            Program.SplashScreen = null;

            WriteLog("Application startup complete");

            RunningActions--;

            // Not awaited: the refresh runs while the update check below starts.
            RefreshAllAsync(true, 250);

            // Update check defaults to on when the setting is absent.
            if (UserSettings.ReadBool("Settings", true, "AutoCheckForUpdates"))
            {
                await CheckUpdates(false);
            }
        }

        /// <summary>
        /// Returns true only when there is exactly one argument naming an existing file whose
        /// extension is .tls in any case, e.g. "Cover.TLS"; that file is loaded. Zero, two or more
        /// arguments, a missing file or another extension return false, and the caller creates an
        /// empty document instead.
        /// </summary>
        private async Task<bool> ProcessedArguments()
        {
            // Should file be opened?
            if ((StartupArguments is null) || (StartupArguments.Length != 1))
                return false;

            var filename = StartupArguments.First();

            if (!File.Exists(filename))
                return false;

            if (Path.GetExtension(filename)?.ToLower() == ".tls")
            {
                await LoadLabelConfigAsync(filename, false);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// New empty document.
        /// </summary>
        private async Task NewEmptyDocument()
        {
            LogService.Log();

            // Calls the tab click handler directly with null event args to switch views.
            rbAutomaticTab_Click(rbAutomaticTab, null);

            // Safe only because LoadTemplates exits the application when no template loaded.
            boxTemplate.SelectedIndex = 0;

            AutomaticModeEditor.ResetAll();
            AdvancedModeEditor.ResetAll();

            await RefreshAllAsync(true, 250);

            // Empty labels file.
            CurrentLabelFile = await XMLSettings.Settings.FromFileAsync(GetLocalizedText("Language/Messages/NewDocument", "New document") + ".tls");
            CurrentLabelFile.SettingsChanged += CurrentLabelFile_SettingsChanged;
            // Invoked by hand once so the UI reflects the new file before any real change fires
            // the event.
            CurrentLabelFile_SettingsChanged(CurrentLabelFile, null);
        }

        /// <summary>
        /// Zooms only when Control alone is held; Ctrl+Shift and other combinations fail the
        /// equality test. A positive Delta (wheel away from the user) zooms in.
        /// </summary>
        public void Form1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (ModifierKeys != Keys.Control) return;

            CurrentPagePreview.ZoomPercent = GetNewZoom(CurrentPagePreview.ZoomPercent, e.Delta > 0);
            StatusBar.UpdateStatusBar();

            // Marked handled so the wheel doesn't also scroll the control under it.
            if (e is HandledMouseEventArgs handled) handled.Handled = true;
        }

        private void pagePreview_MouseWheel(object sender, MouseEventArgs e)
        {
            // Attached both to pagePreview and to the templates editor's preview, so the sender
            // decides which preview zooms or scrolls.
            if (!(sender is PdfSharp.Forms.PagePreview preview)) return;

            if (ModifierKeys == Keys.Control)
            {
                preview.ZoomPercent = GetNewZoom(preview.ZoomPercent, e.Delta > 0);
                StatusBar.UpdateStatusBar();
            }
            else
            {
                // Scrolls by half the wheel delta, clamped to the scrollbar range. One notch of
                // Delta 120 moves up 60 units; from Value 30 with Minimum 0 that clamps to 0.
                preview.vScrollBar.Value = Math.Min(preview.vScrollBar.Maximum, Math.Max(preview.vScrollBar.Minimum, preview.vScrollBar.Value - e.Delta / 2));
            }

            if (e is HandledMouseEventArgs handled) handled.Handled = true;
        }

        /// <summary>
        /// Rebuilds the automatic editor's text boxes for the newly selected template, updates the
        /// buy-link buttons, then refreshes; async void, so the refresh isn't awaited by the
        /// caller.
        /// </summary>
        public async void boxTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            AutomaticModeEditor.CreateTextBoxes(boxTemplate.SelectedSetting);
            UpdateBuyLinkButtons();

            await RefreshAllAsync(false, 250);
        }
    }
}
