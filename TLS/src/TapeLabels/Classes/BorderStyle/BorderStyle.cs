using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PdfSharp.Drawing;

namespace TapeLabels.Classes.BorderStyle
{
	/// <summary>
	/// Border Style
	/// </summary>
	public class BorderStyle
	{
		private Color? _fColor;
		private double? _fWidth;
		private DashStyle? _fDashStyle;
		private Pen _fPen;
		
		/// <summary>
		/// Settings
		/// </summary>
		protected TLSXMLBorderStyle Settings;

		/// <summary>
		/// Position where it is in the tape
		/// </summary>
		protected BorderStylePosition Position;

		/// <summary>
		/// Draw a border line
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="from">Start Point</param>
		/// <param name="to">End Point</param>
		public virtual void DrawTo(Graphics g, PointF from, PointF to)
		{
			if (Width > 0)
			{
				g.DrawLine(Pen, from, to);
			}
		}

		/// <summary>
		/// Draw a border line to a XGraphics
		/// </summary>
		public virtual void DrawTo(XGraphics g, XPoint from, XPoint to)
		{
			if (Width > 0)
			{
				g.DrawLine(Pen.ToXPen(), from, to);
			}
		}

		/// <inheritdoc />
		public BorderStyle(BorderStylePosition position, TLSXMLBorderStyle settings)
		{
			Settings = settings;
			Position = position;
		}

		/// <inheritdoc />
		public BorderStyle(BorderStyle copyFrom, BorderStylePosition position, TLSXMLBorderStyle settings) : this(position, settings)
		{
			Color = copyFrom.Color;
			Width = copyFrom.Width;
			DashStyle = copyFrom.DashStyle;
		}

		/// <summary>
		/// Border color
		/// </summary>
		public Color Color
		{
			// Color falls back from the per-position key to the scheme border colour, then to
			// black. The value is cached after the first read.
			get => (_fColor = _fColor ?? Settings.ReadColor($"BorderStyle/Border/{Position}/Color", Settings.ReadColor("Scheme/Border", Color.Black,"Color"))).Value;
			set
			{
				if (!Settings.WriteColor($"BorderStyle/Border/{Position}/Color", value)) return;
				_fColor = value;
				// Clearing the cached pen makes the next Pen access rebuild it with the new
				// colour.
				_fPen = null;
			}
		}

		/// <summary>
		/// Border width
		/// </summary>
		public double Width
		{
			// Width falls back to the scheme border width, then to 1.
			get => (_fWidth = _fWidth ?? Settings.ReadDouble($"BorderStyle/Border/{Position}/Width", Settings.ReadDouble("Scheme/Border", 1d, "Width"))).Value;
			set
			{
				if (!Settings.WriteDouble($"BorderStyle/Border/{Position}/Width", value)) return;
				_fWidth = value;
				_fPen = null;
			}
		}

		/// <summary>
		/// Border dash style
		/// </summary>
		public DashStyle DashStyle
		{
			// The stored value is clamped to 0 through 4, which limits it to Solid through
			// DashDotDot and keeps out Custom, 5. For example, a stored 9 becomes 4.
			get => (_fDashStyle = _fDashStyle ?? (DashStyle) Math.Max(0,Math.Min(4, Settings.ReadInt($"BorderStyle/Border/{Position}/Style", Settings.ReadInt("Scheme/Border", 0, "Style"))))).Value;
			set
			{
				// The value is written with WriteDouble but read back with ReadInt, so the stored
				// form has to parse as an integer.
				if (!Settings.WriteDouble($"BorderStyle/Border/{Position}/Style", (int)value)) return;
				_fDashStyle = value;
				_fPen = null;
			}
		}

		/// <summary>
		/// Pen
		/// </summary>
		public Pen Pen
		{
			// The pen is built lazily from the current Color, Width and DashStyle, and is reused
			// until one of those setters clears it.
			get => _fPen ?? (_fPen = new Pen(Color, (float)Width){DashStyle = DashStyle});
		}
	}
}
