/*
 * Shows a status strip for MainForm: progress text with a loading image and Cancel link on the
 * left, and on the right the zoom controls, fit buttons, page box with arrows and label count.
 * Every handler reads or writes MainForm state (CurrentlyDisplayedPage, LabelDocument.Pages,
 * CurrentPagePreview zoom, Cancelled), then calls UpdateStatusBar to rebuild the texts and slider
 * from that state. Zoom changes go through the slider: the +/- labels and the repeat timer change
 * its value, and ValueChanged pushes the value into the preview's ZoomPercent. The preview is
 * refreshed explicitly only on slider release, fit-button presses and page changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using TapeLabelStudio.Resources;
using TapeLabelStudio.UIComponents.ColorSlider;

using TapeLabels.Classes.TLSUI;
using TapeLabels.Forms;

namespace TapeLabels.UserControls
{
    /// <summary>
    /// Status strip holding progress text with cancel, label count, page navigation and preview
    /// zoom. Every action reads and writes state on the owning MainForm.
    /// </summary>
    public class StatusBar : TLSUserControl
    {
        #region Controls

        /// <summary>
        /// Splits the strip into a 30% status column and a 70% navigation and zoom column.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel1;
        public PictureBox loadingBox;
        private Label lblCancel;
        private Label lblStatus;
        public PictureBox pbFullPage;
        public PictureBox pbBestFit;
        private Label lblZoomMinus;
        private Label lblZoomPlus;
        /// <summary>
        /// Range 10..800, starting at 100, as set in InitializeComponent.
        /// </summary>
        public ColorSlider csZoomSlider;
        private TextBox tbPage;
        public Label lblNextPage;
        private Label lblPrevPage;
        private Label lblZoom;
        /// <summary>
        /// Tag holds the +/- label being held so that each tick repeats the same step.
        /// </summary>
        public Timer zoomTimer;
        private Label lblLabelCount;
        /// <summary>
        /// This label and label2 are 1-pixel-wide white bars that act as separators between control
        /// groups.
        /// </summary>
        private Label label1;
        private Label label2;
        #endregion

        /// <summary>
        /// Gets or sets the value indicating whether cancel button is visible or not.
        /// </summary>
        /// <value>
        /// The value indicating whether cancel button is visible or not.
        /// </value>
        public bool CanCancel
        {
            // Visibility of the Cancel link is the only state behind this property.
            get => this.lblCancel.Visible;
            set => this.lblCancel.Visible = value;
        }

        /// <summary>
        /// The owner is handed to the base control, and InitializeComponent builds the child
        /// controls.
        /// </summary>
        public StatusBar(MainForm owner) : base(owner)
        {
            InitializeComponent();
        }

        /// <summary>
        /// A delegate to set the status bar text.
        /// </summary>
        /// <param name="text">The text.</param>
        public delegate void UpdateStatusLabelDelegate(string text);

        /// <summary>
        /// Updates the status label text.
        /// </summary>
        /// <param name="text">The text.</param>
        public void UpdateStatusLabelText(string text)
        {
            // Must run on the UI thread. UpdateStatusLabel reaches this through Invoke for callers
            // on other threads.
            this.lblStatus.Text = text;
        }

        /// <summary>
        /// Updates the status label.
        /// </summary>
        /// <param name="text">The text.</param>
        public void UpdateStatusLabel(string text)
        {
            // Invoke runs the text update on the label's UI thread. DoEvents then pumps messages
            // so the new text paints, and a Cancel click can be handled, while the caller keeps
            // working.
            this.lblStatus.Invoke(new UpdateStatusLabelDelegate(this.UpdateStatusLabelText), new object[] { text });
            Application.DoEvents();
        }

        /// <summary>
        /// Updates the status bar.
        /// </summary>
        public void UpdateStatusBar()
        {
            // Fills the localized zoom template with the preview's current ZoomPercent.
            this.lblZoom.Text = MainForm.GetLocalizedText(Language.Language_Messages_ZoomLabel_Path, Language.Language_Messages_ZoomLabel_DefaultText, MainForm.CurrentPagePreview.ZoomPercent);
            // Fills the page template with the current and maximum page. This formatted text is
            // what tbPage_Enter clears and tbPage_KeyUp strips to digits.
            this.tbPage.Text = MainForm.GetLocalizedText(Language.Language_Messages_PageLabel_Path, Language.Language_Messages_PageLabel_DefaultText, MainForm.CurrentlyDisplayedPage, MainForm.MaximumPages);
            // Sizes the box to exactly fit its text, so the right-to-left flow layout does not
            // leave a gap or clip the text.
            var s = TextRenderer.MeasureText(this.tbPage.Text, this.tbPage.Font);
            this.tbPage.Width = s.Width;
            // The null-conditionals pass a null count instead of throwing when there is no
            // document or label list.
            this.lblLabelCount.Text = MainForm.GetLocalizedText("Language/Messages/CountLabel", "{0} Labels", MainForm.LabelDocument?.Labels?.Count);
            // Assigning the slider raises ValueChanged, which writes the same value back to
            // ZoomPercent and reformats the zoom label.
            this.csZoomSlider.Value = MainForm.CurrentPagePreview.ZoomPercent;

            // Refresh repaints these two controls now instead of waiting for the next paint
            // message.
            this.lblZoom.Refresh();
            this.tbPage.Refresh();
        }

        #region EventHandlers
        /// <summary>
        /// Also wired to Click, so focusing or clicking empties the box for a fresh page number.
        /// </summary>
        private void tbPage_Enter(object sender, EventArgs e)
        {
            this.tbPage.Clear();
        }

        private void tbPage_KeyUp(object sender, KeyEventArgs e)
        {
            // Strips every non-digit on each key release, so only a page number can be submitted.
            // The "Page x of y" text is rebuilt by UpdateStatusBar afterwards.
            this.tbPage.Text = Regex.Replace(this.tbPage.Text, "[^0-9]", string.Empty);

            // Keys other than Return and Escape only filter the text.
            if (e.KeyCode == Keys.Return)
            {
                // Enter on an empty box skips navigation and only redraws the current page and
                // text.
                if (Regex.IsMatch(this.tbPage.Text, "[0-9]"))
                {
                    // Clamps the typed page to 1..max(1, Pages). With 5 pages, typing 9 shows page
                    // 5 and typing 0 shows page 1. The inner Max keeps the bound at 1 when the
                    // document has no pages.
                    MainForm.CurrentlyDisplayedPage = Math.Max(1, Math.Min(Math.Max(1, MainForm.LabelDocument.Pages), int.Parse(this.tbPage.Text)));
                }

                MainForm.pagePreview.Refresh();
                // Rebuilds the "Page x of y" text from the page just chosen.
                this.UpdateStatusBar();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape discards the typed digits by restoring the current page text.
                this.UpdateStatusBar();
            }
        }

        /// <summary>
        /// Restores the formatted page text when focus leaves without Enter.
        /// </summary>
        private void tbPage_Leave(object sender, EventArgs e)
        {
            this.UpdateStatusBar();
        }

        private void lblCancel_Click(object sender, EventArgs e)
        {
            // Only raises the flag. This control does nothing else to stop running work.
            MainForm.Cancelled = true;
        }

        /// <summary>
        /// With 5 pages, page 1 goes to 5 and page 3 goes to 2.
        /// </summary>
        private void lblPrevPage_MouseDown(object sender, MouseEventArgs e)
        {
            // Wraps from the first page to the last; otherwise steps back one page, never below 1.
            MainForm.CurrentlyDisplayedPage = MainForm.CurrentlyDisplayedPage == 1 ? MainForm.LabelDocument.Pages : Math.Max(1, MainForm.CurrentlyDisplayedPage - 1);
            // Redraws the preview at the new page before the text is rebuilt.
            MainForm.CurrentPagePreview.Refresh();
            this.UpdateStatusBar();
        }

        /// <summary>
        /// With 5 pages, page 5 goes to 1 and page 2 goes to 3.
        /// </summary>
        public void lblNextPage_MouseDown(object sender, MouseEventArgs e)
        {
            // Wraps from the last page to the first; otherwise steps forward, never past max(1,
            // Pages).
            MainForm.CurrentlyDisplayedPage = MainForm.CurrentlyDisplayedPage == MainForm.LabelDocument.Pages ? 1 : Math.Min(Math.Max(1, MainForm.LabelDocument.Pages), MainForm.CurrentlyDisplayedPage + 1);
            MainForm.pagePreview.Refresh();
            this.UpdateStatusBar();
        }

        public void pbBestFit_MouseDown(object sender, MouseEventArgs e)
        {
            // Shared by the best-fit and full-page boxes. The sender picks which zoom mode
            // applies.
            PictureBox pb = sender as PictureBox;
            if (pb == null) return;
            // Pressed colour. It is reset to transparent on mouse up or leave.
            pb.BackColor = Color.FromArgb(0, 103, 176);
            if (sender == this.pbBestFit)
            {
                // UpdateStatusBar afterwards copies the preview's ZoomPercent into the zoom label
                // and the slider.
                MainForm.CurrentPagePreview.Zoom = PdfSharp.Forms.Zoom.BestFit;
                MainForm.CurrentPagePreview.Refresh();
                this.UpdateStatusBar();
            }
            else if (sender == this.pbFullPage)
            {
                MainForm.CurrentPagePreview.Zoom = PdfSharp.Forms.Zoom.FullPage;
                MainForm.CurrentPagePreview.Refresh();
                this.UpdateStatusBar();
            }
        }

        /// <summary>
        /// Drops the pressed colour. The same handler serves both fit boxes.
        /// </summary>
        public void pbBestFit_MouseUp(object sender, MouseEventArgs e)
        {
            PictureBox pb = sender as PictureBox;
            if (pb == null) return;
            pb.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Hover colour, lighter than the pressed colour set on mouse down.
        /// </summary>
        private void pbBestFit_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pb = sender as PictureBox;
            if (pb == null) return;
            pb.BackColor = Color.FromArgb(42, 138, 212);
        }

        private void pbBestFit_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pb = sender as PictureBox;
            if (pb == null) return;
            pb.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Runs on drags, +/- steps and the slider assignment in UpdateStatusBar. It updates zoom
        /// state and the label but does not refresh the preview.
        /// </summary>
        private void csZoomSlider_ValueChanged(object sender, EventArgs e)
        {
            MainForm.CurrentPagePreview.ZoomPercent = csZoomSlider.Value;
            this.lblZoom.Text = MainForm.GetLocalizedText(Language.Language_Messages_ZoomLabel_Path, Language.Language_Messages_ZoomLabel_DefaultText, MainForm.CurrentPagePreview.ZoomPercent);
        }

        /// <summary>
        /// Serves both the + and - labels. The sender decides the direction, and the timer calls
        /// this again while the button is held.
        /// </summary>
        private void lblZoomMinus_MouseDown(object sender, MouseEventArgs e)
        {
            Label l = sender as Label;
            if (l == null) return;
            // Stores the pressed label so that zoomTimer_Tick can repeat the same direction.
            zoomTimer.Tag = sender;
            // The first step happens at once, below. The timer adds a repeat every 250 ms until
            // mouse up.
            zoomTimer.Enabled = true;

            // Steps by 10 within the slider's 10..800 range.
            if (sender == this.lblZoomMinus) csZoomSlider.Value -= 10;
            else csZoomSlider.Value += 10;

            // Pressed colour. Mouse up sets it back to white.
            l.ForeColor = MainForm.ColorVariable;
        }

        private void lblZoomMinus_MouseUp(object sender, MouseEventArgs e)
        {
            Label l = sender as Label;
            if (l == null) return;
            l.ForeColor = Color.White;
            // Stops the repeat that began on mouse down.
            zoomTimer.Enabled = false;
        }

        private void csZoomSlider_MouseUp(object sender, MouseEventArgs e)
        {
            // The preview is re-rendered only on mouse release. Dragging updates just the zoom
            // percent and label.
            csZoomSlider_ValueChanged(sender, null);
            MainForm.CurrentPagePreview.Refresh();
        }

        private void zoomTimer_Tick(object sender, EventArgs e)
        {
            // The Enabled check skips a tick that arrives after mouse up has disabled the timer.
            if (zoomTimer.Enabled && zoomTimer.Tag is Label)
            {
                // While the button is held, this repeats the +/- step every 250 ms. The stored Tag
                // is passed as sender so the same direction is kept; the null event args are never
                // read.
                lblZoomMinus_MouseDown(zoomTimer.Tag, null);
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns zoomTimer, so disposing it also releases the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The right flow panel runs right to left, so lblZoom, added first, sits at the far right
        /// and lblLabelCount at the far left. The slider's starting Value of 100 is set before
        /// ValueChanged is wired, so no handler runs while the control is built. Both fit boxes
        /// share the same four mouse handlers, and tbPage's Click and Enter both use tbPage_Enter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StatusBar));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.lblZoom = new Label();
            this.lblZoomPlus = new Label();
            this.csZoomSlider = new ColorSlider();
            this.lblZoomMinus = new Label();
            this.pbBestFit = new PictureBox();
            this.pbFullPage = new PictureBox();
            this.label1 = new Label();
            this.lblNextPage = new Label();
            this.tbPage = new TextBox();
            this.lblPrevPage = new Label();
            this.label2 = new Label();
            this.lblLabelCount = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.loadingBox = new PictureBox();
            this.lblStatus = new Label();
            this.lblCancel = new Label();
            this.zoomTimer = new Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)this.pbBestFit).BeginInit();
            ((ISupportInitialize)this.pbFullPage).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.loadingBox).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(1316, 28);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.lblZoom);
            this.flowLayoutPanel2.Controls.Add(this.lblZoomPlus);
            this.flowLayoutPanel2.Controls.Add(this.csZoomSlider);
            this.flowLayoutPanel2.Controls.Add(this.lblZoomMinus);
            this.flowLayoutPanel2.Controls.Add(this.pbBestFit);
            this.flowLayoutPanel2.Controls.Add(this.pbFullPage);
            this.flowLayoutPanel2.Controls.Add(this.label1);
            this.flowLayoutPanel2.Controls.Add(this.lblNextPage);
            this.flowLayoutPanel2.Controls.Add(this.tbPage);
            this.flowLayoutPanel2.Controls.Add(this.lblPrevPage);
            this.flowLayoutPanel2.Controls.Add(this.label2);
            this.flowLayoutPanel2.Controls.Add(this.lblLabelCount);
            this.flowLayoutPanel2.Dock = DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel2.Location = new Point(394, 0);
            this.flowLayoutPanel2.Margin = new Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(922, 28);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // lblZoom
            // 
            this.lblZoom.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblZoom.ForeColor = Color.White;
            this.lblZoom.Location = new Point(866, 6);
            this.lblZoom.Margin = new Padding(6, 6, 6, 0);
            this.lblZoom.Name = "lblZoom";
            this.lblZoom.Size = new Size(50, 13);
            this.lblZoom.TabIndex = 21;
            this.lblZoom.Text = "Zoom";
            this.lblZoom.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblZoomPlus
            // 
            this.lblZoomPlus.Cursor = Cursors.Hand;
            this.lblZoomPlus.Font = new Font("Courier New", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblZoomPlus.ForeColor = Color.White;
            this.lblZoomPlus.Location = new Point(842, 5);
            this.lblZoomPlus.Margin = new Padding(2, 5, 6, 0);
            this.lblZoomPlus.Name = "lblZoomPlus";
            this.lblZoomPlus.Size = new Size(12, 21);
            this.lblZoomPlus.TabIndex = 26;
            this.lblZoomPlus.Text = "+";
            this.lblZoomPlus.TextAlign = ContentAlignment.MiddleCenter;
            this.lblZoomPlus.MouseDown += new MouseEventHandler(this.lblZoomMinus_MouseDown);
            this.lblZoomPlus.MouseUp += new MouseEventHandler(this.lblZoomMinus_MouseUp);
            // 
            // csZoomSlider
            // 
            this.csZoomSlider.BackColor = Color.Transparent;
            this.csZoomSlider.BarColor = Color.White;
            this.csZoomSlider.Dock = DockStyle.Fill;
            this.csZoomSlider.LargeChange = 5u;
            this.csZoomSlider.Location = new Point(688, 6);
            this.csZoomSlider.Margin = new Padding(2, 6, 2, 6);
            this.csZoomSlider.Maximum = 800;
            this.csZoomSlider.Middle = 100;
            this.csZoomSlider.Minimum = 10;
            this.csZoomSlider.MouseWheelBarPartitions = 79;
            this.csZoomSlider.Name = "csZoomSlider";
            this.csZoomSlider.Size = new Size(150, 16);
            this.csZoomSlider.SmallChange = 1u;
            this.csZoomSlider.TabIndex = 25;
            this.csZoomSlider.ThumbColor = Color.White;
            this.csZoomSlider.ThumbHoverColor = Color.FromArgb(205, 230, 247);
            this.csZoomSlider.ThumbSize = 4;
            this.csZoomSlider.Value = 100;
            this.csZoomSlider.ValueChanged += new EventHandler(this.csZoomSlider_ValueChanged);
            this.csZoomSlider.MouseUp += new MouseEventHandler(this.csZoomSlider_MouseUp);
            // 
            // lblZoomMinus
            // 
            this.lblZoomMinus.Cursor = Cursors.Hand;
            this.lblZoomMinus.Font = new Font("Courier New", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblZoomMinus.ForeColor = Color.White;
            this.lblZoomMinus.Location = new Point(670, 5);
            this.lblZoomMinus.Margin = new Padding(6, 5, 2, 0);
            this.lblZoomMinus.Name = "lblZoomMinus";
            this.lblZoomMinus.Size = new Size(14, 20);
            this.lblZoomMinus.TabIndex = 27;
            this.lblZoomMinus.Text = "-";
            this.lblZoomMinus.TextAlign = ContentAlignment.MiddleCenter;
            this.lblZoomMinus.MouseDown += new MouseEventHandler(this.lblZoomMinus_MouseDown);
            this.lblZoomMinus.MouseUp += new MouseEventHandler(this.lblZoomMinus_MouseUp);
            // 
            // pbBestFit
            // 
            this.pbBestFit.Image = ((Image)(resources.GetObject("pbBestFit.Image")));
            this.pbBestFit.Location = new Point(626, 0);
            this.pbBestFit.Margin = new Padding(3, 0, 3, 0);
            this.pbBestFit.Name = "pbBestFit";
            this.pbBestFit.Size = new Size(35, 28);
            this.pbBestFit.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbBestFit.TabIndex = 28;
            this.pbBestFit.TabStop = false;
            this.pbBestFit.MouseDown += new MouseEventHandler(this.pbBestFit_MouseDown);
            this.pbBestFit.MouseEnter += new EventHandler(this.pbBestFit_MouseEnter);
            this.pbBestFit.MouseLeave += new EventHandler(this.pbBestFit_MouseLeave);
            this.pbBestFit.MouseUp += new MouseEventHandler(this.pbBestFit_MouseUp);
            // 
            // pbFullPage
            // 
            this.pbFullPage.Image = ((Image)(resources.GetObject("pbFullPage.Image")));
            this.pbFullPage.Location = new Point(585, 0);
            this.pbFullPage.Margin = new Padding(5, 0, 3, 0);
            this.pbFullPage.Name = "pbFullPage";
            this.pbFullPage.Size = new Size(35, 28);
            this.pbFullPage.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbFullPage.TabIndex = 29;
            this.pbFullPage.TabStop = false;
            this.pbFullPage.MouseDown += new MouseEventHandler(this.pbBestFit_MouseDown);
            this.pbFullPage.MouseEnter += new EventHandler(this.pbBestFit_MouseEnter);
            this.pbFullPage.MouseLeave += new EventHandler(this.pbBestFit_MouseLeave);
            this.pbFullPage.MouseUp += new MouseEventHandler(this.pbBestFit_MouseUp);
            // 
            // label1
            // 
            this.label1.BackColor = Color.White;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(559, 3);
            this.label1.Margin = new Padding(20, 3, 20, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(1, 21);
            this.label1.TabIndex = 31;
            // 
            // lblNextPage
            // 
            this.lblNextPage.Cursor = Cursors.Hand;
            this.lblNextPage.Font = new Font("Webdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.lblNextPage.ForeColor = Color.White;
            this.lblNextPage.Location = new Point(522, 3);
            this.lblNextPage.Margin = new Padding(2, 3, 5, 0);
            this.lblNextPage.Name = "lblNextPage";
            this.lblNextPage.Size = new Size(12, 21);
            this.lblNextPage.TabIndex = 23;
            this.lblNextPage.Text = "4";
            this.lblNextPage.TextAlign = ContentAlignment.MiddleCenter;
            this.lblNextPage.MouseDown += new MouseEventHandler(this.lblNextPage_MouseDown);
            // 
            // tbPage
            // 
            this.tbPage.BackColor = Color.FromArgb(25, 70, 140);
            this.tbPage.BorderStyle = BorderStyle.None;
            this.tbPage.Font = new Font("Segoe UI", 8.25F);
            this.tbPage.ForeColor = Color.White;
            this.tbPage.Location = new Point(442, 6);
            this.tbPage.Margin = new Padding(2, 6, 2, 0);
            this.tbPage.Name = "tbPage";
            this.tbPage.Size = new Size(76, 15);
            this.tbPage.TabIndex = 24;
            this.tbPage.Text = "Page 1 of 2";
            this.tbPage.TextAlign = HorizontalAlignment.Right;
            this.tbPage.Click += new EventHandler(this.tbPage_Enter);
            this.tbPage.Enter += new EventHandler(this.tbPage_Enter);
            this.tbPage.KeyUp += new KeyEventHandler(this.tbPage_KeyUp);
            this.tbPage.Leave += new EventHandler(this.tbPage_Leave);
            // 
            // lblPrevPage
            // 
            this.lblPrevPage.Cursor = Cursors.Hand;
            this.lblPrevPage.Font = new Font("Webdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.lblPrevPage.ForeColor = Color.White;
            this.lblPrevPage.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblPrevPage.Location = new Point(426, 3);
            this.lblPrevPage.Margin = new Padding(5, 3, 2, 0);
            this.lblPrevPage.Name = "lblPrevPage";
            this.lblPrevPage.Size = new Size(12, 21);
            this.lblPrevPage.TabIndex = 22;
            this.lblPrevPage.Text = "3";
            this.lblPrevPage.TextAlign = ContentAlignment.MiddleCenter;
            this.lblPrevPage.MouseDown += new MouseEventHandler(this.lblPrevPage_MouseDown);
            // 
            // label2
            // 
            this.label2.BackColor = Color.White;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new Point(400, 3);
            this.label2.Margin = new Padding(20, 3, 20, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(1, 21);
            this.label2.TabIndex = 32;
            // 
            // lblLabelCount
            // 
            this.lblLabelCount.AutoSize = true;
            this.lblLabelCount.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLabelCount.ForeColor = Color.White;
            this.lblLabelCount.Location = new Point(336, 6);
            this.lblLabelCount.Margin = new Padding(5, 6, 5, 0);
            this.lblLabelCount.Name = "lblLabelCount";
            this.lblLabelCount.Size = new Size(39, 13);
            this.lblLabelCount.TabIndex = 30;
            this.lblLabelCount.Text = "Labels";
            this.lblLabelCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.loadingBox);
            this.flowLayoutPanel1.Controls.Add(this.lblStatus);
            this.flowLayoutPanel1.Controls.Add(this.lblCancel);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Margin = new Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(394, 28);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // loadingBox
            // 
            this.loadingBox.Image = ((Image)(resources.GetObject("loadingBox.Image")));
            this.loadingBox.Location = new Point(6, 0);
            this.loadingBox.Margin = new Padding(6, 0, 6, 0);
            this.loadingBox.Name = "loadingBox";
            this.loadingBox.Size = new Size(26, 25);
            this.loadingBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.loadingBox.TabIndex = 24;
            this.loadingBox.TabStop = false;
            this.loadingBox.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Dock = DockStyle.Left;
            this.lblStatus.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = Color.White;
            this.lblStatus.Location = new Point(41, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(39, 25);
            this.lblStatus.TabIndex = 22;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblCancel
            // 
            this.lblCancel.AutoSize = true;
            this.lblCancel.Cursor = Cursors.Hand;
            this.lblCancel.Dock = DockStyle.Left;
            this.lblCancel.Font = new Font("Segoe UI", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lblCancel.ForeColor = Color.White;
            this.lblCancel.Location = new Point(86, 0);
            this.lblCancel.Name = "lblCancel";
            this.lblCancel.Size = new Size(41, 25);
            this.lblCancel.TabIndex = 23;
            this.lblCancel.Tag = "0";
            this.lblCancel.Text = "Cancel";
            this.lblCancel.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCancel.Click += new EventHandler(this.lblCancel_Click);
            // 
            // zoomTimer
            // 
            this.zoomTimer.Interval = 250;
            this.zoomTimer.Tick += new EventHandler(this.zoomTimer_Tick);
            // 
            // StatusBar
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(25, 70, 140);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("Segoe UI", 9F);
            this.ForeColor = SystemColors.ControlText;
            this.Margin = new Padding(0);
            this.Name = "StatusBar";
            this.Size = new Size(1316, 28);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((ISupportInitialize)this.pbBestFit).EndInit();
            ((ISupportInitialize)this.pbFullPage).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((ISupportInitialize)this.loadingBox).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
