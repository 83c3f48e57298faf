// Stand-in members of the UltraWinGrid classes (layout, band, column, header, row, rows, grid) that
// the first commit's UltraWinGrid code calls and the app does not, and the helper types those members name: resolved style
// values, auto-sizing, the row-layout manager of a band, the elements and event args of its resize code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	internal enum PropertyIds
	{
		Add, Layouts, DefaultSelectedBackColor, DefaultSelectedForeColor, SelectionOverlayBorderThickness,
		SpecialRowPromptField, GroupByRowAppearance, GroupByRowConnectorAppearance, FilterOperandDropDownItems
	}

	/// Resolved property values cached per object until one of its settings changes.
	internal static class StyleUtils
	{
		internal enum CachedProperty { BorderStyleTemplateAddRow, BorderStyleFilterRow, BorderStyleFilterCell, BorderStyleFilterOperator, BorderStyleSpecialRowSeparator }
		internal enum CustomProperty { SelectionOverlayBorderThickness, DefaultSelectedBackColor, DefaultSelectedForeColor }
		internal enum Role { Row, Cell, FilterOperator, SpecialRowSeparator }

		private static readonly ConditionalWeakTable<object, Dictionary<object, object>> cache = new ConditionalWeakTable<object, Dictionary<object, object>>();

		internal static bool GetCachedPropertyVal( object owner, object property, out object value )
		{
			return cache.GetOrCreateValue( owner ).TryGetValue( property, out value );
		}

		/// The set value, or the fallback when the value is the "not set" one; cached for the owner.
		internal static object CachePropertyValue( object owner, object property, object value, object notSetValue, object fallback )
		{
			object resolved = object.Equals( value, notSetValue ) ? fallback : value;
			cache.GetOrCreateValue( owner )[property] = resolved;
			return resolved;
		}

		internal static object CacheBorderStylePropertyValue( object owner, object property, Role role, UIElementBorderStyle borderStyle, UIElementBorderStyle fallback )
		{
			return CachePropertyValue( owner, property, borderStyle, UIElementBorderStyle.Default, fallback );
		}

		internal static void DirtyCachedPropertyVals( object owner )
		{
			cache.GetOrCreateValue( owner ).Clear();
		}
	}

	internal static class GridUtils
	{
		internal static CharacterCasing CaseToCharacterCasing( Case c )
		{
			return c == Case.Upper ? CharacterCasing.Upper : c == Case.Lower ? CharacterCasing.Lower : CharacterCasing.Normal;
		}

		internal static Case CharacterCasingToCase( CharacterCasing c )
		{
			return c == CharacterCasing.Upper ? Case.Upper : c == CharacterCasing.Lower ? Case.Lower : Case.Unchanged;
		}

		internal static Control GetRootControlForSearching( Control control )
		{
			return control == null ? null : (Control)control.FindForm() ?? control.TopLevelControl;
		}

		internal static void ValidateEnum( string propertyName, Type enumType, object value )
		{
			if ( !enumType.IsDefined( typeof( FlagsAttribute ), false ) && !Enum.IsDefined( enumType, value ) )
				throw new InvalidEnumArgumentException( propertyName, Convert.ToInt32( value ), enumType );
		}
	}

	public enum ConversionDirection { EditorToOwner, OwnerToEditor }

	public class GridEmbeddableEditorOwnerInfoBase
	{
		internal object GetValueList( object context ) { return null; }
	}

	internal class UltraGridGroup
	{
		internal List<UltraGridColumn> Columns { get; } = new List<UltraGridColumn>();
		internal int InternalID { get; set; }

		/// The group a column sits in within the band's row layout; bands here have no groups.
		internal static ILayoutGroup GetLayoutGroup( UltraGridBand band, UltraGridColumn column ) { return null; }
	}

	internal class CardSettings
	{
		internal int LabelWidth { get; set; }
		internal bool AllowLabelSizing { get; set; }
		internal CardStyle StyleResolved { get; set; }
	}

	internal class ColScrollRegionsCollection
	{
		internal int MetricsVersion { get; private set; }
		internal void DirtyMetrics() { this.MetricsVersion++; }
	}

	internal class ViewStyleBase
	{
		internal bool BandHasFixedHeaders( UltraGridBand band ) { return true; }
	}

	internal class HeadersCollection
	{
		internal class HeadersAccessibleObject : AccessibleObject
		{
			private readonly UltraGridBand band;
			internal HeadersAccessibleObject( UltraGridBand band ) { this.band = band; }
			public override string Name { get { return "Column Headers"; } }
		}
	}

	public class UltraGridUIElement : UIElement
	{
		public UltraGridUIElement( UIElement parent, Rectangle rect, object context ) : base( parent, rect, context ) { }
	}

	internal class RowColRegionIntersectionUIElement : UIElement
	{
		internal RowColRegionIntersectionUIElement( UIElement parent ) : base( parent, Rectangle.Empty, null ) { }
	}

	internal class CardAreaUIElement : UIElement
	{
		internal CardAreaUIElement( UIElement parent ) : base( parent, Rectangle.Empty, null ) { }
		internal UltraGridBand Band { get; set; }
		internal AccessibleObject ScrollbarAccessibilityObject { get; set; }
	}

	internal abstract class RowCellAreaUIElementBase : UIElement
	{
		protected RowCellAreaUIElementBase( UIElement parent ) : base( parent, Rectangle.Empty, null ) { }
		internal UltraGridRow Row { get { return this.GetContext( typeof( UltraGridRow ) ) as UltraGridRow; } }
	}

	internal class FilterCellUIElement : UIElement
	{
		internal FilterCellUIElement( UIElement parent ) : base( parent, Rectangle.Empty, null ) { }
		internal UltraGridCell Cell { get { return this.GetContext( typeof( UltraGridCell ) ) as UltraGridCell; } }
	}

	internal class UltraGridFilterCell : UltraGridCell
	{
		internal UltraGridFilterCell( UltraGridRow row, UltraGridColumn column ) : base( row, column ) { }
	}

	internal class UltraGridGroupByRow : UltraGridRow
	{
		internal UltraGridGroupByRow( UltraGrid grid, DataRow row ) : base( grid, row ) { }
	}

	public class BeforeRowLayoutItemResizedEventArgs : CancelEventArgs
	{
		public BeforeRowLayoutItemResizedEventArgs( ILayoutItem item, Size oldSize, Size newSize )
		{
			this.LayoutItem = item;
			this.OldSize = oldSize;
			this.NewSize = newSize;
		}

		public ILayoutItem LayoutItem { get; }
		public Size OldSize { get; }
		public Size NewSize { get; set; }
	}

	public class AfterRowLayoutItemResizedEventArgs : EventArgs
	{
		public AfterRowLayoutItemResizedEventArgs( ILayoutItem item ) { this.LayoutItem = item; }
		public ILayoutItem LayoutItem { get; }
	}

	public partial class UltraGrid
	{
		/// Raises the row-layout resize notifications to whoever listens for them.
		internal event EventHandler<EventArgs> GridEvent;

		internal void FireEvent( GridEventIds id, EventArgs e )
		{
			EventHandler<EventArgs> handler = this.GridEvent;
			if ( handler != null )
				handler( this, e );
		}
	}

	public partial class UltraGridLayout
	{
		private Color selectionOverlayBorderColor = Color.Empty;
		private int selectionOverlayBorderThickness = -1;
		private Color defaultSelectedBackColor = SystemColors.Highlight;
		private Color defaultSelectedForeColor = SystemColors.HighlightText;
		private RowSelectorImageInfo rowSelectorImages;
		private readonly ColScrollRegionsCollection colScrollRegions = new ColScrollRegionsCollection();
		private readonly List<AppearanceBase> appearances = new List<AppearanceBase>();
		private int grandVerifyVersion;
		private int cellChildElementsCacheVersion;

		public Color SelectionOverlayBorderColor
		{
			get { return this.selectionOverlayBorderColor; }
			set { this.selectionOverlayBorderColor = value; StyleUtils.DirtyCachedPropertyVals( this ); }
		}

		internal List<AppearanceBase> Appearances { get { return this.appearances; } }
		internal ColScrollRegionsCollection ColScrollRegions { get { return this.colScrollRegions; } }
		internal object ActiveRowScrollRegion { get { return null; } }
		internal object ActiveColScrollRegion { get { return null; } }
		internal bool AutoFitAllColumns { get { return this.grid != null && this.grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill; } }
		internal BandsCollection SortedBands { get { return this.mBands; } }
		internal ViewStyleBase ViewStyleImpl { get; } = new ViewStyleBase();
		internal FormulaRowIndexSource FormulaRowIndexSourceDefault
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeFormulaRowIndexSource() ? this.overrideObj.FormulaRowIndexSource : FormulaRowIndexSource.VisibleIndex; }
		}

		internal void BumpGrandVerifyVersion() { this.grandVerifyVersion++; }
		internal void BumpCellChildElementsCacheVersion() { this.cellChildElementsCacheVersion++; }
		internal void DirtyGridElement() { this.DirtyGridElement( false ); }

		internal void DirtyGridElement( bool invalidate )
		{
			if ( this.grid != null )
				this.grid.Invalidate();
		}
	}

	public partial class BandsCollection
	{
		internal bool Exists( string key )
		{
			foreach ( UltraGridBand band in this.mList )
				if ( string.Equals( band.Key, key, StringComparison.OrdinalIgnoreCase ) )
					return true;
			return false;
		}

		internal int IndexOf( UltraGridBand band ) { return this.mList.IndexOf( band ); }
	}

	public partial class ColumnsCollection
	{
		public bool Exists( string key ) { return this.Find( key ) != null; }
	}

	public partial class UltraGridBand : ILayoutGroup
	{
		private UltraGridOverride overrideObj;
		private string specialRowPromptField;
		private int mergedCellVersion;
		private bool dontVerifyRowLayoutCache;
		private BandReference calcReference;
		private string cachedCalcReferenceName;
		private string cachedNormalizedCalcReferenceName;
		private string lastKey;
		private AccessibleObject colHeadersAccessibilityObject;
		private LayoutContainerCellArea layoutContainerCellArea;
		private LayoutContainerHeaderArea layoutContainerHeaderArea;
		private LayoutContainerCardCellArea layoutContainerCardCellArea;
		private LayoutContainerCardLabelArea layoutContainerCardLabelArea;
		private LayoutContainerCalcSize layoutContainerCalcSize;
		private GridBagLayoutManager rowLayoutManager;
		private readonly CardSettings cardSettings = new CardSettings();

		internal bool HasOverride { get { return this.overrideObj != null; } }

		public UltraGridOverride Override
		{
			get { return this.overrideObj ?? ( this.overrideObj = new UltraGridOverride( this.layout ) ); }
		}

		internal int Index { get { return this.layout == null ? -1 : this.layout.Bands.IndexOf( this ); } }
		/// <summary>
		/// A band never counts as hidden in this stub, while in UltraWinGrid a band whose Hidden is
		/// set reports itself as hidden.
		/// </summary>
		internal bool HiddenResolved { get { return false; } }
		/// <summary>
		/// Card view is always off in this stub, unlike UltraWinGrid, where a band can be switched
		/// to card view through its CardView property.
		/// </summary>
		internal bool CardView { get { return false; } }
		internal CardSettings CardSettings { get { return this.cardSettings; } }
		/// <summary>
		/// Column headers always show in this stub, while UltraWinGrid lets a band hide them.
		/// </summary>
		internal bool ColHeadersVisible { get { return true; } }
		/// <summary>
		/// The row layout is always off here, unlike UltraWinGrid, where a band's RowLayoutStyle
		/// can be set to a column or group layout.
		/// </summary>
		internal RowLayoutStyle RowLayoutStyle { get { return RowLayoutStyle.None; } }
		internal bool AreColumnHeadersInSeparateLayoutArea { get { return false; } }

		private UIElementBorderStyle ResolveBorderStyle( Func<UltraGridOverride, UIElementBorderStyle> get, UIElementBorderStyle fallback )
		{
			UIElementBorderStyle style = this.HasOverride ? get( this.overrideObj ) : UIElementBorderStyle.Default;
			if ( style == UIElementBorderStyle.Default && this.layout != null && this.layout.HasOverride )
				style = get( this.layout.Override );
			return style == UIElementBorderStyle.Default ? fallback : style;
		}

		internal UIElementBorderStyle BorderStyleRowResolved { get { return this.ResolveBorderStyle( o => o.BorderStyleRow, UIElementBorderStyle.Solid ); } }
		internal UIElementBorderStyle BorderStyleCellResolved { get { return this.ResolveBorderStyle( o => o.BorderStyleCell, UIElementBorderStyle.Solid ); } }
		internal UIElementBorderStyle BorderStyleRowSelectorResolved { get { return this.ResolveBorderStyle( o => o.BorderStyleRowSelector, UIElementBorderStyle.Solid ); } }

		private int ResolveInt( Func<UltraGridOverride, int> get, int fallback )
		{
			int value = this.HasOverride ? get( this.overrideObj ) : -1;
			if ( value < 0 && this.layout != null && this.layout.HasOverride )
				value = get( this.layout.Override );
			return value < 0 ? fallback : value;
		}

		internal int RowSpacingBeforeDefault { get { return this.ResolveInt( o => o.RowSpacingBefore, 0 ); } }
		internal int RowSpacingAfterDefault { get { return this.ResolveInt( o => o.RowSpacingAfter, 0 ); } }

		internal RowSizing RowSizingResolved
		{
			get
			{
				RowSizing rs = this.HasOverride ? this.overrideObj.RowSizing : RowSizing.Default;
				if ( rs == RowSizing.Default && this.layout != null && this.layout.HasOverride )
					rs = this.layout.Override.RowSizing;
				return rs == RowSizing.Default ? RowSizing.Fixed : rs;
			}
		}

		/// The band's columns as row-layout items, left to right in their visible order.
		internal LayoutManagerBase RowLayoutManager
		{
			get
			{
				if ( this.rowLayoutManager == null )
					this.rowLayoutManager = CreateGridBagLayoutManager();
				this.rowLayoutManager.LayoutItems.Clear();
				List<UltraGridColumn> cols = new List<UltraGridColumn>();
				foreach ( UltraGridColumn col in this.Columns )
					cols.Add( col );
				cols.Sort( ( a, b ) => a.PositionValue.CompareTo( b.PositionValue ) );
				foreach ( UltraGridColumn col in cols )
					this.rowLayoutManager.LayoutItems.Add( col );
				return this.rowLayoutManager;
			}
		}

		internal LayoutManagerBase HeaderLayoutManager { get { return this.RowLayoutManager; } }

		internal GridBagLayoutItemDimensionsCollection LayoutItemDimensionsCellArea { get { return this.CalculateDimensions( this.RowLayoutManager ); } }
		internal GridBagLayoutItemDimensionsCollection LayoutItemDimensionsHeaderArea { get { return this.LayoutItemDimensionsCellArea; } }

		private GridBagLayoutItemDimensionsCollection CalculateDimensions( LayoutManagerBase manager )
		{
			GridBagLayoutItemDimensionsCollection dims = new GridBagLayoutItemDimensionsCollection();
			int x = 0, origin = 0;
			foreach ( ILayoutItem item in manager.LayoutItems )
			{
				if ( !item.IsVisible )
					continue;
				Size size = item.PreferredSize;
				dims[item] = new GridBagLayoutItemDimensions( origin++, 0, 1, 1, new Rectangle( x, 0, size.Width, size.Height ) );
				x += size.Width;
			}
			return dims;
		}

		internal void GetLayoutResizeItems( UIElement elem, ref ILayoutItem resizeItem, Size containerSize, out GridBagLayoutManager manager,
			out Size sizePreAutoResizeAdjust, out GridBagLayoutItemDimensionsCollection layoutItemDimensions,
			out GridBagLayoutItemDimensionsCollection layoutItemDimensionsFinal, bool force )
		{
			manager = (GridBagLayoutManager)this.RowLayoutManager;
			layoutItemDimensions = this.CalculateDimensions( manager );
			layoutItemDimensionsFinal = layoutItemDimensions;
			sizePreAutoResizeAdjust = manager.CalculatePreferredSize( this.GetCachedLayoutContainerCalcSize(), null );
		}

		internal Size GetLayoutItemPreferredSize( ILayoutItem item ) { return item.PreferredSize; }

		internal void SetLayoutItemPreferredSize( ILayoutItem item, Size size, bool width, bool height )
		{
			UltraGridColumn col = item as UltraGridColumn ?? ( item is ColumnHeader ? ( (ColumnHeader)item ).Column : null );
			if ( col != null && width )
				col.Width = size.Width;
		}

		internal void SetAutoFitColumnsPreferredSizeOverrides( GridBagLayoutManager manager, GridBagLayoutItemDimensionsCollection dims, object context ) { }

		internal void VerifyRowLayoutCache() { }

		/// The columns the band is sorted by.
		internal List<UltraGridColumn> SortedColumns
		{
			get
			{
				List<UltraGridColumn> sorted = new List<UltraGridColumn>();
				foreach ( UltraGridColumn col in this.Columns )
					if ( col.SortIndicator == SortIndicator.Ascending || col.SortIndicator == SortIndicator.Descending )
						sorted.Add( col );
				return sorted;
			}
		}

		internal void DirtyCheckStateCacheValidEntry( UltraGridColumn column ) { }

		/// The band's data rows.
		internal IEnumerable GetRowEnumerator( GridRowType rowType )
		{
			UltraGrid grid = this.layout == null ? null : this.layout.Grid;
			return grid == null ? (IEnumerable)new UltraGridRow[0] : grid.Rows;
		}
	}

	public partial class UltraGridColumn
	{
		internal Type dataType = typeof( string );
		internal int sortIndex = -1;
		internal int indexInGroup = -1;
		internal bool isGroupByColumn;
		internal Size cachedCardLabelSize;
		internal Size cachedCardLabelSize_Prev;
		internal Size cachedCellSizeDefault;
		internal bool defaultEditorDirtyFlag = true;
		internal bool shouldCheckForImageCellValue = true;
		internal FilterOperatorDropDownItems cachedDefaultFilterOperatorDropDownItems;
		internal int verifiedFilterRowCacheVersion = -1;
		internal Component editorComponent;

		internal UltraGridBand Band { get { return this.band; } }
		internal UltraGridLayout Layout { get { return this.band == null ? null : this.band.Layout; } }
		/// <summary>
		/// A column never belongs to a group in this stub, while in UltraWinGrid a column that has
		/// been put into a band's group returns that group.
		/// </summary>
		internal UltraGridGroup Group { get { return null; } }
		public Type DataType { get { return this.dataType; } }
		public bool IsBound { get { return this.bound; } }
		public int Level { get { return this.level; } }
		/// <summary>
		/// SortIndicator is read-only in this stub, while UltraWinGrid lets it be set and sorts the
		/// band by the column when it is.
		/// </summary>
		public SortIndicator SortIndicator { get { return this.sortIndicator; } }
		public int UnboundRelativePosition { get { return this.unboundRelativePosition; } }
		public Control EditorControl { get; set; }
		internal bool IsInDesigner { get { return this.Layout != null && this.Layout.Grid != null && this.Layout.Grid.Site != null && this.Layout.Grid.Site.DesignMode; } }
		internal bool HiddenResolved { get { return this.Hidden || ( this.band != null && this.band.HiddenResolved ); } }
		internal GridEmbeddableEditorOwnerInfoBase FilterOperatorEditorOwnerInfo { get; } = new GridEmbeddableEditorOwnerInfoBase();

		public RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get { return this.rowLayoutColumnInfo ?? ( this.rowLayoutColumnInfo = new RowLayoutColumnInfo() ); }
		}

		internal HeaderCheckBoxSynchronization HeaderCheckBoxSynchronizationResolved
		{
			get
			{
				if ( this.band != null && this.band.HasOverride && this.band.Override.HeaderCheckBoxSynchronization != HeaderCheckBoxSynchronization.Default )
					return this.band.Override.HeaderCheckBoxSynchronization;
				if ( this.Layout != null && this.Layout.HasOverride && this.Layout.Override.HeaderCheckBoxSynchronization != HeaderCheckBoxSynchronization.Default )
					return this.Layout.Override.HeaderCheckBoxSynchronization;
				return HeaderCheckBoxSynchronization.Band;
			}
		}

		internal ColumnAutoSizeMode AutoSizeModeResolved
		{
			get
			{
				if ( this.autoSizeMode != ColumnAutoSizeMode.Default )
					return this.autoSizeMode;
				if ( this.band != null && this.band.HasOverride && this.band.Override.ColumnAutoSizeMode != ColumnAutoSizeMode.Default )
					return this.band.Override.ColumnAutoSizeMode;
				if ( this.Layout != null && this.Layout.HasOverride && this.Layout.Override.ColumnAutoSizeMode != ColumnAutoSizeMode.Default )
					return this.Layout.Override.ColumnAutoSizeMode;
				return ColumnAutoSizeMode.VisibleRows;
			}
		}

		internal PropertyDescriptor PropertyDescriptor
		{
			get
			{
				DataColumn column = this.GetDataColumn();
				return column == null ? null : TypeDescriptor.GetProperties( typeof( DataRowView ) ).Find( column.ColumnName, true );
			}
		}

		/// The column of the bound table this column shows.
		internal DataColumn GetDataColumn()
		{
			UltraGrid grid = this.Layout == null ? null : this.Layout.Grid;
			DataView view = grid == null ? null : grid.View;
			return view == null || !view.Table.Columns.Contains( this.Key ) ? null : view.Table.Columns[this.Key];
		}

		internal void DirtyDefaultEditor() { this.defaultEditorDirtyFlag = true; }

		internal bool IsEditorAppropriate( EmbeddableEditorBase editor ) { return editor != null; }

		/// The width the cell text of a row needs, in pixels, at most maxWidth when that is positive.
		internal int CalculateCellTextWidth( UltraGridRow row, Graphics gr, StringFormat stringFormat, int maxWidth )
		{
			object value = row.GetCellValue( this );
			string text = value == null || value is DBNull ? this.nullText ?? string.Empty
				: this.format != null && value is IFormattable ? ( (IFormattable)value ).ToString( this.format, null ) : value.ToString();
			Font font = this.Layout != null && this.Layout.Grid != null ? this.Layout.Grid.Font : Control.DefaultFont;
			int width = (int)Math.Ceiling( gr.MeasureString( text, font, new PointF( 0, 0 ), stringFormat ).Width ) + 6;
			return maxWidth > 0 ? Math.Min( width, maxWidth ) : width;
		}

		internal int CalculateMaxSummaryTextWidth( int maxWidth, UltraGridRow row ) { return 0; }

		/// The width that fits the header and the cells of the rows given (all the band's rows when null).
		internal int PerformAutoResizeHelper( RowsCollection rows, int nRows, bool applyWidth, bool cacheHeaderMetrics, bool cacheTitleMetrics )
		{
			Control control = this.Layout == null ? null : this.Layout.Grid;
			using ( Graphics gr = control != null ? control.CreateGraphics() : Graphics.FromImage( new Bitmap( 1, 1 ) ) )
			using ( StringFormat sf = new StringFormat( StringFormat.GenericDefault ) )
			{
				Font font = control != null ? control.Font : Control.DefaultFont;
				int width = (int)Math.Ceiling( gr.MeasureString( this.Header.Caption ?? string.Empty, font ).Width ) + 6;
				IEnumerator e = rows != null ? rows.GetEnumerator() : this.band.GetRowEnumerator( GridRowType.DataRow ).GetEnumerator();
				int count = 0;
				while ( e.MoveNext() && ( nRows <= 0 || count++ < nRows ) )
					width = Math.Max( width, this.CalculateCellTextWidth( (UltraGridRow)e.Current, gr, sf, this.maxWidth ) );
				if ( applyWidth )
					this.Width = width;
				return width;
			}
		}

		public sealed partial class UltraGridColumnTypeConverter
		{
			/// Properties an UltraDropDown's column does not offer.
			private bool FilterOutProperty( PropertyDescriptor pd )
			{
				switch ( pd.Name )
				{
					case "AllowGroupBy":
					case "AllowRowFiltering":
					case "AllowRowSummaries":
					case "CellActivation":
					case "Formula":
						return true;
				}
				return false;
			}
		}
	}

	public partial class HeaderBase : ILayoutItem
	{
		internal bool Enabled { get { return true; } }
		internal bool IsHeaderCheckBoxVisible { get { return false; } }
		internal bool ContainsVisibleHeaderCheckBoxOnLeftOrRight { get { return false; } }

		internal void DirtyHeaderUIElements( RowsCollection rows )
		{
			if ( this.mColumn != null )
				this.mColumn.ApplyLayout();
		}

		Size ILayoutItem.PreferredSize { get { return this.mColumn == null ? Size.Empty : this.mColumn.PreferredSize; } }
		Size ILayoutItem.MinimumSize { get { return this.mColumn == null ? Size.Empty : this.mColumn.MinimumSize; } }
		bool ILayoutItem.IsVisible { get { return this.mColumn != null && !this.mColumn.Hidden; } }
	}

	public partial class UltraGridRow
	{
		internal bool heightSetManually;
		private int height;

		internal int Height
		{
			get { return this.height; }
			set { this.height = value; this.heightSetManually = true; }
		}

		internal void InternalDirtyRowHeight() { this.height = 0; }
		internal int Index { get { return this.mGrid.IndexOf( this.DataRow ); } }
		internal int ListIndex { get { return this.DataRow.Table.Rows.IndexOf( this.DataRow ); } }
		/// <summary>
		/// Every row sits at level 0 and has no parent row here, so all rows act as top-level rows;
		/// in UltraWinGrid a row of a child band has a deeper level and returns the row it belongs
		/// to.
		/// </summary>
		internal int OverallHierarchyLevel { get { return 0; } }
		internal UltraGridRow ParentRow { get { return null; } }
		internal RowsCollection ParentCollection { get { return this.mGrid.Rows; } }
		internal object GetCurrentDataFilteredCellValue( UltraGridColumn column ) { return this.GetCellValue( column ); }
		internal EmbeddableEditorBase GetEditorResolved( UltraGridColumn column ) { return column.Editor; }
		internal GridEmbeddableEditorOwnerInfoBase GetEditorOwnerInfo( UltraGridColumn column ) { return column.FilterOperatorEditorOwnerInfo; }

		/// Writes the value to the row's data unless the column may not be edited.
		internal void SetCellValueConditionally( UltraGridColumn column, object value )
		{
			if ( column.CellActivation == Activation.AllowEdit )
				this.DataRow[column.Key] = value ?? DBNull.Value;
		}
	}

	public partial class RowsCollection
	{
		internal bool IsTrivialDescendantOf( RowsCollection rows ) { return rows == this; }
		internal void DirtyCheckStateCacheValidEntry( UltraGridColumn column ) { }
	}
}

namespace Infragistics.Win
{
	public interface IValueList
	{
		bool IsDroppedDown { get; }
	}

	public partial class ValueList : IValueList
	{
		private static int lastId;
		private readonly int internalId = ++lastId;

		internal int InternalID { get { return this.internalId; } }
		/// <summary>
		/// A value list never reports itself as dropped down in this stub, while UltraWinGrid's
		/// ValueList reports true while its list is open.
		/// </summary>
		bool IValueList.IsDroppedDown { get { return false; } }
		internal void ProcessOnMouseWheel( System.Windows.Forms.MouseEventArgs e ) { }
	}

	public partial class EmbeddableEditorBase
	{
		/// The value to hand over in the given direction; every value is in range for these editors.
		public object GetDataFilteredDestinationValue( object value, UltraWinGrid.ConversionDirection direction, out bool foundInRange, object ownerInfo, object ownerContext )
		{
			foundInRange = true;
			return value;
		}
	}

	public class UIElementsCollection : List<UIElement>
	{
		public new UIElementEnumerator GetEnumerator() { return new UIElementEnumerator( this ); }

		public class UIElementEnumerator : IEnumerator<UIElement>
		{
			private readonly UIElementsCollection list;
			private int pos = -1;

			internal UIElementEnumerator( UIElementsCollection list ) { this.list = list; }
			public UIElement Current { get { return this.list[this.pos]; } }
			object IEnumerator.Current { get { return this.Current; } }
			public bool MoveNext() { return ++this.pos < this.list.Count; }
			public void Reset() { this.pos = -1; }
			public void Dispose() { }
		}
	}

	public partial class UIElement
	{
		/// The first element below this one of the given type whose context is one of the contexts given (any when none).
		public UIElement GetDescendant( Type type, params object[] contexts )
		{
			foreach ( UIElement child in this.ChildElements )
			{
				if ( type.IsInstanceOfType( child ) && ( contexts == null || contexts.Length == 0 || Array.IndexOf( contexts, child.Context ) >= 0 ) )
					return child;
				UIElement found = child.GetDescendant( type, contexts );
				if ( found != null )
					return found;
			}
			return null;
		}
	}

	public static partial class Utilities
	{
		public static bool IsNullableType( Type type )
		{
			return type != null && Nullable.GetUnderlyingType( type ) != null;
		}

		/// The component of the container (or its child controls) with the given name.
		public static Component FindContainedComponentByName( ContainerControl container, string name )
		{
			if ( container == null || string.IsNullOrEmpty( name ) )
				return null;
			Control[] found = container.Controls.Find( name, true );
			return found.Length > 0 ? found[0] : null;
		}
	}
}

namespace Infragistics.Win.UltraWinDataSource
{
	public interface IUltraDataColumn
	{
		bool AllowDBNull { get; }
	}
}
