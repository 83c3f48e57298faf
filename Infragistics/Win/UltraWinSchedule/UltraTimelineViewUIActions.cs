/*
 * Implements the timeline view's UI actions: drag-resizing of owner rows and time columns, column
 * auto-sizing, date navigation buttons, activity scroll buttons and tooltips, plus date-range and
 * logical-day calculations. The two resizing helpers are called once per phase (Beginning,
 * Continuing, then Canceling or Ending) and keep their drag state in the objects passed in, with
 * owner resizing using a _OwnerResizeInfo. Each phase fires a cancelable notification through
 * UIActionNotifier and draws inverted indicator lines through the caller's RectDelegate.
 * MaximumOwnersInView or ColumnWidth is changed only at Ending, after which a "resized"
 * notification fires. Navigation fires DateNavigationButtonClicked, computes a target date from
 * the scroll manager's visible range, snaps it to the logical day where that applies, and asks the
 * scroll manager to bring that date into view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule
{
    #region UltraTimelineView
    /// <summary>
    /// The <see cref="UltraTimelineView"/> is a .NET control for visualizing scheduling data in a timeline format. It can distinctly display data on discrete levels (such as a table of resources on the Y axis), and over a specific time duration (such as a row of time intervals on the X axis). This control is ideal for 
    /// <list type="bullet">
    /// <item> displaying a large tabular resource availabilty calendar </item>
    /// <item> enabling users to edit schedule data in a familiar day-timer style spreadsheet </item>
    /// <item> and combining a series of scheduling resources into a horizontal timeline </item>
    /// </list>
    /// </summary>
    public partial class UltraTimelineView : ControlWithActivityBase, IUltraLicensedComponent, ISelectionManager, ISupportInitialize, Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.IUIActionNotifier, IEmbeddableEditorOwner
    {
        #region Properties

        #region VisibleOwners

        /// <summary>
        /// Forwards to the calendar info's visible owners; OwnerResizingHelper uses its Count as
        /// the upper limit on owners in view.
        /// </summary>
        internal VisibleOwnersCollection VisibleOwners
        {
            get { return this.CalendarInfo.VisibleOwners; }
        }

        #endregion //VisibleOwners

        #region MinDate

        /// <summary>
        /// The later of CalendarInfo.MinDate and the earliest date the current culture's calendar
        /// supports.
        /// </summary>
        internal DateTime MinDate
        {
            get { return UltraTimelineView.GetMinDate(this.CalendarInfo); }
        }
        #endregion //MinDate

        #region MaxDate

        /// <summary>
        /// CalendarInfo.MaxDate pushed to the latest time of its day, then capped at the latest
        /// date the current culture's calendar supports.
        /// </summary>
        internal DateTime MaxDate
        {
            get { return UltraTimelineView.GetMaxDate(this.CalendarInfo); }
        }
        #endregion //MaxDate

        #region SelectionManager

        /// <summary>
        /// Created on first access and reused on every later access.
        /// </summary>
        internal SelectionManager SelectionManager
        {
            get
            {
                if (this.selectionManager == null)
                    this.selectionManager = new SelectionManager(this);

                return this.selectionManager;
            }
        }
        #endregion //SelectionManager

        #region EmbeddableEditorManager
        /// <summary>
        /// Created on first access and reused on every later access.
        /// </summary>
        internal EmbeddableEditorManager EmbeddableEditorManager
        {
            get
            {
                if (this.embeddableEditorManager == null)
                    this.embeddableEditorManager = new EmbeddableEditorManager(this);

                return this.embeddableEditorManager;
            }
        }

        #endregion //EmbeddableEditorManager

        #endregion Properties

        #region Methods

        #region GetCurrentState

        /// <summary>
        /// Reports CurrentState through the base override; the value goes through an int cast
        /// before it is widened to long.
        /// </summary>
        internal override long GetCurrentState()
        {
            return (int)this.CurrentState;
        }

        #endregion //GetCurrentState

        #region GetKeyActionMappings

        /// <summary>
        /// Hands the base class this control's KeyActionMappings.
        /// </summary>
        internal override KeyActionMappingsBase GetKeyActionMappings()
        {
            return this.KeyActionMappings;
        }

        #endregion //GetKeyActionMappings

        #region OwnerResizingHelper

        /// <summary>
        /// Handles one phase of an owner-row drag. Returns false when a handler cancels the step or
        /// when Continuing gets no delta, and true otherwise. The dragged row size is turned into
        /// the number of owners that fit in the client area, and only that count is committed.
        /// LastOwnersInView, InvertedRects and InProgress carry state between phases.
        /// </summary>
        internal bool OwnerResizingHelper(AdjustableUIElement element, RectDelegate invertRectImpl, _OwnerResizeInfo resizeInfo, TimelineViewAdjustableElementResizingPhase phase, UIAction action, int? delta)
        {
            TimelineViewUIActionNotifier notifier = this.UIActionNotifier;
            switch (phase)
            {
                case TimelineViewAdjustableElementResizingPhase.Beginning:

                    // Beginning reports the current MaximumOwnersInView. If no handler cancels,
                    // Start begins tracking with the inverting delegate.
                    RowResizingEventArgs beginEventArgs = new RowResizingEventArgs(action, element, phase, this.MaximumOwnersInView);
                    notifier.FireEvent(TimelineViewUINotification.RowResizing, beginEventArgs);
                    if (beginEventArgs.Cancel)
                        return false;

                    resizeInfo.Start(invertRectImpl);
                    break;
                case TimelineViewAdjustableElementResizingPhase.Continuing:
                    if (delta == null) return false;
                    Int32 deltaVal = Math.Abs(delta.Value);

                    ControlMetrics metrics = this.Metrics;
                    Rectangle clientAreaRect = Rectangle.Empty;
                    int totalOwnerCount = 0;
                    // The returned size is divided into the client area height below, so it acts
                    // as the current row height. The client area and the total owner count come
                    // back through the out parameters.
                    int lastWidth = metrics.GetOwnerWidth(out clientAreaRect, out totalOwnerCount);

                    // delta is signed, so dragging up shrinks the row and dragging down grows it.
                    int newWidth = lastWidth + delta.Value;

                    // don't process the resize until the minimum row height is reached
                    if (newWidth < this.MinimumRowResizeHeightResolved)
                        break;

                    // Integer division rounds down, and at least one owner is kept. For example, a
                    // 400-pixel client height with a 90-pixel row gives 4 owners.
                    int ownersInView = Math.Max(clientAreaRect.Height / newWidth, 1);
                    int leftOffset = clientAreaRect.Left;
                    int topOffset = clientAreaRect.Top;

                    // On the first Continuing step no count has been stored yet, so the total
                    // owner count is the baseline.
                    int lastOwnersInView = resizeInfo.LastOwnersInView != null ? resizeInfo.LastOwnersInView.Value 
                        : totalOwnerCount;

                    // Growing past the number of visible owners stops here and returns true,
                    // leaving the indicators as they were.
                    if (ownersInView > this.VisibleOwners.Count)
                        return true;

                    // Notifications and redrawing happen only when the owner count changes, not on
                    // every pixel of the drag.
                    if (ownersInView != lastOwnersInView)
                    {
                        RowResizingEventArgs beginEventArgs2 = new RowResizingEventArgs(action, element, phase, ownersInView);
                        notifier.FireEvent(TimelineViewUINotification.RowResizing, beginEventArgs2);
                        if (beginEventArgs2.Cancel)
                            return false;

                        // Rows are spaced evenly, so a 400-pixel client height with 4 owners gives
                        // 100-pixel spacing.
                        int newHeight = clientAreaRect.Height / ownersInView;
                        resizeInfo.LastOwnersInView = ownersInView;

                        // Inverting the previously drawn rectangles again restores the pixels
                        // under them, which removes the old indicators before new ones are drawn.
                        resizeInfo.InvertRects(invertRectImpl, true);

                        // The loop is inclusive, so it adds one more line than there are owners
                        // and marks the top and bottom edges too. For 4 owners at 100 pixels it
                        // adds 2-pixel lines at top, top+100, and so on up to top+400.
                        for (int i = 0; i <= ownersInView; i++)
                        {
                            Rectangle newIndicatorRect = new Rectangle(clientAreaRect.Left, topOffset, clientAreaRect.Width, 2);
                            topOffset += newHeight;
                            resizeInfo.InvertedRects.Add(newIndicatorRect);
                        }

                        resizeInfo.InvertRects(invertRectImpl, false);
                    }
                    break;
                case TimelineViewAdjustableElementResizingPhase.Canceling:
                    // The Canceling notification's Cancel flag is ignored. End then takes down the
                    // indicators whatever the handler decided.
                    RowResizingEventArgs beginEventArgs3 = new RowResizingEventArgs(action, element, phase, this.MaximumOwnersInView);
                    notifier.FireEvent(TimelineViewUINotification.RowResizing, beginEventArgs3);

                    resizeInfo.End(invertRectImpl);
                    break;
                case TimelineViewAdjustableElementResizingPhase.Ending:
                    // A value is committed only when the drag is in progress and some Continuing
                    // step changed the owner count. A drag that never crossed a count boundary
                    // leaves MaximumOwnersInView unchanged.
                    if (resizeInfo.InProgress)
                    {
                        if (resizeInfo.LastOwnersInView != null)
                        {
                            int __lastOwnersInView = Math.Max(resizeInfo.LastOwnersInView.Value, 1);

                            RowResizingEventArgs beginEventArgs4 = new RowResizingEventArgs(action, element, phase, __lastOwnersInView);
                            notifier.FireEvent(TimelineViewUINotification.RowResizing, beginEventArgs4);
                            if (beginEventArgs4.Cancel)
                                return false;

                            // The new count is assigned before RowResized fires, so handlers of
                            // that notification see the new value.
                            this.MaximumOwnersInView = __lastOwnersInView;

                            RowResizedEventArgs endEventArgs = new RowResizedEventArgs(action, element, __lastOwnersInView);
                            notifier.FireEvent(TimelineViewUINotification.RowResized, endEventArgs);
                        }
                    }
                    break;
            }

            return true;
        }

        #endregion //OwnerResizingHelper

        #region ColumnResizingHelper

        /// <summary>
        /// Handles one phase of a column-width drag. The caller supplies the widths, and the
        /// indicator is a 1-pixel vertical line spanning the client area height at element.Rect.X
        /// plus a width. Drawing the same rectangle a second time erases it, which is how old lines
        /// are removed. Beginning reads lastWidth.Value without a null check, so callers must
        /// supply it in that phase.
        /// </summary>
        internal bool ColumnResizingHelper(AdjustableUIElement element, RectDelegate invertRectImpl, TimelineViewAdjustableElementResizingPhase phase, UIAction action, int? lastWidth, int? newWidth)
        {
            ControlMetrics metrics = this.Metrics;
            Rectangle clientArea = metrics.ClientArea;
            Rectangle indicatorRect = Rectangle.Empty;
            TimelineViewUIActionNotifier notifier = this.UIActionNotifier;

            switch (phase)
            {
                case TimelineViewAdjustableElementResizingPhase.Beginning:
                    // Beginning reports the current resolved column width.
                    ColumnResizingEventArgs beginEventArgs = new ColumnResizingEventArgs(action, element, phase, this.ColumnWidthResolved);
                    notifier.FireEvent(TimelineViewUINotification.ColumnResizing, beginEventArgs);
                    if (beginEventArgs.Cancel)
                        return false;

                    // draw the indicator at the current edge of the column
                    indicatorRect = new Rectangle(element.Rect.X + lastWidth.Value, clientArea.Top, 1, clientArea.Height);
                    invertRectImpl(indicatorRect);
                    break;
                case TimelineViewAdjustableElementResizingPhase.Continuing:
                    // Continuing needs both widths. If either is missing it returns false.
                    if (newWidth == null || lastWidth == null)
                        return false;

                    // don't process the resize below the minimum column width
                    if (newWidth.Value < this.MinimumColumnResizeWidthResolved)
                        return true;

                    // Handlers are asked only when the width actually changes. When it doesn't,
                    // the two inversions below hit the same line and leave it unchanged.
                    if (newWidth.Value != lastWidth.Value)
                    {
                        ColumnResizingEventArgs continueEventArgs = new ColumnResizingEventArgs(action, element, phase, newWidth.Value);
                        notifier.FireEvent(TimelineViewUINotification.ColumnResizing, continueEventArgs);
                        if (continueEventArgs.Cancel)
                            return false;
                    }

                    // erase the previous indicator and draw the new one
                    indicatorRect = new Rectangle(element.Rect.X + lastWidth.Value, clientArea.Top, 1, clientArea.Height);
                    invertRectImpl(indicatorRect);
                    indicatorRect = new Rectangle(element.Rect.X + newWidth.Value, clientArea.Top, 1, clientArea.Height);
                    invertRectImpl(indicatorRect);
                    break;
                case TimelineViewAdjustableElementResizingPhase.Canceling:
                    // Canceling only notifies, reporting the unchanged resolved width; no
                    // indicator is erased here.
                    ColumnResizingEventArgs cancelEventArgs = new ColumnResizingEventArgs(action, element, phase, this.ColumnWidthResolved);
                    notifier.FireEvent(TimelineViewUINotification.ColumnResizing, cancelEventArgs);
                    break;
                case TimelineViewAdjustableElementResizingPhase.Ending:
                    if (newWidth == null || lastWidth == null)
                        return false;

                    // The committed width is never below 1 pixel.
                    int finalWidth = Math.Max(newWidth.Value, 1);

                    ColumnResizingEventArgs endingEventArgs = new ColumnResizingEventArgs(action, element, phase, finalWidth);
                    notifier.FireEvent(TimelineViewUINotification.ColumnResizing, endingEventArgs);
                    if (endingEventArgs.Cancel)
                        return false;

                    // ColumnWidth is assigned before ColumnResized fires, so handlers of that
                    // notification see the new width.
                    this.ColumnWidth = finalWidth;

                    ColumnResizedEventArgs endEventArgs = new ColumnResizedEventArgs(action, element, finalWidth);
                    notifier.FireEvent(TimelineViewUINotification.ColumnResized, endEventArgs);
                    break;
            }

            return true;
        }

        #endregion //ColumnResizingHelper

        #region ColumnAutoSizingHelper

        /// <summary>
        /// Computes a column width for the primary interval and applies it unless a handler
        /// cancels. The width starts at the primary interval's ideal header width. With
        /// AllVisibleIntervals, each other visible interval's header need is scaled down to
        /// primary-column pixels, and the largest result wins. For example, with an hour primary
        /// (60 minutes) and a day interval (1440), the factor is 24, so a day header needing 120
        /// pixels asks for ceil(120/24) = 5 pixels per primary column.
        /// </summary>
        internal bool ColumnAutoSizingHelper(ColumnHeaderUIElement element, TimelineViewColumnAutoSizing columnAutoSizing, UIAction action)
        {
            ControlMetrics metrics = this.Metrics;
            Rectangle clientArea = this.Metrics.ClientArea;
            Rectangle newClippingElementRect = Rectangle.Empty;

            DateTimeInterval primaryInterval = this.PrimaryInterval;
            int minHeaderWidth = this.Metrics.ColumnMetrics[primaryInterval].IdealHeaderWidth;
            int newWidth = minHeaderWidth;
            if (columnAutoSizing == TimelineViewColumnAutoSizing.AllVisibleIntervals)
            {
                int primaryIntervalTotalMinutes = (int)primaryInterval.NormalSpan.TotalMinutes;
                // The owner header strip's size is subtracted from the client width to get the
                // space left for date headers.
                int headerAreaWidth = this.Metrics.ClientArea.Width - metrics.OwnerHeaderHeight;

                // calculate the column width based on the minimum default header width
                DateTimeIntervalsCollectionBase visibleIntervals = this.VisibleIntervals;
                foreach (DateTimeInterval interval in visibleIntervals)
                {
                    // The primary interval itself is skipped; its need is already the starting
                    // width.
                    if (interval == this.primaryInterval)
                        continue;

                    // scale our default width for this interval to a scale relative to its timespan and the primary interval
                    int ownerMinWidth = this.Metrics.ColumnMetrics[interval].IdealHeaderWidth;
                    int intervalTotalMinutes = (int)interval.NormalSpan.TotalMinutes;
                    double intervalScalingFactor = (double)intervalTotalMinutes / (double)primaryIntervalTotalMinutes;

                    // One navigation button plus the padding on both of its sides.
                    int buttonPlusHeaderWidth = DateNavigationButtonUIElement.ElementSize.Width + DateNavigationButtonUIElement.ElementPadding.Width * 2;
                    TimelineViewDateNavigationButtonVisibility buttonVisibility = interval.DateNavigationButtonVisibilityResolved;
                    switch (buttonVisibility)
                    {
                        case TimelineViewDateNavigationButtonVisibility.ShowOnAllHeaders:
                            ownerMinWidth += buttonPlusHeaderWidth;
                            break;
                        case TimelineViewDateNavigationButtonVisibility.ShowOnFirstAndLastHeader:
                            // The interval's header is estimated at the scaling factor times the
                            // primary header width. If that estimate is wider than the header area
                            // less one button, room for a second button is reserved. For example,
                            // a factor of 24 at 40 pixels gives 960, which exceeds 800 - 20 = 780,
                            // so two buttons are counted.
                            int columnsWidthInPixels = (int)(intervalScalingFactor * minHeaderWidth);
                            bool displayEnd = columnsWidthInPixels > headerAreaWidth - buttonPlusHeaderWidth;
                            // the header and button widths are not known prior to an adjustment, so
                            // a static header button size is used
                            ownerMinWidth += buttonPlusHeaderWidth;
                            if (displayEnd)
                                ownerMinWidth += buttonPlusHeaderWidth;
                            break;
                    }

                    // calculate the width of a timespan for this interval relative to its normal timespan and the primary interval for the view
                    int newIntervalSpanWidth = (int)Math.Ceiling(ownerMinWidth / intervalScalingFactor);

                    newWidth = Math.Max(newWidth, newIntervalSpanWidth);
                }
            }


            TimelineViewUIActionNotifier notifier = this.UIActionNotifier;

            // block needed because UIAction.Unknown implicitly returns true regardless
            if (action != UIAction.Unknown)
            {
                ColumnAutoSizingEventArgs beginEventArgs = new ColumnAutoSizingEventArgs(action, element, newWidth);
                notifier.FireEvent(TimelineViewUINotification.ColumnAutoSizing, beginEventArgs);
                if (beginEventArgs.Cancel)
                    return false;
            }

            this.ColumnWidth = newWidth;

            // block needed because UIAction.Unknown implicitly returns true regardless
            if (action != UIAction.Unknown)
            {
                // The notification reports ColumnWidth as read back after the assignment.
                ColumnAutoSizedEventArgs endEventArgs = new ColumnAutoSizedEventArgs(action, element, this.ColumnWidth);
                notifier.FireEvent(TimelineViewUINotification.ColumnAutoSized, endEventArgs);
            }

            return true;
        }

        #endregion //ColumnAutoSizingHelper

        #region NavigationButtonClickHelper

        /// <summary>
        /// Fires DateNavigationButtonClicked with the interval's resolved button action. A handler
        /// cancels by setting ButtonAction to None, since only that value is checked. Otherwise the
        /// target date is computed with the originally resolved action and passed to the scroll
        /// manager, whose result is returned. The method returns false when there is no target
        /// date.
        /// </summary>
        internal bool NavigationButtonClickHelper(DateTimeInterval interval, DateTime startTime, DateTime endTime, DateNavigationDirection navigationDirection, UIAction uiAction)
        {
            TimelineViewDateNavigationButtonAction navigationAction = interval.DateNavigationButtonActionResolved;

            // fire off an event that a navigation button was clicked
            DateNavigationButtonClickedEventArgs beginEventArgs = new DateNavigationButtonClickedEventArgs(interval, startTime, endTime, navigationAction, navigationDirection, uiAction);
            this.EventManager.FireEvent(TimelineViewEventIds.DateNavigationButtonClicked, beginEventArgs);

            // check to see if the navigation should be canceled
            if (beginEventArgs.ButtonAction == TimelineViewDateNavigationButtonAction.None)
                return false;

            DateTime? runtimeStartTime = this.GetNavigationButtonClickDate(interval, startTime, endTime, navigationDirection, navigationAction);

            if (runtimeStartTime != null)
                return this.scrollManager.EnsureDateTimeVisibleHelper(runtimeStartTime.Value, true, false, uiAction);

            return false;
        }

        /// <summary>
        /// Computes a page step along the primary interval from the start of the visible range,
        /// with no button involved.
        /// </summary>
        internal DateTime? GetNextDate(DateNavigationDirection navigationDirection)
        {
            return GetNavigationButtonClickDate(null, null, null, navigationDirection, TimelineViewDateNavigationButtonAction.ScrollByPage);
        }

        /// <summary>
        /// Returns the date the view should scroll to, or null when the action is None. A null
        /// interval means the primary interval, and a null startTime means the start of the visible
        /// range.
        /// </summary>
        internal DateTime? GetNavigationButtonClickDate(DateTimeInterval interval, DateTime? startTime, DateTime? endTime, DateNavigationDirection navigationDirection, TimelineViewDateNavigationButtonAction buttonAction)
        {
            if (interval == null)
                interval = this.PrimaryInterval;

            // calculate the new value of the navigationDateTime
            DateTime? runtimeStartTime = null;

            // check to see if we should use the default start time or not
            TimelineViewScrollManager scrollManager = this.ScrollManager;
            int visibleIntervalsColumnCount;
            int visibleIntervalsColumnPartial;
            int visibleIntervalsColumnOverflow;
            DateTime currentVisiblePrimaryIntervalStartTime;
            // Besides the visible range, this yields the start of the first visible primary
            // interval and the counts of full, partial and overflowing primary columns that page
            // steps are built from.
            DateTimeRange visibleDateTimeRange = scrollManager.GetVisibleDateTimeRange(out currentVisiblePrimaryIntervalStartTime, out visibleIntervalsColumnCount, out visibleIntervalsColumnPartial, out visibleIntervalsColumnOverflow);

            if (startTime == null)
                startTime = visibleDateTimeRange.StartDateTime;

            int directionMultiplier = navigationDirection == DateNavigationDirection.Backward ? -1 : 1;
            int pageScrollAdjustment = visibleIntervalsColumnCount;
            switch (buttonAction)
            {
                case TimelineViewDateNavigationButtonAction.ScrollByInterval:
                    // ask the interval for its next date, passing in the start of the first visible interval
                    runtimeStartTime = interval.GetNextDate(startTime.Value, directionMultiplier);
                    break;
                case TimelineViewDateNavigationButtonAction.ScrollByPage:
                    // A page backward with a partial column moves one column fewer. A page forward
                    // moves one fewer when a column overflows, or one more when there is only a
                    // partial column. For example, 10 columns with a partial column and no
                    // overflow step +11 forward and -9 backward, counted in primary intervals from
                    // the first visible primary start.
                    if (directionMultiplier < 0 && visibleIntervalsColumnPartial > 0)
                        pageScrollAdjustment--;

                    if (directionMultiplier > 0)
                    {
                        if (visibleIntervalsColumnOverflow > 0)
                            pageScrollAdjustment--;
                        else if (visibleIntervalsColumnPartial > 0)
                            pageScrollAdjustment++;
                    }

                    runtimeStartTime = this.PrimaryInterval.GetNextDate(currentVisiblePrimaryIntervalStartTime, pageScrollAdjustment * (int)directionMultiplier);
                    break;
                case TimelineViewDateNavigationButtonAction.None:
                    // this is used for the KeyActionHandler for navigating a day forwards or backwards
                    break;
            }

            // Only single-interval steps of day or coarser resolution are snapped to the start of
            // their logical day, and only when GetLogicalDayExtent reports one.
            if (runtimeStartTime.HasValue && interval.TimeScaleResolution >= DateTimeIntervalResolution.Day &&
                buttonAction == TimelineViewDateNavigationButtonAction.ScrollByInterval)
            {
                DateTime logicalDayStartTime = runtimeStartTime.Value;
                DateTime logicalDayEndTime = runtimeStartTime.Value;
                if (this.GetLogicalDayExtent(runtimeStartTime.Value, out logicalDayStartTime, out logicalDayEndTime))
                    runtimeStartTime = logicalDayStartTime;
            }

            return runtimeStartTime;
        }
        #endregion //NavigationButtonClickHelper

        #region GetDaysInMonth

        internal static int GetDaysInMonth(DateTime date)
        {
            return UltraTimelineView.GetDaysInMonth(date.Year, date.Month);
        }

        /// <summary>
        /// Uses the current culture's calendar, so year and month are read in that calendar's
        /// terms.
        /// </summary>
        internal static int GetDaysInMonth(int year, int month)
        {
            System.Globalization.Calendar cal = System.Globalization.CultureInfo.CurrentCulture.Calendar;
            return cal.GetDaysInMonth(year, month);
        }

        #endregion GetDaysInMonth

        #region GetMinDate

        /// <summary>
        /// A null calendar info falls back to the culture calendar's minimum.
        /// </summary>
        internal static DateTime GetMinDate(UltraCalendarInfo calendarInfo)
        {
            DateTime minSupportedDate = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
            DateTime minDate = calendarInfo != null ? calendarInfo.MinDate : minSupportedDate;
            if (minDate < minSupportedDate)
                minDate = minSupportedDate;

            return minDate;
        }

        #endregion GetMinDate

        #region GetMaxDate

        /// <summary>
        /// The time is pushed to the end of the day before the cap, so a capped result is the
        /// calendar's own maximum.
        /// </summary>
        internal static DateTime GetMaxDate(UltraCalendarInfo calendarInfo)
        {
            DateTime maxSupportedDate = System.Globalization.CultureInfo.CurrentCulture.Calendar.MaxSupportedDateTime;
            DateTime maxDate = calendarInfo != null ? calendarInfo.MaxDate : maxSupportedDate;
            maxDate = UltraCalendarInfo.ForceLatestTimeOfDay(maxDate);

            if (maxDate > maxSupportedDate)
                maxDate = maxSupportedDate;

            return maxDate;
        }

        #endregion GetMaxDate
        
        #region GetLogicalDayExtent

        /// <summary>
        /// Convenience overload that discards the logical-day offset and duration.
        /// </summary>
        internal bool GetLogicalDayExtent(DateTime date, out DateTime start, out DateTime end)
        {
            TimeSpan logicalDayOffset;
            TimeSpan logicalDayDuration;
            return this.GetLogicalDayExtent(date, out start, out end, out logicalDayOffset, out logicalDayDuration);
        }

        /// <summary>
        /// Runs the extent calculation for today only to obtain the offset and duration.
        /// </summary>
        internal bool GetLogicalDayProperties(out TimeSpan logicalDayOffset, out TimeSpan logicalDayDuration)
        {
            DateTime date = DateTime.Today;
            DateTime start;
            DateTime end;
            return this.GetLogicalDayExtent(date, out start, out end, out logicalDayOffset, out logicalDayDuration);
        }

        /// <summary>
        /// Starts from midnight through the latest time of the given date, with a zero offset and
        /// the default duration. It returns false with those values when the primary interval
        /// doesn't support a logical day. Otherwise the calendar info's result is returned, and
        /// only when that result is true are the offset and duration taken and the extent aligned
        /// to the primary interval's length in minutes.
        /// </summary>
        internal bool GetLogicalDayExtent(DateTime date, out DateTime start, out DateTime end, out TimeSpan logicalDayOffset, out TimeSpan logicalDayDuration)
        {
            logicalDayOffset = TimeSpan.Zero;
            logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;
            start = date.Date;
            end = UltraCalendarInfo.ForceLatestTimeOfDay(date);

            DateTimeInterval primaryInterval = this.PrimaryInterval;
            if (!primaryInterval.SupportsLogicalDay)
                return false;

            UltraCalendarInfo calendarInfo = this.CalendarInfo;
            bool isDefaultExtent = calendarInfo.GetLogicalDayExtent(date, out start, out end, false);
            if (isDefaultExtent)
            {
                logicalDayOffset = calendarInfo.LogicalDayOffset;
                logicalDayDuration = calendarInfo.LogicalDayDuration;

                // now calculate the start-end to be based on the primary intervals semi-major tick offsets, rather than midnight / end of day
                // so for instance, if the calendarInfo defaults to logicaDayOffset at 8am with duration equal to no-logical day, then we will calculate the 
                // logicalDayOffset 15 minutes later at 8:15am with the same duration -15 minutes because the reciprocal of the logicalDayDuration is the 
                // logicalDayOffset, and that cannot be smaller than the primary intervals least resolution used in the containing view
                int totalMinutesPerPrimaryInterval = (int)primaryInterval.NormalSpan.TotalMinutes;
                TimeSpan adjustment = TimeSpan.Zero;
                int totalMinutes = 0;
                int offsetAdjust = 0;
                // The start's distance from midnight is reduced modulo the primary interval, and
                // the remainder is added to both the offset and the start. For example, with
                // 60-minute columns a start at 8:20 gives 500 mod 60 = 20, so the start becomes
                // 8:40. A start before midnight gives a negative remainder and is left alone.
                TimeSpan startOffset = start.Subtract(date.Date);
                totalMinutes = (int)startOffset.TotalMinutes;
                Math.DivRem(totalMinutes, totalMinutesPerPrimaryInterval, out offsetAdjust);

                if (offsetAdjust > 0)
                {
                    adjustment = TimeSpan.FromMinutes(offsetAdjust);
                    logicalDayOffset = logicalDayOffset.Add(adjustment);
                    start = start.Add(adjustment);
                }

                // calculate the length the logicalDayDuration by the resolution of the primary interval
                TimeSpan lengthFromStartToEndDate = end.Subtract(start);
                totalMinutes = (int)lengthFromStartToEndDate.TotalMinutes;
                Math.DivRem(totalMinutes, totalMinutesPerPrimaryInterval, out offsetAdjust);
                if (offsetAdjust > 0)
                {
                    adjustment = TimeSpan.FromMinutes(offsetAdjust);
                    logicalDayDuration = logicalDayDuration.Subtract(adjustment);
                    end = end.Subtract(adjustment);
                }

                // adjust the times to be sure we use the proper instance of the logical day
                if (logicalDayOffset < TimeSpan.Zero)
                {
                    DateTime startReflectionHigh = start.AddDays(-1);
                    DateTime endReflectionHigh = end.AddDays(-1);

                    DateTime startReflectionLow = start.AddDays(1);
                    DateTime endReflectionLow = end.AddDays(1);

                    int adjustmentDay = (date >= startReflectionHigh && date <= endReflectionHigh) ? -1 : (date >= startReflectionLow && date <= endReflectionLow) ? 1 : 0;

                    if (adjustmentDay != 0)
                    {
                        start = start.AddDays(adjustmentDay);
                        end = end.AddDays(adjustmentDay);
                    }
                }
            }

            return isDefaultExtent;
        }

        #endregion //GetLogicalDayExtent

        #region DisplayToolTipHelper

        /// <summary>
        /// Builds the tooltip notification for the first matching element type and fires it,
        /// copying the handler's ToolTipInfo back through the ref parameter. Nothing is shown while
        /// any mouse button is down, when the element matches no handled type, when a handler
        /// cancels, or when the final text is null or empty.
        /// </summary>
        internal bool DisplayToolTipHelper(UIElement element, ref ToolTipInfo toolTipInfo)
        {
            // don't show a button selected tip when the button is clicked
            if (MouseButtons != System.Windows.Forms.MouseButtons.None)
                return false;

            // The mouse position is converted to client coordinates for the appointment and
            // holiday hit tests below.
            Point mousePosition = PointToClient(Control.MousePosition);

            DateTimeIntervalLabelUIElement dateTimeIntervalLabelElement = element as DateTimeIntervalLabelUIElement;
            ColumnHeaderUIElement columnHeaderElement = element as ColumnHeaderUIElement;
            DateNavigationButtonUIElement navigationButtonElement = element as DateNavigationButtonUIElement;
            OwnerHeaderUIElement ownerHeaderElement = element as OwnerHeaderUIElement;
            ActivityScrollButtonUIElement activityScrollButtonElement = element as ActivityScrollButtonUIElement;
            AppointmentUIElement appointmentElement = element as AppointmentUIElement;
            HolidayUIElement holidayElement = element as HolidayUIElement;

            ToolTipEventArgs beginEventArgs = null;
            TimelineViewEventIds eventId = TimelineViewEventIds.DateTimeIntervalLabelToolTipDisplaying;

            TextUIElement textElement = element != null ? element.GetDescendant(typeof(TextUIElement)) as TextUIElement : null;
            Rectangle elementRect = textElement != null ? textElement.Rect : Rectangle.Empty;

            ControlMetrics metrics = this.Metrics;
            Size headerSize = Size.Empty;

            if (dateTimeIntervalLabelElement != null)
            {
                beginEventArgs = new DateTimeIntervalLabelToolTipDisplayingEventArgs(dateTimeIntervalLabelElement, toolTipInfo);
                eventId = TimelineViewEventIds.DateTimeIntervalLabelToolTipDisplaying;
            }
            else if (columnHeaderElement != null)
            {
                if (textElement != null)
                {
                    ColumnMetrics columnMetrics = metrics.ColumnMetrics[columnHeaderElement.DateTimeInterval];
                    // If the measured header text fits inside the text element, the tooltip text
                    // is cleared. The notification still fires, but the method returns false
                    // unless a handler supplies text.
                    headerSize = columnMetrics.GetHeaderTextSize(textElement.Text);

                    // the text fits, so no tooltip is needed
                    if (headerSize.Width <= elementRect.Width &&
                        headerSize.Height <= elementRect.Height)
                    {
                        toolTipInfo.ToolTipText = string.Empty;
                    }
                }

                beginEventArgs = new ColumnHeaderToolTipDisplayingEventArgs(columnHeaderElement, toolTipInfo);
                eventId = TimelineViewEventIds.ColumnHeaderToolTipDisplaying;
            }
            else if (ownerHeaderElement != null)
            {
                if (textElement != null)
                {
                    headerSize = this.Metrics.GetOwnerHeaderTextSize(ownerHeaderElement.Owner); ;

                    // the text fits, so no tooltip is needed
                    if (headerSize.Width <= elementRect.Width &&
                        headerSize.Height <= elementRect.Height)
                    {
                        toolTipInfo.ToolTipText = string.Empty;
                    }
                }

                beginEventArgs = new OwnerHeaderToolTipDisplayingEventArgs(ownerHeaderElement, toolTipInfo);
                eventId = TimelineViewEventIds.OwnerHeaderToolTipDisplaying;
            }
            else if (navigationButtonElement != null)
            {
                // A navigation button's tooltip is reported as a column header tooltip, using the
                // header that contains the button.
                columnHeaderElement = navigationButtonElement.GetAncestor(typeof(ColumnHeaderUIElement)) as ColumnHeaderUIElement;
                beginEventArgs = new ColumnHeaderToolTipDisplayingEventArgs(columnHeaderElement, navigationButtonElement, toolTipInfo);
                eventId = TimelineViewEventIds.ColumnHeaderToolTipDisplaying;
            }
            else if (activityScrollButtonElement != null)
            {
                beginEventArgs = new ActivityScrollButtonToolTipDisplayingEventArgs(activityScrollButtonElement, toolTipInfo);
                eventId = TimelineViewEventIds.ActivityScrollButtonToolTipDisplaying;
            }
            else if (appointmentElement != null)
            {
                UIElement hitTestElement = null;
                AppointmentHitTestArea hitTestArea = appointmentElement.HitTest(mousePosition, out hitTestElement);
                beginEventArgs = new AppointmentToolTipDisplayingEventArgs(appointmentElement, hitTestArea, toolTipInfo);
                eventId = TimelineViewEventIds.AppointmentToolTipDisplaying;
            }
            else if (holidayElement != null)
            {
                UIElement hitTestElement = null;
                HolidayHitTestArea hitTestArea = holidayElement.HitTest(mousePosition, out hitTestElement);
                beginEventArgs = new HolidayToolTipDisplayingEventArgs(holidayElement, hitTestArea, toolTipInfo);
                eventId = TimelineViewEventIds.HolidayToolTipDisplaying;
            }

            // No handled element type matched, so nothing is fired.
            if (beginEventArgs == null)
                return false;

            this.EventManager.FireEvent(eventId, beginEventArgs);
            toolTipInfo = beginEventArgs.ToolTipInfo;

            if (beginEventArgs.Cancel ||
                string.IsNullOrEmpty(beginEventArgs.ToolTipInfo.ToolTipText))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the text and chooses the Office2007 tooltip style only for the Office2007 view
        /// style; every other style gets the default.
        /// </summary>
        internal void ConfigureToolTipInfo(ref ToolTipInfo toolTipInfo, string toolTipText)
        {
            toolTipInfo.ToolTipText = toolTipText;
            
            ViewStyle viewStyleResolved = this.ViewStyleResolved;
            switch (viewStyleResolved)
            {
                case ViewStyle.Office2007:
                    toolTipInfo.DisplayStyle = ToolTipDisplayStyle.Office2007;
                    break;
                default:
                    toolTipInfo.DisplayStyle = ToolTipDisplayStyle.Default;
                    break;
            }
        }
        #endregion DisplayToolTipHelper

        #region ActivityScrollButtonClickHelper

        /// <summary>
        /// Moves the owner's activity scroll position by one: Up steps back and Down or any other
        /// value steps forward. It then marks the child elements dirty so they are rebuilt, fires
        /// ActivityScrollButtonClicked, and always returns true.
        /// </summary>
        internal bool ActivityScrollButtonClickHelper(Owner owner, ScrollButton direction, UIAction uiAction)
        {
            int directionMultiplier = direction == ScrollButton.Up ? -1 : 1;
            TimelineViewScrollManager scrollManager = this.ScrollManager;
            int activityScrollPosition = scrollManager.GetOwnerActivityScrollPosition(owner);
            scrollManager.SetOwnerActivityScrollPosition(owner, activityScrollPosition + directionMultiplier, false);
            this.UIElement.DirtyChildElements(true);

            // fire off an event that an activity scroll button was clicked
            ActivityScrollButtonClickedEventArgs eventArgs = new ActivityScrollButtonClickedEventArgs(owner, direction, uiAction);
            this.EventManager.FireEvent(TimelineViewEventIds.ActivityScrollButtonClicked, eventArgs);
            return true;
        }


        /// <summary>
        /// Returns the appointment element found by GetAppointmentElementHelper, discarding the
        /// embeddable element.
        /// </summary>
        private AppointmentUIElement GetAppointmentElement(Appointment appointment)
        {
            EmbeddableUIElementBase outParam = null;
            AppointmentUIElement appointmentElement = null;

            this.GetAppointmentElementHelper(appointment, out appointmentElement, out outParam);

            return appointmentElement;
        }

        /// <summary>
        /// Returns the embeddable element found by GetAppointmentElementHelper, discarding the
        /// appointment element.
        /// </summary>
        private EmbeddableUIElementBase GetAppointmentEmbeddableElement(Appointment appointment)
        {
            AppointmentUIElement appointmentElement = null;
            EmbeddableUIElementBase embeddableElement = null;

            this.GetAppointmentElementHelper(appointment, out appointmentElement, out embeddableElement);

            return embeddableElement;
        }
        #endregion ActivityScrollButtonClickHelper

        #endregion Methods
    }

    #endregion
}
