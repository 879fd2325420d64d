using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using PdfSharp.Drawing;

namespace TLS.XAML.Components;

/// <summary>
/// Scrollable preview of one page. The page is a canvas measured in page units (PageSize) and
/// scaled by ZoomPercent, so at 100 percent one page unit is one device-independent pixel; the
/// render function draws the page onto it through XGraphics.FromCanvas whenever it is set.
/// A click on the page raises CanvasMouseDown with the canvas as sender, so e.GetPosition(sender)
/// gives page coordinates; a click on the frame around the page raises PreviewFrameMouseDown with
/// the scroll viewer as e.Source.
/// </summary>
public class PagePreview : UserControl
{
    private const double FrameMargin = 10;

    private readonly Canvas _canvas;
    private readonly ScrollViewer _scrollViewer;
    private readonly ScaleTransform _scale = new(1, 1);
    private Action<XGraphics>? _renderFunction;
    private Size _pageSize;
    private int _zoomPercent = 100;

    public PagePreview()
    {
        _canvas = new Canvas
        {
            Background = Brushes.White,
            ClipToBounds = true,
            Margin = new Thickness(FrameMargin),
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            LayoutTransform = _scale,
            Effect = new DropShadowEffect { BlurRadius = 8, ShadowDepth = 2, Opacity = .4 }
        };
        _canvas.MouseDown += (_, e) => CanvasMouseDown?.Invoke(_canvas, e);

        _scrollViewer = new ScrollViewer
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            Background = SystemColors.ControlDarkBrush,
            Content = _canvas
        };
        // ScrollViewer marks left clicks handled, so the frame listens to handled events too.
        _scrollViewer.AddHandler(MouseDownEvent, new MouseButtonEventHandler(ScrollViewerOnMouseDown), true);

        Content = _scrollViewer;
    }

    /// <summary>A mouse button went down on the page; the sender is the page canvas.</summary>
    public event MouseButtonEventHandler? CanvasMouseDown;

    /// <summary>A mouse button went down on the frame around the page (not on the page or a scroll bar).</summary>
    public event MouseButtonEventHandler? PreviewFrameMouseDown;

    /// <summary>Page size in page units (points).</summary>
    public Size PageSize
    {
        get => _pageSize;
        set
        {
            _pageSize = value;
            _canvas.Width = value.Width;
            _canvas.Height = value.Height;
        }
    }

    public int ZoomPercent
    {
        get => _zoomPercent;
        set
        {
            _zoomPercent = Math.Max(1, value);
            _scale.ScaleX = _scale.ScaleY = _zoomPercent / 100.0;
        }
    }

    /// <summary>
    /// Sets the function that draws the page and draws the page with it; setting it again redraws.
    /// </summary>
    public void SetRenderFunction(Action<XGraphics> renderFunction)
    {
        _renderFunction = renderFunction;
        Render();
    }

    private void Render()
    {
        _canvas.Children.Clear();
        if (_renderFunction == null || _pageSize.Width <= 0 || _pageSize.Height <= 0)
        {
            return;
        }

        using var gfx = XGraphics.FromCanvas(_canvas, new XSize(_pageSize.Width, _pageSize.Height));
        _renderFunction(gfx);
    }

    private void ScrollViewerOnMouseDown(object sender, MouseButtonEventArgs e)
    {
        if (e.OriginalSource is not DependencyObject source || IsWithin(source, _canvas) || IsWithinScrollBar(source))
        {
            return;
        }

        var frameArgs = new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, e.ChangedButton)
        {
            RoutedEvent = MouseDownEvent,
            Source = _scrollViewer
        };
        PreviewFrameMouseDown?.Invoke(this, frameArgs);
    }

    private static bool IsWithin(DependencyObject element, DependencyObject ancestor)
    {
        for (var current = element; current != null; current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current))
        {
            if (current == ancestor)
            {
                return true;
            }
        }

        return false;
    }

    private static bool IsWithinScrollBar(DependencyObject element)
    {
        for (var current = element; current != null; current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current))
        {
            if (current is ScrollBar)
            {
                return true;
            }
        }

        return false;
    }
}
