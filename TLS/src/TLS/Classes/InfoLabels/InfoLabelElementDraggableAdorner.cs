/*
 * Draws a semi-transparent copy of a UI element as an adorner, with a fixed width trimmed off its
 * right edge. CenterOffset holds the negated half of the drawn size for positioning the copy
 * around a point.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using TLS.Properties;

namespace TLS.Classes.InfoLabels
{
	public class InfoLabelElementDraggableAdorner : Adorner
	{
		private readonly Rect _renderRect;
		private readonly VisualBrush _visualBrush;
		public Point CenterOffset;

		public InfoLabelElementDraggableAdorner([NotNull] UIElement adornedElement)
			: base(adornedElement)
		{
			// The trim is taken from the right edge. Math.Max keeps the width at zero or above, so
			// an element 200 wide gives a rectangle 156 wide and CenterOffset (-78, -height/2).
			var trimLength = 44;

			// With Stretch None and left alignment the element is drawn at its natural size from
			// the left, so the trimmed part is the right side.
			_visualBrush = new VisualBrush(AdornedElement)
			{
				Opacity = .8,
				Stretch = Stretch.None,
				AlignmentX = AlignmentX.Left
			};

			_renderRect = new Rect(0, 0, Math.Max(0, adornedElement.RenderSize.Width - trimLength), adornedElement.RenderSize.Height);

			// The adorner is not hit-testable, so it does not take mouse input from the elements
			// beneath it.
			IsHitTestVisible = false;

			CenterOffset = new Point(-_renderRect.Width / 2, -_renderRect.Height / 2);
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			drawingContext.DrawRectangle(_visualBrush, null, _renderRect);

			base.OnRender(drawingContext);
		}
	}
}
