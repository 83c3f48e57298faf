using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A class that represents a column within an UltraGridBand object.
    /// </summary>
    public partial class UltraGridColumn : 
		Infragistics.Shared.KeyedSubObjectBase, System.Runtime.Serialization.ISerializable
		, IValueListsCollectionProvider
        , Infragistics.Win.Layout.ILayoutChildItem
        , Infragistics.Win.Layout.ILayoutItem
        , Infragistics.Win.Layout.IGridBagConstraint
        , IEditType
        , Infragistics.Win.CalcEngine.IFormulaProviderEx
        , Infragistics.Win.CalcEngine.IFormulaProvider
        , IProvideRowLayoutColumnInfo
    {
		#region Private Class AppearanceCache

		private sealed class AppearanceCache
		{
			internal AppearanceData data;
			internal AppearancePropFlags unresolvedProps;
		}

		#endregion // Private Class AppearanceCache

        #region Private Class TraverseRowsCallback

        /// <summary>
        /// Walks rows to find the widest cell text in the column, collecting the result in width.
        /// The walk stops early once maxWidth is exceeded or nRows data rows have been measured. A
        /// zero for maxWidth, nRows or maxRowsCollections means that limit is not applied.
        /// </summary>
        private class TraverseRowsCallback : IRowCallback, IRowsCollectionCallback 
        {
            private UltraGridBand band;

            private UltraGridColumn column;

            private int nRows;

            private int calculatedRowCount;

            internal int width;
            private int maxWidth;

            private System.Drawing.Graphics gr;

			private System.Drawing.StringFormat stringFormat;

            private int maxRowsCollections;
            private int traversedRowsCollections;
            private RowsCollection lastRowsCollection;

            // Use a hashtable to remember which row collections we have been through so
            // far.
            // 
            private System.Collections.Hashtable rowsCollectionSummaryWidthCalculated = 
                new System.Collections.Hashtable( );

			internal TraverseRowsCallback( UltraGridColumn column, System.Drawing.Graphics gr, System.Drawing.StringFormat stringFormat,
				int nRows, int maxWidth, int maxRowsCollections ) 
			{
				this.nRows = nRows;
				this.calculatedRowCount = 0;
				this.band = column.Band;
				this.column = column;
				this.width = 0;
				this.maxWidth = maxWidth;
				this.gr = gr;
				this.stringFormat = stringFormat;
                this.maxRowsCollections = maxRowsCollections;
			}

            /// <summary>
            /// Returning false stops the traversal. A collection counts as new only when it is not
            /// a trivial descendant of the previous one, so nested trivial collections are not
            /// counted against maxRowsCollections. For example, with maxRowsCollections 2, the
            /// third distinct collection returns false.
            /// </summary>
            bool IRowsCollectionCallback.ProcessRowsCollection( RowsCollection rows ) 
            {
                if ( null == this.lastRowsCollection 
                    || !rows.IsTrivialDescendantOf( this.lastRowsCollection ) )
                    this.traversedRowsCollections++;
                
                this.lastRowsCollection = rows;

                if ( 0 != this.maxRowsCollections && this.traversedRowsCollections > this.maxRowsCollections )
                    return false;

                return true;
            }
            
            bool IRowCallback.ProcessRow( UltraGridRow row ) 
            {
				// Group-by rows are skipped and do not count toward nRows, so nRows limits only
				// data rows.
				if (row is UltraGridGroupByRow)
					return true;

                this.calculatedRowCount++;

                this.width = Math.Max( this.width, column.CalculateCellTextWidth( row, gr, stringFormat, this.maxWidth ) );

                // Calculate the summary text width of the descendant x level summary rows.
                // Do this only once for each row collection since we can't have summaries
                // for level x level summary rows.
                // 
                if ( 0 == this.nRows && ! this.rowsCollectionSummaryWidthCalculated.ContainsKey( row.ParentCollection ) )
                {
                    this.rowsCollectionSummaryWidthCalculated.Add( row.ParentCollection, System.DBNull.Value );
                    this.width = Math.Max( this.width, column.CalculateMaxSummaryTextWidth( this.maxWidth, row ) );
                }

                // The result is clamped to maxWidth, and the walk stops because no later row can
                // raise it further. For example, with maxWidth 200 and a cell measuring 250, width
                // becomes 200 and traversal ends.
                if ( 0 < this.maxWidth && this.width > this.maxWidth ) 
                {
                    this.width = maxWidth;
                    return false;
                }

                // This check runs after the measurement, so the row that reaches the limit is
                // still included. With nRows 10, the walk stops right after the tenth data row.
                if ( 0 != nRows && this.calculatedRowCount >= nRows ) 
                    return false;

                return true;
            }
        }

        #endregion // Private Class TraverseRowsCallback

        #region UltraGridColumnTypeConverter Class

		/// <summary>
		/// Converter, which is used to convert the <see cref="UltraGridColumn"/> instance to code (InstanceDescriptor).
		/// </summary>
		public sealed partial class UltraGridColumnTypeConverter : System.ComponentModel.ExpandableObjectConverter
        {
            /// <summary>
            /// Overridden. Converts the given value from one type to another.
            /// </summary>
            /// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides the context of the operation</param>
            /// <param name="culture">The <see cref="System.Globalization.CultureInfo"/> to use for the conversion</param>
            /// <param name="value">Value to convert</param>
            /// <param name="destinationType">The type to convert to</param>
            /// <returns>The converted value</returns>
            public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                {
                    throw new System.ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_20"));
                }

                // Only a column converted to an InstanceDescriptor gets special handling. Every
                // other case, including a constructor that cannot be found, falls through to the
                // base converter.
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
                    value is UltraGridColumn)
                {
                    UltraGridColumn column = (UltraGridColumn)value;

                    // Gather the values which specify how to recreate the column
                    int index1 = column.Band == null ? -1 : column.Band.SortedColumns.IndexOf(column);
                    int index2 = column.Group == null ? -1 : column.Group.Columns.IndexOf(column);
                    int pos = column.UnboundRelativePosition;

                    // The value list id is taken from the first source that has one: a ValueList's
                    // InternalID, an UltraDropDown's Name, the stored control name, then a nonzero
                    // valueListId. It stays null when none apply.
                    object id = null;
                    IValueList valueList = column.ValueList;
                    if (valueList is ValueList)
                        id = ((ValueList)valueList).InternalID;
                    else if (valueList is UltraDropDown)
                        id = ((UltraDropDown)valueList).Name;
                    else if (null != column.valueListControlName && column.valueListControlName.Length > 0)
                        id = column.valueListControlName;
                    else if (0 != column.valueListId)
                        id = column.valueListId;

                    System.Reflection.ConstructorInfo info;

                    // Create a constructor with parameters based on the column's Index/ID pair
                    // If both Group Index and Band Index are valid, create a constructor for that
                    if (index2 >= 0 && index1 >= 0)
                    {
                        info = typeof(UltraGridColumn).GetConstructor(new Type[] { typeof(string), typeof(int), typeof(object), typeof(int), typeof(int), typeof(int), typeof(int), typeof(SortIndicator), typeof(bool) });
                    }
                    else if (index2 >= 0)
                    {
                        info = typeof(UltraGridColumn).GetConstructor(new Type[] { typeof(string), typeof(int), typeof(object), typeof(int), typeof(int), typeof(int) });
                    }
                    else if (index1 >= 0)
                    {
                        info = typeof(UltraGridColumn).GetConstructor(new Type[] { typeof(string), typeof(int), typeof(object), typeof(int), typeof(SortIndicator), typeof(bool) });
                    }
                    else if (id != null)
                    {
                        info = typeof(UltraGridColumn).GetConstructor(new Type[] { typeof(string), typeof(int), typeof(object) });
                    }
                    else if (pos >= 0)
                    {
                        info = typeof(UltraGridColumn).GetConstructor(new Type[] { typeof(string), typeof(int) });
                    }
                    else
                    {
                        info = typeof(UltraGridColumn).GetConstructor(new Type[] { typeof(string) });
                    }

                    // Even in the richer overloads, pos may be negative and id may be null; they
                    // are passed as they are. The final false marks the descriptor as incomplete,
                    // so the remaining property values are still serialized after the constructor
                    // call.
                    if (info != null)
                    {
                        if (index2 >= 0 && index1 >= 0)
                            return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info, new object[] { column.Key, pos, id, column.Group.InternalID, index2, column.Level, index1, column.SortIndicator, column.isGroupByColumn }, false);
                        else if (index2 >= 0)
                            return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info, new object[] { column.Key, pos, id, column.Group.InternalID, index2, column.Level }, false);
                        else if (index1 >= 0)
                            return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info, new object[] { column.Key, pos, id, index1, column.SortIndicator, column.isGroupByColumn }, false);
                        else if (id != null)
                            return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info, new object[] { column.Key, pos, id }, false);
                        else if (pos >= 0)
                            return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info, new object[] { column.Key, pos }, false);
                        else
                            return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info, new object[] { column.Key }, false);
                    }
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }

            /// <summary>
            /// Overridden. Returns whether this converter can convert the object to the specified type.
            /// </summary>
            /// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides the context of the operation</param>
            /// <param name="destinationType">A <see cref="System.Type"/> that specifies the type to which to convert value</param>
            /// <returns>True if this converter can perform the conversion</returns>
            public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Overridden. Returns a collection of properties for the type of array specified by the value parameter.
            /// </summary>
            /// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides the context of the operation</param>
            /// <param name="value">An <see cref="UltraGridColumn"/> that is being examined</param>
            /// <param name="attributes">An array of <see cref="System.Attribute"/> objects</param>
            /// <returns>A collection of properties for the type described by the value</returns>
            public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                // To preserve backward compatibility, filter out the properties which are not
                // applicable to UltraDropDown's columns.
                //
                System.ComponentModel.PropertyDescriptorCollection props = base.GetProperties(context, value, attributes);

                UltraGridColumn column = value as UltraGridColumn;
                // If its an UltraDropDown then get rid of the properties that are not appropriate for
                // the UltraDropDown. These properties are not supported anymore and are just in place
                // to preserve the backawards compatibility.
                // 
                if ( null != props && null != column && null != column.band
                    && null != column.band.Layout && column.band.Layout.Grid is UltraDropDownBase )
                {
                        // The properties are filtered in two passes, one to size the array and one
                        // to fill it. FilterOutProperty must therefore give the same answer for a
                        // given descriptor on both passes.
                        int count = 0;
                        for ( int i = 0; i < props.Count; i++ )
                            if ( ! this.FilterOutProperty( props[i] ) )
                                count++;

                        System.ComponentModel.PropertyDescriptor[] newProps = new System.ComponentModel.PropertyDescriptor[count];
                        for ( int i = 0, index = 0; i < props.Count; i++ )
                        {
                            if ( ! this.FilterOutProperty( props[i] ) )
                            {
                                newProps[index] = props[i];
                                index++;
                            }
                        }

                    return new System.ComponentModel.PropertyDescriptorCollection( newProps );
                }

                return props;
            }
        }

        #endregion // UltraGridColumnTypeConverter Class

        #region Nullable  - Moved into here from UltraGridColumnUIElement.Draw

        #region GetNullValue

        /// <summary>
        /// Gets the appropriate null value for the column.  As well as indicating
        /// if the null value would be acceptable
        /// </summary>
        /// <param name="message">Message that should be used in the event of an 
        /// exception</param>
        /// <param name="canAcceptNull">Indicates whether the null value is acceptable</param>
        /// <param name="nullable">UltraGridColumn.Nullable</param>
        /// <returns>The value to use for null.</returns>
        internal object GetNullValue( out string message, ref bool canAcceptNull, Nullable nullable )
        {
            // canAcceptNull is passed by ref, so an unhandled Nullable value leaves the caller's
            // setting unchanged and returns null.
            message = string.Empty;

            System.Data.DataColumn column = null;

            switch ( nullable )
            {
                case Nullable.Automatic:
                    
                    // In Automatic mode, the checks run in order: an IUltraDataColumn descriptor
                    // first, then a DataColumn, then the data type. The first match decides.
                    Infragistics.Win.UltraWinDataSource.IUltraDataColumn columnInterface = this.PropertyDescriptor as Infragistics.Win.UltraWinDataSource.IUltraDataColumn;

                    if ( columnInterface != null )
                    {	
                        canAcceptNull = columnInterface.AllowDBNull;

                        return System.DBNull.Value;						
                    }

                    column = this.GetDataColumn();
                    // set the value that we should use for null, based on weather the underlying column
                    // is nullable, and based on its type.  As as last resort, dbnull is returned.
                    if ( column != null )
                    {
                        canAcceptNull = column.AllowDBNull;
                        return System.DBNull.Value;
                    }

                    
                    // A nullable CLR type gets a null reference rather than DBNull. Every other
                    // unbound type falls back to DBNull with null accepted.
                    if (Utilities.IsNullableType(this.DataType))
                    {
                        canAcceptNull = true;
                        return null;
                    }

                    canAcceptNull = true;
                    return System.DBNull.Value;
					

                case Nullable.Null:

                    canAcceptNull = true;
                    return System.DBNull.Value;

                case Nullable.EmptyString:

                    canAcceptNull = true;
                    return String.Empty;

                case Nullable.Nothing:

                    canAcceptNull = true;
                    return null;

                case Nullable.Disallow:
                    
                    // In Disallow mode, null is returned only as a placeholder. Callers must check
                    // canAcceptNull, which is false here, and show the message, which names the
                    // header caption.
                    message = Shared.SR.GetString("DataErrorCellUpdateEmptyValueNotAllowed", this.Header.Caption);
                    canAcceptNull = false;
                    return null;

            }

            return null;
        }

        #endregion //GetNullValue

        #endregion //Nullable  - Moved into here from UltraGridColumnUIElement.Draw

        #region HeaderCheckBox related

		/// <summary>
		/// Writes the header check state into every row's cell. The boxed CheckState is the value
		/// written. A null rows argument means all data rows of the band.
		/// </summary>
		internal void SetCellValuesBasedOnCheckState( RowsCollection rows, System.Windows.Forms.CheckState state )
		{
			object value = state;

			System.Collections.IEnumerator enumerator = null;
			if ( null != rows )
				enumerator = rows.GetEnumerator( );
			else
			{
                // Get just the data rows of the band.
				enumerator = this.Band.GetRowEnumerator( GridRowType.DataRow ).GetEnumerator( );
			}

			while ( null != enumerator && enumerator.MoveNext( ) )
			{
				UltraGridRow row = ( UltraGridRow )enumerator.Current;
				EmbeddableEditorBase editor = row.GetEditorResolved( this );

				if ( null != editor )
				{
					// Get filter-out-of-range destination value.
					GridEmbeddableEditorOwnerInfoBase editorOwnerInfo = row.GetEditorOwnerInfo( this );
					bool foundInRange = false;
					// With an editor, the CheckState is first converted to the owner's value. A
					// row is left untouched when the converted value is not found in range.
					object dataChangedValue = editor.GetDataFilteredDestinationValue( value, ConversionDirection.EditorToOwner, out foundInRange, editorOwnerInfo, this );
						
					if ( foundInRange )
						row.SetCellValueConditionally( this, dataChangedValue );
				}					
				else
					row.SetCellValueConditionally( this, value );
           }
        }

		/// <summary>
		/// Returns Checked or Unchecked only when every cell agrees. Any null or unconvertible
		/// value makes the result Indeterminate right away, and so does the first disagreement. An
		/// empty set of rows leaves both flags true, so it also ends as Indeterminate.
		/// </summary>
		internal System.Windows.Forms.CheckState GetHeaderCheckedStateBasedOnCellValues( RowsCollection rows )
		{
			if ( ! this.IsHeaderCheckBoxVisible )
				return System.Windows.Forms.CheckState.Indeterminate;

			bool allUnchecked = true;
			bool allChecked = true;

			System.Collections.IEnumerator enumerator = null;
			if ( null != rows )
				enumerator = rows.GetEnumerator( );
			else
			{
                // Get just the data rows of the band.
				enumerator = this.Band.GetRowEnumerator( GridRowType.DataRow ).GetEnumerator( );
			}

			while ( null != enumerator && enumerator.MoveNext( ) )
			{
				UltraGridRow row = ( UltraGridRow )enumerator.Current;
				bool? value = this.ConvertObjectToBoolean( row.GetCurrentDataFilteredCellValue( this ) );

				if ( ! value.HasValue )
					return System.Windows.Forms.CheckState.Indeterminate;
				else
				{
                    if ( value.Value )
                        allUnchecked = false;
                    else
                        allChecked = false;

					if ( ! allChecked && ! allUnchecked )
						return System.Windows.Forms.CheckState.Indeterminate;
				}
			}

			if ( allChecked && ! allUnchecked )
				return System.Windows.Forms.CheckState.Checked;

			if ( allUnchecked && ! allChecked )
				return System.Windows.Forms.CheckState.Unchecked;

			return System.Windows.Forms.CheckState.Indeterminate;
		}

        internal bool ContainsVisibleHeaderCheckBoxOnLeftOrRight
        {
             get
             {
                 return this.Header.ContainsVisibleHeaderCheckBoxOnLeftOrRight;
             }
        }

        internal bool IsHeaderCheckBoxVisible
        {
            get
            {
                return this.Header.IsHeaderCheckBoxVisible;
            }
        }

        internal void DirtyHeaderUIElements( RowsCollection rows )
        {
            this.Header.DirtyHeaderUIElements( rows );
        }

		/// <summary>
		/// Maps cell values onto a tri-state bool. DBNull, null, Indeterminate,
		/// DefaultableBoolean.Default and any unrecognised type all give null.
		/// </summary>
		private bool? ConvertObjectToBoolean( object objValue )
		{
			if ( objValue is System.DBNull || null == objValue )
				return null;

			if ( objValue is bool || objValue is bool? )
				return ( bool? )objValue;

			if ( objValue is System.Windows.Forms.CheckState )
			{
				switch ( ( System.Windows.Forms.CheckState )objValue )
				{
					case System.Windows.Forms.CheckState.Unchecked:
						return false;
					case System.Windows.Forms.CheckState.Checked:
						return true;
					case System.Windows.Forms.CheckState.Indeterminate:
						return null;
				}
			}

			if ( objValue is DefaultableBoolean )
			{
				DefaultableBoolean defaultableBoolean = ( DefaultableBoolean )objValue;

				// Default value is null.
				if ( defaultableBoolean == DefaultableBoolean.True )
					return true;
				if ( defaultableBoolean == DefaultableBoolean.False )
					return false; 
			}

			return null;            
		}

		internal void UpdateHeaderCheckBox( RowsCollection rows )
		{
			if ( this.IsHeaderCheckBoxVisible )
			{
				// Band synchronization invalidates the band-wide cache and every header (null
				// rows). RowsCollection synchronization touches only the given collection, so rows
				// must not be null in that mode.
				switch ( this.HeaderCheckBoxSynchronizationResolved )
				{
					case HeaderCheckBoxSynchronization.None:
						break;
					case HeaderCheckBoxSynchronization.Band:
						this.Band.DirtyCheckStateCacheValidEntry( this );
						this.DirtyHeaderUIElements( null );
						break;
					case HeaderCheckBoxSynchronization.RowsCollection:
						rows.DirtyCheckStateCacheValidEntry( this );
						this.DirtyHeaderUIElements( rows );
						break;
				}
			}
		}

        #endregion // HeaderCheckBox related

        #region Level

		internal int LevelResolved
		{
			get
			{
				// If the row layout style of the column's band is that of groups then 
				// ignore the level property of the column. We don't want to have columns
				// within their own groups for group layout.
				//
				return this.Band != null && RowLayoutStyle.GroupLayout == this.Band.RowLayoutStyle ? 0 : this.Level;
			}
		}

        #endregion // Level

		#region IsSelectable

		/// <summary>
		/// A hidden column, or one whose header is disabled, is never selectable.
		/// </summary>
		internal bool IsSelectable { get { return false == this.HiddenResolved && this.Header.Enabled; } }

		#endregion // IsSelectable

        #region INTERNAL IProvideRowLayoutColumnInfo

        UltraGridBand IProvideRowLayoutColumnInfo.Band { get { return this.Band; } }

        #region IProvideRowLayoutColumnInfo.ContentLayoutItem

        Layout.ILayoutItem IProvideRowLayoutColumnInfo.ContentLayoutItem { get { return this; } }

        #endregion //IProvideRowLayoutColumnInfo.ContentLayoutItem		

        #region IProvideRowLayoutColumnInfo.Header

        HeaderBase IProvideRowLayoutColumnInfo.Header { get { return this.Header; } }
        #endregion //IProvideRowLayoutColumnInfo.Header		

        #region IProvideRowLayoutColumnInfo.HeaderConstraint
        /// <summary>
        /// The column itself acts as the header's grid-bag constraint, as the content layout item
        /// and as the resize item. Only the header layout item is a separate object.
        /// </summary>
        Layout.IGridBagConstraint IProvideRowLayoutColumnInfo.HeaderConstraint { get { return this; } }

        #endregion //IProvideRowLayoutColumnInfo.Header		

        #region IProvideRowLayoutColumnInfo.HeaderLayoutItem
        Layout.ILayoutItem IProvideRowLayoutColumnInfo.HeaderLayoutItem { get { return this.Header; } }

        #endregion //IProvideRowLayoutColumnInfo.Header		

        #region IProvideRowLayoutColumnInfo.MinimumHeaderSize
        /// <summary>
        /// The header uses the same MinimumSize as the cell content. Its preferred size comes from
        /// CardLabelSize.
        /// </summary>
        System.Drawing.Size IProvideRowLayoutColumnInfo.MinimumHeaderSize { get { return this.MinimumSize; } }

        #endregion //IProvideRowLayoutColumnInfo.MinimumHeaderSize

        #region IProvideRowLayoutColumnInfo.MinimumSize
        System.Drawing.Size IProvideRowLayoutColumnInfo.MinimumSize { get { return this.MinimumSize; } }

        #endregion //IProvideRowLayoutColumnInfo.MinimumSize


        #region IProvideRowLayoutColumnInfo.PreferredHeaderSize
        System.Drawing.Size IProvideRowLayoutColumnInfo.PreferredHeaderSize { get { return this.CardLabelSize; } }

        #endregion //IProvideRowLayoutColumnInfo.PreferredHeaderSize

        #region IProvideRowLayoutColumnInfo.PreferredSize
        System.Drawing.Size IProvideRowLayoutColumnInfo.PreferredSize { get { return this.PreferredSize; } }

        #endregion //IProvideRowLayoutColumnInfo.PreferredSize

        #region IProvideRowLayoutColumnInfo.ResizeLayoutItem
		Layout.ILayoutItem IProvideRowLayoutColumnInfo.ResizeLayoutItem { get { return this; } }

        #endregion //IProvideRowLayoutColumnInfo.ResizeLayoutItem

        #region IProvideRowLayoutColumnInfo.RowLayoutColumnInfo
        RowLayoutColumnInfo IProvideRowLayoutColumnInfo.RowLayoutColumnInfo { get { return this.RowLayoutColumnInfo; } }

        #endregion //IProvideRowLayoutColumnInfo.RowLayoutColumnInfo

        #endregion INTERNAL INTERNAL IProvideRowLayoutColumnInfo		

        #region ILayoutChildItem

        /// <summary>
        /// A column is never a layout group itself, so it has no associated group.
        /// </summary>
        Infragistics.Win.Layout.ILayoutGroup Infragistics.Win.Layout.ILayoutChildItem.AssociatedGroup { get { return null; } }

        Infragistics.Win.Layout.ILayoutGroup Infragistics.Win.Layout.ILayoutChildItem.ParentGroup
        {
            get
            {
                return UltraGridGroup.GetLayoutGroup( this.Band, this );
            }
        }

        Infragistics.Win.Layout.ILayoutGroup Infragistics.Win.Layout.ILayoutChildItem.GetDropGroup( Infragistics.Win.Layout.GridBagLayoutDragStrategy.DropLocation dropLocation )
        {
            // dropLocation is ignored; a drop always targets the column's parent group.
            return ( (Infragistics.Win.Layout.ILayoutChildItem)this ).ParentGroup;
        }

        #endregion // ILayoutChildItem

		#region GroupByRowConnectorAppearance
				
		/// <summary>
		/// Appearance defined for the lines connecting one level of GroupByRows 
		/// to the level of columns below them on which the grouping is based.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_GroupByRowConnectorAppearance") ]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase GroupByRowConnectorAppearance
		{
			get
			{
				// The holder is created lazily and subscribed once, at creation, so repeated gets
				// do not add more handlers.
				if ( null == this.groupByRowConnectorAppearanceHolder )
				{
					this.groupByRowConnectorAppearanceHolder = new AppearanceHolder();

					// hook up prop change notifications by attachaing
					// to the appearance's events
					//
					this.groupByRowConnectorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is reassigned on every access so the holder follows whatever
				// Layout the column currently belongs to. Without a Layout, the previous
				// collection, if any, is kept.
				if ( null != this.Layout )
					this.groupByRowConnectorAppearanceHolder.Collection = this.Layout.Appearances;

				return this.groupByRowConnectorAppearanceHolder.Appearance;
			}

			set
			{
				// The assignment is skipped only when an appearance already exists and is the same
				// object. Setting the same value while no appearance exists still goes through and
				// raises a notification.
				if ( null == this.groupByRowConnectorAppearanceHolder ||
					 !this.groupByRowConnectorAppearanceHolder.HasAppearance ||
					 value != this.groupByRowConnectorAppearanceHolder.Appearance )
				{
					if ( null == this.groupByRowConnectorAppearanceHolder )
					{
						this.groupByRowConnectorAppearanceHolder = new AppearanceHolder();

						// hook up prop change notifications by attachaing
						// to the appearance's events
						//
						this.groupByRowConnectorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.Layout )
						this.groupByRowConnectorAppearanceHolder.Collection = this.Layout.Appearances;

					this.groupByRowConnectorAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.GroupByRowConnectorAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if we have an appearance.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[ System.ComponentModel.Browsable( false ) ]
		internal bool HasGroupByRowConnectorAppearance
		{
			get
			{
				return this.groupByRowConnectorAppearanceHolder != null && this.groupByRowConnectorAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the Appearance properties need to be persisted.
		/// </summary>
		/// <returns>True if the appearance should be serialized.</returns>
		protected bool ShouldSerializeGroupByRowConnectorAppearance()
		{
			return HasGroupByRowConnectorAppearance && this.groupByRowConnectorAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes the Appearance object.
		/// </summary>
		public void ResetGroupByRowConnectorAppearance()
		{
			// A notification is raised only when there was an appearance to remove.
			if ( HasGroupByRowConnectorAppearance )
			{
				this.groupByRowConnectorAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.GroupByRowConnectorAppearance );
			}
		}

		#endregion // GroupByRowConnectorAppearance

		#region GroupByRowAppearance

		/// <summary>
		/// Appearance defined for each GroupByRow. The values for information like 
		/// column name (or Tag property) and number of rows falling in a 
		/// particular grouping are depicted in this appearance.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[ LocalizedDescription("LD_UltraGridColumn_P_GroupByRowAppearance") ]
		public AppearanceBase GroupByRowAppearance
		{
			get
			{
				// This is the same lazy, single-subscription pattern as
				// GroupByRowConnectorAppearance.
				if ( null == this.groupByRowAppearanceHolder )
				{
					this.groupByRowAppearanceHolder = new AppearanceHolder();

					// hook up prop change notifications by attachaing
					// to the appearance's events
					//
					this.groupByRowAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.groupByRowAppearanceHolder.Collection = this.Layout.Appearances;

				return this.groupByRowAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.groupByRowAppearanceHolder ||
					 !this.groupByRowAppearanceHolder.HasAppearance ||
					 value != this.groupByRowAppearanceHolder.Appearance )
				{
					if ( null == this.groupByRowAppearanceHolder )
					{
						this.groupByRowAppearanceHolder = new AppearanceHolder();

						// hook up prop change notifications by attachaing
						// to the appearance's events
						//
						this.groupByRowAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.Layout )
						this.groupByRowAppearanceHolder.Collection = this.Layout.Appearances;

					this.groupByRowAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.GroupByRowAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if we have an appearance.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[ System.ComponentModel.Browsable( false ) ]
		internal bool HasGroupByRowAppearance
		{
			get
			{
				return this.groupByRowAppearanceHolder != null && this.groupByRowAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the Appearance properties need to be persisted.
		/// </summary>
		/// <returns>True if the appearance should be serialized.</returns>
		protected bool ShouldSerializeGroupByRowAppearance()
		{
			return HasGroupByRowAppearance && this.groupByRowAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes the Appearance object.
		/// </summary>
		public void ResetGroupByRowAppearance()
		{
			if ( HasGroupByRowAppearance )
			{
				this.groupByRowAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.GroupByRowAppearance );
			}
		}

		#endregion // GroupByRowAppearance

        #region FilterOperandDropDownItems

		/// <summary>
		/// The operators to be displayed in the operator drop-down list.
		/// </summary>
		/// <remarks>
		/// <p class="body">The FilterOperators property specifies which filter operators are displayed in the filter row and filter dialog operator drop-down list.</p>
		/// <p class="body">The FilterOperators property is actually an Enumeration, so you can set this property to combine different options, such as Equals and Contains, using the OR operator.</p>
		/// <p class="body">There are stylesheet properties associated with filter operand drop-downs and their lists, and you can set default values for FilterDropDown button style and appearance using override properties.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraGridOverride_P_FilterDropDownOperands") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ System.ComponentModel.Editor( typeof( DefaultableFlagsEnumUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public FilterOperandDropDownItems FilterOperandDropDownItems
		{
			get
			{
				return this.filterOperandDropDownItems;
			}

			set
			{
				// Assigning the current value returns before validation and raises no
				// notification. Validation runs before the assignment, so an invalid value leaves
				// the field unchanged.
				if ( this.filterOperandDropDownItems == value )
					return;

				GridUtils.ValidateEnum( "FilterDropDownOperands", typeof( FilterOperandDropDownItems ), value );

				this.filterOperandDropDownItems = value;

				this.NotifyPropChange( PropertyIds.FilterOperandDropDownItems );
			}
		}

		/// <summary>
		/// This property is used to determine the effective setting of 
		/// FilterOperandDropDownItems depending on the hierarchy of settings/overrides.
		/// </summary>
		internal FilterOperandDropDownItems FilterOperandDropDownItemsResolved
		{
			get
			{
				// Precedence runs column, then band override, then layout override, then the
				// built-in combination. Band and Layout must be non-null here.
				if ( this.ShouldSerializeFilterOperandDropDownItems() )
					return this.FilterOperandDropDownItems;

				if ( this.Band.HasOverride && this.Band.Override.ShouldSerializeFilterOperandDropDownItems() )
					return this.Band.Override.FilterOperandDropDownItems;

				if ( this.Layout.HasOverride && this.Layout.Override.ShouldSerializeFilterOperandDropDownItems() )
					return this.Layout.Override.FilterOperandDropDownItems;

				return FilterOperandDropDownItems.Blanks | FilterOperandDropDownItems.NonBlanks | FilterOperandDropDownItems.Custom | FilterOperandDropDownItems.CellValues | FilterOperandDropDownItems.All;
			}
		}

		/// <summary>
		/// Indicates whether FilterOperandDropDownItem should be serialized or not. This is primarily
		/// used by the designer.
		/// </summary>
		protected internal bool ShouldSerializeFilterOperandDropDownItems()
		{
			// Default is the "not set" marker that lets the band and layout overrides take effect.
			return FilterOperandDropDownItems.Default != this.filterOperandDropDownItems;
		}

		/// <summary>
		/// Resets the property to its default value of Default.
		/// </summary>
		public void ResetFilterOperandDropDownItems()
		{
			this.FilterOperandDropDownItems = FilterOperandDropDownItems.Default;
		}

		#endregion // FilterOperandDropDownItems		

		#region IEditType Members 

		/// <summary>
		/// Gets or sets a component which provides an EmbeddableEditor. The grid will use this editor to edit the cells in this column.
		/// <para>By default this property is null.</para>
		/// </summary>
		[ System.ComponentModel.TypeConverter( typeof( EmbeddableEditorBase.EmbeddableEditorComponentConverter ) )]
		[ LocalizedDescription("LD_UltraGridColumnTypeConverter_P_EditorComponent") ]
		public System.ComponentModel.Component EditorComponent
		{
			get
			{
				// If only the name is available, try to find the component based on its name and store it.
				if ( this.editorComponent == null && this.editorComponentName != null )
				{
					// In designer, don't set the component as it will not be sited.
					if ( this.IsInDesigner )
						return null;

					System.Windows.Forms.ContainerControl container = GridUtils.GetRootControlForSearching(this.Layout == null ? null : this.Layout.Grid) as System.Windows.Forms.ContainerControl;
					System.ComponentModel.Component component = Utilities.FindContainedComponentByName( container, this.editorComponentName );

					if ( component is Infragistics.Win.IProvidesEmbeddableEditor && 
						this.IsEditorAppropriate( ( ( Infragistics.Win.IProvidesEmbeddableEditor )component ).Editor ) )
					{
						// A found component that does not provide an appropriate editor is
						// silently ignored, and the property stays null.
						this.InternalSetEditorComponent( component );
					}

					// We just get it once, so clear the reference to it since this is all we'll ever use.
					this.editorComponentName = null;
				}

				return this.editorComponent;
			}

			set
			{
				if ( value == this.editorComponent )
					return;

				// Validate the component, it should implement IProvidesEmbeddableEditor.
				if ( value != null && !(value is Infragistics.Win.IProvidesEmbeddableEditor ) )
					throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_316"), Shared.SR.GetString("LE_ArgumentException_317") );

				// In addition to the above, also check to make sure the component (as long
				// as its not null) is of appropriate editor type. 
				//
				if ( null != this.Layout && null != this.Layout.Grid && ! this.Layout.Grid.Initializing )
				{
					Infragistics.Win.IProvidesEmbeddableEditor iProvidesEditor = value as Infragistics.Win.IProvidesEmbeddableEditor;
					if ( null != iProvidesEditor )
					{
						EmbeddableEditorBase editor = iProvidesEditor.Editor;
						if ( ! this.IsEditorAppropriate( editor ) )
						{
							throw new ArgumentException( 
								Shared.SR.GetString( "LER_Exception_338", iProvidesEditor.GetType( ).Name ),
								Shared.SR.GetString( "LER_ArguementException_317" ) );
						}
					}
				}

				this.InternalSetEditorComponent( value );
			}
		}

		/// <summary>
		/// called by serialization to determine if we should serialize the EditorComponent property
		/// </summary>
		/// <returns>True if we should serialize the property</returns>
		protected bool ShouldSerializeEditorComponent()
		{
			return this.editorComponent != null || !string.IsNullOrEmpty( this.editorComponentName );
		}

		/// <summary>
		/// Resets the component.
		/// </summary>
		protected void ResetEditorComponent()
		{
			this.InternalSetEditorComponent( null );
		}

		internal System.ComponentModel.Component EditorComponentResolved
		{
			get
			{
                // An explicit EditorComponent takes precedence. EditorControl is used only when it
                // is itself a Component. The first read may trigger the by-name lookup.
                return null != this.EditorComponent 
                    ? this.EditorComponent 
                    : this.EditorControl as System.ComponentModel.Component;
			}
		}

		private void InternalSetEditorComponent( System.ComponentModel.Component component )
		{
			// The handler is unhooked from the old component before the swap, so disposing a
			// replaced component cannot reset the current one.
			if ( null != this.editorComponent )
				this.editorComponent.Disposed -= new EventHandler( this.OnEditorComponentDisposed );

			this.editorComponent = component;

			if ( null != this.editorComponent )
				this.editorComponent.Disposed += new EventHandler( this.OnEditorComponentDisposed );

			// Dirty the cached default editor.
			this.DirtyDefaultEditor( );
		}

		private void OnEditorComponentDisposed( object sender, EventArgs e )
		{
			// Already disposed. So don't call Dispose() on it otherwise it may throw an exception.
			this.ResetEditorComponent( );
		}
		
		#endregion // IEditType Members 
	}
}
