#region Using directives

using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;

using System.Reflection;

using System.Diagnostics;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridLayout Class

	/// <summary>
	/// A class that defines a specific type of layout for UltraWinGrid object.
	/// </summary>
	/// <remarks>
	/// <para class="body">An UltraGridLayout object defines the appearance and behavior of an UltraWinGrid object and its attendant objects.
	/// The UltraGridLayout object has a Key property. When a UltraGridLayout object is added to a Layouts Collection, 
	/// its Key property must be unique within this collection.</para>
	/// </remarks>
	/// <seealso cref="LayoutsCollection"/>
	/// <seealso cref="UltraGridBand"/>
	/// <seealso cref="UltraGridOverride"/>
	/// <seealso cref="UltraGridColumn"/>
	public partial class UltraGridLayout : KeyedSubObjectBase, ICloneable, ISelectionStrategyProvider, ISerializable, IImageListProvider, ISupportPresets
	{
		#region Private/Internal Variables

		/// <summary>
		/// Members take the values 0 to 3 in declaration order. Inserting or reordering members
		/// changes the index of every later appearance.
		/// </summary>
		internal enum LayoutAppearanceIndex
		{
			Default,
			Caption,
			SplitterBarHorizontalAppearance,
			SplitterBarVerticalAppearance
		}

		#region Nested CachedRowInfo Class

		internal class CachedRowInfo
		{
			public int BaseHeight
			{
				get
				{
					return this.baseHeight;
				}

				set
				{
					this.baseHeight = value;
				}
			}

			public int RowSpacingBefore
			{
				get
				{
					return this.rowSpacingBefore;
				}

				set
				{
					this.rowSpacingBefore = value;
				}
			}

			public int RowSpacingAfter
			{
				get
				{
					return this.rowSpacingAfter;
				}

				set
				{
					this.rowSpacingAfter = value;
				}
			}

			public int ScrollCount
			{
				get
				{
					return this.scrollCount;
				}

				set
				{
					this.scrollCount = value;
				}
			}

			/// <summary>
			/// Each field starts at -1, so a value that was never assigned can be told apart from a
			/// real zero.
			/// </summary>
			private int baseHeight = -1;
			private int rowSpacingBefore = -1;
			private int rowSpacingAfter = -1;
			private int scrollCount = -1;
		}

		#endregion // Nested CachedRowInfo Class

		#region Nested CachedBandInfo Class

		internal class CachedBandInfo
		{
			public bool? Hidden
			{
				get
				{
					return this.hidden;
				}

				set
				{
					this.hidden = value;
				}
			}

			public int HierarchicalLevel
			{
				get
				{
					return this.hierarchicalLevel;
				}

				set
				{
					this.hierarchicalLevel = value;
				}
			}

			/// <summary>
			/// null marks Hidden as not yet assigned, and -1 does the same for the level.
			/// </summary>
			private bool? hidden = null;
			private int hierarchicalLevel = -1;
		}

		#endregion // Nested CachedBandInfo Class

		#region Nested CachedChildBandsInfo Class

		internal class CachedChildBandsInfo
		{
			public int ScrollCount
			{
				get
				{
					return this.scrollCount;
				}

				set
				{
					this.scrollCount = value;
				}
			}

			/// <summary>
			/// Starts at -1, so a count that was never assigned differs from a real zero.
			/// </summary>
			private int scrollCount = -1;
		}

		#endregion Nested CachedChildBandsInfo Class 

		#endregion Private/Internal Variables 

		#region Public Properties

		#region SelectionOverlayBorderColor

		/// <summary>
		/// Returns true if the SelectionOverlayBorderColor property should be serialized
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeSelectionOverlayBorderColor()
		{
			// Color.Empty is the unset value. Reset assigns it, so a reset colour is not
			// serialized.
			return this.selectionOverlayBorderColor != Color.Empty;
		}

		/// <summary>
		/// Resets the SelectionOverlayBorderColor to its default color
		/// </summary>
		public void ResetSelectionOverlayBorderColor()
		{
			this.SelectionOverlayBorderColor = Color.Empty;
		}

		#endregion // SelectionOverlayBorderColor

		#region RowSelectorImages

		/// <summary>
		/// Gets indication of whether <see cref="RowSelectorImages"/> was allocated
		/// </summary>
		internal bool HasRowSelectorImages
		{
			get
			{
				return null != this.rowSelectorImages;
			}
		}

		/// <summary>
		/// Provides access to images associated with the <see cref="UltraGridRow"/>
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGridLayout_P_RowSelectorImages")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RowSelectorImageInfo RowSelectorImages
		{
			get
			{
				// The object is created on first access and hooked exactly once, so later changes
				// inside it propagate through SubObjectPropChangeHandler.
				if ( null == this.rowSelectorImages )
				{
					this.rowSelectorImages = new RowSelectorImageInfo( this );
					this.rowSelectorImages.SubObjectPropChanged += new PropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.rowSelectorImages;
			}
		}

		/// <summary>
		/// Returns true if RowSelectorImages property should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeRowSelectorImages()
		{		
			// This checks HasRowSelectorImages rather than the property so that serializing never
			// allocates the object.
			return (this.HasRowSelectorImages ) ? 
				 this.rowSelectorImages.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the RowSelectorImages property to it's default value
		/// </summary>
		public void ResetRowSelectorImages()
		{
			// Nothing to reset if the object was never created, and the property getter would
			// allocate one.
			if ( this.HasRowSelectorImages ) 
				this.rowSelectorImages.Reset();
		}
		#endregion //RowSelectorImages	
 		
		#region SelectionOverlayBorderThickness

		/// <summary>
		/// Returns/Sets the thickness in pixels of the col/row selection grid overlay border.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_SelectionOverlayBorderThickness")]
		public int SelectionOverlayBorderThickness
		{
			get
			{
				return this.selectionOverlayBorderThickness;
			}
			set
			{
				// Equal values return early, so caches are not dirtied and no change notification
				// fires.
				if ( this.selectionOverlayBorderThickness == value )
					return;

				this.selectionOverlayBorderThickness = value;
				// The cache is dirtied before notifying, so listeners that read the Resolved value
				// see the new one.
				StyleUtils.DirtyCachedPropertyVals( this );
				this.NotifyPropChange( PropertyIds.SelectionOverlayBorderThickness );
			}
		}

		internal int SelectionOverlayBorderThicknessResolved
		{
			get
			{
				object propValue;
				// StyleUtils caches the value until DirtyCachedPropertyVals runs, which is why the
				// setter dirties the cache. The -1 passed here is the same unset value that Reset
				// assigns and ShouldSerialize skips.
				if ( !StyleUtils.GetCachedPropertyVal( 
						this, StyleUtils.CustomProperty.SelectionOverlayBorderThickness, out propValue ) )
					propValue = StyleUtils.CachePropertyValue( this,
						StyleUtils.CustomProperty.SelectionOverlayBorderThickness,
						this.SelectionOverlayBorderThickness, -1, 3 );

				return (int)propValue;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeSelectionOverlayBorderThickness()
		{
			return ( -1 != this.selectionOverlayBorderThickness );
		}

		/// <summary>
		/// Resets the SelectionOverlayBorderThickness to it's default value
		/// </summary>
		public void ResetSelectionOverlayBorderThickness()
		{
			this.SelectionOverlayBorderThickness = -1;
		}

		#endregion //SelectionOverlayBorderThickness

		#region ActiveAppearancesEnabled
		internal bool ActiveAppearancesEnabledResolved
		{
			get
			{
				// With no override, or an override that leaves the setting unset, active
				// appearances stay enabled. Once it is set, only DefaultableBoolean.True enables
				// them.
				if( this.HasOverride && this.overrideObj.ShouldSerializeActiveAppearancesEnabled( ) )
					return this.overrideObj.ActiveAppearancesEnabled == DefaultableBoolean.True;
				else
					return true;
			}
		}

		internal bool SelectedAppearancesEnabledResolved
		{
			get
			{
				// Same rule as active appearances: enabled unless the override explicitly sets
				// something other than True.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeSelectedAppearancesEnabled( ) )
					return this.overrideObj.SelectedAppearancesEnabled == DefaultableBoolean.True;
				else
					return true;
			}
		}
		#endregion //ActiveAppearancesEnabled

		#region DefaultSelectedBackColor & DefaultSelectedForeColor

		/// <summary>
		/// Returns/Sets the default background color of the selected rows and cells of the UltraWinGrid. This is
		/// used in the ViewStyle.Visio view style to show the selected rows and cells.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGridLayout_P_DefaultSelectedBackColor")]
		public Color DefaultSelectedBackColor
		{
			get
			{
				return this.defaultSelectedBackColor;
			}
			set
			{
				if ( this.defaultSelectedBackColor == value )
					return;

				this.defaultSelectedBackColor = value;
				// As with the border thickness, caches and the grid element are dirtied before the
				// notification goes out.
				StyleUtils.DirtyCachedPropertyVals( this );
				this.DirtyGridElement( );
				this.NotifyPropChange( PropertyIds.DefaultSelectedBackColor );
				
			}
		}

		internal Color DefaultSelectedBackColorResolved
		{
			get
			{
				object propValue;
				if ( ! StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.DefaultSelectedBackColor,
					out propValue ) )
					propValue = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.DefaultSelectedBackColor,
						this.DefaultSelectedBackColor, SystemColors.Highlight, SystemColors.Highlight );

				return (Color)propValue;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeDefaultSelectedBackColor()
		{
			// Color equality also compares the known-color identity, so an ARGB value that matches
			// the current highlight still counts as changed and is serialized.
			return this.defaultSelectedBackColor != SystemColors.Highlight;
		}

		/// <summary>
		/// Resets the DefaultSelectedBackColor to it's default/inherited value
		/// </summary>
		public void ResetDefaultSelectedBackColor()
		{
			this.DefaultSelectedBackColor = SystemColors.Highlight;
		}


		/// <summary>
		/// Returns/Sets the default foreground color of the selected rows and cells of the UltraWinGrid. This is
		/// used in the ViewStyle.Visio view style to show the selected rows and cells.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGridLayout_P_DefaultSelectedForeColor")]
		public Color DefaultSelectedForeColor
		{
			get
			{
				return this.defaultSelectedForeColor;
			}
			set
			{
				if ( this.defaultSelectedForeColor == value )
					return;

				this.defaultSelectedForeColor = value;
				// Same order as the back color: dirty first, then notify.
				StyleUtils.DirtyCachedPropertyVals( this );
				this.DirtyGridElement( );
				this.NotifyPropChange( PropertyIds.DefaultSelectedForeColor );
			}
		}

		internal Color DefaultSelectedForeColorResolved
		{
			get
			{
				object propValue;
				if ( ! StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.DefaultSelectedForeColor,
					out propValue ) )
					propValue = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.DefaultSelectedForeColor,
						this.DefaultSelectedForeColor, SystemColors.HighlightText, SystemColors.HighlightText );

				return (Color)propValue;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeDefaultSelectedForeColor()
		{
			return this.defaultSelectedForeColor != SystemColors.HighlightText;
		}
		
		/// <summary>
		/// Resets the DefaultSelectedForeColor to it's default/inherited value
		/// </summary>
		public void ResetDefaultSelectedForeColor()
		{
			this.DefaultSelectedForeColor = SystemColors.HighlightText;
		}

		#endregion DefaultSelectedBackColor & DefaultSelectedForeColor 

		#endregion Public Properties

		#region Layout Types

		#region LayoutTypeConverter

		/// <summary>
		/// TypeConverter for the UltraGridLayout.
		/// </summary>
		public sealed class LayoutTypeConverter : ExpandableObjectConverter
		{
			public override bool CanConvertTo( System.ComponentModel.ITypeDescriptorContext context, Type destinationType )
			{
				// Advertising InstanceDescriptor lets designer code generation ask ConvertTo how
				// to construct the layout.
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			public override object ConvertTo( System.ComponentModel.ITypeDescriptorContext context,
				System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( null == destinationType )
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_20") );

				if ( destinationType == typeof( InstanceDescriptor ) && value is UltraGridLayout )
				{
					UltraGridLayout layout = (UltraGridLayout)value;

					ConstructorInfo ci;

					// A null or empty Key selects the parameterless constructor, so no empty key
					// is written into generated code.
					bool hasKey = null != layout.Key && layout.Key.Length > 0;

					if ( hasKey )
						ci = typeof( UltraGridLayout ).GetConstructor( new Type[] { typeof( string ) } );
					else
						ci = typeof( UltraGridLayout ).GetConstructor( new Type[] { } );


					// If the matching constructor cannot be found, this falls through to the base
					// converter instead of returning a descriptor.
					if ( null != ci )
					{
						// Passing false marks the descriptor incomplete, so the designer still
						// serializes the layout's other properties after the constructor call.
						if ( hasKey )
							return new InstanceDescriptor( ci, new object[] { layout.Key }, false );
						else
							return new InstanceDescriptor( ci, new object[] {  }, false );
					}
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}	
		#endregion LayoutTypeConverter

		#region Nested Types

		#region Nested DisplayLayoutTypeConverter Type

		/// <summary>
		/// TypeConverter for the UltraGridDisplayLayout. It filters out unnecessary properties
		/// if UltraGridDisplayLayout.Grid is an UltraDropDownBase.
		/// </summary>
		public sealed class DisplayLayoutTypeConverter : ExpandableObjectConverter
		{
			public override PropertyDescriptorCollection GetProperties( System.ComponentModel.ITypeDescriptorContext context, object value, Attribute[] attributes )
			{
				PropertyDescriptorCollection allPropDescriptors = base.GetProperties( context, value, attributes );

				UltraGridLayout displayLayout = value as UltraGridLayout;

				// Only layouts owned by an UltraDropDownBase are filtered. Every other layout gets
				// the full property list unchanged.
				if ( allPropDescriptors != null && displayLayout != null
					&& displayLayout.grid is UltraDropDownBase
					)
				{
					// The first pass counts the surviving descriptors to size the array exactly.
					// The second pass must use the same predicate, or the array is overrun or left
					// with null slots.
					int size = 0;

					for ( int i = 0; i < allPropDescriptors.Count; i++ )
					{
						if ( ! FilterOutProperty( allPropDescriptors[i] ) )
							size++;
					}

					PropertyDescriptor[] filteredPropDescriptors = new PropertyDescriptor[size];
					int index = 0;
					for ( int i = 0; i < allPropDescriptors.Count; i++ )
					{
						if ( ! FilterOutProperty( allPropDescriptors[i] ) )
						{
							filteredPropDescriptors[index] = allPropDescriptors[i];
							index++;
						}
					}

					return new PropertyDescriptorCollection( filteredPropDescriptors );
				}

				return allPropDescriptors;
			}

			private static bool FilterOutProperty( PropertyDescriptor pd )
			{
				// Matched on DisplayName, not Name, so a property shown under another display name
				// is kept. A null DisplayName falls to the default branch and is kept too.
				string name = pd.DisplayName;
                switch ( name ?? string.Empty )
                {
                case "AddNewBox":
                case "GroupByBox":
                case "InterBandSpacing":
                case "Key":
                case "MaxColScrollRegions":
                case "MaxRowScrollRegions":
                case "RowConnectorColor":
                case "RowConnectorStyle": 
                case "TabNavigation":
                case "ValueLists":
                case "ViewStyle":
                case "ViewStyleBand":
                    return true;
				}

				return false;
			}
		}
		#endregion // Nested DisplayLayoutTypeConverter Type

		#region Nested FilterOperandEditorWithCombo Class

		/// <summary>
		/// Filter Cell Operand editor with combo box
		/// </summary>
		private class FilterOperandEditorWithCombo : EditorWithCombo
		{
			#region Constructors

			internal FilterOperandEditorWithCombo( )							
			{
			}
			#endregion //Constructors

			#region Overrides
			/// <summary>
			/// Overriden. Called when the mouse wheel is moved while the mouse is over an edit control.
			/// </summary>
			/// <param name="e">Event arguments</param>
			protected override void OnTextBoxMouseWheel( System.Windows.Forms.MouseEventArgs e )
			{
				// If the mouse wheel is moved while the mouse is over the
				// row filter operand text box, pass the message to the value
				// list if it is dropped down

				EmbeddableUIElementBase elementBeingEdited = this.IsInEditMode ? this.ElementBeingEdited : null;

				if ( elementBeingEdited != null )
				{
                    // GetAncestor gives null when the element is not inside a filter cell. The
                    // cast passes that null through and the next line handles it.
                    FilterCellUIElement uiElement = (FilterCellUIElement)elementBeingEdited.GetAncestor( typeof( FilterCellUIElement ) );
                    
					UltraGridFilterCell cell = uiElement == null ? null : uiElement.Cell as UltraGridFilterCell;

					if ( cell != null )
					{
						ValueList dropDown = cell.Column.FilterOperatorEditorOwnerInfo.GetValueList(cell) as ValueList;

						if ( dropDown != null && ((IValueList)dropDown).IsDroppedDown )
						{
							// Returning here skips the base handler, so the wheel goes only to the
							// open list.
							dropDown.ProcessOnMouseWheel( e );
							return;
						}
					}
				}

				base.OnTextBoxMouseWheel( e );
			}
			#endregion //Overrides
		}
		#endregion Nested FilterOperandEditorWithCombo Class

		#region Nested RowComparerByRelation Class

		private class RowComparerByRelation : IComparer< UltraGridRow >
		{
			internal RowComparerByRelation( )
			{
			}

			#region CompareHelper

			/// <summary>
			/// Orders rows as a depth-first walk of the hierarchy. Ancestors are compared first,
			/// and a row sorts after its own parent. The recursive calls pass true so that
			/// ancestors at different depths tie and the next check decides. Example: x is a child
			/// of y, so CompareHelper(y, y, true) ties, then the level difference of 1 returns
			/// positive and x follows y.
			/// </summary>
			private int CompareHelper( UltraGridRow x, UltraGridRow y, bool sameLevelRowsComparisonOnly )
			{
				int diff;

				// If x's parent row is not null then compare that parent row with y (including the
				// case where x is y's parent).
				//
				UltraGridRow xParentRow = x.ParentRow;
				if ( null != xParentRow )
				{
					diff = this.CompareHelper( xParentRow, y, true );
					if ( 0 != diff )
						return diff;
				}

				// If y's parent row is not null then compare x with that parent row (including the
				// case where that parent row is x).
				//
				UltraGridRow yParentRow = y.ParentRow;
				if ( null != yParentRow )
				{
					diff = this.CompareHelper( x, yParentRow, true );
					if ( 0 != diff )
						return diff;
				}

				// Rows from different levels.
				//
				diff = x.OverallHierarchyLevel.CompareTo( y.OverallHierarchyLevel );
				if ( 0 != diff )
				{
					// When only a relative comparison of ancestor rows is being made, rows from
					// different levels are considered equal.
					//
					if ( sameLevelRowsComparisonOnly )
						return 0;

					return diff;
				}

				// Compare rows from the same level.
				//
				return x.Index.CompareTo( y.Index );
			}

			#endregion // CompareHelper
			
			#region Compare

			public int Compare( UltraGridRow x, UltraGridRow y )
			{
				// The reference check comes first so identical rows, including two nulls, compare
				// equal. Otherwise a null row sorts before any row.
				if ( x == y )
					return 0;

				if ( null == x )
					return -1;

				if ( null == y )
					return 1;

				return this.CompareHelper( x, y, false );
			}

			#endregion // Compare
		} 
		#endregion // Nested RowComparerByRelation Class

		#region Nested ListIndexComparer Class

		internal class ListIndexComparer : IComparer<UltraGridRow> 
		{
			#region AncestorRowIndexComparer
			
			/// <summary>
			/// Compares the two rows based on the data source list index of ancestor rows.
			/// </summary>
			/// <param name="row1"></param>
			/// <param name="row2"></param>
			/// <returns></returns>
			private int AncestorRowIndexComparer( UltraGridRow row1, UltraGridRow row2 )
			{
				// For hierarchical data, check the parent rows comparison first.
				//
				UltraGridRow parentRow1 = row1.ParentRow;
				// Parent list indexes decide only when both rows have a parent. If either is a
				// root row, the rows' own ListIndex values decide. Example: parents at list
				// indexes 2 and 5 put their children in that order whatever the children's own
				// indexes are.
				if ( null != parentRow1 )
				{
					// Make sure 2nd param is not null.
					//
					UltraGridRow parentRow2 = row2.ParentRow;
					if ( null != parentRow2 )
					{
						// Compare the parent rows first.
						//
						int diff = AncestorRowIndexComparer( parentRow1, parentRow2 );
						if ( 0 != diff )
							return diff;
					}
				}

				int listIndex1 = row1.ListIndex;
				int listIndex2 = row2.ListIndex;

				if ( listIndex1 < listIndex2 )
					return -1;
				else if ( listIndex1 > listIndex2 )
					return 1;
				else
					return 0;
			}

			#endregion // AncestorRowIndexComparer

			#region Compare

			public int Compare( UltraGridRow row1, UltraGridRow row2 )
			{
				// Null rows are a caller error. Debug builds assert, and release builds report the
				// pair as less.
				if ( null == row1 || null == row2 )
				{
					Debug.Fail( "Should never get null rows." );
					return -1;
				}

				return this.AncestorRowIndexComparer( row1, row2 );
			}

			#endregion // Compare
		} 
		#endregion // Nested ListIndexComparer Class 

		#endregion // Nested Types

		#endregion Layout Types 
	}

	#endregion UltraGridLayout Class

	#region DisplayLayout

	#region UltraGridDisplayLayout

	/// <summary>
	/// Defines the DisplayLayout of the UltraWinGrid.
	/// </summary>
	/// <remarks>
	/// <p class="body">The UltraWinGrid has a property referred to as the DisplayLayout. The DisplayLayout object is an UltraGridLayout object. 
	/// In other words when the UltraWinGrid need to determine the appearance and behaviors of its objects and properties, the value of those attributes is actually obtained from the DisplayLayout object.</p>
	/// </remarks>
	/// <seealso cref="LayoutsCollection"/>
	/// <seealso cref="UltraGridLayout"/>
	/// <seealso cref="UltraGridBand"/>
	/// <seealso cref="UltraGridOverride"/>
	/// <seealso cref="UltraGridColumn"/>
	[Serializable()]
	[TypeConverter( typeof( UltraGridLayout.DisplayLayoutTypeConverter ) )]
	public class UltraGridDisplayLayout : UltraGridLayout
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public UltraGridDisplayLayout()
		{
		}
		
		/// <summary>
		/// Serialization Constructor
		/// </summary>
		protected UltraGridDisplayLayout( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Returns an empty string since ToString is called to determine the name of types in the property browser.
		/// </summary>
		/// <returns>Empty string.</returns>
		public override string ToString() 
		{
			return string.Empty;
		}
	}

	#endregion // UltraGridDisplayLayout

	#endregion // DisplayLayout

	#region LayoutsCollection
	/// <summary>
	/// A collection of UltraGridLayout objects accessed by index or key.
	/// </summary>
	/// <remarks>
	/// <para class="body">An UltraWinGrid object uses the UltraGridLayout object to define appearance and behavior for the UltraGridOverride.</para>
	/// </remarks>
	/// <seealso cref="UltraGridLayout"/>
	/// <seealso cref="UltraGridBand"/>
	/// <seealso cref="UltraGridOverride"/>
	/// <seealso cref="UltraGridColumn"/>
	[Serializable()]
	[ListBindable( false )]
	public class LayoutsCollection : KeyedSubObjectsCollectionBase, 
		IList, ICollection, System.Collections.IEnumerable, ICloneable, ISerializable
	{
		#region Constructors

		/// <summary>
		/// The default constructor.
		/// </summary>
		public LayoutsCollection( )
		{
		}

		#endregion Constructors

		#region Private Variables

		/// <summary>
		/// Stays null until InitGrid runs, so layouts added before then receive a null grid.
		/// </summary>
		private UltraGridBase grid = null;

		/// <summary>
		/// Capacity hint only. The deserialization constructor may raise it from the stored Count.
		/// </summary>
		private int initialCapacity = 5; 
		#endregion Private Variables

		#region Private/Internal Methods

		internal void InitGrid( UltraGridBase grid )
		{
			this.grid = grid;

			// Pushes the grid into layouts added before the collection had one. Null slots are
			// skipped.
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraGridLayout layout = this[i];

				if ( null != layout )
					layout.InitGrid( grid );
			}
		}

		/// <summary>
		/// The Grid this layouts collection is associated with.
		/// </summary>
		public UltraGridBase Grid
		{
			get
			{
				return this.grid;
			}
		}

		internal int AddLayoutHelper( UltraGridLayout layout )
		{
			// Order matters here. The grid is pushed into the layout and its change event hooked
			// before it enters the list, and the Add notification fires only once it is in place.
			// IList.Insert repeats these steps and must be kept in step with them.
			layout.InitGrid( Grid );

			layout.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			int index = this.InternalAdd( layout );

			this.NotifyPropChange( PropertyIds.Add );

			return index;
		}
		#endregion Private/Internal Methods

		#region ICloneable Members

		/// <summary>
		/// Returns a clone of the LayoutsCollection.
		/// </summary>
		/// <returns></returns>
		object ICloneable.Clone()
		{
			// Each entry is copied into a new layout with all property categories, so the clone
			// shares no layout instances with this collection. The new collection has no grid yet,
			// so the copies receive a null grid.
			var clone = new LayoutsCollection();
			for ( int i = 0; i < this.Count; i++ )
			{
				var layout = new UltraGridLayout();
				layout.InitializeFrom( this[i], PropertyCategories.All );
				clone.AddLayoutHelper( layout );
			}

			return clone;
		}

		#endregion ICloneable Members

		#region KeyedSubObjectsCollectionBase implementation

		#region InitialCapacity
		/// <summary>
		/// Estimate of how many items the collection should contain
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}
		#endregion InitialCapacity

		#region IsReadOnly
		/// <summary>
		/// Gets a value indicating whether the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		#endregion IsReadOnly

		#region IList. members
		object IList.this[ int index ]
		{
			get
			{
				return this.GetItem( index );
			}
			set
			{
				// Replacing an entry in place is not supported; callers must remove and insert
				// instead.
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_186") );
			}
		}
		#endregion IList. members

		#region this[ int index ]
		/// <summary>
		/// Returns the UltraGridLayout at the specified index.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this indexer to return a specific UltraGridLayout from the LayoutsCollection. The argument can be an index (numeric) or a key (string).</p>
		/// </remarks>
		public UltraGridLayout this[ int index ]
		{
			get
			{
				return (UltraGridLayout)this.GetItem( index );
			}
		}
		#endregion this[ int index ]

		#region this[ string key ]
		/// <summary>
		/// Returns the UltraGridLayout at the specified key.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this indexer to return a specific UltraGridLayout from the LayoutsCollection. The argument can be an index (numeric) or a key (string).</p>
		/// </remarks> 
		public UltraGridLayout this[ string key ]
		{
			get
			{
				return (UltraGridLayout)this.GetItem( key );
			}
		}
		#endregion this[ string key ]

		#endregion KeyedSubObjectsCollectionBase implementation

		#region Public Methods

		#region IList.Add
		/// <summary>
		/// Adds an UltraGridLayout to the LayoutsCollection.
		/// </summary>
		/// <returns>The UltraGridLayout that was added to the collection.</returns>
		/// <remarks>
		/// <p class="body">This creates a new UltraGridLayout and adds it to the end of the collection. It returns a reference to the new UltraGridLayout.</p>
		/// </remarks>
		public UltraGridLayout Add()
		{
			UltraGridLayout layout = new UltraGridLayout();

			this.AddLayoutHelper( layout );

			return layout;
		}
		#endregion IList.Add

		#region IList.IsFixedSize
		/// <summary>
		/// Gets a value indicating whether the collection has a fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}
		#endregion IList.IsFixedSize

		#region ISerializable Members
        
		/// <summary>
		/// Serializes LayoutsCollection
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true )]
		void ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{			
			// Count is written first, then each layout under its index as the name, "0" to
			// Count-1.
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				UltraGridLayout layout = new UltraGridLayout();
				layout = this[i];
				Utils.SerializeProperty( info, i.ToString(), layout );
			}

			this.SerializeTag( info );
		}

		/// <summary>
		/// deserialization constructor
		/// </summary>
		protected LayoutsCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			SerializationInfoEnumerator iter  = info.GetEnumerator();

			while( iter.MoveNext() )
			{
				SerializationEntry e = iter.Current;

				// Layouts are recognised by exact entry type, not by name. A null result is
				// skipped.
				if ( typeof( UltraGridLayout ) == e.ObjectType )
				{
					UltraGridLayout layout = (UltraGridLayout)Utils.DeserializeProperty( e, typeof(UltraGridLayout), null );
						
					if ( null != layout )
						this.AddLayoutHelper( layout );
				}
				else
				{
					switch ( e.Name )
					{
						case "Count":
							// Count can only raise the capacity hint, never lower it. A stored
							// Count of 12 gives 12, while a Count of 3 keeps 5.
							this.initialCapacity = Math.Max( this.initialCapacity, 
								(int)(Object)Utils.DeserializeProperty( e, typeof(int), this.initialCapacity ) );
							break;
						case "Tag":
							this.DeserializeTag( e );
							break;
						default:
							break;
					}
				}
			}
		}

		#endregion ISerializable Members

		#region Add's

		#region IList.Add

		/// <summary>
		/// Adds a new layout to the collection.
		/// </summary>
		/// <param name="layout">UltraGridLayout to add.</param>		
		public void Add(UltraGridLayout layout)
		{
			// A display layout can't be added to the collection.
			//
			if ( null != layout && layout.IsDisplayLayout )
				throw new System.NotSupportedException( SR.GetString("LE_NotSupportedException_187") );

			((IList)this).Add( layout );
		}

		int IList.Add( Object value )
		{
			// Null and non-layout values are rejected before anything is hooked, so a failed add
			// leaves the collection unchanged.
			if ( value == null )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_188") );

			if ( ! ( value is UltraGridLayout ) )
			{
				throw new ArgumentException( SR.GetString( "LER_Exception_320",value.GetType().Name ) );
			}

			int index = this.AddLayoutHelper( (UltraGridLayout)value );
			return index;
		}
		#endregion IList.Add

		#region Add( key )
		/// <summary>
		/// Adds an UltraGridLayout to the LayoutsCollection.
		/// </summary>		
		/// <returns>UltraGridLayout that was added to the collection.</returns>
		/// <remarks>
		/// <p class="body">This creates a new UltraGridLayout and adds it to the end of the collection. It returns a reference to the new UltraGridLayout.</p>
		/// </remarks>
		public UltraGridLayout Add( string key )
		{
			// This runs before the layout is created or hooked, so if the key is rejected the
			// collection is left unchanged.
			this.ValidateKeyDoesNotExist( key );

			UltraGridLayout layout = new UltraGridLayout( key );

			this.AddLayoutHelper( layout );

			return layout;
		}
		#endregion Add( key )

		#endregion Add's

		#region IList.Insert
		void IList.Insert( int index, object value )
		{
			if ( null == value )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_188") );

			if ( ! ( value is UltraGridLayout ) )
			{
				throw new ArgumentException( SR.GetString( "LER_Exception_320", value.GetType().Name ) );
			}

			UltraGridLayout layout = (UltraGridLayout)value;
			layout.InitGrid( Grid );
			// Same hooking as AddLayoutHelper, but positioned by index.
			layout.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.InternalInsert( index, layout );
			this.NotifyPropChange( PropertyIds.Add );
		}
		#endregion IList.Insert

		#region Insert
		/// <summary>
		/// Inserts an UltraGridLayout to a specific index in the LayoutsCollection.
		/// </summary>
		/// <param name="index">Where to insert the Layout.</param>
		/// <param name="layout">UltraGridLayout to Insert</param>		
		/// <remarks>
		/// <p class="body">This adds the UltraGridLayout at the specified index in the collection.</p>
		/// </remarks>
		public void Insert( int index, UltraGridLayout layout )
		{
			((IList)this).Insert( index, layout );
		}
		#endregion Insert

		#region Remove's

		#region Remove
		/// <summary>
		/// Removes an UltraGridLayout from the LayoutsCollection.
		/// </summary>
		/// <param name="layout">UltraGridLayout to remove.</param>
		/// <remarks>
		/// <p class="body">Deletes an UltraGridLayout and removes it from the collection. Layouts are numbered from 0 through (n-1) where n is the number returned by the Count Property. If the layout removed is not at the end of the collection, each layout following it shifts position by a value of one.</p>
		/// </remarks>
		public void Remove( UltraGridLayout layout )
		{
			this.Remove( (object)layout );
		}

		/// <summary>
		/// Removes an UltraGridLayout from the LayoutsCollection.
		/// </summary>
		/// <param name="value">UltraGridLayout to remove.</param>
		public void Remove( Object value )
		{
			if ( null == value )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_189") );

			if ( ! ( value is UltraGridLayout ) )
			{
				throw new ArgumentException( SR.GetString( "LER_Exception_321",value.GetType().Name ) );
			}

			// Unhook the layout from the collection before it is removed.
			//
			UltraGridLayout layout = (UltraGridLayout)value;
			// Detaching a handler that was never attached does nothing, so this step never throws
			// for a layout that was not hooked.
			layout.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalRemove( layout );
		}

		/// <summary>
		/// Removes an UltraGridLayout from a collection.
		/// </summary>
		/// <param name="index">Specifies the index of the Layout to remove</param>
		/// <remarks>
		/// <p class="body">Deletes an UltraGridLayout and removes it from the collection. Layouts are numbered from 0 through (n-1) where n is the number returned by the Count Property. </p>
		/// <p class="body">You can use this method to remove a UltraGridLayout from the collection by Index.</p>
		/// </remarks>
		public void RemoveAt( int index )
		{
			// Out-of-range indexes raise ArgumentException, not ArgumentOutOfRangeException.
			if ( index >= this.Count || index < 0 )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_116") );

			// Unhook the layout from the collection once it is removed.
			//
			UltraGridLayout layout = this[ index ];

			this.InternalRemoveAt( index );

			if ( null != layout )
				layout.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
		}
		#endregion Remove

		#region Clear
		/// <summary>
		/// Clears the LayoutsCollection of all UltraGridLayouts.
		/// </summary>
		/// <remarks>
		/// <p class="body">After removing all the UltraGridLayouts, the Count Property is set to zero.</p>
		/// </remarks>
		public void Clear()
		{
			// Unhook the layouts from the collection before they are removed.
			//
			for ( int i = 0; i < this.Count; i++ )
				this[ i ].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// Every layout is unhooked first, since after InternalClear the indexer can no longer
			// reach them.
			this.InternalClear();
		}
		#endregion Clear

		#endregion Remove's

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property on a subobject is changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Child changes are raised again under the Layouts id with the original change
			// attached, so listeners can trace which layout changed.
			this.NotifyPropChange( PropertyIds.Layouts, propChange );
		}
		#endregion OnSubObjectPropChanged

		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator that can iterate through a collection. (Inherited from System.Collections.IEnumerable.)
		/// </summary>
		public LayoutEnumerator GetEnumerator()
		{
			// A typed enumerator lets foreach yield UltraGridLayout without casts.
			return new LayoutEnumerator( this );
		}
		#endregion GetEnumerator

		#endregion Public Methods

		#region IList.Explicit Interface Methods
		bool IList.Contains(object e) 
		{
			return this.Contains(e);
		}
		#endregion IList.Explicit Interface Methods

	} 
	#endregion LayoutsCollection

	#region LayoutEnumerator
	/// <summary>
	/// Provides the ability to iterate through a LayoutsCollection or the collection returned by the UltraGrid Layouts property.
	/// </summary>
	public class LayoutEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="layouts">UltraGridLayouts to iterate through.</param>
		public LayoutEnumerator( LayoutsCollection layouts ) : base( layouts )
		{
		}

		/// <summary>
		/// Gets the current element in the collection.
		/// </summary>
		new public UltraGridLayout Current
		{
			get
			{
				return (UltraGridLayout)base.Current;
			}
		}
	} 
	#endregion LayoutEnumerator
}
