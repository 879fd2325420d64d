using System.Drawing;

namespace TLS.Classes.Labels
{
    /// <summary>
    /// The colours one letter box is drawn with, as the label document resolves them from the
    /// colour style for each character of a label.
    /// </summary>
    public class ColorStyleContainer
    {
        public ColorStyleContainer(char content, int index, Color background, Color foreground, Color border)
        {
            Content = content;
            Index = index;
            Background = background;
            Foreground = foreground;
            Border = border;
        }

        public char Content { get; }
        public int Index { get; }
        public Color Background { get; }
        public Color Foreground { get; }
        public Color Border { get; }
    }
}
