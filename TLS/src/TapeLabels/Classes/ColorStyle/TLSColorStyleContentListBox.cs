using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TapeLabelStudio.Resources;
using TapeLabelStudio.UIComponents.SettingsBox;
using TapeLabels.Classes.Extensions;
using TapeLabels.Forms;

namespace TapeLabels.Classes.ColorStyle
{
    /// <summary>
    /// Lists the supported label characters (digits, then letters and space) as one-character
    /// strings; each row shows the character in its background, text and border colours from
    /// ColorStyle, followed by those colours as text.
    /// </summary>
    public sealed class TLSColorStyleContentListBox : SettingsListBox<string>
    {
        public TLSXMLColorStyle ColorStyle { get; set; }

        public MainForm MainForm { get; set; }

        public TLSColorStyleContentListBox()
        {
            Items.AddRange((Strings.SupportedCharactersNumbers + Strings.SupportedCharactersLetters).Select(c => c.ToString()).ToArray());
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Like the positions list, nothing is drawn without a colour style.
            if (ColorStyle == null)
            {
                return;
            }

            Rectangle bounds = e.Bounds;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(new LinearGradientBrush(bounds, MainForm.ColorVariable, Color.White, 0f), bounds);
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.White, bounds);
            }

            if (e.Index > -1 && e.Index < Items.Count)
            {
                string content = Items[e.Index].ToString();

                // Content without a colour of its own falls back to the style's default colour.
                Color backColor = ColorStyle.GetBackgroundColorByContent(content) ?? ColorStyle.DefaultBackgroundColor;
                Color foreColor = ColorStyle.GetForegroundColorByContent(content) ?? ColorStyle.DefaultForegroundColor;
                Color borderColor = ColorStyle.GetBorderColorByContent(content) ?? ColorStyle.DefaultBorderColor;

                Rectangle swatch = new Rectangle(bounds.Left + 1, bounds.Top + 1, bounds.Height - 2, bounds.Height - 2);
                StringFormat centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

                e.Graphics.FillRectangle(new SolidBrush(backColor), swatch);
                e.Graphics.DrawRectangle(new Pen(borderColor), swatch);
                e.Graphics.DrawString(content, new Font(Font.FontFamily, Font.Size + 3f), new SolidBrush(foreColor), swatch, centered);

                // Three equal columns after the swatch; colour text that does not fit ends in an
                // ellipsis.
                Font smallFont = new Font(Font.FontFamily, 7f);
                StringFormat trimmed = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
                float w = (bounds.Width - bounds.Height) / 3f;
                Color[] colors = { backColor, foreColor, borderColor };

                for (int i = 0; i < colors.Length; i++)
                {
                    e.Graphics.DrawString("[" + colors[i].ToRGBString() + "]", smallFont, Brushes.Gray,
                        new RectangleF(bounds.Left + bounds.Height + 5 + i * w, bounds.Top, w - 8, bounds.Height), trimmed);
                }
            }

            base.OnDrawItem(e);
        }
    }
}
