// Stand-in for the WinForms ribbon control that no registry serves: the control, its layout, painting, clicks and menus.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms
{
	/// <summary>
	/// A header strip with the orb and the tab captions; below it the active tab's panels left to right,
	/// each with its items in columns (large buttons one per column, medium and compact ones stacked).
	/// </summary>
	public class Ribbon : Control
	{
		const int Strip = 26, Caption = 17, Row = 22, Arrow = 12;
		static readonly Color[] themes = { Color.FromArgb(33, 115, 70) };
		readonly Dictionary<object, Rectangle> bounds = new Dictionary<object, Rectangle>();
		readonly ContextMenuStrip menu = new ContextMenuStrip();
		readonly ToolTip tip = new ToolTip();
		RibbonTab activeTab;
		Rectangle orb;
		object hot, pressed;
		bool minimized;
		string orbText;
		Image orbImage;
		Font tabFont = DefaultFont;
		Padding tabsMargin;

		public Ribbon()
		{
			Tabs = new RibbonCollection<RibbonTab>(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public event EventHandler ActiveTabChanged;
		public RibbonCollection<RibbonTab> Tabs { get; }
		public OrbDropDown OrbDropDown { get; } = new OrbDropDown();
		/// <summary>
		/// The quick access toolbar is never drawn here, unlike in the real ribbon.
		/// </summary>
		public QuickAcessToolbar QuickAcessToolbar { get; } = new QuickAcessToolbar();
		/// <summary>
		/// BorderMode, CaptionBarVisible and OrbStyle are stored only; the real ribbon draws its
		/// caption bar, border and orb by them.
		/// </summary>
		public RibbonWindowMode BorderMode { get; set; }
		public bool CaptionBarVisible { get; set; }
		public RibbonOrbStyle OrbStyle { get; set; }
		public RibbonTheme ThemeColor { get; set; }
		public bool Minimized { get => minimized; set { minimized = value; Relayout(); } }
		public string OrbText { get => orbText; set { orbText = value; Relayout(); } }
		public Image OrbImage { get => orbImage; set { orbImage = value; Relayout(); } }
		public Font RibbonTabFont { get => tabFont; set { tabFont = value; Relayout(); } }
		public Padding TabsMargin { get => tabsMargin; set { tabsMargin = value; Relayout(); } }

		public RibbonTab ActiveTab
		{
			get => activeTab;
			set
			{
				if (value == activeTab)
					return;
				activeTab = value;
				ActiveTabChanged?.Invoke(this, EventArgs.Empty);
				Relayout();
			}
		}

		Color Theme => themes[(int)ThemeColor];

		/// <summary>Lays out again the ribbon that holds node (if any).</summary>
		internal static void Changed(object node)
		{
			while (node is IRibbonNode n)
				node = n.Parent;
			(node as Ribbon)?.Relayout();
		}

		void Relayout()
		{
			if (!Tabs.Contains(activeTab))
				ActiveTab = Tabs.FirstOrDefault();
			PerformLayout();
			Invalidate();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			bounds.Clear();
			orb = new Rectangle(0, 0, TextRenderer.MeasureText(OrbText ?? "", Font).Width + (OrbImage == null ? 20 : 40), Strip);
			int x = orb.Right + TabsMargin.Left, top = Strip + 3, bottom = Height - Caption;
			foreach (var tab in Tabs)
			{
				int width = TextRenderer.MeasureText(tab.Text ?? "", RibbonTabFont).Width + 16;
				bounds[tab] = new Rectangle(x, TabsMargin.Top, width, Strip - TabsMargin.Top);
				x += width;
			}
			x = 0;
			// Panels never shrink or collapse when the ribbon is narrow, unlike in the real
			// ribbon; items past the right edge are cut off.
			foreach (var panel in Minimized || activeTab == null ? Enumerable.Empty<RibbonPanel>() : activeTab.Panels)
			{
				int left = x, y = bottom, column = 0;
				x += 4;
				foreach (var item in panel.Items)
				{
					bool stacked = item is RibbonButton button && button.MaxSizeMode != RibbonElementSizeMode.Large;
					Size size = Measure(item, bottom - top);
					if (!stacked || y + size.Height > bottom)
					{
						x += column;
						column = 0;
						y = top;
					}
					bounds[item] = new Rectangle(new Point(x, y), size);
					column = Math.Max(column, size.Width);
					y = stacked ? y + size.Height : bottom;
				}
				x = Math.Max(x + column + 4, left + TextRenderer.MeasureText(panel.Text ?? "", Font).Width + 8);
				bounds[panel] = new Rectangle(left, Strip, x - left, Height - Strip);
			}
			foreach (var host in Tabs.SelectMany(t => t.Panels).SelectMany(p => p.Items).OfType<RibbonHost>().Where(h => h.HostedControl != null))
			{
				// The designer may add the control to the form after handing it to the host; take it back.
				// Mono's form then lists it while the ribbon still does too, so both let go of it first.
				if (host.HostedControl.Parent != this)
				{
					host.HostedControl.Parent?.Controls.Remove(host.HostedControl);
					Controls.Remove(host.HostedControl);
					Controls.Add(host.HostedControl);
				}
				bool shown = bounds.TryGetValue(host, out var r);
				if (shown)
					host.HostedControl.Location = r.Location;
				host.HostedControl.Visible = shown;
			}
		}

		Size Measure(RibbonItem item, int height)
		{
			if (item is RibbonHost host)
				return host.HostedControl?.Size ?? Size.Empty;
			if (!(item is RibbonButton button))
				return new Size(8, height);
			int textWidth = TextRenderer.MeasureText(button.Text ?? "", Font).Width, arrow = button.Style == RibbonButtonStyle.Normal ? 0 : Arrow;
			if (button.MaxSizeMode != RibbonElementSizeMode.Large)
				return new Size(Row + arrow + (button.MaxSizeMode == RibbonElementSizeMode.Medium ? textWidth + 6 : 0), Row);
			int width = Math.Max(textWidth + 10 + arrow, 40);
			if (button.MaximumSize.Width > 0)
				width = Math.Min(width, button.MaximumSize.Width);
			return new Size(Math.Max(width, button.MinimumSize.Width), height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			var g = e.Graphics;
			var back = Color.FromArgb(243, 243, 243);
			g.Clear(BackColor);
			using (var brush = new SolidBrush(back))
				g.FillRectangle(brush, 0, Strip, Width, Height - Strip);
			g.DrawLine(Pens.Silver, 0, Strip, Width, Strip);
			g.DrawLine(Pens.Silver, 0, Height - 1, Width, Height - 1);
			using (var brush = new SolidBrush(Theme))
				g.FillRectangle(brush, orb);
			if (OrbImage != null)
				g.DrawImage(OrbImage, orb.X + 6, (Strip - 16) / 2, 16, 16);
			TextRenderer.DrawText(g, OrbText, Font, Rectangle.FromLTRB(orb.X + (OrbImage == null ? 0 : 20), 0, orb.Right, Strip), Color.White);
			foreach (var entry in bounds)
			{
				var r = entry.Value;
				switch (entry.Key)
				{
					case RibbonTab tab:
						if (tab == activeTab)
						{
							using (var brush = new SolidBrush(back))
								g.FillRectangle(brush, r.X, r.Y, r.Width, r.Height + 1);
							g.DrawLines(Pens.Silver, new[] { new Point(r.X, r.Bottom), r.Location, new Point(r.Right, r.Y), new Point(r.Right, r.Bottom) });
						}
						TextRenderer.DrawText(g, tab.Text, RibbonTabFont, r, tab == activeTab ? Theme : tab == hot ? Color.DimGray : ForeColor);
						break;
					case RibbonPanel panel:
						g.DrawLine(Pens.Silver, r.Right - 1, r.Top + 4, r.Right - 1, r.Bottom - 4);
						TextRenderer.DrawText(g, panel.Text, Font, new Rectangle(r.X, Height - Caption, r.Width, Caption), Color.DimGray);
						break;
					case RibbonButton button:
						DrawButton(g, button, r, back);
						break;
					case RibbonSeparator _:
						g.DrawLine(Pens.Silver, r.X + r.Width / 2, r.Top, r.X + r.Width / 2, r.Bottom);
						break;
				}
			}
		}

		void DrawButton(Graphics g, RibbonButton button, Rectangle r, Color back)
		{
			if (button.Checked || button == hot && button.Enabled)
				using (var brush = new SolidBrush(Color.FromArgb(button.Checked ? 70 : 35, Theme)))
					g.FillRectangle(brush, r);
			bool large = button.MaxSizeMode == RibbonElementSizeMode.Large;
			var image = large ? button.Image ?? button.SmallImage : button.SmallImage ?? button.Image;
			var imageBounds = large ? new Rectangle(r.X + (r.Width - 32) / 2, r.Y + 2, 32, 32) : new Rectangle(r.X + 3, r.Y + 3, 16, 16);
			if (image != null && button.Enabled)
				g.DrawImage(image, imageBounds);
			else if (image != null)
				using (var copy = new Bitmap(image, imageBounds.Size))
					ControlPaint.DrawImageDisabled(g, copy, imageBounds.X, imageBounds.Y, back);
			var textBounds = large ? Rectangle.FromLTRB(r.X, r.Y + 36, r.Right, r.Bottom) : Rectangle.FromLTRB(r.X + Row, r.Y, r.Right, r.Bottom);
			if (button.Style != RibbonButtonStyle.Normal)
			{
				int ax = r.Right - Arrow + 2, ay = large ? r.Bottom - 8 : r.Y + r.Height / 2;
				g.FillPolygon(Brushes.DimGray, new[] { new Point(ax, ay - 2), new Point(ax + 7, ay - 2), new Point(ax + 3, ay + 2) });
				textBounds.Width -= Arrow;
			}
			if (button.MaxSizeMode != RibbonElementSizeMode.Compact)
				TextRenderer.DrawText(g, button.Text, Font, textBounds, button.Enabled ? ForeColor : SystemColors.GrayText,
					large ? TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak : TextFormatFlags.VerticalCenter);
		}

		object HitTest(Point p) => orb.Contains(p) ? OrbDropDown : bounds.Where(b => !(b.Key is RibbonPanel) && b.Value.Contains(p)).Select(b => b.Key).FirstOrDefault();

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			var item = HitTest(e.Location);
			if (item == hot)
				return;
			hot = item;
			tip.SetToolTip(this, (item as RibbonItem)?.ToolTip);
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			hot = null;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			pressed = HitTest(e.Location);
			(pressed as RibbonItem)?.OnMouseDown(e);
		}

		/// <summary>A click is a left press and release on the same element.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			var item = HitTest(e.Location);
			if (e.Button != MouseButtons.Left || item != pressed)
				return;
			switch (item)
			{
				case OrbDropDown orbDropDown:
					orbDropDown.Open(this, new Point(orb.Left, orb.Bottom));
					break;
				case RibbonTab tab:
					ActiveTab = tab;
					break;
				case RibbonButton button when button.Enabled:
					var r = bounds[button];
					if (button.Style == RibbonButtonStyle.DropDown || button.Style == RibbonButtonStyle.SplitDropDown && e.X >= r.Right - Arrow)
					{
						Fill(menu.Items, button.DropDownItems);
						menu.Show(this, r.Left, r.Bottom);
					}
					else
						button.OnClick();
					break;
			}
		}

		/// <summary>Replaces the menu's entries with entries for the ribbon items.</summary>
		internal static void Fill(ToolStripItemCollection entries, IEnumerable<RibbonItem> items)
		{
			entries.Clear();
			entries.AddRange(items.Select(ToMenuItem).ToArray());
		}

		static ToolStripItem ToMenuItem(RibbonItem item)
		{
			if (item is RibbonSeparator)
				return new ToolStripSeparator();
			var button = item as RibbonButton;
			var entry = new ToolStripMenuItem(item.Text, button?.SmallImage ?? button?.Image) { Checked = item.Checked, Enabled = item.Enabled, ToolTipText = item.ToolTip };
			if (button?.DropDownItems.Count > 0)
				Fill(entry.DropDownItems, button.DropDownItems);
			if (button?.Style != RibbonButtonStyle.DropDown)
				entry.Click += (s, e) => item.OnClick();
			entry.MouseDown += (s, e) => item.OnMouseDown(e);
			return entry;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				OrbDropDown.Dispose();
				menu.Dispose();
				tip.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>The orb's menu: its MenuItems, then a separator and its OptionItems.</summary>
	public class OrbDropDown : ContextMenuStrip
	{
		public OrbDropDown()
		{
			MenuItems = new RibbonCollection<RibbonItem>(this);
			OptionItems = new RibbonCollection<RibbonItem>(this);
		}

		public RibbonCollection<RibbonItem> MenuItems { get; }
		public RibbonCollection<RibbonItem> OptionItems { get; }
		/// <summary>
		/// BorderRoundness and ContentRecentItemsMinWidth are ignored here, unlike in the real orb
		/// menu, which rounds its border and sizes a recent-items area.
		/// </summary>
		public int BorderRoundness { get; set; }
		public int ContentButtonsMinWidth { get; set; }
		public int ContentRecentItemsMinWidth { get; set; }

		internal void Open(Control owner, Point location)
		{
			var items = MenuItems.ToList();
			if (OptionItems.Count > 0)
				items.Add(new RibbonSeparator());
			Ribbon.Fill(Items, items.Concat(OptionItems));
			MinimumSize = new Size(ContentButtonsMinWidth, 0);
			Show(owner, location);
		}
	}
}
