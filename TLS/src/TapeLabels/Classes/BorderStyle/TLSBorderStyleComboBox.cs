/*
 * Owner-drawn drop-down list that previews border styles. Each item is composed in an off-screen
 * bitmap with a background, the style's own border drawing and its localized name, then copied
 * onto the list. Painting depends on MainForm, which supplies the highlight colour and the
 * language.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TapeLabels.Forms;
using TapeLabelStudio.UIComponents.SettingsBox;

namespace TapeLabels.Classes.BorderStyle
{
	/// <summary>
	/// Border style combobox
	/// </summary>
	public sealed class TLSBorderStyleComboBox : SettingsComboBox<TLSXMLBorderStyle>
	{
		/// <summary>
		/// Main form
		/// </summary>
		public MainForm MainForm { get; set; }

		/// <inheritdoc />
		public TLSBorderStyleComboBox()
		{
			DoubleBuffered = true;
			// OwnerDrawFixed routes every item through OnDrawItem at the fixed height of 35.
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
			FormattingEnabled = true;
			ItemHeight = 35;
			Margin = new Padding(0);
			Size = new Size(250, 41);
			MaxDropDownItems = 5;
			IntegralHeight = false;
		}

		/// <inheritdoc />
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// Without MainForm there is no colour or language, so the item is left unpainted.
			if (MainForm == null) return;
			using var bitmap = new Bitmap(DropDownWidth, ItemHeight);
			using Graphics graphics = Graphics.FromImage(bitmap);

			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				using var gradientBrush = new LinearGradientBrush(
					new Rectangle(0, 0, DropDownWidth, ItemHeight),
					MainForm.ColorVariable, Color.White, 0f);

				graphics.FillRectangle(gradientBrush, new Rectangle(0, 0, DropDownWidth, ItemHeight));
			}
			else
			{
				graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, DropDownWidth, ItemHeight));
			}

			// Index -1 means there is no item, so only the background is copied.
			if (e.Index > -1 && e.Index < Items.Count)
			{
				var borderStyle = Settings[e.Index];
				// The preview is inset 5 pixels at the top, bottom and left, and 10 at the right.
				borderStyle.DrawTo(graphics, new RectangleF(5, 5, DropDownWidth - 15, ItemHeight - 10));
				graphics.DrawString(borderStyle.GetName(MainForm.GetLocalizationIsoCode()), Font, Brushes.Black, new Point(10, 10), StringFormat.GenericDefault);
			}

			e.Graphics.DrawImage(bitmap, e.Bounds.Left, e.Bounds.Top);
		}
	}
}
