using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TapeLabelStudio.UIComponents.ShadowLabel
{
    /// <summary>
    /// Label whose text is drawn over a copy in ShadowColor shifted by XOffset/YOffset. With
    /// DrawGradient the background runs from StartColor to EndColor at Angle degrees instead of
    /// BackColor.
    /// </summary>
    public class ShadowLabel : Label
    {
        public ShadowLabel(IContainer container)
        {
            container.Add(this);
        }

        public float Angle { get; set; }
        public float XOffset { get; set; } = 1f;
        public float YOffset { get; set; } = 1f;
        public bool DrawGradient { get; set; }
        public Color StartColor { get; set; } = Color.White;
        public Color EndColor { get; set; } = Color.White;
        public Color ShadowColor { get; set; } = Color.DarkGray;

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!DrawGradient || Width == 0 || Height == 0)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, StartColor, EndColor, Angle))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // ContentAlignment uses one bit per cell: 0x1/0x10/0x100 left, 0x2/0x20/0x200
            // centre; below 0x10 is the top row, below 0x100 the middle row.
            int align = (int)TextAlign;
            using (StringFormat format = new StringFormat
            {
                Alignment = (align & 0x111) != 0 ? StringAlignment.Near : (align & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far,
                LineAlignment = align < 0x10 ? StringAlignment.Near : align < 0x100 ? StringAlignment.Center : StringAlignment.Far
            })
            using (SolidBrush shadow = new SolidBrush(ShadowColor))
            using (SolidBrush fore = new SolidBrush(ForeColor))
            {
                RectangleF shadowRect = ClientRectangle;
                shadowRect.Offset(XOffset, YOffset);
                e.Graphics.DrawString(Text, Font, shadow, shadowRect, format);
                e.Graphics.DrawString(Text, Font, fore, ClientRectangle, format);
            }
        }
    }
}
