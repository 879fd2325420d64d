// Stand-in for the WinForms ribbon control that no registry serves: tabs, panels, items, collections and enums.
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms
{
	/// <summary>
	/// Each enum here holds only the members the program uses. The ribbon library's enums of these
	/// names have more members, such as other orb styles and themes.
	/// </summary>
	public enum RibbonWindowMode { InsideWindow }
	public enum RibbonOrbStyle { Office_2013 }
	public enum RibbonTheme { Green }
	public enum RibbonArrowDirection { Left }
	public enum RibbonElementSizeMode { Compact, Medium, Large }
	public enum RibbonButtonStyle { Normal, DropDown, SplitDropDown }

	/// <summary>Elements point to the collection holding them and collections to their owner, so a change reaches the ribbon.</summary>
	internal interface IRibbonNode { object Parent { get; set; } }

	public class RibbonCollection<T> : Collection<T>, IRibbonNode
	{
		internal RibbonCollection(object owner) { ((IRibbonNode)this).Parent = owner; }
		object IRibbonNode.Parent { get; set; }

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			if (item is IRibbonNode node) node.Parent = this;
			Ribbon.Changed(this);
		}

		protected override void RemoveItem(int index) { base.RemoveItem(index); Ribbon.Changed(this); }
		protected override void ClearItems() { base.ClearItems(); Ribbon.Changed(this); }
		public void ForEach(Action<T> action) { foreach (T item in this.ToList()) action(item); }
	}

	public class RibbonTab : IRibbonNode
	{
		string text;
		public RibbonTab() { Panels = new RibbonCollection<RibbonPanel>(this); }
		object IRibbonNode.Parent { get; set; }
		public RibbonCollection<RibbonPanel> Panels { get; }
		public string Text { get => text; set { text = value; Ribbon.Changed(this); } }
		public string Value { get; set; }
	}

	public class RibbonPanel : IRibbonNode
	{
		string text;
		public RibbonPanel() { Items = new RibbonCollection<RibbonItem>(this); }
		object IRibbonNode.Parent { get; set; }
		public RibbonCollection<RibbonItem> Items { get; }
		public string Text { get => text; set { text = value; Ribbon.Changed(this); } }
		public bool ButtonMoreEnabled { get; set; }
		public bool ButtonMoreVisible { get; set; }
	}

	public class RibbonItem : IRibbonNode
	{
		string text;
		bool enabled = true, isChecked;
		object IRibbonNode.Parent { get; set; }
		public event EventHandler Click;
		public event MouseEventHandler MouseDown;
		public string Text { get => text; set { text = value; Ribbon.Changed(this); } }
		public bool Enabled { get => enabled; set { enabled = value; Ribbon.Changed(this); } }
		public object Tag { get; set; }
		public string Value { get; set; }
		public string ToolTip { get; set; }
		public bool CheckOnClick { get; set; }
		public string CheckedGroup { get; set; }
		public RibbonElementSizeMode MaxSizeMode { get; set; } = RibbonElementSizeMode.Large;
		public RibbonElementSizeMode MinSizeMode { get; set; } = RibbonElementSizeMode.Large;

		/// <summary>Checking an item unchecks the items of the same CheckedGroup beside it.</summary>
		public bool Checked
		{
			get => isChecked;
			set
			{
				isChecked = value;
				if (value && !string.IsNullOrEmpty(CheckedGroup) && ((IRibbonNode)this).Parent is IEnumerable siblings)
					foreach (var other in siblings.OfType<RibbonItem>().Where(o => o != this && o.CheckedGroup == CheckedGroup))
						other.Checked = false;
				Ribbon.Changed(this);
			}
		}

		internal void OnClick()
		{
			if (CheckOnClick)
				Checked = !Checked;
			Click?.Invoke(this, EventArgs.Empty);
		}

		internal void OnMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
	}

	public class RibbonButton : RibbonItem
	{
		public RibbonButton() { DropDownItems = new RibbonCollection<RibbonItem>(this); }
		public RibbonButton(string text) : this() { Text = text; }
		public RibbonCollection<RibbonItem> DropDownItems { get; }
		public Image Image { get; set; }
		public Image SmallImage { get; set; }
		public RibbonButtonStyle Style { get; set; }
		public RibbonArrowDirection DropDownArrowDirection { get; set; }
		public Size MaximumSize { get; set; }
		public Size MinimumSize { get; set; }
	}

	public class RibbonOrbMenuItem : RibbonButton { }

	public class RibbonOrbOptionButton : RibbonButton { }

	public class RibbonSeparator : RibbonItem { }

	public class RibbonHost : RibbonItem
	{
		Control hostedControl;
		/// <summary>Shown as a child of the ribbon while its tab is active.</summary>
		public Control HostedControl { get => hostedControl; set { hostedControl = value; Ribbon.Changed(this); } }
	}

	public class QuickAcessToolbar
	{
		public bool DropDownButtonVisible { get; set; }
		public bool Enabled { get; set; }
		public string Text { get; set; }
		public bool Visible { get; set; }
	}
}
