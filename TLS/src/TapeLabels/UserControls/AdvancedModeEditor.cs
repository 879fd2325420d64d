/*
 * Lets the user build and maintain a hand-edited list of barcode labels, held in a BindingList
 * that is the list box's data source, so every edit to the list shows up in the list box. The
 * context menu is the hub: it adds labels from typed text, a file or the generate dialog; it
 * edits, reorders and removes them; and it applies alignment, colour style, border style, custom
 * text and advanced options to the selected rows. Each edit marks the touched labels
 * NeedsValidation and raises SettingsChanged. ValidateAdvanceViewItems later checks only those
 * labels, setting each label's icon index, tooltip and validity, and GetTapeLabelList hands the
 * list out only when that check passes.
 */
using SysWinForms = System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using TapeLabels.Classes.Alignment;
using TapeLabels.Classes.BorderStyle;
using TapeLabels.Classes.ColorStyle;
using TapeLabels.Classes.Extensions;
using TapeLabels.Classes.TLS;
using TapeLabels.Classes.TLSUI;
using TapeLabels.Forms;
using static TapeLabelStudio.UIExtensions.CodePack;
using TapeLabelStudio.Resources;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using ImageList = System.Windows.Forms.ImageList;
using TextBox = System.Windows.Forms.TextBox;

namespace TapeLabels.UserControls
{
    /// <summary>
    ///     Editor for a manually maintained list of barcode labels.
    /// </summary>
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once RedundantExtendsListEntry
    public class AdvancedModeEditor : Classes.TLSUI.TLSUserControl, ITLSModeEditor
    {
        /// <summary>
        ///     SendMessage function.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        ///     Panel holding the actions button and the labels list.
        /// </summary>
        private TableLayoutPanel AdvancedViewTableLayoutPanel;

        /// <summary>
        ///     List of advanced view barcode labels.
        /// </summary>
        public TLSBarcodeLabelListBox lbAdvancedViewLabels;

        /// <summary>
        ///     Opens the context menu for the advanced view labels list.
        /// </summary>
        private Button btnActions;

        /// <summary>
        /// Public so code outside this control can reach the same menu that the Actions button and
        /// the list box open.
        /// </summary>
        public ContextMenuStrip actionMenuStrip1;
        private ToolStripMenuItem miGenerateLabels;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem miAddLabel;
        private ToolStripMenuItem miAddLabelsFromFile;
        private ToolStripMenuItem miEditLabel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem miSelectall;
        private ToolStripMenuItem miSelectnone;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem miSelectedLabels;
        /// <summary>
        /// Free-text combo whose Items are rebuilt from the distinct custom texts each time the
        /// menu opens; typing in it writes the text to every selected label.
        /// </summary>
        ToolStripComboBox miboxCustomText;
        ToolStripMenuItem miAdvancedOptions;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem miRemoveSelectedLabels;
        private ToolStripMenuItem miRemoveAllLabels;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem miMoveSelectedLabelUp;
        private ToolStripMenuItem miMoveSelectedLabelDown;
        private OpenFileDialog openFileDialog1;
        private TLSColorStyleMenuItem tlsColorStyleMenuItem1;
        private TLSAlignmentMenuItem tlsAlignmentMenuItem1;
        private TLSBorderStyleMenuItem tlsBorderStyleMenuItem1;
        /// <summary>
        /// Icons for the list rows: index 0 ok, 1 attention and 2 no, matching the ImageIndex
        /// values that validation assigns.
        /// </summary>
        private ImageList validationImageList;

        /// <summary>
        ///     Binding list for advanced view labels.
        /// </summary>
        public BindingList<TLSBarcodeLabel> AdvancedViewLabelsBindingList { get; set; }

        /// <summary>
        ///     Raised when the labels or their settings change.
        /// </summary>
        public event EventHandler SettingsChanged;

        /// <summary>
        ///     TLSAdvancedView constructor.
        /// </summary>
        /// <param name="owner">Main form reference.</param>
        public AdvancedModeEditor(MainForm owner) : base(owner)
        {
            // Designer setup must run first, because every statement below uses controls it
            // creates.
            InitializeComponent();
            lbAdvancedViewLabels.SetDoubleBuffered();
            lbAdvancedViewLabels.ImageList = validationImageList;

            // Each style combo gets its own BindingContext so that its current position is not
            // shared with other controls bound to the same MainForm lists; without it, picking a
            // style here would move the selection in those controls too.
            tlsColorStyleMenuItem1.ComboBox.BindingContext = new BindingContext();
            tlsColorStyleMenuItem1.ComboBox.DataSource = MainForm.ColorStylesBindingList;
            // SelectionChangeCommitted fires only on a user choice, not when the Opening handler
            // sets SelectedItem from code, so simply opening the menu does not overwrite the
            // selected labels' styles.
            tlsColorStyleMenuItem1.ComboBox.SelectionChangeCommitted += miboxStyle_SelectedIndexChanged;

            tlsBorderStyleMenuItem1.ComboBox.BindingContext = new BindingContext();
            tlsBorderStyleMenuItem1.ComboBox.DataSource = MainForm.BorderStylesBindingList;
            tlsBorderStyleMenuItem1.ComboBox.SelectionChangeCommitted += miboxBorderStyle_SelectedIndexChanged;

            // The alignment combo is filled from the enumeration rather than bound; the Opening
            // handler relies on this order when it uses an alignment's Value as the combo index.
            tlsAlignmentMenuItem1.ComboBox.Items.Clear();
            tlsAlignmentMenuItem1.ComboBox.Items.AddRange(Enumeration.GetAll<TLSAlignmentType>().Cast<object>().ToArray());
            tlsAlignmentMenuItem1.ComboBox.SelectionChangeCommitted += miboxAlignment_SelectedIndexChanged;
            // The custom combos and the list box need the owner form set before they are used.
            tlsAlignmentMenuItem1.ComboBox.MainForm = owner;
            tlsColorStyleMenuItem1.ComboBox.MainForm = owner;
            tlsBorderStyleMenuItem1.ComboBox.MainForm = owner;
            lbAdvancedViewLabels.MainForm = owner;

            // Creates the binding list and binds it, so AdvancedViewLabelsBindingList is never
            // null once construction finishes.
            ResetAll();
        }

        /// <summary>
        ///     Gets the number of labels in the advance view list.
        /// </summary>
        /// <returns>Number of labels in the advance view list.</returns>
        public int NumberOfLabels => AdvancedViewLabelsBindingList.Count;

        /// <summary>
        ///     Gets the list of barcode labels from the advanced view labels list.
        /// </summary>
        /// <returns>List of barcode labels from the advanced view labels list.</returns>
        public List<TLSBarcodeLabel> GetTapeLabelList()
        {
            // Returns null, not an empty list, when any label fails validation, so callers must
            // check for null before printing.
            if (!ValidateAdvanceViewItems())
                return null;
            // ToList gives the caller a separate list object holding the same label instances.
            return AdvancedViewLabelsBindingList.ToList();
        }

        /// <summary>
        ///     Gets an example of a label for the selected template.
        /// </summary>
        /// <returns>An example of a label for the selected template.</returns>
        public TLSBarcodeLabel GetExampleLabel()
        {
            // Uses the first selected row as the example; returns null when the list is empty or
            // nothing is selected.
            return AdvancedViewLabelsBindingList.Any() && lbAdvancedViewLabels.SelectedIndices.Count != 0 ? AdvancedViewLabelsBindingList[lbAdvancedViewLabels.SelectedIndices[0]] : null;
        }

        /// <summary>
        ///     Returns a list of custom colors and styles.
        /// </summary>
        /// <returns>Dictionary of custom colors and label styles.</returns>
        public Dictionary<string, string> GetSettingsForErrorReport()
        {
            // Distinct border styles become entries keyed by a fresh GUID, so the keys never
            // collide even when two styles share the same XML string.
            var result = AdvancedViewLabelsBindingList.Select(item => item.BorderStyle).Distinct().ToDictionary(tlsxmlBorderStyle => $"BorderStyle_{Guid.NewGuid()}", tlsxmlBorderStyle => tlsxmlBorderStyle.XMLString);
            // Colour styles are merged in the same way, with their own key prefix.
            result.AddRange(AdvancedViewLabelsBindingList.Select(item => item.ColorStyle).Distinct().ToDictionary(tlsxmlColorStyle => $"ColorStyle_{Guid.NewGuid()}", tlsxmlColorStyle => tlsxmlColorStyle.XMLString));
            return result;
        }

        /// <summary>
        ///     Resets the advanced view list.
        /// </summary>
        public void ResetAll()
        {
            // A new list object replaces the old one, and the list box is rebound so it shows the
            // empty list instead of the discarded one.
            AdvancedViewLabelsBindingList = new BindingList<TLSBarcodeLabel>();
            lbAdvancedViewLabels.DataSource = AdvancedViewLabelsBindingList;
            // ComboBox may be null on the hosted item, so the width is set only when it exists.
            if (miboxCustomText.ComboBox != null) miboxCustomText.ComboBox.Width = tlsColorStyleMenuItem1.ComboBox.Width;
        }

        /// <summary>
        ///     Sets the label alignment on the selected labels in the label list.
        /// </summary>
        private void miboxAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the chosen alignment to every selected row and marks each one for
            // revalidation, inside a single BeginUpdate/EndUpdate pair.
            AdvancedViewLabelsBindingList.BeginUpdate();
            foreach (int selectedindex in lbAdvancedViewLabels.SelectedIndices)
            {
                // The alignment comes from the combo's SelectedItem, which holds TLSAlignmentType
                // values because of how the constructor filled it.
                AdvancedViewLabelsBindingList[selectedindex].Alignment = (TLSAlignmentType)tlsAlignmentMenuItem1.ComboBox.SelectedItem;
                AdvancedViewLabelsBindingList[selectedindex].Validity = TLSValidityType.NeedsValidation;
            }

            AdvancedViewLabelsBindingList.EndUpdate();
            // Raised once after the loop rather than once per row.
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Moves the selected item in the list one up.
        /// </summary>
        private void moveSelectedLabelUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first selected label moves, even when several are selected.
            if (lbAdvancedViewLabels.SelectedItems.Count <= 0) return;
            TLSBarcodeLabel item = lbAdvancedViewLabels.SelectedSettings[0];
            // The target index is computed before the removal; at the top, 0 - 1 = -1 is clamped
            // back to 0 below, so the item stays where it is.
            int index = AdvancedViewLabelsBindingList.IndexOf(item) - 1;
            AdvancedViewLabelsBindingList.Remove(item);
            // Removing and reinserting the item resets the list box selection, so the moved item
            // is selected again afterwards.
            AdvancedViewLabelsBindingList.Insert(Math.Max(0, index), item);

            lbAdvancedViewLabels.SelectedItems.Clear();
            lbAdvancedViewLabels.SelectedItem = item;

            SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Moves the selected item down one row in the list.
        /// </summary>
        private void moveSelectedLabelDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lbAdvancedViewLabels.SelectedItems.Count <= 0) return;
            TLSBarcodeLabel item = lbAdvancedViewLabels.SelectedSettings[0];
            // The index is one past the current position; the clamp below uses the count after
            // removal.
            int index = AdvancedViewLabelsBindingList.IndexOf(item) + 1;
            AdvancedViewLabelsBindingList.Remove(item);
            // Example with 3 items: the item at index 2 gives index 3, and after removal Count is
            // 2, so it is reinserted at 2 (still last); the item at 0 lands at 1.
            AdvancedViewLabelsBindingList.Insert(Math.Min(AdvancedViewLabelsBindingList.Count, index), item);

            // The selection is cleared and set to the moved item so that repeated clicks keep
            // moving the same label.
            lbAdvancedViewLabels.SelectedItems.Clear();
            lbAdvancedViewLabels.SelectedItem = item;
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Sets the label style on the selected labels in the label list.
        /// </summary>
        private void miboxStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same pattern as the alignment handler, but it takes the colour style from the
            // combo's SelectedSetting.
            AdvancedViewLabelsBindingList.BeginUpdate();

            foreach (int selectedindex in lbAdvancedViewLabels.SelectedIndices)
            {
                // Each selected row receives the same style object from the combo.
                AdvancedViewLabelsBindingList[selectedindex].ColorStyle = tlsColorStyleMenuItem1.ComboBox.SelectedSetting;
                AdvancedViewLabelsBindingList[selectedindex].Validity = TLSValidityType.NeedsValidation;
            }

            AdvancedViewLabelsBindingList.EndUpdate();
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Sets the label border style on the selected labels in the label list.
        /// </summary>
        private void miboxBorderStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            AdvancedViewLabelsBindingList.BeginUpdate();

            foreach (int selectedindex in lbAdvancedViewLabels.SelectedIndices)
            {
                // The border combo's SelectedItem is cast to the XML border style type used by the
                // label.
                AdvancedViewLabelsBindingList[selectedindex].BorderStyle = (TLSXMLBorderStyle)tlsBorderStyleMenuItem1.ComboBox.SelectedItem;
                AdvancedViewLabelsBindingList[selectedindex].Validity = TLSValidityType.NeedsValidation;
            }

            AdvancedViewLabelsBindingList.EndUpdate();
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Runs on every text change, so each keystroke is written to all selected rows and raises
        /// SettingsChanged.
        /// </summary>
        private void miboxCustomText_TextChanged(object sender, EventArgs e)
        {
            AdvancedViewLabelsBindingList.BeginUpdate();

            foreach (int selectedindex in lbAdvancedViewLabels.SelectedIndices)
            {
                // An empty combo text gives every selected row empty custom text.
                AdvancedViewLabelsBindingList[selectedindex].CustomText = miboxCustomText.Text;
                AdvancedViewLabelsBindingList[selectedindex].Validity = TLSValidityType.NeedsValidation;
            }

            AdvancedViewLabelsBindingList.EndUpdate();
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Prepares the menu each time it opens: refills the custom-text choices, loads the first
        /// selected label's settings into the editors and shows the selection-dependent items only
        /// when something is selected.
        /// </summary>
        private void actionMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            miboxCustomText.Enabled = Program.Licensed;
            // The TextChanged handler is detached while Items and Text are reset; otherwise
            // filling the combo would write its text into the selected labels. It is attached
            // again at the end.
            miboxCustomText.TextChanged -= miboxCustomText_TextChanged;
            miboxCustomText.Items.Clear();
            // Suggestions are the distinct custom texts of all labels, sorted.
            miboxCustomText.Items.AddRange(AdvancedViewLabelsBindingList.Select(item=>item.CustomText).Distinct().OrderBy(item=>item).ToArray());
            bool anyselected = lbAdvancedViewLabels.SelectedItems.Count > 0;
            if (anyselected)
            {
                // SelectedIndex is the first selected row, which the combo previews and
                // preselection are based on.
                var firstSelection = AdvancedViewLabelsBindingList[lbAdvancedViewLabels.SelectedIndex];
                tlsAlignmentMenuItem1.ComboBox.PreviewLabel = firstSelection;
                tlsColorStyleMenuItem1.ComboBox.PreviewLabel = firstSelection;
                // The alignment's Value is used directly as a combo index, which matches only
                // while GetAll lists alignments in Value order starting at zero.
                tlsAlignmentMenuItem1.ComboBox.SelectedIndex = firstSelection.Alignment.Value;
                tlsColorStyleMenuItem1.ComboBox.SelectedItem = firstSelection.ColorStyle;
                tlsBorderStyleMenuItem1.ComboBox.SelectedItem = firstSelection.BorderStyle;
                miboxCustomText.Text = firstSelection.CustomText;
            }

            // With no selection only the generate, add, add-from-file, remove-all and separator
            // items stay visible.
            tlsAlignmentMenuItem1.Visible = anyselected;
            tlsColorStyleMenuItem1.Visible = anyselected;
            tlsBorderStyleMenuItem1.Visible = anyselected;
            miboxCustomText.Visible = anyselected;
            miEditLabel.Visible = anyselected;
            miSelectnone.Visible = anyselected;
            miSelectall.Visible = anyselected;
            miAdvancedOptions.Visible = anyselected;
            toolStripSeparator1.Visible = anyselected;
            miRemoveSelectedLabels.Visible = anyselected;
            miMoveSelectedLabelDown.Visible = anyselected;
            miMoveSelectedLabelUp.Visible = anyselected;
            miSelectedLabels.Visible = anyselected;
            toolStripSeparator5.Visible = anyselected;
            toolStripSeparator15.Visible = anyselected;
            // The width is matched to the colour style item so the stacked editors line up.
            miboxCustomText.Width = tlsColorStyleMenuItem1.Width;
            // Reattaching here means later user edits propagate again.
            miboxCustomText.TextChanged += miboxCustomText_TextChanged;

        }

        /// <summary>
        ///     Validates the labels in the advanced view list that need validation.
        /// </summary>
        /// <returns>True if the validated labels are valid.</returns>
        public bool ValidateAdvanceViewItems()
        {
            // Fast path: if every label is already Valid there is nothing to check, and this also
            // returns true for an empty list.
            if (AdvancedViewLabelsBindingList.All(item => item.Validity == TLSValidityType.Valid))
                return true;
            bool result = true;
            // RunningActions is raised here and lowered on both exits below, so the two must stay
            // paired.
            MainForm.RunningActions++;
            // The required length comes from the template currently chosen on the main form.
            int labellength = MainForm.boxTemplate.SelectedSetting.OverallLabelLength;
            string regexpattern = Strings.SupportedCharactersRegexPattern;
            string progresstext = MainForm.GetLocalizedText("Language/Messages/ValidatingLabelStatus", "Validating labels... {0}%");

            // Duplicate counts cover the whole list, not only the rows being checked, so a new
            // label that matches an already valid one is still flagged.
            var duplicates = AdvancedViewLabelsBindingList.GroupBy(item => item.Label).ToDictionary(item => item.Key, item => item.Count());
            int current = 0;
            // Only labels marked NeedsValidation are checked; labels that are already Valid or
            // Invalid keep their state.
            var itemstobevalidated = AdvancedViewLabelsBindingList.Where(item => item.Validity == TLSValidityType.NeedsValidation).ToArray();
            // Reached only when some label is not Valid, so no pending rows means at least one
            // Invalid label remains, and the result is false without rechecking.
            if (!itemstobevalidated.Any())
            {
                MainForm.RunningActions--;
                return false;
            }
            var maxlabellistcount = itemstobevalidated.Length;
            var listcount = AdvancedViewLabelsBindingList.Count;
            AdvancedViewLabelsBindingList.BeginUpdate();
            foreach (var currentitem in itemstobevalidated)
            {
                current++;
                // Progress percentage, e.g. 3 pending rows give 33, 66, then 100; Math.Min keeps
                // it at 100 or below.
                int progress = (int)Math.Min(current * 100.0 / maxlabellistcount, 100.0);
                MainForm.SetTaskbarProgress(progress);
                MainForm.StatusBar.UpdateStatusLabel(String.Format(progresstext, progress));
                
                // Each row starts as ok and Valid, and every failed check below downgrades it.
                currentitem.ImageIndex = 0;
                string tooltiptext = "";
                // Duplicates alone never clear Valid; they only add a warning icon and text.
                currentitem.Validity = TLSValidityType.Valid;
                // Without a licence and with more than 5 labels in the list, positions 5 and later
                // (the sixth label onward) are marked Invalid; e.g. with 7 labels, rows 5 and 6
                // get the no icon.
                if (!Program.Licensed && listcount > 5 && AdvancedViewLabelsBindingList.IndexOf(currentitem) > 4)
                {
                    currentitem.ImageIndex = 2;
                    tooltiptext += MainForm.GetLocalizedText("Language/Messages/LicenseLabelCountError", "You are using the trial version of {0}. You cannot print more than 5 labels at a time.\nPlease purchase the full version at {1} for unlimited use of all features.", Program.Name, Program.WebsiteLabel) + Environment.NewLine + Environment.NewLine;
                    currentitem.Validity = TLSValidityType.Invalid;

                }
                // Length must match the template exactly; longer and shorter labels both fail.
                if (currentitem.Label.Length != labellength)
                {
                    currentitem.ImageIndex = 2;
                    tooltiptext += MainForm.GetLocalizedText("Language/Messages/ManualLabelsLengthError", "Text length of label has to be {0}.", labellength) + Environment.NewLine + Environment.NewLine;
                    currentitem.Validity = TLSValidityType.Invalid;
                    result = false;
                }
                // The lookup always succeeds, because the dictionary was built from the same
                // labels.
                int currentduplicatesnumber = duplicates[currentitem.Label];
                if (currentduplicatesnumber > 1)
                {
                    // Math.Max keeps a no icon (2) from being lowered to attention (1) when the
                    // row also has a duplicate.
                    currentitem.ImageIndex = Math.Max(currentitem.ImageIndex, 1);
                    tooltiptext += MainForm.GetLocalizedText("Language/Messages/ManualLabelsDuplicatesError", "Item exists {0} times.", currentduplicatesnumber) + Environment.NewLine + Environment.NewLine;
                }
                if (!Regex.IsMatch(currentitem.Label, regexpattern))
                {
                    currentitem.ImageIndex = 2;
                    tooltiptext += MainForm.GetLocalizedText("Language/Messages/ManualLabelsInvalidCharacterError", "Label text contains invalid character.") + Environment.NewLine + Environment.NewLine;
                    currentitem.Validity = TLSValidityType.Invalid;
                    result = false;
                }

                // Messages are separated by blank lines; Trim removes the trailing newlines,
                // leaving an empty tooltip for a clean row.
                currentitem.ToolTipText = tooltiptext.Trim();
            }

            // The list box is refreshed so the new icons and tooltips are drawn.
            AdvancedViewLabelsBindingList.EndUpdate();
            lbAdvancedViewLabels.Refresh();
            // Returns false if any checked row failed length or characters.
            MainForm.RunningActions--;
            return result;
        }

        /// <summary>
        ///     Refreshes the controls.
        /// </summary>
        public override void Refresh()
        {
            lbAdvancedViewLabels.Refresh();
            tlsAlignmentMenuItem1.ComboBox.Refresh();
            tlsBorderStyleMenuItem1.ComboBox.Refresh();
            tlsColorStyleMenuItem1.ComboBox.Refresh();
            base.Refresh();
        }

        /// <summary>
        /// Adds labels from a text string to the advanced view list. Currently unsupported charcters are dropped. 
        /// </summary>
        /// <param name="text">Text to parse labels from.</param>
        private async void AddLabelsToAdvanceViewFromText(string text)
        {
            // Yes is the default, so an empty list goes straight on without asking; Yes later
            // clears the list, No keeps it and Cancel stops here.
            DialogResult dialogResult = DialogResult.Yes;
            if (AdvancedViewLabelsBindingList.Count > 0)
                dialogResult = MainForm.ShowLocalizedMessage("Language/Messages/ListContainsItemsDelete", "The manual labels list contains {0} items. Clear the list and continue (yes), keep items and continue (no) or cancel?", "Your attention is required", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, AdvancedViewLabelsBindingList.Count);
            // Nothing is changed when the user cancels.
            if (dialogResult == DialogResult.Cancel)
                return;
            var hasmediatype = MainForm.boxTemplate.SelectedSetting.UsingMediaType;
            var labellength = MainForm.boxTemplate.SelectedSetting.OverallLabelLength;
            // Any character other than letters, digits and space splits the text, so commas,
            // newlines and dashes all separate labels; pieces are upper-cased.
            var oldlist = Regex.Split(text, @"[^A-Za-z0-9 ]").Select(item => item.ToUpper()).ToList();
            // Only pieces of exactly the template length are kept; e.g. with length 8,
            // "ABC123L6,abc124L6,XYZ" keeps two labels and drops "XYZ", and empty pieces between
            // adjacent separators are also counted as dropped.
            var currentlist = oldlist.Where(item => item.Length == labellength).ToList();
            // Duplicates are removed within the new text only; matches against labels already in
            // the list are left for validation to flag.
            var distinctlist = currentlist.Distinct().ToList();
            // The generate dialog supplies the template settings (styles, alignment, options,
            // custom text) for the new labels, so its start-label and count controls are hidden.
            GenerateLabelsDialog glDialog = new GenerateLabelsDialog(MainForm);
            // We don't need these controls in this case
            glDialog.AutomaticModeEditor.StartLabelVisible = false;
            glDialog.AutomaticModeEditor.NumberOfLabelsVisible = false;
            // Closing that dialog without OK leaves the list untouched, even if Yes was chosen
            // earlier.
            if (glDialog.ShowDialog() != DialogResult.OK)
                return;
            // The list is cleared only after both prompts are confirmed.
            if (dialogResult == DialogResult.Yes)
                AdvancedViewLabelsBindingList.Clear();

            AdvancedViewLabelsBindingList.BeginUpdate();
            var templateLabel = glDialog.AutomaticModeEditor.GetExampleLabel();
            AdvancedViewLabelsBindingList.BeginUpdate();
            // With a media type template the last two characters become MediaType and the rest
            // Identifier; e.g. "ABC123L6" gives "ABC123" and "L6".
            AdvancedViewLabelsBindingList.AddRange(distinctlist.Select(s => new TLSBarcodeLabel
            {
                Identifier = hasmediatype ? s.Left(s.Length - 2) : s.ToUpper(),
                MediaType = hasmediatype ? s.Right(2) : string.Empty,
                ColorStyle = templateLabel.ColorStyle,
                BorderStyle = templateLabel.BorderStyle,
                Alignment = templateLabel.Alignment,
                AdvancedOptions = templateLabel.AdvancedOptions,
                Validity = TLSValidityType.NeedsValidation,
                CustomText = templateLabel.CustomText
            }));
            AdvancedViewLabelsBindingList.EndUpdate();
            SettingsChanged?.Invoke(this, new EventArgs());
            // Counts reported: kept labels, duplicates inside the new text, and pieces of the
            // wrong length.
            MainForm.StatusBar.UpdateStatusLabel($"Added {distinctlist.Count} labels. Removed {currentlist.Count - distinctlist.Count} duplicate labels. Removed {oldlist.Count - currentlist.Count} labels having an incorrect format.");
            // The await lets the UI keep running while the message stays up for ten seconds, then
            // the status text is cleared.
            await Task.Delay(10000);
            MainForm.StatusBar.UpdateStatusLabel(string.Empty);
        }



        /// <summary>
        ///     Adds a label to the advanced view list, same as the Insert button.
        /// </summary>
        private void addLabelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The length is passed so the add dialog knows the template's label length.
            var labellength = MainForm.boxTemplate.SelectedSetting.OverallLabelLength;
            AddLabelDialog aldialog = new AddLabelDialog(MainForm);
            // The entered text goes through the same parsing and prompts as file import.
            if (aldialog.GetLabels(labellength) == DialogResult.OK)
                AddLabelsToAdvanceViewFromText(aldialog.Labels);
        }

        /// <summary>
        ///     Adds labels from a file to the advance view list.
        /// </summary>
        private void miAddLabelsFromFile_Click(object sender, EventArgs e)
        {
            // The All Files filter allows any file; its whole content is parsed as text.
            openFileDialog1.Filter = $"Text Files|*.txt|CSV Files|*.csv|All Files|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The whole file is read into memory at once and then parsed like typed text.
                string unparsed = File.ReadAllText(openFileDialog1.FileName);
                AddLabelsToAdvanceViewFromText(unparsed);
            }

        }


        /// <summary>
        ///     Removes the selected labels from the advanced view labels list.
        /// </summary>
        private void miRemoveSelectedLabels_Click(object sender, EventArgs e)
        {
            AdvancedViewLabelsBindingList.BeginUpdate();
            // The selection is copied first, since each removal can change what the list box
            // reports as selected.
            foreach (var item in lbAdvancedViewLabels.SelectedSettings.ToList())
                AdvancedViewLabelsBindingList.Remove(item);
            AdvancedViewLabelsBindingList.EndUpdate();
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Removes all the labels from the advanced view labels list.
        /// </summary>
        private void miRemoveAllLabels_Click(object sender, EventArgs e)
        {
            // Raises SettingsChanged even when the list was already empty.
            AdvancedViewLabelsBindingList.BeginUpdate();
            AdvancedViewLabelsBindingList.Clear();
            AdvancedViewLabelsBindingList.EndUpdate();
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Opens the context menu.
        /// </summary>
        private void btnActions_Click(object sender, EventArgs e)
        {
            // The menu is anchored to whichever control raised the click.
            if (!(sender is Control control))
                return;
            // Placed at the control's bottom-left corner, so it drops down just below the button.
            actionMenuStrip1.Show(control, 0, control.Height);
        }

        /// <summary>
        ///     Adds the generated labels from the GenerageLabels tool. Clears the list first if yes is chosen.
        /// </summary>
        public void miGenerateLabels_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = DialogResult.Yes;
            if (AdvancedViewLabelsBindingList.Count > 0)
                dialogResult = MainForm.ShowLocalizedMessage("Language/Messages/ListContainsItemsDelete", "The manual labels list contains {0} items. Clear the list and continue (yes), keep items and continue (no) or cancel?", "Your attention is required", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, AdvancedViewLabelsBindingList.Count);
            if (dialogResult != DialogResult.Cancel)
                AddLabelsToAdvanceViewFromAutomaticView(dialogResult == DialogResult.Yes);
        }

        /// <summary>
        ///     Handles some key shortcuts for advanced view item management.
        /// </summary>
        private void lbAdvancedViewLabels_KeyDown(object sender, KeyEventArgs e)
        {
            // The handlers are called with null sender and args, so they must not use either.
            if (e.KeyCode == Keys.Delete) miRemoveSelectedLabels_Click(null, null);
            if (e.KeyCode == Keys.Insert) addLabelToolStripMenuItem_Click(null, null);
            if (e.KeyCode == Keys.F2) CreateAdvancedViewLabelRenameTextBox();
        }

        /// <summary>
        ///     Opens the inplace editor with a double click on the advanced view label list.
        /// </summary>
        private void lbAdvancedViewLabels_DoubleClick(object sender, EventArgs e)
        {
            CreateAdvancedViewLabelRenameTextBox();
        }

        /// <summary>
        ///     Renames an advanced view label with the inplace editor.
        /// </summary>
        private void CreateAdvancedViewLabelRenameTextBox()
        {
            // With several rows selected, the selection is narrowed to the first one; with none,
            // no editor opens.
            if (lbAdvancedViewLabels.SelectedItems.Count > 1)
                lbAdvancedViewLabels.SelectedItem = lbAdvancedViewLabels.SelectedItems[0];
            else if (lbAdvancedViewLabels.SelectedItems.Count != 1)
                return;
            // A text box is laid over the selected row's rectangle and prefilled with its label;
            // MaxLength stops typing beyond the template length.
            var tb = new TextBox
            {
                Location = lbAdvancedViewLabels.GetItemRectangle(lbAdvancedViewLabels.SelectedIndex).Location,
                Size = lbAdvancedViewLabels.GetItemRectangle(lbAdvancedViewLabels.SelectedIndex).Size,
                Text = lbAdvancedViewLabels.SelectedSetting.Label,
                BorderStyle = SysWinForms.BorderStyle.FixedSingle,
                MaxLength = MainForm.boxTemplate.SelectedSetting.OverallLabelLength
            };

            // The existing text is selected, so typing replaces it.
            tb.SelectAll();
            tb.KeyPress += tbRenameAdvancedViewLabel_KeyPress;
            tb.KeyDown += tbRenameAdvancedViewLabel_KeyDown;
            tb.LostFocus += tbRenameAdvancedViewLabel_LostFocus;
            // Adding the box as a child of the list box keeps it positioned over the row.
            lbAdvancedViewLabels.Controls.Add(tb);
            tb.Focus();
        }

        /// <summary>
        ///     Completes the inplace editor dialog by accepting the change or dropping the change.
        /// </summary>
        private void tbRenameAdvancedViewLabel_LostFocus(object sender, EventArgs e)
        {
            // Leaving the box commits the edit, the same as pressing Enter.
            FinishRenamingAdvancedViewLabel(sender as TextBox);
        }

        private void tbRenameAdvancedViewLabel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits; Escape is handled in KeyDown as a discard.
            if (e.KeyChar == (char)Keys.Return)
                FinishRenamingAdvancedViewLabel(sender as TextBox);
        }

        /// <summary>
        ///     Completes the inplace editor dialog by dropping the edit.
        /// </summary>
        private void tbRenameAdvancedViewLabel_KeyDown(object sender, KeyEventArgs e)
        {
            var tb = sender as TextBox;
            if (tb == null)
                return;

            // Red text signals that the upper-cased text does not match the supported-character
            // pattern.
            tb.ForeColor = Regex.IsMatch(tb.Text.ToUpper(), Strings.SupportedCharactersRegexPattern) ? Color.Black : Color.Red;
            // Escape removes the editor without applying anything.
            if (e.KeyCode == Keys.Escape)
                FinishRenamingAdvancedViewLabel(tb, false);
        }

        /// <summary>
        ///     Completes the inplace editor dialog.
        /// </summary>
        /// <param name="t">Text to be added to the item in the list.</param>
        /// <param name="applyedit">Commit the text if true or drop it otherwise.</param>
        private void FinishRenamingAdvancedViewLabel(TextBox t, bool applyedit = true)
        {
            // On commit, text that does not match the pattern leaves the editor open, so the user
            // can fix it or press Escape.
            if (applyedit && t.Text != null)
            {
                // The pattern is checked on the upper-cased text, the same way as in the KeyDown
                // colouring.
                if (Regex.IsMatch(t.Text.ToUpper(), Strings.SupportedCharactersRegexPattern))
                {
                    var hasMediaType = MainForm.boxTemplate.SelectedSetting.UsingMediaType;
                    // Splitting mirrors the import path: with a media type, the last two
                    // characters become MediaType; the row is then revalidated.
                    AdvancedViewLabelsBindingList[lbAdvancedViewLabels.SelectedIndex].Identifier = hasMediaType ? t.Text.Left(t.Text.Length - 2) : t.Text;
                    AdvancedViewLabelsBindingList[lbAdvancedViewLabels.SelectedIndex].MediaType = hasMediaType ? t.Text.Right(2) : string.Empty;
                    AdvancedViewLabelsBindingList[lbAdvancedViewLabels.SelectedIndex].Validity = TLSValidityType.NeedsValidation;
                    lbAdvancedViewLabels.Refresh();
                    // LostFocus is unhooked before removal; removing the focused box would
                    // otherwise fire it and re-enter this method on a box already being disposed.
                    t.LostFocus -= tbRenameAdvancedViewLabel_LostFocus;
                    lbAdvancedViewLabels.Controls.Remove(t);
                    t.Dispose();
                    SettingsChanged?.Invoke(this, new EventArgs());
                }

                // Both the successful commit and a rejected commit return here; only the discard
                // path below runs for Escape.
                return;
            }

            // The discard path detaches, removes and disposes the box in the same order as the
            // commit path.
            t.LostFocus -= tbRenameAdvancedViewLabel_LostFocus;
            lbAdvancedViewLabels.Controls.Remove(t);
            t.Dispose();
        }

        /// <summary>
        ///     Generates labels based on the values in the automatic tab and adds them to the advanced view list.
        /// </summary>
        /// <param name="clearlist">Clears the list if true.</param>
        private void AddLabelsToAdvanceViewFromAutomaticView(bool clearlist)
        {
            // The dialog's automatic editor produces the labels; nothing changes if it is not
            // confirmed with OK.
            GenerateLabelsDialog glDialog = new GenerateLabelsDialog(MainForm);
            if (glDialog.ShowDialog() != DialogResult.OK)
                return;
            AdvancedViewLabelsBindingList.BeginUpdate();
            // The list is cleared after the user confirms, so cancelling keeps the old labels.
            if (clearlist)
                AdvancedViewLabelsBindingList.Clear();
            // Every generated label is marked NeedsValidation so the next validation pass checks
            // it against this list.
            glDialog.AutomaticModeEditor.GetTapeLabelList().ToList().ForEach(item =>
            {
                item.Validity = TLSValidityType.NeedsValidation;
                AdvancedViewLabelsBindingList.Add(item);
            });
            AdvancedViewLabelsBindingList.EndUpdate();
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Creates an inplace renamer.
        /// </summary>
        private void miEditLabel_Click(object sender, EventArgs e)
        {
            CreateAdvancedViewLabelRenameTextBox();
        }

        /// <summary>
        ///     Selects all or none of the labels in the advanced view labels list.
        /// </summary>
        private void miSelectall_Click(object sender, EventArgs e)
        {
            // One handler serves both Select all and Select none; the sender decides whether
            // wParam is 1 or 0, and lParam -1 targets every item.
            if (sender == miSelectall)
                SendMessage(lbAdvancedViewLabels.Handle, 0x185, (IntPtr)1, (IntPtr)(-1)); //select all
            else
                SendMessage(lbAdvancedViewLabels.Handle, 0x185, (IntPtr)0, (IntPtr)(-1)); //unselect all
        }

        /// <summary>
        ///     Opens the advanced print options dialog.
        /// </summary>
        private void miAdvancedOptions_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selection.
            if (lbAdvancedViewLabels.SelectedItems.Count == 0) return;
            // The form opens with the first selected label's options and, on OK, writes the result
            // to every selected row.
            AdvancedOptionsForm aoForm = new AdvancedOptionsForm(MainForm)
            {
                AdvancedOptions = AdvancedViewLabelsBindingList[lbAdvancedViewLabels.SelectedIndices[0]].AdvancedOptions
            };
            if (aoForm.ShowDialog() != DialogResult.OK)
                return;
            AdvancedViewLabelsBindingList.BeginUpdate();
            // All selected rows receive the same options object returned by the form.
            foreach (int selectedindex in lbAdvancedViewLabels.SelectedIndices)
            {
                AdvancedViewLabelsBindingList[selectedindex].AdvancedOptions = aoForm.AdvancedOptions;
                AdvancedViewLabelsBindingList[selectedindex].Validity = TLSValidityType.NeedsValidation;
            }

            AdvancedViewLabelsBindingList.EndUpdate();
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The menu is disposed separately after the container, as the existing note
                // explains.
                components.Dispose();
                // Mono's ContextMenuStrip(IContainer) does not add itself to the container.
                actionMenuStrip1.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a one-column table with a 40-pixel row for the Actions button and a
        /// row below it where the owner-drawn, multi-select list box fills the rest. The list box's
        /// context menu holds every action in display order, and the image list holds three blank
        /// 16×16 images keyed ok, attention2 and no at indices 0, 1 and 2.
        /// </summary>
        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedModeEditor));
            this.AdvancedViewTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lbAdvancedViewLabels = new TapeLabels.Classes.TLSUI.TLSBarcodeLabelListBox();
            this.actionMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miGenerateLabels = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.miAddLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddLabelsFromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miSelectall = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectnone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.miSelectedLabels = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsAlignmentMenuItem1 = new TapeLabels.Classes.Alignment.TLSAlignmentMenuItem();
            this.tlsColorStyleMenuItem1 = new TapeLabels.Classes.ColorStyle.TLSColorStyleMenuItem();
            this.tlsBorderStyleMenuItem1 = new TapeLabels.Classes.BorderStyle.TLSBorderStyleMenuItem();
            this.miboxCustomText = new System.Windows.Forms.ToolStripComboBox();
            this.miAdvancedOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miRemoveSelectedLabels = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemoveAllLabels = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.miMoveSelectedLabelUp = new System.Windows.Forms.ToolStripMenuItem();
            this.miMoveSelectedLabelDown = new System.Windows.Forms.ToolStripMenuItem();
            this.btnActions = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.validationImageList = new System.Windows.Forms.ImageList(this.components);
            this.AdvancedViewTableLayoutPanel.SuspendLayout();
            this.actionMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // AdvancedViewTableLayoutPanel
            // 
            this.AdvancedViewTableLayoutPanel.ColumnCount = 1;
            this.AdvancedViewTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.AdvancedViewTableLayoutPanel.Controls.Add(this.lbAdvancedViewLabels, 0, 1);
            this.AdvancedViewTableLayoutPanel.Controls.Add(this.btnActions, 0, 0);
            this.AdvancedViewTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AdvancedViewTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.AdvancedViewTableLayoutPanel.Name = "AdvancedViewTableLayoutPanel";
            this.AdvancedViewTableLayoutPanel.Padding = new System.Windows.Forms.Padding(10);
            this.AdvancedViewTableLayoutPanel.RowCount = 2;
            this.AdvancedViewTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.AdvancedViewTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.AdvancedViewTableLayoutPanel.Size = new System.Drawing.Size(580, 705);
            this.AdvancedViewTableLayoutPanel.TabIndex = 50;
            // 
            // lbAdvancedViewLabels
            // 
            this.lbAdvancedViewLabels.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbAdvancedViewLabels.ContextMenuStrip = this.actionMenuStrip1;
            this.lbAdvancedViewLabels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAdvancedViewLabels.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbAdvancedViewLabels.FormattingEnabled = true;
            this.lbAdvancedViewLabels.ItemHeight = 20;
            this.lbAdvancedViewLabels.Location = new System.Drawing.Point(0, 40);
            this.lbAdvancedViewLabels.MainForm = null;
            this.lbAdvancedViewLabels.Margin = new System.Windows.Forms.Padding(0);
            this.lbAdvancedViewLabels.Name = "lbAdvancedViewLabels";
            this.lbAdvancedViewLabels.SelectedSetting = null;
            this.lbAdvancedViewLabels.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbAdvancedViewLabels.Size = new System.Drawing.Size(580, 665);
            this.lbAdvancedViewLabels.TabIndex = 3;
            this.lbAdvancedViewLabels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbAdvancedViewLabels_KeyDown);
            this.lbAdvancedViewLabels.DoubleClick += new System.EventHandler(this.lbAdvancedViewLabels_DoubleClick);
            // 
            // actionMenuStrip1
            // 
            this.actionMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.actionMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miGenerateLabels,
            this.toolStripSeparator6,
            this.miAddLabel,
            this.miAddLabelsFromFile,
            this.miEditLabel,
            this.toolStripSeparator1,
            this.miSelectall,
            this.miSelectnone,
            this.toolStripSeparator15,
            this.miSelectedLabels,
            this.tlsAlignmentMenuItem1,
            this.tlsColorStyleMenuItem1,
            this.tlsBorderStyleMenuItem1,
            this.miboxCustomText,
            this.miAdvancedOptions,
            this.toolStripSeparator2,
            this.miRemoveSelectedLabels,
            this.miRemoveAllLabels,
            this.toolStripSeparator5,
            this.miMoveSelectedLabelUp,
            this.miMoveSelectedLabelDown});
            this.actionMenuStrip1.Name = "contextMenuStrip1";
            this.actionMenuStrip1.Size = new System.Drawing.Size(319, 610);
            this.actionMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.actionMenuStrip1_Opening);
            // 
            // miGenerateLabels
            // 
            this.miGenerateLabels.Name = "miGenerateLabels";
            this.miGenerateLabels.Size = new System.Drawing.Size(318, 30);
            this.miGenerateLabels.Text = "Get labels from automatic tab";
            this.miGenerateLabels.Click += new System.EventHandler(this.miGenerateLabels_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(315, 6);
            // 
            // miAddLabel
            // 
            this.miAddLabel.Image = ((System.Drawing.Image)(resources.GetObject("miAddLabel.Image")));
            this.miAddLabel.Name = "miAddLabel";
            this.miAddLabel.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.miAddLabel.Size = new System.Drawing.Size(318, 30);
            this.miAddLabel.Text = "Add label";
            this.miAddLabel.Click += new System.EventHandler(this.addLabelToolStripMenuItem_Click);
            // 
            // miAddLabelsFromFile
            // 
            this.miAddLabelsFromFile.Image = ((System.Drawing.Image)(resources.GetObject("miAddLabelsFromFile.Image")));
            this.miAddLabelsFromFile.Name = "miAddLabelsFromFile";
            this.miAddLabelsFromFile.Size = new System.Drawing.Size(318, 30);
            this.miAddLabelsFromFile.Text = "Add Labels from File";
            this.miAddLabelsFromFile.Click += new System.EventHandler(this.miAddLabelsFromFile_Click);
            // 
            // miEditLabel
            // 
            this.miEditLabel.Image = ((System.Drawing.Image)(resources.GetObject("miEditLabel.Image")));
            this.miEditLabel.Name = "miEditLabel";
            this.miEditLabel.ShortcutKeyDisplayString = "";
            this.miEditLabel.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.miEditLabel.Size = new System.Drawing.Size(318, 30);
            this.miEditLabel.Text = "Edit selected label";
            this.miEditLabel.Click += new System.EventHandler(this.miEditLabel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(315, 6);
            // 
            // miSelectall
            // 
            this.miSelectall.Name = "miSelectall";
            this.miSelectall.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.miSelectall.Size = new System.Drawing.Size(318, 30);
            this.miSelectall.Text = "Select all";
            this.miSelectall.Click += new System.EventHandler(this.miSelectall_Click);
            // 
            // miSelectnone
            // 
            this.miSelectnone.Name = "miSelectnone";
            this.miSelectnone.Size = new System.Drawing.Size(318, 30);
            this.miSelectnone.Text = "Select none";
            this.miSelectnone.Click += new System.EventHandler(this.miSelectall_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(315, 6);
            // 
            // miSelectedLabels
            // 
            this.miSelectedLabels.Enabled = false;
            this.miSelectedLabels.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.miSelectedLabels.Name = "miSelectedLabels";
            this.miSelectedLabels.Size = new System.Drawing.Size(318, 30);
            this.miSelectedLabels.Text = "Selected labels";
            // 
            // tlsAlignmentMenuItem1
            // 
            this.tlsAlignmentMenuItem1.Name = "tlsAlignmentMenuItem1";
            this.tlsAlignmentMenuItem1.Size = new System.Drawing.Size(250, 76);
            // 
            // tlsColorStyleMenuItem1
            // 
            this.tlsColorStyleMenuItem1.AccessibleName = "tlsColorStyleMenuItem1";
            this.tlsColorStyleMenuItem1.Margin = new System.Windows.Forms.Padding(0);
            this.tlsColorStyleMenuItem1.Name = "tlsColorStyleMenuItem1";
            this.tlsColorStyleMenuItem1.Size = new System.Drawing.Size(250, 76);
            // 
            // tlsBorderStyleMenuItem1
            // 
            this.tlsBorderStyleMenuItem1.Name = "tlsBorderStyleMenuItem1";
            this.tlsBorderStyleMenuItem1.Size = new System.Drawing.Size(250, 31);
            // 
            // miboxCustomText
            // 
            this.miboxCustomText.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.miboxCustomText.Name = "miboxCustomText";
            this.miboxCustomText.Size = new System.Drawing.Size(121, 23);
            this.miboxCustomText.ToolTipText = "Custom text";
            this.miboxCustomText.TextChanged += new System.EventHandler(this.miboxCustomText_TextChanged);
            // 
            // miAdvancedOptions
            // 
            this.miAdvancedOptions.Name = "miAdvancedOptions";
            this.miAdvancedOptions.Size = new System.Drawing.Size(318, 30);
            this.miAdvancedOptions.Text = "Advanced Options";
            this.miAdvancedOptions.Click += new System.EventHandler(this.miAdvancedOptions_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(315, 6);
            // 
            // miRemoveSelectedLabels
            // 
            this.miRemoveSelectedLabels.Image = ((System.Drawing.Image)(resources.GetObject("miRemoveSelectedLabels.Image")));
            this.miRemoveSelectedLabels.Name = "miRemoveSelectedLabels";
            this.miRemoveSelectedLabels.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.miRemoveSelectedLabels.Size = new System.Drawing.Size(318, 30);
            this.miRemoveSelectedLabels.Text = "Remove";
            this.miRemoveSelectedLabels.Click += new System.EventHandler(this.miRemoveSelectedLabels_Click);
            // 
            // miRemoveAllLabels
            // 
            this.miRemoveAllLabels.Name = "miRemoveAllLabels";
            this.miRemoveAllLabels.Size = new System.Drawing.Size(318, 30);
            this.miRemoveAllLabels.Text = "Remove all";
            this.miRemoveAllLabels.Click += new System.EventHandler(this.miRemoveAllLabels_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(315, 6);
            // 
            // miMoveSelectedLabelUp
            // 
            this.miMoveSelectedLabelUp.Name = "miMoveSelectedLabelUp";
            this.miMoveSelectedLabelUp.ShortcutKeyDisplayString = "";
            this.miMoveSelectedLabelUp.Size = new System.Drawing.Size(318, 30);
            this.miMoveSelectedLabelUp.Text = "Move selected label up";
            this.miMoveSelectedLabelUp.Click += new System.EventHandler(this.moveSelectedLabelUpToolStripMenuItem_Click);
            // 
            // miMoveSelectedLabelDown
            // 
            this.miMoveSelectedLabelDown.Name = "miMoveSelectedLabelDown";
            this.miMoveSelectedLabelDown.ShortcutKeyDisplayString = "";
            this.miMoveSelectedLabelDown.Size = new System.Drawing.Size(318, 30);
            this.miMoveSelectedLabelDown.Text = "Move selected label down";
            this.miMoveSelectedLabelDown.Click += new System.EventHandler(this.moveSelectedLabelDownToolStripMenuItem_Click);
            // 
            // btnActions
            // 
            this.btnActions.Location = new System.Drawing.Point(3, 3);
            this.btnActions.MinimumSize = new System.Drawing.Size(130, 0);
            this.btnActions.Name = "btnActions";
            this.btnActions.Size = new System.Drawing.Size(130, 27);
            this.btnActions.TabIndex = 2;
            this.btnActions.Text = "Actions";
            this.btnActions.UseVisualStyleBackColor = true;
            this.btnActions.Click += new System.EventHandler(this.btnActions_Click);
            // 
            // validationImageList
            // 
            this.validationImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("validationImageList.ImageStream")));
            // Blank placeholders for ok, attention2 and no: the .resx holds no image stream (Mono cannot serialise one).
            this.validationImageList.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            this.validationImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.validationImageList.Images.SetKeyName(0, "ok.png");
            this.validationImageList.Images.SetKeyName(1, "attention2.png");
            this.validationImageList.Images.SetKeyName(2, "no.png");
            // 
            // AdvancedModeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AdvancedViewTableLayoutPanel);
            this.Name = "AdvancedModeEditor";
            this.Size = new System.Drawing.Size(580, 705);
            this.AdvancedViewTableLayoutPanel.ResumeLayout(false);
            this.actionMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
