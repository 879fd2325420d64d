/*
 * Paints a drop-down of color styles where each 70-pixel row shows a preview label drawn in that
 * style, with the style's localized name on top. Each row is drawn into an off-screen bitmap and
 * then copied to the item's bounds. MainForm must be set or nothing is painted. PreviewLabel is
 * optional and shared by all rows, so its ColorStyle is overwritten on every paint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PdfSharp.Drawing;
using TapeLabelStudio.UIComponents.SettingsBox;
using TapeLabels.Classes.TLS;
using TapeLabels.Forms;

namespace TapeLabels.Classes.ColorStyle
{
    public sealed class TLSColorStyleComboBox : SettingsComboBox<TLSXMLColorStyle>
    {
        public TLSBarcodeLabel PreviewLabel { get; set; }

        public MainForm MainForm { get; set; }

        public TLSColorStyleComboBox()
        {
            DoubleBuffered = true;

            // Fixed owner drawing makes the control call OnDrawItem for every row, each at the
            // same 70-pixel ItemHeight.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            FormattingEnabled = true;
            ItemHeight = 70;
            Margin = new Padding(0);
            Size = new Size(250, 76);
            MaxDropDownItems = 5;
            // With IntegralHeight off, the drop-down height is not resized to fit whole rows.
            IntegralHeight = false;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (MainForm == null)
            {
                return;
            }

            using Bitmap bitmap = new Bitmap(DropDownWidth, ItemHeight);
            using Graphics graphics = Graphics.FromImage(bitmap);

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // Angle 0 makes the gradient run left to right, from the main form's accent color
                // to white.
                LinearGradientBrush background = new LinearGradientBrush(new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height), MainForm.ColorVariable, Color.White, 0.000F);
                graphics.FillRectangle(background, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }
            else
            {
                graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }

            // Guards the Settings lookup against an index with no item, such as -1.
            if (e.Index <= -1 || e.Index >= Items.Count)
            {
                return;
            }

            TLSXMLColorStyle colorStyle = Settings[e.Index];

            using XGraphics xGraphics = XGraphics.FromGraphics(graphics, new XSize(10, 3));

            if (PreviewLabel != null)
            {
                PreviewLabel.ColorStyle = colorStyle;
                // The label is offset to (8, 18), which places it below the name written at the
                // top left.
                MainForm.LabelDocument.DrawOneLabel(PreviewLabel, xGraphics, 8, 18, false, -1);
            }

            graphics.DrawString(colorStyle.GetName(MainForm.GetLocalizationIsoCode()), Font, Brushes.Black, new Point(0, 0), StringFormat.GenericDefault);

            e.Graphics.DrawImage(bitmap, e.Bounds.Left, e.Bounds.Top);
            base.OnDrawItem(e);
        }
    }
}
