using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace TLS.Classes.Helpers;

/// <summary>
/// Drag preview that paints a semi-transparent copy of the whole dragged element and ignores hit
/// testing, so drop targets under the cursor still receive events. Callers place it with Arrange.
/// </summary>
public class DefaultDraggableAdorner : Adorner
{
    private readonly Rect _renderRect;
    private readonly VisualBrush _visualBrush;

    public DefaultDraggableAdorner(UIElement adornedElement)
        : base(adornedElement)
    {
        _visualBrush = new VisualBrush(AdornedElement)
        {
            Opacity = .8,
            Stretch = Stretch.None,
            AlignmentX = AlignmentX.Left,
            AlignmentY = AlignmentY.Top
        };

        _renderRect = new Rect(adornedElement.RenderSize);

        IsHitTestVisible = false;
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
        drawingContext.DrawRectangle(_visualBrush, null, _renderRect);

        base.OnRender(drawingContext);
    }
}
