using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TLS.Components.ColorPicker;

/// <summary>
/// Saturation/value square with a vertical hue slider beside it. Hue is in degrees (0..360),
/// Saturation and Value are 0..1; dragging in the square or moving the slider changes them and
/// raises ColorChanged.
/// </summary>
public class SquarePicker : UserControl
{
    public static readonly DependencyProperty HueProperty = DependencyProperty.Register(
        nameof(Hue), typeof(double), typeof(SquarePicker), new PropertyMetadata(0d, OnComponentChanged));

    public static readonly DependencyProperty SaturationProperty = DependencyProperty.Register(
        nameof(Saturation), typeof(double), typeof(SquarePicker), new PropertyMetadata(0d, OnComponentChanged));

    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
        nameof(Value), typeof(double), typeof(SquarePicker), new PropertyMetadata(1d, OnComponentChanged));

    private const double MarkerSize = 10;

    private readonly Grid _square;
    private readonly Border _hueLayer;
    private readonly Ellipse _marker;

    public SquarePicker()
    {
        _hueLayer = new Border { Background = Brushes.Red };
        var whiteLayer = new Rectangle
        {
            Fill = new LinearGradientBrush(Colors.White, Color.FromArgb(0, 255, 255, 255), new Point(0, 0), new Point(1, 0))
        };
        var blackLayer = new Rectangle
        {
            Fill = new LinearGradientBrush(Color.FromArgb(0, 0, 0, 0), Colors.Black, new Point(0, 0), new Point(0, 1))
        };
        _marker = new Ellipse
        {
            Width = MarkerSize,
            Height = MarkerSize,
            Stroke = Brushes.White,
            StrokeThickness = 2,
            IsHitTestVisible = false
        };
        var markerCanvas = new Canvas { IsHitTestVisible = false, ClipToBounds = false };
        markerCanvas.Children.Add(_marker);

        _square = new Grid { MinWidth = 150, MinHeight = 150, Cursor = Cursors.Cross, Background = Brushes.Transparent };
        _square.Children.Add(_hueLayer);
        _square.Children.Add(whiteLayer);
        _square.Children.Add(blackLayer);
        _square.Children.Add(markerCanvas);
        _square.MouseLeftButtonDown += (_, e) =>
        {
            _square.CaptureMouse();
            PickAt(e.GetPosition(_square));
        };
        _square.MouseMove += (_, e) =>
        {
            if (_square.IsMouseCaptured)
            {
                PickAt(e.GetPosition(_square));
            }
        };
        _square.MouseLeftButtonUp += (_, _) => _square.ReleaseMouseCapture();
        _square.SizeChanged += (_, _) => UpdateVisuals();

        HueSlider = new Slider
        {
            Orientation = Orientation.Vertical,
            Minimum = 0,
            Maximum = 360,
            IsDirectionReversed = true,
            Margin = new Thickness(8, 0, 0, 0),
            Background = HueSpectrum()
        };
        HueSlider.ValueChanged += (_, e) => Hue = e.NewValue;

        var layout = new Grid();
        layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        layout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        Grid.SetColumn(HueSlider, 1);
        layout.Children.Add(_square);
        layout.Children.Add(HueSlider);
        Content = layout;
    }

    /// <summary>Raised when Hue, Saturation or Value changed.</summary>
    public event EventHandler? ColorChanged;

    public Slider HueSlider { get; }

    public double Hue
    {
        get => (double)GetValue(HueProperty);
        set => SetValue(HueProperty, value);
    }

    public double Saturation
    {
        get => (double)GetValue(SaturationProperty);
        set => SetValue(SaturationProperty, value);
    }

    public double Value
    {
        get => (double)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    private static void OnComponentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var picker = (SquarePicker)d;
        picker.HueSlider.Value = picker.Hue;
        picker.UpdateVisuals();
        picker.ColorChanged?.Invoke(picker, EventArgs.Empty);
    }

    private void PickAt(Point position)
    {
        if (_square.ActualWidth <= 0 || _square.ActualHeight <= 0)
        {
            return;
        }

        Saturation = Math.Clamp(position.X / _square.ActualWidth, 0, 1);
        Value = Math.Clamp(1 - position.Y / _square.ActualHeight, 0, 1);
    }

    private void UpdateVisuals()
    {
        _hueLayer.Background = new SolidColorBrush(StandardColorPicker.FromHsv(Hue, 1, 1, 255));
        Canvas.SetLeft(_marker, Saturation * _square.ActualWidth - MarkerSize / 2);
        Canvas.SetTop(_marker, (1 - Value) * _square.ActualHeight - MarkerSize / 2);
    }

    private static Brush HueSpectrum()
    {
        var brush = new LinearGradientBrush { StartPoint = new Point(0, 1), EndPoint = new Point(0, 0) };
        for (var hue = 0; hue <= 360; hue += 60)
        {
            brush.GradientStops.Add(new GradientStop(StandardColorPicker.FromHsv(hue, 1, 1, 255), hue / 360.0));
        }

        return brush;
    }
}
