/*
 * Loads a saved label file into the main form and keeps the window title, ribbon tabs and
 * save/undo buttons in step with unsaved-change state. LoadLabelConfigAsync sets
 * CurrentlyLoadingSettings for the whole load and clears it before each return. It may first
 * prompt to save the current file, then resets the editors and reads the file. It fills either the
 * advanced-view label list or the automatic-mode controls, then the document-wide offsets, start
 * position and info label. The three unsaved-change helpers return true when the caller should
 * stop and false when it may go on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TapeLabels.Classes.BorderStyle;
using TapeLabels.Classes.ColorStyle;
using TapeLabels.Classes.TLS;
using TapeLabels.Classes.TLSUI;
using TapeLabels.Services;
using TapeLabelStudio.UIExtensions;
using XMLSettings;

namespace TapeLabels.Forms
{
	public partial class MainForm : TLSSubForm
	{
		/// <summary>
		/// An empty or null filename opens the file dialog; checkchanges set to false skips the
		/// unsaved-changes prompt.
		/// </summary>
		public async Task LoadLabelConfigAsync(string filename = null, bool checkchanges = true)
		{
			CurrentlyLoadingSettings = true;
			LogService.Log("LoadLabelConfigAsync", true);

			//Check if current LabelDocument has unsaved changes
			if (CurrentLabelFile is not null && checkchanges && CurrentLabelFile.UnsavedChanges)
			{
				// The prompt shows the file's root Name value, or the file name without extension
				// if Name is missing. Yes saves first, No discards the changes, and Cancel aborts
				// the load.
				var result = ShowLocalizedMessage(TapeLabelStudio.Resources.Language.Language_Messages_LabelFileHasUnsavedChanges_Path, TapeLabelStudio.Resources.Language.Language_Messages_LabelFileHasUnsavedChanges_DefaultText, TapeLabelStudio.Resources.Language.Language_Messages_LabelFileHasUnsavedChanges_DefaultTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, CurrentLabelFile.ReadString("", Path.GetFileNameWithoutExtension(CurrentLabelFile.Filename), "Name"));
				if (result == DialogResult.Cancel)
				{
					CurrentlyLoadingSettings = false;
					return;
				}

				if (result == DialogResult.Yes)
				{
					// Loading stops if the save did not succeed, so the unsaved changes are kept.
					if (!await SaveLabelConfigAsync(false))
					{
						CurrentlyLoadingSettings = false;
						return;
					}
				}
			}

			if (string.IsNullOrEmpty(filename))
			{
				// The filter offers .tls first and .xml second, with localized captions.
				openFileDialog1.Filter = GetLocalizedText("Filetypes/Tls", "Tape Label Studio Files") + "|*.tls|" + GetLocalizedText("Filetypes/Xml", "XML Files") + "|*.xml";

				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					filename = openFileDialog1.FileName;
				}
			}

			// File.Exists is false for a null path, so a cancelled dialog also ends the load here.
			if (!System.IO.File.Exists(filename))
			{
				CurrentlyLoadingSettings = false;
				return;
			}

			LogService.Log("LoadLabelConfigAsync", true);

			// The tab, template and both editors are reset before reading, because several reads
			// below use the current control values as their defaults.
			rbAutomaticTab_Click(rbAutomaticTab, null);

			boxTemplate.SelectedIndex = 0;

			AutomaticModeEditor.ResetAll();
			AdvancedModeEditor.ResetAll();

			await RefreshAllAsync(true, 250);

			// The SettingsChanged subscription keeps the title bar's unsaved marker current for
			// the new file.
			CurrentLabelFile = await BaseSettings<Settings>.FromFileAsync(filename);
			CurrentLabelFile.SettingsChanged += CurrentLabelFile_SettingsChanged;

			//Update title
			CurrentLabelFile_SettingsChanged(CurrentLabelFile, null);

			AddLastDocument(CurrentLabelFile);

			// The template Guid defaults to the currently selected template, which is index 0
			// after the reset. If no item has that Guid, FirstOrDefault gives null.
			boxTemplate.SelectedItem = boxTemplate.Items.Cast<TLSXMLTemplate>().FirstOrDefault(item => item.Guid == CurrentLabelFile.ReadGuid("", boxTemplate.SelectedSetting?.Guid, "Template"));

			// A true Advanced flag in the root section means the file holds a list of individual
			// labels rather than automatic-mode settings.
			if (CurrentLabelFile.ReadBool("", false, "Advanced"))
			{
				AdvancedModeEditor.AdvancedViewLabelsBindingList.Clear();

				rbAutomaticTab_Click(rbAdvancedTab, null);

				StatusBar.CanCancel = true;
				Cancelled = false;
				string RunningMessage = GetLocalizedText("Language/Messages/AddingLabelsToAdvancedViewStatus", "Adding labels to advanced view... {0}%");
				// RunningActions is increased here and decreased after the loop, bracketing the
				// long-running import.
				RunningActions++;

				// Only the item_ sections hold labels; InfoLabel, BorderStyles and ColorStyles sit beside them.
				List<string> sections = CurrentLabelFile.ReadSections().Where(section => section.StartsWith("item_")).ToList();
				// These caches map each style Guid to the item looked up for it, so the combo box
				// items are scanned once per distinct Guid, not once per label.
				Dictionary<Guid, TLSXMLColorStyle> colorStylesByGuid = new();
				Dictionary<Guid, TLSXMLBorderStyle> borderStylesByGuid = new();
				// Change events are switched off so the bound view is not refreshed for every
				// added label. They are switched back on, with a single reset, after the loop.
				AdvancedModeEditor.AdvancedViewLabelsBindingList.RaiseListChangedEvents = false;
				for (int index = 0; index < sections.Count; index++)
				{
					string section = sections[index];
					// Progress comes from labels already processed. For example, index 3 of 4
					// sections gives 75 percent; the Min caps the value at 100.
					int percent = (int)Math.Min((index * 100.0 / sections.Count), 100);
					// Cancelling stops the import, but labels already added stay in the list.
					if (Cancelled) { break; }
					this.SetTaskbarProgress(percent);
					StatusBar.UpdateStatusLabel(string.Format(RunningMessage, percent));

					// Each label starts with the first color and border style, and its
					// AdvancedOptions default to the automatic-mode options. It is marked as
					// needing validation.
					TLSBarcodeLabel label = new()
					{
						Identifier = CurrentLabelFile.ReadString(section, "", "Identifier"),
						MediaType = CurrentLabelFile.ReadString(section, "", "MediaType"),
						CustomText = CurrentLabelFile.ReadString(section, "", "CustomText"),
						Alignment = Enumeration.FromValue<Classes.Alignment.TLSAlignmentType>(CurrentLabelFile.ReadInt(section, 0, "Alignment")),
						AdvancedOptions = (TLSAdvancedOptions)CurrentLabelFile.ReadInt(section, (int)AutomaticModeEditor.AutomaticModeAdvancedOptions, "AdvancedOptions"),
						Validity = TLSValidityType.NeedsValidation,
						ColorStyle = (TLSXMLColorStyle)AutomaticModeEditor.boxColorStyle.Items[0]
					};
					// A missing ColorStyle entry reads as null, so the label keeps the first color
					// style.
					Guid? colorstyleguid = CurrentLabelFile.ReadGuid(section, null, "ColorStyle");
					if ((colorstyleguid is not null) && colorStylesByGuid.ContainsKey((Guid)colorstyleguid))
						label.ColorStyle = colorStylesByGuid[(Guid)colorstyleguid];
					else if (colorstyleguid is not null)
					{
						label.ColorStyle = AutomaticModeEditor.boxColorStyle.Items.Cast<TLSXMLColorStyle>().FirstOrDefault(item => item.Guid == colorstyleguid);
						colorStylesByGuid.Add((Guid)colorstyleguid, label.ColorStyle);
					}

					// Border styles follow the same default, cache and lookup steps as color
					// styles.
					label.BorderStyle = (TLSXMLBorderStyle)AutomaticModeEditor.boxBorderStyle.Items[0];
					Guid? borderstyleguid = CurrentLabelFile.ReadGuid(section, null, "BorderStyle");
					if ((borderstyleguid is not null) && borderStylesByGuid.ContainsKey((Guid)borderstyleguid))
						label.BorderStyle = borderStylesByGuid[(Guid)borderstyleguid];
					else if (borderstyleguid is not null)
					{
						label.BorderStyle = AutomaticModeEditor.boxBorderStyle.Items.Cast<TLSXMLBorderStyle>().FirstOrDefault(item => item.Guid == borderstyleguid);
						borderStylesByGuid.Add((Guid)borderstyleguid, label.BorderStyle);
					}

					AdvancedModeEditor.AdvancedViewLabelsBindingList.Add(label);
				}
				AdvancedModeEditor.AdvancedViewLabelsBindingList.RaiseListChangedEvents = true;
				// ResetBindings makes the view pick up all labels added while events were off.
				AdvancedModeEditor.AdvancedViewLabelsBindingList.ResetBindings();
				this.SetTaskbarProgress(-1);

				RunningActions--;
				// Cancellation is disarmed and the flag is cleared so a later operation starts
				// uncancelled.
				StatusBar.CanCancel = Cancelled = false;
			}
			else
			{
				rbAutomaticTab_Click(rbAutomaticTab, null);

				// Each read falls back to the control's current value, so a key missing from the
				// file keeps the reset state.
				AutomaticModeEditor.AutomaticModeAdvancedOptions = (TLSAdvancedOptions)CurrentLabelFile.ReadInt("", (int)AutomaticModeEditor.AutomaticModeAdvancedOptions, "AdvancedOptions");
				AutomaticModeEditor.boxAlignment.SelectedIndex = CurrentLabelFile.ReadInt("", AutomaticModeEditor.boxAlignment.SelectedIndex, "Alignment");
				AutomaticModeEditor.txtMediaType.Text = CurrentLabelFile.ReadString("", "MT", "Mediatype");
				AutomaticModeEditor.boxColorStyle.SelectedItem = AutomaticModeEditor.boxColorStyle.Items.Cast<TLSXMLColorStyle>().FirstOrDefault(item => item.Guid == CurrentLabelFile.ReadGuid("", AutomaticModeEditor.boxColorStyle.SelectedSetting?.Guid, "ColorStyle"));
				AutomaticModeEditor.boxBorderStyle.SelectedItem = AutomaticModeEditor.boxBorderStyle.Items.Cast<TLSXMLBorderStyle>().FirstOrDefault(item => item.Guid == CurrentLabelFile.ReadGuid("", AutomaticModeEditor.boxBorderStyle.SelectedSetting?.Guid, "BorderStyle"));
				// Count defaults to 100 and is clamped into the control's range. For example, with
				// Minimum 1 and Maximum 50, a stored 100 becomes 50.
				AutomaticModeEditor.nudLabelsToPrint.Value = Convert.ToDecimal(Math.Max(Convert.ToDouble(AutomaticModeEditor.nudLabelsToPrint.Minimum), Math.Min(CurrentLabelFile.ReadDouble("", 100d, "Count"), Convert.ToDouble(AutomaticModeEditor.nudLabelsToPrint.Maximum))));

				// Without a licence, stored custom text is ignored and a fixed credit line is
				// used.
				AutomaticModeEditor.txtCustomtext.Text = Program.Licensed ? CurrentLabelFile.ReadString("", AutomaticModeEditor.txtCustomtext.Text, "CustomText") : "Created by " + Program.Name;

				// The default id is LBL1 padded with zeros to the number of letter boxes; eight
				// boxes give LBL10000. The new string call needs at least four boxes, since a
				// negative length throws.
				string id = "LBL1" + new string('0', AutomaticModeEditor.LabelTextBoxes.Count - 4);
				for (int index = 0; index < AutomaticModeEditor.LabelTextBoxes.Count; index++)
				{
					// Keys are Char1 to CharN. Only the first character of a stored value is used,
					// so "AB" becomes "A", and an empty value falls back to the default character.
					string idchar = CurrentLabelFile.ReadString("", id[index].ToString(), "Char" + (index + 1)); //Default = LBL1...
					AutomaticModeEditor.LabelTextBoxes[index].LabelLetterTextBox.Text = string.IsNullOrEmpty(idchar) ? id[index].ToString() : idchar[0].ToString();
					// LastText is synced to the loaded text so the box starts from this value
					// rather than the previous one.
					AutomaticModeEditor.LabelTextBoxes[index].LabelLetterTextBox.LastText = AutomaticModeEditor.LabelTextBoxes[index].LabelLetterTextBox.Text;
					// Variable1 to VariableN select Variable mode; otherwise the mode is 0.
					AutomaticModeEditor.LabelTextBoxes[index].Mode = CurrentLabelFile.ReadBool("", false, "Variable" + (index + 1)) ? UserControls.LabelLetterMode.Variable : 0;
				}
			}

			// Offsets, start position and the info label are read in both modes and default to
			// zero, off, or DefaultInfoLabel.
			LabelDocument.UserConfiguredOffsetX = CurrentLabelFile.ReadDouble("", 0, "OffsetLeft");
			LabelDocument.UserConfiguredOffsetY = CurrentLabelFile.ReadDouble("", 0, "OffsetTop");

			LabelDocument.StartPosition = CurrentLabelFile.ReadInt("", 0, "Startposition");

			LabelDocument.InfoLabelActive = CurrentLabelFile.ReadBool("InfoLabel", false, "Active");
			LabelDocument.InfoLabelMask = CurrentLabelFile.ReadText("InfoLabel", DefaultInfoLabel);

			//Save last document to settings
			UserSettings.WriteText("Settings/LastDocument", CurrentLabelFile.Filename);
			await RefreshAllAsync(false, 250);

			CurrentLabelFile.Undo();
			// The loading flag is cleared only after the file has been fully applied.
			CurrentlyLoadingSettings = false;
		}

		/// <summary>
		/// Builds the title as program name, a dash and the file name, with a trailing asterisk
		/// while changes are unsaved, for example "Name - tapes.tls*".
		/// </summary>
		private void CurrentLabelFile_SettingsChanged(BaseSettings<Settings> sender, string origin)
		{
			Text = Program.Name + " - " + Path.GetFileName(CurrentLabelFile.Filename) + (CurrentLabelFile.UnsavedChanges ? "*" : "");
		}

		/// <summary>
		/// The save result is not used here; any prompt or error handling happens inside
		/// SaveLabelConfigAsync.
		/// </summary>
		private async void rbSaveConfig_Click(object sender, EventArgs e)
		{
			await SaveLabelConfigAsync(false);
		}

		private async void rbOpenConfig_Click(object sender, EventArgs e)
		{
			await LoadLabelConfigAsync();
		}

        /// <summary>
        /// Runs once: the licence is checked only when the program is licensed, and the timer then
        /// disables itself.
        /// </summary>
        private void LicenseCheckTimer_Tick(object sender, EventArgs e)
        {
			LogService.Log("LicenseCheckTimer_Tick", true);
			if (Program.Licensed)
			{
				LicensingService.CheckLicense();
			}
			LicenseCheckTimer.Enabled = false;
		}

        /// <summary>
        /// Shows the editor for the new tab and hides the others. The guard skips repeated
        /// notifications for a tab that is already active.
        /// </summary>
        public async void ribbonBar_ActiveTabChanged(object sender, EventArgs e)
		{
			//prevent anonymous functions from being called multiple times
			if (_fLastActiveTab == ribbonBar.ActiveTab)
				return;

			if (ribbonBar.ActiveTab == rtTapeLabels)
			{
				MainSplitContainer.Visible = true;
				ColorStylesEditor.Visible = false;
				BorderStylesEditor.Visible = false;
				TemplatesEditor.Visible = false;
				TapeManager.Visible = false;
				await RefreshAllAsync(true, 250);
			}

			if (ribbonBar.ActiveTab == rtColorStyles)
			{
				ColorStylesEditor.Visible = true;
				MainSplitContainer.Visible = false;
				BorderStylesEditor.Visible = false;
				TemplatesEditor.Visible = false;
				TapeManager.Visible = false;

				// Undo and Save are enabled only while the selected style has unsaved changes.
				rbColorStyleUndo.Enabled = ColorStylesEditor.lbColorStyles.SelectedSetting.UnsavedChanges;
				rbColorStyleSave.Enabled = ColorStylesEditor.lbColorStyles.SelectedSetting.UnsavedChanges;
			}

			if (ribbonBar.ActiveTab == rtBorderStyles)
			{
				ColorStylesEditor.Visible = false;
				MainSplitContainer.Visible = false;
				BorderStylesEditor.Visible = true;
				TemplatesEditor.Visible = false;
				TapeManager.Visible = false;

				rbBorderStyleUndo.Enabled = BorderStylesEditor.lbBorderStyles.SelectedSetting.UnsavedChanges;
				rbBorderStyleSave.Enabled = BorderStylesEditor.lbBorderStyles.SelectedSetting.UnsavedChanges;
			}

			if (ribbonBar.ActiveTab == rtTemplates)
			{
				ColorStylesEditor.Visible = false;
				MainSplitContainer.Visible = false;
				BorderStylesEditor.Visible = false;
				TapeManager.Visible = false;
				TemplatesEditor.Visible = true;
				// The selection handler is called directly so the template editor shows the
				// current selection on entry.
				TemplatesEditor.lbTemplates_SelectedIndexChanged(sender, EventArgs.Empty);

				// Cleared first so each key is added again on every visit to this tab.
				DebugLabels.Clear();
				DebugLabels.Add("lblTemplateEditorOffsettop", TemplatesEditor.lblTemplateEditorOffsettop.Text);
				DebugLabels.Add("lblTemplateEditorOffsetleft", TemplatesEditor.lblTemplateEditorOffsetleft.Text);
				DebugLabels.Add("lblTemplateEditorOffsetrow", TemplatesEditor.lblTemplateEditorOffsetrow.Text);
				DebugLabels.Add("lblTemplateEditorOffsetcolumn", TemplatesEditor.lblTemplateEditorOffsetcolumn.Text);
				DebugLabels.Add("lblTemplateEditorLabelwidth", TemplatesEditor.lblTemplateEditorLabelwidth.Text);
				DebugLabels.Add("lblTemplateEditorLabelheight", TemplatesEditor.lblTemplateEditorLabelheight.Text);
				DebugLabels.Add("lblTemplateEditorTextboxwidth", TemplatesEditor.lblTemplateEditorTextboxwidth.Text);
				DebugLabels.Add("lblTemplateEditorTextboxheight", TemplatesEditor.lblTemplateEditorTextboxheight.Text);
				DebugLabels.Add("lblTemplateEditorTextboxleft", TemplatesEditor.lblTemplateEditorTextboxleft.Text);
				DebugLabels.Add("lblTemplateEditorBarcodewidth", TemplatesEditor.lblTemplateEditorBarcodewidth.Text);

				// With no template selected, the null check treats it as read-only, so editing is
				// disabled.
				rbEditTemplate.Enabled = !(TemplatesEditor.SelectedTemplate?.ReadOnly ?? true);
			}

			if (ribbonBar.ActiveTab == rtTapeManager)
			{
				ColorStylesEditor.Visible = false;
				MainSplitContainer.Visible = false;
				BorderStylesEditor.Visible = false;
				TemplatesEditor.Visible = false;
				TapeManager.Visible = true;
				TapeManager.Initialize();
			}

			// The tab is recorded last so the guard compares against the tab that was fully set
			// up.
			_fLastActiveTab = ribbonBar.ActiveTab;
		}

		/// <summary>
		/// Changes to styles other than the selected one do not affect the buttons.
		/// </summary>
		private void ColorStyle_SettingsChanged(XMLSettings.BaseSettings<TLSXMLColorStyle> sender, string origin)
		{
			if (ColorStylesEditor.lbColorStyles.SelectedSetting != sender)
				return;

			rbColorStyleUndo.Enabled = sender.UnsavedChanges;
			rbColorStyleSave.Enabled = sender.UnsavedChanges;
		}

		private void BorderStyle_SettingsChanged(XMLSettings.BaseSettings<TLSXMLBorderStyle> sender, string origin)
		{
			if (BorderStylesEditor.lbBorderStyles.SelectedSetting != sender)
				return;

			rbBorderStyleUndo.Enabled = sender.UnsavedChanges;
			rbBorderStyleSave.Enabled = sender.UnsavedChanges;
		}


		/// <summary>
		/// Prompts for each unsaved color style in turn. It returns true on Cancel or a failed
		/// save, and false once every dirty style has been saved or skipped.
		/// </summary>
		private async Task<bool> ColorStylesEditorHasUnsavedChangesAsync()
		{
			LogService.Log("ColorStylesEditorHasUnsavedChangesAsync", true);

			foreach (TLSXMLColorStyle style in ColorStylesBindingList)
			{
				if (style.UnsavedChanges)
				{
					var result = ShowLocalizedMessage("Language/Messages/StyleHasUnsavedChanges", "{0} has unsaved changes. Do you want to save this style?", "Your attention is required", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, style.GetNameOrFileName("en"));
					if (result == DialogResult.Cancel)
					{
						return true;
					}

					if (result == DialogResult.Yes)
					{
						try
						{
							// Without at least a Pro licence, the method returns false at once,
							// and any remaining styles are not prompted.
							if (!LicensingService.IsMinProLicensed()) return false;
							await style.SaveAsync(false);
						}
						catch (Exception ex)
						{
							WriteLog("ColorStylesEditor: Could not save file: " + ex.Message);
							// A save error is logged and shown, and the caller is told to stop.
							ShowLocalizedMessage(TapeLabelStudio.Resources.Language.Language_Messages_FileSaveError_Path, TapeLabelStudio.Resources.Language.Language_Messages_FileSaveError_DefaultText, TapeLabelStudio.Resources.Language.Language_Messages_FileSaveError_DefaultTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
							return true;
						}
					}
				}
			}

			return false;
		}


		/// <summary>
		/// Does the same as the color-style check, but for border styles.
		/// </summary>
		private async Task<bool> BorderStylesEditorHasUnsavedChangesAsync()
		{
			LogService.Log("BorderStylesEditorHasUnsavedChangesAsync", true);

			foreach (TLSXMLBorderStyle style in BorderStylesBindingList)
			{
				if (style.UnsavedChanges)
				{
					var result = ShowLocalizedMessage("Language/Messages/StyleHasUnsavedChanges", "{0} has unsaved changes. Do you want to save this style?", "Your attention is required", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, style.GetNameOrFileName("en"));
					if (result == DialogResult.Cancel)
					{
						return true;
					}

					if (result == DialogResult.Yes)
					{
						try
						{
							if (!LicensingService.IsMinProLicensed()) return false;
							await style.SaveAsync(false);
						}
						catch (Exception ex)
						{
							WriteLog("BorderStylesEditor: Could not save file: " + ex.Message);
							ShowLocalizedMessage(TapeLabelStudio.Resources.Language.Language_Messages_FileSaveError_Path, TapeLabelStudio.Resources.Language.Language_Messages_FileSaveError_DefaultText, TapeLabelStudio.Resources.Language.Language_Messages_FileSaveError_DefaultTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
							return true;
						}
					}
				}
			}

			return false;
		}


		/// <summary>
		/// Returns false when there are no unsaved changes or the user chooses No. Cancel returns
		/// true, and Yes returns true only if the save fails.
		/// </summary>
		private async Task<bool> LabelsFileHasUnsavedChanges()
		{
			LogService.Log("LabelsFileHasUnsavedChanges", true);

			if (!CurrentLabelFile.UnsavedChanges)
			{
				return false;
			}

			var result = ShowLocalizedMessage(TapeLabelStudio.Resources.Language.Language_Messages_LabelFileHasUnsavedChanges_Path, TapeLabelStudio.Resources.Language.Language_Messages_LabelFileHasUnsavedChanges_DefaultText, TapeLabelStudio.Resources.Language.Language_Messages_LabelFileHasUnsavedChanges_DefaultTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, CurrentLabelFile.ReadString("", Path.GetFileNameWithoutExtension(CurrentLabelFile.Filename), "Name"));
			if (result == DialogResult.Cancel)
			{
				return true;
			}

			if (result == DialogResult.Yes)
			{
				return !await SaveLabelConfigAsync(false);
			}
			return false;
		}
	}
}
