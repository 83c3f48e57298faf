// Stand-in for Infragistics.Win.UltraWinListView (UltraListView, its items, groups, sub-items and settings):
// a ListView in icon view with the members TimeBiller calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	public enum ItemAlignment { Default, LeftToRight, TopToBottom }
	public enum SelectionType { Default, None, Single, Extended }

	public partial class UltraListViewGroup
	{
		internal readonly ListViewGroup Group = new ListViewGroup();

		public string Text { get { return this.Group.Header; } set { this.Group.Header = value; } }
	}

	public partial class UltraListViewSubItem
	{
		public UltraListViewSubItem(object value, Appearance appearance) { this.Value = value; this.Appearance = appearance; }

		public object Value { get; set; }
		public Appearance Appearance { get; set; }
		public string Text { get { return Convert.ToString(this.Value); } }
	}

	public partial class UltraListViewSubItemColumn
	{
		public UltraListViewSubItemColumn(string key) { this.Key = key; }

		public string Key { get; set; }
	}

	public partial class UltraListViewSubItemsCollection
	{
		private UltraListViewSubItem[] mItems;

		internal UltraListViewSubItemsCollection(UltraListViewSubItem[] items) { this.mItems = items ?? new UltraListViewSubItem[0]; }

		public int Count { get { return this.mItems.Length; } }
		public UltraListViewSubItem this[int index] { get { return this.mItems[index]; } }
	}

	public partial class UltraListViewItem : ListViewItem
	{
		private UltraListViewSubItemsCollection mSubItems;
		private UltraListViewGroup mGroup;
		private Appearance mAppearance;

		/// <summary>
		/// Each sub-item's text is copied into the ListView once, here, so later changes to a
		/// sub-item's Value don't show in the list, unlike the real control, which shows sub-item
		/// values as they change.
		/// </summary>
		public UltraListViewItem(string text, UltraListViewSubItem[] subItems, Appearance appearance) : base(text)
		{
			this.mSubItems = new UltraListViewSubItemsCollection(subItems);
			this.mAppearance = appearance;
			if (subItems != null)
				foreach (UltraListViewSubItem sub in subItems)
					base.SubItems.Add(sub.Text);
		}

		public string Key { get { return this.Name; } set { this.Name = value; } }
		public new UltraListViewSubItemsCollection SubItems { get { return this.mSubItems; } }
		public Appearance Appearance { get { return this.mAppearance ?? (this.mAppearance = new Appearance()); } }

		public new UltraListViewGroup Group
		{
			get { return this.mGroup; }
			set { this.mGroup = value; base.Group = value == null ? null : value.Group; }
		}

		internal void ApplyAppearance()
		{
			// Only an integer Image is applied as an image index, and only from OnVisibleChanged,
			// so an Image object or any other Appearance setting is ignored here, while the real
			// control draws them.
			if (this.mAppearance != null && this.mAppearance.Image is int index)
				this.ImageIndex = index;
		}
	}

	public partial class UltraListViewItemsCollection : IEnumerable
	{
		private ListView.ListViewItemCollection mItems;

		internal UltraListViewItemsCollection(ListView.ListViewItemCollection items) { this.mItems = items; }

		public void AddRange(UltraListViewItem[] items) { this.mItems.AddRange(items); }
		public int Count { get { return this.mItems.Count; } }
		public UltraListViewItem this[int index] { get { return (UltraListViewItem)this.mItems[index]; } }
		public IEnumerator GetEnumerator() { return this.mItems.GetEnumerator(); }
	}

	public partial class UltraListViewSelectedItemsCollection
	{
		private ListView mView;

		internal UltraListViewSelectedItemsCollection(ListView view) { this.mView = view; }

		public void Add(UltraListViewItem item) { item.Selected = true; }

		public void Clear()
		{
			foreach (ListViewItem item in this.mView.Items)
				item.Selected = false;
		}

		public int Count { get { return this.mView.SelectedIndices.Count; } }
		public UltraListViewItem this[int index] { get { return (UltraListViewItem)this.mView.Items[this.mView.SelectedIndices[index]]; } }
	}

	public partial class UltraListViewGroupsCollection
	{
		private ListView mView;
		private System.Collections.Generic.List<UltraListViewGroup> mList = new System.Collections.Generic.List<UltraListViewGroup>();

		internal UltraListViewGroupsCollection(ListView view) { this.mView = view; }

		public void AddRange(UltraListViewGroup[] groups)
		{
			foreach (UltraListViewGroup g in groups)
			{
				this.mList.Add(g);
				this.mView.Groups.Add(g.Group);
			}
		}

		public UltraListViewGroup this[int index] { get { return this.mList[index]; } }
	}

	public partial class UltraListViewSubItemColumnsCollection
	{
		private ListView mView;

		internal UltraListViewSubItemColumnsCollection(ListView view) { this.mView = view; }

		public void AddRange(UltraListViewSubItemColumn[] columns)
		{
			foreach (UltraListViewSubItemColumn col in columns)
				this.mView.Columns.Add(col.Key, col.Key);
		}
	}

	public partial class UltraListViewItemSettings
	{
		private ListView mView;

		internal UltraListViewItemSettings(ListView view) { this.mView = view; }

		public DefaultableBoolean AllowEdit
		{
			get { return this.mView.LabelEdit ? DefaultableBoolean.True : DefaultableBoolean.False; }
			set { this.mView.LabelEdit = value == DefaultableBoolean.True; }
		}

		public bool HideSelection { get { return this.mView.HideSelection; } set { this.mView.HideSelection = value; } }

		public SelectionType SelectionType
		{
			get { return this.mView.MultiSelect ? SelectionType.Extended : SelectionType.Single; }
			// None only turns off multi-select here, so the user can still select one item, unlike
			// the real control, where None allows no selection at all.
			set { this.mView.MultiSelect = value != SelectionType.Single && value != SelectionType.None; }
		}
	}

	public partial class UltraListViewIconsSettings
	{
		private ListView mView;

		internal UltraListViewIconsSettings(ListView view) { this.mView = view; }

		/// <summary>
		/// This value is only stored and never passed to the ListView, so the items keep their
		/// default size, unlike the real setting, which sizes icon items.
		/// </summary>
		public Size ItemSize { get; set; }

		public ItemAlignment Alignment
		{
			get { return this.mView.Alignment == ListViewAlignment.Left ? ItemAlignment.TopToBottom : ItemAlignment.Default; }
			set { this.mView.Alignment = value == ItemAlignment.TopToBottom ? ListViewAlignment.Left : ListViewAlignment.Top; }
		}

		public ImageList ImageList { get { return this.mView.LargeImageList; } set { this.mView.LargeImageList = value; } }
	}

	// The list view: a ListView of UltraListViewItem in large-icon view, grouped.
	public partial class UltraListView : ListView, ISupportInitialize
	{
		private UltraListViewGroupsCollection mGroups;
		private UltraListViewItemSettings mItemSettings;
		private UltraListViewIconsSettings mIcons;
		private UltraListViewSubItemColumnsCollection mColumns;

		public UltraListView()
		{
			this.View = System.Windows.Forms.View.LargeIcon;
			this.mGroups = new UltraListViewGroupsCollection(this);
			this.mItemSettings = new UltraListViewItemSettings(this);
			this.mIcons = new UltraListViewIconsSettings(this);
			this.mColumns = new UltraListViewSubItemColumnsCollection(this);
		}

		/// <summary>
		/// BeginInit and EndInit do nothing here, so settings applied between them take effect at
		/// once instead of waiting for EndInit.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }

		public new UltraListViewGroupsCollection Groups { get { return this.mGroups; } }
		public new UltraListViewItemsCollection Items { get { return new UltraListViewItemsCollection(base.Items); } }
		public new UltraListViewSelectedItemsCollection SelectedItems { get { return new UltraListViewSelectedItemsCollection(this); } }
		public UltraListViewSubItemColumnsCollection SubItemColumns { get { return this.mColumns; } }
		public UltraListViewItemSettings ItemSettings { get { return this.mItemSettings; } }
		public UltraListViewIconsSettings ViewSettingsIcons { get { return this.mIcons; } }

		// The size an icon item takes: its image with two lines of text below, as wide as the widest caption.
		public Size ItemSizeResolved
		{
			get
			{
				if (!this.mIcons.ItemSize.IsEmpty)
					return this.mIcons.ItemSize;
				Size image = this.LargeImageList != null ? this.LargeImageList.ImageSize : new Size(32, 32);
				int width = image.Width;
				foreach (ListViewItem item in base.Items)
					width = Math.Max(width, TextRenderer.MeasureText(item.Text, this.Font).Width);
				return new Size(width, image.Height + 2 * this.Font.Height);
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			foreach (ListViewItem item in base.Items)
				(item as UltraListViewItem)?.ApplyAppearance();
			base.OnVisibleChanged(e);
		}
	}
}
