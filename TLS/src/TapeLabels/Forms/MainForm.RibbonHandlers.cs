/*
 * Handles the main window's ribbon buttons. The color-style and border-style buttons each share
 * one handler that picks its action from the sender, works on the style selected in the matching
 * editor list, and then repaints the lists. Template buttons hand the work to the templates
 * editor, disabling the button during the call and then restoring its previous state. Recently
 * opened documents are kept in user settings under Settings/LastDocuments, one section per
 * document Guid holding the file name and access ticks. AddLastDocument writes an entry and
 * rebuilds the Open drop-down, and that rebuild also drops entries whose file is gone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Forms;
using PdfSharp.Pdf;
using TapeLabelStudio.Resources;
using TapeLabels.Classes;
using TapeLabels.Classes.BorderStyle;
using TapeLabels.Classes.ColorStyle;
using TapeLabels.Classes.Extensions;
using TapeLabels.Classes.TLS;
using TapeLabels.Classes.TLSUI;
using TapeLabels.Services;
using TapeLabels.UserControls;
using XMLSettings;
namespace TapeLabels.Forms
{
	public partial class MainForm : TLSSubForm
	{
		/// <summary>
		/// One handler serves every color-style button, and the sender decides the action. Without
		/// a selected color style nothing happens. Branches that finish fall through to the three
		/// list repaints at the end, but the license and read-only early returns skip them.
		/// </summary>
		private async void rbColorStyleAnyButton_Click(object sender, EventArgs e)
		{
			if (!(this.ColorStylesEditor.lbColorStyles.SelectedItem is TLSXMLColorStyle))
			{
				return;
			}
			// The style is fetched from the binding list by the list box's selected index, so both
			// must keep the same order.
			TLSXMLColorStyle style = this.ColorStylesBindingList[this.ColorStylesEditor.lbColorStyles.SelectedIndex];
			if (sender == this.rbColorStyleUndo)
			{
				style.Undo();
				// Calling the selection handler directly reloads the editor controls from the
				// reverted values.
				this.ColorStylesEditor.lbColorStyles_SelectedIndexChanged(this.ColorStylesEditor.lbColorStyles, EventArgs.Empty);
			}
			else if (sender == this.rbColorStyleOpenDir)
			{
				style.OpenContainingFolderInExplorer();
			}
			else if (sender == this.rbColorStyleSave)
			{
				// Save and export need at least a Pro license. Otherwise the click ends here, and
				// the final repaints are skipped too.
				if (!this.LicensingService.IsMinProLicensed())
				{
					return;
				}
				try
				{
					// A save failure is caught, logged with the editor name and shown with the
					// exception text, so it does not leave the async void handler.
					await style.SaveAsync(false, false, null);
				}
				catch (Exception ex)
				{
					this.WriteLog("ColorStylesEditor: Could not save file: " + ex.Message);
					this.ShowLocalizedMessage(Language.Language_Messages_FileSaveError_Path, Language.Language_Messages_FileSaveError_DefaultText, Language.Language_Messages_FileSaveError_DefaultTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, new object[]
					{
						ex.Message
					});
				}
			}
			else if (sender == this.rbColorStyleExport)
			{
				if (!this.LicensingService.IsMinProLicensed())
				{
					return;
				}
				this.saveFileDialog1.Filter = this.GetLocalizedText("Filetypes/Colorstyle", "Color Style Files", Array.Empty<object>()) + "|*.colorstyle";
				// The suggested export name is the style's name in the UI language plus the
				// extension, passed through CleanFileName.
				this.saveFileDialog1.FileName = CommonFunctions.CleanFileName(style.GetName(this.GetLocalizationIsoCode()) + ".colorstyle");
				if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					await style.SaveAsAsync(this.saveFileDialog1.FileName, false);
				}
			}
			else if (sender == this.rbColorStyleClone)
			{
				// Clones are written to the styles folder under the app data path. The folder is
				// created first if it is missing.
				Directory.CreateDirectory(Program.AppDataPathName + "styles");
				int copyNumber = 0;
				string newfile;
				// This picks the first free name, trying "Copy of x", then "Copy 2 of x", "Copy 3
				// of x" and so on. For example, if "Copy of a.colorstyle" already exists,
				// copyNumber reaches 2 and the file becomes "Copy 2 of a.colorstyle".
				do
				{
					copyNumber++;
					newfile = Program.AppDataPathName + "styles\\Copy " + ((copyNumber > 1) ? (copyNumber.ToString() + " ") : "") + "of " + Path.GetFileName(style.Filename);
				}
				while (File.Exists(newfile));
				TLSXMLColorStyle clone = TLSXMLColorStyle.Clone(newfile, style);
				// The display name in the UI language gets the same "Copy n of" prefix as the file,
				// so the clone is told apart in the list.
				clone.SetName(this.GetLocalizationIsoCode(), "Copy " + ((copyNumber > 1) ? (copyNumber.ToString() + " ") : "") + "of " + style.GetName(this.GetLocalizationIsoCode()));
				// The clone gets the same settings-changed handler as loaded styles, so its edits
				// are tracked the same way.
				clone.SettingsChanged += this.ColorStyle_SettingsChanged;
				this.ColorStylesBindingList.Add(clone);
				// Mono's list drops its selection when the list changes; the cloned style is
				// selected again.
				this.ColorStylesEditor.lbColorStyles.SelectedSetting = style;
			}
			else if (sender == this.rbColorStyleDelete)
			{
				// A read-only style cannot be deleted, and the click ends without repainting.
				if (style.ReadOnly)
				{
					return;
				}
				string styleName = style.GetNameOrFileName(this.GetLocalizationIsoCode());
				if (this.ShowLocalizedMessage(Language.Language_Messages_DeleteFile_Path, Language.Language_Messages_DeleteFile_DefaultText, Language.Language_Messages_DeleteFile_DefaultTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, new object[]
				{
					styleName
				}) == DialogResult.Yes)
				{
					// The file is deleted only when it exists, so a style without a file on disk
					// is still taken out of the list.
					if (File.Exists(style.Filename))
					{
						FileSystem.DeleteFile(style.Filename);
					}
					this.ColorStylesBindingList.Remove(style);
					// Mono's list drops its selection here, so the first style is selected; the
					// editor is refreshed because the selection moves after removal.
					this.ColorStylesEditor.lbColorStyles.SelectedIndex = Math.Min(0, this.ColorStylesBindingList.Count - 1);
					this.ColorStylesEditor.lbColorStyles_SelectedIndexChanged(this.ColorStylesEditor.lbColorStyles, EventArgs.Empty);
				}
			}
			else if (sender == this.rbColorStyleMetaData)
			{
				// The metadata dialog is modal and edits the selected style object directly.
				new MetaDataEditorForm<TLSXMLColorStyle>(this)
				{
					Settings = style
				}.ShowDialog();
			}
			// The content and position lists are repainted along with the style list, so they show
			// the changed style after any action.
			this.ColorStylesEditor.lbColorStylesContent.Refresh();
			this.ColorStylesEditor.lbColorStylesPositions.Refresh();
			this.ColorStylesEditor.lbColorStyles.Refresh();
		}

		/// <summary>
		/// This follows the color-style handler, but the guard tests SelectedSetting for null, and
		/// only the style list is repainted at the end.
		/// </summary>
		private async void rbBorderStyleAnyButton_Click(object sender, EventArgs e)
		{
			if (this.BorderStylesEditor.lbBorderStyles.SelectedSetting == null)
			{
				return;
			}
			TLSXMLBorderStyle style = this.BorderStylesBindingList[this.BorderStylesEditor.lbBorderStyles.SelectedIndex];
			if (sender == this.rbBorderStyleSave)
			{
				if (!this.LicensingService.IsMinProLicensed())
				{
					return;
				}
				try
				{
					await style.SaveAsync(false, false, null);
				}
				catch (Exception ex)
				{
					this.WriteLog("BorderStylesEditor: Could not save file: " + ex.Message);
					this.ShowLocalizedMessage(Language.Language_Messages_FileSaveError_Path, Language.Language_Messages_FileSaveError_DefaultText, Language.Language_Messages_FileSaveError_DefaultTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, new object[]
					{
						ex.Message
					});
				}
			}
			else if (sender == this.rbBorderStyleExport)
			{
				if (!this.LicensingService.IsMinProLicensed())
				{
					return;
				}
				this.saveFileDialog1.Filter = this.GetLocalizedText("Filetypes/Borderstyle", "Border Style Files", Array.Empty<object>()) + "|*.borderstyle";
				// Unlike the color-style export, the suggested name uses the "en" name and falls
				// back to the file name.
				this.saveFileDialog1.FileName = CommonFunctions.CleanFileName(style.GetNameOrFileName("en") + ".borderstyle");
				if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					await style.SaveAsAsync(this.saveFileDialog1.FileName, false);
				}
			}
			else if (sender == this.rbBorderStyleClone)
			{
				Directory.CreateDirectory(Program.AppDataPathName + "styles");
				int copyNumber = 0;
				string newfile;
				do
				{
					copyNumber++;
					// File and display names follow the same "Copy n of" pattern as the
					// color-style clone, so the search stops at the first unused file.
					newfile = Program.AppDataPathName + "styles\\Copy " + ((copyNumber > 1) ? (copyNumber.ToString() + " ") : "") + "of " + Path.GetFileName(style.Filename);
				}
				while (File.Exists(newfile));
				TLSXMLBorderStyle clone = TLSXMLBorderStyle.Clone(newfile, style);
				clone.SettingsChanged += this.BorderStyle_SettingsChanged;
				clone.SetName(this.GetLocalizationIsoCode(), "Copy " + ((copyNumber > 1) ? (copyNumber.ToString() + " ") : "") + "of " + style.GetName(this.GetLocalizationIsoCode()));
				this.BorderStylesBindingList.Add(clone);
				this.BorderStylesEditor.lbBorderStyles.SelectedSetting = style;
			}
			else if (sender == this.rbBorderStyleOpenDir)
			{
				style.OpenContainingFolderInExplorer();
			}
			else if (sender == this.rbBorderStyleUndo)
			{
				style.Undo();
				this.BorderStylesEditor.lbBorderStyles_SelectedIndexChanged(this.BorderStylesEditor.lbBorderStyles, EventArgs.Empty);
			}
			else if (sender == this.rbBorderStyleDelete)
			{
				if (style.ReadOnly)
				{
					return;
				}
				string styleName = style.GetNameOrFileName(this.GetLocalizationIsoCode());
				if (this.ShowLocalizedMessage(Language.Language_Messages_DeleteFile_Path, Language.Language_Messages_DeleteFile_DefaultText, Language.Language_Messages_DeleteFile_DefaultTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, new object[]
				{
					styleName
				}) == DialogResult.Yes)
				{
					if (File.Exists(style.Filename))
					{
						FileSystem.DeleteFile(style.Filename);
					}
					this.BorderStylesBindingList.Remove(style);
					// As with color styles, this selects index 0 while styles remain and -1 when
					// the list is empty, then reloads the editor.
					this.BorderStylesEditor.lbBorderStyles.SelectedIndex = Math.Min(0, this.BorderStylesBindingList.Count - 1);
					this.BorderStylesEditor.lbBorderStyles_SelectedIndexChanged(this.BorderStylesEditor.lbBorderStyles, EventArgs.Empty);
				}
			}
			else if (sender == this.rbBorderStyleMetaData)
			{
				new MetaDataEditorForm<TLSXMLBorderStyle>(this)
				{
					Settings = style
				}.ShowDialog();
			}
			this.BorderStylesEditor.lbBorderStyles.Refresh();
		}

		private void roHelp_Click(object sender, EventArgs e)
		{
			Process.Start(Program.DocumentationWebsite);
		}

		private void roAbout_Click(object sender, EventArgs e)
		{
			new AboutForm(this).ShowDialog();
		}

		private void roExit_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		private void roWebsite_Click(object sender, EventArgs e)
		{
			Process.Start(Program.Website);
		}

		private async void roUpdates_Click(object sender, EventArgs e)
		{
			await this.CheckUpdates(true);
		}

		private void roRegistration_Click(object sender, EventArgs e)
		{
			// The settings form is created once and kept in Program.Settingsform, so later clicks
			// reuse the same instance. This button passes 1 to ShowDialog, while the settings
			// button passes 0.
			if (Program.Settingsform == null)
			{
				Program.Settingsform = new SettingsForm(this);
			}
			Program.Settingsform.ShowDialog(1);
		}

		private void roAbout_MouseDown(object sender, MouseEventArgs e)
		{
			// Holding Ctrl while pressing About also runs the registration handler, which opens
			// settings with argument 1.
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				this.roRegistration_Click(sender, e);
			}
		}

		/// <summary>
		/// The method first waits waitms milliseconds, then re-enables the license timer and
		/// repaints the mode editor. Label parameters and the preview are recomputed only when
		/// auto-refresh is checked or force is true, and the mode editor is then repainted again to
		/// match.
		/// </summary>
		public async Task RefreshAllAsync(bool force = true, int waitms = 250)
		{
			LogService.Log("RefreshAllAsync", true);
			await Task.Delay(waitms);
			this.LicenseCheckTimer.Enabled = true;
			this.ModeEditor.Refresh();
			if (this.rbAutoRefresh.Checked || force)
			{
				this.UpdateLabelParameters();
				this.pagePreview.Refresh();
				this.ModeEditor.Refresh();
			}
		}

		private async void rbRefresh_Click(object sender, EventArgs e)
		{
			await this.RefreshAllAsync(true, 250);
		}

		/// <summary>
		/// Each template entry is drawn into an off-screen bitmap the size of the item, then copied
		/// to the list in one DrawImage call. Selected entries get a horizontal gradient from
		/// ColorVariable to white, and others a plain white fill.
		/// </summary>
		private void boxTemplate_DrawItem(object sender, DrawItemEventArgs e)
		{
			using Bitmap bitmap = new Bitmap(e.Bounds.Width, e.Bounds.Height);
			using Graphics graphics = Graphics.FromImage(bitmap);
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				LinearGradientBrush linearGradientBrush = new LinearGradientBrush(new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height), this.ColorVariable, Color.White, 0f);
				graphics.FillRectangle(linearGradientBrush, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
			}
			else
			{
				graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
			}
			// An index outside the binding list returns before the bitmap is copied to the screen,
			// so nothing is drawn for that entry.
			if (e.Index <= -1 || e.Index >= this.TemplatesBindingList.Count)
			{
				return;
			}
			TLSXMLTemplate template = this.TemplatesBindingList[e.Index];
			string pageSizeStringFormatted = template.PageSizeStringFormatted;
			// Width and height use the invariant culture, so decimals always show a period
			// whatever the user's locale.
			string labelWidthText = template.LabelWidth.ToString(CultureInfo.InvariantCulture);
			string labelHeightText = template.LabelHeight.ToString(CultureInfo.InvariantCulture);
			string labelsPerPageText;
			// Continuous paper has no fixed count, so a localized "Unlimited" is shown instead.
			if (!template.ContinousPaper)
			{
				labelsPerPageText = template.LabelsPerPage.ToString();
			}
			else
			{
				labelsPerPageText = this.GetLocalizedText("Language/Messages/CommonTexts/Unlimited", "Unlimited", Array.Empty<object>());
			}
			string supportedLabels = template.GetSupportedLabels(this.GetLocalizationIsoCode());
			string paperKey = template.ContinousPaper ? "ContinuousPaper" : "StandardPaper";
			// The paper kind picks which localized text is used. The five values go in as format
			// arguments in this order, and the result may span several lines.
			string localizedText = this.GetLocalizedText("Language/Messages/TemplateBox/" + paperKey, "", new object[]
			{
				supportedLabels,
				labelsPerPageText,
				labelWidthText,
				labelHeightText,
				pageSizeStringFormatted
			});
			SolidBrush textBrush = new SolidBrush(Color.FromArgb(80, 80, 80));
			int left = 2;
			graphics.DrawString(template.GetName(this.GetLocalizationIsoCode()), new Font(this.Font, FontStyle.Bold), Brushes.Black, new Point(left, 0), StringFormat.GenericDefault);
			// The bold name sits at the top. Each detail line goes 18 pixels lower, indented 3
			// more pixels, and empty entries are dropped so they leave no gaps.
			int top = 18;
			foreach (string line in localizedText.Split(new string[]
			{
				Environment.NewLine
			}, StringSplitOptions.RemoveEmptyEntries))
			{
				graphics.DrawString(line, this.Font, textBrush, new Point(left + 3, top), StringFormat.GenericDefault);
				top += 18;
			}
			e.Graphics.DrawImage(bitmap, e.Bounds.Left, e.Bounds.Top);
		}

		private void roSettings_Click(object sender, EventArgs e)
		{
			if (Program.Settingsform == null)
			{
				Program.Settingsform = new SettingsForm(this);
			}
			Program.Settingsform.ShowDialog(0);
		}

		public void rbSelectTemplate_Click(object sender, EventArgs e)
		{
			RibbonButton ribbonButton = sender as RibbonButton;
			if (ribbonButton == null)
			{
				return;
			}
			// The Select Template button shows the list and hides the table panel, and any other
			// ribbon-button sender does the reverse. The selection handler then refreshes the
			// editor for the new view.
			this.TemplatesEditor.TemplatesListVisible = (sender == this.rbSelectTemplate);
			this.TemplatesEditor.TemplatesTableLayoutPanel.Visible = !this.TemplatesEditor.TemplatesListVisible;
			ribbonButton.Checked = true;
			this.TemplatesEditor.lbTemplates_SelectedIndexChanged(sender, e);
		}

		private void screenshotTimer_Tick(object sender, EventArgs e)
		{
			// The timer fires once, because its first tick disables it and does nothing else.
			this.screenshotTimer.Enabled = false;
		}

		private void roSettings_MouseDown(object sender, MouseEventArgs e)
		{
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				// Holding Ctrl while pressing Settings starts the screenshot timer.
				this.screenshotTimer.Enabled = true;
			}
		}

		private void rbNewConfig_Click(object sender, EventArgs e)
		{
			this.NewLabelConfigAsync();
		}

		private void MainSplitContainer_Paint(object sender, PaintEventArgs e)
		{
			SplitContainer splitContainer = sender as SplitContainer;
			if (splitContainer == null)
			{
				return;
			}
			// The splitter is filled in a fixed dark blue, with its height reduced by 2 pixels.
			Rectangle splitterRectangle = splitContainer.SplitterRectangle;
			splitterRectangle.Height -= 2;
			e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(25, 70, 140)), splitterRectangle);
		}

		private void MainSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Docking is set to Fill again after each splitter move, so both mode editors fill the
			// resized panel.
			this.AutomaticModeEditor.Dock = DockStyle.Fill;
			this.AdvancedModeEditor.Dock = DockStyle.Fill;
		}

		private void AddLastDocument(XMLSettings.Settings settings)
		{
			LogService.Log("AddLastDocument", true);
			// An existing section for the same Guid is removed first, so the document gets a fresh
			// entry. The stored access ticks later order the menu.
			if (this.UserSettings.ReadSections("Settings/LastDocuments").Contains(settings.Guid.ToString()))
			{
				this.UserSettings.RemoveSection(string.Format("Settings/LastDocuments/doc_{0}", settings.Guid));
			}
			this.UserSettings.WriteString(string.Format("Settings/LastDocuments/doc_{0}/Filename", settings.Guid), settings.Filename, null);
			this.UserSettings.WriteLong(string.Format("Settings/LastDocuments/doc_{0}/Accessed", settings.Guid), DateTime.Now.Ticks, null);
			this.RefreshLastDocumentsMenu();
		}

		private void RefreshLastDocumentsMenu()
		{
			LogService.Log("RefreshLastDocumentsMenu", true);
			// The menu is rebuilt from scratch. Each section gives a file name and access time,
			// and a missing time reads as 0 ticks and sorts last. Entries are cut to one per file
			// name and sorted newest first. Sections whose file no longer exists are removed from
			// settings and get no button.
			this.rbOpenConfig.DropDownItems.Clear();
			foreach (Tuple<string, string, DateTime> document in (from item in (from entry in this.UserSettings.ReadSections("Settings/LastDocuments")
			select new Tuple<string, string, DateTime>(this.UserSettings.ReadString("Settings/LastDocuments/" + entry + "/Filename", null, null, Array.Empty<object>()), entry, new DateTime(this.UserSettings.ReadLong("Settings/LastDocuments/" + entry + "/Accessed", 0L, null)))).ToList<Tuple<string, string, DateTime>>().DistinctBy((Tuple<string, string, DateTime> item) => item.Item1)
			orderby item.Item3 descending
			select item))
			{
				string fileName = document.Item1;
				if (!File.Exists(fileName))
				{
					this.UserSettings.RemoveSection("Settings/LastDocuments/" + document.Item2);
				}
				else
				{
					// The button shows the file name, keeps the full path in Value for the click
					// handler, and shows the folder as its tooltip.
					RibbonButton documentButton = new RibbonButton(Path.GetFileName(fileName))
					{
						Value = fileName,
						ToolTip = Path.GetDirectoryName(fileName)
					};
					documentButton.Click += this.LastDocumentButton_Click;
					this.rbOpenConfig.DropDownItems.Add(documentButton);
				}
			}
		}

		private async void LastDocumentButton_Click(object sender, EventArgs eventArgs)
		{
			RibbonButton ribbonButton = sender as RibbonButton;
			if (ribbonButton == null)
			{
				return;
			}
			// The document is loaded from the path stored in the clicked button's Value.
			await this.LoadLabelConfigAsync(ribbonButton.Value, true);
		}

		private void rbTemplateClone_Click(object sender, EventArgs e)
		{
			// The button is disabled during the editor call and then restored to the state it had
			// before, rather than simply switched back on.
			bool enabled = this.rbTemplateClone.Enabled;
			this.rbTemplateClone.Enabled = false;
			this.TemplatesEditor.CloneSelectedTemplate();
			this.rbTemplateClone.Enabled = enabled;
		}

		private void rbTemplateDelete_Click(object sender, EventArgs e)
		{
			bool enabled = this.rbTemplateDelete.Enabled;
			this.rbTemplateDelete.Enabled = false;
			this.TemplatesEditor.DeleteSelectedTemplate();
			this.rbTemplateDelete.Enabled = enabled;
		}

		private void rbTemplateSave_Click(object sender, EventArgs e)
		{
			// Saving a template needs at least a Pro license. Otherwise the button is left
			// untouched.
			if (!this.LicensingService.IsMinProLicensed())
			{
				return;
			}
			bool enabled = this.rbTemplateSave.Enabled;
			this.rbTemplateSave.Enabled = false;
			this.TemplatesEditor.SaveSelectedTemplate();
			this.rbTemplateSave.Enabled = enabled;
		}

		private async void rbTemplateExport_Click(object sender, EventArgs e)
		{
			if (!this.LicensingService.IsMinProLicensed())
			{
				return;
			}
			bool prevState = this.rbTemplateExport.Enabled;
			this.rbTemplateExport.Enabled = false;
			// Because the export is awaited, the button stays disabled until the export has
			// finished.
			await this.TemplatesEditor.ExportSelectedTemplate();
			this.rbTemplateExport.Enabled = prevState;
		}

		private void rbTemplateUndo_Click(object sender, EventArgs e)
		{
			bool enabled = this.rbTemplateUndo.Enabled;
			this.rbTemplateUndo.Enabled = false;
			this.TemplatesEditor.UndoSelectedTemplate();
			this.rbTemplateUndo.Enabled = enabled;
		}

		private void rbTemplateOpenDir_Click(object sender, EventArgs e)
		{
			bool enabled = this.rbTemplateOpenDir.Enabled;
			this.rbTemplateOpenDir.Enabled = false;
			this.TemplatesEditor.OpenExplorerForSelectedTemplate();
			this.rbTemplateOpenDir.Enabled = enabled;
		}

		private void rbTemplateMetaData_Click(object sender, EventArgs e)
		{
			bool enabled = this.rbTemplateMetaData.Enabled;
			this.rbTemplateMetaData.Enabled = false;
			this.TemplatesEditor.ShowMetaDataForSelectedTemplate();
			this.rbTemplateMetaData.Enabled = enabled;
		}

		private void rbTapeManagerBetaRegistration_Click(object sender, EventArgs e)
		{
			this.TapeManager.Initialize();
		}

		private void rbTapeManagerFacebook_Click(object sender, EventArgs e)
		{
			this.TapeManager.Facebook();
		}

		private void ribbonButton2_Click(object sender, EventArgs e)
		{
			new ExceptionForm(this)
			{
				ErrorText = "Test Error Message"
			}.ShowDialog();
		}

		private void rbPageLayout_Click(object sender, EventArgs e)
		{
			new PageLayoutDialog(this).ShowDialog();
		}

		private void rbInfoLabel_Click(object sender, EventArgs e)
		{
			string mask;
			bool active;
			// Mask and active flag are written back together, and only when the dialog returns OK.
			if (InfoLabelForm.ShowDialog(this.LabelDocument.InfoLabelMask, this.LabelDocument.InfoLabelActive, this, out mask, out active) == DialogResult.OK)
			{
				this.LabelDocument.InfoLabelMask = mask;
				this.LabelDocument.InfoLabelActive = active;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on explicit disposal. The base class always
			// runs afterwards.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
