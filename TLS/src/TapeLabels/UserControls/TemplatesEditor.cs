/*
 * Lists the label templates held in a shared binding list and edits the layout values of the
 * selected one, with a PDF page preview beside them. When the selection changes, the template's
 * values are loaded into numeric, combo and font controls. Any edit only starts a 250 ms timer;
 * its tick copies every control back into the template and repaints the preview. The preview
 * callback builds sample barcode labels and renders them through the main form's shared label
 * document, overwriting that document's labels, template and offsets. Public commands clone,
 * delete, save, undo, export and inspect the selected template, and check for unsaved changes
 * before closing.
 */
using PdfSharp.Drawing;
using PdfSharp.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TapeLabels.Classes;
using TapeLabels.Classes.Alignment;
using TapeLabels.Classes.BorderStyle;
using TapeLabels.Classes.ColorStyle;
using TapeLabels.Classes.Extensions;
using TapeLabels.Classes.TLS;
using TapeLabels.Classes.TLSUI;
using TapeLabels.Forms;
using TapeLabels.Services;
using TapeLabelStudio.Resources;
using XMLLocalization;
using XMLSettings;
using static TapeLabelStudio.Resources.Language;
using Environment = System.Environment;

namespace TapeLabels.UserControls;

public class TemplatesEditor : TLSUserControl
{
    /// <summary>
    /// Supplied by the caller and shared with it; adding or removing here updates the list box
    /// through data binding, and the close-time unsaved check walks every entry.
    /// </summary>
    private readonly BindingList<TLSXMLTemplate> _templateBindingList;
    /// <summary>
    /// One-shot coalescing timer: RefreshPreview only enables it and the tick disables it first, so
    /// several edits made before the tick fire produce one write-back and one repaint.
    /// </summary>
    private readonly Timer _refreshTimer = new() { Enabled = false, Interval = 250 };
    /// <summary>
    /// Supplies the current UI language for prompts and for the text drawn in each list item.
    /// </summary>
    private readonly XMLLanguages _language;

    private System.Windows.Forms.SplitContainer TemplateSplitContainer;
    public System.Windows.Forms.TableLayoutPanel TemplatesTableLayoutPanel;
    private System.Windows.Forms.NumericUpDown nudTemplateEditorColumns;
    /// <summary>
    /// Holds the designer items "yes" and "no"; index 0 maps to UsingMediaType true and any other
    /// index to false.
    /// </summary>
    private System.Windows.Forms.ComboBox boxTemplateEditorHasMediatype;
    private System.Windows.Forms.Label lblTemplateEditorHasMediatype;
    private System.Windows.Forms.Label lblTemplateEditorColumns;
    private System.Windows.Forms.Label lblTemplateEditorLabels;
    private System.Windows.Forms.NumericUpDown nudTemplateEditorLabelLength;
    private System.Windows.Forms.Label lblTemplateEditorLabelLength;
    private System.Windows.Forms.NumericUpDown nudTemplateEditorBarcodewidth;
    public System.Windows.Forms.Label lblTemplateEditorBarcodewidth;
    private System.Windows.Forms.NumericUpDown nudTemplateEditorTextboxleft;
    public System.Windows.Forms.Label lblTemplateEditorTextboxleft;
    private System.Windows.Forms.Label lblTemplateEditorMMInfo;
    /// <summary>
    /// Hidden and forced to its Minimum while a continuous-paper template is selected.
    /// </summary>
    private System.Windows.Forms.NumericUpDown nudTemplateEditorLabelsperpage;
    private System.Windows.Forms.NumericUpDown nudTemplateEditorTextboxheight;
    public System.Windows.Forms.Label lblTemplateEditorTextboxheight;
    private System.Windows.Forms.NumericUpDown nudTemplateEditorTextboxwidth;
    private System.Windows.Forms.NumericUpDown nudTemplateEditorOffsetcolumn;
    public System.Windows.Forms.Label lblTemplateEditorOffsetcolumn;
    public System.Windows.Forms.Label lblTemplateEditorTextboxwidth;
    public System.Windows.Forms.Label lblTemplateEditorOffsettop;
    private System.Windows.Forms.NumericUpDown nudTemplateEditorOffsettop;
    private System.Windows.Forms.NumericUpDown nudTemplateEditorLabelheight;
    public System.Windows.Forms.Label lblTemplateEditorLabelheight;
    private System.Windows.Forms.NumericUpDown nudTemplateEditorOffsetrow;
    public System.Windows.Forms.Label lblTemplateEditorOffsetrow;
    public System.Windows.Forms.Label lblTemplateEditorLabelwidth;
    private System.Windows.Forms.NumericUpDown nudTemplateEditorLabelwidth;
    private System.Windows.Forms.NumericUpDown nudTemplateEditorOffsetleft;
    public System.Windows.Forms.Label lblTemplateEditorOffsetleft;
    private System.Windows.Forms.Button btnTemplateCustomFont;
    private System.Windows.Forms.Button btnTemplateSuffixFont;
    private System.Windows.Forms.Button btnTemplatePrefixFont;
    private System.Windows.Forms.Label lblTemplateCustomFont;
    private System.Windows.Forms.Label lblTemplateSuffixFont;
    private System.Windows.Forms.Label lblTemplatePrefixFont;
    private System.Windows.Forms.Button btnTemplatePaperSize;
    private System.Windows.Forms.Label lblPaperSize;
    private System.Windows.Forms.ListBox lbTemplates;
    private PdfSharp.Forms.PagePreview pagePreview1;

    /// <summary>
    /// The template list and the editor table are shown one at a time; setting true shows the list
    /// and hides the editor, and the getter reports only the list's visibility.
    /// </summary>
    public bool TemplatesListVisible
    {
        get { return lbTemplates.Visible; }
        set
        {
            lbTemplates.Visible = value;
            TemplatesTableLayoutPanel.Visible = !value;
        }
    }

    /// <summary>
    /// The ListBox object that contains the list of templates
    /// </summary>
    public ListBox TemplatesList => lbTemplates;

    /// <summary>
    /// The user selected TLSXMLTemplate
    /// </summary>
    public TLSXMLTemplate SelectedTemplate => lbTemplates.SelectedItem as TLSXMLTemplate;

    /// <summary>
    /// Exposed so other code can reach the preview control that templateEditor_Render draws into.
    /// </summary>
    public PagePreview PagePreview => pagePreview1;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="owner">an instance of MainForm</param>
    /// <param name="templateBindingList">BindingList with the templates</param>
    /// <param name="language">UI language for localisation</param>
    public TemplatesEditor(MainForm owner, BindingList<TLSXMLTemplate> templateBindingList, XMLLanguages language) : base(owner)
    {
        // The fields are set before InitializeComponent so the owner-draw handlers it wires can
        // already use the binding list and the language.
        _templateBindingList = templateBindingList;
        _language = language;

        // The tick handler is attached only after the controls exist, because the tick reads every
        // control.
        InitializeComponent();
        _refreshTimer.Tick += RefreshTimer_Tick;

        //Change the templates list data source
        lbTemplates.BindingContext = new BindingContext();
        // Assigning a fresh BindingContext first gives the list box its own currency manager, so
        // its selection does not follow other controls bound to the same list.
        lbTemplates.DataSource = templateBindingList;
        lbTemplates.SetDoubleBuffered();
        // The preview calls templateEditor_Render whenever it repaints, including after each
        // pagePreview1.Refresh in this control.
        pagePreview1.SetRenderEvent(templateEditor_Render);
        lbTemplates.BringToFront();
        // Calling the selection handler directly loads the initial selection; it does nothing
        // unless the templates ribbon tab is already active.
        TemplatesListVisible = true;
        lbTemplates_SelectedIndexChanged(lbTemplates, EventArgs.Empty);
    }

    /// <summary>
    /// Opens the paper size dialog seeded with the template's current size string and continuous
    /// flag. Cancelling, having no selection or a read-only template leaves everything unchanged.
    /// </summary>
    private void btnTemplatePaperSize_Click(object sender, EventArgs e)
    {
        TLSXMLTemplate selectedTemplate = SelectedTemplate;
        if (selectedTemplate == null)
        {
            return;
        }

        if (selectedTemplate.ReadOnly)
        {
            return;
        }

        PaperSizeDialog paperSizes = new(MainForm);
        if (paperSizes.ShowDialog(selectedTemplate.PageSizeString, selectedTemplate.ContinousPaper) != DialogResult.OK)
        {
            return;
        }

        // The chosen values go straight into the template rather than through the timer, so they
        // are in place before the scheduled preview refresh runs.
        selectedTemplate.PageSizeString = paperSizes.PaperSize;
        selectedTemplate.ContinousPaper = paperSizes.ContinousPaper;

        lblPaperSize.Text = selectedTemplate.PageSizeStringFormatted;

        RefreshPreview();
    }

    /// <summary>
    /// Owner-draws the media type combo into an off-screen bitmap that is copied onto the item
    /// bounds. The selected item gets a left-to-right gradient from MainForm.ColorVariable to
    /// white; any other item gets a white fill.
    /// </summary>
    private void boxTemplateEditorHasMediatype_DrawItem(object sender, DrawItemEventArgs e)
    {
        if (sender is not ComboBox localSender)
        {
            return;
        }

        using Bitmap bitmap = new(e.Bounds.Width, e.Bounds.Height);
        using Graphics graphics = Graphics.FromImage(bitmap);

        if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
        {
            LinearGradientBrush br = new(new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height), MainForm.ColorVariable, Color.White, 0f);
            graphics.FillRectangle(br, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
        }
        else
        {
            graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
        }

        // The index check skips the text for the -1 index drawn when the combo has no item; the
        // background is still painted.
        if (e.Index > -1 && e.Index < localSender.Items.Count)
        {
            // The item text is a lookup key, for example "yes" becomes
            // "Language/Messages/CommonTexts/yes", and the raw item text is the fallback.
            graphics.DrawString(MainForm.GetLocalizedText(string.Format("Language/Messages/CommonTexts/{0}", localSender.Items[e.Index]), localSender.Items[e.Index].ToString()), Font, Brushes.Black, new PointF(0, 0), StringFormat.GenericDefault);
        }

        e.Graphics.DrawImage(bitmap, e.Bounds.Left, e.Bounds.Top);
    }

    /// <summary>
    /// Shared click handler for the three font buttons; the sender decides which label changes, and
    /// an unknown sender returns before any dialog opens.
    /// </summary>
    private void btnTemplatePrefixFont_Click(object sender, EventArgs e)
    {
        if (sender is not Button localSender)
        {
            return;
        }

        // The label's Font property serves as the store for the chosen font; RefreshTimer_Tick
        // later converts each label font with TLSLabelFont.FromFont.
        System.Windows.Forms.Label changingLabel;

        if (localSender == btnTemplatePrefixFont)
        {
            changingLabel = lblTemplatePrefixFont;
        }
        else if (localSender == btnTemplateSuffixFont)
        {
            changingLabel = lblTemplateSuffixFont;
        }
        else if (localSender == btnTemplateCustomFont)
        {
            changingLabel = lblTemplateCustomFont;
        }
        else
        {
            return;
        }

        using FontDialogForm dialog = new(MainForm);

        // A cancelled dialog leaves the label's font unchanged and does not schedule a refresh.
        if (dialog.ShowDialog(changingLabel.Font) != DialogResult.OK)
        {
            return;
        }
        changingLabel.Font = new Font(dialog.FontName, (float)dialog.FontSize, dialog.FontStyle);

        // The style name is looked up by its numeric value, for example Bold (1) uses the key
        // ending "FontStyle1", with the enum name as the fallback.
        changingLabel.Text = $"{dialog.FontName}, {dialog.FontSize}, {MainForm.GetLocalizedText("Language/Controls/FontDialogForm/FontStyle" + (int)dialog.FontStyle, dialog.FontStyle.ToString())}";

        RefreshPreview();
    }

    /// <summary>
    /// Only schedules work; repeated calls before the tick fires do not add extra ticks.
    /// </summary>
    private void RefreshPreview()
    {
        _refreshTimer.Enabled = true;
    }

    /// <summary>
    /// Copies the editor values into the selected template and refreshes ribbon state and the
    /// preview. With no selection or a read-only template it returns after stopping the timer, so
    /// nothing is written.
    /// </summary>
    private void RefreshTimer_Tick(object sender, EventArgs e)
    {
        _refreshTimer.Enabled = false;

        TLSXMLTemplate selectedTemplate = SelectedTemplate;
        if (selectedTemplate == null)
        {
            return;
        }

        if (selectedTemplate.ReadOnly)
        {
            return;
        }

        // The page size comes from the template last given to MainForm.LabelDocument, which
        // templateEditor_Render sets to the selected template on each render.
        XSize size = MainForm.LabelDocument.Template.GetPageSize(100, 0);

        if (pagePreview1.PageSize != size)
        {
            pagePreview1.PageSize = size;
        }

        // Decimals are cast to int or double. For continuous paper the hidden labels-per-page
        // control holds its Minimum, so that value is what gets written.
        selectedTemplate.ColumnsPerPage = (int)nudTemplateEditorColumns.Value;
        selectedTemplate.LabelsPerPage = (int)nudTemplateEditorLabelsperpage.Value;
        selectedTemplate.LabelWidth = (double)nudTemplateEditorLabelwidth.Value;
        selectedTemplate.LabelHeight = (double)nudTemplateEditorLabelheight.Value;
        selectedTemplate.OverallOffsetX = (double)nudTemplateEditorOffsetleft.Value;
        selectedTemplate.OverallOffsetY = (double)nudTemplateEditorOffsettop.Value;
        selectedTemplate.LetterBoxWidth = (double)nudTemplateEditorTextboxwidth.Value;
        selectedTemplate.LetterBoxHeight = (double)nudTemplateEditorTextboxheight.Value;
        selectedTemplate.OffsetNextRow = (double)nudTemplateEditorOffsetrow.Value;
        selectedTemplate.OffsetNextColumn = (double)nudTemplateEditorOffsetcolumn.Value;
        selectedTemplate.OffsetBoxX = (double)nudTemplateEditorTextboxleft.Value;
        selectedTemplate.BarcodeWidth = (double)nudTemplateEditorBarcodewidth.Value;
        // Index 0 of the combo means the template uses a media type.
        selectedTemplate.UsingMediaType = boxTemplateEditorHasMediatype.SelectedIndex == 0;
        selectedTemplate.LabelLength = (int)nudTemplateEditorLabelLength.Value;
        selectedTemplate.LabelFont = TLSLabelFont.FromFont(lblTemplatePrefixFont.Font);
        selectedTemplate.MediaTypeFont = TLSLabelFont.FromFont(lblTemplateSuffixFont.Font);
        selectedTemplate.CustomTextFont = TLSLabelFont.FromFont(lblTemplateCustomFont.Font);

        // The ribbon buttons are set from UnsavedChanges after the write-back, so they reflect the
        // values just copied.
        MainForm.rbTemplateUndo.Enabled = selectedTemplate.UnsavedChanges;
        MainForm.rbTemplateSave.Enabled = selectedTemplate.UnsavedChanges;
        MainForm.rbEditTemplate.Enabled = !selectedTemplate.ReadOnly;

        // Triggers templateEditor_Render through the preview's render callback.
        pagePreview1.Refresh();
    }

    /// <summary>
    /// User selected another template
    /// </summary>
    public void lbTemplates_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Selection changes are ignored unless the templates ribbon tab is active, which also
        // covers the call from the constructor.
        if (MainForm.ribbonBar.ActiveTab != MainForm.rtTemplates)
        {
            return;
        }

        TLSXMLTemplate selectedTemplate = SelectedTemplate;
        if (selectedTemplate == null)
        {
            return;
        }

        // Undo and save are enabled only while the template has unsaved changes; edit and delete
        // are enabled only for writable templates.
        MainForm.rbTemplateUndo.Enabled = selectedTemplate.UnsavedChanges;
        MainForm.rbTemplateSave.Enabled = selectedTemplate.UnsavedChanges;
        MainForm.rbEditTemplate.Enabled = !selectedTemplate.ReadOnly;

        MainForm.rbTemplateDelete.Enabled = !selectedTemplate.ReadOnly;

        XSize size = selectedTemplate.GetPageSize(100, 0);

        if (pagePreview1.PageSize != size)
        {
            pagePreview1.PageSize = size;
        }

        // The preview is refreshed before the read-only check, so read-only templates are still
        // drawn.
        pagePreview1.Refresh();

        // For read-only templates the editor controls keep the values of the previously loaded
        // template.
        if (selectedTemplate.ReadOnly)
        {
            return;
        }

        lblPaperSize.Text = selectedTemplate.PageSizeStringFormatted;

        // Each assignment fires ValueChanged and schedules the timer, so loading a template also
        // queues a write-back of the same values. A value outside a control's Minimum..Maximum
        // range makes NumericUpDown throw.
        nudTemplateEditorColumns.Value = selectedTemplate.ColumnsPerPage;
        nudTemplateEditorLabelwidth.Value = (decimal)selectedTemplate.LabelWidth;
        nudTemplateEditorLabelheight.Value = (decimal)selectedTemplate.LabelHeight;
        nudTemplateEditorOffsetleft.Value = (decimal)selectedTemplate.OverallOffsetX;
        nudTemplateEditorOffsettop.Value = (decimal)selectedTemplate.OverallOffsetY;
        nudTemplateEditorTextboxheight.Value = (decimal)selectedTemplate.LetterBoxHeight;
        nudTemplateEditorTextboxwidth.Value = (decimal)selectedTemplate.LetterBoxWidth;
        nudTemplateEditorOffsetrow.Value = (decimal)selectedTemplate.OffsetNextRow;
        nudTemplateEditorOffsetcolumn.Value = (decimal)selectedTemplate.OffsetNextColumn;
        nudTemplateEditorBarcodewidth.Value = (decimal)selectedTemplate.BarcodeWidth;
        nudTemplateEditorTextboxleft.Value = (decimal)selectedTemplate.OffsetBoxX;
        boxTemplateEditorHasMediatype.SelectedIndex = selectedTemplate.UsingMediaType ? 0 : 1;
        nudTemplateEditorLabelLength.Value = selectedTemplate.LabelLength;

        // Continuous paper has no fixed label count, so the control is parked at its Minimum and
        // hidden together with its caption.
        if (selectedTemplate.ContinousPaper)
        {
            nudTemplateEditorLabelsperpage.Value = nudTemplateEditorLabelsperpage.Minimum;
            nudTemplateEditorLabelsperpage.Visible = false;
            lblTemplateEditorLabels.Visible = false;
        }
        else
        {
            nudTemplateEditorLabelsperpage.Value = selectedTemplate.LabelsPerPage;
            nudTemplateEditorLabelsperpage.Visible = true;
            lblTemplateEditorLabels.Visible = true;
        }
    }

    /// <summary>
    /// This draws a preview of the selected template
    /// </summary>
    public void templateEditor_Render(XGraphics targetGfx)
    {
        LogService.Log("templateEditor_Render", true);
        if (MainForm.ribbonBar.ActiveTab != MainForm.rtTemplates)
        {
            return;
        }

        TLSXMLTemplate template = SelectedTemplate;
        if (template == null)
        {
            return;
        }

        // Each render resets the font labels from the template, so a font chosen in the dialog is
        // shown on the labels only after the tick has written it into the template.
        lblTemplatePrefixFont.Font = new Font(template.LabelFont.Name, (float)template.LabelFont.Size, (FontStyle)template.LabelFont.Style);

        lblTemplatePrefixFont.Text = string.Format("{0}, {1}, {2}", template.LabelFont.Name, template.LabelFont.Size, MainForm.GetLocalizedText(string.Format("Language/Controls/FontDialogForm/FontStyle{0}", template.LabelFont.Style), ((FontStyle)template.LabelFont.Style).ToString()));
        lblTemplateSuffixFont.Font = new Font(template.MediaTypeFont.Name, (float)template.MediaTypeFont.Size, (FontStyle)template.MediaTypeFont.Style);
        lblTemplateSuffixFont.Text = string.Format("{0}, {1}, {2}", template.MediaTypeFont.Name, template.MediaTypeFont.Size, MainForm.GetLocalizedText(string.Format("Language/Controls/FontDialogForm/FontStyle{0}", template.MediaTypeFont.Style), ((FontStyle)template.MediaTypeFont.Style).ToString()));

        //Custom
        lblTemplateCustomFont.Font = new Font(template.CustomTextFont.Name, (float)template.CustomTextFont.Size, (FontStyle)template.CustomTextFont.Style);
        lblTemplateCustomFont.Text = string.Format("{0}, {1}, {2}", template.CustomTextFont.Name, template.CustomTextFont.Size, MainForm.GetLocalizedText(string.Format("Language/Controls/FontDialogForm/FontStyle{0}", template.CustomTextFont.Style), ((FontStyle)template.CustomTextFont.Style).ToString()));

        //Build some labels for preview
        string mediaType = template.UsingMediaType ? "XX" : "";
        string labelPrefix = template.LabelLength > 3 ? "TLS" : "";
        string format = "D" + (template.LabelLength - labelPrefix.Length);

        // One border style object with 1-unit borders on all four sides is shared by every sample
        // label, and each border is given that parent style.
        TLSXMLBorderStyle borderStyle = new();
        borderStyle.LeftBorder = new TapeLabels.Classes.BorderStyle.BorderStyle(BorderStylePosition.Left, borderStyle) { Width = 1 };
        borderStyle.TopBorder = new TapeLabels.Classes.BorderStyle.BorderStyle(BorderStylePosition.Top, borderStyle) { Width = 1 };
        borderStyle.RightBorder = new TapeLabels.Classes.BorderStyle.BorderStyle(BorderStylePosition.Right, borderStyle) { Width = 1 };
        borderStyle.BottomBorder = new TapeLabels.Classes.BorderStyle.BorderStyle(BorderStylePosition.Bottom, borderStyle) { Width = 1 };

        // Dark gray is used for bars, text and borders on a white background.
        Color drawingColor = Color.FromArgb(50, 50, 50);

        List<TLSLabelBase> labelsCollection = [];
        // Continuous paper has no labels-per-page value, so 100 sample labels are built; otherwise
        // exactly LabelsPerPage labels are built.
        for (int i = 0; i < (template.ContinousPaper ? 100 : template.LabelsPerPage); i++)
        {
            labelsCollection.Add(new TLSBarcodeLabel
            {
                Alignment = TLSAlignmentType.BarcodeHorizontalTextAtTop,
                AdvancedOptions = TLSAdvancedOptions.AntialiasingLabel | TLSAdvancedOptions.AntialiasingBarcode,
                ColorStyle = new TLSXMLColorStyle
                {
                    BarcodeColor = drawingColor,
                    DefaultForegroundColor = drawingColor,
                    DefaultBackgroundColor = Color.White,
                    DefaultBorderColor = drawingColor

                },
                BorderStyle = borderStyle,
                CustomText = "",
                Identifier = labelPrefix + i.ToString(format),
                MediaType = mediaType
            });
        }

        // These assignments overwrite state on the main form's shared label document, including
        // zeroed user offsets and a start position of 0, so other users of LabelDocument see the
        // preview's setup afterwards.
        MainForm.LabelDocument.Labels = labelsCollection;
        MainForm.LabelDocument.Template = template;
        MainForm.LabelDocument.PrintDebugInfo = true;
        MainForm.LabelDocument.UserConfiguredOffsetX = 0;
        MainForm.LabelDocument.UserConfiguredOffsetY = 0;
        MainForm.LabelDocument.StartPosition = 0;
        MainForm.LabelDocument.DebugLabels = MainForm.DebugLabels;
        MainForm.LabelDocument.RenderPage(0, targetGfx);
    }

    /// <summary>
    /// A double-click on a writable template acts like a click on the edit ribbon button, passing
    /// null event args.
    /// </summary>
    private void lbTemplates_DoubleClick(object sender, EventArgs e)
    {
        TLSXMLTemplate selectedTemplate = SelectedTemplate;
        if (selectedTemplate == null)
        {
            return;
        }

        if (selectedTemplate.ReadOnly)
        {
            return;
        }

        MainForm.rbSelectTemplate_Click(MainForm.rbEditTemplate, null);
    }

    private void nudTemplateEditorColumns_ValueChanged(object sender, EventArgs e)
    {
        RefreshPreview();
    }

    /// <summary>
    /// Paints the splitter bar in a fixed blue, two pixels shorter than the splitter rectangle.
    /// </summary>
    private void TemplateSplitContainer_Paint(object sender, PaintEventArgs e)
    {
        if (sender is not SplitContainer localSender)
        {
            return;
        }

        Rectangle rect = localSender.SplitterRectangle;

        rect.Height += -2;

        e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(25, 70, 140)), rect);
    }

    /// <summary>
    /// Read-only templates can be cloned as well. The copy is always written under the app-data
    /// "templates" folder, whatever folder the source came from.
    /// </summary>
    public void CloneSelectedTemplate()
    {
        TLSXMLTemplate selectedTemplate = SelectedTemplate;
        if (selectedTemplate == null)
        {
            return;
        }

        Directory.CreateDirectory(Program.AppDataPathName + "templates");
        int copyNumber = 0;
        string newFilename;

        // Tries "Copy of X", then "Copy 2 of X", "Copy 3 of X" and so on until no file of that
        // name exists. For example, if "Copy of a.xml" exists, copyNumber 2 gives "Copy 2 of
        // a.xml".
        do
        {
            copyNumber++;
            newFilename = Program.AppDataPathName + "templates\\" + "Copy " + (copyNumber > 1 ? copyNumber + " " : "") + "of " + Path.GetFileName(selectedTemplate.Filename);
        } while (File.Exists(newFilename));

        TLSXMLTemplate template = BaseSettings<TLSXMLTemplate>.Clone(newFilename, selectedTemplate);
        // The display name in the UI language gets the same "Copy N of" prefix as the file.
        template.SetName(MainForm.GetLocalizationIsoCode(), "Copy " + (copyNumber > 1 ? copyNumber + " " : "") + "of " + selectedTemplate.GetName(MainForm.GetLocalizationIsoCode()));
        // Adding the clone to the bound list makes it appear in the list box.
        _templateBindingList.Add(template);
    }

    public void DeleteSelectedTemplate()
    {
        TLSXMLTemplate selectedTemplate = SelectedTemplate;
        if (selectedTemplate == null)
        {
            return;
        }

        if (selectedTemplate.ReadOnly)
        {
            return;
        }

        // The name shown in the prompt is the name in the current language, read where SetName writes it,
        // with the file name as the fallback.
        string displayName = selectedTemplate.GetNameOrFileName(_language.Current.Iso6391Code);

        // Only a Yes answer deletes the file, when it exists, and removes the template from the
        // list.
        if (_language.Current.ShowMessage(Language_Messages_DeleteFile_Path, Language_Messages_DeleteFile_DefaultText, Language_Messages_DeleteFile_DefaultTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, displayName) == DialogResult.Yes)
        {
            if (File.Exists(selectedTemplate.Filename))
            {
                Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(selectedTemplate.Filename);
            }

            _templateBindingList.Remove(selectedTemplate);
        }

        // Runs whether or not the user confirmed, passing the select-template button as the
        // sender.
        MainForm.rbSelectTemplate_Click(MainForm.rbSelectTemplate, EventArgs.Empty);
    }

    /// <summary>
    /// async void, so callers cannot await the save. A failure in SaveAsync is caught and shown as
    /// an error message, and ConfigureAwait(true) resumes on the UI thread so that message is shown
    /// from there.
    /// </summary>
    public async void SaveSelectedTemplate()
    {
        TLSXMLTemplate selectedTemplate = SelectedTemplate;
        if (selectedTemplate == null)
        {
            return;
        }

        if (selectedTemplate.ReadOnly)
        {
            return;
        }

        try
        {
            await selectedTemplate.SaveAsync().ConfigureAwait(true);
        }
        catch (Exception exception)
        {
            _language.Current.ShowMessage(Language_Messages_FileSaveError_Path, Language_Messages_FileSaveError_DefaultText, Language_Messages_FileSaveError_DefaultTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, exception.Message);
        }
    }

    /// <summary>
    /// Reverts the template, then reloads the controls through the selection handler, which only
    /// reloads writable templates.
    /// </summary>
    public void UndoSelectedTemplate()
    {
        if (lbTemplates.SelectedItem is TLSXMLTemplate template)
        {
            template.Undo();
        }

        lbTemplates_SelectedIndexChanged(lbTemplates, EventArgs.Empty);
    }

    public void OpenExplorerForSelectedTemplate()
    {
        (lbTemplates.SelectedItem as TLSXMLTemplate)?.OpenContainingFolderInExplorer();
    }

    /// <summary>
    /// Read-only templates can also be exported. The suggested file name is the ReadString result
    /// (given "Template", "Name" and the bare file name) plus ".xml", passed through CleanFileName.
    /// Cancelling the dialog writes nothing.
    /// </summary>
    public async Task ExportSelectedTemplate()
    {
        TLSXMLTemplate selectedTemplate = SelectedTemplate;
        if (selectedTemplate == null)
        {
            return;
        }

        using SaveFileDialog saveFileDialog = new();
        saveFileDialog.Filter = @"Template Files|*.xml";
        saveFileDialog.FileName = CommonFunctions.CleanFileName(selectedTemplate.ReadString("Template", Path.GetFileNameWithoutExtension(selectedTemplate.Filename), "Name") + ".xml");

        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            await selectedTemplate.SaveAsAsync(saveFileDialog.FileName);
        }
    }

    public void ShowMetaDataForSelectedTemplate()
    {
        TLSXMLTemplate selectedTemplate = SelectedTemplate;
        if (selectedTemplate == null)
        {
            return;
        }

        using MetaDataEditorForm<TLSXMLTemplate> dialog = new(MainForm);
        // The selected template is given to the modal metadata editor.
        dialog.Settings = selectedTemplate;
        dialog.ShowDialog();
    }

    /// <summary>
    /// Check for unsaved template changes
    /// </summary>
    /// <returns>True to cancel closing, false to proceed to close</returns>
    public async Task<bool> HasUnsavedChangesAsync()
    {
        // Asks about each template with unsaved changes in list order. Cancel stops closing at
        // once, No moves on, and Yes saves; the break leaves only the switch, not the loop.
        foreach (TLSXMLTemplate template in _templateBindingList)
        {
            if (template.UnsavedChanges)
            {
                DialogResult r = _language.Current.ShowMessage("Language/Messages/TemplateHasUnsavedChanges", "{0} has unsaved changes. Do you want to save this template now?", "Your attention is required", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, template.GetNameOrFileName(_language.Current.Iso6391Code));

                switch (r)
                {
                    case DialogResult.Cancel:
                        return true;
                    case DialogResult.Yes:
                        {
                            try
                            {
                                // When the licensing check fails, false is returned at once, so
                                // closing proceeds and the remaining templates are not asked
                                // about.
                                if (!MainForm.LicensingService.IsMinProLicensed())
                                {
                                    return false;
                                }

                                await template.SaveAsync().ConfigureAwait(true);

                                break;
                            }
                            catch (Exception exception)
                            {
                                // A failed save is reported and then cancels closing.
                                _language.Current.ShowMessage(Language_Messages_FileSaveError_Path, Language_Messages_FileSaveError_DefaultText, Language_Messages_FileSaveError_DefaultTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, exception.Message);
                                return true;
                            }
                        }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Owner-draws each template entry into a bitmap: a bold name, with " *" added for unsaved
    /// writable templates or a lock image for read-only ones, and under it localized detail lines.
    /// </summary>
    private void lbTemplates_DrawItem(object sender, DrawItemEventArgs e)
    {
        using Bitmap bitmap = new(e.Bounds.Width, e.Bounds.Height);
        using Graphics graphics = Graphics.FromImage(bitmap);

        if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
        {
            LinearGradientBrush br = new(new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height), MainForm.ColorVariable, Color.White, 0f);
            graphics.FillRectangle(br, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
        }
        else
        {
            graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
        }

        // An out-of-range index returns before the bitmap is copied, so nothing is drawn for it.
        if (e.Index <= -1 || e.Index >= _templateBindingList.Count)
        {
            return;
        }

        TLSXMLTemplate template = _templateBindingList[e.Index];

        // Calculate strings
        string pageSize = template.PageSizeStringFormatted;
        // Invariant culture keeps the decimal point fixed, so 25.4 shows as "25.4" whatever the UI
        // culture is.
        string labelWidth = template.LabelWidth.ToString(CultureInfo.InvariantCulture);
        string labelHeight = template.LabelHeight.ToString(CultureInfo.InvariantCulture);
        string labelsPerPage = !template.ContinousPaper ? template.LabelsPerPage.ToString() : _language.Current.GetText("Language/Messages/CommonTexts/Unlimited", "Unlimited");
        string supportedLabels = template.GetSupportedLabels(_language.Current.Iso6391Code);

        var paperSizeHandling = template.ContinousPaper ? "ContinuousPaper" : "StandardPaper";
        // The key chosen by the paper kind selects the text, which is filled with the supported
        // labels, label count, width, height and page size in that order.
        string newText = _language.Current.GetText($"Language/Messages/TemplateBox/{paperSizeHandling}", "", supportedLabels, labelsPerPage, labelWidth, labelHeight, pageSize);

        // Draw text
        SolidBrush graySolidBrush = new(Color.FromArgb(80, 80, 80));
        string unsavedChanges = "";

        int marginLeft = 15;

        // Paint a lock for read-only templates
        if (template.ReadOnly)
        {
            graphics.DrawImage(Images._readonly, new Point(2, 2));
        }
        else if (template.UnsavedChanges)
        {
            unsavedChanges = " *";
        }

        graphics.DrawString(template.GetName(_language.Current.Iso6391Code) + unsavedChanges, new Font(Font, FontStyle.Bold), Brushes.Black, new Point(marginLeft, 0), StringFormat.GenericDefault);

        int marginTop = 18;

        // Empty lines are dropped and each remaining line is placed 18 px lower, starting just
        // under the name. With the designer's ItemHeight of 75, lines start at 18, 36 and 54.
        string[] lines = newText.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string line in lines)
        {
            graphics.DrawString(line, Font, graySolidBrush, new Point(marginLeft + 3, marginTop), StringFormat.GenericDefault);
            marginTop += 18;
        }
        e.Graphics.DrawImage(bitmap, e.Bounds.Left, e.Bounds.Top);
    }

    /// <summary>
    /// Disposes the components container, when present, before the base class dispose.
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
    /// Designer layout: a split container with the list and a three-column, 23-row editor table on
    /// the left and the preview on the right. Every numeric control's ValueChanged event and the
    /// combo's SelectionChangeCommitted event go to nudTemplateEditorColumns_ValueChanged, and all
    /// three font buttons share one click handler.
    /// </summary>
    protected void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplatesEditor));
        TemplateSplitContainer = new System.Windows.Forms.SplitContainer();
        lbTemplates = new System.Windows.Forms.ListBox();
        TemplatesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        nudTemplateEditorColumns = new System.Windows.Forms.NumericUpDown();
        boxTemplateEditorHasMediatype = new System.Windows.Forms.ComboBox();
        lblTemplateEditorHasMediatype = new System.Windows.Forms.Label();
        lblTemplateEditorColumns = new System.Windows.Forms.Label();
        lblTemplateEditorLabels = new System.Windows.Forms.Label();
        nudTemplateEditorLabelLength = new System.Windows.Forms.NumericUpDown();
        lblTemplateEditorLabelLength = new System.Windows.Forms.Label();
        nudTemplateEditorBarcodewidth = new System.Windows.Forms.NumericUpDown();
        lblTemplateEditorBarcodewidth = new System.Windows.Forms.Label();
        nudTemplateEditorTextboxleft = new System.Windows.Forms.NumericUpDown();
        lblTemplateEditorTextboxleft = new System.Windows.Forms.Label();
        lblTemplateEditorMMInfo = new System.Windows.Forms.Label();
        nudTemplateEditorLabelsperpage = new System.Windows.Forms.NumericUpDown();
        nudTemplateEditorTextboxheight = new System.Windows.Forms.NumericUpDown();
        lblTemplateEditorTextboxheight = new System.Windows.Forms.Label();
        nudTemplateEditorTextboxwidth = new System.Windows.Forms.NumericUpDown();
        nudTemplateEditorOffsetcolumn = new System.Windows.Forms.NumericUpDown();
        lblTemplateEditorOffsetcolumn = new System.Windows.Forms.Label();
        lblTemplateEditorTextboxwidth = new System.Windows.Forms.Label();
        lblTemplateEditorOffsettop = new System.Windows.Forms.Label();
        nudTemplateEditorOffsettop = new System.Windows.Forms.NumericUpDown();
        nudTemplateEditorLabelheight = new System.Windows.Forms.NumericUpDown();
        lblTemplateEditorLabelheight = new System.Windows.Forms.Label();
        nudTemplateEditorOffsetrow = new System.Windows.Forms.NumericUpDown();
        lblTemplateEditorOffsetrow = new System.Windows.Forms.Label();
        lblTemplateEditorLabelwidth = new System.Windows.Forms.Label();
        nudTemplateEditorLabelwidth = new System.Windows.Forms.NumericUpDown();
        nudTemplateEditorOffsetleft = new System.Windows.Forms.NumericUpDown();
        lblTemplateEditorOffsetleft = new System.Windows.Forms.Label();
        btnTemplateCustomFont = new System.Windows.Forms.Button();
        btnTemplateSuffixFont = new System.Windows.Forms.Button();
        btnTemplatePrefixFont = new System.Windows.Forms.Button();
        lblTemplateCustomFont = new System.Windows.Forms.Label();
        lblTemplateSuffixFont = new System.Windows.Forms.Label();
        lblTemplatePrefixFont = new System.Windows.Forms.Label();
        btnTemplatePaperSize = new System.Windows.Forms.Button();
        lblPaperSize = new System.Windows.Forms.Label();
        pagePreview1 = new PdfSharp.Forms.PagePreview();
        ((System.ComponentModel.ISupportInitialize)TemplateSplitContainer).BeginInit();
        TemplateSplitContainer.Panel1.SuspendLayout();
        TemplateSplitContainer.Panel2.SuspendLayout();
        TemplateSplitContainer.SuspendLayout();
        TemplatesTableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorColumns).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorLabelLength).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorBarcodewidth).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorTextboxleft).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorLabelsperpage).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorTextboxheight).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorTextboxwidth).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorOffsetcolumn).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorOffsettop).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorLabelheight).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorOffsetrow).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorLabelwidth).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorOffsetleft).BeginInit();
        SuspendLayout();
        // 
        // TemplateSplitContainer
        // 
        TemplateSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        TemplateSplitContainer.Location = new System.Drawing.Point(0, 0);
        TemplateSplitContainer.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        TemplateSplitContainer.Name = "TemplateSplitContainer";
        TemplateSplitContainer.Panel1.AutoScroll = true;
        TemplateSplitContainer.Panel1.Controls.Add(lbTemplates);
        TemplateSplitContainer.Panel1.Controls.Add(TemplatesTableLayoutPanel);
        TemplateSplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(18);
        TemplateSplitContainer.Panel1MinSize = 320;
        TemplateSplitContainer.Panel2.Controls.Add(pagePreview1);
        TemplateSplitContainer.Size = new System.Drawing.Size(2766, 2180);
        TemplateSplitContainer.SplitterDistance = 918;
        TemplateSplitContainer.TabIndex = 55;
        TemplateSplitContainer.Paint += new System.Windows.Forms.PaintEventHandler(TemplateSplitContainer_Paint);
        // 
        // lbTemplates
        // 
        lbTemplates.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        lbTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
        lbTemplates.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        lbTemplates.FormattingEnabled = true;
        lbTemplates.IntegralHeight = false;
        lbTemplates.ItemHeight = 75;
        lbTemplates.Location = new System.Drawing.Point(18, 639);
        lbTemplates.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        lbTemplates.Name = "lbTemplates";
        lbTemplates.Size = new System.Drawing.Size(882, 1523);
        lbTemplates.TabIndex = 48;
        lbTemplates.DrawItem += new System.Windows.Forms.DrawItemEventHandler(lbTemplates_DrawItem);
        lbTemplates.SelectedIndexChanged += new System.EventHandler(lbTemplates_SelectedIndexChanged);
        lbTemplates.DoubleClick += new System.EventHandler(lbTemplates_DoubleClick);
        // 
        // TemplatesTableLayoutPanel
        // 
        TemplatesTableLayoutPanel.AutoSize = true;
        TemplatesTableLayoutPanel.ColumnCount = 3;
        TemplatesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        TemplatesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
        TemplatesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorColumns, 0, 3);
        TemplatesTableLayoutPanel.Controls.Add(boxTemplateEditorHasMediatype, 2, 5);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorHasMediatype, 2, 4);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorColumns, 0, 2);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorLabels, 2, 2);
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorLabelLength, 0, 5);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorLabelLength, 0, 4);
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorBarcodewidth, 2, 17);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorBarcodewidth, 2, 16);
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorTextboxleft, 0, 17);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorTextboxleft, 0, 16);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorMMInfo, 0, 7);
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorLabelsperpage, 2, 3);
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorTextboxheight, 2, 15);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorTextboxheight, 2, 14);
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorTextboxwidth, 0, 15);
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorOffsetcolumn, 2, 11);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorOffsetcolumn, 2, 10);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorTextboxwidth, 0, 14);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorOffsettop, 0, 8);
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorOffsettop, 0, 9);
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorLabelheight, 2, 13);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorLabelheight, 2, 12);
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorOffsetrow, 0, 11);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorOffsetrow, 0, 10);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorLabelwidth, 0, 12);
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorLabelwidth, 0, 13);
        TemplatesTableLayoutPanel.Controls.Add(nudTemplateEditorOffsetleft, 2, 9);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateEditorOffsetleft, 2, 8);
        TemplatesTableLayoutPanel.Controls.Add(btnTemplateCustomFont, 0, 21);
        TemplatesTableLayoutPanel.Controls.Add(btnTemplateSuffixFont, 0, 20);
        TemplatesTableLayoutPanel.Controls.Add(btnTemplatePrefixFont, 0, 19);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateCustomFont, 2, 21);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplateSuffixFont, 2, 20);
        TemplatesTableLayoutPanel.Controls.Add(lblTemplatePrefixFont, 2, 19);
        TemplatesTableLayoutPanel.Controls.Add(btnTemplatePaperSize, 0, 0);
        TemplatesTableLayoutPanel.Controls.Add(lblPaperSize, 2, 0);
        TemplatesTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
        TemplatesTableLayoutPanel.Location = new System.Drawing.Point(18, 18);
        TemplatesTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        TemplatesTableLayoutPanel.Name = "TemplatesTableLayoutPanel";
        TemplatesTableLayoutPanel.RowCount = 23;
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TemplatesTableLayoutPanel.Size = new System.Drawing.Size(882, 621);
        TemplatesTableLayoutPanel.TabIndex = 37;
        // 
        // nudTemplateEditorColumns
        // 
        nudTemplateEditorColumns.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorColumns.Location = new System.Drawing.Point(4, 73);
        nudTemplateEditorColumns.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorColumns.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        nudTemplateEditorColumns.Name = "nudTemplateEditorColumns";
        nudTemplateEditorColumns.Size = new System.Drawing.Size(416, 20);
        nudTemplateEditorColumns.TabIndex = 0;
        nudTemplateEditorColumns.Value = new decimal(new int[] { 2, 0, 0, 0 });
        nudTemplateEditorColumns.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // boxTemplateEditorHasMediatype
        // 
        boxTemplateEditorHasMediatype.Dock = System.Windows.Forms.DockStyle.Fill;
        boxTemplateEditorHasMediatype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        boxTemplateEditorHasMediatype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        boxTemplateEditorHasMediatype.FormattingEnabled = true;
        boxTemplateEditorHasMediatype.Items.AddRange(new object[] { "yes", "no" });
        boxTemplateEditorHasMediatype.Location = new System.Drawing.Point(461, 126);
        boxTemplateEditorHasMediatype.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        boxTemplateEditorHasMediatype.Name = "boxTemplateEditorHasMediatype";
        boxTemplateEditorHasMediatype.Size = new System.Drawing.Size(417, 21);
        boxTemplateEditorHasMediatype.TabIndex = 35;
        boxTemplateEditorHasMediatype.DrawItem += new System.Windows.Forms.DrawItemEventHandler(boxTemplateEditorHasMediatype_DrawItem);
        boxTemplateEditorHasMediatype.SelectionChangeCommitted += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // lblTemplateEditorHasMediatype
        // 
        lblTemplateEditorHasMediatype.AutoSize = true;
        lblTemplateEditorHasMediatype.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorHasMediatype.Location = new System.Drawing.Point(461, 108);
        lblTemplateEditorHasMediatype.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorHasMediatype.Name = "lblTemplateEditorHasMediatype";
        lblTemplateEditorHasMediatype.Size = new System.Drawing.Size(417, 13);
        lblTemplateEditorHasMediatype.TabIndex = 36;
        lblTemplateEditorHasMediatype.Text = "Use mediatype";
        lblTemplateEditorHasMediatype.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // lblTemplateEditorColumns
        // 
        lblTemplateEditorColumns.AutoSize = true;
        lblTemplateEditorColumns.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorColumns.Location = new System.Drawing.Point(4, 55);
        lblTemplateEditorColumns.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorColumns.Name = "lblTemplateEditorColumns";
        lblTemplateEditorColumns.Size = new System.Drawing.Size(416, 13);
        lblTemplateEditorColumns.TabIndex = 1;
        lblTemplateEditorColumns.Text = "Number of columns";
        lblTemplateEditorColumns.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // lblTemplateEditorLabels
        // 
        lblTemplateEditorLabels.AutoSize = true;
        lblTemplateEditorLabels.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorLabels.Location = new System.Drawing.Point(461, 45);
        lblTemplateEditorLabels.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblTemplateEditorLabels.Name = "lblTemplateEditorLabels";
        lblTemplateEditorLabels.Size = new System.Drawing.Size(417, 23);
        lblTemplateEditorLabels.TabIndex = 5;
        lblTemplateEditorLabels.Text = "Number of labels per page";
        lblTemplateEditorLabels.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // nudTemplateEditorLabelLength
        // 
        nudTemplateEditorLabelLength.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorLabelLength.Location = new System.Drawing.Point(4, 126);
        nudTemplateEditorLabelLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorLabelLength.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        nudTemplateEditorLabelLength.Name = "nudTemplateEditorLabelLength";
        nudTemplateEditorLabelLength.Size = new System.Drawing.Size(416, 20);
        nudTemplateEditorLabelLength.TabIndex = 33;
        nudTemplateEditorLabelLength.Value = new decimal(new int[] { 6, 0, 0, 0 });
        nudTemplateEditorLabelLength.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // lblTemplateEditorLabelLength
        // 
        lblTemplateEditorLabelLength.AutoSize = true;
        lblTemplateEditorLabelLength.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorLabelLength.Location = new System.Drawing.Point(4, 108);
        lblTemplateEditorLabelLength.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorLabelLength.Name = "lblTemplateEditorLabelLength";
        lblTemplateEditorLabelLength.Size = new System.Drawing.Size(416, 13);
        lblTemplateEditorLabelLength.TabIndex = 34;
        lblTemplateEditorLabelLength.Text = "Number of label characters";
        lblTemplateEditorLabelLength.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // nudTemplateEditorBarcodewidth
        // 
        nudTemplateEditorBarcodewidth.DecimalPlaces = 3;
        nudTemplateEditorBarcodewidth.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorBarcodewidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        nudTemplateEditorBarcodewidth.Location = new System.Drawing.Point(461, 415);
        nudTemplateEditorBarcodewidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorBarcodewidth.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
        nudTemplateEditorBarcodewidth.Name = "nudTemplateEditorBarcodewidth";
        nudTemplateEditorBarcodewidth.Size = new System.Drawing.Size(417, 20);
        nudTemplateEditorBarcodewidth.TabIndex = 22;
        nudTemplateEditorBarcodewidth.Value = new decimal(new int[] { 30, 0, 0, 0 });
        nudTemplateEditorBarcodewidth.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // lblTemplateEditorBarcodewidth
        // 
        lblTemplateEditorBarcodewidth.AutoSize = true;
        lblTemplateEditorBarcodewidth.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorBarcodewidth.Location = new System.Drawing.Point(461, 397);
        lblTemplateEditorBarcodewidth.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorBarcodewidth.Name = "lblTemplateEditorBarcodewidth";
        lblTemplateEditorBarcodewidth.Size = new System.Drawing.Size(417, 13);
        lblTemplateEditorBarcodewidth.TabIndex = 23;
        lblTemplateEditorBarcodewidth.Text = "Barcode width";
        lblTemplateEditorBarcodewidth.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // nudTemplateEditorTextboxleft
        // 
        nudTemplateEditorTextboxleft.DecimalPlaces = 3;
        nudTemplateEditorTextboxleft.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorTextboxleft.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        nudTemplateEditorTextboxleft.Location = new System.Drawing.Point(4, 415);
        nudTemplateEditorTextboxleft.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorTextboxleft.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
        nudTemplateEditorTextboxleft.Name = "nudTemplateEditorTextboxleft";
        nudTemplateEditorTextboxleft.Size = new System.Drawing.Size(416, 20);
        nudTemplateEditorTextboxleft.TabIndex = 24;
        nudTemplateEditorTextboxleft.Value = new decimal(new int[] { 30, 0, 0, 0 });
        nudTemplateEditorTextboxleft.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // lblTemplateEditorTextboxleft
        // 
        lblTemplateEditorTextboxleft.AutoSize = true;
        lblTemplateEditorTextboxleft.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorTextboxleft.Location = new System.Drawing.Point(4, 397);
        lblTemplateEditorTextboxleft.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorTextboxleft.Name = "lblTemplateEditorTextboxleft";
        lblTemplateEditorTextboxleft.Size = new System.Drawing.Size(416, 13);
        lblTemplateEditorTextboxleft.TabIndex = 25;
        lblTemplateEditorTextboxleft.Text = "Textbox offset left";
        lblTemplateEditorTextboxleft.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // lblTemplateEditorMMInfo
        // 
        lblTemplateEditorMMInfo.AutoSize = true;
        TemplatesTableLayoutPanel.SetColumnSpan(lblTemplateEditorMMInfo, 3);
        lblTemplateEditorMMInfo.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorMMInfo.Location = new System.Drawing.Point(4, 162);
        lblTemplateEditorMMInfo.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorMMInfo.Name = "lblTemplateEditorMMInfo";
        lblTemplateEditorMMInfo.Size = new System.Drawing.Size(874, 13);
        lblTemplateEditorMMInfo.TabIndex = 26;
        lblTemplateEditorMMInfo.Text = "All values in millimeter (mm)";
        lblTemplateEditorMMInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // nudTemplateEditorLabelsperpage
        // 
        nudTemplateEditorLabelsperpage.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorLabelsperpage.Location = new System.Drawing.Point(461, 73);
        nudTemplateEditorLabelsperpage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorLabelsperpage.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
        nudTemplateEditorLabelsperpage.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        nudTemplateEditorLabelsperpage.Name = "nudTemplateEditorLabelsperpage";
        nudTemplateEditorLabelsperpage.Size = new System.Drawing.Size(417, 20);
        nudTemplateEditorLabelsperpage.TabIndex = 4;
        nudTemplateEditorLabelsperpage.Value = new decimal(new int[] { 30, 0, 0, 0 });
        nudTemplateEditorLabelsperpage.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // nudTemplateEditorTextboxheight
        // 
        nudTemplateEditorTextboxheight.DecimalPlaces = 3;
        nudTemplateEditorTextboxheight.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorTextboxheight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        nudTemplateEditorTextboxheight.Location = new System.Drawing.Point(461, 362);
        nudTemplateEditorTextboxheight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorTextboxheight.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
        nudTemplateEditorTextboxheight.Name = "nudTemplateEditorTextboxheight";
        nudTemplateEditorTextboxheight.Size = new System.Drawing.Size(417, 20);
        nudTemplateEditorTextboxheight.TabIndex = 16;
        nudTemplateEditorTextboxheight.Value = new decimal(new int[] { 30, 0, 0, 0 });
        nudTemplateEditorTextboxheight.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // lblTemplateEditorTextboxheight
        // 
        lblTemplateEditorTextboxheight.AutoSize = true;
        lblTemplateEditorTextboxheight.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorTextboxheight.Location = new System.Drawing.Point(461, 344);
        lblTemplateEditorTextboxheight.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorTextboxheight.Name = "lblTemplateEditorTextboxheight";
        lblTemplateEditorTextboxheight.Size = new System.Drawing.Size(417, 13);
        lblTemplateEditorTextboxheight.TabIndex = 17;
        lblTemplateEditorTextboxheight.Text = "Textbox height";
        lblTemplateEditorTextboxheight.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // nudTemplateEditorTextboxwidth
        // 
        nudTemplateEditorTextboxwidth.DecimalPlaces = 3;
        nudTemplateEditorTextboxwidth.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorTextboxwidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        nudTemplateEditorTextboxwidth.Location = new System.Drawing.Point(4, 362);
        nudTemplateEditorTextboxwidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorTextboxwidth.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
        nudTemplateEditorTextboxwidth.Name = "nudTemplateEditorTextboxwidth";
        nudTemplateEditorTextboxwidth.Size = new System.Drawing.Size(416, 20);
        nudTemplateEditorTextboxwidth.TabIndex = 14;
        nudTemplateEditorTextboxwidth.Value = new decimal(new int[] { 30, 0, 0, 0 });
        nudTemplateEditorTextboxwidth.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // nudTemplateEditorOffsetcolumn
        // 
        nudTemplateEditorOffsetcolumn.DecimalPlaces = 3;
        nudTemplateEditorOffsetcolumn.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorOffsetcolumn.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        nudTemplateEditorOffsetcolumn.Location = new System.Drawing.Point(461, 256);
        nudTemplateEditorOffsetcolumn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorOffsetcolumn.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        nudTemplateEditorOffsetcolumn.Name = "nudTemplateEditorOffsetcolumn";
        nudTemplateEditorOffsetcolumn.Size = new System.Drawing.Size(417, 20);
        nudTemplateEditorOffsetcolumn.TabIndex = 20;
        nudTemplateEditorOffsetcolumn.Value = new decimal(new int[] { 30, 0, 0, 0 });
        nudTemplateEditorOffsetcolumn.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // lblTemplateEditorOffsetcolumn
        // 
        lblTemplateEditorOffsetcolumn.AutoSize = true;
        lblTemplateEditorOffsetcolumn.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorOffsetcolumn.Location = new System.Drawing.Point(461, 238);
        lblTemplateEditorOffsetcolumn.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorOffsetcolumn.Name = "lblTemplateEditorOffsetcolumn";
        lblTemplateEditorOffsetcolumn.Size = new System.Drawing.Size(417, 13);
        lblTemplateEditorOffsetcolumn.TabIndex = 21;
        lblTemplateEditorOffsetcolumn.Text = "Offset next column";
        lblTemplateEditorOffsetcolumn.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // lblTemplateEditorTextboxwidth
        // 
        lblTemplateEditorTextboxwidth.AutoSize = true;
        lblTemplateEditorTextboxwidth.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorTextboxwidth.Location = new System.Drawing.Point(4, 344);
        lblTemplateEditorTextboxwidth.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorTextboxwidth.Name = "lblTemplateEditorTextboxwidth";
        lblTemplateEditorTextboxwidth.Size = new System.Drawing.Size(416, 13);
        lblTemplateEditorTextboxwidth.TabIndex = 15;
        lblTemplateEditorTextboxwidth.Text = "Textbox width";
        lblTemplateEditorTextboxwidth.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // lblTemplateEditorOffsettop
        // 
        lblTemplateEditorOffsettop.AutoSize = true;
        lblTemplateEditorOffsettop.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorOffsettop.Location = new System.Drawing.Point(4, 185);
        lblTemplateEditorOffsettop.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorOffsettop.Name = "lblTemplateEditorOffsettop";
        lblTemplateEditorOffsettop.Size = new System.Drawing.Size(416, 13);
        lblTemplateEditorOffsettop.TabIndex = 11;
        lblTemplateEditorOffsettop.Text = "Offset from top";
        lblTemplateEditorOffsettop.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // nudTemplateEditorOffsettop
        // 
        nudTemplateEditorOffsettop.DecimalPlaces = 3;
        nudTemplateEditorOffsettop.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorOffsettop.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        nudTemplateEditorOffsettop.Location = new System.Drawing.Point(4, 203);
        nudTemplateEditorOffsettop.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorOffsettop.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        nudTemplateEditorOffsettop.Name = "nudTemplateEditorOffsettop";
        nudTemplateEditorOffsettop.Size = new System.Drawing.Size(416, 20);
        nudTemplateEditorOffsettop.TabIndex = 10;
        nudTemplateEditorOffsettop.Value = new decimal(new int[] { 30, 0, 0, 0 });
        nudTemplateEditorOffsettop.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // nudTemplateEditorLabelheight
        // 
        nudTemplateEditorLabelheight.DecimalPlaces = 3;
        nudTemplateEditorLabelheight.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorLabelheight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        nudTemplateEditorLabelheight.Location = new System.Drawing.Point(461, 309);
        nudTemplateEditorLabelheight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorLabelheight.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
        nudTemplateEditorLabelheight.Name = "nudTemplateEditorLabelheight";
        nudTemplateEditorLabelheight.Size = new System.Drawing.Size(417, 20);
        nudTemplateEditorLabelheight.TabIndex = 8;
        nudTemplateEditorLabelheight.Value = new decimal(new int[] { 30, 0, 0, 0 });
        nudTemplateEditorLabelheight.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // lblTemplateEditorLabelheight
        // 
        lblTemplateEditorLabelheight.AutoSize = true;
        lblTemplateEditorLabelheight.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorLabelheight.Location = new System.Drawing.Point(461, 291);
        lblTemplateEditorLabelheight.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorLabelheight.Name = "lblTemplateEditorLabelheight";
        lblTemplateEditorLabelheight.Size = new System.Drawing.Size(417, 13);
        lblTemplateEditorLabelheight.TabIndex = 9;
        lblTemplateEditorLabelheight.Text = "Label height";
        lblTemplateEditorLabelheight.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // nudTemplateEditorOffsetrow
        // 
        nudTemplateEditorOffsetrow.DecimalPlaces = 3;
        nudTemplateEditorOffsetrow.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorOffsetrow.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        nudTemplateEditorOffsetrow.Location = new System.Drawing.Point(4, 256);
        nudTemplateEditorOffsetrow.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorOffsetrow.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        nudTemplateEditorOffsetrow.Name = "nudTemplateEditorOffsetrow";
        nudTemplateEditorOffsetrow.Size = new System.Drawing.Size(416, 20);
        nudTemplateEditorOffsetrow.TabIndex = 18;
        nudTemplateEditorOffsetrow.Value = new decimal(new int[] { 30, 0, 0, 0 });
        nudTemplateEditorOffsetrow.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // lblTemplateEditorOffsetrow
        // 
        lblTemplateEditorOffsetrow.AutoSize = true;
        lblTemplateEditorOffsetrow.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorOffsetrow.Location = new System.Drawing.Point(4, 238);
        lblTemplateEditorOffsetrow.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorOffsetrow.Name = "lblTemplateEditorOffsetrow";
        lblTemplateEditorOffsetrow.Size = new System.Drawing.Size(416, 13);
        lblTemplateEditorOffsetrow.TabIndex = 19;
        lblTemplateEditorOffsetrow.Text = "Offset next row";
        lblTemplateEditorOffsetrow.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // lblTemplateEditorLabelwidth
        // 
        lblTemplateEditorLabelwidth.AutoSize = true;
        lblTemplateEditorLabelwidth.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorLabelwidth.Location = new System.Drawing.Point(4, 291);
        lblTemplateEditorLabelwidth.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorLabelwidth.Name = "lblTemplateEditorLabelwidth";
        lblTemplateEditorLabelwidth.Size = new System.Drawing.Size(416, 13);
        lblTemplateEditorLabelwidth.TabIndex = 7;
        lblTemplateEditorLabelwidth.Text = "Label width";
        lblTemplateEditorLabelwidth.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // nudTemplateEditorLabelwidth
        // 
        nudTemplateEditorLabelwidth.DecimalPlaces = 3;
        nudTemplateEditorLabelwidth.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorLabelwidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        nudTemplateEditorLabelwidth.Location = new System.Drawing.Point(4, 309);
        nudTemplateEditorLabelwidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorLabelwidth.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
        nudTemplateEditorLabelwidth.Name = "nudTemplateEditorLabelwidth";
        nudTemplateEditorLabelwidth.Size = new System.Drawing.Size(416, 20);
        nudTemplateEditorLabelwidth.TabIndex = 6;
        nudTemplateEditorLabelwidth.Value = new decimal(new int[] { 30, 0, 0, 0 });
        nudTemplateEditorLabelwidth.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // nudTemplateEditorOffsetleft
        // 
        nudTemplateEditorOffsetleft.DecimalPlaces = 3;
        nudTemplateEditorOffsetleft.Dock = System.Windows.Forms.DockStyle.Fill;
        nudTemplateEditorOffsetleft.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        nudTemplateEditorOffsetleft.Location = new System.Drawing.Point(461, 203);
        nudTemplateEditorOffsetleft.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        nudTemplateEditorOffsetleft.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        nudTemplateEditorOffsetleft.Name = "nudTemplateEditorOffsetleft";
        nudTemplateEditorOffsetleft.Size = new System.Drawing.Size(417, 20);
        nudTemplateEditorOffsetleft.TabIndex = 12;
        nudTemplateEditorOffsetleft.Value = new decimal(new int[] { 30, 0, 0, 0 });
        nudTemplateEditorOffsetleft.ValueChanged += new System.EventHandler(nudTemplateEditorColumns_ValueChanged);
        // 
        // lblTemplateEditorOffsetleft
        // 
        lblTemplateEditorOffsetleft.AutoSize = true;
        lblTemplateEditorOffsetleft.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateEditorOffsetleft.Location = new System.Drawing.Point(461, 185);
        lblTemplateEditorOffsetleft.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
        lblTemplateEditorOffsetleft.Name = "lblTemplateEditorOffsetleft";
        lblTemplateEditorOffsetleft.Size = new System.Drawing.Size(417, 13);
        lblTemplateEditorOffsetleft.TabIndex = 13;
        lblTemplateEditorOffsetleft.Text = "Offset from left";
        lblTemplateEditorOffsetleft.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // btnTemplateCustomFont
        // 
        btnTemplateCustomFont.Dock = System.Windows.Forms.DockStyle.Fill;
        btnTemplateCustomFont.Location = new System.Drawing.Point(4, 574);
        btnTemplateCustomFont.Margin = new System.Windows.Forms.Padding(4, 10, 4, 5);
        btnTemplateCustomFont.Name = "btnTemplateCustomFont";
        btnTemplateCustomFont.Size = new System.Drawing.Size(416, 42);
        btnTemplateCustomFont.TabIndex = 29;
        btnTemplateCustomFont.Text = "Custom text font";
        btnTemplateCustomFont.UseVisualStyleBackColor = true;
        btnTemplateCustomFont.Click += new System.EventHandler(btnTemplatePrefixFont_Click);
        // 
        // btnTemplateSuffixFont
        // 
        btnTemplateSuffixFont.Dock = System.Windows.Forms.DockStyle.Fill;
        btnTemplateSuffixFont.Location = new System.Drawing.Point(4, 517);
        btnTemplateSuffixFont.Margin = new System.Windows.Forms.Padding(4, 10, 4, 5);
        btnTemplateSuffixFont.Name = "btnTemplateSuffixFont";
        btnTemplateSuffixFont.Size = new System.Drawing.Size(416, 42);
        btnTemplateSuffixFont.TabIndex = 28;
        btnTemplateSuffixFont.Text = "Suffix font";
        btnTemplateSuffixFont.UseVisualStyleBackColor = true;
        btnTemplateSuffixFont.Click += new System.EventHandler(btnTemplatePrefixFont_Click);
        // 
        // btnTemplatePrefixFont
        // 
        btnTemplatePrefixFont.Dock = System.Windows.Forms.DockStyle.Fill;
        btnTemplatePrefixFont.Location = new System.Drawing.Point(4, 460);
        btnTemplatePrefixFont.Margin = new System.Windows.Forms.Padding(4, 20, 4, 5);
        btnTemplatePrefixFont.Name = "btnTemplatePrefixFont";
        btnTemplatePrefixFont.Size = new System.Drawing.Size(416, 42);
        btnTemplatePrefixFont.TabIndex = 27;
        btnTemplatePrefixFont.Text = "Prefix font";
        btnTemplatePrefixFont.UseVisualStyleBackColor = true;
        btnTemplatePrefixFont.Click += new System.EventHandler(btnTemplatePrefixFont_Click);
        // 
        // lblTemplateCustomFont
        // 
        lblTemplateCustomFont.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateCustomFont.Location = new System.Drawing.Point(461, 564);
        lblTemplateCustomFont.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblTemplateCustomFont.Name = "lblTemplateCustomFont";
        lblTemplateCustomFont.Size = new System.Drawing.Size(417, 57);
        lblTemplateCustomFont.TabIndex = 32;
        lblTemplateCustomFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblTemplateSuffixFont
        // 
        lblTemplateSuffixFont.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplateSuffixFont.Location = new System.Drawing.Point(461, 507);
        lblTemplateSuffixFont.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblTemplateSuffixFont.Name = "lblTemplateSuffixFont";
        lblTemplateSuffixFont.Size = new System.Drawing.Size(417, 57);
        lblTemplateSuffixFont.TabIndex = 31;
        lblTemplateSuffixFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblTemplatePrefixFont
        // 
        lblTemplatePrefixFont.Dock = System.Windows.Forms.DockStyle.Fill;
        lblTemplatePrefixFont.Location = new System.Drawing.Point(461, 440);
        lblTemplatePrefixFont.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblTemplatePrefixFont.Name = "lblTemplatePrefixFont";
        lblTemplatePrefixFont.Size = new System.Drawing.Size(417, 67);
        lblTemplatePrefixFont.TabIndex = 30;
        lblTemplatePrefixFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // btnTemplatePaperSize
        // 
        btnTemplatePaperSize.Dock = System.Windows.Forms.DockStyle.Fill;
        btnTemplatePaperSize.Location = new System.Drawing.Point(4, 5);
        btnTemplatePaperSize.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        btnTemplatePaperSize.Name = "btnTemplatePaperSize";
        btnTemplatePaperSize.Size = new System.Drawing.Size(416, 35);
        btnTemplatePaperSize.TabIndex = 37;
        btnTemplatePaperSize.Text = "Papersize";
        btnTemplatePaperSize.UseVisualStyleBackColor = true;
        btnTemplatePaperSize.Click += new System.EventHandler(btnTemplatePaperSize_Click);
        // 
        // lblPaperSize
        // 
        lblPaperSize.AutoSize = true;
        lblPaperSize.Dock = System.Windows.Forms.DockStyle.Fill;
        lblPaperSize.Location = new System.Drawing.Point(461, 0);
        lblPaperSize.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblPaperSize.Name = "lblPaperSize";
        lblPaperSize.Size = new System.Drawing.Size(417, 45);
        lblPaperSize.TabIndex = 38;
        lblPaperSize.Text = "Papersize";
        lblPaperSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // pagePreview1
        // 
        pagePreview1.AutoScroll = true;
        pagePreview1.BackColor = System.Drawing.Color.White;
        pagePreview1.BorderStyle = System.Windows.Forms.BorderStyle.None;
        pagePreview1.Cursor = System.Windows.Forms.Cursors.Default;
        pagePreview1.DesktopColor = System.Drawing.Color.White;
        pagePreview1.Dock = System.Windows.Forms.DockStyle.Fill;
        pagePreview1.Location = new System.Drawing.Point(0, 0);
        pagePreview1.Margin = new System.Windows.Forms.Padding(0);
        pagePreview1.Name = "pagePreview1";
        pagePreview1.PageColor = System.Drawing.Color.White;
        pagePreview1.PageSize = (PdfSharp.Drawing.XSize)resources.GetObject("pagePreview1.PageSize");
        pagePreview1.PageSizeF = new System.Drawing.Size(595, 842);
        pagePreview1.Size = new System.Drawing.Size(1844, 2180);
        pagePreview1.TabIndex = 49;
        pagePreview1.Tag = "";
        pagePreview1.Zoom = PdfSharp.Forms.Zoom.Percent75;
        pagePreview1.ZoomPercent = 75;
        // 
        // TemplatesEditor
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(TemplateSplitContainer);
        Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        ForeColor = System.Drawing.SystemColors.ControlText;
        Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        Name = "TemplatesEditor";
        Size = new System.Drawing.Size(2766, 2180);
        TemplateSplitContainer.Panel1.ResumeLayout(false);
        TemplateSplitContainer.Panel1.PerformLayout();
        TemplateSplitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)TemplateSplitContainer).EndInit();
        TemplateSplitContainer.ResumeLayout(false);
        TemplatesTableLayoutPanel.ResumeLayout(false);
        TemplatesTableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorColumns).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorLabelLength).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorBarcodewidth).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorTextboxleft).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorLabelsperpage).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorTextboxheight).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorTextboxwidth).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorOffsetcolumn).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorOffsettop).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorLabelheight).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorOffsetrow).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorLabelwidth).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudTemplateEditorOffsetleft).EndInit();
        ResumeLayout(false);
    }
}
