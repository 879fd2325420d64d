/*
 * Main window of a tape label program. The constructor builds the mode editors, the style and
 * template editors and the tape manager, and subscribes to their change events and to the label
 * document. Those events lead to a refresh that runs through UpdateLabelParameters, which gathers
 * labels from the active mode editor into LabelDocument. Render then draws pages of that document
 * for the preview, for printing and for PDF export, but only after UpdateLabelParameters has
 * marked the parameters valid. RunningActions is a shared counter of work in progress; it drives
 * the status bar's loading indicator and blocks re-entry into UpdateLabelParameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using PrideRex.Extensions.Classes;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Quality;
using TapeLabels.Classes;
using TapeLabels.Classes.BorderStyle;
using TapeLabels.Classes.ColorStyle;
using TapeLabels.Classes.Extensions;
using TapeLabels.Classes.TLS;
using TapeLabels.Classes.TLSUI;
using TapeLabels.Services;
using TapeLabels.UserControls;
using TapeLabelStudio.Resources;
using XMLLocalization;
using XMLSettings;
using Extensions = TapeLabels.Classes.Extensions.Extensions;
using TapeLabelStudio.UIExtensions;
using PdfSharp.Forms;
using static TapeLabelStudio.UIExtensions.CodePack;
using StatusBar = TapeLabels.UserControls.StatusBar;

namespace TapeLabels.Forms
{
    public partial class MainForm : TLSSubForm
    {
        public string[] StartupArguments { get; set; }
        /// <summary>
        /// Zero-based index of the next page PrintPage draws; PrintLabels resets it to 0 before
        /// each print job and PrintPage advances it after each page.
        /// </summary>
        public int CurrentlyPrintedPage = 0;

        public XMLLanguageFile CurrentLanguage => _languages.Current;

        public Color ColorVariable => Color.FromArgb(205, 230, 247);
        public Color ColorFixed => Color.Silver;
        /// <summary>
        /// Picks the editor by the automatic tab button: when rbAutomaticTab is unchecked the
        /// advanced editor is used, otherwise the automatic one. UpdateLabelParameters takes its
        /// label list from whichever editor this returns.
        /// </summary>
        public ITLSModeEditor ModeEditor => !rbAutomaticTab.Checked ? (ITLSModeEditor)AdvancedModeEditor : AutomaticModeEditor;
        /// <summary>
        /// On the templates tab the template editor's own preview is current; every other tab
        /// shares the form's pagePreview.
        /// </summary>
        public PagePreview CurrentPagePreview => (ribbonBar.ActiveTab == rtTemplates ? TemplatesEditor.PagePreview : pagePreview);

        /// <summary>
        /// Read by WriteLog, CheckUpdates and GetSettingsForErrorReportAsync for the logging, proxy
        /// and full settings XML.
        /// </summary>
        public Settings UserSettings;
        public TLSLabelDocument LabelDocument { get; set; }= new TLSLabelDocument();
        /// <summary>
        /// One-based page number shown in the preview; Render clamps it to MaximumPages and
        /// converts it to a zero-based index.
        /// </summary>
        public int CurrentlyDisplayedPage = 1;
        /// <summary>
        /// Set by Render: 1 in the Home edition, otherwise the document's page count.
        /// </summary>
        public int MaximumPages = 1;

        /// <summary>
        /// Languages are loaded from files with the xml extension in the languages folder under the
        /// executable's path.
        /// </summary>
        private readonly XMLLanguages _languages = new XMLLanguages(Program.ExePathName + @"languages", "xml");
        private int _frunningactions = 0;
        public Settings CurrentLabelFile = new Settings();


        /// <summary>
        /// Copied from the resource strings when the form is built; DefaultInfoLabel is the info
        /// label pattern used when the document has no mask of its own.
        /// </summary>
        public string SupportedCharactersNumbers = Strings.SupportedCharactersNumbers;
        public string SupportedCharactersLetters = Strings.SupportedCharactersLetters;
        public string SupportedCharactersPattern = Strings.SupportedCharactersRegexPattern;
        public string DefaultInfoLabel = Strings.DefaultInfoLabel;
        
        /// <summary>
        /// Shared lists of styles and templates; TemplatesBindingList is handed to TemplatesEditor
        /// in the constructor, so both see the same items.
        /// </summary>
        public readonly BindingList<TLSXMLColorStyle> ColorStylesBindingList = new BindingList<TLSXMLColorStyle>();
        public readonly BindingList<TLSXMLBorderStyle> BorderStylesBindingList = new BindingList<TLSXMLBorderStyle>();
        public readonly BindingList<TLSXMLTemplate> TemplatesBindingList = new BindingList<TLSXMLTemplate>();
        
        /// <summary>
        /// Count of actions in progress; callers pair each increment with a decrement. Because
        /// UpdateLabelParameters returns early while the count is above zero, it cannot start while
        /// another counted action is running.
        /// </summary>
        public int RunningActions
        {
            get { return _frunningactions; }
            // The setter touches StatusBar, so it can only be used once the constructor has
            // created the status bar.
            set { _frunningactions = value; StatusBar.loadingBox.Visible = _frunningactions > 0; }
        }
        /// <summary>
        /// The splash screen progress added here totals 10 steps: 2, 2 and then eight steps of 1.
        /// </summary>
        public MainForm()
        {
            LogService.Log(".ctor", true);

            // Hooked up first, so that exceptions that go unhandled anywhere in the application
            // domain afterwards reach UnhandledExceptionHandler.
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionHandler;
            InitializeComponent();
            // Built in code after InitializeComponent because it needs this form and is placed
            // into pnStatusbar, which InitializeComponent creates.
            StatusBar= new StatusBar(this){Dock=DockStyle.Fill,UseTLSColors = false};
            pnStatusbar.Controls.Add(StatusBar);
            Program.SplashScreen.AddProgress(2);
            // Any property change on the label document triggers a full refresh.
            LabelDocument.PropertyChanged += LabelDocument_PropertyChanged;
            LicensingService = new LicensingService(this, _languages);
            Program.SplashScreen.AddProgress(2);
            BorderStylesEditor = new BorderStylesEditor(this);
            Program.SplashScreen.AddProgress(1);
            ColorStylesEditor = new ColorStylesEditor(this);
            Program.SplashScreen.AddProgress(1);
            TemplatesEditor = new TemplatesEditor(this, TemplatesBindingList, _languages);
            Program.SplashScreen.AddProgress(1);
            AutomaticModeEditor = new AutomaticModeEditor(this);
            Program.SplashScreen.AddProgress(1);
            AdvancedModeEditor = new AdvancedModeEditor(this);
            Program.SplashScreen.AddProgress(1);
            TapeManager = new TapeManager(this) { Visible = false,Dock=DockStyle.Fill };
            MainPanel.Controls.Add(TapeManager);
            Program.SplashScreen.AddProgress(1);

            // Both editors report to the same handler, so a change in either mode leads to a
            // refresh unless the templates tab is active.
            AutomaticModeEditor.SettingsChanged += SettingsChanged;
            AdvancedModeEditor.SettingsChanged += SettingsChanged;

            ribbonBar.Font = GetFont(8);
            ribbonBar.RibbonTabFont = ribbonBar.Font;

            // Both editors live in the left panel: the automatic editor is docked to the top and
            // the advanced editor fills the remaining space. ModeEditor decides which one supplies
            // the labels.
            MainSplitContainer.Panel1.Controls.Add(AutomaticModeEditor);
            MainSplitContainer.Panel1.Controls.Add(AdvancedModeEditor);
            AutomaticModeEditor.BringToFront();
            AutomaticModeEditor.Refresh();
            AutomaticModeEditor.Dock = DockStyle.Top;
            AdvancedModeEditor.Dock = DockStyle.Fill;
            // The preview starts at A4 until UpdateLabelParameters computes a size from the
            // selected template.
            pagePreview.PageSize = PageSizeConverter.ToSize(PageSize.A4);
            StatusBar.UpdateStatusBar();
        }
        /// <summary>
        /// Get a localized text, formatted with the given arguments.
        /// </summary>
        public string GetLocalizedText(string section, string defaulttext, params object[] args)
        {
            // With no language loaded the default text is used. Arguments are formatted here as
            // well, for example "latest version of {0}" with "X" gives "latest version of X". With
            // no arguments the text is returned unformatted, so literal braces survive.
            string computed = _languages.Current?
                                  .GetText(section, defaulttext, args) ?? defaulttext;
            if (args.Length>0 && !string.IsNullOrEmpty(computed))
            {
                computed = string.Format(computed, args);
            }
            return computed;
        }
        public string GetLocalizedToolTip(string section, string defaulttext, params object[] args)
        {
            // Same lookup and formatting as GetLocalizedText, but for tooltips.
            string computed = _languages.Current?
                                  .GetTooltip(section, defaulttext, args) ?? defaulttext;
            if (args.Length > 0 && !string.IsNullOrEmpty(computed))
            {
                computed = string.Format(computed, args);
            }
            return computed;
        }
        public DialogResult ShowLocalizedMessage(string section, string defaulttext,
            string defaulttitle,MessageBoxButtons buttons,
            MessageBoxIcon icon, params object[] textargs)
        {
            // The text and the title come from the same section; the title is read under its
            // "Title" entry and falls back to defaulttitle.
            var message = GetLocalizedText(section, defaulttext,textargs).CleanupText();
            var title = _languages.Current?.ReadString(section, defaulttitle, "Title") ?? defaulttitle;
            return MessageBox.Show(message, title, buttons, icon);    
        }

        /// <summary>
        /// Every document property change reruns the refresh with true; the handler is async void,
        /// so the event sender does not wait for it.
        /// </summary>
        private async void LabelDocument_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            await RefreshAllAsync(true);
        }

        public LicensingService LicensingService;

        /// <summary>
        /// Reset by UpdateLabelParameters before it asks the mode editor for labels.
        /// </summary>
        public bool Cancelled = false;
        
        /// <summary>
        /// True only after UpdateLabelParameters has produced at least one label and set the
        /// template and page size; while it is false, Render draws nothing.
        /// </summary>
        private bool _fLabelParametersCorrect = false;
        public bool InstallUpdateOnExit = false;
        public string UpdateFilename;
        
        /// <summary>
        /// While false, SetVisibleCore keeps the window hidden and starts loading settings instead.
        /// </summary>
        private bool _fAllowShowForm = false;
        private RibbonTab _fLastActiveTab = null;
        
        public Dictionary<string, object> LanguageComponentList;

        public BorderStylesEditor BorderStylesEditor;
        public ColorStylesEditor ColorStylesEditor;
        public TemplatesEditor TemplatesEditor;
        public AutomaticModeEditor AutomaticModeEditor;
        public AdvancedModeEditor AdvancedModeEditor;
        public TapeManager TapeManager;
        public StatusBar StatusBar;
        public bool CurrentlyLoadingSettings;

        /// <summary>
        /// Localize a container element.
        /// </summary>
        public void LocalizeContainer(ContainerControl container, 
                                IContainer formComponentCollection=null, 
                                ToolTip formToolTip=null, 
                                Dictionary<string,object> additionalComponents = null)
        {
            _languages.LoadLanguageForContainer(container, formComponentCollection, formToolTip, additionalComponents);
        }

        public string GetLocalizationIsoCode()
        {
            // Falls back to "en" when no language is loaded; the result picks the template name
            // for the {tn} placeholder.
            return _languages.Current?.Iso6391Code ?? "en";
        }

        /// <summary>
        /// Shortcuts act only on the tape labels tab. Ctrl+O, S, N, P and E start their actions
        /// without awaiting them and still pass the key to the base class; only F5 marks the key as
        /// handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (ribbonBar.ActiveTab != rtTapeLabels) return base.ProcessCmdKey(ref msg, keyData);
            if (keyData == (Keys.O | Keys.Control))
            {
                LoadLabelConfigAsync();
            }

            if (keyData == (Keys.S | Keys.Control))
            {
                SaveLabelConfigAsync();
            }

            if (keyData == (Keys.N | Keys.Control))
            {
                NewLabelConfigAsync();
            }

            if (keyData == (Keys.P | Keys.Control))
            {
                PrintLabels();
            }

            if (keyData == (Keys.E | Keys.Control))
            {
                ExportLabels();
            }

            if (keyData == (Keys.F5))
            {
                RefreshAllAsync();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Changes are ignored while the templates tab is active; otherwise the preview is
        /// refreshed with false.
        /// </summary>
        public async void SettingsChanged(object sender, EventArgs args)
        {
            if (ribbonBar.ActiveTab == rtTemplates) return;
            await RefreshAllAsync(false);
        }

        

        /// <summary>
        /// While showing is not allowed, false is passed whatever value was requested, so the
        /// window stays hidden. Settings loading is started on every such attempt.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(_fAllowShowForm ? value : _fAllowShowForm);
            if (_fAllowShowForm) return;
            LoadSettingsAsync();
        }

        /// <summary>
        /// Builds a report with the message, the exception type and the stack trace, writes it to
        /// the log when logging is on, and shows it in a modal ExceptionForm.
        /// </summary>
        public void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs args)
        {
            LogService.Log("UnhandledExceptionHandler", true);
            Exception ex = (Exception)args.ExceptionObject;
            string errorText = $"Unhandled Exception:\n\n{ex.Message}\n\n{ex.GetType()}\n\nStack Trace:\n{ex.StackTrace}";

            WriteLog(errorText);

            ExceptionForm ef = new ExceptionForm(this) { ErrorText = errorText };
            ef.ShowDialog();
        }

        public void WriteLog(string mesg)
        {
            LogService.Log("WriteLog", true);
            // Logging is off unless the "logging" value under Settings is true. Each entry is
            // appended to log.txt in the application data folder with a local timestamp.
            if (!UserSettings.ReadBool("Settings", false, "logging"))
                return;

            using (StreamWriter w = File.AppendText(Program.AppDataPathName + "log.txt"))
            {
                w.WriteLine($"{DateTime.Now}: {mesg}");
            }
        }
        /// <summary>
        /// Get a dictionary containing all settings and the current context for error reporting.
        /// </summary>
        public async Task<Dictionary<string, string>> GetSettingsForErrorReportAsync()
        {
            // Settings are saved first so that the settings XML reflects the current state. The
            // template entry is added only when one is selected, and then each mode editor's
            // entries are appended.
            var res = new Dictionary<string, string>();
            await SaveSettings();
            res.Add("AutomaticMode", rbAutomaticTab.Checked.ToString());
            res.Add("Settings", UserSettings.XMLString);
            TLSXMLTemplate selected = boxTemplate.SelectedSetting;
            if (selected != null)
            {
                res.Add("Template",selected.XMLString);
            }
            res.AddRange(AutomaticModeEditor.GetSettingsForErrorReport());
            res.AddRange(AdvancedModeEditor.GetSettingsForErrorReport());
            return res;
        }

        /// <summary>
        /// Fetches update information from a URL built from the update name and current version,
        /// and compares semantic versions. A missing "versionavailable" falls back to the current
        /// version, so no update is reported. For example, 1.2.0 compared with 1.3.0 gives less
        /// than zero, so the update form opens. Any fetch or parse failure goes to the catch block,
        /// which offers the proxy settings.
        /// </summary>
        public async Task CheckUpdates(bool shownoupdatesmessage=true)
        {
            LogService.Log("CheckUpdates", true);

            Uri url = new Uri(string.Format(Program.UpdateUrl, Program.UpdateName, Program.RawVersion));
            try
            {
                Settings updateInfo;
                // With automatic proxy settings no proxy is passed; otherwise the server and port
                // from the settings are used, with port 0 when none is set.
                if (UserSettings.ReadBool("Settings/Proxy", true, "Auto"))
                {
                    updateInfo = await Settings.FromUrlAsync(url, null);
                }
                else
                {
                    updateInfo = await Settings.FromUrlAsync(url, UserSettings.ReadString("Settings/Proxy", null, "Server"),
                        UserSettings.ReadInt("Settings/Proxy", 0, "Port"), null, null);
                }

                SemanticVersion thisVersion = SemanticVersion.Parse(Program.RawVersion);
                SemanticVersion newVersion = SemanticVersion.Parse(updateInfo.ReadString(Program.UpdateName, Program.RawVersion,"versionavailable"));

                if (thisVersion.CompareTo(newVersion) < 0)
                {
                    // The download URL defaults to empty, and the item's text is shown in the
                    // form's browser.
                    String url_string = updateInfo.ReadString(Program.UpdateName, string.Empty, "downloadurl");
                    UpdateAvailableForm updateForm = new UpdateAvailableForm(this)
                    {
                        DownloadUrl = url_string,
                        webBrowser1 = {DocumentText = updateInfo.ReadText(Program.UpdateName, "")}
                    };
                    updateForm.ShowDialog();
                }
                else
                {
                    // Callers doing a silent check pass false, so nothing is shown when the
                    // version is current.
                    if(shownoupdatesmessage)
                      ShowLocalizedMessage("Language/Messages/NoUpdatesAvailable", "You are using the latest available version of {0}.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, Program.Name);
                }

            }
            catch (Exception ex)
            {
                this.WriteLog("Could not fetch update information from server: " + ex.Message);
                if (ShowLocalizedMessage("Language/Messages/CheckProxySettings", "Could not fetch information from server. You may need to configure a proxy server or the service may not be available at the moment. Do you want to check your proxy settings?", "Your attention is required", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // The settings form is created on first need and reused after that.
                    if (Program.Settingsform == null) Program.Settingsform = new SettingsForm(this);
                    Program.Settingsform.ShowDialog(0);
                }
            }
        }
        /// <summary>
        /// Rebuilds the document's labels from the active mode editor. When the editor returns null
        /// or nothing, the document is left unchanged and the parameters stay invalid, so Render
        /// skips drawing. The taskbar progress is set to 0 at the start and to -1 at the end.
        /// </summary>
        public void UpdateLabelParameters()
        {
            LogService.Log("UpdateLabelParameters", true);
            if (RunningActions > 0) return;
            RunningActions++;
            CodePack.SetTaskbarProgress(this, 0);
            ApplyChangesToCurrentLabelFileAsync();

            _fLabelParametersCorrect = false;
            // Falls back to the first template when none is selected, so the document always gets
            // a template.
            if (boxTemplate.SelectedItem == null)
            {
                boxTemplate.SelectedItem = boxTemplate.Items[0];
            }
            StatusBar.CanCancel = true;
            Cancelled = false;
            var labels = new List<TLSLabelBase>();
            var taperange = ModeEditor.GetTapeLabelList();
            if (taperange != null && taperange.Any())
            {
                labels.AddRange(taperange);
            }
            Cancelled = false;
            StatusBar.CanCancel = false;
            if (labels.Any())
            {
                LabelDocument.Labels = labels;
                // The info label text is computed before the info label is inserted, so {lc}
                // counts only tape labels: ten tapes give "10". The info label then goes to
                // position 0 and copies the first tape label's border, color and advanced options.
                if (LabelDocument.InfoLabelActive)
                {
                    var infoLabel = new TLSInfoLabel();
                    var pattern = LabelDocument.InfoLabelMask ?? DefaultInfoLabel;
                    infoLabel.Text = GetInfoLabelText(pattern);
                    infoLabel.BorderStyle = labels[0].BorderStyle;
                    infoLabel.ColorStyle = labels[0].ColorStyle;
                    infoLabel.AdvancedOptions= labels[0].AdvancedOptions;
                    LabelDocument.Labels.Insert(0, infoLabel);
                }
                LabelDocument.Template = boxTemplate.SelectedSetting;
                // The page size depends on the template, the label count including any info label,
                // and the start position. The preview is only reassigned when that size changes.
                XSize newsize = LabelDocument.Template.GetPageSize(LabelDocument.Labels.Count, LabelDocument.StartPosition);
                if (pagePreview.PageSize != newsize)
                {
                    pagePreview.PageSize = newsize;
                }
                _fLabelParametersCorrect = true;
            }
            
            CodePack.SetTaskbarProgress(this, -1);
            StatusBar.UpdateStatusLabel(string.Empty);
            RunningActions--;
        }

        /// <summary>
        /// The Home edition is forced into automatic mode and the tape labels tab; other editions
        /// are left as they are.
        /// </summary>
        public void SetLicensedEdition(Edition edition)
        {
            LogService.Log("SetLicensedEdition", true);
            if (edition == Edition.Home)
            {
                rbAutomaticTab_Click(rbAutomaticTab, null);
                ribbonBar.ActiveTab = rtTapeLabels;
            }
        }

        public void Render(XGraphics targetgfx)
        {
            LogService.Log("Render", true);
            // -1 tells the other overload to draw the currently displayed page.
            Render(targetgfx, -1);
        }

        public void Render(XGraphics targetgfx, int page)
        {
            LogService.Log("Render", true);
            RunningActions++;
            // The counter is decremented before the early return, so it stays balanced.
            if (!_fLabelParametersCorrect)
            {
                RunningActions--;
                return;
            }
            // Example: a 3-page document with CurrentlyDisplayedPage 5 is clamped to 3 and drawn
            // as index 2. In the Home edition only the first page is ever drawn.
            MaximumPages =  Program.MaxEdition==Edition.Home ? 1 : LabelDocument.Pages;
            CurrentlyDisplayedPage = Math.Min(CurrentlyDisplayedPage, MaximumPages);
            if (page==-1)
                page = CurrentlyDisplayedPage-1; // Convert from 1-based indexing to 0-based

            LabelDocument.PrintDebugInfo = false;
            LabelDocument.RenderPage(Math.Min(LabelDocument.Pages, page), targetgfx);
            StatusBar.UpdateStatusBar();

            // Export and print are enabled once a page has been drawn.
            rbExport.Enabled = true;
            rbPrint.Enabled = true;
            RunningActions--;
        }


        public async void PrintLabels()
        {
            // Returns quietly when CanSaveOrPrint refuses. Otherwise it refreshes first so that
            // the document matches the current settings before printing.
            if (!CanSaveOrPrint())
            {
                return;
            }
            LogService.Log("PrintLabels", true);
            await RefreshAllAsync();
            try
            {
                CurrentlyPrintedPage = 0;
                PrintDocument pd = new PrintDocument();
                pd.PrintPage += PrintPage;
                printDialog1.Document = pd;
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Zero margins with the origin at the margins make drawing coordinates start
                    // at the page corner.
                    pd.OriginAtMargins = true;
                    pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                    pd.Print();
                }
            }
            catch (Exception ex)
            {
                // Any failure while setting up or printing is shown as a localized warning with
                // the exception message.
                ShowLocalizedMessage("Language/Messages/PrintError",
                    "An error occured while trying to print the document: {0}", "Your attention is required", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, ex.Message);
            }
        }
        public void ExportLabels()
        {
            if (!CanSaveOrPrint())
            {
                return;
            }
            // The file type description is localized, and the filter only shows .pdf files.
            saveFileDialog1.Filter = GetLocalizedText("Filetypes/Pdf", "PDF Files")+"|*.pdf";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                SavePdf(saveFileDialog1.FileName, false);
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            LogService.Log("PrintPage", true);
            Graphics graph = ev.Graphics;
            // Points are used so that the page units match the XGraphics page size built from the
            // template.
            graph.PageUnit = GraphicsUnit.Point;
            XSize pagesize = LabelDocument.Template.GetPageSize(LabelDocument.Labels.Count, LabelDocument.StartPosition);
            XGraphics pagegfx = XGraphics.FromGraphics(graph, pagesize);

            Render(pagegfx, CurrentlyPrintedPage);
            CurrentlyPrintedPage++;
            // Example: a 3-page document draws indices 0, 1 and 2; after the third page, 3 < 3 is
            // false and printing stops. The Home edition stops after one page.
            ev.HasMorePages = CurrentlyPrintedPage < (Program.MaxEdition==Edition.Home ? 1 : LabelDocument.Pages);
        }

        /// <summary>
        /// Placeholders are matched ignoring case. The first label is element 0 when it is a
        /// barcode label and element 1 otherwise, which skips an info label at the front. Offsets
        /// get one decimal and "mm", so 2.5 becomes "2.5mm", using the current culture's decimal
        /// separator.
        /// </summary>
        public string GetInfoLabelText(string pattern)
        {
            LogService.Log("GetInfoLabelText", true);
            List<TLSLabelBase> labellist = LabelDocument.Labels;
            TLSBarcodeLabel firstlabel = (TLSBarcodeLabel)(labellist[0] as TLSBarcodeLabel ?? labellist[1]);
            // Replace {lc} = label count 
            pattern = pattern.Replace("{lc}", labellist.Count.ToString(), StringComparison.OrdinalIgnoreCase);
            // Replace {fl} = first label 
            pattern = pattern.Replace("{fl}", firstlabel.Label, StringComparison.OrdinalIgnoreCase);
            // Replace {ll} = last label 
            pattern = pattern.Replace("{ll}", ((TLSBarcodeLabel)labellist[labellist.Count - 1]).Label, StringComparison.OrdinalIgnoreCase);
            // Replace {ol} = x offset
            pattern = pattern.Replace("{ol}", LabelDocument.UserConfiguredOffsetX.ToString("N1") + "mm", StringComparison.OrdinalIgnoreCase);
            // Replace {ot} = y offset 
            pattern = pattern.Replace("{ot}", LabelDocument.UserConfiguredOffsetY.ToString("N1") + "mm", StringComparison.OrdinalIgnoreCase);
            // Replace {tn} = template name
            pattern = pattern.Replace("{tn}", (boxTemplate.SelectedItem as TLSXMLTemplate).GetName(GetLocalizationIsoCode()), StringComparison.OrdinalIgnoreCase);
            // Replace {n} = newline
            pattern = pattern.Replace("{n}", Environment.NewLine, StringComparison.OrdinalIgnoreCase);
            // Replace {dt:} = date & time format string, see http://msdn.microsoft.com/en-us/library/0c899ak8.aspx  
            Regex dtpattern = new Regex(@"({dt:.*})", RegexOptions.IgnoreCase);
            // Each {dt:format} match becomes a .NET composite format, so "{dt:yyyy}" turns into
            // "{0:yyyy}" and is filled with the current time. Plain {dt} is handled afterwards as
            // the short date and time.
            Match dts = dtpattern.Match(pattern);
            while (dts.Success)
            {
                pattern = pattern.Replace(dts.Groups[0].Value, String.Format(dts.Groups[0].Value.Replace("dt", "0", StringComparison.OrdinalIgnoreCase), DateTime.Now));

                dts = dts.NextMatch();
            }
            // Replace {dt} = Date and Time in short format
            pattern = pattern.Replace("{dt}", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString(), StringComparison.OrdinalIgnoreCase);
            // The returned text may contain line breaks from {n}.
            return pattern;
        }

        /// <summary>
        /// Controls assigned by InitializeComponent; the public ones can be reached by any code
        /// holding this form, such as the editors given it in the constructor.
        /// </summary>
        private IContainer components;
        public ToolTip toolTip1;
        private Panel pnStatusbar;
        private PrintDialog printDialog1;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
        public Ribbon ribbonBar;
        public RibbonTab rtTapeLabels;
        private RibbonPanel rpLabels;
        public RibbonButton rbExport;
        public RibbonButton rbPrint;
        private RibbonPanel rpView;
        private RibbonPanel rpLabelLayout;
        private RibbonPanel rpPageLayout;
        public RibbonButton rbAutomaticTab;
        public RibbonButton rbAdvancedTab;
        private RibbonPanel rpConfiguration;
        private RibbonButton rbOpenConfig;
        private RibbonButton rbSaveConfig;
        private System.Windows.Forms.Timer LicenseCheckTimer;
        public RibbonTab rtColorStyles;
        private RibbonPanel rpColorStyles;
        public RibbonButton rbColorStyleSave;
        private RibbonButton rbColorStyleExport;
        private RibbonButton rbColorStyleClone;
        private RibbonButton rbColorStyleOpenDir;
        public RibbonButton rbColorStyleUndo;
        public RibbonTab rtBorderStyles;
        private RibbonPanel rpBorderStyles;
        public RibbonButton rbBorderStyleSave;
        public RibbonButton rbBorderStyleExport;
        public RibbonButton rbBorderStyleOpenDir;
        public RibbonButton rbBorderStyleClone;
        public RibbonButton rbBorderStyleUndo;
        private RibbonOrbMenuItem roHelp;
        private RibbonOrbMenuItem roAbout;
        private RibbonOrbOptionButton roExit;
        private RibbonOrbMenuItem roWebsite;
        private RibbonOrbMenuItem roUpdates;
        private RibbonOrbMenuItem roRegistration;
        private RibbonButton roLanguage;
        private RibbonButton rbLanguageSetAutomatically;
        private RibbonSeparator ribbonSeparator4;
        private RibbonButton rbRefresh;
        public RibbonButton rbAutoRefresh;
        private RibbonHost ribbonHost1;
        /// <summary>
        /// The selected template is used by UpdateLabelParameters, by the {tn} placeholder and by
        /// the error report.
        /// </summary>
        public TLSTemplateComboBox boxTemplate;
        private RibbonOrbMenuItem roSettings;
        public RibbonTab rtTemplates;
        private RibbonPanel rpTemplates;
        public RibbonButton rbTemplateSave;
        private RibbonButton rbTemplateExport;
        private RibbonButton rbTemplateClone;
        private RibbonButton rbTemplateOpenDir;
        public RibbonButton rbTemplateUndo;
        private RibbonPanel rpTemplateSelection;
        public RibbonButton rbSelectTemplate;
        public RibbonButton rbEditTemplate;
        private System.Windows.Forms.Timer screenshotTimer;
        public RibbonButton rbColorStyleDelete;
        public RibbonButton rbBorderStyleDelete;
        public RibbonButton rbTemplateDelete;
        private RibbonButton rbNewConfig;
        private RibbonButton ribbonButton1;
        private SplitContainer MainSplitContainer;
        /// <summary>
        /// The constructor sets its page size to A4, and UpdateLabelParameters changes it whenever
        /// the template's page size differs.
        /// </summary>
        public PagePreview pagePreview;
        private TableLayoutPanel MainFormLayoutPanel;
        private Panel MainPanel;
        private RibbonSeparator ribbonSeparator3;
        private RibbonButton rbColorStyleMetaData;
        private RibbonSeparator ribbonSeparator5;
        private RibbonButton rbBorderStyleMetaData;
        private RibbonSeparator ribbonSeparator1;
        private RibbonButton rbTemplateMetaData;
        private RibbonButton rbTemplateBuyLink;
        private RibbonTab rtTapeManager;
        private RibbonPanel rpTapeManager;
        private RibbonButton rbTapeManagerFacebook;
        private RibbonButton rbTapeManagerBetaRegistration;
        private RibbonTab rtDebug;
        private RibbonPanel rpDebug;
        private RibbonButton rbTestErrorReport;
        private RibbonButton rbPageLayout;
        private RibbonButton rbInfoLabel;
    }
}
