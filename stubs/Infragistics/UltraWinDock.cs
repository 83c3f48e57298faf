// Stand-in for Infragistics.Win.UltraWinDock: the dock manager keeps the panes (each pane's control sits in a
// DockableWindow, the windows in a WindowDockingArea docked to a side of the host with a Splitter beside it).
// A pane's window has a caption with a close button; closing or opening panes shows, hides and re-splits the windows.
// SaveAsBinary/LoadFromBinary keep which panes are open and their sizes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public enum DockedLocation { Floating, DockedLeft, DockedRight, DockedTop, DockedBottom }
	public enum ChildPaneStyle { Default, HorizontalSplit, VerticalSplit, TabGroup, SlidingGroup }
	public enum DragIndicatorStyle { Default, None, Outline, IndicatorsAndOutline }
	public enum DragWindowStyle { Default, Outline, LayeredWindow, LayeredWindowWithIndicators }
	public enum WindowStyle { Default, VisualStudio, Office2003 }
	public enum PaneButton { Close, Pin, Maximize, Menu }

	public partial class PaneButtonEventArgs : EventArgs
	{
		public PaneButtonEventArgs(DockablePaneBase pane, PaneButton button)
		{
			this.Pane = pane;
			this.Button = button;
		}

		public DockablePaneBase Pane { get; private set; }
		public PaneButton Button { get; private set; }
	}

	public delegate void PaneButtonEventHandler(object sender, PaneButtonEventArgs e);

	public abstract partial class DockablePaneBase
	{
		private bool closed;

		protected DockablePaneBase(Guid id) { this.Id = id; }

		public Guid Id { get; private set; }
		public string Key { get; set; }
		public string Text { get; set; }
		public Size Size { get; set; }
		internal DockAreaPane ParentPane { get; set; }

		internal UltraDockManager Manager
		{
			get { return this is DockAreaPane area ? area.OwnerManager : this.ParentPane == null ? null : this.ParentPane.Manager; }
		}

		public bool Closed
		{
			get { return this.closed; }
			set
			{
				if (value == this.closed)
					return;
				this.closed = value;
				if (this.Manager != null)
					this.Manager.ApplyPaneStates();
			}
		}

		/// <summary>Open, and so are the panes it sits in.</summary>
		public bool IsVisible { get { return !this.closed && (this.ParentPane == null || this.ParentPane.IsVisible); } }
	}

	public partial class DockablePanesCollection : IEnumerable
	{
		private readonly DockAreaPane owner;
		private readonly List<DockablePaneBase> list = new List<DockablePaneBase>();

		internal DockablePanesCollection(DockAreaPane owner) { this.owner = owner; }

		public int Count { get { return this.list.Count; } }
		public DockablePaneBase this[int index] { get { return this.list[index]; } }

		public void AddRange(DockablePaneBase[] panes)
		{
			foreach (DockablePaneBase pane in panes)
			{
				pane.ParentPane = this.owner;
				this.list.Add(pane);
			}
		}

		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
	}

	public partial class DockAreaPane : DockablePaneBase
	{
		private readonly DockablePanesCollection panes;

		public DockAreaPane(DockedLocation location, Guid id) : base(id)
		{
			this.DockedLocation = location;
			this.panes = new DockablePanesCollection(this);
		}

		/// <summary>
		/// Stored only: the WindowDockingArea's own Dock decides the side, and a Floating area gets
		/// no floating window, unlike Infragistics.
		/// </summary>
		public DockedLocation DockedLocation { get; private set; }
		/// <summary>
		/// Stored only, as is SelectedTabIndex: an area's windows are always split evenly, so a
		/// TabGroup shows no tabs as it would in Infragistics.
		/// </summary>
		public ChildPaneStyle ChildPaneStyle { get; set; }
		public Guid DockedBefore { get; set; }
		public int SelectedTabIndex { get; set; }
		public DockablePanesCollection Panes { get { return this.panes; } }
		internal UltraDockManager OwnerManager { get; set; }
	}

	public partial class DockableControlPane : DockablePaneBase
	{
		private Control control;

		/// <summary>
		/// The parent ids and indexes are ignored here, whereas Infragistics uses them to place the
		/// pane within its floating and docked parents.
		/// </summary>
		public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : base(id) { }

		public Rectangle OriginalControlBounds { get; set; }

		public Control Control
		{
			get { return this.control; }
			set
			{
				this.control = value;
				if (this.Manager != null)
					this.Manager.ApplyPaneStates();
			}
		}

		/// <summary>The DockableWindow that holds the pane's control (null until the designer code has put it there).</summary>
		internal DockableWindow Window { get { return this.control == null ? null : this.control.Parent as DockableWindow; } }
	}

	public partial class DockableControlPaneEnumerator : IEnumerator
	{
		private readonly List<DockableControlPane> panes;
		private int pos = -1;

		internal DockableControlPaneEnumerator(List<DockableControlPane> panes) { this.panes = panes; }

		public DockableControlPane Current { get { return this.panes[this.pos]; } }
		object IEnumerator.Current { get { return this.Current; } }
		public bool MoveNext() { return ++this.pos < this.panes.Count; }
		public void Reset() { this.pos = -1; }
	}

	public partial class ControlPanesCollection
	{
		private readonly UltraDockManager owner;

		internal ControlPanesCollection(UltraDockManager owner) { this.owner = owner; }

		public int Count { get { return this.owner.AllControlPanes().Count; } }
		public DockableControlPaneEnumerator GetEnumerator() { return new DockableControlPaneEnumerator(this.owner.AllControlPanes()); }
	}

	public partial class DockAreasCollection : IEnumerable
	{
		private readonly UltraDockManager owner;
		private readonly List<DockAreaPane> list = new List<DockAreaPane>();

		internal DockAreasCollection(UltraDockManager owner) { this.owner = owner; }

		public int Count { get { return this.list.Count; } }
		public DockAreaPane this[int index] { get { return this.list[index]; } }

		public void AddRange(DockAreaPane[] areas)
		{
			foreach (DockAreaPane area in areas)
			{
				area.OwnerManager = this.owner;
				this.list.Add(area);
			}
			this.owner.ApplyPaneStates();
		}

		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
	}

	public partial class UltraDockManager : Component, ISupportInitialize
	{
		private readonly DockAreasCollection dockAreas;
		private readonly ControlPanesCollection controlPanes;
		private bool initializing;

		public UltraDockManager()
		{
			this.dockAreas = new DockAreasCollection(this);
			this.controlPanes = new ControlPanesCollection(this);
		}

		public UltraDockManager(IContainer container) : this() { container.Add(this); }

		public event PaneButtonEventHandler AfterPaneButtonClick;

		public DockAreasCollection DockAreas { get { return this.dockAreas; } }
		public ControlPanesCollection ControlPanes { get { return this.controlPanes; } }
		public Control HostControl { get; set; }
		/// <summary>
		/// These three are stored only: panes can't be dragged or floated here, unlike
		/// Infragistics, which shows drag outlines and indicators and draws the chosen window
		/// style.
		/// </summary>
		public DragIndicatorStyle DragIndicatorStyle { get; set; }
		public DragWindowStyle DragWindowStyle { get; set; }
		public WindowStyle WindowStyle { get; set; }

		internal List<DockableControlPane> AllControlPanes()
		{
			List<DockableControlPane> panes = new List<DockableControlPane>();
			foreach (DockAreaPane area in this.dockAreas)
				Collect(area, panes);
			return panes;
		}

		private static void Collect(DockAreaPane area, List<DockableControlPane> panes)
		{
			foreach (DockablePaneBase pane in area.Panes)
			{
				if (pane is DockableControlPane cp)
					panes.Add(cp);
				else if (pane is DockAreaPane sub)
					Collect(sub, panes);
			}
		}

		public DockablePaneBase PaneFromKey(string key)
		{
			foreach (DockAreaPane area in this.dockAreas)
			{
				if (area.Key == key)
					return area;
				DockablePaneBase found = FindIn(area, key);
				if (found != null)
					return found;
			}
			return null;
		}

		private static DockablePaneBase FindIn(DockAreaPane area, string key)
		{
			foreach (DockablePaneBase pane in area.Panes)
			{
				if (pane.Key == key)
					return pane;
				if (pane is DockAreaPane sub && FindIn(sub, key) is DockablePaneBase found)
					return found;
			}
			return null;
		}

		/// <summary>Shows the windows of the open panes and hides the others; a docking area with no open window hides.</summary>
		internal void ApplyPaneStates()
		{
			if (this.initializing)
				return;
			List<WindowDockingArea> areas = new List<WindowDockingArea>();
			foreach (DockableControlPane pane in this.AllControlPanes())
			{
				DockableWindow window = pane.Window;
				if (window == null)
					continue;
				window.Pane = pane;
				pane.Control.Dock = DockStyle.Fill;
				window.Visible = pane.IsVisible;
				if (window.Parent is WindowDockingArea area && !areas.Contains(area))
					areas.Add(area);
			}
			foreach (WindowDockingArea area in areas)
				area.LayoutWindows();
		}

		internal void OnPaneButtonClick(DockablePaneBase pane, PaneButton button)
		{
			if (button == PaneButton.Close)
				pane.Closed = true;
			if (this.AfterPaneButtonClick != null)
				this.AfterPaneButtonClick(this, new PaneButtonEventArgs(pane, button));
		}

		/// <summary>Writes each control pane's key, open state and size.</summary>
		public void SaveAsBinary(string fileName)
		{
			// Only this much is kept, in a format of this stub's own; Infragistics saves the whole
			// layout, docked sides and floating windows included.
			using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
			{
				List<DockableControlPane> panes = this.AllControlPanes();
				writer.Write("UltraDockManager");
				writer.Write(panes.Count);
				foreach (DockableControlPane pane in panes)
				{
					writer.Write(pane.Key ?? string.Empty);
					writer.Write(pane.Closed);
					DockableWindow window = pane.Window;
					Size size = window != null && window.Parent != null ? window.Parent.Size : pane.Size;
					writer.Write(size.Width);
					writer.Write(size.Height);
				}
			}
		}

		/// <summary>Restores what <see cref="SaveAsBinary"/> wrote to the panes of the same keys.</summary>
		public void LoadFromBinary(string fileName)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
			{
				if (reader.ReadString() != "UltraDockManager")
					throw new InvalidDataException("Not a dock layout file: " + fileName);
				int count = reader.ReadInt32();
				this.initializing = true;
				try
				{
					for (int i = 0; i < count; i++)
					{
						string key = reader.ReadString();
						bool closed = reader.ReadBoolean();
						Size size = new Size(reader.ReadInt32(), reader.ReadInt32());
						DockableControlPane pane = this.PaneFromKey(key) as DockableControlPane;
						if (pane == null)
							continue;
						pane.Closed = closed;
						pane.Size = size;
						DockableWindow window = pane.Window;
						if (window != null && window.Parent is WindowDockingArea area && size.Width > 0 && size.Height > 0)
						{
							if (area.Dock == DockStyle.Left || area.Dock == DockStyle.Right)
								area.Width = size.Width;
							else
								area.Height = size.Height;
						}
					}
				}
				finally
				{
					this.initializing = false;
				}
				this.ApplyPaneStates();
			}
		}

		public void BeginInit() { this.initializing = true; }

		public void EndInit()
		{
			this.initializing = false;
			this.ApplyPaneStates();
		}
	}

	/// <summary>Holds one pane's control below a caption with the pane's text and a close button.</summary>
	public partial class DockableWindow : ContainerControl
	{
		private const int CaptionHeight = 18;

		public DockableWindow()
		{
			this.Padding = new Padding(0, CaptionHeight, 0, 0);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public UltraDockManager Owner { get; set; }
		internal DockableControlPane Pane { get; set; }

		/// <summary>
		/// The caption has only this close button; the pin, maximize and menu buttons of
		/// Infragistics panes are never drawn, so AfterPaneButtonClick only ever reports Close.
		/// </summary>
		private Rectangle CloseButtonRect { get { return new Rectangle(this.Width - CaptionHeight, 1, CaptionHeight - 2, CaptionHeight - 2); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle caption = new Rectangle(0, 0, this.Width, CaptionHeight);
			e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, caption);
			string text = this.Pane == null ? string.Empty : this.Pane.Text;
			TextRenderer.DrawText(e.Graphics, text, this.Font, new Rectangle(3, 0, this.Width - CaptionHeight - 3, CaptionHeight),
				SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			TextRenderer.DrawText(e.Graphics, "\u00D7", this.Font, this.CloseButtonRect, SystemColors.ActiveCaptionText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button == MouseButtons.Left && this.CloseButtonRect.Contains(e.Location) && this.Pane != null && this.Owner != null)
				this.Owner.OnPaneButtonClick(this.Pane, PaneButton.Close);
		}
	}

	/// <summary>A side of the host holding DockableWindows, split evenly among the visible ones, with a Splitter to resize it.</summary>
	public partial class WindowDockingArea : Panel
	{
		private Splitter splitter;

		public UltraDockManager Owner { get; set; }

		internal void LayoutWindows()
		{
			// the panes' states say which windows show (Control.Visible reads false while the form is not yet shown)
			List<Control> visible = new List<Control>();
			foreach (Control ctl in this.Controls)
				if (ctl is DockableWindow window && window.Pane != null && window.Pane.IsVisible)
					visible.Add(ctl);
			this.Visible = visible.Count > 0;
			if (this.splitter != null)
				this.splitter.Visible = this.Visible;
			bool stacked = this.Dock == DockStyle.Left || this.Dock == DockStyle.Right;
			for (int i = 0; i < visible.Count; i++)
			{
				Control window = visible[i];
				window.Dock = DockStyle.None;
				window.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
				if (stacked)
				{
					int h = this.ClientSize.Height / visible.Count;
					window.Bounds = new Rectangle(0, i * h, this.ClientSize.Width, i == visible.Count - 1 ? this.ClientSize.Height - i * h : h);
				}
				else
				{
					int w = this.ClientSize.Width / visible.Count;
					window.Bounds = new Rectangle(i * w, 0, i == visible.Count - 1 ? this.ClientSize.Width - i * w : w, this.ClientSize.Height);
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.LayoutWindows();
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if (this.Parent == null || this.Dock == DockStyle.None || this.Dock == DockStyle.Fill)
				return;
			if (this.splitter == null)
				this.splitter = new Splitter();
			this.splitter.Dock = this.Dock;
			this.Parent.Controls.Add(this.splitter);
			// the splitter docks just inside this area: it comes before it in the docking order
			this.Parent.Controls.SetChildIndex(this.splitter, this.Parent.Controls.GetChildIndex(this));
		}
	}

	/// <summary>Where unpinned panes would show their tabs; the stand-in never unpins panes, so it stays empty.</summary>
	public partial class UnpinnedTabArea : Control
	{
		public UltraDockManager Owner { get; set; }
	}

	/// <summary>Where an unpinned pane would slide out; the stand-in never unpins panes, so it stays empty.</summary>
	public partial class AutoHideControl : Control
	{
		public UltraDockManager Owner { get; set; }
	}
}
