// Stand-in for Infragistics.Win.UltraWinTabControl: UltraTabControl is a panel with a TabControl strip for the
// tab headers on top and shows the page of the selected tab below it; the shared page's controls go along.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	public enum UltraTabControlStyle { Default, Office2003 }

	public partial class SelectedTabChangedEventArgs : EventArgs
	{
		public SelectedTabChangedEventArgs(UltraTab tab) { this.Tab = tab; }
		public UltraTab Tab { get; private set; }
	}

	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

	public partial class UltraTabPageControl : Panel
	{
	}

	public partial class UltraTabSharedControlsPage : UltraTabPageControl
	{
	}

	public partial class UltraTab
	{
		private string text;

		internal UltraTabControl Owner;
		internal readonly TabPage Header = new TabPage();

		public UltraTabPageControl TabPage { get; set; }

		public string Text
		{
			get { return this.text; }
			set { this.text = value; this.Header.Text = value; }
		}

		public int Index { get { return this.Owner == null ? -1 : this.Owner.Tabs.IndexOf(this); } }
	}

	public partial class UltraTabsCollection
	{
		private readonly UltraTabControl owner;
		private readonly List<UltraTab> list = new List<UltraTab>();

		internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }

		public int Count { get { return this.list.Count; } }
		public UltraTab this[int index] { get { return this.list[index]; } }
		internal int IndexOf(UltraTab tab) { return this.list.IndexOf(tab); }

		public void AddRange(UltraTab[] tabs)
		{
			foreach (UltraTab tab in tabs)
			{
				tab.Owner = this.owner;
				this.list.Add(tab);
				this.owner.HeaderStrip.TabPages.Add(tab.Header);
			}
			if (this.owner.SelectedTab == null && this.list.Count > 0)
				this.owner.SelectedTab = this.list[0];
		}
	}

	public partial class UltraTabControl : Panel, ISupportInitialize
	{
		internal readonly TabControl HeaderStrip = new TabControl();
		private readonly UltraTabsCollection tabs;
		private UltraTab selectedTab;

		public UltraTabControl()
		{
			this.tabs = new UltraTabsCollection(this);
			this.HeaderStrip.Dock = DockStyle.Top;
			this.HeaderStrip.Height = this.HeaderStrip.ItemSize.Height + 4;
			this.HeaderStrip.SelectedIndexChanged += delegate
			{
				int index = this.HeaderStrip.SelectedIndex;
				if (index >= 0 && index < this.tabs.Count)
					this.SelectedTab = this.tabs[index];
			};
			this.Controls.Add(this.HeaderStrip);
		}

		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public UltraTabsCollection Tabs { get { return this.tabs; } }
		public UltraTabSharedControlsPage SharedControlsPage { get; set; }
		/// <summary>
		/// The style is only stored in this stub: the headers are always drawn by the plain
		/// TabControl strip, whereas Infragistics draws the tabs in the chosen style.
		/// </summary>
		public UltraTabControlStyle Style { get; set; }

		public UltraTab SelectedTab
		{
			get { return this.selectedTab; }
			set
			{
				if (value == this.selectedTab)
					return;
				this.selectedTab = value;
				this.ShowSelectedPage();
				if (value != null && this.HeaderStrip.SelectedIndex != value.Index)
					this.HeaderStrip.SelectedIndex = value.Index;
				if (this.SelectedTabChanged != null)
					this.SelectedTabChanged(this, new SelectedTabChangedEventArgs(value));
			}
		}

		private void ShowSelectedPage()
		{
			UltraTabPageControl page = this.selectedTab == null ? null : this.selectedTab.TabPage;
			foreach (Control ctl in this.Controls)
				if (ctl is UltraTabPageControl && ctl != page)
					ctl.Visible = false;
			if (page == null)
				return;
			if (this.SharedControlsPage != null)
			{
				Control[] shared = new Control[this.SharedControlsPage.Controls.Count];
				this.SharedControlsPage.Controls.CopyTo(shared, 0);
				foreach (Control ctl in shared)
					page.Controls.Add(ctl);
			}
			if (page.Parent != this)
				this.Controls.Add(page);
			page.Dock = DockStyle.Fill;
			page.Visible = true;
			page.BringToFront();
		}

		public void BeginInit() { }

		public void EndInit()
		{
			this.HeaderStrip.SendToBack();
			this.ShowSelectedPage();
		}
	}
}
