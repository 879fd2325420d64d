using System.Drawing;
using System.Windows.Forms;

namespace TapeLabelStudio.UIComponents
{
    /// <summary>
    /// Section heading: the text, then a line in LineColor and LineWidth from the end of the text
    /// to the right edge, at half height (the dialogs give it one text line of height, which
    /// leaves no room below the text).
    /// </summary>
    public class HeadlineLabel : Label
    {
        public Color LineColor { get; set; } = Color.Silver;
        public float LineWidth { get; set; } = 1f;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = TextRenderer.MeasureText(e.Graphics, Text, Font).Width;
            using (Pen pen = new Pen(LineColor, LineWidth))
            {
                e.Graphics.DrawLine(pen, x, Height / 2f, Width, Height / 2f);
            }
        }
    }
}
