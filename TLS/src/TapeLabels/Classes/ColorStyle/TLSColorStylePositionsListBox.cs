/*
 * Lists positions 1 to 30 for one color style. Each row shows the number in a square filled with
 * that position's background, text and border colors, followed by three bracketed RGB strings for
 * those colors. Positions without their own color use the style's defaults. Rows are painted
 * off-screen and copied to the item bounds. ColorStyle must be set or nothing is drawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TapeLabelStudio.UIComponents.SettingsBox;
using TapeLabels.Classes.Extensions;
using TapeLabels.Forms;

namespace TapeLabels.Classes.ColorStyle
{
    public sealed class TLSColorStylePositionsListBox : SettingsListBox<string>
    {
        public TLSXMLColorStyle ColorStyle { get; set; }

        public MainForm MainForm { get; set; }

        public TLSColorStylePositionsListBox()
        {
            Items.Clear();
            // Items hold the positions as the strings "1" to "30", and OnDrawItem parses them back
            // to numbers.
            Items.AddRange(Enumerable.Range(1, 30).Select(item => item.ToString()).ToArray());
            Refresh();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (ColorStyle == null)
            {
                return;
            }

            Font smallFont = new Font(Font.FontFamily, 7f);

            using Bitmap bitmap = new Bitmap(e.Bounds.Width, e.Bounds.Height);
            using Graphics graphics = Graphics.FromImage(bitmap);

            Rectangle bounds = new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height);

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                LinearGradientBrush background = new LinearGradientBrush(bounds, MainForm.ColorVariable, Color.White, 0.000F);
                graphics.FillRectangle(background, bounds);
            }
            else
            {
                graphics.FillRectangle(Brushes.White, bounds);
            }

            if (e.Index > -1 && e.Index < Items.Count)
            {
                int position = int.Parse(Items[e.Index].ToString());

                // Each color falls back to the style's default when the position has none set.
                Color backColor = ColorStyle.GetBackgroundColorByPosition(position) ?? ColorStyle.DefaultBackgroundColor;
                Color foreColor = ColorStyle.GetForegroundColorByPosition(position) ?? ColorStyle.DefaultForegroundColor;
                Color borderColor = ColorStyle.GetBorderColorByPosition(position) ?? ColorStyle.DefaultBorderColor;

                Font largeFont = new Font(Font.FontFamily, Font.Size + 3f);
                // The number square is inset by one pixel, so a 20-pixel row gives an 18-pixel
                // square at (1, 1).
                Rectangle numberColoredRect = new Rectangle(1, 1, e.Bounds.Height - 2, e.Bounds.Height - 2);
                StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

                graphics.FillRectangle(new SolidBrush(backColor), numberColoredRect);
                graphics.DrawRectangle(new Pen(borderColor), numberColoredRect);


                // The height of "[" in the normal font is used to center the smaller text
                // vertically.
                SizeF size = graphics.MeasureString("[", Font);
                float y = (float)(e.Bounds.Height / 2.0 - size.Height / 2.0);
                float x = e.Bounds.Height + 5;
                // The three text columns start 5 pixels past the square and split the rest of the
                // width. A 200 by 20 row gives columns at x 25, 85 and 145, each 60 wide.
                float w = (float)((e.Bounds.Width - e.Bounds.Height) / 3.0);

                graphics.DrawString(position.ToString(), largeFont, new SolidBrush(foreColor), numberColoredRect, sf);

                // Each string gets 8 pixels less than its column, which leaves a gap before the
                // next column.
                graphics.DrawString(ShortenedColorString(e.Graphics, backColor.ToRGBString(), w - 8, smallFont), smallFont, Brushes.Gray, x, y + 1, StringFormat.GenericDefault);
                graphics.DrawString(ShortenedColorString(e.Graphics, foreColor.ToRGBString(), w - 8, smallFont), smallFont, Brushes.Gray, x + w, y + 1, StringFormat.GenericDefault);
                graphics.DrawString(ShortenedColorString(e.Graphics, borderColor.ToRGBString(), w - 8, smallFont), smallFont, Brushes.Gray, x + 2 * w, y + 1, StringFormat.GenericDefault);
            }

            e.Graphics.DrawImage(bitmap, e.Bounds.Left, e.Bounds.Top);

            base.OnDrawItem(e);
        }

        private string ShortenedColorString(Graphics g, string text, float maxwidth, Font font)
        {
            string shortenedText = text;

            bool shortened = false;

            // Drops the last character while the bracketed text is wider than maxwidth, but never
            // shortens below three characters.
            while (g.MeasureString("[" + shortenedText +"]", font).Width > maxwidth && shortenedText.Length > 3)
            {
                shortenedText = shortenedText.Left(shortenedText.Length - 1);
                shortened = true;
            }

            // An ellipsis inside the brackets marks text that was cut.
            return "[" + shortenedText + (shortened ? "…" : "") + "]";
        }
    }
}
