/*
 * An owner-drawn dropdown of label layout choices that shows, under each entry's name, a preview
 * of a label drawn with that layout. Each item is first painted into an off-screen bitmap: the
 * background (a gradient from the main form's color when selected, white otherwise), then the
 * preview through a PDFsharp wrapper, then the entry name. The finished bitmap is then copied onto
 * the control. MainForm must be set before anything is drawn. PreviewLabel is optional, and its
 * Alignment is overwritten on every item paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TapeLabels.Classes.TLS;
using TapeLabels.Forms;
using TapeLabelStudio.UIComponents.SettingsBox;

namespace TapeLabels.Classes.Alignment
{
    public sealed class TLSAlignmentComboBox : SettingsComboBox<TLSAlignmentType>
    {
        public TLSBarcodeLabel PreviewLabel { get; set; }

        public MainForm MainForm { get; set; }

        public TLSAlignmentComboBox()
        {
            DoubleBuffered = true;

            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            FormattingEnabled = true;
            ItemHeight = 70;
            Margin = new Padding(0);
            Size = new Size(250, 76);
            MaxDropDownItems = 5;

            // With this false, the dropdown height is not snapped to a whole number of 70 pixel
            // items.
            IntegralHeight = false;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Colors and preview rendering both come from MainForm, so nothing is painted until it
            // is assigned.
            if (MainForm == null)
            {
                return;
            }

            using Bitmap image = new Bitmap(DropDownWidth, ItemHeight);
            using Graphics graphic = Graphics.FromImage(image);

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                LinearGradientBrush gradientBrush = new LinearGradientBrush(new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height), MainForm.ColorVariable, Color.White, 0f);

                graphic.FillRectangle(gradientBrush, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }
            else
            {
                graphic.FillRectangle(Brushes.White, new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height));
            }

            // The background is already in the bitmap, but returning here skips the copy to
            // e.Graphics, so an out-of-range index such as -1 shows nothing.
            if (e.Index <= -1 || e.Index >= Items.Count)
            {
                return;
            }

            // Set up PDFsharp object with the screen parameter to make displays equally sized as prints will be.
            using PdfSharp.Drawing.XGraphics xGraphics = PdfSharp.Drawing.XGraphics.FromGraphics(graphic, new PdfSharp.Drawing.XSize(10, 3));

            // Demo-alignment
            if (PreviewLabel != null)
            {
                // The item index is used directly as the enumeration value, so index 2 yields
                // BarcodeVerticalTextOnTheLeft; the Items order must match the values 0 to 8.
                PreviewLabel.Alignment = Enumeration.FromValue<TLSAlignmentType>(e.Index);

                // The preview sits at (8, 18), below the item name drawn at the origin; the
                // fallback text goes in the same spot.
                if (!MainForm.LabelDocument.DrawPreviewLabel(PreviewLabel, xGraphics, 8, 18))
                {
                    graphic.DrawString("No preview available", Font, Brushes.DarkGray, 8, 18);
                }
            }

            graphic.DrawString(Items[e.Index].ToString(), Font, Brushes.Black,
                                new PointF(0, 0), StringFormat.GenericDefault);
            e.Graphics.DrawImage(image, e.Bounds.Left, e.Bounds.Top);

            base.OnDrawItem(e);
        }
    }
}
