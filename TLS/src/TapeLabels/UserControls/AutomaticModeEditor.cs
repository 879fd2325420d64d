/*
 * Edits the settings for automatic label mode and builds a numbered series of barcode labels from
 * them. CreateTextBoxes keeps one letter editor per character of the template's label length, and
 * ResetAll fills those editors with a start label and resets every other input to its default. The
 * key, click and text handlers on the letter boxes move focus between boxes, switch positions
 * between Fixed and Variable, and raise SettingsChanged. GetTapeLabelList reads the boxes into
 * parallel arrays and takes the start label as typed. It then calls GetFollower repeatedly, capped
 * by MaxLabelsPossible. Refresh draws the combo previews from GetExampleLabel, which is the first
 * label of a one-label run, so GetTapeLabelList also needs _template to have been set by
 * CreateTextBoxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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
using TapeLabelStudio.Resources;
using TapeLabelStudio.UIExtensions;

namespace TapeLabels.UserControls
{
    /// <summary>
    /// The owner passed to the base constructor is also given to the three style combos. Its shared
    /// style lists, colours, localisation, status bar and RunningActions counter are used
    /// throughout.
    /// </summary>
    public class AutomaticModeEditor : TLSUserControl, ITLSModeEditor
    {
        /// <summary>
        /// Holds the last non-null template passed to CreateTextBoxes. Its UsingMediaType decides
        /// whether the media type box is shown, whether focus moves on to it after the last letter,
        /// and whether its text goes into the labels.
        /// </summary>
        private TLSXMLTemplate _template;

        private TableLayoutPanel AutomaticViewTableLayoutPanel;
        private Label lblAlignment;
        private Label lblColorStyle;
        public TextBox txtCustomtext;
        public TLSBorderStyleComboBox boxBorderStyle;
        private Label lblLabelcount;
        private Label lblCustomtext;
        private Label lblBorderStyle;
        private Label lblFirstlabel;
        private FlowLayoutPanel flowLayoutPanel1;
        public TextBox txtMediaType;
        private FlowLayoutPanel flowLayoutPanel2;
        /// <summary>
        /// Maximum is set to 500000 in InitializeComponent, and Minimum keeps the NumericUpDown
        /// default of 0, so the clamp in ResetAll leaves 100.
        /// </summary>
        public NumericUpDown nudLabelsToPrint;
        private Label lblMaxLabels;
        private Button btnMoreOptions;
        public TLSAlignmentComboBox boxAlignment;
        public TLSColorStyleComboBox boxColorStyle;

        /// <summary>
        /// ResetAll sets this to AntialiasingLabel. It is replaced only when the advanced options
        /// dialog closes with OK, and it is copied into every generated label.
        /// </summary>
        public TLSAdvancedOptions AutomaticModeAdvancedOptions { get; set; }

        /// <summary>
        /// Raised with this control as sender whenever an edit may change the labels. That covers
        /// combo commits, text in the custom and media type boxes, the count, and letter box text
        /// or mode changes.
        /// </summary>
        public event EventHandler SettingsChanged;

        /// <summary>
        /// ResetAll runs last because it selects items in the bound combos and reads MainForm's
        /// template combo to build the letter boxes.
        /// </summary>
        public AutomaticModeEditor(MainForm owner) : base(owner)
        {
            InitializeComponent();
            boxAlignment.SetDoubleBuffered();
            boxBorderStyle.SetDoubleBuffered();
            boxColorStyle.SetDoubleBuffered();

            // Each combo gets its own BindingContext, so their selections do not follow each other
            // through the shared lists.
            boxColorStyle.BindingContext = new BindingContext();
            boxColorStyle.DataSource = MainForm.ColorStylesBindingList;

            boxBorderStyle.BindingContext = new BindingContext();
            boxBorderStyle.DataSource = MainForm.BorderStylesBindingList;

            // Under Mono a bound combo drops its selection when its list changes (a style cloned or
            // deleted): the style selected before is selected again, or the first when it is gone.
            TLSXMLColorStyle colorStyle = null;
            TLSXMLBorderStyle borderStyle = null;
            // Only a non-null selection is remembered, so the ?? keeps the previous style while
            // the combo briefly reports no selection during a list change.
            boxColorStyle.SelectedIndexChanged += (sender, e) => colorStyle = boxColorStyle.SelectedSetting ?? colorStyle;
            boxBorderStyle.SelectedIndexChanged += (sender, e) => borderStyle = boxBorderStyle.SelectedSetting ?? borderStyle;
            // Example: if the remembered style was deleted, IndexOf gives -1 and Math.Min(0, Count
            // - 1) gives 0, so the first item is selected. With an empty list both give -1, which
            // clears the selection.
            MainForm.ColorStylesBindingList.ListChanged += (sender, e) => boxColorStyle.SelectedIndex = Math.Max(MainForm.ColorStylesBindingList.IndexOf(colorStyle), Math.Min(0, boxColorStyle.Items.Count - 1));
            MainForm.BorderStylesBindingList.ListChanged += (sender, e) => boxBorderStyle.SelectedIndex = Math.Max(MainForm.BorderStylesBindingList.IndexOf(borderStyle), Math.Min(0, boxBorderStyle.Items.Count - 1));

            nudLabelsToPrint.MouseWheel += MainForm.Form1_MouseWheel;
            boxAlignment.MouseWheel += MainForm.Form1_MouseWheel;
            boxColorStyle.MouseWheel += MainForm.Form1_MouseWheel;
            boxBorderStyle.MouseWheel += MainForm.Form1_MouseWheel;

            boxColorStyle.MainForm = owner;
            boxBorderStyle.MainForm = owner;
            boxAlignment.MainForm = owner;

            ResetAll();
        }

        /// <summary>
        /// Rows 6 and 7 hold the first-label caption and letter panel, and rows 10 and 11 hold the
        /// count caption and count panel. A height of 0 collapses them. The shown heights must stay
        /// in step with any row changes in InitializeComponent.
        /// </summary>
        public bool StartLabelVisible
        {
            set
            {
                lblFirstlabel.Visible = value;
                HiderOrShowTextBoxes(value);
                if (!value)
                {
                    AutomaticViewTableLayoutPanel.RowStyles[6].Height = 0;
                    AutomaticViewTableLayoutPanel.RowStyles[7].Height = 0;
                    AutomaticViewTableLayoutPanel.RowStyles[10].Height = 0;
                    AutomaticViewTableLayoutPanel.RowStyles[11].Height = 0;
                    return;
                }
                AutomaticViewTableLayoutPanel.RowStyles[6].Height = 25;
                AutomaticViewTableLayoutPanel.RowStyles[7].Height = 49;
                AutomaticViewTableLayoutPanel.RowStyles[10].Height = 49;
                AutomaticViewTableLayoutPanel.RowStyles[11].Height = 37;
            }
        }

        /// <summary>
        /// Hides only the count input and its caption. Unlike StartLabelVisible, it leaves the row
        /// heights unchanged, and lblMaxLabels stays visible.
        /// </summary>
        public bool NumberOfLabelsVisible
        {
            set
            {
                nudLabelsToPrint.Visible = value;
                lblLabelcount.Visible = value;
            }
        }

        /// <summary>
        /// The requested count is capped by the number of combinations the current boxes allow.
        /// </summary>
        public int NumberOfLabels => Math.Min((int) nudLabelsToPrint.Value, MaxLabelsPossible());

        /// <summary>
        /// Ordered left to right as the characters of the label, and in the same order as the boxes
        /// in flowLayoutPanel1. The focus handlers, MaxLabelsPossible and GetTapeLabelList all rely
        /// on this order.
        /// </summary>
        public List<LabelLetterEditor> LabelTextBoxes = new List<LabelLetterEditor>();

        /// <summary>
        /// Restores every input to its default and rebuilds the alignment list. It ends with
        /// Refresh so that the previews and the maximum count match the new values.
        /// </summary>
        public void ResetAll()
        {
            boxAlignment.Items.Clear();
            // The designer's string items are cleared and replaced by the alignment type objects.
            // Each DisplayName is swapped for the localized text, with the current DisplayName
            // passed as the default.
            boxAlignment.Items.AddRange(TLSAlignmentType.GetAll<TLSAlignmentType>().Update(at => at.DisplayName =
                        MainForm.GetLocalizedText(
                            "Language/Types/" + TLSAlignmentType.LocalizationTypeIdentifier + "/" +
                            at.LocalizationIdentifier, at.DisplayName)).Cast<object>().ToArray());
            if (boxAlignment.Items.Count > 0) boxAlignment.SelectedIndex = 0;
            // Index 0 is selected only when a list has items, because setting SelectedIndex to 0
            // on an empty combo throws.
            if (boxColorStyle.Items.Count > 0) boxColorStyle.SelectedIndex = 0;
            if (boxBorderStyle.Items.Count > 0) boxBorderStyle.SelectedIndex = 0;
            // The template selected in MainForm decides how many boxes exist. If no template is
            // selected, the existing boxes and _template stay as they were.
            CreateTextBoxes(MainForm.boxTemplate.SelectedSetting);
            txtMediaType.Text = "MT";
            // Defaults to 100, clamped into the control's Minimum..Maximum range so that setting
            // Value cannot throw.
            nudLabelsToPrint.Value = Convert.ToDecimal(Math.Max(Convert.ToDouble(nudLabelsToPrint.Minimum),
                Math.Min(100, Convert.ToDouble(nudLabelsToPrint.Maximum))));
            AutomaticModeAdvancedOptions = TLSAdvancedOptions.AntialiasingLabel;

            // Fills the boxes with a start label, one character per box, and marks every box
            // Variable.
            if (LabelTextBoxes.Any())
            {
                // Example: with eight boxes the start label is "TLS10000", and with six it is
                // "TLS100".
                var startLabel = "TLS1" + new string('0', LabelTextBoxes.Count - 4);
                for (var i = 0; i < LabelTextBoxes.Count; i++)
                {
                    LabelTextBoxes[i].LabelLetterTextBox.Text = startLabel[i].ToString();
                    // LastText is the value Validating falls back to, so it has to be updated
                    // together with Text.
                    LabelTextBoxes[i].LabelLetterTextBox.LastText =
                        LabelTextBoxes[i].LabelLetterTextBox.Text;
                    LabelTextBoxes[i].Mode = LabelLetterMode.Variable;
                }
            }

            // Unlicensed runs show a fixed credit line and lock the box. GetTapeLabelList writes
            // the same credit into every label, whatever the box holds.
            if (!Program.Licensed)
            {
                txtCustomtext.Text = "Created by " + Program.Name;
                txtCustomtext.Enabled = false;
            }

            // Calls the override below, so the previews and the maximum count are rebuilt from the
            // reset values.
            Refresh();
        }

        /// <summary>
        /// The combo previews draw the first label of the current settings, so the previews are
        /// rebuilt before the combos repaint.
        /// </summary>
        public override void Refresh()
        {
            boxColorStyle.PreviewLabel = GetExampleLabel();
            boxAlignment.PreviewLabel = GetExampleLabel();
            // The maximum is recomputed on every refresh, because any change to a character or to
            // a Fixed/Variable mode can change it.
            lblMaxLabels.Text = MainForm.GetLocalizedText("Language/Messages/MaximumLabels", " of max. {0}",
                MaxLabelsPossible());

            boxAlignment.Refresh();
            boxColorStyle.Refresh();
            boxBorderStyle.Refresh();

            base.Refresh();
        }

        /// <summary>
        /// Used by StartLabelVisible. It shows or hides every letter box together with the media
        /// type box.
        /// </summary>
        private void HiderOrShowTextBoxes(bool visible)
        {
            LabelTextBoxes.ForEach(item => item.Visible = visible);
            txtMediaType.Visible = visible;
        }

        /// <summary>
        /// Grows or trims the letter boxes to the template's LabelLength, keeping any existing
        /// boxes and their contents. A null template is ignored and leaves _template unchanged.
        /// </summary>
        public void CreateTextBoxes(TLSXMLTemplate template)
        {
            if (template == null) return;
            _template = template;
            // A later StartLabelVisible call can set this visibility again through
            // HiderOrShowTextBoxes.
            txtMediaType.Visible = _template.UsingMediaType;
            if (LabelTextBoxes.Count != _template.LabelLength)
            {
                if (LabelTextBoxes.Count > _template.LabelLength)
                {
                    // Boxes are removed from the end, so the leading characters keep their text
                    // and mode.
                    while (LabelTextBoxes.Count > _template.LabelLength)
                    {
                        LabelTextBoxes[LabelTextBoxes.Count - 1].Dispose();
                        LabelTextBoxes.RemoveAt(LabelTextBoxes.Count - 1);
                    }
                }
                else
                {
                    // New boxes start with "L" and LabelLetterEditor's default mode. Inside the
                    // flow panel, TabIndex 10 + i orders them left to right ahead of txtMediaType,
                    // whose TabIndex is 50.
                    for (var i = LabelTextBoxes.Count; i < _template.LabelLength; i++)
                    {
                        var labelLetterEditor = new LabelLetterEditor
                        {
                            Size = new Size(25, 20),
                            Margin = new Padding(0, 0, 3, 0),
                            ColorFixed = MainForm.ColorFixed,
                            ColorVariable = MainForm.ColorVariable,
                            TabIndex = 10 + i,
                            LabelLetterTextBox =
                            {
                                Font = new Font(Font.Name, 12f, FontStyle.Bold, GraphicsUnit.Point, 0),
                                Text = "L"
                            }
                        };
                        // A box's own SettingsChanged is passed on with this control as the
                        // sender, so listeners see only one source.
                        labelLetterEditor.SettingsChanged += (sender, args) => SettingsChanged?.Invoke(this, new EventArgs());
                        labelLetterEditor.LabelLetterTextBox.Click += LetterTextBox_Click;
                        labelLetterEditor.LabelLetterTextBox.DoubleClick += LetterTextBox_DoubleClick;
                        labelLetterEditor.LabelLetterTextBox.KeyPress += LetterTextBox_KeyPress;
                        labelLetterEditor.LabelLetterTextBox.KeyUp += LetterTextBox_KeyUp;
                        labelLetterEditor.LabelLetterTextBox.TextChanged += LetterTextBox_TextChanged;
                        labelLetterEditor.LabelLetterTextBox.Validating += LetterTextBox_Validating;
                        labelLetterEditor.LabelLetterTextBox.GotFocus += LabelLetterTextBox_GotFocus;
                        MainForm.LocalizeContainer(labelLetterEditor, null, MainForm.toolTip1, null);
                        flowLayoutPanel1.Controls.Add(labelLetterEditor);
                        LabelTextBoxes.Add(labelLetterEditor);
                        // The text box is centred vertically only after the editor is added,
                        // because its height is known from then on.
                        labelLetterEditor.LabelLetterTextBox.Top =
                            (labelLetterEditor.Height - labelLetterEditor.LabelLetterTextBox.Height) / 2;
                    }
                    // Re-adding txtMediaType moves it to the end of the flow panel, so it stays
                    // after any newly appended letter boxes.
                    flowLayoutPanel1.Controls.Remove(txtMediaType);
                    flowLayoutPanel1.Controls.Add(txtMediaType);
                }
            }
        }

        /// <summary>
        /// Selecting the box's single character when it gains focus means the next keystroke
        /// replaces it rather than adding to it.
        /// </summary>
        private void LabelLetterTextBox_GotFocus(object sender, EventArgs e)
        {
            (sender as TLSLabelLetterTextBox)?.SelectAll();
        }

        /// <summary>
        /// A click selects the character too, matching the behaviour on focus.
        /// </summary>
        private void LetterTextBox_Click(object sender, EventArgs e)
        {
            (sender as TLSLabelLetterTextBox)?.SelectAll();
        }

        /// <summary>
        /// Moving focus to the next box lets the user type a label one character per box. The 200
        /// ms wait is awaited on the UI thread, so typing stays responsive; the second wait delays
        /// only the end of this handler.
        /// </summary>
        private async void LetterTextBox_TextChanged(object sender, EventArgs e)
        {
            // The blank check comes after the sender test. Clearing a box, for example with
            // Backspace, therefore does not move focus on.
            if (!(sender is TLSLabelLetterTextBox textBox)) return;
            var labelLetterEditor = textBox.LabelLetterEditor();
            if (string.IsNullOrWhiteSpace(textBox?.Text)) return;
            var index = LabelTextBoxes.IndexOf(labelLetterEditor);

            if (index < LabelTextBoxes.Count - 1)
            {
                await Task.Delay(200);
                LabelTextBoxes[index + 1].LabelLetterTextBox.Focus();
                LabelTextBoxes[index + 1].LabelLetterTextBox.SelectAll();
                await Task.Delay(200);
            }
            else if (index == LabelTextBoxes.Count - 1 && _template.UsingMediaType)
            {
                await Task.Delay(200);
                txtMediaType.Focus();
                txtMediaType.SelectAll();
                await Task.Delay(200);
            }
        }

        /// <summary>
        /// A character outside the letter and digit sets cannot vary, so double-clicking it forces
        /// Fixed instead of toggling.
        /// </summary>
        private void LetterTextBox_DoubleClick(object sender, EventArgs e)
        {
            if (!(sender is TLSLabelLetterTextBox textBoxLetter)) return;
            var labelLetterEditor = textBoxLetter.LabelLetterEditor();

            // string.Contains is a substring test, and an empty Text is contained in every string,
            // so an empty box is toggled rather than forced to Fixed.
            if (!(Strings.SupportedCharactersLetters + Strings.SupportedCharactersNumbers).Contains(textBoxLetter.Text))
            {
                labelLetterEditor.Mode = LabelLetterMode.Fixed;
            }
            else
            {
                labelLetterEditor.ToggleMode();
            }

            textBoxLetter.SelectionLength = 0;
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Right arrow with SelectionStart 1 means the caret is after the box's single character.
        /// Tab and Shift keys only move focus, so they do not raise SettingsChanged.
        /// </summary>
        private void LetterTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (!(sender is TLSLabelLetterTextBox textBoxLetter)) return;
            var labelLetterEditor = textBoxLetter.LabelLetterEditor();
            var index = LabelTextBoxes.IndexOf(labelLetterEditor);

            // SelectionStart 0 means the caret is before the character, so Left moves to the
            // previous box. In the first box nothing happens.
            if (e.KeyCode == Keys.Left && textBoxLetter.SelectionStart == 0 && index > 0)
            {
                LabelTextBoxes[index - 1].LabelLetterTextBox.Focus();
                LabelTextBoxes[index - 1].LabelLetterTextBox.SelectAll();
            }
            else if (e.KeyCode == Keys.Right && textBoxLetter.SelectionStart == 1 &&
                     index < LabelTextBoxes.Count - 1)
            {
                LabelTextBoxes[index + 1].LabelLetterTextBox.Focus();
                LabelTextBoxes[index + 1].LabelLetterTextBox.SelectAll();
            }
            else if (e.KeyCode == Keys.Right && textBoxLetter.SelectionStart == 1 &&
                     index == LabelTextBoxes.Count - 1 && _template.UsingMediaType)
            {
                txtMediaType.Focus();
                txtMediaType.SelectAll();
            }
            else if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.LShiftKey &&
                     e.KeyCode != Keys.RShiftKey)
                SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Keys the list does not support are swallowed by setting e.Handled. editingKeys also
        /// lets through Backspace, Tab and the control characters 3 and 22, which are produced by
        /// Ctrl+C and Ctrl+V. A supported key that is neither a letter nor a digit switches the box
        /// to Fixed, because such a character cannot be stepped.
        /// </summary>
        private void LetterTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // (char) Keys.Back is 8 and (char) Keys.Tab is 9, the same code points as the
            // Backspace and Tab characters.
            var editingKeys = (char) Keys.Back + "" + (char) Keys.Tab + Convert.ToChar(3) +
                              Convert.ToChar(22);
            var totalSupportedChars = Strings.SupportedCharacters + editingKeys;
            var supportedCharsStringWithoutFixed =
                Strings.SupportedCharactersLetters + Strings.SupportedCharactersNumbers + editingKeys;
            // The key is upper-cased before the checks, so a lower-case letter passes whenever its
            // upper-case form is supported.
            var keyText = e.KeyChar.ToString().ToUpper();
            e.Handled = !totalSupportedChars.Contains(keyText);
            // The editing keys are in the non-fixed set, so Backspace, Tab, copy and paste never
            // force a box to Fixed.
            var fixedKey = !supportedCharsStringWithoutFixed.Contains(keyText);

            // e.Handled is set before the sender test, so the key is filtered even when the sender
            // is some other control.
            if (!(sender is TLSLabelLetterTextBox letterTextBox)) return;
            var labelLetterEditor = letterTextBox.LabelLetterEditor();
            // This only moves a box from Variable to Fixed. A Fixed box is never made Variable
            // here.
            if (fixedKey && labelLetterEditor.Mode == LabelLetterMode.Variable)
                labelLetterEditor.Mode = LabelLetterMode.Fixed;
        }

        /// <summary>
        /// Only a single supported character is accepted. Anything else reverts to LastText.
        /// SettingsChanged is raised only when the accepted value actually differs.
        /// </summary>
        private void LetterTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!(sender is TLSLabelLetterTextBox letterTextBox)) return;
            // Both tests are needed because Contains is a substring test. A two-character run from
            // the supported set would pass Contains alone.
            if (letterTextBox.Text.Length == 1 && Strings.SupportedCharacters.Contains(letterTextBox.Text))
            {
                if (letterTextBox.LastText != letterTextBox.Text)
                {
                    letterTextBox.LastText = letterTextBox.Text;
                    SettingsChanged?.Invoke(this, new EventArgs());
                }
            }
            else
            {
                letterTextBox.Text = letterTextBox.LastText;
            }
        }

        /// <summary>
        /// Counts how many distinct labels the boxes can produce. Each variable box contributes the
        /// size of the set its current character belongs to, and each fixed box contributes 1.
        /// Example: six boxes with two variable digits and a ten-character digit set give 10 * 10 =
        /// 100. With no boxes the result is 1.
        /// </summary>
        public int MaxLabelsPossible()
        {
            try
            {
                var boxCount = LabelTextBoxes.Count;
                var labelsPossible = 1;

                for (var i = 0; i < boxCount; i++)
                {
                    var variable = LabelTextBoxes[i].Mode == LabelLetterMode.Variable;
                    // An empty box makes Text[0] throw. The catch then returns 0, and that 0 caps
                    // NumberOfLabels and GetTapeLabelList to zero labels.
                    var firstChar = LabelTextBoxes[i].LabelLetterTextBox.Text[0];
                    // Any character that is not a digit is counted against the letter set,
                    // including one that is in neither set.
                    var characterSet = MainForm.SupportedCharactersNumbers.Contains(firstChar.ToString())
                        ? MainForm.SupportedCharactersNumbers
                        : MainForm.SupportedCharactersLetters;
                    // Example: a Variable "7" counts the full length of the digit set, and a Fixed
                    // "T" counts 1.
                    var possibilities = variable ? characterSet.Length : 1;
                    labelsPossible *= possibilities;
                }

                return labelsPossible;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Steps the label one position like an odometer, working from the rightmost character.
        /// Fixed positions are skipped, so a carry passes straight over them. A variable position
        /// advances to the next character of its own set and stops. If it already holds the last
        /// character of that set, it wraps to the set's first character and the carry moves one
        /// place left. Example: with "A" then a digit at the end of the digit set, the digit wraps
        /// and "A" becomes the next letter. If every variable position wraps, the label starts
        /// again from the first characters. The array is changed in place and also returned.
        /// </summary>
        public char[] GetFollower(char[] label, bool[] variable, string[] content)
        {
            for (var j = label.Length - 1; j >= 0; j--)
            {
                // label, variable and content must all be the length of label. content[j] is read
                // only at variable positions.
                if (!variable[j]) continue;
                // IndexOf gives -1 for a character outside the set, and -1 is less than Length -
                // 1, so such a character moves to content[j][0].
                if (content[j].IndexOf(label[j]) < content[j].Length - 1)
                {
                    label[j] = content[j][content[j].IndexOf(label[j]) + 1];
                    break;
                }

                // Reached only when the position already held its last character. It wraps to the
                // first character, and the loop carries to the next position on the left.
                label[j] = content[j][0];
            }

            return label;
        }

        /// <summary>
        /// Returns the first item of a one-label run, or null when GetTapeLabelList returns an
        /// empty list.
        /// </summary>
        public TLSBarcodeLabel GetExampleLabel() => GetTapeLabelList(1).FirstOrDefault();
        /// <summary>
        /// Passes the raw count, unlike NumberOfLabels. GetTapeLabelList applies the same
        /// MaxLabelsPossible cap itself.
        /// </summary>
        public List<TLSBarcodeLabel> GetTapeLabelList() => GetTapeLabelList((int) nudLabelsToPrint.Value);

        /// <summary>
        /// Every exit lowers MainForm.RunningActions exactly once after the increment here, so the
        /// counter stays balanced even on early returns.
        /// </summary>
        public List<TLSBarcodeLabel> GetTapeLabelList(int maxlabels)
        {
            MainForm.RunningActions++;
            var barcodeLabels = new List<TLSBarcodeLabel>();
            // If any combo has no selection, the result is an empty list, and GetExampleLabel then
            // gives null.
            if (boxAlignment.SelectedSetting == null || boxBorderStyle.SelectedSetting == null ||
                boxColorStyle.SelectedSetting == null)
            {
                MainForm.RunningActions--;
                return barcodeLabels;
            }

            // Each array below has one slot per box and is indexed in step with LabelTextBoxes.
            var tapeNumberLength = LabelTextBoxes.Count;
            var mediaType = string.Empty;
            if (_template.UsingMediaType)
                mediaType = txtMediaType.Text;
            var label = new char[tapeNumberLength];
            var characterSetContent = new string[tapeNumberLength];
            var variable = new bool[tapeNumberLength];
            try
            {
                for (var i = 0; i < tapeNumberLength; i++)
                {
                    // An empty box throws here, and the catch returns an empty list.
                    label[i] = LabelTextBoxes[i].LabelLetterTextBox.Text[0];
                    // Each position's set is chosen once, from its start character. A position
                    // that starts on a digit therefore stays within digits for the whole series.
                    characterSetContent[i] = MainForm.SupportedCharactersNumbers.Contains(label[i].ToString())
                        ? MainForm.SupportedCharactersNumbers
                        : MainForm.SupportedCharactersLetters;
                    variable[i] = LabelTextBoxes[i].Mode == LabelLetterMode.Variable;
                }
            }
            catch (Exception)
            {
                MainForm.RunningActions--;
                return barcodeLabels;
            }

            // The first label is the start label exactly as typed. That is why the loop below
            // starts at 1 and advances with GetFollower before adding each further label.
            var baseString = new string(label);

            // The start label and the media type are checked together against the supported
            // pattern. If the check fails, the result is an empty list rather than invalid labels.
            if (!Regex.IsMatch(baseString + mediaType, MainForm.SupportedCharactersPattern))
            {
                MainForm.RunningActions--;
                return barcodeLabels;
            }

            // The colour and border styles are read once, so every label shares the same style
            // objects. The alignment is read again for each label.
            var colorStyle = boxColorStyle.SelectedSetting;
            var borderStyle = boxBorderStyle.SelectedSetting;
            barcodeLabels.Add(new TLSBarcodeLabel
            {
                Identifier = baseString,
                MediaType = mediaType,
                Alignment = boxAlignment.SelectedSetting,
                BorderStyle = borderStyle,
                ColorStyle = colorStyle,
                AdvancedOptions = AutomaticModeAdvancedOptions,
                CustomText = Program.Licensed ? txtCustomtext.Text : "Created by " + Program.Name
            });

            // The requested count is capped by the number of distinct combinations, so the series
            // never wraps round to repeat itself.
            var totalLabels = Math.Min(maxlabels, MaxLabelsPossible());
            var statusText = MainForm.GetLocalizedText("Language/Messages/CreatingLabelsStatus",
                "Creating labels... {0}%");
            // Example: with maxlabels 3 and a cap above 3, the loop runs for i = 1 and 2 and adds
            // two followers after the start label.
            for (var i = 1; i < totalLabels; i++)
            {
                // The percentage is based on the capped total. Example: i = 50 of 200 gives 25%.
                var progress = (int) Math.Min(i * 100.0 / totalLabels, 100);
                CodePack.SetTaskbarProgress(MainForm, progress);
                // Cancellation is checked before each label is built, so the labels already built
                // are kept and returned.
                if (MainForm.Cancelled) break;
                MainForm.StatusBar.UpdateStatusLabel(string.Format(statusText, progress));
                // DoEvents lets the status bar repaint during long runs. It also lets a cancel
                // request set MainForm.Cancelled while this loop is running.
                Application.DoEvents();
                label = GetFollower(label, variable, characterSetContent);
                barcodeLabels.Add(new TLSBarcodeLabel
                {
                    Alignment = boxAlignment.SelectedSetting,
                    BorderStyle = borderStyle,
                    ColorStyle = colorStyle,
                    AdvancedOptions = AutomaticModeAdvancedOptions,
                    CustomText = Program.Licensed ? txtCustomtext.Text : "Created by " + Program.Name,
                    Identifier = new string(label),
                    MediaType = mediaType
                });
            }

            MainForm.RunningActions--;
            return barcodeLabels;
        }

        private void txtMediaType_DoubleClick(object sender, EventArgs e)
        {
            // A null or empty result from the dialog keeps the current text. SettingsChanged is
            // raised in either case.
            var mediaType = MediaTypesForm.GetMediaType(txtMediaType.Text, MainForm);
            if (!string.IsNullOrEmpty(mediaType)) txtMediaType.Text = mediaType;
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        private void btnMoreOptions_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current options. A cancel leaves them unchanged and
            // raises nothing.
            var advancedOptionsOptionsForm = new AdvancedOptionsForm(MainForm)
            {
                AdvancedOptions = AutomaticModeAdvancedOptions
            };
            if (advancedOptionsOptionsForm.ShowDialog() != DialogResult.OK) return;
            AutomaticModeAdvancedOptions = advancedOptionsOptionsForm.AdvancedOptions;
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Adds the colour and border styles' XML only when each is selected, so with neither
        /// selected the dictionary is empty.
        /// </summary>
        public Dictionary<string, string> GetSettingsForErrorReport()
        {
            var setting = new Dictionary<string, string>();
            var labelColorStyle = boxColorStyle.SelectedSetting;
            if (labelColorStyle != null) setting.Add("ColorStyle", labelColorStyle.XMLString);

            var borderStyle = boxBorderStyle.SelectedSetting;
            if (borderStyle != null) setting.Add("BorderStyle", borderStyle.XMLString);

            return setting;
        }

        /// <summary>
        /// A shared handler. InitializeComponent also wires it to TextChanged on txtCustomtext and
        /// txtMediaType, to the other two combos' SelectionChangeCommitted and to
        /// nudLabelsToPrint's ValueChanged.
        /// </summary>
        private void boxAlignment_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SettingsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// AutoSize lets the row grow when the letter boxes wrap onto several lines.
        /// </summary>
        private void flowLayoutPanel1_Resize(object sender, EventArgs e)
        {
            // The row is looked up from the panel's position, which is row 7 in
            // InitializeComponent. Once its SizeType is AutoSize, the row follows the panel's
            // content height.
            AutomaticViewTableLayoutPanel.RowStyles[
                    AutomaticViewTableLayoutPanel.GetPositionFromControl(flowLayoutPanel1).Row]
                .SizeType = SizeType.AutoSize;
        }

        private void txtMediaType_KeyUp(object sender, KeyEventArgs e)
        {
            // Left at the start of the media type box moves back to the last letter box, the
            // reverse of the Right handling in LetterTextBox_KeyUp.
            if (e.KeyCode == Keys.Left && txtMediaType.SelectionStart == 0 && LabelTextBoxes.Count > 0)
            {
                LabelTextBoxes.Last().LabelLetterTextBox.Focus();
                LabelTextBoxes.Last().LabelLetterTextBox.SelectAll();
            }
        }

        private void AutomaticViewTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// components is disposed only on an explicit Dispose, not from a finalizer. base.Dispose
        /// runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a single-column table with 14 rows, and StartLabelVisible and
        /// flowLayoutPanel1_Resize depend on these row indexes. The alignment strings added here
        /// are replaced by ResetAll. txtMediaType is limited to two upper-case characters.
        /// </summary>
        protected void InitializeComponent()
        {
            AutomaticViewTableLayoutPanel = new TableLayoutPanel();
            lblAlignment = new Label();
            boxAlignment = new TLSAlignmentComboBox();
            lblColorStyle = new Label();
            txtCustomtext = new TextBox();
            boxBorderStyle = new TLSBorderStyleComboBox();
            lblLabelcount = new Label();
            lblCustomtext = new Label();
            lblBorderStyle = new Label();
            boxColorStyle = new TLSColorStyleComboBox();
            lblFirstlabel = new Label();
            flowLayoutPanel1 = new FlowLayoutPanel();
            txtMediaType = new TextBox();
            flowLayoutPanel2 = new FlowLayoutPanel();
            nudLabelsToPrint = new NumericUpDown();
            lblMaxLabels = new Label();
            btnMoreOptions = new Button();
            AutomaticViewTableLayoutPanel.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            nudLabelsToPrint.BeginInit();
            SuspendLayout();

            AutomaticViewTableLayoutPanel.AutoSize = true;
            AutomaticViewTableLayoutPanel.ColumnCount = 1;
            AutomaticViewTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            AutomaticViewTableLayoutPanel.Controls.Add(lblAlignment, 0, 0);
            AutomaticViewTableLayoutPanel.Controls.Add(boxAlignment, 0, 1);
            AutomaticViewTableLayoutPanel.Controls.Add(lblColorStyle, 0, 2);
            AutomaticViewTableLayoutPanel.Controls.Add(txtCustomtext, 0, 9);
            AutomaticViewTableLayoutPanel.Controls.Add(boxBorderStyle, 0, 5);
            AutomaticViewTableLayoutPanel.Controls.Add(lblLabelcount, 0, 10);
            AutomaticViewTableLayoutPanel.Controls.Add(lblCustomtext, 0, 8);
            AutomaticViewTableLayoutPanel.Controls.Add(lblBorderStyle, 0, 4);
            AutomaticViewTableLayoutPanel.Controls.Add(boxColorStyle, 0, 3);
            AutomaticViewTableLayoutPanel.Controls.Add(lblFirstlabel, 0, 6);
            AutomaticViewTableLayoutPanel.Controls.Add(flowLayoutPanel1, 0, 7);
            AutomaticViewTableLayoutPanel.Controls.Add(flowLayoutPanel2, 0, 11);
            AutomaticViewTableLayoutPanel.Controls.Add(btnMoreOptions, 0, 12);
            AutomaticViewTableLayoutPanel.Dock = DockStyle.Top;
            AutomaticViewTableLayoutPanel.Location = new Point(0, 0);
            AutomaticViewTableLayoutPanel.Name = "AutomaticViewTableLayoutPanel";
            AutomaticViewTableLayoutPanel.Padding = new Padding(10);
            AutomaticViewTableLayoutPanel.RowCount = 14;
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 80f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 80f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 39f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            AutomaticViewTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
            AutomaticViewTableLayoutPanel.Size = new Size(471, 489);
            AutomaticViewTableLayoutPanel.TabIndex = 6;
            AutomaticViewTableLayoutPanel.Paint += AutomaticViewTableLayoutPanel_Paint;

            lblAlignment.AutoSize = true;
            lblAlignment.Cursor = Cursors.Help;
            lblAlignment.Dock = DockStyle.Fill;
            lblAlignment.Location = new Point(10, 10);
            lblAlignment.Margin = new Padding(0, 0, 0, 3);
            lblAlignment.Name = "lblAlignment";
            lblAlignment.Size = new Size(451, 17);
            lblAlignment.TabIndex = 2;
            lblAlignment.Text = "Choose an alignment option";
            lblAlignment.TextAlign = ContentAlignment.BottomLeft;

            boxAlignment.Dock = DockStyle.Fill;
            boxAlignment.DrawMode = DrawMode.OwnerDrawFixed;
            boxAlignment.DropDownStyle = ComboBoxStyle.DropDownList;
            boxAlignment.DropDownWidth = 350;
            boxAlignment.FormattingEnabled = true;
            boxAlignment.IntegralHeight = false;
            boxAlignment.ItemHeight = 70;
            boxAlignment.Items.AddRange(new object[]
            {
                "Barcode horizontal, text at top",
                "Barcode horizontal, text at bottom",
                "Barcode vertical, text on the left",
                "Barcode vertical, text on the right",
                "Barcode only",
                "Barcode horizontal, text at top + custom text left",
                "Barcode horizontal, text at top + custom text right",
                "Barcode horizontal, text at bottom + custom text left",
                "Barcode horizontal, text at bottom + custom text right"
            });
            boxAlignment.Location = new Point(10, 30);
            boxAlignment.MainForm = null;
            boxAlignment.Margin = new Padding(0);
            boxAlignment.MaxDropDownItems = 5;
            boxAlignment.Name = "boxAlignment";
            boxAlignment.PreviewLabel = null;
            boxAlignment.SelectedSetting = null;
            boxAlignment.Size = new Size(451, 76);
            boxAlignment.TabIndex = 0;
            boxAlignment.SelectionChangeCommitted += boxAlignment_SelectionChangeCommitted;

            lblColorStyle.AutoSize = true;
            lblColorStyle.Cursor = Cursors.Help;
            lblColorStyle.Dock = DockStyle.Fill;
            lblColorStyle.Location = new Point(10, 110);
            lblColorStyle.Margin = new Padding(0, 0, 0, 3);
            lblColorStyle.Name = "lblColorStyle";
            lblColorStyle.Size = new Size(451, 17);
            lblColorStyle.TabIndex = 34;
            lblColorStyle.Text = "Choose a color style";
            lblColorStyle.TextAlign = ContentAlignment.BottomLeft;

            txtCustomtext.Dock = DockStyle.Fill;
            txtCustomtext.Location = new Point(13, 352);
            txtCustomtext.Name = "txtCustomtext";
            txtCustomtext.Size = new Size(445, 20);
            txtCustomtext.TabIndex = 60;
            txtCustomtext.TextChanged += boxAlignment_SelectionChangeCommitted;

            boxBorderStyle.Dock = DockStyle.Fill;
            boxBorderStyle.DrawMode = DrawMode.OwnerDrawFixed;
            boxBorderStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            boxBorderStyle.FormattingEnabled = true;
            boxBorderStyle.IntegralHeight = false;
            boxBorderStyle.ItemHeight = 35;
            boxBorderStyle.Location = new Point(10, 230);
            boxBorderStyle.MainForm = null;
            boxBorderStyle.Margin = new Padding(0);
            boxBorderStyle.MaxDropDownItems = 5;
            boxBorderStyle.Name = "boxBorderStyle";
            boxBorderStyle.SelectedSetting = null;
            boxBorderStyle.Size = new Size(451, 41);
            boxBorderStyle.TabIndex = 2;
            boxBorderStyle.SelectionChangeCommitted += boxAlignment_SelectionChangeCommitted;

            lblLabelcount.AutoSize = true;
            lblLabelcount.Cursor = Cursors.Help;
            lblLabelcount.Dock = DockStyle.Fill;
            lblLabelcount.Location = new Point(10, 379);
            lblLabelcount.Margin = new Padding(0, 0, 0, 3);
            lblLabelcount.Name = "lblLabelcount";
            lblLabelcount.Size = new Size(451, 17);
            lblLabelcount.TabIndex = 43;
            lblLabelcount.Text = "Specify the number of labels to be printed";
            lblLabelcount.TextAlign = ContentAlignment.BottomLeft;

            lblCustomtext.AutoSize = true;
            lblCustomtext.Cursor = Cursors.Help;
            lblCustomtext.Dock = DockStyle.Fill;
            lblCustomtext.Location = new Point(10, 319);
            lblCustomtext.Margin = new Padding(0, 0, 0, 3);
            lblCustomtext.Name = "lblCustomtext";
            lblCustomtext.Size = new Size(451, 27);
            lblCustomtext.TabIndex = 45;
            lblCustomtext.Text = "Specify custom text (if supported by alignment option)";
            lblCustomtext.TextAlign = ContentAlignment.BottomLeft;

            lblBorderStyle.AutoSize = true;
            lblBorderStyle.Cursor = Cursors.Help;
            lblBorderStyle.Dock = DockStyle.Fill;
            lblBorderStyle.Location = new Point(10, 210);
            lblBorderStyle.Margin = new Padding(0, 0, 0, 3);
            lblBorderStyle.Name = "lblBorderStyle";
            lblBorderStyle.Size = new Size(451, 17);
            lblBorderStyle.TabIndex = 48;
            lblBorderStyle.Text = "Choose a border style";
            lblBorderStyle.TextAlign = ContentAlignment.BottomLeft;

            boxColorStyle.Dock = DockStyle.Fill;
            boxColorStyle.DrawMode = DrawMode.OwnerDrawFixed;
            boxColorStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            boxColorStyle.FormattingEnabled = true;
            boxColorStyle.IntegralHeight = false;
            boxColorStyle.ItemHeight = 70;
            boxColorStyle.Location = new Point(10, 130);
            boxColorStyle.MainForm = null;
            boxColorStyle.Margin = new Padding(0);
            boxColorStyle.MaxDropDownItems = 5;
            boxColorStyle.Name = "boxColorStyle";
            boxColorStyle.PreviewLabel = null;
            boxColorStyle.SelectedSetting = null;
            boxColorStyle.Size = new Size(451, 76);
            boxColorStyle.TabIndex = 1;
            boxColorStyle.SelectionChangeCommitted += boxAlignment_SelectionChangeCommitted;

            lblFirstlabel.AutoSize = true;
            lblFirstlabel.Cursor = Cursors.Help;
            lblFirstlabel.Dock = DockStyle.Fill;
            lblFirstlabel.Location = new Point(10, 269);
            lblFirstlabel.Margin = new Padding(0, 0, 0, 3);
            lblFirstlabel.Name = "lblFirstlabel";
            lblFirstlabel.Size = new Size(451, 17);
            lblFirstlabel.TabIndex = 4;
            lblFirstlabel.Text = "Specify the first label to start with and the mediatype";
            lblFirstlabel.TextAlign = ContentAlignment.BottomLeft;

            flowLayoutPanel1.Controls.Add(txtMediaType);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Location = new Point(10, 289);
            flowLayoutPanel1.Margin = new Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(451, 30);
            flowLayoutPanel1.TabIndex = 52;
            flowLayoutPanel1.Resize += flowLayoutPanel1_Resize;

            txtMediaType.BackColor = Color.White;
            txtMediaType.CharacterCasing = CharacterCasing.Upper;
            txtMediaType.Cursor = Cursors.Hand;
            txtMediaType.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtMediaType.Location = new Point(0, 0);
            txtMediaType.Margin = new Padding(0);
            txtMediaType.MaxLength = 2;
            txtMediaType.Name = "txtMediaType";
            txtMediaType.Size = new Size(55, 20);
            txtMediaType.TabIndex = 50;
            txtMediaType.Text = "MT";
            txtMediaType.TextAlign = HorizontalAlignment.Center;
            txtMediaType.TextChanged += boxAlignment_SelectionChangeCommitted;
            txtMediaType.DoubleClick += txtMediaType_DoubleClick;
            txtMediaType.KeyUp += txtMediaType_KeyUp;

            flowLayoutPanel2.Controls.Add(nudLabelsToPrint);
            flowLayoutPanel2.Controls.Add(lblMaxLabels);
            flowLayoutPanel2.Dock = DockStyle.Fill;
            flowLayoutPanel2.Location = new Point(10, 399);
            flowLayoutPanel2.Margin = new Padding(0);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new Size(451, 40);
            flowLayoutPanel2.TabIndex = 53;

            nudLabelsToPrint.Location = new Point(3, 3);
            nudLabelsToPrint.Maximum = 500000;
            nudLabelsToPrint.Name = "nudLabelsToPrint";
            nudLabelsToPrint.Size = new Size(77, 20);
            nudLabelsToPrint.TabIndex = 70;
            nudLabelsToPrint.ValueChanged += boxAlignment_SelectionChangeCommitted;

            lblMaxLabels.AutoSize = true;
            lblMaxLabels.Cursor = Cursors.Default;
            lblMaxLabels.Location = new Point(86, 6);
            lblMaxLabels.Margin = new Padding(3, 6, 3, 0);
            lblMaxLabels.MinimumSize = new Size(20, 0);
            lblMaxLabels.Name = "lblMaxLabels";
            lblMaxLabels.Size = new Size(20, 13);
            lblMaxLabels.TabIndex = 49;

            btnMoreOptions.Location = new Point(13, 442);
            btnMoreOptions.Name = "btnMoreOptions";
            btnMoreOptions.Size = new Size(152, 23);
            btnMoreOptions.TabIndex = 80;
            btnMoreOptions.Text = "Advanced Label Options";
            btnMoreOptions.UseVisualStyleBackColor = true;
            btnMoreOptions.Click += btnMoreOptions_Click;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(AutomaticViewTableLayoutPanel);
            Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = SystemColors.ControlText;
            Name = "AutomaticModeEditor";
            Size = new Size(471, 492);
            AutomaticViewTableLayoutPanel.ResumeLayout(false);
            AutomaticViewTableLayoutPanel.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            nudLabelsToPrint.EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
