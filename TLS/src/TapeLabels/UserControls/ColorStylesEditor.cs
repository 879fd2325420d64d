/*
 * Edits the colour styles in MainForm.ColorStylesBindingList using a left list, two detail lists
 * and seven colour swatches. The constructor builds the controls and hands the owner to the list
 * boxes, and Initialize then binds the left list. Every handler works from
 * lbColorStyles.SelectedSetting. A selection change pushes that style into the detail lists and
 * swatches, and a swatch click edits one default colour. The shared context menu sets or clears
 * per-content or per-position overrides for the selected detail items, and before it shows, its
 * three Set items get icons painted in the first selected item's effective colours.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TapeLabelStudio.UIComponents.ShadowLabel;
using TapeLabels.Classes.ColorStyle;
using TapeLabels.Classes.Extensions;
using TapeLabels.Classes.TLSUI;
using TapeLabels.Forms;

namespace TapeLabels.UserControls
{
	/// <summary>
	/// This panel edits colour styles. The left list picks a style; the right side holds colours
	/// keyed by content, colours keyed by position, and the style's default colours.
	/// </summary>
	public class ColorStylesEditor : TLSUserControl
	{
		/// <summary>
		/// The three list boxes need the owning form, so it is handed to them after the designer
		/// controls exist.
		/// </summary>
		public ColorStylesEditor(MainForm owner) : base(owner)
		{
			InitializeComponent();
			// The list box fields are still null until InitializeComponent has run, so these
			// assignments must come after it.
			lbColorStylesContent.MainForm = owner;
			lbColorStylesPositions.MainForm = owner;
			lbColorStyles.MainForm = owner;
		}

		/// <summary>
		/// Call this once MainForm.ColorStylesBindingList exists, because it becomes the data
		/// source.
		/// </summary>
		public void Initialize()
		{
			// A separate BindingContext gives this list its own position in the shared binding
			// list. Moving the selection here then does not move other controls bound to the same
			// list.
			lbColorStyles.BindingContext = new BindingContext();
			// The new BindingContext is assigned before DataSource, so the binding is made against
			// this list's own context and not the one inherited from the parent form.
			lbColorStyles.DataSource = MainForm.ColorStylesBindingList;
			lbColorStyles.SetDoubleBuffered();
			lbColorStylesContent.SetDoubleBuffered();
			lbColorStylesPositions.SetDoubleBuffered();
		}

		/// <summary>
		/// This is wired to the split container's Paint event and paints the splitter bar over the
		/// container's own drawing.
		/// </summary>
		private void ColorStyleSplitContainer_Paint(object sender, PaintEventArgs e)
		{
			// If the sender is not a SplitContainer, nothing is drawn.
			SplitContainer splitContainer = sender as SplitContainer;
			if (splitContainer == null)
			{
				return;
			}
			Rectangle splitterRectangle = splitContainer.SplitterRectangle;
			// Taking 2 pixels off the height keeps the fill clear of the bottom edge of the
			// splitter area.
			splitterRectangle.Height -= 2;
			// Color.FromArgb with three arguments gives an opaque colour. SplitterRectangle is in
			// the container's own coordinates, so the fill lands on the bar itself.
			e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(25, 70, 140)), splitterRectangle);
		}

		/// <summary>
		/// This copies the selected style into both detail lists and the seven default-colour
		/// swatches. It reads SelectedSetting with no null check, so it expects a style to be
		/// selected.
		/// </summary>
		public void lbColorStyles_SelectedIndexChanged(object sender, EventArgs e)
		{
			lbColorStylesContent.Refresh();
			// The content list gets the new style before its second Refresh, so the repaint draws
			// the new style's overrides.
			lbColorStylesContent.ColorStyle = lbColorStyles.SelectedSetting;
			lbColorStylesContent.Refresh();
			lbColorStylesPositions.ColorStyle = lbColorStyles.SelectedSetting;
			lbColorStylesPositions.Refresh();
			// Each swatch shows its colour only through BackColor. The label text stays fixed, so
			// "Text border color" shows DefaultBorderColor and "Label text color" shows
			// DefaultForegroundColor.
			lblLabelTextColor.BackColor = lbColorStyles.SelectedSetting.DefaultForegroundColor;
			lblLabelBorderColor.BackColor = lbColorStyles.SelectedSetting.DefaultBorderColor;
			lblLabelBackgroundColor.BackColor = lbColorStyles.SelectedSetting.DefaultBackgroundColor;
			lblBarcodeColor.BackColor = lbColorStyles.SelectedSetting.BarcodeColor;
			lblMediaTypeBackgroundColor.BackColor = lbColorStyles.SelectedSetting.MediaTypeBackgroundColor;
			lblMediaTypeBorderColor.BackColor = lbColorStyles.SelectedSetting.MediaTypeBorderColor;
			lblMediaTypeTextColor.BackColor = lbColorStyles.SelectedSetting.MediaTypeForegroundColor;
			// Undo and Save stay enabled only while the style has unsaved changes. Delete is
			// disabled for read-only styles.
			MainForm.rbColorStyleUndo.Enabled = lbColorStyles.SelectedSetting.UnsavedChanges;
			MainForm.rbColorStyleSave.Enabled = lbColorStyles.SelectedSetting.UnsavedChanges;
			MainForm.rbColorStyleDelete.Enabled = !lbColorStyles.SelectedSetting.ReadOnly;
		}

		/// <summary>
		/// All seven default-colour swatches share this handler. The sender decides which property
		/// is edited, and each swatch's BackColor mirrors its property.
		/// </summary>
		private void ColorStyleAnyColorLabel_Click(object sender, EventArgs e)
		{
			// Clicks that come before a style is selected do nothing.
			if (!(lbColorStyles.SelectedItem is TLSXMLColorStyle))
			{
				return;
			}
			// The list is bound to ColorStylesBindingList, so SelectedIndex picks the same style
			// that is shown as selected.
			TLSXMLColorStyle tlscolorStyleItem = MainForm.ColorStylesBindingList[lbColorStyles.SelectedIndex];
			// Senders are compared by reference against the seven swatch fields. A sender that
			// matches none of them falls through, and nothing changes.
			if (sender == lblLabelBackgroundColor)
			{
				Color? color = ExtendedColorDialog.GetColor(tlscolorStyleItem.DefaultBackgroundColor, MainForm);
				// A null result means the dialog was cancelled, and both the style and its swatch
				// then stay unchanged.
				if (color != null)
				{
					tlscolorStyleItem.DefaultBackgroundColor = color.Value;
					lblLabelBackgroundColor.BackColor = color.Value;
					// Each branch returns once it has written its colour, so at most one property
					// changes per click.
					return;
				}
			}
			else if (sender == lblBarcodeColor)
			{
				Color? color = ExtendedColorDialog.GetColor(tlscolorStyleItem.BarcodeColor, MainForm);
				if (color != null)
				{
					// The swatch has no data binding, so its BackColor is set by hand straight
					// after the style property to keep the two in step.
					tlscolorStyleItem.BarcodeColor = color.Value;
					lblBarcodeColor.BackColor = color.Value;
					return;
				}
			}
			else if (sender == lblLabelBorderColor)
			{
				Color? color = ExtendedColorDialog.GetColor(tlscolorStyleItem.DefaultBorderColor, MainForm);
				if (color != null)
				{
					tlscolorStyleItem.DefaultBorderColor = color.Value;
					lblLabelBorderColor.BackColor = color.Value;
					return;
				}
			}
			else if (sender == lblLabelTextColor)
			{
				Color? color = ExtendedColorDialog.GetColor(tlscolorStyleItem.DefaultForegroundColor, MainForm);
				if (color != null)
				{
					tlscolorStyleItem.DefaultForegroundColor = color.Value;
					lblLabelTextColor.BackColor = color.Value;
					return;
				}
			}
			else if (sender == lblMediaTypeBackgroundColor)
			{
				Color? color = ExtendedColorDialog.GetColor(tlscolorStyleItem.MediaTypeBackgroundColor, MainForm);
				if (color != null)
				{
					tlscolorStyleItem.MediaTypeBackgroundColor = color.Value;
					lblMediaTypeBackgroundColor.BackColor = color.Value;
					return;
				}
			}
			else if (sender == lblMediaTypeBorderColor)
			{
				Color? color = ExtendedColorDialog.GetColor(tlscolorStyleItem.MediaTypeBorderColor, MainForm);
				if (color != null)
				{
					tlscolorStyleItem.MediaTypeBorderColor = color.Value;
					lblMediaTypeBorderColor.BackColor = color.Value;
					return;
				}
			}
			else if (sender == lblMediaTypeTextColor)
			{
				Color? color = ExtendedColorDialog.GetColor(tlscolorStyleItem.MediaTypeForegroundColor, MainForm);
				if (color != null)
				{
					tlscolorStyleItem.MediaTypeForegroundColor = color.Value;
					lblMediaTypeTextColor.BackColor = color.Value;
				}
			}
		}

		private void miColorStyleSetBackgroundColor_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
			// This one handler serves every item of the shared context menu, and SourceControl
			// tells which list box opened it. The isContentList is true for the content list; any other
			// source is treated as the positions list.
			ContextMenuStrip contextMenuStrip = (toolStripMenuItem != null) ? (toolStripMenuItem.Owner as ContextMenuStrip) : null;
			ListBox listBox = (contextMenuStrip != null) ? (contextMenuStrip.SourceControl as ListBox) : null;
			// This is computed before the null check. A null list box would give false, but the
			// next check returns before the flag is used.
			bool isContentList = listBox == lbColorStylesContent;
			if (listBox == null)
			{
				return;
			}
			// Unlike the selection handler, this one checks for a missing style and does nothing
			// when none is selected.
			TLSXMLColorStyle selectedSetting = lbColorStyles.SelectedSetting;
			if (selectedSetting == null)
			{
				return;
			}
			if (listBox.SelectedItems.Count == 0)
			{
				return;
			}
			if (toolStripMenuItem == miSetBackgroundColor)
			{
				// The dialog opens on the colour of the first selected item only. For example,
				// with positions "2" and "5" selected, it opens on position 2's background
				// override, and the picked colour is then written to both 2 and 5.
				Color? color = ExtendedColorDialog.GetColor(isContentList ? selectedSetting.GetBackgroundColorByContent(listBox.SelectedItems[0].ToString()) : selectedSetting.GetBackgroundColorByPosition(int.Parse(listBox.SelectedItems[0].ToString())), MainForm);
				if (color == null)
				{
					return;
				}
				// One picked colour goes to every selected item. A cancelled dialog has already
				// returned, so nothing changes in that case.
				foreach (string text in listBox.SelectedItems)
				{
					if (isContentList)
					{
						selectedSetting.SetBackgroundColorByContent(text, color.Value);
					}
					else
					{
						// Items in the positions list must be numeric strings. int.Parse throws
						// FormatException on any other text.
						selectedSetting.SetBackgroundColorByPosition(int.Parse(text), color.Value);
					}
				}
			}
			else if (toolStripMenuItem == miSetBorderColor)
			{
				// This follows the same pattern as the background branch, but reads and writes the
				// border overrides.
				Color? color = ExtendedColorDialog.GetColor(isContentList ? selectedSetting.GetBorderColorByContent(listBox.SelectedItems[0].ToString()) : selectedSetting.GetBorderColorByPosition(int.Parse(listBox.SelectedItems[0].ToString())), MainForm);
				if (color == null)
				{
					return;
				}
				// The foreach casts each selected item to string, so both detail lists must hold
				// string items, or an InvalidCastException is thrown.
				foreach (string text in listBox.SelectedItems)
				{
					if (isContentList)
					{
						selectedSetting.SetBorderColorByContent(text, color.Value);
					}
					else
					{
						selectedSetting.SetBorderColorByPosition(int.Parse(text), color.Value);
					}
				}
			}
			else if (toolStripMenuItem == miSetTextColor)
			{
				// "Set text color" maps to the foreground getters and setters.
				Color? color = ExtendedColorDialog.GetColor(isContentList ? selectedSetting.GetForegroundColorByContent(listBox.SelectedItems[0].ToString()) : selectedSetting.GetForegroundColorByPosition(int.Parse(listBox.SelectedItems[0].ToString())), MainForm);
				if (color == null)
				{
					return;
				}
				foreach (string text in listBox.SelectedItems)
				{
					if (isContentList)
					{
						selectedSetting.SetForegroundColorByContent(text, color.Value);
					}
					else
					{
						selectedSetting.SetForegroundColorByPosition(int.Parse(text), color.Value);
					}
				}
			}
			else if (toolStripMenuItem == miClearBackgroundColor)
			{
				// The Clear items open no dialog and remove the override from every selected item
				// at once.
				foreach (string text in listBox.SelectedItems)
				{
					if (isContentList)
					{
						selectedSetting.RemoveBackgroundColorByContent(text);
					}
					else
					{
						selectedSetting.RemoveBackgroundColorByPosition(int.Parse(text));
					}
				}
			}
			else if (toolStripMenuItem == miClearTextColor)
			{
				foreach (string text in listBox.SelectedItems)
				{
					if (isContentList)
					{
						selectedSetting.RemoveForegroundColorByContent(text);
					}
					else
					{
						selectedSetting.RemoveForegroundColorByPosition(int.Parse(text));
					}
				}
			}
			else if (toolStripMenuItem == miClearBorderColor)
			{
				foreach (string text in listBox.SelectedItems)
				{
					if (isContentList)
					{
						selectedSetting.RemoveBorderColorByContent(text);
					}
					else
					{
						selectedSetting.RemoveBorderColorByPosition(int.Parse(text));
					}
				}
			}
			// Repaint both the style list and the source list so that their owner-drawn items show
			// the new overrides.
			lbColorStyles.Refresh();
			listBox.Refresh();
		}

		private void ColorStylesContextMenu_Opening(object sender, CancelEventArgs e)
		{
			// This builds the preview icons for the three "Set" items from the first selected
			// entry, just before the menu appears.
			ListBox listBox = (sender as ContextMenuStrip) != null ? (sender as ContextMenuStrip).SourceControl as ListBox : null;
			if (listBox == null)
			{
				return;
			}
			TLSXMLColorStyle selectedSetting = lbColorStyles.SelectedSetting;
			if (selectedSetting == null)
			{
				return;
			}
			// In MultiExtended mode, SelectedItem is the lowest-index selected item. An item that
			// is not a string gives null here, and the handler returns.
			string text = listBox.SelectedItem as string;
			// With no selection the handler returns early, and the icons keep whatever they showed
			// last time.
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			Color backColor;
			Color foreColor;
			Color borderColor;
			if (listBox != lbColorStylesContent)
			{
				// A position with no override of its own shows the style's default colour instead.
				backColor = (selectedSetting.GetBackgroundColorByPosition(int.Parse(text)) ?? selectedSetting.DefaultBackgroundColor);
				foreColor = (selectedSetting.GetForegroundColorByPosition(int.Parse(text)) ?? selectedSetting.DefaultForegroundColor);
				borderColor = (selectedSetting.GetBorderColorByPosition(int.Parse(text)) ?? selectedSetting.DefaultBorderColor);
			}
			else
			{
				// Content without an override also falls back to the style defaults.
				backColor = (selectedSetting.GetBackgroundColorByContent(text) ?? selectedSetting.DefaultBackgroundColor);
				foreColor = (selectedSetting.GetForegroundColorByContent(text) ?? selectedSetting.DefaultForegroundColor);
				borderColor = (selectedSetting.GetBorderColorByContent(text) ?? selectedSetting.DefaultBorderColor);
			}
			// Each icon is a new 16x16 bitmap. The menu's ImageScalingSize of 20x20 scales it when
			// it is drawn.
			Bitmap image = new Bitmap(16, 16);
			Graphics graphics = Graphics.FromImage(image);
			// On a fresh bitmap, ClipBounds covers the whole 16x16 area, so this fills the entire
			// icon with the effective background.
			graphics.FillRectangle(new SolidBrush(backColor), graphics.ClipBounds);
			miSetBackgroundColor.Image = image;
			image = new Bitmap(16, 16);
			graphics = Graphics.FromImage(image);
			// A 2-pixel pen centred on a rectangle from 1 to 15 covers pixels 0 to 16, so the
			// stroke fills the icon edge without being clipped.
			graphics.DrawRectangle(new Pen(borderColor, 2f), new Rectangle(1, 1, 14, 14));
			miSetBorderColor.Image = image;
			// Centring on both axes places the item's text in the middle of the icon cell.
			StringFormat format = new StringFormat
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			};
			image = new Bitmap(16, 16);
			graphics = Graphics.FromImage(image);
			// The white ground keeps the text colour visible whatever the background override is.
			graphics.FillRectangle(new SolidBrush(Color.White), graphics.ClipBounds);
			// The item's own text is drawn in its text colour, centred in the 16x16 cell.
			graphics.DrawString(text, Font, new SolidBrush(foreColor), new Rectangle(0, 0, 16, 16), format);
			miSetTextColor.Image = image;
		}

		/// <summary>
		/// The ShadowLabels and the context menu are created with the components container, so
		/// disposing the container also disposes them.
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
		/// Builds and lays out the controls and wires every event. The seven swatches share one
		/// Click handler, and the six menu items share another. Both detail lists use the same
		/// ColorStylesContextMenu, which is why its handlers identify the list through
		/// SourceControl.
		/// </summary>
		protected void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ColorStyleSplitContainer = new SplitContainer();
			lbColorStyles = new TLSColorStyleListBox();
			ColorStyleTableLayoutPanel1 = new TableLayoutPanel();
			lbColorStylesPositions = new TLSColorStylePositionsListBox();
			lblCharacters = new Label();
			lbColorStylesContent = new TLSColorStyleContentListBox();
			lblDigits = new Label();
			ColorStyleTableLayoutPanel2 = new TableLayoutPanel();
			lblMediaTypeBorderColor = new ShadowLabel(components);
			lblMediaTypeTextColor = new ShadowLabel(components);
			lblLabelBackgroundColor = new ShadowLabel(components);
			lblLabelTextColor = new ShadowLabel(components);
			lblMediaTypeBackgroundColor = new ShadowLabel(components);
			lblBarcodeColor = new ShadowLabel(components);
			lblLabelBorderColor = new ShadowLabel(components);
			lblDefaultColors = new Label();
			ColorStylesContextMenu = new ContextMenuStrip(components);
			miSetBackgroundColor = new ToolStripMenuItem();
			miSetTextColor = new ToolStripMenuItem();
			miSetBorderColor = new ToolStripMenuItem();
			toolStripSeparator3 = new ToolStripSeparator();
			miClearBorderColor = new ToolStripMenuItem();
			miClearTextColor = new ToolStripMenuItem();
			miClearBackgroundColor = new ToolStripMenuItem();
			((ISupportInitialize)ColorStyleSplitContainer).BeginInit();
			ColorStyleSplitContainer.Panel1.SuspendLayout();
			ColorStyleSplitContainer.Panel2.SuspendLayout();
			ColorStyleSplitContainer.SuspendLayout();
			ColorStyleTableLayoutPanel1.SuspendLayout();
			ColorStyleTableLayoutPanel2.SuspendLayout();
			ColorStylesContextMenu.SuspendLayout();
			SuspendLayout();
			ColorStyleSplitContainer.Dock = DockStyle.Fill;
			ColorStyleSplitContainer.Location = new Point(0, 0);
			ColorStyleSplitContainer.Margin = new Padding(4);
			ColorStyleSplitContainer.Name = "ColorStyleSplitContainer";
			ColorStyleSplitContainer.Panel1.Controls.Add(lbColorStyles);
			ColorStyleSplitContainer.Panel1.Padding = new Padding(13, 12, 13, 12);
			ColorStyleSplitContainer.Panel1MinSize = 320;
			ColorStyleSplitContainer.Panel2.Controls.Add(ColorStyleTableLayoutPanel1);
			ColorStyleSplitContainer.Size = new Size(1611, 860);
			ColorStyleSplitContainer.SplitterDistance = 532;
			ColorStyleSplitContainer.TabIndex = 69;
			ColorStyleSplitContainer.Paint += ColorStyleSplitContainer_Paint;
			lbColorStyles.Dock = DockStyle.Fill;
			lbColorStyles.DrawMode = DrawMode.OwnerDrawFixed;
			lbColorStyles.FormattingEnabled = true;
			lbColorStyles.IntegralHeight = false;
			lbColorStyles.ItemHeight = 35;
			lbColorStyles.Location = new Point(13, 12);
			lbColorStyles.Margin = new Padding(4);
			lbColorStyles.Name = "lbColorStyles";
			lbColorStyles.SelectedSetting = null;
			lbColorStyles.Size = new Size(506, 836);
			lbColorStyles.TabIndex = 47;
			lbColorStyles.SelectedIndexChanged += lbColorStyles_SelectedIndexChanged;
			ColorStyleTableLayoutPanel1.ColumnCount = 3;
			ColorStyleTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			ColorStyleTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			ColorStyleTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300f));
			ColorStyleTableLayoutPanel1.Controls.Add(lbColorStylesPositions, 1, 1);
			ColorStyleTableLayoutPanel1.Controls.Add(lblCharacters, 0, 0);
			ColorStyleTableLayoutPanel1.Controls.Add(lbColorStylesContent, 0, 1);
			ColorStyleTableLayoutPanel1.Controls.Add(lblDigits, 1, 0);
			ColorStyleTableLayoutPanel1.Controls.Add(ColorStyleTableLayoutPanel2, 2, 1);
			ColorStyleTableLayoutPanel1.Controls.Add(lblDefaultColors, 2, 0);
			ColorStyleTableLayoutPanel1.Dock = DockStyle.Fill;
			ColorStyleTableLayoutPanel1.Location = new Point(0, 0);
			ColorStyleTableLayoutPanel1.Margin = new Padding(4);
			ColorStyleTableLayoutPanel1.Name = "ColorStyleTableLayoutPanel1";
			ColorStyleTableLayoutPanel1.Padding = new Padding(13, 12, 13, 12);
			ColorStyleTableLayoutPanel1.RowCount = 2;
			ColorStyleTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 37f));
			ColorStyleTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			ColorStyleTableLayoutPanel1.Size = new Size(1075, 860);
			ColorStyleTableLayoutPanel1.TabIndex = 68;
			lbColorStylesPositions.Dock = DockStyle.Fill;
			lbColorStylesPositions.DrawMode = DrawMode.OwnerDrawFixed;
			lbColorStylesPositions.FormattingEnabled = true;
			lbColorStylesPositions.IntegralHeight = false;
			lbColorStylesPositions.ItemHeight = 32;
			lbColorStylesPositions.Location = new Point(375, 61);
			lbColorStylesPositions.Margin = new Padding(13, 12, 13, 12);
			lbColorStylesPositions.Name = "lbColorStylesPositions";
			lbColorStylesPositions.SelectionMode = SelectionMode.MultiExtended;
			lbColorStylesPositions.Size = new Size(323, 775);
			lbColorStylesPositions.TabIndex = 63;
			lbColorStylesPositions.ContextMenuStrip = ColorStylesContextMenu;
			lblCharacters.AutoSize = true;
			lblCharacters.Dock = DockStyle.Fill;
			lblCharacters.Location = new Point(26, 12);
			lblCharacters.Margin = new Padding(13, 0, 13, 0);
			lblCharacters.Name = "lblCharacters";
			lblCharacters.Size = new Size(323, 37);
			lblCharacters.TabIndex = 62;
			lblCharacters.Text = "Colors based on content";
			lblCharacters.TextAlign = ContentAlignment.BottomLeft;
			lbColorStylesContent.Dock = DockStyle.Fill;
			lbColorStylesContent.DrawMode = DrawMode.OwnerDrawFixed;
			lbColorStylesContent.FormattingEnabled = true;
			lbColorStylesContent.IntegralHeight = false;
			lbColorStylesContent.ItemHeight = 32;
			lbColorStylesContent.Location = new Point(26, 61);
			lbColorStylesContent.Margin = new Padding(13, 12, 13, 12);
			lbColorStylesContent.Name = "lbColorStylesContent";
			lbColorStylesContent.SelectionMode = SelectionMode.MultiExtended;
			lbColorStylesContent.Size = new Size(323, 775);
			lbColorStylesContent.TabIndex = 48;
			lbColorStylesContent.ContextMenuStrip = ColorStylesContextMenu;
			lblDigits.AutoSize = true;
			lblDigits.Dock = DockStyle.Fill;
			lblDigits.Location = new Point(375, 12);
			lblDigits.Margin = new Padding(13, 0, 13, 0);
			lblDigits.Name = "lblDigits";
			lblDigits.Size = new Size(323, 37);
			lblDigits.TabIndex = 61;
			lblDigits.Text = "Colors based on position";
			lblDigits.TextAlign = ContentAlignment.BottomLeft;
			ColorStyleTableLayoutPanel2.ColumnCount = 1;
			ColorStyleTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			ColorStyleTableLayoutPanel2.Controls.Add(lblMediaTypeBorderColor, 0, 6);
			ColorStyleTableLayoutPanel2.Controls.Add(lblMediaTypeTextColor, 0, 5);
			ColorStyleTableLayoutPanel2.Controls.Add(lblLabelBackgroundColor, 0, 0);
			ColorStyleTableLayoutPanel2.Controls.Add(lblLabelTextColor, 0, 1);
			ColorStyleTableLayoutPanel2.Controls.Add(lblMediaTypeBackgroundColor, 0, 4);
			ColorStyleTableLayoutPanel2.Controls.Add(lblBarcodeColor, 0, 2);
			ColorStyleTableLayoutPanel2.Controls.Add(lblLabelBorderColor, 0, 3);
			ColorStyleTableLayoutPanel2.Dock = DockStyle.Fill;
			ColorStyleTableLayoutPanel2.Location = new Point(711, 49);
			ColorStyleTableLayoutPanel2.Margin = new Padding(0);
			ColorStyleTableLayoutPanel2.Name = "ColorStyleTableLayoutPanel2";
			ColorStyleTableLayoutPanel2.RowCount = 7;
			ColorStyleTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571f));
			ColorStyleTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571f));
			ColorStyleTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571f));
			ColorStyleTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571f));
			ColorStyleTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571f));
			ColorStyleTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571f));
			ColorStyleTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571f));
			ColorStyleTableLayoutPanel2.Size = new Size(351, 799);
			ColorStyleTableLayoutPanel2.TabIndex = 64;
			lblMediaTypeBorderColor.Angle = 0f;
			lblMediaTypeBorderColor.BorderStyle = BorderStyle.FixedSingle;
			lblMediaTypeBorderColor.Cursor = Cursors.Hand;
			lblMediaTypeBorderColor.Dock = DockStyle.Fill;
			lblMediaTypeBorderColor.DrawGradient = false;
			lblMediaTypeBorderColor.EndColor = Color.White;
			lblMediaTypeBorderColor.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblMediaTypeBorderColor.ForeColor = Color.Black;
			lblMediaTypeBorderColor.Location = new Point(13, 696);
			lblMediaTypeBorderColor.Margin = new Padding(13, 12, 13, 12);
			lblMediaTypeBorderColor.Name = "lblMediaTypeBorderColor";
			lblMediaTypeBorderColor.ShadowColor = Color.DarkGray;
			lblMediaTypeBorderColor.Size = new Size(325, 91);
			lblMediaTypeBorderColor.StartColor = Color.White;
			lblMediaTypeBorderColor.TabIndex = 70;
			lblMediaTypeBorderColor.Text = "MediaType border color";
			lblMediaTypeBorderColor.TextAlign = ContentAlignment.MiddleCenter;
			lblMediaTypeBorderColor.XOffset = 1f;
			lblMediaTypeBorderColor.YOffset = 1f;
			lblMediaTypeBorderColor.Click += ColorStyleAnyColorLabel_Click;
			lblMediaTypeTextColor.Angle = 0f;
			lblMediaTypeTextColor.BorderStyle = BorderStyle.FixedSingle;
			lblMediaTypeTextColor.Cursor = Cursors.Hand;
			lblMediaTypeTextColor.Dock = DockStyle.Fill;
			lblMediaTypeTextColor.DrawGradient = false;
			lblMediaTypeTextColor.EndColor = Color.White;
			lblMediaTypeTextColor.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblMediaTypeTextColor.ForeColor = Color.Black;
			lblMediaTypeTextColor.Location = new Point(13, 582);
			lblMediaTypeTextColor.Margin = new Padding(13, 12, 13, 12);
			lblMediaTypeTextColor.Name = "lblMediaTypeTextColor";
			lblMediaTypeTextColor.ShadowColor = Color.DarkGray;
			lblMediaTypeTextColor.Size = new Size(325, 90);
			lblMediaTypeTextColor.StartColor = Color.White;
			lblMediaTypeTextColor.TabIndex = 69;
			lblMediaTypeTextColor.Text = "MediaType text color";
			lblMediaTypeTextColor.TextAlign = ContentAlignment.MiddleCenter;
			lblMediaTypeTextColor.XOffset = 1f;
			lblMediaTypeTextColor.YOffset = 1f;
			lblMediaTypeTextColor.Click += ColorStyleAnyColorLabel_Click;
			lblLabelBackgroundColor.Angle = 0f;
			lblLabelBackgroundColor.BorderStyle = BorderStyle.FixedSingle;
			lblLabelBackgroundColor.Cursor = Cursors.Hand;
			lblLabelBackgroundColor.Dock = DockStyle.Fill;
			lblLabelBackgroundColor.DrawGradient = false;
			lblLabelBackgroundColor.EndColor = Color.White;
			lblLabelBackgroundColor.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblLabelBackgroundColor.ForeColor = Color.Black;
			lblLabelBackgroundColor.Location = new Point(13, 12);
			lblLabelBackgroundColor.Margin = new Padding(13, 12, 13, 12);
			lblLabelBackgroundColor.Name = "lblLabelBackgroundColor";
			lblLabelBackgroundColor.ShadowColor = Color.DarkGray;
			lblLabelBackgroundColor.Size = new Size(325, 90);
			lblLabelBackgroundColor.StartColor = Color.White;
			lblLabelBackgroundColor.TabIndex = 65;
			lblLabelBackgroundColor.Text = "Label background color";
			lblLabelBackgroundColor.TextAlign = ContentAlignment.MiddleCenter;
			lblLabelBackgroundColor.XOffset = 1f;
			lblLabelBackgroundColor.YOffset = 1f;
			lblLabelBackgroundColor.Click += ColorStyleAnyColorLabel_Click;
			lblLabelTextColor.Angle = 0f;
			lblLabelTextColor.BorderStyle = BorderStyle.FixedSingle;
			lblLabelTextColor.Cursor = Cursors.Hand;
			lblLabelTextColor.Dock = DockStyle.Fill;
			lblLabelTextColor.DrawGradient = false;
			lblLabelTextColor.EndColor = Color.White;
			lblLabelTextColor.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblLabelTextColor.ForeColor = Color.Black;
			lblLabelTextColor.Location = new Point(13, 126);
			lblLabelTextColor.Margin = new Padding(13, 12, 13, 12);
			lblLabelTextColor.Name = "lblLabelTextColor";
			lblLabelTextColor.ShadowColor = Color.DarkGray;
			lblLabelTextColor.Size = new Size(325, 90);
			lblLabelTextColor.StartColor = Color.White;
			lblLabelTextColor.TabIndex = 54;
			lblLabelTextColor.Text = "Label text color";
			lblLabelTextColor.TextAlign = ContentAlignment.MiddleCenter;
			lblLabelTextColor.XOffset = 1f;
			lblLabelTextColor.YOffset = 1f;
			lblLabelTextColor.Click += ColorStyleAnyColorLabel_Click;
			lblMediaTypeBackgroundColor.Angle = 0f;
			lblMediaTypeBackgroundColor.BorderStyle = BorderStyle.FixedSingle;
			lblMediaTypeBackgroundColor.Cursor = Cursors.Hand;
			lblMediaTypeBackgroundColor.Dock = DockStyle.Fill;
			lblMediaTypeBackgroundColor.DrawGradient = false;
			lblMediaTypeBackgroundColor.EndColor = Color.White;
			lblMediaTypeBackgroundColor.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblMediaTypeBackgroundColor.ForeColor = Color.Black;
			lblMediaTypeBackgroundColor.Location = new Point(13, 468);
			lblMediaTypeBackgroundColor.Margin = new Padding(13, 12, 13, 12);
			lblMediaTypeBackgroundColor.Name = "lblMediaTypeBackgroundColor";
			lblMediaTypeBackgroundColor.ShadowColor = Color.DarkGray;
			lblMediaTypeBackgroundColor.Size = new Size(325, 90);
			lblMediaTypeBackgroundColor.StartColor = Color.White;
			lblMediaTypeBackgroundColor.TabIndex = 68;
			lblMediaTypeBackgroundColor.Text = "MediaType background color";
			lblMediaTypeBackgroundColor.TextAlign = ContentAlignment.MiddleCenter;
			lblMediaTypeBackgroundColor.XOffset = 1f;
			lblMediaTypeBackgroundColor.YOffset = 1f;
			lblMediaTypeBackgroundColor.Click += ColorStyleAnyColorLabel_Click;
			lblBarcodeColor.Angle = 0f;
			lblBarcodeColor.BorderStyle = BorderStyle.FixedSingle;
			lblBarcodeColor.Cursor = Cursors.Hand;
			lblBarcodeColor.Dock = DockStyle.Fill;
			lblBarcodeColor.DrawGradient = false;
			lblBarcodeColor.EndColor = Color.White;
			lblBarcodeColor.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblBarcodeColor.ForeColor = Color.Black;
			lblBarcodeColor.Location = new Point(13, 240);
			lblBarcodeColor.Margin = new Padding(13, 12, 13, 12);
			lblBarcodeColor.Name = "lblBarcodeColor";
			lblBarcodeColor.ShadowColor = Color.DarkGray;
			lblBarcodeColor.Size = new Size(325, 90);
			lblBarcodeColor.StartColor = Color.White;
			lblBarcodeColor.TabIndex = 66;
			lblBarcodeColor.Text = "Barcode color";
			lblBarcodeColor.TextAlign = ContentAlignment.MiddleCenter;
			lblBarcodeColor.XOffset = 1f;
			lblBarcodeColor.YOffset = 1f;
			lblBarcodeColor.Click += ColorStyleAnyColorLabel_Click;
			lblLabelBorderColor.Angle = 0f;
			lblLabelBorderColor.BorderStyle = BorderStyle.FixedSingle;
			lblLabelBorderColor.Cursor = Cursors.Hand;
			lblLabelBorderColor.Dock = DockStyle.Fill;
			lblLabelBorderColor.DrawGradient = false;
			lblLabelBorderColor.EndColor = Color.White;
			lblLabelBorderColor.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblLabelBorderColor.ForeColor = Color.Black;
			lblLabelBorderColor.Location = new Point(13, 354);
			lblLabelBorderColor.Margin = new Padding(13, 12, 13, 12);
			lblLabelBorderColor.Name = "lblLabelBorderColor";
			lblLabelBorderColor.ShadowColor = Color.DarkGray;
			lblLabelBorderColor.Size = new Size(325, 90);
			lblLabelBorderColor.StartColor = Color.White;
			lblLabelBorderColor.TabIndex = 67;
			lblLabelBorderColor.Text = "Text border color";
			lblLabelBorderColor.TextAlign = ContentAlignment.MiddleCenter;
			lblLabelBorderColor.XOffset = 1f;
			lblLabelBorderColor.YOffset = 1f;
			lblLabelBorderColor.Click += ColorStyleAnyColorLabel_Click;
			lblDefaultColors.AutoSize = true;
			lblDefaultColors.Dock = DockStyle.Fill;
			lblDefaultColors.Location = new Point(724, 12);
			lblDefaultColors.Margin = new Padding(13, 0, 13, 0);
			lblDefaultColors.Name = "lblDefaultColors";
			lblDefaultColors.Size = new Size(325, 37);
			lblDefaultColors.TabIndex = 65;
			lblDefaultColors.Text = "Default Colors";
			lblDefaultColors.TextAlign = ContentAlignment.BottomLeft;
			ColorStylesContextMenu.ImageScalingSize = new Size(20, 20);
			ColorStylesContextMenu.Items.AddRange(new ToolStripItem[] { miSetBackgroundColor, miSetTextColor, miSetBorderColor, toolStripSeparator3, miClearBackgroundColor, miClearTextColor, miClearBorderColor });
			ColorStylesContextMenu.Name = "ColorStylesContextMenu";
			ColorStylesContextMenu.Size = new Size(234, 154);
			ColorStylesContextMenu.Opening += ColorStylesContextMenu_Opening;
			miSetBackgroundColor.Name = "miSetBackgroundColor";
			miSetBackgroundColor.Size = new Size(233, 24);
			miSetBackgroundColor.Text = "Set background color";
			miSetBackgroundColor.Click += miColorStyleSetBackgroundColor_Click;
			miSetTextColor.Name = "miSetTextColor";
			miSetTextColor.Size = new Size(233, 24);
			miSetTextColor.Text = "Set text color";
			miSetTextColor.Click += miColorStyleSetBackgroundColor_Click;
			miSetBorderColor.Name = "miSetBorderColor";
			miSetBorderColor.Size = new Size(233, 24);
			miSetBorderColor.Text = "Set border color";
			miSetBorderColor.Click += miColorStyleSetBackgroundColor_Click;
			toolStripSeparator3.Name = "toolStripSeparator3";
			toolStripSeparator3.Size = new Size(230, 6);
			miClearBorderColor.Name = "miClearBorderColor";
			miClearBorderColor.Size = new Size(233, 24);
			miClearBorderColor.Text = "Clear border color";
			miClearBorderColor.Click += miColorStyleSetBackgroundColor_Click;
			miClearTextColor.Name = "miClearTextColor";
			miClearTextColor.Size = new Size(233, 24);
			miClearTextColor.Text = "Clear text color";
			miClearTextColor.Click += miColorStyleSetBackgroundColor_Click;
			miClearBackgroundColor.Name = "miClearBackgroundColor";
			miClearBackgroundColor.Size = new Size(233, 24);
			miClearBackgroundColor.Text = "Clear background color";
			miClearBackgroundColor.Click += miColorStyleSetBackgroundColor_Click;
			AutoScaleDimensions = new SizeF(8f, 16f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(ColorStyleSplitContainer);
			Margin = new Padding(4);
			Name = "ColorStylesEditor";
			Size = new Size(1611, 860);
			ColorStyleSplitContainer.Panel1.ResumeLayout(false);
			ColorStyleSplitContainer.Panel2.ResumeLayout(false);
			((ISupportInitialize)ColorStyleSplitContainer).EndInit();
			ColorStyleSplitContainer.ResumeLayout(false);
			ColorStyleTableLayoutPanel1.ResumeLayout(false);
			ColorStyleTableLayoutPanel1.PerformLayout();
			ColorStyleTableLayoutPanel2.ResumeLayout(false);
			ColorStylesContextMenu.ResumeLayout(false);
			ResumeLayout(false);
		}

		private SplitContainer ColorStyleSplitContainer;

		/// <summary>
		/// The SelectedSetting of this list is the style that every handler reads and edits. The
		/// designer starts it as null.
		/// </summary>
		public TLSColorStyleListBox lbColorStyles;

		private TableLayoutPanel ColorStyleTableLayoutPanel1;

		/// <summary>
		/// The items in this list are parsed with int.Parse and used as position keys.
		/// </summary>
		public TLSColorStylePositionsListBox lbColorStylesPositions;

		private Label lblCharacters;

		/// <summary>
		/// The text of each item in this list is used directly as the content key.
		/// </summary>
		public TLSColorStyleContentListBox lbColorStylesContent;

		private Label lblDigits;

		private TableLayoutPanel ColorStyleTableLayoutPanel2;

		/// <summary>
		/// The seven ShadowLabel swatches below are the senders that ColorStyleAnyColorLabel_Click
		/// tells apart by reference.
		/// </summary>
		private ShadowLabel lblMediaTypeBorderColor;

		private ShadowLabel lblMediaTypeTextColor;

		private ShadowLabel lblLabelBackgroundColor;

		private ShadowLabel lblLabelTextColor;

		private ShadowLabel lblMediaTypeBackgroundColor;

		private ShadowLabel lblBarcodeColor;

		private ShadowLabel lblLabelBorderColor;

		private Label lblDefaultColors;

		/// <summary>
		/// This menu is attached to both detail lists. Its Opening handler refreshes the Set icons
		/// each time it appears.
		/// </summary>
		private ContextMenuStrip ColorStylesContextMenu;

		private ToolStripMenuItem miSetBackgroundColor;

		private ToolStripMenuItem miSetTextColor;

		private ToolStripMenuItem miSetBorderColor;

		/// <summary>
		/// The separator divides the three Set items from the three Clear items, and all six share
		/// one Click handler.
		/// </summary>
		private ToolStripSeparator toolStripSeparator3;

		private ToolStripMenuItem miClearBorderColor;

		private ToolStripMenuItem miClearTextColor;

		private ToolStripMenuItem miClearBackgroundColor;
	}
}
