using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TLS.Classes.Helpers;

namespace TLS.Classes;

/// <summary>
/// Captures the screen pixels around the mouse pointer (for the colour picker's eyedropper).
/// </summary>
public static class ScreenCapture
{
    /// <summary>
    /// Width and height in pixels of the captured square; odd, so the pointer's pixel is the centre.
    /// </summary>
    private const int Size = 15;

    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool DeleteObject(IntPtr hObject);

    /// <summary>
    /// Returns the square around the mouse pointer as an image and the colour of the pixel under the pointer.
    /// </summary>
    public static ImageSource Capture(out Color centerColor)
    {
        var position = MousePosition.GetMousePosition();
        using var bitmap = new System.Drawing.Bitmap(Size, Size);
        using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            graphics.CopyFromScreen((int)position.X - Size / 2, (int)position.Y - Size / 2, 0, 0, new System.Drawing.Size(Size, Size));
        }

        var pixel = bitmap.GetPixel(Size / 2, Size / 2);
        centerColor = Color.FromArgb(pixel.A, pixel.R, pixel.G, pixel.B);

        var hBitmap = bitmap.GetHbitmap();
        try
        {
            var source = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            source.Freeze();
            return source;
        }
        finally
        {
            DeleteObject(hBitmap);
        }
    }
}
