/*
 * An owner-drawn list of barcode labels, one 20 pixel row per label. Each row shows an optional
 * icon, the identifier and the media type in a one-point-smaller font. It then shows four option
 * markers and any custom text, in black when active and light gray when not. Rows are painted into
 * an off-screen bitmap and then copied onto the control. Mouse movement tracks the hovered row and
 * points the main form's shared tooltip at that label's text, so MainForm must be assigned before
 * the list is hovered or drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TapeLabels.Classes.TLS;
using TapeLabels.Forms;
using TapeLabelStudio.UIComponents.SettingsBox;

namespace TapeLabels.Classes.TLSUI
{
    public sealed class TLSBarcodeLabelListBox : SettingsListBox<TLSBarcodeLabel>
    {
        public MainForm MainForm { get; set; }
        public ImageList ImageList { get; set; }

        /// <summary>
        /// Holds -1 when no row is hovered; it is compared with the new index so the tooltip is
        /// reset only when the pointer enters a different row.
        /// </summary>
        private int _hoveredIndex = -1;

        public TLSBarcodeLabelListBox()
        {
            DoubleBuffered = true;

            DrawMode = DrawMode.OwnerDrawFixed;
            FormattingEnabled = true;
            ItemHeight = 20;
            Margin = new Padding(0);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (MainForm == null)
            {
                return;
            }

            using Bitmap image = new Bitmap(e.Bounds.Width, e.Bounds.Height);
            using Graphics g = Graphics.FromImage(image);

            Rectangle bounds = new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height);

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                using LinearGradientBrush gradientBrush = new LinearGradientBrush(bounds, MainForm.ColorVariable, Color.White, 0f);

                g.FillRectangle(gradientBrush, bounds);
            }
            else
            {
                g.FillRectangle(Brushes.White, bounds);
            }

            if (e.Index <= -1 || e.Index >= Items.Count)
            {
                return;
            }

            using Font font = new Font(Font.FontFamily, Font.Size - 1);
            // Settings is indexed in parallel with Items, so the index checked above is valid for
            // both.
            TLSBarcodeLabel label = Settings[e.Index];

            int xValue = 5;

            if (ImageList != null)
            {
                // Icons are taken as 16 pixels tall and centered: in a 20 pixel row the top is (20
                // - 16) / 2 = 2, and text then starts at 26 instead of 5.
                ImageList.Draw(g, xValue, (e.Bounds.Height - 16) / 2, label.ImageIndex);
                xValue = 26;
            }

            SizeF identifierSize = g.MeasureString(label.Identifier, Font);
            SizeF mediaTypeSize = g.MeasureString(label.MediaType, font);

            float lineTopY = (e.Bounds.Height - identifierSize.Height) / 2;
            // This lines the bottom of the smaller media type text up with the bottom of the
            // identifier; for heights 15 and 13, top = 2.5 and bottom = 2.5 + 15 - 13 = 4.5.
            float lineBottomY = lineTopY + identifierSize.Height - mediaTypeSize.Height;

            g.DrawString(label.Identifier, Font, Brushes.Black,
                new PointF(xValue, lineTopY), StringFormat.GenericDefault);

            g.DrawString(label.MediaType, font, Brushes.Black,
                new PointF(xValue + identifierSize.Width + 1, lineBottomY), StringFormat.GenericDefault);

            // Options start at the next 20 pixel column
            float x = xValue + (int)(Math.Ceiling((identifierSize.Width + mediaTypeSize.Width + 1) / 20.0)) * 20;

            // Checksum, gray when n/a
            g.DrawString("#", font, label.AdvancedOptions.HasFlag(TLSAdvancedOptions.UseChecksum) ? Brushes.Black : Brushes.LightGray, x, lineTopY, StringFormat.GenericDefault);
            x += g.MeasureString("#", font).Width + 3;

            // Stretch, gray when n/a
            g.DrawString("↔", font, label.AdvancedOptions.HasFlag(TLSAdvancedOptions.StretchBarcode) ? Brushes.Black : Brushes.LightGray, x, lineTopY, StringFormat.GenericDefault);
            x += g.MeasureString("↔", font).Width + 3;

            // Antialiasing barcode, gray when n/a
            g.DrawString("AB", Font, label.AdvancedOptions.HasFlag(TLSAdvancedOptions.AntialiasingBarcode) ? Brushes.Black : Brushes.LightGray, x, lineTopY, StringFormat.GenericDefault);
            x += g.MeasureString("AB", font).Width + 3;

            // Antialiasing label, gray when n/a
            g.DrawString("AL", Font, label.AdvancedOptions.HasFlag(TLSAdvancedOptions.AntialiasingLabel) ? Brushes.Black : Brushes.LightGray, x, lineTopY, StringFormat.GenericDefault);
            x += g.MeasureString("AL", Font).Width + 3;

            // Custom text, gray when n/a
            if (!string.IsNullOrEmpty(label.CustomText))
            {
                // Custom text is drawn whenever present, but it is grayed when the current
                // alignment has no room for it.
                g.DrawString(label.CustomText, Font, label.Alignment.SupportsCustomText ? Brushes.Black : Brushes.LightGray, x, lineTopY, StringFormat.GenericDefault);
            }

            e.Graphics.DrawImage(image, e.Bounds);

            base.OnDrawItem(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // IndexFromPoint gives -1 when the pointer is past the last item.
            int hoveredIndex = IndexFromPoint(e.Location);

            if (_hoveredIndex == hoveredIndex)
            {
                return;
            }

            _hoveredIndex = hoveredIndex;

            // base.OnMouseMove runs only after a change to a valid row; unchanged or empty
            // positions return before it.
            if (_hoveredIndex <= -1)
            {
                return;
            }

            // Key part to initiate tooltip display
            MainForm.toolTip1.Active = false;
            MainForm.toolTip1.SetToolTip(this, Settings[_hoveredIndex].ToolTipText);
            MainForm.toolTip1.Active = true;

            base.OnMouseMove(e);
        }
    }
}
