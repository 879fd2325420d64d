/*
 * A modal font picker for the labels. ShowDialog(Font) stores a font to preselect. The Load
 * handler fills the name list from MainForm.LabelDocument.ValidFonts and the size list, then
 * selects the entries that match that font. All three owner-drawn combo boxes paint each entry as
 * a sample in the font it stands for, plus a plain label in the dialog font. OK copies the three
 * selections into FontName, FontStyle and FontSize and closes with DialogResult.OK; changing the
 * name redraws the style and size samples.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using TapeLabels.Classes.TLSUI;

namespace TapeLabels.Forms
{
    public partial class FontDialogForm : TLSSubForm
    {
        /// <summary>
        /// Set by ShowDialog(Font) before the form loads. When it is null, Load leaves all three
        /// lists without a selection.
        /// </summary>
        Font _preSelectedFont = null;

        #region Properties

        /// <summary>
        /// Only btnOk_Click writes these three properties, so after Cancel they keep whatever
        /// values they had before.
        /// </summary>
        public string FontName { get; set; }

        public FontStyle FontStyle { get; set; }

        public double FontSize { get; set; }

        #endregion

        #region Constructors / Loading Data / Initialization

        public FontDialogForm(MainForm owner) : base(owner)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Paints the item into an off-screen bitmap the size of e.Bounds, then copies it to the
        /// list. A selected item gets a horizontal gradient (angle 0) from MainForm.ColorVariable
        /// to white.
        /// </summary>
        private void cbFontstyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Draw background
            using Bitmap bitmap = new Bitmap(e.Bounds.Width, e.Bounds.Height);
            using Graphics bitmapGraphics = Graphics.FromImage(bitmap);

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                LinearGradientBrush gradientBrush =
                    new LinearGradientBrush(
                        new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height),
                        MainForm.ColorVariable,
                        Color.White,
                        0.0f);
                bitmapGraphics.FillRectangle(gradientBrush, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }
            else
            {
                bitmapGraphics.FillRectangle(Brushes.White, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }

            // Draw item
            ComboBox combobox = sender as ComboBox;
            if (combobox != null && e.Index > -1 && e.Index < combobox.Items.Count)
            {
                // Items hold the numeric FontStyle values as strings, so for example "2" parses to
                // 2 and casts to FontStyle.Italic.
                FontStyle fs = (FontStyle)int.Parse(combobox.Items[e.Index].ToString());
                // The sample uses whatever face cbFontname currently shows, at 10 points, so the
                // style preview follows the chosen font.
                Font f = new Font(cbFontname.Text, 10, fs);
                string text = MainForm.GetLocalizedText("Language/Controls/FontDialogForm/FontStyle" + combobox.Items[e.Index].ToString(), fs.ToString());

                SizeF textSize = bitmapGraphics.MeasureString(text, f);
                // Centres the sample vertically: with a bounds height of 24 and a text height of
                // 16, y = (24 - 16) / 2 = 4.
                PointF textPos = new PointF(2, (e.Bounds.Height - textSize.Height) / 2);

                SizeF fontStyleStringSize = bitmapGraphics.MeasureString(text, Font);

                // Right-aligns the same text in the dialog font, 2 pixels from the right edge, so
                // it stays readable when the sample face is not.
                PointF fontStyleStringPos = new PointF(e.Bounds.Width - fontStyleStringSize.Width - 2, (e.Bounds.Height - fontStyleStringSize.Height) / 2);


                bitmapGraphics.DrawString(text, f, Brushes.Black, textPos);
                bitmapGraphics.DrawString(text, Font, Brushes.Black, fontStyleStringPos);

                e.Graphics.DrawImage(bitmap, e.Bounds.Left, e.Bounds.Top);
            }


        }

        private void FontDialogForm_Load(object sender, EventArgs e)
        {
            cbFontname.Items.Clear();
            foreach (var f in MainForm.LabelDocument.ValidFonts)
            {
                cbFontname.Items.Add(f.Name);
            }

            cbFontsize.Items.Clear();
            // Adds 43 sizes: (25 - 4) / 0.5 + 1. Halves are exact in binary floating point, so the
            // loop reaches exactly 25.0 and includes it.
            for (double i = 4.0; i <= 25.0; i += 0.5)
            {
                cbFontsize.Items.Add(i);
            }

            if(_preSelectedFont != null)
            {
                // Selection works only when the family name equals one of the ValidFonts names
                // added above.
                cbFontname.SelectedItem = _preSelectedFont.FontFamily.Name;
                // Combined styles such as Bold | Italic give "3", which matches no item, so no
                // style is selected.
                cbFontstyle.SelectedItem = ((int)_preSelectedFont.Style).ToString();
                // Items are boxed doubles, so only a size on the 0.5 grid finds a match; 10.25,
                // for example, finds no item.
                cbFontsize.SelectedItem = (double)_preSelectedFont.Size;
            }
        }

        /// <summary>
        /// Draws each font name twice: at the left in its own face at 10 points, and right-aligned
        /// in the dialog font.
        /// </summary>
        private void cbFontname_DrawItem(object sender, DrawItemEventArgs e)
        {
            using Bitmap bitmap = new Bitmap(e.Bounds.Width, e.Bounds.Height);
            using Graphics bitmapGraphics = Graphics.FromImage(bitmap);

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                LinearGradientBrush gradientBrush =
                    new LinearGradientBrush(
                        new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height),
                        MainForm.ColorVariable,
                        Color.White,
                        0.0f);
                bitmapGraphics.FillRectangle(gradientBrush, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }
            else
            {
                bitmapGraphics.FillRectangle(Brushes.White, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }

            // Draw item
            ComboBox combobox = sender as ComboBox;
            if (combobox != null && e.Index > -1 && e.Index < combobox.Items.Count)
            {
                string text = combobox.Items[e.Index].ToString();
                Font f = new Font(text, 10);

                SizeF textSize = bitmapGraphics.MeasureString(text, f);
                PointF textPos = new PointF(2, (e.Bounds.Height - textSize.Height) / 2);

                SizeF fontNameSize = bitmapGraphics.MeasureString(text, Font);
                PointF fontNamePos = new PointF(e.Bounds.Width - fontNameSize.Width - 2, (e.Bounds.Height - fontNameSize.Height) / 2);

                bitmapGraphics.DrawString(text, f, Brushes.Black, textPos);
                bitmapGraphics.DrawString(text, Font, Brushes.Black, fontNamePos);

                e.Graphics.DrawImage(bitmap, e.Bounds.Left, e.Bounds.Top);
            }
        }

        /// <summary>
        /// Use this instead of the inherited ShowDialog when a font should be preselected. The
        /// field must be set before base.ShowDialog, because Load reads it.
        /// </summary>
        public DialogResult ShowDialog(Font f)
        {
            _preSelectedFont = f;
            return base.ShowDialog();
        }

        #endregion

        #region Events

        private void btnOk_Click(object sender, EventArgs e)
        {
            // If any list has no selection, the method returns without setting a result, so the
            // dialog stays open.
            if (cbFontname.SelectedItem == null || cbFontstyle.SelectedItem == null || cbFontsize.SelectedItem == null) { return; }
            FontName = cbFontname.SelectedItem.ToString();
            FontStyle = (FontStyle)int.Parse(cbFontstyle.SelectedItem.ToString());
            // This unboxing cast depends on the size items being stored as double by the Load
            // handler.
            FontSize = (double)cbFontsize.SelectedItem;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Unlike the other two draw handlers, this one returns before creating the bitmap when the
        /// index is out of range.
        /// </summary>
        private void cbFontsize_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox combobox = sender as ComboBox;
            if (combobox == null) { return; }
            if (e.Index <= -1 || e.Index >= combobox.Items.Count) { return; }

            using Bitmap bitmap = new Bitmap(e.Bounds.Width, e.Bounds.Height);
            using Graphics bitmapGraphics = Graphics.FromImage(bitmap);

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                LinearGradientBrush gradientBrush =
                    new LinearGradientBrush(
                        new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height),
                        MainForm.ColorVariable,
                        Color.White,
                        0.0f);
                bitmapGraphics.FillRectangle(gradientBrush, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }
            else
            {
                bitmapGraphics.FillRectangle(Brushes.White, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }

            string text = combobox.Items[e.Index].ToString();

            // Uses the selected face, or the dialog's own family when no name is selected yet, at
            // the point size of the item.
            Font f = new Font(cbFontname.SelectedItem != null ? cbFontname.SelectedItem.ToString() : Font.FontFamily.Name, (float)(double)combobox.Items[e.Index]);

            // In the closed box, the selected entry is drawn only in the dialog font, which keeps
            // large sizes inside the fixed box height. Open-list entries also get the
            // right-aligned label.
            if (e.Index == combobox.SelectedIndex && !combobox.DroppedDown)
            {
                f = Font;
            }
            else
            {
                SizeF fontNameSize = bitmapGraphics.MeasureString(text, Font);
                PointF fontNamePos = new PointF(e.Bounds.Width - fontNameSize.Width - 2, (e.Bounds.Height - fontNameSize.Height) / 2);
                bitmapGraphics.DrawString(text, Font, Brushes.Black, fontNamePos);
            }

            SizeF textSize = bitmapGraphics.MeasureString(text, f);
            PointF textPos = new PointF(2, (e.Bounds.Height - textSize.Height) / 2);

            bitmapGraphics.DrawString(text, f, Brushes.Black, textPos);

            e.Graphics.DrawImage(bitmap, e.Bounds.Left, e.Bounds.Top);
        }

        private void cbFontsize_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            ComboBox combobox = sender as ComboBox;
            if (combobox == null) { return; }
            if (e.Index <= -1 || e.Index >= combobox.Items.Count) { return; }
            // Matches the draw handler: the entry shown in the closed box keeps the standard item
            // height.
            if (e.Index == combobox.SelectedIndex && !combobox.DroppedDown)
            {
                e.ItemHeight = combobox.ItemHeight;
                return;
            }

            Font f = new Font(combobox.Items[e.Index].ToString(), (float)(double)combobox.Items[e.Index]);
            var textSize = e.Graphics.MeasureString(combobox.Items[e.Index].ToString(), f);
            // The height is never below ItemHeight and is rounded up, so a measured 19.3 gives 20.
            e.ItemHeight = Math.Max(combobox.ItemHeight, (int)Math.Ceiling(textSize.Height));
        }

        /// <summary>
        /// The style and size samples are drawn in the selected face, so both lists are redrawn
        /// whenever the name changes.
        /// </summary>
        private void cbFontname_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbFontstyle.Refresh();
            cbFontsize.Refresh();
        }
        #endregion
    }
}
