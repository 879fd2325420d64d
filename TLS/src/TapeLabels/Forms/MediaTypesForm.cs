/*
 * A modal picker that returns a two-letter media type code. GetMediaType creates the form, and
 * ShowDialog preselects the first entry that starts with the given code, ignoring case. It then
 * shows the form and returns the first two characters of the selected entry. Each entry is
 * owner-drawn, with its code on the left and its description at x=35. The caller gets null unless
 * the dialog ends with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TapeLabels.Classes.TLSUI;

namespace TapeLabels.Forms
{
    public partial class MediaTypesForm : TLSSubForm
    {
        public MediaTypesForm(MainForm owner) : base(owner)
        {
            InitializeComponent();
        }

        private void MediaTypesForm_Load(object sender, EventArgs e)
        {
            listBox1.Sorted = true;
        }

        private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            ListBox listBox = sender as ListBox;

            if (listBox == null) return;

            using Bitmap bmp = new Bitmap(e.Bounds.Width, e.Bounds.Height);
            using Graphics graphics = Graphics.FromImage(bmp);

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // A gradient at angle 0 runs from MainForm.ColorVariable on the left to white on
                // the right.
                LinearGradientBrush gradientBrush = new LinearGradientBrush(new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height), MainForm.ColorVariable, Color.White, 0.0f);
                graphics.FillRectangle(gradientBrush, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }
            else
            {
                graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }

            // The index is -1 when there is no item to draw, and then only the background is
            // painted.
            if (e.Index > -1 && e.Index < listBox.Items.Count)
            {
                // The height of the whole entry centers both parts vertically.
                SizeF strSize = graphics.MeasureString(listBox.Items[e.Index].ToString(), Font);
                graphics.DrawString(listBox.Items[e.Index].ToString().Substring(0, 2), Font, new SolidBrush(ForeColor), 2, (e.Bounds.Height - strSize.Height) / 2.0F);
                graphics.DrawString(listBox.Items[e.Index].ToString().Substring(2).Trim(), Font, new SolidBrush(ForeColor), 35, (e.Bounds.Height - strSize.Height) / 2.0F);
            }

            e.Graphics.DrawImage(bmp, e.Bounds.Left, e.Bounds.Top);
        }

        public new DialogResult ShowDialog(string defaultMediaType, out string returnMediaType)
        {
            // For example, "lt" matches "LT   Generation 3 400 GB WORM Format". If nothing
            // matches, nothing is selected.
            listBox1.SelectedItem = listBox1.Items.Cast<string>().FirstOrDefault(item => item.ToLower().StartsWith(defaultMediaType.ToLower()));
            DialogResult dlgResult = ShowDialog();
            // The result is null when no entry is selected.
            returnMediaType = listBox1.SelectedItem?.ToString().Substring(0, 2);
            return dlgResult;
        }

        public static string GetMediaType(string defaultMediaType, MainForm owner)
        {
            MediaTypesForm mediaTypesForm = new MediaTypesForm(owner);

            if (mediaTypesForm.ShowDialog(defaultMediaType, out string returnMediaType) != DialogResult.OK)
            {
                return null;
            }
            else
            {
                return returnMediaType;
            }
        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem != null)
            {
                // Setting DialogResult on a modal form closes it with OK.
                DialogResult = DialogResult.OK;
            }
        }


    }
}
