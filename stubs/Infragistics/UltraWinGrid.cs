// Stand-in for Infragistics.Win.UltraWinGrid (UltraGrid and its layout, bands, columns, rows): a DataGridView
// bound to a DataView over the grid's DataSource, with the members TimeBiller calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
	public enum AllowAddNew { Default, No, Yes }
	public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect, CellSelect }
	public enum ChildRow { First, Last }
	public enum SiblingRow { First, Last, Next, Previous }
	public enum ColumnAutoSizeMode { Default, None, VisibleRows, AllRowsInBand, SiblingRowsOnly }
	public enum ColumnStyle { Default, Edit, DropDown, DropDownList, DropDownValidate }
	public enum ExcludeFromColumnChooser { Default, True, False }
	public enum FilterComparisionOperator { Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo }
	public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }
	public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
	public enum ScrollStyle { Default, Deferred, Immediate }
	public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
	public enum TabNavigation { NextCell, NextControl, NextControlOnLastCell }
	public enum ViewStyle { SingleBand, MultiBand }
	public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }

	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
	public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
	public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
	public delegate void BeforeColumnChooserDisplayedEventHandler(object sender, BeforeColumnChooserDisplayedEventArgs e);

	public partial class InitializeLayoutEventArgs : EventArgs
	{
		public InitializeLayoutEventArgs(UltraGridLayout layout) { this.Layout = layout; }
		public UltraGridLayout Layout { get; }
	}

	public partial class AfterSelectChangeEventArgs : EventArgs { }

	public partial class DoubleClickRowEventArgs : EventArgs
	{
		public DoubleClickRowEventArgs(UltraGridRow row) { this.Row = row; }
		public UltraGridRow Row { get; }
	}

	public partial class ErrorEventArgs : EventArgs
	{
		public ErrorEventArgs(string errorText) { this.ErrorText = errorText; }
		public string ErrorText { get; set; }
	}

	public partial class BeforeColumnChooserDisplayedEventArgs : CancelEventArgs { }

	// The grid: a DataGridView showing a DataView of the bound table; DisplayLayout describes its one band.
	public partial class UltraGrid : UltraGridBase, ISupportInitialize
	{
		private object mSource;
		private string mMember = "";
		private DataView mView;
		private UltraGridLayout mLayout;
		private Selected mSelected;
		private RowsCollection mRows;
		private int mActiveIndex = -1;
		private bool mInInit;

		public event InitializeLayoutEventHandler InitializeLayout;
		public event EventHandler AfterRowActivate;
		public event AfterSelectChangeEventHandler AfterSelectChange;
		public event DoubleClickRowEventHandler DoubleClickRow;
		public event ErrorEventHandler Error;
		public event BeforeColumnChooserDisplayedEventHandler BeforeColumnChooserDisplayed;

		// The column chooser: a check list of the columns of the first band; unchecked columns are hidden.
		public void ShowColumnChooser()
		{
			BeforeColumnChooserDisplayedEventArgs e = new BeforeColumnChooserDisplayedEventArgs();
			if (this.BeforeColumnChooserDisplayed != null)
				this.BeforeColumnChooserDisplayed(this, e);
			if (e.Cancel || this.DisplayLayout.Bands.Count == 0)
				return;
			using (Form dlg = new Form())
			{
				CheckedListBox list = new CheckedListBox();
				List<UltraGridColumn> cols = new List<UltraGridColumn>();
				foreach (UltraGridColumn col in this.DisplayLayout.Bands[0].Columns)
				{
					if (col.ExcludeFromColumnChooser == ExcludeFromColumnChooser.True)
						continue;
					cols.Add(col);
					list.Items.Add(col.Header.Caption, !col.Hidden);
				}
				list.Dock = DockStyle.Fill;
				list.CheckOnClick = true;
				dlg.Text = "Columns";
				dlg.Controls.Add(list);
				dlg.StartPosition = FormStartPosition.CenterParent;
				dlg.ShowDialog(this.FindForm());
				for (int i = 0; i < cols.Count; i++)
					cols[i].Hidden = !list.GetItemChecked(i);
			}
		}

		public UltraGrid()
		{
			this.mLayout = new UltraGridLayout(this);
			this.mSelected = new Selected(this);
			this.mRows = new RowsCollection(this);
			// Adding rows stays off: ApplyLayout ignores Override.AllowAddNew, which in
			// Infragistics lets the user add rows.
			this.AllowUserToAddRows = false;
			this.DataBindingComplete += delegate { this.ApplyLayout(); };
			this.CurrentCellChanged += delegate { this.CheckActiveRow(); };
			this.SelectionChanged += delegate { this.AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs()); };
			this.CellDoubleClick += delegate(object s, DataGridViewCellEventArgs e)
			{
				if (e.RowIndex >= 0)
					this.DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(this.RowAt(e.RowIndex)));
			};
			this.CellFormatting += delegate(object s, DataGridViewCellFormattingEventArgs e)
			{
				// A column with a value list shows the item's text for the cell's value.
				UltraGridColumn col = e.ColumnIndex < 0 ? null : this.mLayout.Bands[0].Columns.Find(base.Columns[e.ColumnIndex].DataPropertyName);
				ValueListItem item = col == null || col.ValueList == null ? null : col.ValueList.ValueListItems.FindByDataValue(e.Value);
				if (item != null)
				{
					e.Value = item.DisplayText;
					e.FormattingApplied = true;
				}
			};
			this.DataError += delegate(object s, DataGridViewDataErrorEventArgs e)
			{
				e.ThrowException = false;
				this.Error?.Invoke(this, new ErrorEventArgs(e.Exception != null ? e.Exception.Message : string.Empty));
			};
		}

		public void BeginInit() { this.mInInit = true; }
		public void EndInit() { this.mInInit = false; this.ApplyLayout(); }

		public UltraGridLayout DisplayLayout { get { return this.mLayout; } }
		public Selected Selected { get { return this.mSelected; } }
		public RowsCollection Rows { get { return this.mRows; } }
		internal DataView View { get { return this.mView; } }

		public new string DataMember
		{
			get { return this.mMember; }
			set { this.mMember = value ?? ""; if (this.mSource != null) this.Bind(); }
		}

		public new object DataSource
		{
			get { return this.mSource; }
			// Only a DataSet, DataTable or DataView gets columns, a layout and InitializeLayout;
			// any other source goes to the DataGridView as is, whereas Infragistics builds bands
			// for any bindable list.
			set { this.mSource = value; this.Bind(); }
		}

		private DataTable ResolveTable()
		{
			if (this.mSource is DataSet ds)
			{
				if (this.mMember.Length > 0 && ds.Tables.Contains(this.mMember))
					return ds.Tables[this.mMember];
				return ds.Tables.Count > 0 ? ds.Tables[0] : null;
			}
			if (this.mSource is DataTable dt)
				return dt;
			if (this.mSource is DataView dv)
				return dv.Table;
			return null;
		}

		// Binds to the source's table, builds the band's columns from it and raises InitializeLayout.
		private void Bind()
		{
			DataTable table = this.ResolveTable();
			this.mActiveIndex = -1;
			if (table == null)
			{
				this.mView = null;
				base.DataSource = this.mSource;
				return;
			}
			this.mView = new DataView(table);
			this.mLayout.Bands[0].SetTable(table);
			base.DataMember = "";
			base.DataSource = this.mView;
			this.InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(this.mLayout));
			this.mLayout.ApplyPending();
			this.mLayout.Bands[0].ApplyFilters();
			this.ApplyLayout();
		}

		// Carries the layout's settings over to the DataGridView.
		internal void ApplyLayout()
		{
			if (this.mInInit)
				return;
			UltraGridOverride ov = this.mLayout.Override;
			this.SelectionMode = ov.CellClickAction == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
			this.MultiSelect = ov.SelectTypeRow != SelectType.Single && ov.SelectTypeRow != SelectType.None;
			this.AllowUserToDeleteRows = ov.AllowDelete != DefaultableBoolean.False;
			this.ReadOnly = ov.AllowUpdate == DefaultableBoolean.False;
			this.RowHeadersVisible = ov.RowSelectors != DefaultableBoolean.False;
			this.StandardTab = this.mLayout.TabNavigation != TabNavigation.NextCell;
			foreach (UltraGridColumn col in this.mLayout.Bands[0].Columns)
				col.ApplyTo(this.GridColumn(col.Key));
			List<UltraGridColumn> order = new List<UltraGridColumn>();
			foreach (UltraGridColumn col in this.mLayout.Bands[0].Columns)
				order.Add(col);
			order.Sort((a, b) => a.PositionValue != b.PositionValue ? a.PositionValue.CompareTo(b.PositionValue) : a.ColumnIndex.CompareTo(b.ColumnIndex));
			int pos = 0;
			foreach (UltraGridColumn col in order)
			{
				DataGridViewColumn gc = this.GridColumn(col.Key);
				if (gc != null)
					gc.DisplayIndex = pos++;
			}
		}

		internal DataGridViewColumn GridColumn(string key)
		{
			foreach (DataGridViewColumn gc in this.Columns)
				if (string.Equals(gc.DataPropertyName, key, StringComparison.OrdinalIgnoreCase))
					return gc;
			return null;
		}

		internal int RowCount { get { return base.Rows.Count - (this.AllowUserToAddRows ? 1 : 0); } }

		internal UltraGridRow RowAt(int index)
		{
			if (index < 0 || index >= this.RowCount)
				return null;
			DataRowView drv = base.Rows[index].DataBoundItem as DataRowView;
			return drv == null ? null : new UltraGridRow(this, drv.Row);
		}

		internal int IndexOf(DataRow row)
		{
			for (int i = 0; i < this.RowCount; i++)
				if (base.Rows[i].DataBoundItem is DataRowView drv && drv.Row == row)
					return i;
			return -1;
		}

		internal DataGridViewRow GridRow(DataRow row)
		{
			int i = this.IndexOf(row);
			return i < 0 ? null : base.Rows[i];
		}

		private void CheckActiveRow()
		{
			int index = this.CurrentCell == null ? -1 : this.CurrentCell.RowIndex;
			if (index == this.mActiveIndex)
				return;
			this.mActiveIndex = index;
			if (index >= 0)
				this.AfterRowActivate?.Invoke(this, EventArgs.Empty);
		}

		public UltraGridRow ActiveRow
		{
			get { return this.CurrentCell == null ? null : this.RowAt(this.CurrentCell.RowIndex); }
			set
			{
				if (value == null)
				{
					this.CurrentCell = null;
					return;
				}
				DataGridViewRow gr = this.GridRow(value.DataRow);
				if (gr == null)
					return;
				foreach (DataGridViewCell cell in gr.Cells)
					if (cell.Visible)
					{
						this.CurrentCell = cell;
						break;
					}
			}
		}

		public UltraGridRow GetRow(ChildRow child)
		{
			return child == ChildRow.First ? this.RowAt(0) : this.RowAt(this.RowCount - 1);
		}
	}

	// The grid's display layout: its band, the overrides, value lists, and Save/Load of the column layout.
	public partial class UltraGridLayout
	{
		private UltraGrid grid;
		private BandsCollection mBands;
		private UltraGridOverride overrideObj;
		private ValueListsCollection mValueLists;

		internal UltraGridLayout(UltraGrid grid)
		{
			this.grid = grid;
			this.mBands = new BandsCollection(this);
			this.overrideObj = new UltraGridOverride(this);
			this.mValueLists = new ValueListsCollection();
		}

		internal UltraGrid OwnerGrid { get { return this.grid; } }
		public BandsCollection Bands { get { return this.mBands; } }
		public UltraGridOverride Override { get { return this.overrideObj; } }
		public ValueListsCollection ValueLists { get { return this.mValueLists; } }
		/// <summary>
		/// These and the scroll and view settings below are stored only: the grid shows no caption
		/// and takes none of these looks, unlike Infragistics.
		/// </summary>
		public Appearance Appearance { get; set; }
		public Appearance CaptionAppearance { get; set; }
		public DefaultableBoolean CaptionVisible { get; set; }
		public ScrollBounds ScrollBounds { get; set; }
		public ScrollStyle ScrollStyle { get; set; }
		public TabNavigation TabNavigation { get; set; }
		public ViewStyle ViewStyle { get; set; }
		public ViewStyleBand ViewStyleBand { get; set; }

		// The grid's display as elements: the rows shown, each holding its visible cells.
		public UltraGridUIElement UIElement
		{
			get
			{
				UltraGridUIElement root = new UltraGridUIElement(null, this.grid.ClientRectangle, this.grid);
				int first = Math.Max(this.grid.FirstDisplayedScrollingRowIndex, 0);
				for (int i = first; i < this.grid.RowCount; i++)
				{
					Rectangle rect = this.grid.GetRowDisplayRectangle(i, false);
					if (rect.IsEmpty)
						break;
					UltraGridRow row = this.grid.RowAt(i);
					UIElement rowElem = new UIElement(root, rect, row);
					foreach (UltraGridColumn col in this.mBands[0].Columns)
					{
						DataGridViewColumn gc = this.grid.GridColumn(col.Key);
						if (gc != null && gc.Visible)
							new UIElement(rowElem, this.grid.GetCellDisplayRectangle(gc.Index, i, false), new UltraGridCell(row, col));
					}
				}
				return root;
			}
		}
	}

	[Serializable]
	public partial class BandsCollection : IEnumerable
	{
		private List<UltraGridBand> mList = new List<UltraGridBand>();

		/// <summary>
		/// Always exactly one band, whatever the data, unlike Infragistics, whose bands follow the
		/// relations of a DataSet.
		/// </summary>
		internal BandsCollection(UltraGridLayout layout) { this.mList.Add(new UltraGridBand(layout)); }

		public UltraGridBand this[int index] { get { return this.mList[index]; } }
		public int Count { get { return this.mList.Count; } }
		public IEnumerator GetEnumerator() { return this.mList.GetEnumerator(); }
	}

	public partial class UltraGridBand
	{
		private UltraGridLayout layout;
		private ColumnsCollection mColumns;
		private ColumnFiltersCollection mFilters;

		internal UltraGridBand(UltraGridLayout layout)
		{
			this.layout = layout;
			this.mColumns = new ColumnsCollection();
			this.mFilters = new ColumnFiltersCollection(this);
		}

		internal UltraGridLayout OwnerLayout { get { return this.layout; } }
		public ColumnsCollection Columns { get { return this.mColumns; } }
		public ColumnFiltersCollection ColumnFilters { get { return this.mFilters; } }

		// One column per column of the table; columns already known by key keep their settings.
		internal void SetTable(DataTable table)
		{
			List<UltraGridColumn> cols = new List<UltraGridColumn>();
			foreach (DataColumn dc in table.Columns)
			{
				UltraGridColumn col = this.mColumns.Find(dc.ColumnName) ?? new UltraGridColumn(this, dc.ColumnName, dc.Ordinal);
				col.ColumnIndex = dc.Ordinal;
				cols.Add(col);
			}
			this.mColumns.Reset(cols);
		}

		// Turns the column filters into the row filter of the grid's view.
		internal void ApplyFilters()
		{
			DataView view = this.layout.OwnerGrid.View;
			if (view != null)
				view.RowFilter = this.mFilters.ToRowFilter();
		}
	}

	public partial class ColumnsCollection : IEnumerable
	{
		private List<UltraGridColumn> mList = new List<UltraGridColumn>();

		internal void Reset(List<UltraGridColumn> cols) { this.mList = cols; }

		// Puts the column at the given place among the columns shown; the others move up or down one.
		internal void MoveTo(UltraGridColumn col, int position)
		{
			List<UltraGridColumn> order = new List<UltraGridColumn>(this.mList);
			order.Sort((a, b) => a.PositionValue != b.PositionValue ? a.PositionValue.CompareTo(b.PositionValue) : a.ColumnIndex.CompareTo(b.ColumnIndex));
			order.Remove(col);
			order.Insert(Math.Max(0, Math.Min(position, order.Count)), col);
			for (int i = 0; i < order.Count; i++)
				order[i].PositionValue = i;
		}

		internal UltraGridColumn Find(string key)
		{
			foreach (UltraGridColumn col in this.mList)
				if (string.Equals(col.Key, key, StringComparison.OrdinalIgnoreCase))
					return col;
			return null;
		}

		public UltraGridColumn this[string key]
		{
			get
			{
				UltraGridColumn col = this.Find(key);
				if (col == null)
					throw new ArgumentException("Key not found: " + key, nameof(key));
				return col;
			}
		}

		public UltraGridColumn this[int index] { get { return this.mList[index]; } }
		public int Count { get { return this.mList.Count; } }
		public ColumnEnumerator GetEnumerator() { return new ColumnEnumerator(this.mList); }
		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	}

	public partial class ColumnEnumerator : IEnumerator
	{
		private List<UltraGridColumn> mList;
		private int mPos = -1;

		internal ColumnEnumerator(List<UltraGridColumn> list) { this.mList = list; }

		public UltraGridColumn Current { get { return this.mList[this.mPos]; } }
		object IEnumerator.Current { get { return this.Current; } }
		public bool MoveNext() { return ++this.mPos < this.mList.Count; }
		public void Reset() { this.mPos = -1; }
	}

	// A column's header: caption, place among the visible columns, and its appearance.
	public partial class HeaderBase
	{
		internal UltraGridColumn mColumn;
		internal string mCaption;
		private Appearance mAppearance;

		internal HeaderBase(UltraGridColumn column) { this.mColumn = column; }

		public string Caption
		{
			get { return this.mCaption ?? this.mColumn.Key; }
			set { this.mCaption = value; this.mColumn.Changed(); }
		}

		public int VisiblePosition
		{
			get { return this.mColumn.PositionValue; }
			set { this.mColumn.OwnerBand.Columns.MoveTo(this.mColumn, value); this.mColumn.ApplyLayout(); }
		}

		public Appearance Appearance { get { return this.mAppearance ?? (this.mAppearance = new Appearance()); } }
	}

	public partial class UltraGridColumn
	{
		private UltraGridBand band;
		private ColumnHeader header;
		private bool mHidden;
		private int mWidth;
		private Appearance mCellAppearance;
		private Activation mActivation;

		internal UltraGridColumn(UltraGridBand band, string key, int index)
		{
			this.band = band;
			this.Key = key;
			this.ColumnIndex = index;
			this.PositionValue = index;
			this.header = new ColumnHeader(this);
		}

		internal UltraGridBand OwnerBand { get { return this.band; } }
		internal int ColumnIndex;
		internal int PositionValue;

		public int Index { get { return this.ColumnIndex; } }
		public HeaderBase Header { get { return this.header; } }
		public bool Hidden { get { return this.mHidden; } set { this.mHidden = value; this.Changed(); } }
		public string Format { get { return this.format; } set { this.format = value; this.Changed(); } }
		public Activation CellActivation { get { return this.mActivation; } set { this.mActivation = value; this.Changed(); } }
		public Appearance CellAppearance { get { return this.mCellAppearance ?? (this.mCellAppearance = new Appearance()); } }
		public DefaultableBoolean AllowRowFiltering { get { return this.allowRowFiltering; } set { this.allowRowFiltering = value; } }
		public ExcludeFromColumnChooser ExcludeFromColumnChooser { get { return this.excludeFromColumnChooser; } set { this.excludeFromColumnChooser = value; } }
		/// <summary>
		/// Editor, ValueList's drop-down, Style and AllowRowFiltering take no effect: cells always
		/// use the DataGridView's text box and no filter row shows, unlike Infragistics.
		/// </summary>
		public EmbeddableEditorBase Editor { get; set; }
		public ValueList ValueList { get; set; }
		public ColumnStyle Style { get; set; }

		public int Width
		{
			get
			{
				DataGridViewColumn gc = this.GridColumn();
				return gc != null ? gc.Width : this.mWidth;
			}
			set { this.mWidth = value; this.Changed(); }
		}

		internal void Changed() { this.ApplyTo(this.GridColumn()); }

		internal void ApplyTo(DataGridViewColumn gc)
		{
			if (gc == null)
				return;
			gc.HeaderText = this.header.Caption;
			gc.Visible = !this.mHidden;
			if (this.mWidth > 0)
				gc.Width = this.mWidth;
			if (this.format != null)
				gc.DefaultCellStyle.Format = this.format;
			// ActivateOnly leaves the cell editable here and Disabled only makes it read-only; in
			// Infragistics neither allows editing and Disabled cells can't be activated.
			if (this.mActivation == Activation.Disabled || this.mActivation == Activation.NoEdit)
				gc.ReadOnly = true;
			HAlign align = this.mCellAppearance == null ? HAlign.Default : this.mCellAppearance.TextHAlign;
			if (align == HAlign.Right)
				gc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			else if (align == HAlign.Center)
				gc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		}
	}

	public partial class ColumnFiltersCollection
	{
		private UltraGridBand mBand;
		private Dictionary<string, ColumnFilter> mFilters = new Dictionary<string, ColumnFilter>(StringComparer.OrdinalIgnoreCase);

		internal ColumnFiltersCollection(UltraGridBand band) { this.mBand = band; }

		public ColumnFilter this[string key]
		{
			get
			{
				ColumnFilter f;
				if (!this.mFilters.TryGetValue(key, out f))
					this.mFilters[key] = f = new ColumnFilter(this.mBand, key);
				return f;
			}
		}

		internal string ToRowFilter()
		{
			List<string> parts = new List<string>();
			foreach (ColumnFilter f in this.mFilters.Values)
				parts.AddRange(f.FilterConditions.ToExpressions());
			return string.Join(" AND ", parts.ToArray());
		}
	}

	public partial class ColumnFilter
	{
		internal ColumnFilter(UltraGridBand band, string key) { this.FilterConditions = new FilterConditionsCollection(band, key); }

		public FilterConditionsCollection FilterConditions { get; }
	}

	public partial class FilterConditionsCollection
	{
		private UltraGridBand mBand;
		private string mKey;
		private List<FilterCondition> mList = new List<FilterCondition>();

		internal FilterConditionsCollection(UltraGridBand band, string key) { this.mBand = band; this.mKey = key; }

		public FilterCondition Add(FilterComparisionOperator op, object value)
		{
			FilterCondition cond = new FilterCondition(op, value);
			this.mList.Add(cond);
			this.mBand.ApplyFilters();
			return cond;
		}

		public void Clear()
		{
			this.mList.Clear();
			this.mBand.ApplyFilters();
		}

		internal IEnumerable<string> ToExpressions()
		{
			foreach (FilterCondition c in this.mList)
				yield return "[" + this.mKey + "] " + c.OperatorText + " " + c.ValueText;
		}
	}

	public partial class FilterCondition
	{
		internal FilterCondition(FilterComparisionOperator op, object value) { this.ComparisionOperator = op; this.CompareValue = value; }

		public FilterComparisionOperator ComparisionOperator { get; }
		public object CompareValue { get; }

		internal string OperatorText
		{
			get
			{
				switch (this.ComparisionOperator)
				{
					case FilterComparisionOperator.NotEquals: return "<>";
					case FilterComparisionOperator.LessThan: return "<";
					case FilterComparisionOperator.LessThanOrEqualTo: return "<=";
					case FilterComparisionOperator.GreaterThan: return ">";
					case FilterComparisionOperator.GreaterThanOrEqualTo: return ">=";
					default: return "=";
				}
			}
		}

		internal string ValueText
		{
			get
			{
				object v = this.CompareValue;
				if (v is string s)
					return "'" + s.Replace("'", "''") + "'";
				if (v is DateTime d)
					return "#" + d.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#";
				return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
			}
		}
	}

	public partial class UltraGridOverride
	{
		private UltraGridLayout layout;
		private Appearance mCellApp;

		internal UltraGridOverride(UltraGridLayout layout) { this.layout = layout; }

		private void Changed() { if (this.layout != null && this.layout.OwnerGrid != null) this.layout.OwnerGrid.ApplyLayout(); }

		public CellClickAction CellClickAction { get { return this.cellClickAction; } set { this.cellClickAction = value; this.Changed(); } }
		public AllowAddNew AllowAddNew { get { return this.allowAddNew; } set { this.allowAddNew = value; this.Changed(); } }
		public DefaultableBoolean AllowDelete { get { return this.allowDelete; } set { this.allowDelete = value; this.Changed(); } }
		public DefaultableBoolean AllowUpdate { get { return this.allowUpdate; } set { this.allowUpdate = value; this.Changed(); } }
		public DefaultableBoolean RowSelectors { get { return this.rowSelectors; } set { this.rowSelectors = value; this.Changed(); } }
		public SelectType SelectTypeRow { get { return this.selectTypeRow; } set { this.selectTypeRow = value; this.Changed(); } }
		public Appearance CellAppearance { get { return this.mCellApp ?? (this.mCellApp = new Appearance()); } }
		/// <summary>
		/// From here down the settings are stored only: no group-by, column autosizing, header
		/// click actions or cell and column selection modes take effect as they do in Infragistics.
		/// </summary>
		public DefaultableBoolean AllowGroupBy { get { return this.allowGroupBy; } set { this.allowGroupBy = value; } }
		public ColumnAutoSizeMode ColumnAutoSizeMode { get { return this.columnAutoSizeMode; } set { this.columnAutoSizeMode = value; } }
		public HeaderClickAction HeaderClickAction { get { return this.headerClickAction; } set { this.headerClickAction = value; } }
		public SelectType SelectTypeCell { get { return this.selectTypeCell; } set { this.selectTypeCell = value; } }
		public SelectType SelectTypeCol { get { return this.selectTypeCol; } set { this.selectTypeCol = value; } }
		public SelectType SelectTypeGroupByRow { get { return this.selectTypeGroupByRow; } set { this.selectTypeGroupByRow = value; } }
		public Appearance CardAreaAppearance { get; set; }
		public Appearance HeaderAppearance { get; set; }
		public Appearance RowAlternateAppearance { get; set; }
		public Appearance RowSelectorAppearance { get; set; }
		public Appearance SelectedRowAppearance { get; set; }
	}

	public partial class ValueListsCollection
	{
		private Dictionary<string, ValueList> mLists = new Dictionary<string, ValueList>(StringComparer.OrdinalIgnoreCase);

		public ValueList Add(string key)
		{
			ValueList list = new ValueList();
			this.mLists[key] = list;
			return list;
		}

		public ValueList this[string key] { get { return this.mLists[key]; } }
	}

	// A row of the grid: a data row of the bound table, shown at some place in the DataGridView.
	public partial class UltraGridRow
	{
		private UltraGrid mGrid;

		internal UltraGridRow(UltraGrid grid, DataRow row) { this.mGrid = grid; this.DataRow = row; }

		internal DataRow DataRow { get; }
		public UltraGridBand Band { get { return this.mGrid.DisplayLayout.Bands[0]; } }

		public object GetCellValue(UltraGridColumn column) { return this.DataRow[column.Key]; }
		/// <summary>
		/// No row has children here, so HasChild is always false, GetChild always null and
		/// ExpandAncestors does nothing, unlike rows in an Infragistics hierarchy.
		/// </summary>
		public bool HasChild() { return false; }
		public UltraGridRow GetChild(ChildRow child) { return null; }
		public void ExpandAncestors() { }

		public UltraGridRow GetSibling(SiblingRow sibling)
		{
			int i = this.mGrid.IndexOf(this.DataRow);
			switch (sibling)
			{
				case SiblingRow.First: return this.mGrid.RowAt(0);
				case SiblingRow.Last: return this.mGrid.RowAt(this.mGrid.RowCount - 1);
				case SiblingRow.Previous: return i < 0 ? null : this.mGrid.RowAt(i - 1);
				default: return i < 0 ? null : this.mGrid.RowAt(i + 1);
			}
		}

		public bool Selected
		{
			get { DataGridViewRow gr = this.mGrid.GridRow(this.DataRow); return gr != null && gr.Selected; }
			set { DataGridViewRow gr = this.mGrid.GridRow(this.DataRow); if (gr != null) gr.Selected = value; }
		}

		public UIElement GetUIElement()
		{
			int i = this.mGrid.IndexOf(this.DataRow);
			return new UIElement(null, i < 0 ? Rectangle.Empty : this.mGrid.GetRowDisplayRectangle(i, false), this);
		}

		/// <summary>
		/// Each lookup makes a new wrapper, so one row can come back as different objects and
		/// Equals compares the data row; Infragistics keeps one object per row.
		/// </summary>
		public override bool Equals(object obj) { return obj is UltraGridRow r && r.DataRow == this.DataRow; }
		public override int GetHashCode() { return this.DataRow.GetHashCode(); }
	}

	public partial class UltraGridCell
	{
		internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { this.Row = row; this.Column = column; }

		public UltraGridRow Row { get; }
		public UltraGridColumn Column { get; }
	}

	public partial class RowEnumerator : IEnumerator, IDisposable
	{
		private List<UltraGridRow> mList;
		private int mPos = -1;

		internal RowEnumerator(List<UltraGridRow> list) { this.mList = list; }

		public UltraGridRow Current { get { return this.mList[this.mPos]; } }
		object IEnumerator.Current { get { return this.Current; } }
		public bool MoveNext() { return ++this.mPos < this.mList.Count; }
		public void Reset() { this.mPos = -1; }
		public void Dispose() { }
	}

	// The rows of the grid in the order shown.
	public partial class RowsCollection : IEnumerable
	{
		private UltraGrid mGrid;

		internal RowsCollection(UltraGrid grid) { this.mGrid = grid; }

		public int Count { get { return this.mGrid.RowCount; } }
		public UltraGridRow this[int index] { get { return this.mGrid.RowAt(index); } }

		public RowEnumerator GetEnumerator()
		{
			List<UltraGridRow> list = new List<UltraGridRow>();
			for (int i = 0; i < this.mGrid.RowCount; i++)
				list.Add(this.mGrid.RowAt(i));
			return new RowEnumerator(list);
		}

		// The rows are flat (no group-by bands), so there is nothing to expand or collapse.
		public void ExpandAll(bool recursive) { }
		public void CollapseAll(bool recursive) { }

		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	}

	public partial class Selected
	{
		private UltraGrid mGrid;

		internal Selected(UltraGrid grid) { this.mGrid = grid; }

		/// <summary>
		/// A new snapshot on each read, not a collection that follows the selection as in
		/// Infragistics.
		/// </summary>
		public SelectedRowsCollection Rows { get { return new SelectedRowsCollection(this.mGrid); } }
	}

	// The selected rows, in the order shown.
	public partial class SelectedRowsCollection : IEnumerable
	{
		private List<UltraGridRow> mList = new List<UltraGridRow>();

		internal SelectedRowsCollection(UltraGrid grid)
		{
			List<int> idx = new List<int>();
			foreach (DataGridViewRow gr in ((DataGridView)grid).SelectedRows)
				idx.Add(gr.Index);
			// Without whole-row selection, rows of selected cells count as selected rows here;
			// Infragistics keeps selected cells apart in Selected.Cells.
			if (idx.Count == 0 && grid.SelectionMode != DataGridViewSelectionMode.FullRowSelect)
				foreach (DataGridViewCell cell in grid.SelectedCells)
					if (!idx.Contains(cell.RowIndex))
						idx.Add(cell.RowIndex);
			idx.Sort();
			foreach (int i in idx)
			{
				UltraGridRow row = grid.RowAt(i);
				if (row != null)
					this.mList.Add(row);
			}
		}

		public int Count { get { return this.mList.Count; } }
		public UltraGridRow this[int index] { get { return this.mList[index]; } }
		public RowEnumerator GetEnumerator() { return new RowEnumerator(this.mList); }
		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	}
}
