using System.Runtime.InteropServices;
using System.Windows;

namespace TLS.Classes.Helpers;

/// <summary>
/// Reads the cursor position from Windows. Unlike Mouse.GetPosition it is also correct during a
/// drag-and-drop operation, when WPF does not update the mouse position.
/// </summary>
public static class MousePosition
{
    /// <summary>
    /// The cursor position in screen coordinates (device pixels), as PointFromScreen expects.
    /// </summary>
    public static Point GetMousePosition()
    {
        return GetCursorPos(out var point) ? new Point(point.X, point.Y) : new Point();
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct NativePoint
    {
        public int X;
        public int Y;
    }

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool GetCursorPos(out NativePoint point);
}
