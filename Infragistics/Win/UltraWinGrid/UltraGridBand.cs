/*
 * Resizes the items of a band's grid-bag row layout, both when the user drags a cell or label and
 * when a column is auto-sized to its content. It also resolves band settings by checking the band
 * override, then the layout override, then a built-in default. It lazily creates and caches layout
 * containers, accessibility objects and the band's calc reference name. AutoResizeLayoutItem works
 * out content widths, stores them as preferred sizes, and then hands off to ResizeLayoutItemHelper
 * when AutoFitAllColumns is on. Both resize paths set dontVerifyRowLayoutCache and disable
 * designer change notifications while they work, and restore both in a finally block.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;

using Infragistics.Win.CalcEngine;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Layout;

using Infragistics.Win;
#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase
		, ISelectionStrategyProvider
		, ISerializable
		, ILayoutGroup
	{                                            
        /// <summary>
        /// Gets fresh layout dimensions through GetLayoutResizeItems and works out a target size
        /// for the resized item. It then rewrites the preferred size of every item whose right or
        /// bottom grid edge matches the resized item's edge, so aligned items move together.
        /// Finally it adjusts the card label width or the row height by the predicted change in
        /// total layout size. The Before and After events fire only when raiseResizeNotification is
        /// true and the grid is an UltraGrid.
        /// </summary>
        internal void ResizeLayoutItemHelper(
            UIElement           elem,
            ILayoutItem            resizeItem, 
            Size                containerSize,
            Size                itemTargetSize,
            Point               delta,
            bool                raiseResizeNotification,
            bool                modifyWidthDimension,
            bool                modifyHeightDimension)
        {
            // With neither dimension to change there is nothing to do, and no events are raised.
            if (false == modifyHeightDimension &&
                false == modifyWidthDimension)
                return;

            GridBagLayoutItemDimensionsCollection layoutItemDimensions = null;
            GridBagLayoutItemDimensionsCollection layoutItemDimensionsFinal = null;
            GridBagLayoutManager manager = null;
            Size sizePreAutoResizeAdjust = Size.Empty;

			// resizeItem is passed by ref, so the item used from here on is whatever this call
			// hands back. The two dimension collections are used below as the original bounds and
			// the previous-pass bounds.
			this.GetLayoutResizeItems(  elem, 
										ref resizeItem,
				containerSize, 
				out manager,
				out sizePreAutoResizeAdjust,
				out layoutItemDimensions,
				out layoutItemDimensionsFinal, 
				false);

			// Any missing output, or a resize item that is absent from the final dimensions, ends
			// the call silently before any event or state change.
			if (null == manager || 
				null == layoutItemDimensions || 
				null == layoutItemDimensionsFinal ||
				null == resizeItem ||
				false == layoutItemDimensionsFinal.Exists(resizeItem))
                return;

            // The first-pass origin and span are kept for the whole method, so every later pass
            // matches aligned items against the same grid edge even after the layout is rebuilt.
            GridBagLayoutItemDimensions itemDims = layoutItemDimensionsFinal[resizeItem];
            int resizeOriginX = itemDims.OriginX;
            int resizeSpanX = itemDims.SpanX;
            int resizeOriginY = itemDims.OriginY;    
            int resizeSpanY = itemDims.SpanY;     

            Size sizePotential = itemDims.Bounds.Size;

            // Size.Empty means the caller gave a drag delta instead of a target, as
            // ResizeLayoutItem does. For example, bounds of 100x20 with a delta of (15,0) give a
            // target of 115x20.
            if (Size.Empty == itemTargetSize)
            {
                itemTargetSize.Width = (sizePotential.Width + delta.X);
				itemTargetSize.Height = (sizePotential.Height + delta.Y);
            }

            // A dimension that is not being modified is pinned to its current size, so the event
            // args and the deltas below show no change there.
            if (false == modifyWidthDimension)
                itemTargetSize.Width = sizePotential.Width;

            if (false == modifyHeightDimension)
                itemTargetSize.Height = sizePotential.Height;

            UltraGridLayout layout = this.Layout;

            UltraGrid grid = layout.Grid as UltraGrid;
            // A handler can cancel the resize, in which case the method returns before any flag or
            // size is touched. It can also replace the target through NewSize.
            if (null != grid && raiseResizeNotification)
            {
                BeforeRowLayoutItemResizedEventArgs e = new BeforeRowLayoutItemResizedEventArgs( resizeItem, sizePotential, itemTargetSize );
                
                grid.FireEvent( GridEventIds.BeforeRowLayoutItemResized, e );

                if ( e.Cancel )
                    return;

                itemTargetSize = e.NewSize;
            }

            // The previous value is saved so the finally block can restore it rather than force it
            // back to false.
            bool oldDesignerChangeNotificationsDisabled =
                null != layout.Grid ? layout.Grid.DesignerChangeNotificationsDisabled : false;

            if (null != layout.Grid)
                layout.Grid.DesignerChangeNotificationsDisabled = true;

            // All setting of DontVerifyRowLayoutCache is encapsulated in try/finally blocks
            // to ensure that it gets set back to false no matter what!
            //
            this.dontVerifyRowLayoutCache = true;
            try
            {
                // proceed with the actual resize now            
                Size itemSizeActual = itemTargetSize;

				bool autoFitAllColumns = layout.AutoFitAllColumns;

                // With AutoFitAllColumns on, the fitting step can absorb part of a width change,
                // so up to 20 passes are allowed for the width to converge. Otherwise a single
                // pass is made.
                int totalIterations = (modifyWidthDimension && autoFitAllColumns) ? 20 : 1;

                // The starting deltas are the target minus the current bounds. For example, a
                // target width of 115 against bounds of 100 gives deltaX 15.
                int deltaX = modifyWidthDimension
                    ? itemSizeActual.Width - itemDims.Bounds.Width
                    : 0;
                int deltaY = modifyHeightDimension
                    ? itemSizeActual.Height - itemDims.Bounds.Height
                    : 0;

                // Pass 0 adjusts straight away. Each later pass first rebuilds the layout and
                // measures the remaining gap. Because the last pass breaks before adjusting, at
                // most 19 adjusting passes run.
                for (int i=0; i<totalIterations; i++)
                {
                    // On pass 0 this is the first-pass final dimensions. On later passes it holds
                    // the previous pass's dimensions, captured before the rebuild, and the scale
                    // factors below are based on it.
                    GridBagLayoutItemDimensionsCollection prevItemDims = layoutItemDimensionsFinal;

                    // only do this after the first time
                    if (i > 0)
                    {
                        // need to re-init the manager again so we can get the accurate bounds 
                        manager.InvalidateLayout();
                        
                        // Pass along Force=true to recalculate the target size.
                        this.GetLayoutResizeItems(  elem, 
													ref resizeItem, //note: we can't cache this between iterations 'cause it's a real item object
                            containerSize, 
                            out manager,
                            out sizePreAutoResizeAdjust,
                            out layoutItemDimensions,
                            out layoutItemDimensionsFinal, 
                            true);

                        // If we're auto sizing within row layout, we need to clear the 
                        // preferred size overrides.
                        //
                        if (autoFitAllColumns)
                        {

                            // Clear out the preferred size overrides we've set previously                        
                            this.SetAutoFitColumnsPreferredSizeOverrides(manager, layoutItemDimensionsFinal, null);

                            // need to re-init the manager again so we can get the accurate bounds 
                            manager.InvalidateLayout();
                        
                            // A second rebuild is done after the preferred size overrides are
                            // cleared, so the measured bounds do not include those overrides.
                            this.GetLayoutResizeItems(  elem, 
														ref resizeItem, //note: we can't cache this between iterations 'cause it's a real item object
                                containerSize, 
                                out manager,
                                out sizePreAutoResizeAdjust,
                                out layoutItemDimensions,
                                out layoutItemDimensionsFinal, 
                                true);
                        }

                        // The resized item's bounds are read again, since the rebuild replaced the
                        // dimension objects.
                        itemDims = layoutItemDimensionsFinal[resizeItem];

                        // Convergence is checked on width only. Reaching the last allowed pass
                        // also stops the loop without a further adjustment.
                        if (itemTargetSize.Width == itemDims.Bounds.Width ||
                            (i + 1) == totalIterations)
                        {
                            break;
                        }

                        // This is the width still missing after the last pass. For example, with a
                        // target of 115 and a width of 107 it is 8. If it equals the previous
                        // deltaX, the last pass made no progress and the doubling below pushes
                        // harder, so 8 becomes 16.
                        int newDeltaX = itemTargetSize.Width - itemDims.Bounds.Width;

                        // if they're the same, then increase the delta
                        if (newDeltaX == deltaX)
                            newDeltaX = deltaX * 2;

                        deltaX = modifyWidthDimension
                            ? newDeltaX
                            : 0;

                        deltaY = modifyHeightDimension
                            ? itemTargetSize.Height - itemDims.Bounds.Height
                            : 0;
                    }

                    // Items absent from the previous-pass dimensions are skipped, because they
                    // have no bounds to scale from.
                    for (int j = 0; j < manager.LayoutItems.Count; j++)
                    {
                        ILayoutItem layoutItem = manager.LayoutItems[j];

                        GridBagLayoutItemDimensions dims = prevItemDims.Exists(layoutItem)
                            ? prevItemDims[layoutItem]
                            : null;

                        if (dims == null)
                            continue;

                        int originX = dims.OriginX;
                        int spanX   = dims.SpanX;
                        int originY = dims.OriginY;    
                        int spanY   = dims.SpanY;

                        // The factor maps a change measured against the previous-pass size back
                        // onto the original size. For example, an original width of 100 and a
                        // previous width of 80 give 1.25, so a deltaX of 8 adds 10 to the original
                        // width.
                        float diffMetricsFactorX = 1;	// orig size to new size scale factor
                        float diffMetricsFactorY = 1;

                        int originalWidth = layoutItemDimensions[layoutItem].Bounds.Width;
                        int originalHeight = layoutItemDimensions[layoutItem].Bounds.Height;
                        int previousWidth = dims.Bounds.Width;
                        int previousHeight = dims.Bounds.Height;

                        if (originalWidth != previousWidth)
                        {
                            diffMetricsFactorX = (float)originalWidth / (float)previousWidth;
                        }

                        if (originalHeight != previousHeight)
                        {
                            diffMetricsFactorY = (float)originalHeight / (float)previousHeight;
                        }

                        // An item is affected only when its right edge in grid cells equals the
                        // resized item's right edge. For example, with the resized item at origin
                        // 2 and span 1 the edge is 3, so an item at origin 0 with span 3 is
                        // resized as well.
                        bool modifyOriginalWidth = 0 != deltaX && originX + spanX == resizeOriginX + resizeSpanX;
                        bool modifyOriginalHeight = 0 != deltaY && originY + spanY == resizeOriginY + resizeSpanY;

                        if (modifyOriginalWidth || modifyOriginalHeight)
                        {
                            // The stored preferred size is the starting point, so any dimension
                            // not flagged below keeps its current preferred value.
                            Size newSize = this.GetLayoutItemPreferredSize( layoutItem );

                            Size minSizeStored = layoutItem.MinimumSize;							

                            if (modifyOriginalWidth)
                            {
                                // When shrinking, Min keeps the result from ever growing the item,
                                // and when growing, Max keeps it from ever shrinking. For example,
                                // preferred 90, original 100 and deltaX -20 with factor 1 give
                                // Min(90, 80) = 80.
                                if (deltaX < 0)
                                    newSize.Width = Math.Min(newSize.Width, (int)(originalWidth + deltaX * diffMetricsFactorX));
                                else
                                    newSize.Width = Math.Max(newSize.Width, (int)(originalWidth + deltaX * diffMetricsFactorX));
							
                                // Use minSize and not BoundsMinimumSizeEffective (which includes the header and footer height).
                                // 
                                if (newSize.Width < minSizeStored.Width)
                                {
                                    // The stored minimum is a hard floor even when the computed
                                    // width is smaller.
                                    newSize.Width = minSizeStored.Width;
                                }
                            }
						

                            if (modifyOriginalHeight)
                            {
                                if (deltaY<0)
                                    newSize.Height = Math.Min(newSize.Height, (int)(originalHeight + deltaY * diffMetricsFactorY));
                                else
                                    newSize.Height = Math.Max(newSize.Height, (int)(originalHeight + deltaY * diffMetricsFactorY));

                                // Use minSize and not BoundsMinimumSizeEffective (which includes the header and footer height).
                                // 
                                if (newSize.Height < minSizeStored.Height)
                                {
                                    newSize.Height = minSizeStored.Height;
                                }
                            }

                            // The two flags make sure only the adjusted dimensions are written
                            // back as overrides.
                            this.SetLayoutItemPreferredSize( layoutItem, newSize, modifyOriginalWidth, modifyOriginalHeight );
                        }
                    }
                }


                // Keeps the text from going off the cell when the label height is made higher.
                //
                Size sizePostAutoResizeAdjust_Predict = manager.CalculatePreferredSize(
                    this.GetCachedLayoutContainerCalcSize(), null);

                // If it's for the card then update the LabelWidth
                if (this.CardView)
                {
                    // A label width of zero or less, or label sizing being disallowed, leaves the
                    // label width alone. Otherwise it grows by the change in predicted layout
                    // width. For example, 200 before and 230 after adds 30.
                    if (0 < this.CardSettings.LabelWidth &&
                        this.CardSettings.AllowLabelSizing)
                    {
                        this.CardSettings.LabelWidth += 
                            (sizePostAutoResizeAdjust_Predict.Width - 
                            sizePreAutoResizeAdjust.Width);
                    }
                }
                else if (modifyHeightDimension && null != elem)
                {
                    // Since we have fixed sizing of rows, we don't need to turn off the synchronization.
                    // This shouldn't impact anything in the UI, because if a row is synchronized it will use up as much 
                    // height as is needed by the largest row layout value while dynamically excluding empty label and cell
                    // elements.
                    //
                    RowCellAreaUIElementBase rowCellAreaElem = (RowCellAreaUIElementBase)elem.GetAncestor( typeof( RowCellAreaUIElementBase ) );
                    // An element that is not inside a row cell area yields no row, and the row
                    // height is then left alone.
                    UltraGridRow row = null != rowCellAreaElem ? rowCellAreaElem.Row : null;

                    if ( null != row )
                    {
                        RowSizing rs = this.RowSizingResolved;
						// Synchronized rows are left alone. A row whose height was not set by hand
						// is dirtied so it recomputes. A hand-set height gets the predicted height
						// change added unless sizing is Fixed. For example, 40 with 60 before and
						// 75 after becomes 55.
						if ( RowSizing.Sychronized != rs )
						{
							if ( false == row.heightSetManually )
							{
								row.InternalDirtyRowHeight();
							}
							else
							{
								if ( RowSizing.Fixed != rs )
								{
									row.Height = row.Height + ( sizePostAutoResizeAdjust_Predict.Height - sizePreAutoResizeAdjust.Height ); 
								}
							}
						}
                    }
                }
            }
            finally
            {
                // This runs even if the resize throws, so the cache check flag and the designer
                // notification flag can never stay in their temporary state.
                this.dontVerifyRowLayoutCache = false;

                if (null != layout.Grid)
                    layout.Grid.DesignerChangeNotificationsDisabled = oldDesignerChangeNotificationsDisabled;
            }

            // The After event is raised only when the Before event was not cancelled, and only
            // after the flags have been restored.
            if (null != grid && raiseResizeNotification)
            {
                AfterRowLayoutItemResizedEventArgs e = new AfterRowLayoutItemResizedEventArgs( resizeItem );
                
                grid.FireEvent( GridEventIds.AfterRowLayoutItemResized, e );
            }

        }

        // The Point parameter indicates the x, y deltas when resizing down and to the left.
        //
		internal void ResizeLayoutItem(
			UIElement elem,
			ILayoutItem resizeItem,
			Size containerSize,
			Point delta)
		{
			// Passing Size.Empty makes the helper build the target from delta. A dimension is
			// modified only when its delta is nonzero, and notifications are raised.
			this.ResizeLayoutItemHelper(elem, resizeItem, containerSize, Size.Empty, delta, true, 0 != delta.X, 0 != delta.Y);
		}

        // Overload of AutoResizeLayoutItem that takes in rows collection.
        //
        internal void AutoResizeLayoutItem( ILayoutItem autoResizeItem, RowsCollection rowsContext, Size containerSize, UIElement elem )
        {
            // Null or hidden items are ignored, because there is nothing to measure.
            if ( null == autoResizeItem || !autoResizeItem.IsVisible )
                return;

            UltraGridColumn column = null;

            // A column or a column header resolves to its column. Any other kind of layout item
            // ends the call.
            if ( autoResizeItem is UltraGridColumn )
                column = (UltraGridColumn)autoResizeItem;
            else if ( autoResizeItem is ColumnHeader )
                column = ((ColumnHeader)autoResizeItem).Column;

            if ( null == column )
            {
                return;
            }

            // The cache is verified before dontVerifyRowLayoutCache is set, so the dimension
            // collections read below are current.
            this.VerifyRowLayoutCache();

            bool rowLayoutModified = false;

            UltraGridBase ultraGridBase = this.Layout.Grid as UltraGridBase;

            bool oldDesignerChangeNotificationsDisabled =
                null != ultraGridBase ? ultraGridBase.DesignerChangeNotificationsDisabled : false;

            if ( null != ultraGridBase )
                ultraGridBase.DesignerChangeNotificationsDisabled = true;

            // All setting of DontVerifyRowLayoutCache is encapsulated in try/finally blocks
            // to ensure that it gets set back to false no matter what!
            //
            this.dontVerifyRowLayoutCache = true;
            try
            {
                // loop twice - once for the row layout manager and again for the
                // header layout manager
                //
                for (int myTimes = 0; myTimes < 2; myTimes++)
                {
                    // The second pass handles the header manager. When headers share the cell
                    // layout area it breaks, so only one pass runs.
                    bool isHeaders = (myTimes == 1);

                    // Only process the header manager if the
                    // headers are in a separate layout area
                    if (isHeaders && false == this.AreColumnHeadersInSeparateLayoutArea)
                        break;

                    LayoutManagerBase layoutManager = isHeaders 
                        ? this.HeaderLayoutManager
                        : this.RowLayoutManager;

                    GridBagLayoutItemDimensionsCollection itemDims = isHeaders 
                        ? this.LayoutItemDimensionsHeaderArea 
                        : this.LayoutItemDimensionsCellArea;

                    if ( null != itemDims )
                    {
                        // If we are processing the header manager then
                        // use the header of the column instead of
                        // the ultragridcolumn object itself
                        ILayoutItem _resizeItem = null;

                        // With a separate header area, each manager holds a different object for
                        // the same column: the column itself in the cell manager and its header in
                        // the header manager. Otherwise the item is used as given.
                        if (this.AreColumnHeadersInSeparateLayoutArea)
                            _resizeItem = isHeaders
                            ? column.Header
                            : (ILayoutItem)column;
                        else
                            _resizeItem = autoResizeItem;

                        if ( itemDims.Exists( _resizeItem ) )
                        {
                            // Keep track of the maximum x for all the columns that are lined up with the 
                            // auto-resized layout item. We will use this later to expand the layout item
                            int maxSecondaryX = Int32.MinValue;

                            GridBagLayoutItemDimensions adjustColDims = itemDims[_resizeItem];

                            for ( int i = 0; i < layoutManager.LayoutItems.Count; i++ )
                            {
                                ILayoutItem layoutItem = layoutManager.LayoutItems[i];

                                if (null == layoutItem || false == itemDims.Exists(layoutItem) || !layoutItem.IsVisible)
                                    continue;

                                GridBagLayoutItemDimensions itemDimTemp = 
                                    itemDims[layoutItem];

                                // Same alignment rule as in ResizeLayoutItemHelper: every visible
                                // item whose right grid edge matches is auto-sized, not only the
                                // requested one.
                                if ( adjustColDims.OriginX + adjustColDims.SpanX == 
                                     itemDimTemp.OriginX + itemDimTemp.SpanX )
                                {
                                    // Get reference to the column depending on which
                                    // layout item we are processing
                                    UltraGridColumn col = layoutItem is UltraGridColumn
                                        ? (UltraGridColumn)layoutItem
                                        : layoutItem is ColumnHeader
                                            ? ((ColumnHeader)layoutItem).Column
                                            : null;

                                    if ( null == col )
                                    {
                                        Debug.Assert( false );
                                        continue;
                                    }

									// A column item is sized only when its cell element is
									// positioned, and a header item only when its label element is
									// positioned.
									if (((layoutItem is UltraGridColumn) == false ||
										col.RowLayoutColumnInfo.ShouldPositionCellElement) &&
										((layoutItem is ColumnHeader) == false ||
										col.RowLayoutColumnInfo.ShouldPositionLabelElement))
									{
										bool cacheTitleMetrics = layoutItem is UltraGridColumn;
										bool cacheHeaderMetrics = layoutItem is ColumnHeader;

										int width = -1;

										// The mode comes from the requested column, not from col,
										// so every aligned item follows that column's setting.
										// SiblingRowsOnly with a null rowsContext falls through to
										// the third call. None leaves width at -1, so that item is
										// not changed.
										ColumnAutoSizeMode mode = column.AutoSizeModeResolved;

										if (ColumnAutoSizeMode.SiblingRowsOnly == mode &&
											null != rowsContext)
											width = col.PerformAutoResizeHelper( rowsContext, 0, false, cacheHeaderMetrics, cacheTitleMetrics );
										else if (ColumnAutoSizeMode.AllRowsInBand == mode)
											width = col.PerformAutoResizeHelper( null, 0, false, cacheHeaderMetrics, cacheTitleMetrics );
										else if (ColumnAutoSizeMode.None != mode)
											width = col.PerformAutoResizeHelper( null, -1, false, cacheHeaderMetrics, cacheTitleMetrics );

										// maxSecondaryX tracks the widest right edge. For example,
										// an item at left 50 measuring 120 gives 170.
										if ( width > 0 )
										{
											// Take the right edge of the column and take the 
											// maximum of that
											//
											maxSecondaryX = Math.Max( maxSecondaryX, itemDimTemp.Bounds.Left + width );
											// Save this value away since it will override
											// the size we used for that item
											//
											if (layoutItem is ColumnHeader)
											{
												// Only the width is replaced. The existing preferred
												// height is kept.
												col.RowLayoutColumnInfo.PreferredLabelSize = 
													new Size( width, col.RowLayoutColumnInfo.PreferredLabelSize.Height );
											}
											else if (layoutItem is UltraGridColumn)
											{
												col.RowLayoutColumnInfo.PreferredCellSize = 
													new Size( width, col.RowLayoutColumnInfo.PreferredCellSize.Height );
											}

											rowLayoutModified = true;
										}
									}
                                }
                            }

                            // AutofitAllColumns logic
							if (rowLayoutModified &&
								int.MinValue < maxSecondaryX &&
								this.Layout.AutoFitAllColumns)
							{
								// The new width runs from the resized item's left edge to the
								// widest measured right edge. For example, left 50 and max 170
								// give 120. The height stays as it is, and the helper is called
								// for width only and without events.
								Size size = new Size(maxSecondaryX - adjustColDims.Bounds.Left, adjustColDims.Bounds.Height);

								this.ResizeLayoutItemHelper( elem, 
															autoResizeItem, 
															containerSize, 
															size, 
															new Point(0,0),
															false,
															true,
															false );
							}
                        }
                    }
                }
            }
            finally
            {
                this.dontVerifyRowLayoutCache = false;

                if ( null != ultraGridBase )
                    ultraGridBase.DesignerChangeNotificationsDisabled = oldDesignerChangeNotificationsDisabled;
            }

            // A single After event covers the whole auto-resize, and it fires only if some
            // preferred size was actually stored.
            if ( rowLayoutModified )
            {
                UltraGrid testGrid = this.Layout.Grid as UltraGrid;

                if ( null != testGrid )
                {
                    testGrid.FireEvent( GridEventIds.AfterRowLayoutItemResized, new AfterRowLayoutItemResizedEventArgs( autoResizeItem ) );
                }
            }
        }
        
        /// <summary>
        /// Resolved in order from the band override, then the layout override, falling back to
        /// Snaking when both are Default.
        /// </summary>
        internal RowLayoutCellNavigation RowLayoutCellNavigationVerticalResolved
        {
			get
			{
                RowLayoutCellNavigation overRideValue = this.HasOverride 
                    ? this.overrideObj.RowLayoutCellNavigationVertical
                    : RowLayoutCellNavigation.Default;

                RowLayoutCellNavigation value = overRideValue;
                
                if ( RowLayoutCellNavigation.Default == value )
                {
                    if ( this.layout.HasOverride )
                        value = this.layout.Override.RowLayoutCellNavigationVertical;

                    if ( RowLayoutCellNavigation.Default == value )
                        value = RowLayoutCellNavigation.Snaking;
                }

                return value;
			}
		}

        /// <summary>
        /// The manager stretches items to fill both the width and the height, and places them left
        /// to right, then top to bottom.
        /// </summary>
        internal static GridBagLayoutManager CreateGridBagLayoutManager()
        {
            GridBagLayoutManager gridBagLayoutManager = new GridBagLayoutManager();

            gridBagLayoutManager.ExpandToFitWidth = true;
            gridBagLayoutManager.ExpandToFitHeight = true;
            gridBagLayoutManager.LayoutMode = GridBagLayoutManager.GridBagLayoutMode.LeftToRightTopToBottom;

            return gridBagLayoutManager;
        }

        /// <summary>
        /// The container is created on first use and the same instance is returned afterwards. The
        /// three getters below follow the same pattern.
        /// </summary>
        internal LayoutContainerCellArea GetCachedLayoutContainerCellArea()
        {
            if (this.layoutContainerCellArea == null)
                this.layoutContainerCellArea = LayoutContainerCellArea.CreateEmpty();

            return this.layoutContainerCellArea;
        }

        internal LayoutContainerHeaderArea GetCachedLayoutContainerHeaderArea()
        {
            if (this.layoutContainerHeaderArea == null)
                this.layoutContainerHeaderArea = LayoutContainerHeaderArea.CreateEmpty();

            return this.layoutContainerHeaderArea;
        }

        internal LayoutContainerCardCellArea GetCachedLayoutContainerCardCellArea()
        {
            if (this.layoutContainerCardCellArea == null)
                this.layoutContainerCardCellArea = LayoutContainerCardCellArea.CreateEmpty();

            return this.layoutContainerCardCellArea;
        }

        internal LayoutContainerCardLabelArea GetCachedLayoutContainerCardLabelArea()
        {
            if (this.layoutContainerCardLabelArea == null)
                this.layoutContainerCardLabelArea = LayoutContainerCardLabelArea.CreateEmpty();

            return this.layoutContainerCardLabelArea;
        }

        /// <summary>
        /// Created with its constructor rather than CreateEmpty, unlike the other cached
        /// containers, and reused on every call.
        /// </summary>
        internal LayoutContainerCalcSize GetCachedLayoutContainerCalcSize()
        {
            if (this.layoutContainerCalcSize == null)
                this.layoutContainerCalcSize = new LayoutContainerCalcSize();

            return this.layoutContainerCalcSize;
        }

		// Cache resolved style
        internal UIElementBorderStyle BorderStyleTemplateAddRowResolved
        {
			get
			{
                object value;
                // On a cache miss the value is resolved from the band override, then the layout
                // override. It is then stored through StyleUtils, with the resolved row border
                // style passed as the fallback.
                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleTemplateAddRow, out value) == false)
                {
                    UIElementBorderStyle borderStyle = this.overrideObj == null
                        ? UIElementBorderStyle.Default
                        : this.overrideObj.BorderStyleTemplateAddRow;

				if (UIElementBorderStyle.Default == borderStyle && this.layout.HasOverride)
					borderStyle = this.layout.Override.BorderStyleTemplateAddRow;

                    value = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleTemplateAddRow, StyleUtils.Role.Row, borderStyle, this.BorderStyleRowResolved);
                }

                return (UIElementBorderStyle)value;
			}
		}

        /// <summary>
        /// Only values that were explicitly set, as reported by ShouldSerialize, count at band or
        /// layout level. Otherwise the general row spacing after is used.
        /// </summary>
        internal int TemplateAddRowSpacingAfterDefault
        {
			get
			{
                if (this.HasOverride && this.overrideObj.ShouldSerializeTemplateAddRowSpacingAfter())
                    return this.overrideObj.TemplateAddRowSpacingAfter;
				else if (this.layout.HasOverride && this.Layout.Override.ShouldSerializeTemplateAddRowSpacingAfter())
					return this.Layout.Override.TemplateAddRowSpacingAfter;

				return this.RowSpacingAfterDefault;
			}
		}

        internal int TemplateAddRowSpacingBeforeDefault
        {
			get
			{
                // Same resolution as the spacing-after property, falling back to
                // RowSpacingBeforeDefault.
                if (this.HasOverride && this.overrideObj.ShouldSerializeTemplateAddRowSpacingBefore())
                    return this.overrideObj.TemplateAddRowSpacingBefore;
				else if (this.layout.HasOverride && this.Layout.Override.ShouldSerializeTemplateAddRowSpacingBefore())
					return this.Layout.Override.TemplateAddRowSpacingBefore;

				return this.RowSpacingBeforeDefault;
			}
		}

        // ColHeadersAccessibilityObject and CardScrollbarAccessibilityObject are held
        // by the band object rather than by the elements.
        // 
        internal AccessibleObject ColHeadersAccessibilityObject
        {
            get
            {
                // The visibility conditions are rechecked on every call, even after the object has
                // been created. In card view only the first band with merged labels qualifies.
                // Otherwise the headers must be visible and fixed under the current view style.
                if ( this.HiddenResolved )
                    return null;

                if ( this.CardView )
                {
                    if ( 0 != this.Index || CardStyle.MergedLabels != this.CardSettings.StyleResolved )
                        return null;
                }
                else
                {
                    if ( !this.ColHeadersVisible )
                        return null;

                    if ( !this.Layout.ViewStyleImpl.BandHasFixedHeaders( this ) )
                        return null;
                }
                
                // Created once through the grid and cached on the band for later calls.
                if ( null == this.colHeadersAccessibilityObject )
                    this.colHeadersAccessibilityObject = this.Layout.Grid.CreateAccessibilityInstance(
                        new HeadersCollection.HeadersAccessibleObject( this ) );

                return this.colHeadersAccessibilityObject;
            }
        }

        internal AccessibleObject CardScrollbarAccessibilityObject
        {
            get
            {
                // Only the first band in card view qualifies. The object is found by scanning the
                // children of the active row and column scroll region intersection for this band's
                // card area.
                if ( this.HiddenResolved )
                    return null;

                if ( !this.CardView || 0 != this.Index )
                    return null;

                UltraGridUIElement mainElem = this.Layout.UIElement;                

                RowColRegionIntersectionUIElement riElem = mainElem.GetDescendant( typeof( RowColRegionIntersectionUIElement ),
                    this.Layout.ActiveRowScrollRegion, this.Layout.ActiveColScrollRegion ) as RowColRegionIntersectionUIElement;

                if ( null != riElem )
                {
                    using ( UIElementsCollection.UIElementEnumerator enumerator = riElem.ChildElements.GetEnumerator() )
                    {
                        while ( enumerator.MoveNext() )
                        {
                            UIElement e = enumerator.Current;

                            CardAreaUIElement cardElem = e as CardAreaUIElement;

                            if ( null != cardElem && cardElem.Band == this )
                                return cardElem.ScrollbarAccessibilityObject;
                        }
                    }
                }

                return null;
            }
        }

          internal BandReference CalcReference
        {
            get
            {
                // While the band has no Layout, no reference is created and null is returned. A
                // later call after the band has a layout creates it.
                if ( null == this.calcReference && this.Layout != null )
                {
                    this.calcReference = new BandReference( this );
                }

                return this.calcReference;
            }
        }

        private void EnsureCalcReferenceNameInitialized()
        {
            // The check uses reference equality, so assigning an equal but distinct key string
            // also triggers a rebuild of the cached names.
            if ( null != this.cachedCalcReferenceName &&
                 object.ReferenceEquals( this.lastKey, this.Key ) )
                return;

            string key = this.Key;

            // A null or empty key gets a generated name. Counting starts at 0, and the first name
            // not already in SortedBands wins: if "_Band_0" is taken, "_Band_1" is tried next.
            if (key == null || key.Length == 0)
            {
                int i = 0;

                do
                {
                    key = "_Band_" + i++;
                } while ( this.Layout != null && this.Layout.SortedBands.Exists(key));
            }

            this.cachedCalcReferenceName = RefParser.EscapeString( key, false );
            // The normalized form is the escaped name lowercased with the calc culture.
            this.cachedNormalizedCalcReferenceName = this.cachedCalcReferenceName.ToLower( RefUtils.UltraCalcCulture );
            this.lastKey = this.Key;
        }

        internal string CalcReferenceName
        {
            get
            {
                this.EnsureCalcReferenceNameInitialized();

                return this.cachedCalcReferenceName;
            }
        }

        internal string NormalizedCalcReferenceName
        {
            get
            {
                this.EnsureCalcReferenceNameInitialized();

                return this.cachedNormalizedCalcReferenceName;
            }
        }

        internal bool HasCalcReference
        {
            get
            {
                // Reports whether the reference already exists without creating it, unlike
                // CalcReference.
                return ( null != calcReference );
            }
        }

        internal bool IsStillValid
        {
            get
            {
                // A negative Index, a missing Layout, or a disposed band or layout makes the band
                // invalid.
                return ( false == this.Disposed 
                      && null != this.Layout 
                      && 0 <= this.Index
                      && false == this.Layout.Disposed );
            }
        }

        /// <summary>
        /// Specifies the reference source of formula rows.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public FormulaRowIndexSource FormulaRowIndexSourceResolved
        {
            get
            {
                // Only an explicitly set band override value is used. Otherwise the layout's own
                // default applies, and the layout override is not consulted here.
                if ( null != this.overrideObj && this.overrideObj.ShouldSerializeFormulaRowIndexSource() )
                    return this.overrideObj.FormulaRowIndexSource;

                return this.layout.FormulaRowIndexSourceDefault;
            }
        }

        internal ColumnSizingArea ColumnSizingAreaResolvedDefault
        {
            get
            {
                // An explicitly set band value wins. Otherwise the layout override is used even
                // when it holds Default, and Default is returned when there is no layout override.
                if ( this.HasOverride && this.Override.ShouldSerializeColumnSizingArea() )
                    return this.overrideObj.ColumnSizingArea;

                if ( !this.Layout.HasOverride )
                    return ColumnSizingArea.Default;

                return this.Layout.Override.ColumnSizingArea;
            }
        }

        internal ColumnSizingArea ColumnSizingAreaResolved
        {
            get
            {
                ColumnSizingArea csa = this.ColumnSizingAreaResolvedDefault;

                // Default resolves to HeadersOnly.
                if ( ColumnSizingArea.Default == csa )
                    return ColumnSizingArea.HeadersOnly;

                return csa;
            }
        }

        internal int MergedCellVersion
        {
            get
            {
                return this.mergedCellVersion;
            }
        }

        /// <summary>
        /// Increments the counter read through MergedCellVersion. When a layout exists, it also
        /// bumps the layout's verify and cell child element versions, dirties the grid element and
        /// dirties the column scroll region metrics.
        /// </summary>
        internal void BumpMergedCellVersion()
        {
            this.mergedCellVersion++;

            if ( null != this.layout )
            {
                this.layout.BumpGrandVerifyVersion();
                this.layout.BumpCellChildElementsCacheVersion();
                this.layout.DirtyGridElement( true );
                
                if ( null != this.layout.ColScrollRegions )
                    this.layout.ColScrollRegions.DirtyMetrics();
            }
        }

        internal SupportDataErrorInfo SupportsDataErrorInfoResolved
        {
            get
            {
                // Only explicitly set values count, band first and then layout. With neither set
                // the result is None.
                if ( this.HasOverride && this.overrideObj.ShouldSerializeSupportDataErrorInfo( ) )
                    return this.overrideObj.SupportDataErrorInfo;

                if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeSupportDataErrorInfo( ) )
                    return this.layout.Override.SupportDataErrorInfo;

                return SupportDataErrorInfo.None;
            }
        }

        internal bool SupportsDataErrorInfoOnRowsResolved
        {
            get
            {
                SupportDataErrorInfo sdei = this.SupportsDataErrorInfoResolved;

                // True for RowsAndCells and RowsOnly.
                return SupportDataErrorInfo.RowsAndCells == sdei || SupportDataErrorInfo.RowsOnly == sdei;
            }
        }

        internal bool SupportsDataErrorInfoOnCellsResolved
        {
            get
            {
                SupportDataErrorInfo sdei = this.SupportsDataErrorInfoResolved;

                // True for RowsAndCells and CellsOnly.
                return SupportDataErrorInfo.RowsAndCells == sdei || SupportDataErrorInfo.CellsOnly == sdei;
            }
        }

        [ LocalizedDescription( "LD_UltraGridBand_P_SpecialRowPromptField" ) ]
        public string SpecialRowPromptField
        {
            get
            {
                return this.specialRowPromptField;
            }
            set
            {
                // A change notification is raised only when the value actually changes.
                if ( value != this.specialRowPromptField )
                {
                    this.specialRowPromptField = value;

                    this.NotifyPropChange( PropertyIds.SpecialRowPromptField );
                }
            }
        }

        /// <summary>
        /// Returns true if the property needs to be serialized.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeSpecialRowPromptField()
        {
            // Both null and empty count as the default, so neither is serialized.
            return null != this.specialRowPromptField && this.specialRowPromptField.Length > 0;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        public void ResetSpecialRowPromptField()
        {
            this.SpecialRowPromptField = null;
        }

        internal UltraGridColumn SpecialRowPromptFieldResolved
        {
            get
            {
                string key = this.SpecialRowPromptField;

                // A null or empty key, or a key with no matching column, yields null rather than
                // throwing.
                return null != key && key.Length > 0 && this.Columns.Exists( key ) ? this.Columns[key] : null;
            }
        }

		// Cache resolved style
		internal UIElementBorderStyle BorderStyleFilterRowResolved
		{
			get
			{
                object value;
                // Same caching pattern as the template add row style, with the row role and the
                // resolved row border style as the fallback.
                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleFilterRow, out value) == false)
                {
                UIElementBorderStyle borderStyle = this.overrideObj == null
					? UIElementBorderStyle.Default
				    : this.overrideObj.BorderStyleFilterRow;

				if (UIElementBorderStyle.Default == borderStyle && this.layout.HasOverride)
					borderStyle = this.layout.Override.BorderStyleFilterRow;

                    value = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleFilterRow, StyleUtils.Role.Row, borderStyle, this.BorderStyleRowResolved);
                }

                return (UIElementBorderStyle)value;
			}
		}

		// Cache resolved style
		internal UIElementBorderStyle BorderStyleFilterCellResolved
		{
			get
			{
                object value;
                // The cell role is used, and the fallback is the resolved cell border style.
                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleFilterCell, out value) == false)
                {
                UIElementBorderStyle borderStyle = this.overrideObj == null
					? UIElementBorderStyle.Default
				    : this.overrideObj.BorderStyleFilterCell;

				if (UIElementBorderStyle.Default == borderStyle && this.layout.HasOverride)
					borderStyle = this.layout.Override.BorderStyleFilterCell;

                    value = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleFilterCell, StyleUtils.Role.Cell, borderStyle, this.BorderStyleCellResolved);
                }

                return (UIElementBorderStyle)value;
			}
		}
        
        internal UIElementBorderStyle BorderStyleFilterRowSelectorResolved
        {
			get
			{
				// The filter row selector has no setting of its own and simply uses the row
				// selector style.
				return this.BorderStyleRowSelectorResolved;
			}
		}

        internal UIElementBorderStyle BorderStyleFilterOperatorResolved
        {
			get
			{
                object value;
                // The fallback is the resolved filter cell style, so filter operators follow
                // filter cells unless set on their own.
                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleFilterOperator, out value) == false)
                {
                UIElementBorderStyle borderStyle = this.overrideObj == null
					? UIElementBorderStyle.Default
                    : this.overrideObj.BorderStyleFilterOperator;

				if (UIElementBorderStyle.Default == borderStyle && this.layout.HasOverride)
					borderStyle = this.layout.Override.BorderStyleFilterOperator;

                    value = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleFilterOperator, StyleUtils.Role.FilterOperator, borderStyle, this.BorderStyleFilterCellResolved);
                }

                return (UIElementBorderStyle)value;
			}
		}

		// Cache resolved style
        internal UIElementBorderStyle BorderStyleSpecialRowSeparatorResolved
        {
			get
			{
                object value;
                // The fallback here is the fixed RaisedSoft style rather than another resolved
                // property.
                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleSpecialRowSeparator, out value) == false)
                {
                UIElementBorderStyle borderStyle = this.overrideObj == null
					? UIElementBorderStyle.Default
                    : this.overrideObj.BorderStyleSpecialRowSeparator;

				if (UIElementBorderStyle.Default == borderStyle && this.layout.HasOverride)
					borderStyle = this.layout.Override.BorderStyleSpecialRowSeparator;

                    value = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleSpecialRowSeparator, StyleUtils.Role.SpecialRowSeparator, borderStyle, UIElementBorderStyle.RaisedSoft);
                }

                return (UIElementBorderStyle)value;
			}
		}
    }
}
