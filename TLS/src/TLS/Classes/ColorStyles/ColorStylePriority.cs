namespace TLS.Classes.ColorStyles
{
    /// <summary>
    /// Relative priority weights used when choosing between multiple color styles that
    /// could apply to an element, matched either by content or by position.
    /// </summary>
    public class ColorStylePriority
    {
        /// <summary>
        /// Gets or sets the priority assigned to a color style matched by
        /// content. Defaults to <c>1</c>.
        /// </summary>
        public int ByContent { get; set; } = 1;

        /// <summary>
        /// Gets or sets the priority assigned to a color style matched by
        /// position within the label. Defaults to <c>2</c>.
        /// </summary>
        public int ByPosition { get; set; } = 2;
    }
}
