using System;
using System.Drawing;
using System.Threading.Tasks;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using TapeLabels.Classes.TLS;
using XMLSettings;

namespace TapeLabels.Classes.BorderStyle
{
	/// <inheritdoc />
	public class TLSXMLBorderStyle : TLSXMLSettings<TLSXMLBorderStyle>
	{
		/// <summary>
		/// Load new settings from file
		/// </summary>
		/// <param name="filename">Filename or path of the XML file</param>
		/// <returns>Created settings</returns>
		public new static async Task<TLSXMLBorderStyle> FromFileAsync(string filename)
		{
			var fSettings = await BaseSettings<TLSXMLBorderStyle>.FromFileAsync(filename);
			// Border objects are created after loading so that they hold a reference to the loaded
			// settings instance.
			fSettings.GetBorders();
			return fSettings;
		}

		/// <summary>
		/// Top Border
		/// </summary>
		public BorderStyle TopBorder { get;  set; }

		/// <summary>
		/// Right Border
		/// </summary>
		public BorderStyle RightBorder { get; set; }

		/// <summary>
		/// Bottom Border
		/// </summary>
		public BorderStyle BottomBorder { get; set; }
		
		/// <summary>
		/// Left Border
		/// </summary>
		public BorderStyle LeftBorder { get; set; }
		
		/// <summary>
		/// Top left Corner
		/// </summary>
		public BorderCornerStyle TopLeftCorner { get; set; }

		/// <summary>
		/// Top right Corner
		/// </summary>
		public BorderCornerStyle TopRightCorner { get; set; }
		
		/// <summary>
		/// Bottom left Corner
		/// </summary>
		public BorderCornerStyle BottomLeftCorner { get; set; }

		/// <summary>
		/// Bottom right Corner
		/// </summary>
		public BorderCornerStyle BottomRightCorner { get; set; }

		/// <inheritdoc />
		protected override void AfterClone()
		{
			base.AfterClone();
			// The clone needs its own border objects. Copied references would still read from and
			// write to the source settings. After an undo new ones drop the old cached values.
			GetBorders();
		}

		private void GetBorders()
		{
			// Every border reads its settings lazily through this instance, so it can be created
			// before any values exist.
			TopBorder = new BorderStyle(BorderStylePosition.Top, this);
			RightBorder = new BorderStyle(BorderStylePosition.Right, this);
			BottomBorder = new BorderStyle(BorderStylePosition.Bottom, this);
			LeftBorder = new BorderStyle(BorderStylePosition.Left, this);
			TopLeftCorner = new BorderCornerStyle(BorderStylePosition.TopLeftCorner, this);
			TopRightCorner = new BorderCornerStyle(BorderStylePosition.TopRightCorner, this);
			BottomRightCorner = new BorderCornerStyle(BorderStylePosition.BottomRightCorner, this);
			BottomLeftCorner = new BorderCornerStyle(BorderStylePosition.BottomLeftCorner, this);
		}


		/// <summary>
		/// Draw the border to a Graphics
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="rect">Margins rect (real position to print)</param>
		public void DrawTo(Graphics g, RectangleF rect)
		{
			var fTopStart = new PointF(rect.Left, rect.Top);
			var fRightStart = new PointF(rect.Right, rect.Top);
			var fBottomStart = new PointF(rect.Right, rect.Bottom);
			var fLeftStart = new PointF(rect.Left, rect.Bottom);
			var fTopTo = new PointF(rect.Right, rect.Top);
			var fRightTo = new PointF(rect.Right, rect.Bottom);
			var fBottomTo = new PointF(rect.Left, rect.Bottom);
			var fLeftTo = new PointF(rect.Left, rect.Top);

			//Corners
			if (TopLeftCorner != null && TopLeftCorner.Size > 0)
			{
				fTopStart.X += TopLeftCorner.Size / 2f;
				fLeftTo.Y += TopLeftCorner.Size / 2f;
			}

			if (TopRightCorner != null && TopRightCorner.Size > 0)
			{
				fTopTo.X -= TopRightCorner.Size / 2f;
				fRightStart.Y += TopRightCorner.Size / 2f;
			}

			if (BottomRightCorner != null && BottomRightCorner.Size > 0)
			{
				fRightTo.Y -= BottomRightCorner.Size / 2f;
				fBottomStart.X -= BottomRightCorner.Size / 2f;
			}

			if (BottomLeftCorner != null && BottomLeftCorner.Size > 0)
			{
				fBottomTo.X += BottomLeftCorner.Size / 2f;
				fLeftStart.Y -= BottomLeftCorner.Size / 2f;
			}

			TopBorder?.DrawTo(g, fTopStart, fTopTo);
			RightBorder?.DrawTo(g, fRightStart, fRightTo);
			BottomBorder?.DrawTo(g, fBottomStart, fBottomTo);
			LeftBorder?.DrawTo(g, fLeftStart, fLeftTo);
			// Corners are drawn after the sides so that they paint over the ends of the lines.
			// Each corner is still passed the full rect, not the shortened line ends.
			TopLeftCorner?.DrawTo(g, rect);
			TopRightCorner?.DrawTo(g, rect);
			BottomRightCorner?.DrawTo(g, rect);
			BottomLeftCorner?.DrawTo(g, rect);
		}

		/// <summary>
		/// Draw the border to a XGraphics
		/// </summary>
		/// <param name="g">XGraphics</param>
		/// <param name="rect">Margins rect (real position to print)</param>
		public void DrawTo(XGraphics g, XRect rect)
		{
			var fTopStart = new XPoint(rect.Left, rect.Top);
			var fRightStart = new XPoint(rect.Right, rect.Top);
			var fBottomStart = new XPoint(rect.Right, rect.Bottom);
			var fLeftStart = new XPoint(rect.Left, rect.Bottom);
			var fTopTo = new XPoint(rect.Right, rect.Top);
			var fRightTo = new XPoint(rect.Right, rect.Bottom);
			var fBottomTo = new XPoint(rect.Left, rect.Bottom);
			var fLeftTo = new XPoint(rect.Left, rect.Top);

			//Corners
			if (TopLeftCorner != null && TopLeftCorner.Size > 0)
			{
				fTopStart.X += TopLeftCorner.Size / 2f;
				fLeftTo.Y += TopLeftCorner.Size / 2f;
			}

			if (TopRightCorner != null && TopRightCorner.Size > 0)
			{
				fTopTo.X -= TopRightCorner.Size / 2f;
				fRightStart.Y += TopRightCorner.Size / 2f;
			}

			if (BottomRightCorner != null && BottomRightCorner.Size > 0)
			{
				fRightTo.Y -= BottomRightCorner.Size / 2f;
				fBottomStart.X -= BottomRightCorner.Size / 2f;
			}

			if (BottomLeftCorner != null && BottomLeftCorner.Size > 0)
			{
				fBottomTo.X += BottomLeftCorner.Size / 2f;
				fLeftStart.Y -= BottomLeftCorner.Size / 2f;
			}

			TopBorder?.DrawTo(g, fTopStart, fTopTo);
			RightBorder?.DrawTo(g, fRightStart, fRightTo);
			BottomBorder?.DrawTo(g, fBottomStart, fBottomTo);
			LeftBorder?.DrawTo(g, fLeftStart, fLeftTo);
			TopLeftCorner?.DrawTo(g, rect);
			TopRightCorner?.DrawTo(g, rect);
			BottomRightCorner?.DrawTo(g, rect);
			BottomLeftCorner?.DrawTo(g, rect);
		}
	}
}
