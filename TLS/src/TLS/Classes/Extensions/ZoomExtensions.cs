using System.Linq;

namespace TLS.Classes.Extensions;

/// <summary>
/// Zoom steps of the page previews.
/// </summary>
public static class ZoomExtensions
{
    private static readonly int[] Zooms = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 120, 140, 160, 180, 200, 250, 300, 350, 400, 450, 500, 600, 700, 800 };

    /// <summary>
    /// Steps one notch through a fixed zoom ladder from 10 to 800 percent. Beyond the ends the
    /// value is clamped; between notches the nearest notch in the chosen direction is used (125
    /// zooms in to 140 and out to 120).
    /// </summary>
    public static int GetNewZoom(this int currentZoom, bool larger)
    {
        if (currentZoom <= Zooms[0] && !larger)
        {
            return Zooms[0];
        }

        if (currentZoom >= Zooms[^1] && larger)
        {
            return Zooms[^1];
        }

        return larger ? Zooms.First(t => currentZoom < t) : Zooms.Last(t => currentZoom > t);
    }
}
