/*
 * Shows a list of border styles beside a live preview of the selected style, with one button for
 * each side and corner placed around the preview. Picking a style sets the main form's Undo, Save
 * and Delete ribbon buttons and redraws the preview. Each edit button opens a dialog on one part
 * of the selected style and, on OK, repaints both the list and the preview. The selection handler
 * and every edit handler read the style through lbBorderStyles.SelectedSetting and stop when it is
 * null. The list has no data source until Initialize sets it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TapeLabels.Classes.Extensions;
using TapeLabels.Classes.BorderStyle;
using TapeLabelStudio.Resources;
using BorderStyle = TapeLabels.Classes.BorderStyle.BorderStyle;

namespace TapeLabels.UserControls
{
    public class BorderStylesEditor: Classes.TLSUI.TLSUserControl
	{
		/// <summary>
		/// Panel1 holds the style list and Panel2 holds the preview grid; its Paint handler draws
		/// the splitter in its own colour.
		/// </summary>
		public SplitContainer BorderStyleSplitContainer;
		/// <summary>
		/// Its SelectedSetting is the single style that every edit handler and the preview work on,
		/// and its Settings supply the items that DrawItem paints.
		/// </summary>
		public TLSBorderStyleListBox lbBorderStyles;
		/// <summary>
		/// DrawPreview replaces its Image on each call; nothing else draws into it.
		/// </summary>
		private PictureBox pictureBox1;
		/// <summary>
		/// A 3 x 4 grid with fixed 160-pixel side columns and fixed 30, 30 and 60 rows around one
		/// stretching cell. The picture box takes the centre and each part button sits at the edge
		/// or corner it edits, with the two "All" buttons in the bottom row.
		/// </summary>
		private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// The four corner buttons share btnTopLeftCorner_Click and the four side buttons share
        /// btnTopBorder_Click, which tell them apart by sender, so these fields must keep pointing
        /// at the wired buttons.
        /// </summary>
        private Button btnBottomRightCorner;
		private Button btnBottomBorder;
		private Button btnBottomLeftCorner;
		private Button btnRightBorder;
		private Button btnLeftBorder;
		private Button btnTopRightCorner;
		private Button btnTopBorder;
		private Button btnAllCorners;
		private Button btnAllBorders;
		private Button btnTopLeftCorner;

		/// <summary>
		/// The owner is passed to the base class. The list stays unbound here and only gets its
		/// data when Initialize runs.
		/// </summary>
		public BorderStylesEditor(Forms.MainForm owner): base(owner)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Wired to the list's SelectedIndexChanged in InitializeComponent. It is public, so other
		/// code can call it to bring the ribbon and preview in line with the current selection.
		/// </summary>
		public void lbBorderStyles_SelectedIndexChanged(object sender, EventArgs e)
		{
            // With no selection the ribbon buttons keep their previous enabled state and the
            // preview is not redrawn.
            if(lbBorderStyles.SelectedSetting == null) return;
            
			// Undo and Save are only meaningful when the style has unsaved changes. Delete is
			// offered for every style that is not read-only.
			MainForm.rbBorderStyleUndo.Enabled = lbBorderStyles.SelectedSetting.UnsavedChanges;
			MainForm.rbBorderStyleSave.Enabled = lbBorderStyles.SelectedSetting.UnsavedChanges;
			MainForm.rbBorderStyleDelete.Enabled = !lbBorderStyles.SelectedSetting.ReadOnly;
			
			// The preview is redrawn only after the ribbon state is set, and only when a style is
			// selected.
			DrawPreview();
		}
		public void Initialize()
		{
			// The list binds to the binding list held by the main form, so additions and removals
			// made there appear here.
			lbBorderStyles.DataSource = MainForm.BorderStylesBindingList;
			lbBorderStyles.SetDoubleBuffered();
		}
		/// <summary>
		/// Called on a selection change, after each accepted edit, and on every resize of the grid.
		/// Each call builds its result from the current selection and the picture box's size at
		/// that moment.
		/// </summary>
		private void DrawPreview()
		{
			// A fresh bitmap is sized to the picture box on every call. With no selection it stays
			// blank, which clears the old preview.
			Bitmap bitmap = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            
			if(lbBorderStyles.SelectedSetting != null)
			{
				Graphics g = Graphics.FromImage(bitmap);
				// The style is inset by 20 on each side. A 353 x 479 box gives a 313 x 439
				// rectangle at (20, 20).
				RectangleF rectangleF = new RectangleF(20, 20, pictureBox1.Width - 40, pictureBox1.Height - 40);
                // The whole style, with all sides and corners, is drawn into the inset rectangle,
                // leaving a 20-pixel white margin around it.
                lbBorderStyles.SelectedSetting.DrawTo(g, rectangleF);
			}
			// Setting Image makes the picture box show the new bitmap in place of the previous
			// one.
			pictureBox1.Image = bitmap;
		}
		/// <summary>
		/// The list is OwnerDrawFixed with an ItemHeight of 36, so every item is painted here at
		/// the same height.
		/// </summary>
		private void lbBorderStyles_DrawItem(object sender, DrawItemEventArgs e)
		{
			TLSBorderStyleListBox lb = sender as TLSBorderStyleListBox;
            if(lb == null) return;

            // Each item is drawn into an off-screen bitmap of one item height and copied to the
            // list in a single call. This keeps the background, the style and the text from
            // appearing in separate steps.
            using Bitmap bufferbitmap = new Bitmap(e.Bounds.Width, lb.ItemHeight);
			using Graphics g = Graphics.FromImage(bufferbitmap);

			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				// With an angle of 0 the gradient runs left to right, from MainForm.ColorVariable
				// at the left edge to white at the right.
				LinearGradientBrush gbr = new LinearGradientBrush(new Rectangle(0, 0, e.Bounds.Width, lb.ItemHeight), MainForm.ColorVariable, Color.White, 0.0f);
				g.FillRectangle(gbr, new Rectangle(0, 0, e.Bounds.Width, lb.ItemHeight));
			}
			else
				g.FillRectangle(Brushes.White, new Rectangle(0, 0, e.Bounds.Width, lb.ItemHeight));

			// DrawItem can be raised with an index outside the items, for example -1 on an empty
			// list. In that case only the background is painted.
			if (e.Index > -1 && e.Index < lb.Items.Count)
			{
				// Settings is indexed in step with Items, so the index bounds checked above also
				// keep this lookup in range.
				TLSXMLBorderStyle style = lb.Settings[e.Index];

				// The thumbnail is inset 6 on each side. A 330-wide item gives a 318 x 24
				// rectangle at (6, 6), and the name is then drawn over it.
				style.DrawTo(g, new RectangleF(6, 6, e.Bounds.Width - 12, lb.ItemHeight - 12));
                
				// Read-only items show an icon at x 11, so their name starts at x 23 instead of
				// 11. Unsaved items are bold and end with " *".
				if (style.ReadOnly)
				{
					g.DrawImage(Images._readonly, new Point(11, 12));
					// Names come from GetName with the main form's current ISO code, so the list
					// follows the interface language.
					g.DrawString(style.GetName(MainForm.GetLocalizationIsoCode()), this.Font, Brushes.Black, new Point(23, 10), StringFormat.GenericDefault);
				}
				else if (style.UnsavedChanges)
				{
					Font boldFont = new Font(this.Font, FontStyle.Bold);
					g.DrawString(style.GetName(MainForm.GetLocalizationIsoCode()) + " *", boldFont, Brushes.Black, new Point(11, 10), StringFormat.GenericDefault);
				}
				else
					g.DrawString(style.GetName(MainForm.GetLocalizationIsoCode()), this.Font, Brushes.Black, new Point(11, 10), StringFormat.GenericDefault);
			}
			// Copies the finished bitmap to the item's position. Its height is ItemHeight, which
			// matches the item bounds in fixed draw mode.
			e.Graphics.DrawImage(bufferbitmap, e.Bounds.Left, e.Bounds.Top);
		}
		private void BorderStyleSplitContainer_Paint(object sender, PaintEventArgs e)
		{
			SplitContainer sc = sender as SplitContainer;
            if (sc == null) return;

            // The splitter is filled in a fixed colour, with 2 pixels taken off its height.
            Rectangle r = sc.SplitterRectangle;
			r.Height -=2;
			// The 2 pixels come off the bottom, so the fill starts at the splitter's top edge.
			e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(25,70,140)), r);
		}
		private void btnTopLeftCorner_Click(object sender, EventArgs e)
		{
            if(lbBorderStyles.SelectedSetting == null) return;

			// Read-only styles are refused before any dialog opens, so the dialog never receives a
			// part of a read-only style.
			if (lbBorderStyles.SelectedSetting.ReadOnly)
			{
				MainForm.ShowLocalizedMessage(@"Language/Messages/BorderStyleIsReadOnlyCloneFirst", "The selected border styles is readonly and cannot be edited. Please clone the style first.", "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// A new dialog is built for each click and shown modally.
			Forms.BorderCornerStyleDialog BorderCornerStyleDialog = new Forms.BorderCornerStyleDialog(MainForm);
			BorderCornerStyle BorderCornerStyle;
			// This handler serves all four corner buttons, and the sender picks which corner is
			// edited. Any sender that is not one of the first three falls through to the
			// bottom-left corner, so a new button wired here without its own branch would edit
			// that corner.
			if (sender == btnTopLeftCorner)
				BorderCornerStyle = lbBorderStyles.SelectedSetting.TopLeftCorner;
			else if (sender == btnTopRightCorner)
				BorderCornerStyle = lbBorderStyles.SelectedSetting.TopRightCorner;
			else if (sender == btnBottomRightCorner)
				BorderCornerStyle = lbBorderStyles.SelectedSetting.BottomRightCorner;
			else
				BorderCornerStyle = lbBorderStyles.SelectedSetting.BottomLeftCorner;
            
			// The dialog receives the corner object taken from the style, and this handler assigns
			// nothing back into the style after OK.
			BorderCornerStyleDialog.BorderCorner = BorderCornerStyle;

			// Cancel or any result other than OK leaves the list and preview unrepainted.
			if (BorderCornerStyleDialog.ShowDialog() != DialogResult.OK) 
				return;
            
			// The list is refreshed as well as the preview, so that the item thumbnail and any
			// unsaved marker drawn by DrawItem reflect the change.
			lbBorderStyles.Refresh();
			DrawPreview();
		}
		/// <summary>
		/// Mirrors the corner handler: it returns on no selection, refuses read-only styles, shows
		/// a modal dialog and repaints only after OK.
		/// </summary>
		private void btnTopBorder_Click(object sender, EventArgs e)
		{
			if (lbBorderStyles.SelectedSetting == null) return;

            if (lbBorderStyles.SelectedSetting.ReadOnly)
			{
				MainForm.ShowLocalizedMessage(@"Language/Messages/BorderStyleIsReadOnlyCloneFirst", "The selected border styles is readonly and cannot be edited. Please clone the style first.", "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			Forms.BorderStyleDialog BorderStyleDialog = new Forms.BorderStyleDialog(MainForm);
			BorderStyle BorderStyle;
			// This handler serves all four side buttons in the same way. Any unmatched sender
			// edits the left border.
			if (sender == btnTopBorder)
				BorderStyle = lbBorderStyles.SelectedSetting.TopBorder;
			else if (sender == btnRightBorder)
                BorderStyle = lbBorderStyles.SelectedSetting.RightBorder;
			else if (sender == btnBottomBorder)
                BorderStyle = lbBorderStyles.SelectedSetting.BottomBorder;
			else
                BorderStyle = lbBorderStyles.SelectedSetting.LeftBorder;
            
			// As with corners, the dialog gets the style's own side object, and nothing is
			// assigned back after OK.
			BorderStyleDialog.Border = BorderStyle;
			if (BorderStyleDialog.ShowDialog() != DialogResult.OK)
				return;

            lbBorderStyles.Refresh();
			DrawPreview();
		}
		/// <summary>
		/// Unlike the per-side handler, it writes new objects into the style after the dialog
		/// closes with OK.
		/// </summary>
		private void btnAllBorders_Click(object sender, EventArgs e)
		{
			if (lbBorderStyles.SelectedSetting == null) return;

            if (lbBorderStyles.SelectedSetting.ReadOnly)
			{
				MainForm.ShowLocalizedMessage(@"Language/Messages/BorderStyleIsReadOnlyCloneFirst", "The selected border styles is readonly and cannot be edited. Please clone the style first.", "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			Forms.BorderStyleDialog BorderStyleDialog = new Forms.BorderStyleDialog(MainForm);
			BorderStyleDialog.Border = lbBorderStyles.SelectedSetting.TopBorder;
                
            if (BorderStyleDialog.ShowDialog() != DialogResult.OK)
				return;

            // Only the top border goes through the dialog. On OK, the other three sides are
            // rebuilt from it, each with its own position and owned by the selected style. A
            // cancel returns before this point, so the other sides stay as they were.
            lbBorderStyles.SelectedSetting.RightBorder = new BorderStyle(lbBorderStyles.SelectedSetting.TopBorder, BorderStylePosition.Right, lbBorderStyles.SelectedSetting);
            // Each copy is made from the top border as it stands after the dialog, so any change
            // made there spreads to all four sides.
            lbBorderStyles.SelectedSetting.BottomBorder = new BorderStyle(lbBorderStyles.SelectedSetting.TopBorder, BorderStylePosition.Bottom, lbBorderStyles.SelectedSetting);
            lbBorderStyles.SelectedSetting.LeftBorder = new BorderStyle(lbBorderStyles.SelectedSetting.TopBorder, BorderStylePosition.Left, lbBorderStyles.SelectedSetting);
            lbBorderStyles.Refresh();
			DrawPreview();
		}
		/// <summary>
		/// Follows the same checks and flow as btnAllBorders_Click, but for corners.
		/// </summary>
		private void btnAllCorners_Click(object sender, EventArgs e)
		{
            if(lbBorderStyles.SelectedSetting == null) return;

			if (lbBorderStyles.SelectedSetting.ReadOnly)
			{
				MainForm.ShowLocalizedMessage(@"Language/Messages/BorderStyleIsReadOnlyCloneFirst", "The selected border styles is readonly and cannot be edited. Please clone the style first.", "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
            Forms.BorderCornerStyleDialog BorderCornerStyleDialog = new Forms.BorderCornerStyleDialog(MainForm);
            BorderCornerStyleDialog.BorderCorner = lbBorderStyles.SelectedSetting.TopLeftCorner;
                
            if (BorderCornerStyleDialog.ShowDialog() != DialogResult.OK)
				return;

            // The same pattern applies to corners: the top-left corner is edited, then copied to
            // the other three with their own positions.
            lbBorderStyles.SelectedSetting.TopRightCorner = new BorderCornerStyle(lbBorderStyles.SelectedSetting.TopLeftCorner, BorderStylePosition.TopRightCorner, lbBorderStyles.SelectedSetting);
            // The copies are built from the top-left corner as edited and passed to the style's
            // own setters.
            lbBorderStyles.SelectedSetting.BottomRightCorner = new BorderCornerStyle(lbBorderStyles.SelectedSetting.TopLeftCorner, BorderStylePosition.BottomRightCorner, lbBorderStyles.SelectedSetting);
            lbBorderStyles.SelectedSetting.BottomLeftCorner = new BorderCornerStyle(lbBorderStyles.SelectedSetting.TopLeftCorner, BorderStylePosition.BottomLeftCorner, lbBorderStyles.SelectedSetting);
            lbBorderStyles.Refresh();
			DrawPreview();
		}
		/// <summary>
		/// Wired to the grid's Resize in InitializeComponent. The picture box fills the centre
		/// cell, so its size changes with the grid.
		/// </summary>
		private void tableLayoutPanel1_Resize(object sender, EventArgs e)
		{
            // The preview bitmap has the size of the picture box at the moment it is drawn, so it
            // is rebuilt whenever the layout resizes.
            DrawPreview();
		}
		/// <summary>
		/// The components container is disposed only on an explicit dispose, and the base class is
		/// always disposed after it.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler. It runs once from the constructor,
        /// before Initialize binds any data.
        /// </summary>
        protected void InitializeComponent()
		{
			this.BorderStyleSplitContainer = new System.Windows.Forms.SplitContainer();
			this.lbBorderStyles = new TapeLabels.Classes.BorderStyle.TLSBorderStyleListBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnBottomRightCorner = new System.Windows.Forms.Button();
			this.btnBottomBorder = new System.Windows.Forms.Button();
			this.btnBottomLeftCorner = new System.Windows.Forms.Button();
			this.btnRightBorder = new System.Windows.Forms.Button();
			this.btnLeftBorder = new System.Windows.Forms.Button();
			this.btnTopRightCorner = new System.Windows.Forms.Button();
			this.btnTopBorder = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.btnAllCorners = new System.Windows.Forms.Button();
			this.btnAllBorders = new System.Windows.Forms.Button();
			this.btnTopLeftCorner = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.BorderStyleSplitContainer)).BeginInit();
			this.BorderStyleSplitContainer.Panel1.SuspendLayout();
			this.BorderStyleSplitContainer.Panel2.SuspendLayout();
			this.BorderStyleSplitContainer.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// BorderStyleSplitContainer
			// 
			this.BorderStyleSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BorderStyleSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.BorderStyleSplitContainer.Name = "BorderStyleSplitContainer";
			// 
			// BorderStyleSplitContainer.Panel1
			// 
			this.BorderStyleSplitContainer.Panel1.Controls.Add(this.lbBorderStyles);
			this.BorderStyleSplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(10);
			this.BorderStyleSplitContainer.Panel1MinSize = 320;
			// 
			// BorderStyleSplitContainer.Panel2
			// 
			this.BorderStyleSplitContainer.Panel2.Controls.Add(this.tableLayoutPanel1);
			this.BorderStyleSplitContainer.Panel2.Padding = new System.Windows.Forms.Padding(10);
			this.BorderStyleSplitContainer.Size = new System.Drawing.Size(1052, 625);
			this.BorderStyleSplitContainer.SplitterDistance = 350;
			this.BorderStyleSplitContainer.SplitterWidth = 3;
			this.BorderStyleSplitContainer.TabIndex = 70;
			this.BorderStyleSplitContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.BorderStyleSplitContainer_Paint);
			// 
			// lbBorderStyles
			// 
			this.lbBorderStyles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbBorderStyles.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lbBorderStyles.ForeColor = System.Drawing.Color.Black;
			this.lbBorderStyles.FormattingEnabled = true;
			this.lbBorderStyles.IntegralHeight = false;
			this.lbBorderStyles.ItemHeight = 36;
			this.lbBorderStyles.Location = new System.Drawing.Point(10, 10);
			this.lbBorderStyles.Name = "lbBorderStyles";
			this.lbBorderStyles.SelectedSetting = null;
			this.lbBorderStyles.Size = new System.Drawing.Size(330, 605);
			this.lbBorderStyles.TabIndex = 41;
			this.lbBorderStyles.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbBorderStyles_DrawItem);
			this.lbBorderStyles.SelectedIndexChanged += new System.EventHandler(this.lbBorderStyles_SelectedIndexChanged);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
			this.tableLayoutPanel1.Controls.Add(this.btnBottomRightCorner, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.btnBottomBorder, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.btnBottomLeftCorner, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.btnRightBorder, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnLeftBorder, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnTopRightCorner, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnTopBorder, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.btnTopLeftCorner, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 10);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(679, 605);
			this.tableLayoutPanel1.TabIndex = 10;
			this.tableLayoutPanel1.Resize += new System.EventHandler(this.tableLayoutPanel1_Resize);
			// 
			// btnBottomRightCorner
			// 
			this.btnBottomRightCorner.BackColor = System.Drawing.Color.White;
			this.btnBottomRightCorner.ForeColor = System.Drawing.Color.Black;
			this.btnBottomRightCorner.Location = new System.Drawing.Point(522, 518);
			this.btnBottomRightCorner.Name = "btnBottomRightCorner";
			this.btnBottomRightCorner.Size = new System.Drawing.Size(140, 23);
			this.btnBottomRightCorner.TabIndex = 18;
			this.btnBottomRightCorner.Text = "Bottom Right Corner";
			this.btnBottomRightCorner.UseVisualStyleBackColor = false;
			this.btnBottomRightCorner.Click += new System.EventHandler(this.btnTopLeftCorner_Click);
			// 
			// btnBottomBorder
			// 
			this.btnBottomBorder.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnBottomBorder.BackColor = System.Drawing.Color.White;
			this.btnBottomBorder.ForeColor = System.Drawing.Color.Black;
			this.btnBottomBorder.Location = new System.Drawing.Point(269, 518);
			this.btnBottomBorder.Name = "btnBottomBorder";
			this.btnBottomBorder.Size = new System.Drawing.Size(140, 23);
			this.btnBottomBorder.TabIndex = 17;
			this.btnBottomBorder.Text = "Bottom Border";
			this.btnBottomBorder.UseVisualStyleBackColor = false;
			this.btnBottomBorder.Click += new System.EventHandler(this.btnTopBorder_Click);
			// 
			// btnBottomLeftCorner
			// 
			this.btnBottomLeftCorner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBottomLeftCorner.BackColor = System.Drawing.Color.White;
			this.btnBottomLeftCorner.ForeColor = System.Drawing.Color.Black;
			this.btnBottomLeftCorner.Location = new System.Drawing.Point(17, 518);
			this.btnBottomLeftCorner.Name = "btnBottomLeftCorner";
			this.btnBottomLeftCorner.Size = new System.Drawing.Size(140, 23);
			this.btnBottomLeftCorner.TabIndex = 16;
			this.btnBottomLeftCorner.Text = "Bottom Left Corner";
			this.btnBottomLeftCorner.UseVisualStyleBackColor = false;
			this.btnBottomLeftCorner.Click += new System.EventHandler(this.btnTopLeftCorner_Click);
			// 
			// btnRightBorder
			// 
			this.btnRightBorder.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnRightBorder.BackColor = System.Drawing.Color.White;
			this.btnRightBorder.ForeColor = System.Drawing.Color.Black;
			this.btnRightBorder.Location = new System.Drawing.Point(522, 261);
			this.btnRightBorder.Name = "btnRightBorder";
			this.btnRightBorder.Size = new System.Drawing.Size(140, 23);
			this.btnRightBorder.TabIndex = 15;
			this.btnRightBorder.Text = "Right Border";
			this.btnRightBorder.UseVisualStyleBackColor = false;
			this.btnRightBorder.Click += new System.EventHandler(this.btnTopBorder_Click);
			// 
			// btnLeftBorder
			// 
			this.btnLeftBorder.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnLeftBorder.BackColor = System.Drawing.Color.White;
			this.btnLeftBorder.ForeColor = System.Drawing.Color.Black;
			this.btnLeftBorder.Location = new System.Drawing.Point(17, 261);
			this.btnLeftBorder.Name = "btnLeftBorder";
			this.btnLeftBorder.Size = new System.Drawing.Size(140, 23);
			this.btnLeftBorder.TabIndex = 14;
			this.btnLeftBorder.Text = "Left Border";
			this.btnLeftBorder.UseVisualStyleBackColor = false;
			this.btnLeftBorder.Click += new System.EventHandler(this.btnTopBorder_Click);
			// 
			// btnTopRightCorner
			// 
			this.btnTopRightCorner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnTopRightCorner.BackColor = System.Drawing.Color.White;
			this.btnTopRightCorner.ForeColor = System.Drawing.Color.Black;
			this.btnTopRightCorner.Location = new System.Drawing.Point(522, 4);
			this.btnTopRightCorner.Name = "btnTopRightCorner";
			this.btnTopRightCorner.Size = new System.Drawing.Size(140, 23);
			this.btnTopRightCorner.TabIndex = 13;
			this.btnTopRightCorner.Text = "Top Right Corner";
			this.btnTopRightCorner.UseVisualStyleBackColor = false;
			this.btnTopRightCorner.Click += new System.EventHandler(this.btnTopLeftCorner_Click);
			// 
			// btnTopBorder
			// 
			this.btnTopBorder.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnTopBorder.BackColor = System.Drawing.Color.White;
			this.btnTopBorder.ForeColor = System.Drawing.Color.Black;
			this.btnTopBorder.Location = new System.Drawing.Point(269, 4);
			this.btnTopBorder.Name = "btnTopBorder";
			this.btnTopBorder.Size = new System.Drawing.Size(140, 23);
			this.btnTopBorder.TabIndex = 12;
			this.btnTopBorder.Text = "Top Border";
			this.btnTopBorder.UseVisualStyleBackColor = false;
			this.btnTopBorder.Click += new System.EventHandler(this.btnTopBorder_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(163, 33);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(353, 479);
			this.pictureBox1.TabIndex = 9;
			this.pictureBox1.TabStop = false;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 3);
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Controls.Add(this.btnAllCorners, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnAllBorders, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 548);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(673, 54);
			this.tableLayoutPanel2.TabIndex = 10;
			// 
			// btnAllCorners
			// 
			this.btnAllCorners.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnAllCorners.BackColor = System.Drawing.Color.White;
			this.btnAllCorners.ForeColor = System.Drawing.Color.Black;
			this.btnAllCorners.Location = new System.Drawing.Point(434, 28);
			this.btnAllCorners.Name = "btnAllCorners";
			this.btnAllCorners.Size = new System.Drawing.Size(140, 23);
			this.btnAllCorners.TabIndex = 13;
			this.btnAllCorners.Text = "All Corners";
			this.btnAllCorners.UseVisualStyleBackColor = false;
			this.btnAllCorners.Click += new System.EventHandler(this.btnAllCorners_Click);
			// 
			// btnAllBorders
			// 
			this.btnAllBorders.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnAllBorders.BackColor = System.Drawing.Color.White;
			this.btnAllBorders.ForeColor = System.Drawing.Color.Black;
			this.btnAllBorders.Location = new System.Drawing.Point(98, 28);
			this.btnAllBorders.Name = "btnAllBorders";
			this.btnAllBorders.Size = new System.Drawing.Size(140, 23);
			this.btnAllBorders.TabIndex = 12;
			this.btnAllBorders.Text = "All Borders";
			this.btnAllBorders.UseVisualStyleBackColor = false;
			this.btnAllBorders.Click += new System.EventHandler(this.btnAllBorders_Click);
			// 
			// btnTopLeftCorner
			// 
			this.btnTopLeftCorner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnTopLeftCorner.BackColor = System.Drawing.Color.White;
			this.btnTopLeftCorner.ForeColor = System.Drawing.Color.Black;
			this.btnTopLeftCorner.Location = new System.Drawing.Point(17, 4);
			this.btnTopLeftCorner.Name = "btnTopLeftCorner";
			this.btnTopLeftCorner.Size = new System.Drawing.Size(140, 23);
			this.btnTopLeftCorner.TabIndex = 11;
			this.btnTopLeftCorner.Text = "Top Left Corner";
			this.btnTopLeftCorner.UseVisualStyleBackColor = false;
			this.btnTopLeftCorner.Click += new System.EventHandler(this.btnTopLeftCorner_Click);
			// 
			// BorderStylesEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.BorderStyleSplitContainer);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "BorderStylesEditor";
			this.Size = new System.Drawing.Size(1052, 625);
			this.BorderStyleSplitContainer.Panel1.ResumeLayout(false);
			this.BorderStyleSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BorderStyleSplitContainer)).EndInit();
			this.BorderStyleSplitContainer.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
