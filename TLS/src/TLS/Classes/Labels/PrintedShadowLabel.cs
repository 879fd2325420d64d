namespace TLS.Classes.Labels
{
    /// <summary>
    /// Ghost label: a placeholder the preview draws at a free place of a page (before the start
    /// position or after the last label). It is never printed or exported.
    /// </summary>
    public class PrintedShadowLabel : PrintedBaseLabel
    {
    }
}
