/*
 * Rebuilds the template buy-link dropdown, switches between the automatic and advanced label
 * editors, and moves the editor state into and out of the current label file.
 * ApplyChangesToCurrentLabelFileAsync clears the file, then writes either one XML item node per
 * advanced label or flat automatic-mode values. It then writes the print options and info label,
 * and embeds copies of every border and color style the labels reference. NewLabelConfigAsync may
 * call SaveLabelConfigAsync before starting an empty document, and it only goes on when that save
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using PdfSharp.Forms;
using TapeLabels.Classes.BorderStyle;
using TapeLabels.Classes.ColorStyle;
using TapeLabels.Classes.TLS;
using TapeLabels.Classes.TLSUI;
using TapeLabels.Services;
using TapeLabels.UserControls;
using TapeLabelStudio.Resources;
using XMLLocalization;
using XMLSettings;
using File = System.IO.File;

namespace TapeLabels.Forms {
	public partial class MainForm : TLSSubForm {
		/// <summary>
		/// Clearing the dropdown first keeps repeated calls from piling up items. The button is
		/// disabled when no template is selected (the ?. yields null) or when the template has no
		/// links for the current language.
		/// </summary>
		private void UpdateBuyLinkButtons() {
			rbTemplateBuyLink.DropDownItems.Clear();
			var buyLinks = boxTemplate.SelectedSetting?.GetBuyLinks(_languages.Current.Iso6391Code);

			if (buyLinks == null || buyLinks.Count == 0) {
				rbTemplateBuyLink.Enabled = false;
				return;
			}

			rbTemplateBuyLink.Enabled = true;
			foreach (var link in buyLinks) {
				// Item1 is the caption, padded with five spaces, and Item2 is the target passed to
				// Process.Start.
				var item = new RibbonButton(link.Item1 + new string(' ', 5));
				// Since C# 5, each foreach iteration captures its own link, so each menu item
				// starts its own target.
				item.Click += (o, args) => Process.Start(link.Item2);
				rbTemplateBuyLink.DropDownItems.Add(item);
			}
		}

		/// <summary>
		/// Both ribbon tabs share this handler, and sender decides which branch runs. The refresh
		/// is awaited only after the visibility and checked state are settled.
		/// </summary>
		public async void rbAutomaticTab_Click(object sender, EventArgs e) {
			Cancelled = true;

			if (sender == rbAdvancedTab) {
				if (!LicensingService.IsHomeLicensed()) {
					AutomaticModeEditor.Visible = false;
					AdvancedModeEditor.Visible = true;
					rbAdvancedTab.Checked = true;
				} else {
					rbAutomaticTab.Checked = true;
				}
			} else {
				AutomaticModeEditor.Visible = true;
				AdvancedModeEditor.Visible = false;
				rbAutomaticTab.Checked = true;
			}

			await RefreshAllAsync(false, 250);
		}

		private void pagePreview_Click_1(object sender, EventArgs e) {
			pagePreview.Focus();
		}

		/// <summary>
		///     Copies all settings from the user interface into the xml file
		/// </summary>
		public async void ApplyChangesToCurrentLabelFileAsync() {
			//don't apply setting when loading
			if (CurrentlyLoadingSettings) return;

			//an empty (or invalid) advanced label list leaves the file as it is
			List<TLSBarcodeLabel> labels = rbAdvancedTab.Checked ? AdvancedModeEditor.GetTapeLabelList() : null;
			if (rbAdvancedTab.Checked && !(labels?.Any() ?? false)) return;

			LogService.Log("ApplyChangesToCurrentLabelFileAsync", true);

			// Notifications stay suspended while the file is cleared and rewritten, and they are
			// turned back on at the end of the method.
			CurrentLabelFile.SuspendChangeNotification = true;

			// The guid is read before ClearSection wipes the file and is written back under "guid"
			// further down, so the document keeps its identity across a rebuild.
			Guid? fileguid = CurrentLabelFile.Guid;

			//clear the file
			CurrentLabelFile.ClearSection("");

			// These lists collect the guids of every referenced style, so that only those style
			// definitions are embedded later. Duplicates are removed with Distinct when embedding.
			var usedborderstyles = new List<Guid>();
			var usedcolorstyles = new List<Guid>();


			//save the advanced options
			if (rbAdvancedTab.Checked) {
				XmlNode rootNode = CurrentLabelFile.RootNode;

				// The list was fetched on the UI thread above, and only the XML writing runs on
				// the worker. Awaiting it ensures both guid lists are filled before the embedding
				// loops read them.
				await Task.Run(() => {
					CurrentLabelFile.WriteBool("", true, "Advanced");

					for (int i = 0; i < labels.Count; i++) {
						TLSBarcodeLabel row = labels[i];

						// Each label gets its own child node, so three labels give item_0, item_1
						// and item_2.
						XmlNode itemNode = rootNode.CreateNode($"item_{i}");

						CurrentLabelFile.WriteString(itemNode, row.Identifier, "Identifier");
						CurrentLabelFile.WriteString(itemNode, row.MediaType, "MediaType");
						CurrentLabelFile.WriteInt(itemNode, row.Alignment.Value, "Alignment");
						CurrentLabelFile.WriteInt(itemNode, (int) row.AdvancedOptions, "AdvancedOptions");
						CurrentLabelFile.WriteGuid(itemNode, row.ColorStyle.Guid, "ColorStyle");
						CurrentLabelFile.WriteGuid(itemNode, row.BorderStyle.Guid, "BorderStyle");
						CurrentLabelFile.WriteString(itemNode, row.CustomText, "CustomText");

						// Only styles that carry a guid are recorded for embedding, and the same
						// holds for color styles below.
						if (row.BorderStyle.Guid.HasValue) {
							usedborderstyles.Add(row.BorderStyle.Guid.Value);
						}

						if (row.ColorStyle.Guid.HasValue) {
							usedcolorstyles.Add(row.ColorStyle.Guid.Value);
						}
					}
				});
			} else { //save the automatic options
				CurrentLabelFile.WriteBool("", false, "Advanced");
				CurrentLabelFile.WriteInt("", (int) AutomaticModeEditor.AutomaticModeAdvancedOptions, "AdvancedOptions");
				// Alignment is stored as the selected index in text form, and as "0" when nothing
				// is selected.
				CurrentLabelFile.WriteString("", AutomaticModeEditor.boxAlignment.SelectedItem == null ? "0" : AutomaticModeEditor.boxAlignment.SelectedIndex.ToString(), "Alignment");
				CurrentLabelFile.WriteString("", AutomaticModeEditor.txtMediaType.Text, "Mediatype");
				CurrentLabelFile.WriteString("", AutomaticModeEditor.txtCustomtext.Text, "CustomText");
				// NumericUpDown.Value is a decimal, so it is converted to double for WriteDouble.
				CurrentLabelFile.WriteDouble("", Convert.ToDouble(AutomaticModeEditor.nudLabelsToPrint.Value), "Count");
				//Write Style information
				CurrentLabelFile.WriteGuid("", (AutomaticModeEditor.boxColorStyle.SelectedSetting ?? AutomaticModeEditor.boxColorStyle.Settings[0]).Guid, "ColorStyle");
				CurrentLabelFile.WriteGuid("", (AutomaticModeEditor.boxBorderStyle.SelectedSetting ?? AutomaticModeEditor.boxBorderStyle.Settings[0]).Guid, "BorderStyle");
				Guid? guid = (AutomaticModeEditor.boxColorStyle.SelectedSetting ?? AutomaticModeEditor.boxColorStyle.Settings[0]).Guid;
				if (guid != null) usedcolorstyles.Add(guid.Value);

				guid = (AutomaticModeEditor.boxBorderStyle.SelectedSetting ?? AutomaticModeEditor.boxBorderStyle.Settings[0]).Guid;
				if (guid != null) usedborderstyles.Add(guid.Value);

				// Write all LabelCharSelection
				for (int i = 0; i < AutomaticModeEditor.LabelTextBoxes.Count; i++) {
					// Keys are 1-based: the first text box writes Char1 and Variable1, and eight
					// boxes give Char1 to Char8.
					CurrentLabelFile.WriteString("", AutomaticModeEditor.LabelTextBoxes[i].LabelLetterTextBox.Text, "Char" + (i + 1));
					CurrentLabelFile.WriteBool("", AutomaticModeEditor.LabelTextBoxes[i].Mode == LabelLetterMode.Variable, "Variable" + (i + 1));
				}
			}

			//Write Print options
			CurrentLabelFile.WriteInt("", LabelDocument.StartPosition, "Startposition");
			CurrentLabelFile.WriteDouble("", LabelDocument.UserConfiguredOffsetX, "OffsetLeft");
			CurrentLabelFile.WriteDouble("", LabelDocument.UserConfiguredOffsetY, "OffsetTop");
			// Without a selection, the first template in the box is stored.
			CurrentLabelFile.WriteGuid("", (boxTemplate.SelectedItem != null ? (TLSXMLTemplate) boxTemplate.SelectedItem : (TLSXMLTemplate) boxTemplate.Items[0]).Guid, "Template");
			CurrentLabelFile.WriteGuid("", fileguid, "guid");

			//write info label information
			CurrentLabelFile.WriteBool("InfoLabel", LabelDocument.InfoLabelActive, "Active");
			CurrentLabelFile.WriteText("InfoLabel", LabelDocument.InfoLabelMask);

			//save all border styles user in the configuration into the current laberl file
			XmlNode borderStylesNode = CurrentLabelFile.RootNode.CreateNode("BorderStyles");
			// Distinct makes a style used by several labels be embedded once. Guids with no match
			// in the binding list are skipped.
			foreach (Guid item in usedborderstyles.Distinct()) {

				TLSXMLBorderStyle xbs = BorderStylesBindingList.FirstOrDefault(style => style.Guid == item);

				if (xbs != null) {
					if (CurrentLabelFile.RootNode?.OwnerDocument != null) {
						// An XmlNode from another XmlDocument cannot be appended directly, so
						// ImportNode makes a deep copy owned by this file's document.
						XmlNode importNode = CurrentLabelFile.RootNode.OwnerDocument.ImportNode(xbs.RootNode, true);
						borderStylesNode.AppendChild(importNode);
					}
				}
			}

			//save all color styles user in the configuration into the current laberl file
			XmlNode colorStylesNode = CurrentLabelFile.RootNode.CreateNode("ColorStyles");
			// Color styles follow the same lookup, de-duplication and deep import as the border
			// styles above.
			foreach (var item in usedcolorstyles.Distinct()) {

				TLSXMLColorStyle xcs = ColorStylesBindingList.FirstOrDefault(style => style.Guid == item);

				if (xcs != null) {
					if (CurrentLabelFile.RootNode?.OwnerDocument != null) {
						XmlNode importNode = CurrentLabelFile.RootNode.OwnerDocument.ImportNode(xcs.RootNode, true);
						colorStylesNode.AppendChild(importNode);
					}
				}
			}

			CurrentLabelFile.SuspendChangeNotification = false;
		}

		/// <summary>
		/// Creates a new label document and clears the UI
		/// </summary>
		public async void NewLabelConfigAsync() {

			//ask if unsaved changes are there before content gets lost
			if (CurrentLabelFile != null && CurrentLabelFile.UnsavedChanges) {
				// The prompt names the document by its stored "Name", with the file name without
				// its extension as the default.
				DialogResult d = ShowLocalizedMessage(Language.Language_Messages_LabelFileHasUnsavedChanges_Path, Language.Language_Messages_LabelFileHasUnsavedChanges_DefaultText, Language.Language_Messages_LabelFileHasUnsavedChanges_DefaultTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, CurrentLabelFile.ReadString("", Path.GetFileNameWithoutExtension(CurrentLabelFile.Filename), "Name"));
				if (d == DialogResult.Cancel) return;

				//save the changes
				if (d == DialogResult.Yes) {
					// A cancelled or failed save keeps the current document.
					if (!await SaveLabelConfigAsync()) return;
				}
			}

			// Reached when there were no unsaved changes, when the user answered No, or after a
			// save that succeeded.
			await NewEmptyDocument();
		}

		/// <summary>
		/// Opens a saveas file-dialog if the file needs to be saved
		/// </summary>
		/// <param name="saveas">Forces a 'save as' dialog</param>
		/// <returns>Returns true if file saved, false if cancelled</returns>
		public async Task<bool> SaveLabelConfigAsync(bool saveas = false) {

			LogService.Log("SaveLabelConfigAsync", true);

			try {
				//show savefiledialog if there is no associated file or its forced
				if (!File.Exists(CurrentLabelFile.Filename) | saveas) {
					// The filter offers two entries, *.tls and *.xml.
					saveFileDialog1.Filter = GetLocalizedText("Filetypes/Tls", "Tape Label Studio Files") + "|*.tls|" + GetLocalizedText("Filetypes/Xml", "XML Files") + "|*.xml";
					saveFileDialog1.FileName = Path.GetFileName(CurrentLabelFile.Filename);
					DialogResult dr = saveFileDialog1.ShowDialog();

					if (dr == DialogResult.OK) {
						// The flag is true only for a .tls extension, compared in lower case:
						// Labels.TLS gives true and labels.xml gives false.
						await CurrentLabelFile.SaveAsAsync(saveFileDialog1.FileName, Path.GetExtension(saveFileDialog1.FileName)?.ToLower() == ".tls");
					}
					else {
						//return if canceled
						if (dr == DialogResult.Cancel) return false;
					}
				}
				else {
					// The existing file is saved in place, with the same extension check as above.
					await CurrentLabelFile.SaveAsync(Path.GetExtension(CurrentLabelFile.Filename)?.ToLower() == ".tls"); 
				}
			}
			catch (Exception e) {
				// An exception from the dialog or the save is shown to the user and reported as
				// false, so callers such as NewLabelConfigAsync keep the current document.
				ShowLocalizedMessage(Language.Language_Messages_FileSaveError_Path, Language.Language_Messages_FileSaveError_DefaultText, Language.Language_Messages_FileSaveError_DefaultTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, e.Message);
				return false;
			}

			// The last-document setting and the recent list are updated only when the try block
			// finished without an exception or a cancel.
			UserSettings.WriteText("Settings/LastDocument", CurrentLabelFile.Filename);
			AddLastDocument(CurrentLabelFile);
			return true;
		}
	}
}
