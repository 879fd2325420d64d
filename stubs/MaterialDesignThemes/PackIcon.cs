// Stand-in for MaterialDesignThemes.Wpf.PackIcon. The library's icon drawings are not part of this stand-in: the icon is
// drawn as an outlined circle with the first letter of its Kind, in the foreground colour (nothing for Kind None).
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf;

public class PackIcon : Control
{
    public static readonly DependencyProperty KindProperty = DependencyProperty.Register(
        nameof(Kind), typeof(PackIconKind), typeof(PackIcon),
        new FrameworkPropertyMetadata(PackIconKind.None, FrameworkPropertyMetadataOptions.AffectsRender));

    static PackIcon()
    {
        WidthProperty.OverrideMetadata(typeof(PackIcon), new FrameworkPropertyMetadata(16d));
        HeightProperty.OverrideMetadata(typeof(PackIcon), new FrameworkPropertyMetadata(16d));
    }

    public PackIconKind Kind
    {
        get => (PackIconKind)GetValue(KindProperty);
        set => SetValue(KindProperty, value);
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
        // Transparent fill keeps the whole icon area hit-testable for mouse handlers.
        var size = Math.Min(ActualWidth, ActualHeight);
        var center = new Point(ActualWidth / 2, ActualHeight / 2);
        drawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(0, 0, ActualWidth, ActualHeight));
        if (Kind == PackIconKind.None || size <= 0)
        {
            return;
        }

        var brush = Foreground ?? Brushes.Black;
        drawingContext.DrawEllipse(null, new Pen(brush, Math.Max(1, size / 12)), center, size / 2 - size / 24, size / 2 - size / 24);
        var text = new FormattedText(Kind.ToString()[..1], CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
            new Typeface("Segoe UI"), size * 0.6, brush, VisualTreeHelper.GetDpi(this).PixelsPerDip);
        drawingContext.DrawText(text, new Point(center.X - text.Width / 2, center.Y - text.Height / 2));
    }
}
