// Stand-in for Infragistics.Win.UltraWinToolbars: the toolbars manager builds WinForms strips from its tools:
// the main menu bar becomes a MenuStrip, other toolbars ToolStrips (in the UltraToolbarsDockArea on top),
// popup menus drop-down items or a ContextMenuStrip. As in Infragistics, the manager's Tools hold the root tool of
// each key, whose SharedProps (caption, image, enabled ...) and state (checked, list items) every instance of that
// key placed on a toolbar or menu shows. A click raises ToolClick; a state button toggles (option sets keep one
// checked); a popup raises BeforeToolDropdown before it opens. SaveAsBinary/LoadFromBinary keep the state buttons,
// list tool items and toolbar visibility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition { Top, Bottom, Left, Right, Floating }
	public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007 }
	public enum RuntimeCustomizationOptions { Default, None, All }
	public enum ToolDisplayStyle { Default, DefaultForToolType, ImageOnlyOnToolbars, ImageAndText, TextOnlyAlways, TextOnlyInMenus }
	public enum StateButtonMenuDisplayStyle { Default, DisplayCheckmark, DisplayToolImage }

	public partial class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(ToolBase tool) { this.Tool = tool; }
		public ToolBase Tool { get; private set; }
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public partial class BeforeToolDropdownEventArgs : CancelEventArgs
	{
		public BeforeToolDropdownEventArgs(ToolBase tool) { this.Tool = tool; }
		public ToolBase Tool { get; private set; }
	}

	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);

	public partial class TaskPaneToolbarEventArgs : EventArgs
	{
		public TaskPaneToolbarEventArgs(UltraTaskPaneToolbar toolbar) { this.TaskPaneToolbar = toolbar; }
		public UltraTaskPaneToolbar TaskPaneToolbar { get; private set; }
	}

	public delegate void TaskPaneToolbarEventHandler(object sender, TaskPaneToolbarEventArgs e);

	public partial class AppearancesSmall
	{
		private readonly ToolPropsBase owner;
		private Appearance appearance;

		internal AppearancesSmall(ToolPropsBase owner) { this.owner = owner; }

		public Appearance Appearance
		{
			get { return this.appearance; }
			set { this.appearance = value; this.owner.Changed(); }
		}
	}

	/// <summary>The look and state of a tool; a change shows at once on the strips built for it.</summary>
	public partial class ToolPropsBase
	{
		private readonly ToolBase tool;
		private string caption;
		private ToolDisplayStyle displayStyle;
		private bool enabled = true;
		private Shortcut shortcut;
		private string toolTipText;
		private bool visible = true;

		internal ToolPropsBase(ToolBase tool)
		{
			this.tool = tool;
			this.AppearancesSmall = new AppearancesSmall(this);
		}

		public AppearancesSmall AppearancesSmall { get; private set; }
		public string Category { get; set; }
		public bool ShowInCustomizer { get; set; } = true;
		public string Caption { get { return this.caption; } set { this.caption = value; this.Changed(); } }
		public ToolDisplayStyle DisplayStyle { get { return this.displayStyle; } set { this.displayStyle = value; this.Changed(); } }
		public bool Enabled { get { return this.enabled; } set { this.enabled = value; this.Changed(); } }
		public Shortcut Shortcut { get { return this.shortcut; } set { this.shortcut = value; this.Changed(); } }
		public string ToolTipText { get { return this.toolTipText; } set { this.toolTipText = value; this.Changed(); } }
		public bool Visible { get { return this.visible; } set { this.visible = value; this.Changed(); } }

		internal void Changed()
		{
			UltraToolbarsManager mgr = this.tool.Manager;
			if (mgr != null)
				mgr.RefreshItems();
		}
	}

	public partial class SharedProps : ToolPropsBase
	{
		internal SharedProps(ToolBase tool) : base(tool) { }
	}

	public partial class InstanceProps
	{
		public bool IsFirstInGroup { get; set; }
		public bool RecentlyUsed { get; set; } = true;
	}

	public abstract partial class ToolBase
	{
		private readonly SharedProps sharedPropsInternal;
		private readonly InstanceProps instanceProps = new InstanceProps();
		internal UltraToolbarsManager RootManager;
		internal ToolsCollection ParentCollection;

		protected ToolBase(string key)
		{
			this.Key = key;
			this.sharedPropsInternal = new SharedProps(this);
		}

		public string Key { get; private set; }
		public InstanceProps InstanceProps { get { return this.instanceProps; } }

		/// <summary>This tool's own shared properties (the designer sets them on the root tool).</summary>
		public SharedProps SharedPropsInternal { get { return this.sharedPropsInternal; } }

		/// <summary>The shared properties of all tools of this key: those of the root tool.</summary>
		public SharedProps SharedProps { get { return this.Root.sharedPropsInternal; } }

		internal UltraToolbarsManager Manager
		{
			get { return this.RootManager ?? (this.ParentCollection == null ? null : this.ParentCollection.Manager); }
		}

		/// <summary>The tool of the same key in the manager's Tools, or this one while there is none.</summary>
		internal ToolBase Root
		{
			get
			{
				UltraToolbarsManager mgr = this.Manager;
				ToolBase root = mgr == null ? null : mgr.Tools.Find(this.Key);
				return root ?? this;
			}
		}
	}

	public partial class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key) { }
	}

	public partial class TaskPaneTool : ToolBase
	{
		public TaskPaneTool(string key) : base(key) { }
		/// <summary>
		/// The caption is only stored in this stub: no task pane is ever built, so it never shows.
		/// </summary>
		public string HeaderCaption { get; set; }
	}

	public partial class StateButtonTool : ToolBase
	{
		private bool isChecked;
		private string optionSetKey;

		public StateButtonTool(string key) : base(key) { }
		public StateButtonTool(string key, string optionSetKey) : base(key) { this.optionSetKey = optionSetKey; }

		/// <summary>
		/// The display style is only stored in this stub, so a checked state button in a menu
		/// always shows a checkmark, whereas Infragistics shows the tool's image in place of the
		/// checkmark under DisplayToolImage.
		/// </summary>
		public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }
		public string OptionSetKey { get { return this.optionSetKey; } set { this.optionSetKey = value; } }

		/// <summary>Setting it (to a new value) raises ToolClick, as a click does.</summary>
		public bool Checked
		{
			get { return ((StateButtonTool)this.Root).isChecked; }
			set
			{
				if (value == this.Checked)
					return;
				this.InitializeChecked(value);
				UltraToolbarsManager mgr = this.Manager;
				if (mgr != null)
					mgr.OnToolClick(this);
			}
		}

		/// <summary>Sets the checked state without raising events; checking one tool of an option set unchecks the others.</summary>
		public void InitializeChecked(bool value)
		{
			StateButtonTool root = (StateButtonTool)this.Root;
			root.isChecked = value;
			if (root != this)
				this.isChecked = value;
			UltraToolbarsManager mgr = this.Manager;
			if (mgr == null)
				return;
			if (value && !string.IsNullOrEmpty(this.optionSetKey))
				foreach (ToolBase tool in mgr.Tools)
					if (tool != root && tool is StateButtonTool other && other.optionSetKey == this.optionSetKey)
						other.isChecked = false;
			mgr.RefreshItems();
		}

		internal void OnClick()
		{
			UltraToolbarsManager mgr = this.Manager;
			OptionSet set = mgr == null || string.IsNullOrEmpty(this.optionSetKey) ? null : mgr.OptionSets.Find(this.optionSetKey);
			if (this.Checked && set != null && !set.AllowAllUp)
				return;
			this.Checked = !this.Checked;
		}
	}

	public partial class ListToolItem
	{
		public string Key { get; set; }
		public string Text { get; set; }
		public object Value { get; set; }
	}

	public partial class ListToolItemsCollection : IEnumerable
	{
		private readonly ListTool owner;
		private readonly List<ListToolItem> list = new List<ListToolItem>();

		internal ListToolItemsCollection(ListTool owner) { this.owner = owner; }

		public int Count { get { return this.list.Count; } }
		public ListToolItem this[int index] { get { return this.list[index]; } }

		/// <summary>Adds the item; returns its index.</summary>
		public int Add(ListToolItem item)
		{
			this.list.Add(item);
			this.owner.ItemsChanged();
			return this.list.Count - 1;
		}

		public bool Exists(string key) { return this.list.Exists(i => i.Key == key); }

		public void Clear()
		{
			this.list.Clear();
			this.owner.ItemsChanged();
		}

		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
	}

	/// <summary>A tool that shows its items as menu entries; clicking one selects it and raises ToolClick for the list tool.</summary>
	public partial class ListTool : ToolBase
	{
		private readonly ListToolItemsCollection items;
		private int selectedItemIndex = -1;

		public ListTool(string key) : base(key) { this.items = new ListToolItemsCollection(this); }

		public bool DisplayCheckmark { get; set; } = true;
		public ListToolItemsCollection ListToolItems { get { return ((ListTool)this.Root).items; } }

		public int SelectedItemIndex
		{
			get { return ((ListTool)this.Root).selectedItemIndex; }
			set
			{
				if (value < -1 || value >= this.ListToolItems.Count)
					throw new ArgumentOutOfRangeException("value");
				((ListTool)this.Root).selectedItemIndex = value;
				UltraToolbarsManager mgr = this.Manager;
				if (mgr != null)
					mgr.RefreshItems();
			}
		}

		public ListToolItem SelectedItem
		{
			get { int i = this.SelectedItemIndex; return i < 0 ? null : this.ListToolItems[i]; }
		}

		internal void ItemsChanged()
		{
			if (this.selectedItemIndex >= this.items.Count)
				this.selectedItemIndex = -1;
		}
	}

	public abstract partial class PopupToolBase : ToolBase
	{
		private readonly ToolsCollection tools;

		protected PopupToolBase(string key) : base(key) { this.tools = new ToolsCollection(this); }

		/// <summary>The tools of this popup (the designer fills the root popup's; instances show the root's).</summary>
		public ToolsCollection Tools { get { return this.tools; } }

		internal ToolsCollection ShownTools
		{
			get { PopupToolBase root = this.Root as PopupToolBase; return root != null && root.tools.Count > 0 ? root.tools : this.tools; }
		}
	}

	public partial class PopupMenuTool : PopupToolBase
	{
		public PopupMenuTool(string key) : base(key) { }

		/// <summary>Shows the menu at <paramref name="screenPoint"/>.</summary>
		public void ShowPopup(Point screenPoint)
		{
			UltraToolbarsManager mgr = this.Manager;
			if (mgr != null)
				mgr.ShowPopup(this.Key, screenPoint);
		}
	}

	public partial class ToolsCollection : IEnumerable
	{
		private readonly object owner;
		private readonly List<ToolBase> list = new List<ToolBase>();

		internal ToolsCollection(object owner) { this.owner = owner; }

		internal UltraToolbarsManager Manager
		{
			get
			{
				if (this.owner is UltraToolbarsManager mgr) return mgr;
				if (this.owner is UltraToolbar bar) return bar.Manager;
				if (this.owner is ToolBase tool) return tool.Manager;
				return null;
			}
		}

		public int Count { get { return this.list.Count; } }
		public ToolBase this[int index] { get { return this.list[index]; } }
		public ToolBase this[string key]
		{
			get
			{
				ToolBase tool = this.Find(key);
				if (tool == null)
					throw new KeyNotFoundException("No tool with key " + key);
				return tool;
			}
		}

		internal ToolBase Find(string key)
		{
			foreach (ToolBase tool in this.list)
				if (tool.Key == key)
					return tool;
			return null;
		}

		public ToolBase Add(ToolBase tool)
		{
			if (this.owner is UltraToolbarsManager mgr)
			{
				if (this.Find(tool.Key) != null)
					throw new ArgumentException("A tool with key " + tool.Key + " already exists.");
				tool.RootManager = mgr;
			}
			else if (tool.ParentCollection == null)
				tool.ParentCollection = this;
			this.list.Add(tool);
			UltraToolbarsManager m = this.Manager;
			if (m != null)
				m.StructureChanged();
			return tool;
		}

		public void AddRange(ToolBase[] tools)
		{
			foreach (ToolBase tool in tools)
				this.Add(tool);
		}

		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
	}

	public partial class ToolbarSettings
	{
		/// <summary>
		/// These three are only stored in this stub: every strip built here has a hidden grip and
		/// cannot be floated, hidden or customized by the user, whatever the values, whereas
		/// Infragistics honours them.
		/// </summary>
		public DefaultableBoolean AllowCustomize { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public DefaultableBoolean AllowHiding { get; set; }
	}

	public partial class UltraToolbar
	{
		private readonly ToolsCollection tools;
		private readonly ToolbarSettings settings = new ToolbarSettings();
		private bool visible = true;
		internal UltraToolbarsManager Manager;
		internal ToolStrip Strip;

		public UltraToolbar(string key)
		{
			this.Key = key;
			this.tools = new ToolsCollection(this);
		}

		public string Key { get; private set; }
		public string Text { get; set; }
		public int DockedColumn { get; set; }
		public int DockedRow { get; set; }
		public bool IsMainMenuBar { get; set; }
		public bool ShowInToolbarList { get; set; } = true;
		public ToolbarSettings Settings { get { return this.settings; } }
		public ToolsCollection Tools { get { return this.tools; } }
		public ToolsCollection NonInheritedTools { get { return this.tools; } }

		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				if (this.Strip != null)
					this.Strip.Visible = value;
			}
		}
	}

	public partial class UltraTaskPaneToolbar : UltraToolbar
	{
		public UltraTaskPaneToolbar(string key) : base(key) { }
	}

	public partial class ToolbarsCollection : IEnumerable
	{
		private readonly UltraToolbarsManager owner;
		private readonly List<UltraToolbar> list = new List<UltraToolbar>();

		internal ToolbarsCollection(UltraToolbarsManager owner) { this.owner = owner; }

		public int Count { get { return this.list.Count; } }
		public UltraToolbar this[int index] { get { return this.list[index]; } }
		public UltraToolbar this[string key] { get { return this.list.Find(t => t.Key == key); } }

		public void AddRange(UltraToolbar[] toolbars)
		{
			foreach (UltraToolbar bar in toolbars)
			{
				bar.Manager = this.owner;
				this.list.Add(bar);
			}
			this.owner.StructureChanged();
		}

		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
	}

	public partial class OptionSet
	{
		public OptionSet(string key) { this.Key = key; }
		public string Key { get; private set; }
		public bool AllowAllUp { get; set; } = true;
	}

	public partial class OptionSetsCollection
	{
		private readonly List<OptionSet> list = new List<OptionSet>();

		public OptionSet Add(OptionSet set)
		{
			this.list.Add(set);
			return set;
		}

		internal OptionSet Find(string key) { return this.list.Find(s => s.Key == key); }
	}

	/// <summary>The strip where the manager's toolbars dock (the manager puts all its toolbars into the Top one).</summary>
	public partial class UltraToolbarsDockArea : Panel
	{
		private DockedPosition dockedPosition;
		private UltraToolbarsManager toolbarsManager;

		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set
			{
				this.dockedPosition = value;
				this.Dock = value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left
					: value == DockedPosition.Right ? DockStyle.Right : DockStyle.Top;
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set
			{
				this.toolbarsManager = value;
				if (value != null)
					value.DockAreas.Add(this);
			}
		}
	}

	/// <summary>The manager's Tools: the root tool of each key.</summary>
	public partial class RootToolsCollection : ToolsCollection
	{
		internal RootToolsCollection(UltraToolbarsManager owner) : base(owner) { }
	}

	public partial class UltraToolbarsManager : Component, ISupportInitialize
	{
		private readonly RootToolsCollection tools;
		private readonly ToolbarsCollection toolbars;
		private readonly OptionSetsCollection optionSets = new OptionSetsCollection();
		private readonly Dictionary<string, ContextMenuStrip> contextMenus = new Dictionary<string, ContextMenuStrip>();
		internal readonly List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();
		private bool initializing;
		private bool built;
		private int updateDepth;

		public UltraToolbarsManager()
		{
			this.tools = new RootToolsCollection(this);
			this.toolbars = new ToolbarsCollection(this);
		}

		public UltraToolbarsManager(IContainer container) : this() { container.Add(this); }

		public event ToolClickEventHandler ToolClick;
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;
		public event TaskPaneToolbarEventHandler AfterTaskPaneToolSelected;

		public RootToolsCollection Tools { get { return this.tools; } }
		public ToolbarsCollection Toolbars { get { return this.toolbars; } }
		public OptionSetsCollection OptionSets { get { return this.optionSets; } }
		/// <summary>
		/// AlwaysShowMenusExpanded, ShowFullMenusDelay, RuntimeCustomizationOptions,
		/// ShowQuickCustomizeButton and Style are only stored in this stub and
		/// InstanceProps.RecentlyUsed hides nothing, so menus always show every item and there is
		/// no runtime customization or quick customize button, unlike Infragistics.
		/// </summary>
		public DefaultableBoolean AlwaysShowMenusExpanded { get; set; }
		public int DesignerFlags { get; set; }
		public Control DockWithinContainer { get; set; }
		public Type DockWithinContainerBaseType { get; set; }
		public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
		public int ShowFullMenusDelay { get; set; }
		public bool ShowQuickCustomizeButton { get; set; }
		public ToolbarStyle Style { get; set; }

		public void BeginInit() { this.initializing = true; }

		public void EndInit()
		{
			this.initializing = false;
			this.BuildToolbars();
		}

		public void BeginUpdate() { this.updateDepth++; }

		public void EndUpdate()
		{
			if (this.updateDepth > 0 && --this.updateDepth == 0)
				this.RefreshItems();
		}

		/// <summary>Gives <paramref name="component"/> (a control or a NotifyIcon) the popup menu of that key as its context menu.</summary>
		public void SetContextMenuUltra(object component, string popupMenuKey)
		{
			ContextMenuStrip menu = this.GetContextMenu(popupMenuKey);
			if (component is Control ctl)
				ctl.ContextMenuStrip = menu;
			else if (component is NotifyIcon icon)
				icon.ContextMenuStrip = menu;
		}

		public void ShowPopup(string popupMenuKey) { this.ShowPopup(popupMenuKey, Cursor.Position); }

		public void ShowPopup(string popupMenuKey, Point screenPoint)
		{
			this.GetContextMenu(popupMenuKey).Show(screenPoint);
		}

		private ContextMenuStrip GetContextMenu(string key)
		{
			ContextMenuStrip menu;
			if (!this.contextMenus.TryGetValue(key, out menu))
			{
				menu = new ContextMenuStrip();
				menu.Opening += (s, e) =>
				{
					PopupToolBase popup = this.tools.Find(key) as PopupToolBase;
					if (popup == null || !this.RaiseBeforeToolDropdown(popup))
					{
						e.Cancel = true;
						return;
					}
					this.FillItems(menu.Items, popup.ShownTools, false);
					e.Cancel = menu.Items.Count == 0;
				};
				this.contextMenus.Add(key, menu);
			}
			return menu;
		}

		internal void OnToolClick(ToolBase tool)
		{
			if (this.ToolClick != null)
				this.ToolClick(this, new ToolClickEventArgs(tool));
			if (tool is TaskPaneTool && this.AfterTaskPaneToolSelected != null)
				foreach (UltraToolbar bar in this.toolbars)
					if (bar is UltraTaskPaneToolbar taskBar)
						this.AfterTaskPaneToolSelected(this, new TaskPaneToolbarEventArgs(taskBar));
		}

		private bool RaiseBeforeToolDropdown(ToolBase tool)
		{
			BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs(tool);
			if (this.BeforeToolDropdown != null)
				this.BeforeToolDropdown(this, e);
			return !e.Cancel;
		}

		internal void StructureChanged()
		{
			if (this.built && !this.initializing)
				this.BuildToolbars();
		}

		/// <summary>Builds a strip per toolbar into the Top dock area (or the container when there is none).</summary>
		private void BuildToolbars()
		{
			Control area = this.DockAreas.Find(a => a.DockedPosition == DockedPosition.Top);
			if (area == null)
				area = this.DockWithinContainer;
			if (area == null)
				return;
			this.built = true;
			area.SuspendLayout();
			foreach (UltraToolbar bar in this.toolbars)
				if (bar.Strip != null)
				{
					area.Controls.Remove(bar.Strip);
					bar.Strip.Dispose();
					bar.Strip = null;
				}
			List<UltraToolbar> order = new List<UltraToolbar>();
			// Task pane toolbars get no strip in this stub, so their tools never show on screen,
			// whereas Infragistics shows them as a docked task pane.
			foreach (UltraToolbar bar in this.toolbars)
				if (!(bar is UltraTaskPaneToolbar))
					order.Add(bar);
			order.Sort((a, b) => a.DockedRow != b.DockedRow ? a.DockedRow.CompareTo(b.DockedRow) : a.DockedColumn.CompareTo(b.DockedColumn));
			int height = 0;
			// docking stacks the last added outermost, so add the bottom row first
			for (int i = order.Count - 1; i >= 0; i--)
			{
				UltraToolbar bar = order[i];
				ToolStrip strip = bar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
				strip.GripStyle = ToolStripGripStyle.Hidden;
				strip.Dock = DockStyle.Top;
				strip.Text = bar.Text;
				strip.ShowItemToolTips = true;
				this.FillItems(strip.Items, bar.Tools, !bar.IsMainMenuBar);
				strip.Visible = bar.Visible;
				bar.Strip = strip;
				area.Controls.Add(strip);
				if (bar.Visible)
					height += strip.PreferredSize.Height;
				if (bar.IsMainMenuBar && this.DockWithinContainer is Form form)
					form.MainMenuStrip = (MenuStrip)strip;
			}
			if (area is UltraToolbarsDockArea)
				area.Height = height;
			area.ResumeLayout(true);
			// a control's popup menu holds its items before it first opens, so their shortcuts work from the start
			foreach (KeyValuePair<string, ContextMenuStrip> menu in this.contextMenus)
				if (this.tools.Find(menu.Key) is PopupToolBase popup)
					this.FillItems(menu.Value.Items, popup.ShownTools, false);
		}

		/// <summary>Makes the items for <paramref name="tools"/> (a separator before each tool that starts a group).</summary>
		private void FillItems(ToolStripItemCollection items, ToolsCollection tools, bool onToolbar)
		{
			items.Clear();
			foreach (ToolBase tool in tools)
			{
				if (tool.InstanceProps.IsFirstInGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());
				if (tool is ListTool list)
				{
					ListTool root = (ListTool)list.Root;
					for (int i = 0; i < root.ListToolItems.Count; i++)
					{
						int index = i;
						ToolStripMenuItem item = new ToolStripMenuItem(root.ListToolItems[i].Text ?? root.ListToolItems[i].Key);
						item.Checked = root.DisplayCheckmark && root.SelectedItemIndex == i;
						item.Click += delegate
						{
							list.SelectedItemIndex = index;
							this.OnToolClick(list);
						};
						items.Add(item);
					}
					continue;
				}
				ToolStripItem tsi;
				if (tool is PopupToolBase popup)
				{
					ToolStripDropDownItem drop = onToolbar ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripMenuItem();
					this.FillItems(drop.DropDownItems, popup.ShownTools, false);
					drop.DropDown.Opening += (s, e) =>
					{
						if (!this.RaiseBeforeToolDropdown(popup))
						{
							e.Cancel = true;
							return;
						}
						this.FillItems(drop.DropDownItems, popup.ShownTools, false);
					};
					tsi = drop;
				}
				else
				{
					tsi = onToolbar ? (ToolStripItem)new ToolStripButton() : new ToolStripMenuItem();
					tsi.Click += delegate
					{
						if (tool is StateButtonTool state)
							state.OnClick();
						else
							this.OnToolClick(tool);
					};
				}
				tsi.Tag = tool;
				this.ApplyProps(tsi, onToolbar);
				items.Add(tsi);
			}
		}

		private void ApplyProps(ToolStripItem item, bool onToolbar)
		{
			ToolBase tool = (ToolBase)item.Tag;
			ToolPropsBase props = tool.SharedProps;
			item.Text = props.Caption ?? tool.Key;
			item.ToolTipText = props.ToolTipText;
			item.Enabled = props.Enabled;
			item.Visible = props.Visible;
			Image image = props.AppearancesSmall.Appearance == null ? null : props.AppearancesSmall.Appearance.GetImage(null);
			item.Image = image;
			ToolDisplayStyle style = props.DisplayStyle;
			if (style == ToolDisplayStyle.TextOnlyAlways || image == null)
				item.DisplayStyle = ToolStripItemDisplayStyle.Text;
			else if (style == ToolDisplayStyle.ImageAndText || !onToolbar)
				item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			else
				item.DisplayStyle = ToolStripItemDisplayStyle.Image;
			bool isChecked = tool is StateButtonTool state && state.Checked;
			// Only menu items get a shortcut here, so a tool placed only as a toolbar button
			// answers no key, whereas Infragistics handles a tool's shortcut wherever it is
			// placed; a Shortcut value that ToolStripMenuItem rejects as a key combination is
			// dropped silently.
			if (item is ToolStripMenuItem mi)
			{
				mi.Checked = isChecked;
				try { mi.ShortcutKeys = (Keys)props.Shortcut; }
				catch (InvalidEnumArgumentException) { }
			}
			else if (item is ToolStripButton btn)
				btn.Checked = isChecked;
		}

		/// <summary>Shows the current props and states on every item built so far.</summary>
		internal void RefreshItems()
		{
			if (!this.built || this.updateDepth > 0)
				return;
			foreach (UltraToolbar bar in this.toolbars)
				if (bar.Strip != null)
					this.RefreshItems(bar.Strip.Items, !bar.IsMainMenuBar);
			foreach (ContextMenuStrip menu in this.contextMenus.Values)
				this.RefreshItems(menu.Items, false);
		}

		private void RefreshItems(ToolStripItemCollection items, bool onToolbar)
		{
			foreach (ToolStripItem item in items)
			{
				if (item.Tag is ToolBase)
					this.ApplyProps(item, onToolbar);
				if (item is ToolStripDropDownItem drop)
					this.RefreshItems(drop.DropDownItems, false);
			}
		}

		/// <summary>Writes the state buttons' checked states, the list tools' items and the toolbars' visibility.</summary>
		public void SaveAsBinary(string fileName, bool saveUserCustomizations)
		{
			// The saveUserCustomizations flag is ignored in this stub, and the file holds only the
			// pieces named above in this stub's own tagged format, so toolbar positions and tool
			// properties are not kept, unlike Infragistics, which saves the whole layout.
			using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
			{
				writer.Write("UltraToolbarsManager");
				foreach (ToolBase tool in this.tools)
				{
					if (tool is StateButtonTool state)
					{
						writer.Write((byte)1);
						writer.Write(tool.Key);
						writer.Write(state.Checked);
					}
					else if (tool is ListTool list)
					{
						writer.Write((byte)2);
						writer.Write(tool.Key);
						writer.Write(list.ListToolItems.Count);
						foreach (ListToolItem item in list.ListToolItems)
						{
							writer.Write(item.Key ?? string.Empty);
							writer.Write(item.Text ?? string.Empty);
							WriteValue(writer, item.Value);
						}
						writer.Write(list.SelectedItemIndex);
					}
				}
				foreach (UltraToolbar bar in this.toolbars)
				{
					writer.Write((byte)3);
					writer.Write(bar.Key ?? string.Empty);
					writer.Write(bar.Visible);
				}
				writer.Write((byte)0);
			}
		}

		/// <summary>Restores what <see cref="SaveAsBinary"/> wrote onto the tools and toolbars of the same keys.</summary>
		public void LoadFromBinary(string fileName)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
			{
				if (reader.ReadString() != "UltraToolbarsManager")
					throw new InvalidDataException("Not a toolbars layout file: " + fileName);
				for (byte kind = reader.ReadByte(); kind != 0; kind = reader.ReadByte())
				{
					string key = reader.ReadString();
					if (kind == 1)
					{
						bool isChecked = reader.ReadBoolean();
						if (this.tools.Find(key) is StateButtonTool state)
							state.InitializeChecked(isChecked);
					}
					else if (kind == 2)
					{
						int count = reader.ReadInt32();
						List<ListToolItem> items = new List<ListToolItem>();
						for (int i = 0; i < count; i++)
							items.Add(new ListToolItem { Key = reader.ReadString(), Text = reader.ReadString(), Value = ReadValue(reader) });
						int selected = reader.ReadInt32();
						if (this.tools.Find(key) is ListTool list)
						{
							list.ListToolItems.Clear();
							foreach (ListToolItem item in items)
								list.ListToolItems.Add(item);
							list.SelectedItemIndex = selected;
						}
					}
					else if (kind == 3)
					{
						bool visible = reader.ReadBoolean();
						UltraToolbar bar = this.toolbars[key];
						if (bar != null)
							bar.Visible = visible;
					}
					else
						throw new InvalidDataException("Bad toolbars layout file: " + fileName);
				}
			}
			this.RefreshItems();
		}

		private static void WriteValue(BinaryWriter writer, object value)
		{
			if (value is int i) { writer.Write((byte)1); writer.Write(i); }
			else if (value == null) writer.Write((byte)0);
			else { writer.Write((byte)2); writer.Write(value.ToString()); }
		}

		private static object ReadValue(BinaryReader reader)
		{
			byte type = reader.ReadByte();
			return type == 1 ? (object)reader.ReadInt32() : type == 2 ? reader.ReadString() : null;
		}
	}
}
