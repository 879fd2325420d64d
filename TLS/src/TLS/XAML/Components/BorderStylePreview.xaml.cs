/*
 * Draws a preview of a BorderStyle onto a WPF canvas through a PdfSharp XGraphics context. A
 * change to BorderStyle, DrawPadding, CanvasWidth, CanvasHeight, CanvasForeground or ZoomPercent
 * calls Render. Render checks its inputs, sizes the grid and passes a drawing callback to
 * SetRenderFunction. SetRenderFunction clears the canvas on the dispatcher thread, wraps the
 * canvas in an XGraphics, runs the callback and disposes the graphics to flush it. A change to
 * Zoom does not redraw; it only raises ZoomChanged, and mouse presses on the canvas are passed on
 * through PreviewCanvasMouseDown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using PdfSharp.Drawing;
using PdfSharp.Windows;
using TLS.Classes;
using TLS.Classes.BorderStyles;
using TLS.Classes.Extensions;

#pragma warning disable 8632

namespace TLS.XAML.Components;

/// <summary>
///     Interaction logic for BorderStylePreview.xaml
/// </summary>
public partial class BorderStylePreview : UserControl
{
    #region Dependency Properties

    /// <summary>
    /// The coerce callback returns the value unchanged but also calls Render, so one assignment can
    /// render more than once: once when coerced and once when changed.
    /// </summary>
    public static readonly DependencyProperty BorderStyleProperty = DependencyProperty.Register(
        "BorderStyle",
        typeof(BorderStyle),
        typeof(BorderStylePreview),
        new PropertyMetadata(null,
            (o, _) => { ((BorderStylePreview)o).Render(); },
            (o, value) =>
            {
                ((BorderStylePreview)o).Render();

                return value;
            }));

    public BorderStyle BorderStyle
    {
        get => (BorderStyle)GetValue(BorderStyleProperty);
        set => SetValue(BorderStyleProperty, value);
    }

    /// <summary>
    /// Changing Zoom never redraws the preview; it only raises ZoomChanged so listeners can react.
    /// </summary>
    public static readonly DependencyProperty ZoomProperty = DependencyProperty.Register(
        "Zoom",
        typeof(Zoom),
        typeof(BorderStylePreview),
        new PropertyMetadata(Zoom.FullPage,
            (o, _) =>
            {
                var preview = (BorderStylePreview)o;
                preview.ZoomChanged?.Invoke(preview, EventArgs.Empty);
            }));

    public Zoom Zoom
    {
        get => (Zoom)GetValue(ZoomProperty);
        set => SetValue(ZoomProperty, value);
    }

    /// <summary>
    /// A change calls Render through ZoomPercentChanged, although Render does not read this value.
    /// </summary>
    public static readonly DependencyProperty ZoomPercentProperty =
        DependencyProperty.Register(
            "ZoomPercent",
            typeof(int),
            typeof(BorderStylePreview),
            new PropertyMetadata(-3, ZoomPercentChanged));

    public int ZoomPercent
    {
        get => (int)GetValue(ZoomPercentProperty);
        set => SetValue(ZoomPercentProperty, value);
    }

    /// <summary>
    /// Inset applied on every side, so the drawing rectangle is twice this smaller in each
    /// dimension.
    /// </summary>
    public static readonly DependencyProperty DrawPaddingProperty =
        DependencyProperty.Register(
            "DrawPadding",
            typeof(int),
            typeof(BorderStylePreview),
            new PropertyMetadata(0,
                (o, _) => { ((BorderStylePreview)o).Render(); }));

    public int DrawPadding
    {
        get => (int)GetValue(DrawPaddingProperty);
        set => SetValue(DrawPaddingProperty, value);
    }

    /// <summary>
    /// Render draws nothing until both CanvasWidth and CanvasHeight are above zero.
    /// </summary>
    public static readonly DependencyProperty CanvasWidthProperty = DependencyProperty.Register(
        "CanvasWidth",
        typeof(int),
        typeof(BorderStylePreview),
        new PropertyMetadata(0,
            (o, _) => { ((BorderStylePreview)o).Render(); }));

    public int CanvasWidth
    {
        get => (int)GetValue(CanvasWidthProperty);
        set => SetValue(CanvasWidthProperty, value);
    }

    public static readonly DependencyProperty CanvasHeightProperty = DependencyProperty.Register(
        "CanvasHeight",
        typeof(int),
        typeof(BorderStylePreview),
        new PropertyMetadata(0,
            (o, _) => { ((BorderStylePreview)o).Render(); }));

    public int CanvasHeight
    {
        get => (int)GetValue(CanvasHeightProperty);
        set => SetValue(CanvasHeightProperty, value);
    }

    /// <summary>
    /// Only a SolidColorBrush is used; null or any other brush type makes Render return without
    /// drawing.
    /// </summary>
    public static readonly DependencyProperty CanvasForegroundProperty =
        DependencyProperty.Register(
            "CanvasForeground",
            typeof(Brush),
            typeof(BorderStylePreview),
            new PropertyMetadata(null,
                (o, _) => { ((BorderStylePreview)o).Render(); }));

    public Brush CanvasForeground
    {
        get => (Brush)GetValue(CanvasForegroundProperty);
        set => SetValue(CanvasForegroundProperty, value);
    }

    #endregion

    #region Constructors

    public BorderStylePreview()
    {
        InitializeComponent();

        // Binding the inner root to this control lets the XAML reach these properties while the
        // control's own DataContext is still inherited from its parent.
        LayoutRoot.DataContext = this;

        // Both values differ from their registered defaults, so ZoomChanged fires and Render runs;
        // Render returns at once because BorderStyle is still null.
        Zoom = Zoom.Percent100;
        ZoomPercent = 100;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Render returns early when BorderStyle is null, a canvas size is not positive, or the
    /// foreground is not a solid brush. Example: width 200, height 100 and padding 10 give
    /// XRect(10, 10, 180, 80). With padding 60 the height would be 100 − 120 &lt; 0, so the canvas
    /// is cleared and sized but the border is not drawn.
    /// </summary>
    private void Render()
    {
        if (BorderStyle == null || CanvasWidth <= 0 || CanvasHeight <= 0 ||
            CanvasForeground is not SolidColorBrush { } brush)
            return;

        CanvasGrid.Width = CanvasWidth;
        CanvasGrid.Height = CanvasHeight;

        SetRenderFunction(graphics =>
        {
            // The brush colour, converted with ToSDColor, is given to the style as its fallback
            // border colour before each draw.
            BorderStyle.SetFallbackBorderColor(brush.Color.ToSDColor());

            if (CanvasWidth - 2 * DrawPadding > 0 && CanvasHeight - 2 * DrawPadding > 0)
                BorderStyle.DrawTo(graphics,
                    new XRect(DrawPadding, DrawPadding, CanvasWidth - 2 * DrawPadding, CanvasHeight - 2 * DrawPadding));
        }, CanvasGrid.Width, CanvasGrid.Height);
    }

    /// <summary>
    ///     Sets the rendering callback. Callback is synchronized with UI thread.
    ///     Warning: The graphics context is designed for drawing on WPF-Canvas. If creating a drawing group
    ///     for a DrawingVisual, Image, or other target, pass the required dimensions explicetly when creating an
    ///     XGraphics object.
    /// </summary>
    public void SetRenderFunction(Action<XGraphics> renderFunction, double width, double height)
    {
        // Invoke runs the work synchronously on the UI thread, so a caller on another thread waits
        // until drawing has finished.
        Dispatcher?.Invoke(() =>
        {
            // Clearing first keeps shapes from earlier renders from piling up on the canvas.
            if (PreviewCanvas.Children.Count > 0) PreviewCanvas.Children.Clear();

            // Specify width and height, since canvas size is NaN (Important, since this would throw an exception otherwise)
            var graphics = XGraphics.FromCanvas(PreviewCanvas, new XSize(width, height), XGraphicsUnit.Presentation);
            renderFunction(graphics); // Invoke custom rendering code
            graphics.Dispose(); // Flush all remaining drawing commands and dispose GFX object
        });
    }

    /// <summary>
    /// Raised only from the Zoom property's change callback.
    /// </summary>
    public event EventHandler ZoomChanged;

    /// <summary>
    ///     Re-renders the preview when the ZoomPercent property changed
    /// </summary>
    private static void ZoomPercentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((BorderStylePreview)d).Render();
    }

    #endregion

    #region Events

    public event MouseButtonEventHandler PreviewCanvasMouseDown;

    /// <summary>
    /// The canvas's sender and arguments are passed on unchanged, so handlers see the canvas rather
    /// than this control as the sender.
    /// </summary>
    private void Canvas_OnMouseDown(object sender, MouseButtonEventArgs e)
    {
        PreviewCanvasMouseDown?.Invoke(sender, e);
    }

    #endregion
}
