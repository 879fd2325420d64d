/*
 * Draws one corner of a label border, either as a quarter arc or as crop marks, onto a GDI+
 * Graphics or a PDFsharp XGraphics with the same geometry. The corner's size and type are read
 * lazily from the shared TLSXMLBorderStyle settings, under a key built from the corner's position,
 * and written back through the setters. The pen comes from the BorderStyle base. Each public
 * DrawTo runs a guard, then picks a private drawing method by BorderCornerStyleType, and that
 * method switches on Position so one call draws one corner.
 */
using System.Drawing;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace TapeLabels.Classes.BorderStyle
{
	/// <summary>
	/// Border Corner Style
	/// </summary>
	public class BorderCornerStyle : BorderStyle
	{
		/// <summary>
		/// Null until Size is first read; after that the cached value is used instead of querying
		/// settings again.
		/// </summary>
		private float? _fSize;
		/// <summary>
		/// Cached corner type, filled on first read or after a successful write.
		/// </summary>
		private BorderCornerStyleType? _fBorderCornerStyleType;

		/// <summary>
		/// Border corner size
		/// </summary>
		public float Size
		{
			// The per-position key is tried first, then the scheme-wide border Radius, then 1. The
			// value stays cached, so this instance keeps it until a successful set or until a new
			// instance is built.
			get => (_fSize = _fSize ?? Settings.ReadFloat($"BorderStyle/Border/{Position}/Size", Settings.ReadFloat("Scheme/Border", 1f, "Radius"))).Value;
			set
			{
				// The cache changes only when the settings write succeeds, so a failed write
				// leaves Size at its previous value.
				if(!Settings.WriteFloat($"BorderStyle/Border/{Position}/Size", value)) return;
				_fSize = value;
			}
		}

		/// <summary>
		/// Border corner Styletype
		/// </summary>
		public BorderCornerStyleType BorderCornerStyleType
		{
			// A missing key gives 0, which is DrawnEdge. The stored integer is cast as it is, so
			// an unlisted number is handled by the default branch of DrawTo.
			get => (_fBorderCornerStyleType = _fBorderCornerStyleType ?? (BorderCornerStyleType)Settings.ReadInt($"BorderStyle/Border/{Position}/CornerStyle", 0)).Value;
			set
			{
				// Stored as the enum's integer under the CornerStyle key; the cache follows only a
				// successful write.
				if (!Settings.WriteInt($"BorderStyle/Border/{Position}/CornerStyle", (int)value)) return;
				_fBorderCornerStyleType = value;
			}
		}

		/// <inheritdoc />
		public BorderCornerStyle(BorderStylePosition position, TLSXMLBorderStyle settings) : base(position, settings)
		{
		}

		/// <inheritdoc />
		public BorderCornerStyle(BorderCornerStyle copyFrom, BorderStylePosition position, TLSXMLBorderStyle settings) : base(copyFrom, position, settings)
		{
			// Assigning through the setters writes the copied values into the new settings object
			// under this instance's position, and not only into the cache.
			Size = copyFrom.Size;
			BorderCornerStyleType = copyFrom.BorderCornerStyleType;
		}

		/// <summary>
		/// Draws a quarter arc inside a Size by Size square set into the corner, so its radius is
		/// Size/2. GDI+ angles run clockwise from the positive x axis, so top-left sweeps from 180
		/// to 270 degrees, from the left edge up to the top edge. The arc ends Size/2 in from the
		/// corner, where TLSXMLBorderStyle.DrawTo starts and stops the straight edges: with
		/// rect.Left 5 and Size 10 the arc meets the top line at x 10.
		/// </summary>
		private void DrawSimpleEdge(Graphics g, RectangleF rect)
		{
			// Edge positions (Top, Right, Bottom, Left) match no case here or in the other
			// switches, so nothing is drawn for them.
			switch (Position)
			{
				case BorderStylePosition.TopLeftCorner:
					g.DrawArc(Pen, rect.Left, rect.Top, Size, Size, 180, 90);
					break;
				case BorderStylePosition.TopRightCorner:
					g.DrawArc(Pen, rect.Right - Size, rect.Top, Size, Size, 270, 90);
					break;
				case BorderStylePosition.BottomRightCorner:
					g.DrawArc(Pen, rect.Right - Size, rect.Bottom - Size, Size, Size, 0, 90);
					break;
				case BorderStylePosition.BottomLeftCorner:
					g.DrawArc(Pen, rect.Left, rect.Bottom - Size, Size, Size, 90, 90);
					break;
			}
		}

		/// <summary>
		/// Draw simple Edge to a XGraphics
		/// </summary>
		public void DrawSimpleEdge(XGraphics g, XRect rect)
		{
			// Same arcs as the Graphics overload, with the pen converted for PDFsharp on each
			// call.
			switch (Position)
			{
				case BorderStylePosition.TopLeftCorner:
					g.DrawArc(Pen.ToXPen(), rect.Left, rect.Top, Size, Size, 180, 90);
					break;
				case BorderStylePosition.TopRightCorner:
					g.DrawArc(Pen.ToXPen(), rect.Right - Size, rect.Top, Size, Size, 270, 90);
					break;
				case BorderStylePosition.BottomRightCorner:
					g.DrawArc(Pen.ToXPen(), rect.Right - Size, rect.Bottom - Size, Size, Size, 0, 90);
					break;
				case BorderStylePosition.BottomLeftCorner:
					g.DrawArc(Pen.ToXPen(), rect.Left, rect.Bottom - Size, Size, Size, 90, 90);
					break;
			}
		}

		/// <summary>
		/// Draws two strokes of length Size from the corner point along both edges, into the
		/// rectangle, forming an L on the border. For top-left at (5,5) with Size 10 they run to
		/// (15,5) and to (5,15).
		/// </summary>
		private void DrawCrossMarkEdgeInsideOut(Graphics g, RectangleF rect)
		{
			switch (Position)
			{
				case BorderStylePosition.TopLeftCorner:
					g.DrawLine(Pen, rect.Left, rect.Top, rect.Left + Size, rect.Top);
					g.DrawLine(Pen, rect.Left, rect.Top, rect.Left, rect.Top + Size);
					break;
				case BorderStylePosition.TopRightCorner:
					g.DrawLine(Pen, rect.Right, rect.Top, rect.Right - Size, rect.Top);
					g.DrawLine(Pen, rect.Right, rect.Top, rect.Right, rect.Top + Size);
					break;
				case BorderStylePosition.BottomRightCorner:
					g.DrawLine(Pen, rect.Right, rect.Bottom, rect.Right - Size, rect.Bottom);
					g.DrawLine(Pen, rect.Right, rect.Bottom, rect.Right, rect.Bottom - Size);
					break;
				case BorderStylePosition.BottomLeftCorner:
					g.DrawLine(Pen, rect.Left, rect.Bottom, rect.Left + Size, rect.Bottom);
					g.DrawLine(Pen, rect.Left, rect.Bottom, rect.Left, rect.Bottom - Size);
					break;
			}
		}

		/// <summary>
		/// PDFsharp counterpart of the inside-out L.
		/// </summary>
		private void DrawCrossMarkEdgeInsideOut(XGraphics g, XRect rect)
		{
			switch (Position)
			{
				case BorderStylePosition.TopLeftCorner:
					g.DrawLine(Pen.ToXPen(), rect.Left, rect.Top, rect.Left + Size, rect.Top);
					g.DrawLine(Pen.ToXPen(), rect.Left, rect.Top, rect.Left, rect.Top + Size);
					break;
				case BorderStylePosition.TopRightCorner:
					g.DrawLine(Pen.ToXPen(), rect.Right, rect.Top, rect.Right - Size, rect.Top);
					g.DrawLine(Pen.ToXPen(), rect.Right, rect.Top, rect.Right, rect.Top + Size);
					break;
				case BorderStylePosition.BottomRightCorner:
					g.DrawLine(Pen.ToXPen(), rect.Right, rect.Bottom, rect.Right - Size, rect.Bottom);
					g.DrawLine(Pen.ToXPen(), rect.Right, rect.Bottom, rect.Right, rect.Bottom - Size);
					break;
				case BorderStylePosition.BottomLeftCorner:
					g.DrawLine(Pen.ToXPen(), rect.Left, rect.Bottom, rect.Left + Size, rect.Bottom);
					g.DrawLine(Pen.ToXPen(), rect.Left, rect.Bottom, rect.Left, rect.Bottom - Size);
					break;
			}
		}

		/// <summary>
		/// Draws the L pointing away from the rectangle, extending each edge outward by Size. For
		/// top-left at (5,5) with Size 10 the strokes reach (-5,5) and (5,-5).
		/// </summary>
		private void DrawCrossMarkEdgeOutsideIn(Graphics g, RectangleF rect)
		{
			switch (Position)
			{
				case BorderStylePosition.TopLeftCorner:
					g.DrawLine(Pen, rect.Left, rect.Top, rect.Left - Size, rect.Top);
					g.DrawLine(Pen, rect.Left, rect.Top, rect.Left, rect.Top - Size);
					break;
				case BorderStylePosition.TopRightCorner:
					g.DrawLine(Pen, rect.Right, rect.Top, rect.Right + Size, rect.Top);
					g.DrawLine(Pen, rect.Right, rect.Top, rect.Right, rect.Top - Size);
					break;
				case BorderStylePosition.BottomRightCorner:
					g.DrawLine(Pen, rect.Right, rect.Bottom, rect.Right + Size, rect.Bottom);
					g.DrawLine(Pen, rect.Right, rect.Bottom, rect.Right, rect.Bottom + Size);
					break;
				case BorderStylePosition.BottomLeftCorner:
					g.DrawLine(Pen, rect.Left, rect.Bottom, rect.Left - Size, rect.Bottom);
					g.DrawLine(Pen, rect.Left, rect.Bottom, rect.Left, rect.Bottom + Size);
					break;
			}
		}

		/// <summary>
		/// PDFsharp counterpart of the outside-in L.
		/// </summary>
		private void DrawCrossMarkEdgeOutsideIn(XGraphics g, XRect rect)
		{
			switch (Position)
			{
				case BorderStylePosition.TopLeftCorner:
					g.DrawLine(Pen.ToXPen(), rect.Left, rect.Top, rect.Left - Size, rect.Top);
					g.DrawLine(Pen.ToXPen(), rect.Left, rect.Top, rect.Left, rect.Top - Size);
					break;
				case BorderStylePosition.TopRightCorner:
					g.DrawLine(Pen.ToXPen(), rect.Right, rect.Top, rect.Right + Size, rect.Top);
					g.DrawLine(Pen.ToXPen(), rect.Right, rect.Top, rect.Right, rect.Top - Size);
					break;
				case BorderStylePosition.BottomRightCorner:
					g.DrawLine(Pen.ToXPen(), rect.Right, rect.Bottom, rect.Right + Size, rect.Bottom);
					g.DrawLine(Pen.ToXPen(), rect.Right, rect.Bottom, rect.Right, rect.Bottom + Size);
					break;
				case BorderStylePosition.BottomLeftCorner:
					g.DrawLine(Pen.ToXPen(), rect.Left, rect.Bottom, rect.Left - Size, rect.Bottom);
					g.DrawLine(Pen.ToXPen(), rect.Left, rect.Bottom, rect.Left, rect.Bottom + Size);
					break;
			}
		}

		/// <summary>
		/// Subtracting Size/2 on both axes centres the Size by Size mark box on the corner point.
		/// With rect.Right 100, rect.Top 5 and Size 10, the box starts at (95,0).
		/// </summary>
		private void DrawCropMarkCross(XGraphics g, XRect rect)
		{
			switch (Position)
			{
				case BorderStylePosition.TopLeftCorner:
					DrawCropMarkAtPosition(g, rect.Left - Size / 2f, rect.Top - Size / 2f);
					break;
				case BorderStylePosition.TopRightCorner:
					DrawCropMarkAtPosition(g, rect.Right - Size / 2f, rect.Top - Size / 2f);
					break;
				case BorderStylePosition.BottomRightCorner:
					DrawCropMarkAtPosition(g, rect.Right - Size / 2f, rect.Bottom - Size / 2f);
					break;
				case BorderStylePosition.BottomLeftCorner:
					DrawCropMarkAtPosition(g, rect.Left - Size / 2f, rect.Bottom - Size / 2f);
					break;
			}
		}

		/// <summary>
		/// Same centring as the XGraphics overload.
		/// </summary>
		private void DrawCropMarkCross(Graphics g, RectangleF rect)
		{
			switch (Position)
			{
				case BorderStylePosition.TopLeftCorner:
					DrawCropMarkAtPosition(g, rect.Left - Size / 2f, rect.Top - Size / 2f);
					break;
				case BorderStylePosition.TopRightCorner:
					DrawCropMarkAtPosition(g, rect.Right - Size / 2f, rect.Top - Size / 2f);
					break;
				case BorderStylePosition.BottomRightCorner:
					DrawCropMarkAtPosition(g, rect.Right - Size / 2f, rect.Bottom - Size / 2f);
					break;
				case BorderStylePosition.BottomLeftCorner:
					DrawCropMarkAtPosition(g, rect.Left - Size / 2f, rect.Bottom - Size / 2f);
					break;
			}
		}

		/// <summary>
		/// Draw a crop mark at a position to a Graphics
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="x">Left position of the crop mark</param>
		/// <param name="y">Top position of the crop mark</param>
		private void DrawCropMarkAtPosition(Graphics g, float x, float y)
		{
			// The cross is a horizontal line and a vertical line through the box centre, each Size
			// long.
			if (BorderCornerStyleType == BorderCornerStyleType.CropMarkCross)
			{
				g.DrawLine(Pen, x, y + Size / 2, x + Size, y + Size / 2);
				g.DrawLine(Pen, x + Size / 2, y, x + Size / 2, y + Size);
			}
			else if (BorderCornerStyleType == BorderCornerStyleType.CropMarkDot)
			{
				// The dot fills the whole box in the pen's colour, so it needs no stroke width.
				// Any other corner type that reaches this method draws nothing.
				g.FillEllipse(new SolidBrush(Pen.Color), x, y, Size, Size);
			}
		}

		/// <summary>
		/// Draw a crop mark at a position to a XGraphics
		/// </summary>
		private void DrawCropMarkAtPosition(XGraphics g, double x, double y)
		{
			if (BorderCornerStyleType == BorderCornerStyleType.CropMarkCross)
			{
				g.DrawLine(Pen.ToXPen(), x, y + Size / 2, x + Size, y + Size / 2);
				g.DrawLine(Pen.ToXPen(), x + Size / 2, y, x + Size / 2, y + Size);
			}
			else if (BorderCornerStyleType == BorderCornerStyleType.CropMarkDot)
			{
				// The brush overload of DrawEllipse fills the circle, matching FillEllipse in the
				// Graphics overload.
				g.DrawEllipse(new XSolidBrush(Pen.Color.ToXColor()), x, y, Size, Size);
			}
		}

		/// <summary>
		/// Draw the border corner to a Graphics
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="rect">Margins rect (real position to print)</param>
		public void DrawTo(Graphics g, RectangleF rect)
		{
			// && binds tighter than ||, so this returns when Size is not positive, or when Width
			// is not positive for any type except CropMarkDot. A dot with Width 0 and Size 4 is
			// still drawn, because it is filled rather than stroked.
			if (Width <= 0 && BorderCornerStyleType != BorderCornerStyleType.CropMarkDot || Size <= 0) return;

			switch (BorderCornerStyleType)
			{
				case BorderCornerStyleType.DrawnEdge:
					DrawSimpleEdge(g, rect);
					break;
				case BorderCornerStyleType.CropMarkEdgesInsideOut:
					DrawCrossMarkEdgeInsideOut(g, rect);
					break;
				case BorderCornerStyleType.CropMarkEdgesOutsideIn:
					DrawCrossMarkEdgeOutsideIn(g, rect);
					break;
				// CropMarkCross, CropMarkDot and any unlisted stored number land here.
				// DrawCropMarkAtPosition then draws something only for the first two.
				default:
					DrawCropMarkCross(g, rect);
					break;
			}
		}

		/// <summary>
		/// Draw the border corner to a XGraphics
		/// </summary>
		/// <param name="g">XGraphics</param>
		/// <param name="rect">Margins rect (real position to print)</param>
		public void DrawTo(XGraphics g, XRect rect)
		{
			// Same guard and dispatch as the Graphics overload.
			if (Width <= 0 && BorderCornerStyleType != BorderCornerStyleType.CropMarkDot || Size <= 0) return;

			switch (BorderCornerStyleType)
			{
				case BorderCornerStyleType.DrawnEdge:
					DrawSimpleEdge(g, rect);
					break;
				case BorderCornerStyleType.CropMarkEdgesInsideOut:
					DrawCrossMarkEdgeInsideOut(g, rect);
					break;
				case BorderCornerStyleType.CropMarkEdgesOutsideIn:
					DrawCrossMarkEdgeOutsideIn(g, rect);
					break;
				default:
					DrawCropMarkCross(g, rect);
					break;
			}
		}
	}
}
