/*
 * Draws a progress ring as a shape: an arc that starts at the top and runs clockwise over Value
 * percent of a full turn. Value is coerced into 0 to 99.999 and marked AffectsRender, so each
 * change rebuilds DefiningGeometry from RenderSize minus StrokeThickness. The static constructor
 * sets defaults of a transparent fill and a stroke thickness of 10.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TLS.XAML.Components;

public class CircularProgress : Shape
{
    #region Dependency Properties

    private static readonly FrameworkPropertyMetadata ValueMetadata =
        new(0.0, FrameworkPropertyMetadataOptions.AffectsRender, null, CoerceValue);

    public static readonly DependencyProperty ValueProperty
        = DependencyProperty.Register("Value", typeof(double), typeof(CircularProgress), ValueMetadata);

    #endregion

    #region Properties

    public double Value
    {
        get => (double)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    protected override Geometry DefiningGeometry
    {
        get
        {
            var startAngle = 90.0;
            // Angles are in degrees, counter-clockwise from the positive x axis. Value 25 gives 90
            // − 90 = 0 (the right side), and Value 50 gives −90 (the bottom).
            var fillAngle = 90.0 - Value / 100.0 * 360.0;
            // Removing the stroke thickness keeps the stroke, which is centred on the path, inside
            // the render area. Math.Max stops the radii from going negative.
            var width = Math.Max(0, RenderSize.Width - StrokeThickness);
            var height = Math.Max(0, RenderSize.Height - StrokeThickness);
            var xStart = width / 2 * Math.Cos(startAngle * Math.PI / 180);
            var yStart = height / 2 * Math.Sin(startAngle * Math.PI / 180);
            var xFill = width / 2 * Math.Cos(fillAngle * Math.PI / 180);
            var yFill = height / 2 * Math.Sin(fillAngle * Math.PI / 180);

            var streamGeometry = new StreamGeometry();
            using var geometryContext = streamGeometry.Open();
            // The y offsets are subtracted because screen y grows downward, while the sine-based
            // offsets assume y grows upward.
            geometryContext.BeginFigure(new Point(RenderSize.Width / 2 + xStart, RenderSize.Height / 2 - yStart), true,
                false);
            // The large-arc flag is set once the sweep passes 180 degrees. Value 75 gives
            // fillAngle −180, a sweep of 270, so the large arc is used.
            geometryContext.ArcTo(new Point(RenderSize.Width / 2 + xFill, RenderSize.Height / 2 - yFill),
                new Size(width / 2, height / 2), 0, startAngle - fillAngle > 180, SweepDirection.Clockwise, true,
                false);

            return streamGeometry;
        }
    }

    #endregion

    #region Constructors

    static CircularProgress()
    {
        FillProperty.OverrideMetadata(typeof(CircularProgress), new FrameworkPropertyMetadata(Brushes.Transparent));
        StrokeThicknessProperty.OverrideMetadata(typeof(CircularProgress), new FrameworkPropertyMetadata(10.0));
    }

    #endregion

    #region Methods

    private static object CoerceValue(DependencyObject depObj, object baseVal)
    {
        // The cap stops short of 100 so the end point never lands on the start point, which would
        // leave the arc without a defined sweep.
        return Math.Max(Math.Min((double)baseVal, 99.999), 0.0);
    }

    #endregion
}
