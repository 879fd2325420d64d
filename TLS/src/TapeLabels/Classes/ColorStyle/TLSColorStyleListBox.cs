/*
 * Paints a list of color styles in 35-pixel rows, with the localized name on top and a strip of
 * color swatches below it. Read-only styles get an icon before the name. Styles with unsaved
 * changes are shown in bold and end in " *". MainForm is read without a null check, so it must be
 * set before the list paints.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TapeLabelStudio.Resources;
using TapeLabelStudio.UIComponents.SettingsBox;
using TapeLabels.Forms;

namespace TapeLabels.Classes.ColorStyle
{
    public sealed class TLSColorStyleListBox : SettingsListBox<TLSXMLColorStyle>
    {
        public MainForm MainForm { get; set; }

        public TLSColorStyleListBox()
        {
            ItemHeight = 35;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            using Bitmap bitmap = new Bitmap(Width, ItemHeight);
            using Graphics graphics = Graphics.FromImage(bitmap);


            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                LinearGradientBrush background = new LinearGradientBrush(new Rectangle(0, 0, Width, ItemHeight), MainForm.ColorVariable, Color.White, 0.000F);
                graphics.FillRectangle(background, new Rectangle(0, 0, Width, ItemHeight));
            }
            else
            {
                graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, Width, ItemHeight));
            }

            if (e.Index > -1 && e.Index < Items.Count)
            {
                TLSXMLColorStyle colorStyle = Settings[e.Index];

                if (colorStyle.ReadOnly)
                {
                    graphics.DrawImage(Images._readonly, new Point(1, 2));
                    // The name starts at x 13 so it clears the icon drawn at (1, 2).
                    graphics.DrawString(colorStyle.GetName(MainForm.GetLocalizationIsoCode()), Font, Brushes.Black, new Point(13, 0), StringFormat.GenericDefault);
                }
                else
                {
                    if (colorStyle.UnsavedChanges)
                    {
                        Font boldFont = new Font(Font, FontStyle.Bold);
                        graphics.DrawString(colorStyle.GetName(MainForm.GetLocalizationIsoCode()) + " *", boldFont, Brushes.Black, new Point(0, 0), StringFormat.GenericDefault);
                    }
                    else
                    {
                        graphics.DrawString(colorStyle.GetName(MainForm.GetLocalizationIsoCode()), Font, Brushes.Black, new Point(0, 0), StringFormat.GenericDefault);
                    }
                }

                // Goes through every supported number character and then every letter, and keeps
                // the background color the style gives each one. Characters without a color are
                // dropped, so the strip shows only assigned colors, in that order, duplicates
                // included.
                System.Collections.Generic.List<Color> colors = (MainForm.SupportedCharactersNumbers + MainForm.SupportedCharactersLetters).Select(c => colorStyle.GetBackgroundColorByContent(c.ToString())).Where(color => color != null).Cast<Color>().ToList();

                if (colors.Count > 0)
                {
                    int blockWidth = 6;
                
                    // Swatch i covers x 8 + 6i to 14 + 6i, so ten colors end at x 68. The strip
                    // does not wrap, and swatches past the bitmap's width are cut off.
                    for (int i = 0; i < colors.Count; i++)
                    {
                        graphics.FillRectangle(new SolidBrush(colors[i]), new Rectangle(8 + i * blockWidth, 16, blockWidth, 15));
                    
                    }
                }
            }

            e.Graphics.DrawImage(bitmap, e.Bounds.Left, e.Bounds.Top);
            base.OnDrawItem(e);
        }
    }

}
