/*
 * Keeps the timeline's horizontal scroll position as a count of whole minutes after
 * DateTime.MinValue (valueInMinutes) and its vertical position as the index of the first visible
 * owner, and turns scrollbar, wheel, pan and drag input into changes of those positions. The two
 * scrollbar objects are built lazily by HScrollBarInfo and VScrollBarInfo, and each read of those
 * properties re-applies range settings when DirtyMetrics has flagged them. The horizontal thumb
 * value is a relative offset and is separate from the absolute minute position. Horizontal changes
 * pass through OnHorizontalScroll or SynchronizeHScroll, then disabled-date and logical-day
 * snapping, view invalidation and a VisibleDateTimeRangeChanged event. GetVisibleDateTimeRange
 * derives the visible span from the minute position, and CalculateColumnPositions caches
 * per-interval header rectangles until ClearColumnPositionCache is called.
 */
#region Using directives

using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinScrollBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UIActionNotification;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Holds all scroll state for the UltraTimelineView passed to its constructor, plus per-owner
    /// activity scroll offsets.
    /// </summary>
    internal class TimelineViewScrollManager
    {
        #region Private Vars

        private UltraTimelineView control;
        private ScrollBarInfo vScrollBar;
        private ScrollBarInfo hScrollBar;
        /// <summary>
        /// Both dirty flags start true, so the first read of either scrollbar property configures
        /// that bar's range before returning it.
        /// </summary>
        private bool hScrollDirty = true;
        private bool vScrollDirty = true;

        /// <summary>
        /// Set by Scroll for UIAction.Automation and reset in its finally block; while it is true,
        /// OnScroll raises no UI notification.
        /// </summary>
        private bool isScrollingProgrammatically;
        /// <summary>
        /// Absolute horizontal position in whole minutes after DateTime.MinValue; for example 1440
        /// is DateTime.MinValue plus one day. It is written through SetValueInMinutes or by
        /// reference in VerifyForLogicalDay.
        /// </summary>
        private ulong valueInMinutes;
        /// <summary>
        /// Never below 1, because HorizontalSmallChange clamps it before storing.
        /// </summary>
        private uint minutesPerTick;                    // value returned from HorizontalSmallChange
        /// <summary>
        /// One instance is created and then changed in place by each GetVisibleDateTimeRange call,
        /// so a range returned earlier changes when the method is called again.
        /// </summary>
        private DateTimeRange visibleDateTimeRange;     // transient obj
        /// <summary>
        /// Created on first use and keyed by owner; used only when owners are grouped separately,
        /// and discarded by ClearAllActivityScrollPositions.
        /// </summary>
        private Dictionary<Owner, int> ownerActivityScrollPositions;
        /// <summary>
        /// Activity scroll offset used when owners are not grouped separately.
        /// </summary>
        private int controlActivityScrollPosition;

        /// <summary>
        /// Maps each visible interval to the header rectangles of its columns, left to right;
        /// filled by CalculateColumnPositions.
        /// </summary>
        private Dictionary<DateTimeInterval, List<ColumnPositioningHelper>> columnPositioningHelpers;
        /// <summary>
        /// True once the helpers are computed; while it stays true, later requests return the
        /// cached dictionary regardless of the bounds passed.
        /// </summary>
        private bool useCachedColumnPositions;

        #endregion // Private Vars

        #region Constructor

        internal TimelineViewScrollManager( UltraTimelineView control )
        {
            // The control must be assigned first because SynchronizeHScroll reads its primary
            // interval, metrics and scroll settings.
            this.control = control;
            // Starts at the beginning of today with a centered thumb and raises no event.
            this.SynchronizeHScroll(DateTime.Today, true, false);
        }

        #endregion // Constructor

        #region Private/Internal Methods

        #region Props

        /// <summary>
        /// The bar is created on first read, with its Scroll and ValueChanged events routed to this
        /// class; every read then runs VerifyMetrics, which does work only when the vertical flag
        /// is dirty.
        /// </summary>
        internal ScrollBarInfo VScrollBarInfo
        {
            get
            {
                if ( null == this.vScrollBar )
                {
                    this.vScrollBar = new ScrollBarInfo( this.control, Orientation.Vertical, this.control.Appearances );
                    this.vScrollBar.Scroll += new ScrollEventHandler(OnScroll);
                    this.vScrollBar.ValueChanged += new EventHandler(OnScrollValueChanged);
                }
                
                // VerifyMetrics reads this property again, and that nested read ends because the
                // dirty flag is cleared before it happens.
                this.VerifyMetrics(Orientation.Vertical);
                
                return this.vScrollBar;
            }
        }

        /// <summary>
        /// Same lazy creation and metric refresh as VScrollBarInfo, for the horizontal bar.
        /// </summary>
        internal ScrollBarInfo HScrollBarInfo
        {
            get
            {
                if ( null == this.hScrollBar )
                {
                    this.hScrollBar = new ScrollBarInfo( this.control, Orientation.Horizontal, this.control.Appearances );
                    this.hScrollBar.Scroll += new ScrollEventHandler(OnScroll);
                    this.hScrollBar.ValueChanged += new EventHandler(OnScrollValueChanged);                    
                }
                
                // Re-entry from VerifyMetrics ends because hScrollDirty is cleared before the
                // nested read.
                this.VerifyMetrics(Orientation.Horizontal);
                
                return this.hScrollBar;
            }
        }
        #endregion // Props

        #region OnScroll
        
        /// <summary>
        /// Shared Scroll handler for both bars; it tells them apart by comparing the sender with
        /// the cached bar fields.
        /// </summary>
        private void OnScroll(object sender, ScrollEventArgs e)
        {
            if (sender == this.hScrollBar)
                this.OnHorizontalScroll(e);
            else if (sender == this.vScrollBar)
                this.OnVerticalScroll(e);

            // If the last scroll operation was driven programmatically, there's no need to have
            // the notifier push out a notification to itself. 
            if (!this.isScrollingProgrammatically && e.Type != ScrollEventType.EndScroll)
            { 
                // EndScroll is excluded, so a drag notifies for its movement events but not for
                // its closing event.
                Orientation orient = sender == hScrollBar ? Orientation.Horizontal : Orientation.Vertical;
                Notify(orient,e.Type,UIAction.Click);
            }
        }

        /// <summary>
        /// Wraps the orientation, scroll type and action in the schedule-specific ScrollEventArgs,
        /// which is different from the Windows Forms class of the same name, and raises the Scroll
        /// UI notification.
        /// </summary>
        private void Notify(Orientation orientation, ScrollEventType scrollEventType, UIAction action)
        {
            UltraWinSchedule.TimelineView.UIActionNotification.ScrollEventArgs arg = 
                new UltraWinSchedule.TimelineView.UIActionNotification.ScrollEventArgs(action, orientation, scrollEventType  );

            this.control.UIActionNotifier.FireEvent(Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.TimelineViewUINotification.Scroll, arg);
        }
        #endregion // OnScroll
 
        #region Scroll Code
        /// <summary>
        /// Turns a horizontal scrollbar event into a change of valueInMinutes. The bar delta is
        /// read as minutes, but most event types replace it with the small or large change, so the
        /// thumb's travel is not the distance moved in time.
        /// </summary>
        private void OnHorizontalScroll(ScrollEventArgs args)
        {
            ScrollEventType scrollEventType = args.Type;
            // Magnitude and sign are kept apart because valueInMinutes is unsigned.
            int scrollPositionDelta = (int)(args.NewValue - args.OldValue);
            bool isNegative = scrollPositionDelta < 0;
            ulong scrollPositionDeltaInMinutes = Convert.ToUInt64( Math.Abs(scrollPositionDelta) ); 

            int smallChange = this.HorizontalSmallChange;
            int largeChange = this.HorizontalLargeChange;

            // HScrollBarInfo is read first so the bar exists and its metrics are current before
            // hScrollBar.Minimum is read through the field.
            int cacheMaxBeforeTrim = this.HScrollBarInfo.MaximumDragValue;
            int cacheMinBeforeTrim = this.hScrollBar.Minimum;

            bool isBeyondVisibleRange = false;

            // Decrements are forced backward because the thumb may already sit at the minimum,
            // which gives a zero delta that would otherwise read as forward.
            switch ( scrollEventType )
            {
                case ScrollEventType.SmallDecrement:
                case ScrollEventType.LargeDecrement:
                    isNegative = true;
                    break;
            }

            switch ( scrollEventType )
			{
                // First and Last only rewrite the bar value; the minute change still comes from
                // the original OldValue/NewValue difference.
                case ScrollEventType.First:
                    args.NewValue = this.HorizontalMin;
                    break;

                case ScrollEventType.Last:
                    args.NewValue = this.HorizontalMax;
                    break;

                case ScrollEventType.SmallDecrement:
                case ScrollEventType.SmallIncrement:
                    // A small step always moves exactly one small change, for example 60 minutes
                    // for an hour interval, no matter how far the thumb moved.
                    scrollPositionDeltaInMinutes = Convert.ToUInt64(smallChange);

                    // A zero delta means the thumb could not move; if it is also at either end of
                    // the bar, a follow-up EndScroll pass is scheduled below.
                    if (0 == scrollPositionDelta)
                    {
                        // verify if we have gone beyond the visible date range
                        if (args.NewValue >= cacheMaxBeforeTrim
                            || args.NewValue <= cacheMinBeforeTrim)
                            isBeyondVisibleRange = true;
                    }

                    break;

                case ScrollEventType.LargeDecrement:
                case ScrollEventType.LargeIncrement:
                    // A large step moves one LargeChange, which by default is the number of fully
                    // visible columns times the interval length.
                    scrollPositionDeltaInMinutes = (ulong)largeChange;
                    break;

                case ScrollEventType.ThumbPosition:
                case ScrollEventType.ThumbTrack:
                    // While dragging, each event that moved the thumb advances one small change in
                    // the drag direction; for example, a jump from 500 to 800 with a small change
                    // of 60 moves only 60 minutes.
                    if (scrollPositionDeltaInMinutes > 0)
                        scrollPositionDeltaInMinutes = Convert.ToUInt64(smallChange);
                    break;

                case ScrollEventType.EndScroll:
                    // EndScroll only invalidates the view here; the minute update below still runs
                    // with the event's own delta.
                    this.NotifyHorizontalScroll();
                    break;
            }

            // Applies the signed change; valueChanged records whether this step altered the
            // position.
            bool valueChanged = this.SetValueInMinutes(
                isNegative
                ? this.valueInMinutes - scrollPositionDeltaInMinutes
                : this.valueInMinutes + scrollPositionDeltaInMinutes
                );

            DateTime scrollPos = this.FromScrollUnits(this.valueInMinutes);
            DateTime adjusted = scrollPos;
            // EnabledStateFromDateRange returns false when the new date is disabled for the
            // control and supplies a nearby enabled date in adjusted.
            bool adjusting = !ElementUtilities.EnabledStateFromDateRange(this.control, scrollPos, scrollPos, false, out adjusted);

            if (adjusting)
                valueChanged = this.SetValueInMinutes(this.ToScrollUnits(adjusted)) || valueChanged;

            // On the final thumb position the bar value is pulled into a band inside the bar's
            // ends, which leaves room to drag further in both directions.
            if (args.Type == ScrollEventType.ThumbPosition)
            {
                // fake a clamping event
                this.VerifyScrollValue(Orientation.Horizontal, args);
            }

            // Snaps the position out of a logical-day gap toward the direction of travel.
            VerifyForLogicalDay(ref this.valueInMinutes, isNegative ? LogicalDayScrollDirectionBias.Backward : LogicalDayScrollDirectionBias.Forward);


            // The nested EndScroll call has a zero delta, so it moves nothing beyond the
            // disabled-date and logical-day checks and then invalidates the view. It cannot
            // recurse again because EndScroll never sets the flag.
            if (isBeyondVisibleRange)
            {
                ScrollEventArgs dummyScrollArgs = new ScrollEventArgs(ScrollEventType.EndScroll, args.OldValue, args.NewValue);

                this.OnHorizontalScroll(dummyScrollArgs);
            }

            // The event is raised only when the absolute minute position changed, and it is always
            // tagged as a Click action.
            if (valueChanged)
            {
                VisibleDateTimeRangeChangedEventArgs arg =
                    new VisibleDateTimeRangeChangedEventArgs(this.control.VisibleDateTimeRange,
                        UIAction.Click);
                this.control.EventManager.FireEvent(TimelineViewEventIds.VisibleDateTimeRangeChanged, arg);
            }
        }

        /// <summary>
        /// Runs the logical-day snap on the stored position with a forward bias and reports whether
        /// the position moved.
        /// </summary>
        internal bool VerifyForLogicalDay()
        {
            return VerifyForLogicalDay(ref valueInMinutes, LogicalDayScrollDirectionBias.Forward);
        }

        /// <summary>
        /// Used to adjust the visible date range for the logical day.
        /// </summary>
        private bool VerifyForLogicalDay(ref ulong valueInMinutes, LogicalDayScrollDirectionBias bias)
        {
            // if the primary interval doesn't support the logical day, just ignore it
            DateTimeInterval primaryInterval = this.control.PrimaryInterval;
            // Only intervals that support the logical day are adjusted; for all others the
            // position stays as it is.
            if (!primaryInterval.SupportsLogicalDay)
                return false;

            // first get the times for this time interval
            DateTime scrollPos = DateTime.MinValue.AddMinutes(valueInMinutes);
            // Placeholder values; GetLogicalDayExtent replaces them for the date under the scroll
            // position.
            DateTime logicalDayApplicableDate = scrollPos.Date;
            DateTime logicalDayDateLower = scrollPos.Date;
            TimeSpan logicalDayStart = TimeSpan.Zero;
            TimeSpan logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;

            // while we get the properties for this date, we'll pass in this date as we'll first be checking to see
            // if we are within the logical day this date
            bool fSpecialDay = this.control.GetLogicalDayExtent(scrollPos, out logicalDayApplicableDate, out logicalDayDateLower, out logicalDayStart, out logicalDayDuration);

            // if this date didn't specify LogicalDay extent or the default duration is used, there is no sense in verifying
            if ( ! fSpecialDay || logicalDayDuration == UltraCalendarInfo.defaultLogicalDayDuration)
                return false;

            // start with the existing time
            DateTime value = scrollPos;

            // The shared helper may move value itself and reports whether the date fits the
            // logical day; the forward flag and the interval's normal span steer any move it
            // makes.
            bool validForDate = TimeInterval.VerifyForLogicalDay(ref value, logicalDayApplicableDate, logicalDayDateLower, logicalDayStart, logicalDayDuration, bias == LogicalDayScrollDirectionBias.Forward, primaryInterval.NormalSpan);

            // if we are within the range or verified the value above, we won't need to update the value
            if (!validForDate)
            {
                // Fallback when the helper finds the date invalid. A backward bias lands on
                // logicalDayDateLower, or one day before it, and a forward bias lands on the next
                // day after logicalDayApplicableDate, or on that date itself. If neither
                // comparison holds, the helper's value stands.
                switch (bias)
                {
                    case LogicalDayScrollDirectionBias.Backward:
                        if (scrollPos > logicalDayDateLower)
                            value = logicalDayDateLower;
                        else if (scrollPos < logicalDayApplicableDate)
                            value = logicalDayDateLower.AddDays(-1);
                        break;
                    case LogicalDayScrollDirectionBias.Forward:
                        if (scrollPos > logicalDayDateLower)
                            value = logicalDayApplicableDate.AddDays(1);
                        else if (scrollPos < logicalDayApplicableDate)
                            value = logicalDayApplicableDate;
                        break;
                }
            }

            // update the value if it was adjusted
            if (value != scrollPos)
            {
                // Writes back through the ref parameter, which hides the field; the callers in
                // this class pass the field itself.
                valueInMinutes = (uint)value.Subtract(DateTime.MinValue).TotalMinutes;

                return true;
            }

            return false;
        }

        /// <summary>
        /// A finished horizontal scroll needs only a redraw, because the position was already
        /// updated.
        /// </summary>
        private void NotifyHorizontalScroll()
        {
            this.DirtyView();
        }

        /// <summary>
        /// Caps the new vertical value at MaximumDragValue, so a drag cannot go past the highest
        /// position the bar reports as draggable; the position itself is the bar value, so no
        /// further state changes.
        /// </summary>
        private void OnVerticalScroll(ScrollEventArgs args)
        {
            int cacheMax = this.VScrollBarInfo.MaximumDragValue;
            
            int value = Math.Min(args.NewValue, cacheMax);
            args.NewValue = value;
            
            this.DirtyView();
        }

        /// <summary>
        /// Horizontal values are handled in OnHorizontalScroll, so only the vertical bar is
        /// re-checked here; both orientations invalidate the view.
        /// </summary>
        private void OnScrollValueChanged(object sender, EventArgs args)
        {
            Orientation orientation = sender == this.hScrollBar ? Orientation.Horizontal : Orientation.Vertical;
           
            if (orientation == Orientation.Vertical)
                this.VerifyScrollValue(orientation);

            this.DirtyView();
        }

        private void VerifyScrollValue(Orientation orientation)
        {
            this.VerifyScrollValue(orientation, null);
        }

        /// <summary>
        /// The horizontal case acts only when event args are given and clamps NewValue to the range
        /// from Minimum plus LargeChange to MaximumDragValue minus LargeChange. For example, with
        /// minimum 0, drag maximum 14400 and large change 1440, 13500 becomes 12960. The vertical
        /// case pulls an overshooting Value back to MaximumDragValue.
        /// </summary>
        private void VerifyScrollValue(Orientation orientation, ScrollEventArgs eventArgs )
        {
            switch (orientation)
            {
                case Orientation.Horizontal:
                    if (eventArgs != null)
                    {
                        ScrollBarInfo info = this.HScrollBarInfo;
                        
                        int cacheLargeChange = this.HorizontalLargeChange;
                        int cacheMaxValue = info.MaximumDragValue - cacheLargeChange;
                        int minValue = info.Minimum + cacheLargeChange;


                        int value = eventArgs.NewValue;

                        if (value > cacheMaxValue || value < minValue)
                        {
                            value = Math.Min( value, cacheMaxValue);
                            value = Math.Max(value, minValue);

                            eventArgs.NewValue = value;
                        }
                    }
                    
                    break;

                case Orientation.Vertical:
                    ScrollBarInfo vscrollBar = this.VScrollBarInfo;

                    int value2 = vscrollBar.Value;

                    if (value2 > vscrollBar.MaximumDragValue )
                    {
                        vscrollBar.Value = vscrollBar.MaximumDragValue;

                    }

                    break;
            }
        }

        /// <summary>
        /// Code-driven scroll: tagged Automation, so OnScroll suppresses its own notification while
        /// it runs.
        /// </summary>
        internal void Scroll(Orientation orientation, ScrollEventType scrollEventType)
        {
            this.Scroll(orientation, scrollEventType, UIAction.Automation);
        }

        internal void Scroll(Orientation orientation, ScrollEventType scrollEventType, UIAction action)
        {
            // A wheel action moves the number of lines set in the system wheel setting; every
            // other action moves one line.
            int lines = action == UIAction.MouseWheel ? SystemInformation.MouseWheelScrollLines : 1;
            this.Scroll(orientation, scrollEventType, action, lines);
        }

        /// <summary>
        /// Computes the target bar value, then applies it. The vertical bar is set directly, and
        /// its ValueChanged handler redraws. The horizontal case runs a synthetic event through
        /// OnHorizontalScroll to move the absolute minute position.
        /// </summary>
        internal void Scroll(Orientation orientation, ScrollEventType scrollEventType, UIAction action, int lines)
        {
            int change = 0;

            ScrollBarInfo scrollBarInfo = orientation == Orientation.Horizontal ? this.HScrollBarInfo : this.VScrollBarInfo;

            switch (scrollEventType)
            {
                case ScrollEventType.SmallIncrement:
                    // Line counts scale only the small change; large changes ignore lines.
                    change = scrollBarInfo.SmallChange * lines;
                    break;
                case ScrollEventType.SmallDecrement:
                    change = scrollBarInfo.SmallChange * lines * -1;
                    break;
                case ScrollEventType.LargeIncrement:
                    change = scrollBarInfo.LargeChange;
                    break;
                case ScrollEventType.LargeDecrement:
                    change = scrollBarInfo.LargeChange * -1;
                    break;
            }

            // Clamped to Minimum through MaximumDragValue; for example value 500 plus a small
            // change of 60 gives 560.
            int newValue = scrollBarInfo.Value + change;
            newValue = Math.Min(newValue, scrollBarInfo.MaximumDragValue);
            newValue = Math.Max(newValue, scrollBarInfo.Minimum);

            try
            {
                this.isScrollingProgrammatically = action == UIAction.Automation;

                switch (orientation)
                {
                    case Orientation.Vertical:
                        scrollBarInfo.Value = newValue;
                        break;
                    case Orientation.Horizontal:
                        ScrollEventArgs args = new ScrollEventArgs(scrollEventType, scrollBarInfo.Value, newValue);
                        this.OnHorizontalScroll(args);

                        // The horizontal thumb is moved only when the target lies strictly inside
                        // the bar, so at either end the thumb stays put while the minute position
                        // keeps advancing.
                        if (newValue > scrollBarInfo.Minimum && newValue < scrollBarInfo.Maximum)
                        {
                            scrollBarInfo.Value = newValue;
                        }
                        break;
                }

                // This notification is raised for every action, including Automation, unlike the
                // one in OnScroll.
                Notify(orientation,scrollEventType,action);
                
            }
            finally
            {
                // Always reset, even on an exception, so later user scrolls notify again.
                this.isScrollingProgrammatically = false;
            }

            if (orientation == Orientation.Horizontal)
            {
                
                // Redraws once the whole horizontal step is finished.
                this.NotifyHorizontalScroll();
            }
        }
        #endregion // Scroll Code

        #region Process Scroll Input

        /// <summary>
        /// Mouse wheel handler that ignores events already marked handled. It scrolls horizontally
        /// when the pointer is over a horizontal scrollbar or column header area, or when there is
        /// no vertical scrollbar, and vertically otherwise.
        /// </summary>
        internal void ProcessOnMouseWheel(MouseEventArgs e)
        {
            if (e is HandledMouseEventArgs)
            {
                HandledMouseEventArgs args = (HandledMouseEventArgs)e;

                if (args.Handled)
                    return;
            }

            int delta = SystemInformation.MouseWheelScrollDelta;
            // Kept at 1 or more so the division below cannot divide by zero.
            delta = Math.Max(delta, 1);

            // Integer division counts whole detents; for example, Delta -240 with a detent of 120
            // and 3 lines per detent scrolls 6 lines, while Delta 60 scrolls none.
            int multiplier = Math.Abs(e.Delta) / delta;
            int linesScrolled = multiplier * SystemInformation.MouseWheelScrollLines;


            int deltaSign = e.Delta >= 0 ? 1 : -1;
            Orientation orientation = Orientation.Vertical;

            ScrollBarInfo vscrollBarInfo = VScrollBarInfo;

            bool hasVsb = false;
            // The returned bool and the out flag must both be true for a vertical bar to count.
            bool result = this.control.Metrics.HasVerticalScrollBar(out hasVsb);


            bool hasHsb = this.control.Metrics.HasHorizontalScrollBar;

            if (hasHsb)
            {
                UIElement element = this.control.UIElement.ElementFromPoint(e.Location);
                ScrollBarUIElement scrollBarElement = element != null ? element.GetAncestor(typeof(ScrollBarUIElement)) as ScrollBarUIElement : null;
                // The header area is searched only when the pointer is not over a scrollbar.
                ColumnHeaderAreaUIElement headerArea = scrollBarElement == null && element != null ? element.GetAncestor(typeof(ColumnHeaderAreaUIElement)) as ColumnHeaderAreaUIElement : null;
                if (scrollBarElement != null && scrollBarElement.Orientation == Orientation.Horizontal ||
                    headerArea != null)
                {
                    ScrollBarInfo hscrollBarInfo = HScrollBarInfo;
                    
                    orientation = Orientation.Horizontal;
                }
            }

            if (!result && !hasVsb)
            {
                ScrollBarInfo hscrollBarInfo = HScrollBarInfo;

                orientation = Orientation.Horizontal;
            }

            // The && binds tighter than ||, so this reads: a vertical bar exists, or a horizontal
            // bar exists.
            if (result && hasVsb || hasHsb)
            {
                // A negative wheel delta (wheel toward the user) moves forward, and a positive one
                // moves backward.
                ScrollEventType type = deltaSign < 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;

                this.Scroll(orientation,
                    type, Infragistics.Win.UIActionNotification.UIAction.MouseWheel, linesScrolled);
            }
        }

        /// <summary>
        /// Pan and drag scrolling share ProcessTaperedScroll and differ only in the UIAction they
        /// report.
        /// </summary>
        internal void ProcessMousePan(Orientation orientation, int delta)
        {
            this.ProcessTaperedScroll(orientation, delta, Infragistics.Win.UIActionNotification.UIAction.MousePan);
        }

        internal void ProcessDragScroll(Orientation orientation, int delta)
        {
            this.ProcessTaperedScroll(orientation, delta, Infragistics.Win.UIActionNotification.UIAction.DragScroll);			
        }

        /// <summary>
        /// Only the sign of delta is used; each call moves one small step. Speed therefore depends
        /// on how often callers invoke it, and GetDragScrollTimerInterval derives such an interval
        /// from distance.
        /// </summary>
        private void ProcessTaperedScroll(Orientation orientation, int delta, Infragistics.Win.UIActionNotification.UIAction uiAction)
        {
            int deltaSign = delta >= 0 ? 1 : -1;
            ScrollEventType type = deltaSign > 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;
            bool hasScrollableArea = false;

            // only perform dragscroll if the scrollbar is visible
            switch (orientation)
            {
                case Orientation.Vertical:
                    bool internalResult = false;
                    bool result1 = this.control.Metrics.HasVerticalScrollBar(out internalResult);
                    // A vertical step needs both the returned flag and the out flag to be true.
                    hasScrollableArea = result1 ? internalResult : false;
                    break;

                case Orientation.Horizontal:
                    hasScrollableArea = this.control.Metrics.HasHorizontalScrollBar;
                    break;
            }

            if (hasScrollableArea)
            {
                this.Scroll(orientation, type, uiAction);
            }
        }
        #endregion // Process Scroll Input

        #region Metrics Related Code

        /// <summary>
        /// Re-applies range settings for one bar when its dirty flag is set. The flag is cleared
        /// before the bar property is read, which stops the property from calling back in
        /// endlessly.
        /// </summary>
        private void VerifyMetrics(Orientation orientation)
        {
            switch (orientation)
            {
                case Orientation.Horizontal:
                    if (this.hScrollDirty)
                    {
                        this.hScrollDirty = false;

                        ScrollBarInfo info = this.HScrollBarInfo;

                        // The thumb is reset to the middle of the range on every refresh;
                        // valueInMinutes is not touched, because the thumb is only relative.
                        info.Minimum = this.HorizontalMin;
                        info.SmallChange = this.HorizontalSmallChange;
                        info.LargeChange = this.HorizontalLargeChange;

                        int max = this.HorizontalMax;

                        info.Maximum = max;
                        info.Value = max / 2;
                    }
                    break;

                case Orientation.Vertical:
                    if (this.vScrollDirty)
                    {
                        this.vScrollDirty = false;

                        // Vertical units are owners: Maximum is the last owner index, and
                        // LargeChange is the number of owners shown at once.
                        int totalOwners = this.control.CalendarInfo.VisibleOwners.Count;
                        int ownersInView = this.control.OwnersInView;

                        ScrollBarInfo info = this.VScrollBarInfo;

                        info.Minimum = 0;
                        info.LargeChange = ownersInView;
                        info.Maximum = totalOwners - 1;
                        // Clamped after Maximum changes, so a shrinking owner list cannot leave
                        // the thumb past the last draggable position.
                        info.Value = Math.Min(info.Value, info.MaximumDragValue);
                    }

                    break;
            }
        }

        /// <summary>
        /// Marks both bars for recalculation on their next read.
        /// </summary>
        public void DirtyMetrics()
        {
            DirtyMetrics(Orientation.Horizontal);
            DirtyMetrics(Orientation.Vertical);
        }

        /// <summary>
        /// A horizontal refresh also invalidates the view, because the visible columns depend on
        /// it; the vertical flag is only set.
        /// </summary>
        public void DirtyMetrics(Orientation orientation)
        {
            switch (orientation)
            {
                case Orientation.Horizontal:
                    this.hScrollDirty = true;
                    this.DirtyView();

                    break;

                case Orientation.Vertical:
                    this.vScrollDirty = true;
                    break;
            }
        }
        #endregion // Metrics Related Code

        #region Horiztontal Scroll Setters

        /// <summary>
        /// Read-only access to the absolute horizontal position in minutes after DateTime.MinValue.
        /// </summary>
        public ulong HScrollValueInMinutes
        {
            get
            {
                return this.valueInMinutes;
            }
        }

        private void SynchronizeHScroll( DateTime dateTime, bool centerScrollThumb, bool fireEvent)
        {
            this.SynchronizeHScroll(dateTime, centerScrollThumb, fireEvent, UIAction.Automation);
        }

        /// <summary>
        /// Moves the absolute position to dateTime, snaps it toward the direction of travel,
        /// refreshes metrics and places the thumb. The event fires only when fireEvent is set and
        /// the first assignment changed the position; a change made only by the logical-day snap
        /// does not count.
        /// </summary>
        private void SynchronizeHScroll(DateTime dateTime, bool centerScrollThumb, bool fireEvent, UIAction uiAction)
        {
            ulong oldScrollPositionInMinutes = this.valueInMinutes;

            bool valueChanged = this.SetValueInMinutes(ToScrollUnits(dateTime));

            // Moving to an earlier time snaps backward, and any other move snaps forward.
            LogicalDayScrollDirectionBias bias = this.valueInMinutes < oldScrollPositionInMinutes ? LogicalDayScrollDirectionBias.Backward : LogicalDayScrollDirectionBias.Forward;

            VerifyForLogicalDay(ref this.valueInMinutes, bias);

            DirtyView();
            this.VerifyMetrics(Orientation.Horizontal);
            ScrollBarInfo scrollBarInfo = HScrollBarInfo;
            
            int min = this.HorizontalMin;
            int max = this.HorizontalMax;
            // Middle of the range; for example min 0 and max 4790 give 2395.
            int middle = (max - min) / 2;
            int newValue = middle;
            	
            if (!centerScrollThumb)
            {
                // return scrollbar relative to the mouse position on the thumb
                DateTime compareDateTime = DateTime.MinValue;
                // The comparison starts from the absolute position before this call.
                compareDateTime = compareDateTime.AddMinutes((double)oldScrollPositionInMinutes);

                int hThumbPosition = scrollBarInfo.Value;
                compareDateTime.AddMinutes( -1 * ( hThumbPosition - min));
                compareDateTime.AddMinutes(max - hThumbPosition);

                int difference = (int)dateTime.Subtract(compareDateTime).TotalMinutes;
                // The thumb shifts by the minutes between the old position and the new date; for
                // example, thumb 5000 and a move three hours later gives 5180, which is then
                // clamped to min..max.
                newValue = hThumbPosition + difference;
            }
            newValue = Math.Max(newValue, min);
            newValue = Math.Min(newValue, max);

            scrollBarInfo.Value = newValue;

            if (fireEvent)
            {
                if (valueChanged)
                {
                    VisibleDateTimeRangeChangedEventArgs eventArgs = new VisibleDateTimeRangeChangedEventArgs(this.control.VisibleDateTimeRange, uiAction);
                    this.control.EventManager.FireEvent(TimelineViewEventIds.VisibleDateTimeRangeChanged, eventArgs);
                }
            }
        }

        /// <summary>
        /// Uses the configured small change when it is positive and otherwise the primary
        /// interval's normal span, in whole minutes with a floor of 1. For example, an hour
        /// interval gives 60, and a 30-second setting gives 0, which becomes 1. Reading this
        /// property also updates minutesPerTick.
        /// </summary>
        public int HorizontalSmallChange
        {
            get
            {
                DateTimeInterval primaryInterval = this.control.PrimaryInterval;
                TimeSpan setting = this.control.HasHorizontalScrollSettings 
                    ? this.control.HorizontalScrollSettings.SmallChange 
                    : TimeSpan.Zero;                
                TimeSpan smallChange = setting > TimeSpan.Zero ? setting : primaryInterval.NormalSpan;

                // [Bug Catcher : ScrollBar Value cannot be <= 0 ]
                this.minutesPerTick = Math.Max( (uint)smallChange.TotalMinutes, 1);

                return (int)minutesPerTick;
            }
        }

        /// <summary>
        /// A nonzero configured large change is used as is, in minutes. Otherwise the result is the
        /// fully visible columns times the interval length; for example, 9 columns reported with a
        /// partly visible last one and an hour interval give 8 × 60 = 480.
        /// </summary>
        public int HorizontalLargeChange
        {
            get
            {
                TimeSpan setting = this.control.HasHorizontalScrollSettings 
                    ? this.control.HorizontalScrollSettings.LargeChange 
                    : TimeSpan.Zero;

                if ( setting != TimeSpan.Zero )
                    return (int)setting.TotalMinutes;

                int firstColumnOffset = 0;
                int lastColumnRemainder = 0;
                int columnsInView = this.control.Metrics.GetVisibleColumnCount(TimeSpan.Zero, out firstColumnOffset, out lastColumnRemainder);

                // the last column may be partially visible so don't include it in the base count
				if (lastColumnRemainder > 0 && columnsInView > 0)
					columnsInView--;

				// At least one column, so a very narrow view still scrolls by one interval.
				columnsInView = Math.Max(columnsInView, 1);

                int minutesPerColumn = (int)this.control.PrimaryInterval.NormalSpan.TotalMinutes;
				return (columnsInView * minutesPerColumn);
            }
        }

        /// <summary>
        /// The horizontal bar always starts at 0.
        /// </summary>
        public int HorizontalMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// If the interval defines a scroll range, the maximum is the current absolute position
        /// plus that range, so it moves with the position. Otherwise it is ten times the visible
        /// span; for example, eight hours less one second is 479 whole minutes, which gives 4790.
        /// </summary>
        public int HorizontalMax
        {
            get
            {
                DateTimeInterval primaryInterval = this.control.PrimaryInterval;
                TimeSpan setting = primaryInterval.HorizontalScrollRange;

                if (setting != TimeSpan.Zero)
                    return (int)this.valueInMinutes + (int)setting.TotalMinutes;

                DateTime value;
                DateTimeRange rangeObject = this.GetVisibleDateTimeRange(out value);
                int maxValue = (int)rangeObject.Range.TotalMinutes;

                return maxValue * 10;
            }
        }

        #endregion // Horizontal Scroll Value


        #region GetVisibleDateTimeRange
        
        /// <summary>
        /// These overloads forward to the full version and discard the outputs they don't return.
        /// </summary>
        public DateTimeRange GetVisibleDateTimeRange()
        {
            int[] dummy = new int[3];
            DateTime dummy2;

            return GetVisibleDateTimeRange(out dummy2, out dummy[0], out dummy[1], out dummy[2]);            
        }


        public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos)
        {
            int[] dummy = new int[3];
            
            return GetVisibleDateTimeRange(out scrollPos, out dummy[0], out dummy[1], out dummy[2]);
        }

        public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos, out DateTime lastVisibleDateTime)
        {
            int[] dummy = new int[3];
            double dummy2 = 0;
            
            return GetVisibleDateTimeRange( out scrollPos, out dummy[0], out dummy[1], out dummy[2], out dummy2, out lastVisibleDateTime);
        }

        public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos, out int columnsInView, out int firstColumnOffset, out int lastColumnRemainder)
        {
            double dummy = 0;

            return this.GetVisibleDateTimeRange(out scrollPos, out columnsInView, out firstColumnOffset, out lastColumnRemainder, out dummy);
        }

        public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos, out int columnsInView, out int firstColumnOffset, out int lastColumnRemainder, out double pixelsPerMinute)
        {
            DateTime dummy;
            return this.GetVisibleDateTimeRange(out scrollPos, out columnsInView, out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute, out dummy);
        }

        /// <summary>
        /// Floors the scroll position to the start of its primary column, asks the metrics how many
        /// columns fit given the offset into that column, and ends the range that many intervals
        /// later minus one second. lastVisibleDateTime then drops the part of a partly visible last
        /// column.
        /// </summary>
        public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos, out int columnsInView, out int firstColumnOffset, out int lastColumnRemainder, out double pixelsPerMinute, out DateTime lastVisibleDateTime)
        {
            DateTimeInterval primaryInterval = this.control.PrimaryInterval;

            TimeSpan temp;
            TimeSpan initialOffset;

            DateTime valueTime = DateTime.MinValue;

            scrollPos = valueTime.AddMinutes(this.valueInMinutes);
            
            // Use the returned value to construct the DateTimeRange below.
            DateTime startDateTime = primaryInterval.Floor(scrollPos, out temp, out initialOffset);

            columnsInView = this.control.Metrics.GetVisibleColumnCount(initialOffset, out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute);

            // Advances by whole columns from the floored start, so the range always begins on an
            // interval boundary.
            DateTime endDateTime = this.control.PrimaryInterval.GetNextDate(startDateTime, columnsInView);
            
            // subtract a second so we'll include a date in this range if the next one is starting immediately
            endDateTime = endDateTime.AddSeconds(-1);

            if (null == this.visibleDateTimeRange)
            {
                this.visibleDateTimeRange = new DateTimeRange(startDateTime, endDateTime);
            }
            else
            {
                this.visibleDateTimeRange.Modify(startDateTime, endDateTime, false);
            }

            lastVisibleDateTime = endDateTime;

            if ( lastColumnRemainder > 0 )
            {
                // hide only an integral part at the end.

                TimeSpan missed = TimeSpan.FromMinutes(Math.Ceiling(lastColumnRemainder / pixelsPerMinute));
                // For example, a 30-pixel remainder at 0.5 pixels per minute pulls the last
                // visible time back 60 minutes; Ceiling rounds any partial minute away.
                lastVisibleDateTime = lastVisibleDateTime.Subtract(missed);
            }

            return this.visibleDateTimeRange;
        }

#endregion // GetVisibleDateTimeRange

        #region Vscroll : EnsureOwnerVisible
        
        /// <summary>
        /// Index of the first owner row in view; reading it also refreshes vertical metrics when
        /// they are dirty.
        /// </summary>
        public int VScrollValue
        {
            get
            {
                return this.VScrollBarInfo.Value;
            }
        }

        /// <summary>
        /// Returns false only for an out-of-range index. With firstRow, or when the owner is above
        /// the view, the owner becomes the top row; otherwise it becomes the bottom row. For
        /// example, 4 owners in view, top 0 and index 6 give position 3, which shows owners 3 to 6.
        /// </summary>
        public bool EnsureOwnerVisible(int index, bool firstRow)
        {
            VisibleOwnersCollection visibleOwners = this.control.CalendarInfo.VisibleOwners;

            int totalIndices = visibleOwners.Count;
            if (index < 0 || index >= totalIndices)
                return false;


            int ownersInView = this.control.OwnersInView;
            int scrollValue = this.VScrollValue;


            bool behindSlot = firstRow || index < scrollValue;
            int position = behindSlot ? index : index - (ownersInView - 1);
            // With firstRow the owner counts as visible only when it is exactly the top row;
            // otherwise any row inside the current page counts.
            bool result = firstRow ? index == scrollValue : index >= scrollValue && index < (scrollValue + ownersInView);

            if (result)
                return true;

            // The vScrollBar field is not null here, because VScrollValue above created the bar.
            position = Math.Min( position, this.vScrollBar.Maximum);
            position = Math.Max(position, this.vScrollBar.Minimum);

            this.VScrollBarInfo.Value = position;
            this.DirtyView();

            return true;
        }

        #endregion // Vscroll : EnsureOwnerVisible
        
        #region EnsureDateTimeVisible

        
        /// <summary>
        /// Public form: aligns to interval slots and reports the change as Automation.
        /// </summary>
        public bool EnsureDateTimeVisible(DateTime dateTime, bool firstColumn)
        {

            return EnsureDateTimeVisibleHelper(dateTime, firstColumn, true, UIAction.Automation);
        }

        /// <summary>
        /// Brings value into view, first moving it off disabled dates. It returns true without
        /// scrolling when value already lies in the fully visible part, unless firstColumn is set.
        /// Otherwise it picks a new start so that value becomes the first column, or the last
        /// column when firstColumn is false, clamps that start to the control's date limits and
        /// applies it.
        /// </summary>
        internal bool EnsureDateTimeVisibleHelper(DateTime value, bool firstColumn, bool alignSlot, UIAction uiAction)
        {
            DateTime adjusted = value;
            bool adjusting = !ElementUtilities.EnabledStateFromDateRange(this.control, value, value, false, out adjusted);

            if (adjusting)
                value = adjusted;

            int columnsInView = 0;
            int firstColumnOffset = 0;
            int lastColumnRemainder = 0;

            DateTime scrollPos = DateTime.MinValue;
            double pixelsPerMinute = 0;
            DateTimeRange visibleDateTimeRange = this.GetVisibleDateTimeRange(out scrollPos, out columnsInView, out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute);

            DateTimeInterval primaryInterval = this.control.PrimaryInterval;
            TimeSpan offSet = TimeSpan.Zero;

            DateTime minDateTime = visibleDateTimeRange.StartDateTime;
            DateTime maxDateTime = visibleDateTimeRange.EndDateTime;
            int primaryColumnWidth = this.control.ColumnWidthResolved;

            // adjust according to header offsets
            int startOffset = (firstColumnOffset > 0
                ? primaryColumnWidth - firstColumnOffset
                : 0);

            if (lastColumnRemainder > 0)
            {
                // hide only an integral part at the end.
                offSet = TimeSpan.FromMinutes(Math.Floor(lastColumnRemainder / pixelsPerMinute));
                maxDateTime = maxDateTime.Subtract(offSet);
            }

            if (startOffset > 0)
            {
                offSet = TimeSpan.FromMinutes(Math.Floor(startOffset / pixelsPerMinute));
                minDateTime = minDateTime.Add(offSet);
            }

            if (alignSlot)
            {
                // adust to the nearest visible slot.
                TimeSpan roundedValue1 = TimeSpan.Zero;
                TimeSpan roundedValue2 = TimeSpan.Zero;
                // Floors value to its slot. When not targeting the first column and the time found
                // by adding Floor's first out span lies past the visible end, that later time is
                // used, so the whole slot comes into view.
                value = primaryInterval.Floor(value, out roundedValue2, out roundedValue1);
                DateTime adjusted2 = value.Add(roundedValue2);

                if (!firstColumn && adjusted2 > maxDateTime)
                    value = adjusted2;
            }


            if (!firstColumn && minDateTime <= value && value <= maxDateTime)
                return true;

            DateTime minNavigateDateTime = this.control.MinDate;
            DateTime maxNavigateDateTime = this.control.MaxDate;

            // Clamped to MaxDate before the backward shift below, so the last column can still
            // show MaxDate.
            if ( value > maxNavigateDateTime )
                value = maxNavigateDateTime;

            // not at the first column, but that is where we want to be
            if (!firstColumn && value > scrollPos)
            {
                int lastColumnIndex = startOffset > 0
                    ? columnsInView - 1
                    : columnsInView;

                // Moves back by the columns in view so value lands in the last column; for
                // example, with 8 full columns the new start is eight columns earlier.
                value = primaryInterval.GetNextDate(value, lastColumnIndex * -1);


                if (lastColumnRemainder > 0)
                {
                    // hide only an integral part at the end.
                    offSet = TimeSpan.FromMinutes(Math.Ceiling(lastColumnRemainder / pixelsPerMinute));
                    // A partly visible last column pushes the start later and a partly visible
                    // first column pulls it earlier, so value stays inside the fully visible area.
                    value = value.Add(offSet);
                }

                if (startOffset > 0)
                {
                    offSet = TimeSpan.FromMinutes(Math.Ceiling(startOffset / pixelsPerMinute));
                    value = value.Subtract(offSet);
                }
            }

            // MinDate is applied last, so it wins over the MaxDate clamp if the two conflict.
            if (value < minNavigateDateTime)
                value = minNavigateDateTime;

            // The thumb moves relative to its current spot, and VisibleDateTimeRangeChanged fires
            // with the caller's action if the position changed.
            this.SynchronizeHScroll(value, false, true, uiAction);

            return true;
        }
        #endregion // EnsureDateTimeVisible

        #region  Horiztonal Scroll: To/From Scroll Units

        /// <summary>
        /// Truncates to whole minutes, so seconds are lost; for example, 90.5 minutes after
        /// DateTime.MinValue gives 90.
        /// </summary>
        public ulong ToScrollUnits(DateTime dateTime)
        {
            TimeSpan temp = dateTime.Subtract(DateTime.MinValue);
            ulong result = (ulong)temp.TotalMinutes;
            return result;
        }

        /// <summary>
        /// Inverse of ToScrollUnits; a round trip drops any seconds.
        /// </summary>
        public DateTime FromScrollUnits(ulong value)
        {
            DateTime result = DateTime.MinValue;
            return result.AddMinutes((double)value);
        }

        #endregion // ToFrom ScrollUnits

        #region GetDragScrollTimerInterval
        /// <summary>
        /// Decays exponentially with distance: the result is 500 divided by 100 raised to distance
        /// over 40% of the container, since ln(500/5) is ln(100). At 0 it gives 500, at half of
        /// that 40% it gives 50, at the full 40% it gives 5, and further out it goes lower with a
        /// floor of 1.
        /// </summary>
        internal static int GetDragScrollTimerInterval(Orientation orientation, int container, int distanceFromOrigin)
        {
            int startPoint = 500;
            int minumum = 5;
            int maxDistance = (int)(container * .4f);

            double logB = Math.Log(startPoint / minumum);
            double distance = (double)distanceFromOrigin / maxDistance;

            distance = Math.Abs(distance * logB);
            int timerInterval = (int)(startPoint / Math.Pow(Math.E, distance));

            return Math.Max(timerInterval, 1);
        }
        #endregion // GetDragScrollTimerInterval

        /// <summary>
        /// Callers that have no direction use a forward bias.
        /// </summary>
        public LogicalDayScrollDirectionBias DefaultLogicalDayScrollDirectionBias
        {
            get
            {
                return LogicalDayScrollDirectionBias.Forward;
            }
        }

        /// <summary>
        /// Chooses which side of a logical-day gap a position snaps to: Forward moves later and
        /// Backward moves earlier.
        /// </summary>
        internal enum LogicalDayScrollDirectionBias
        {
            Forward,
            Backward
        }

        #region ColumnPositions : Cache

        /// <summary>
        /// Only drops the cache flag; the next request rebuilds the existing dictionary in place.
        /// </summary>
        public void ClearColumnPositionCache()
        {
            this.useCachedColumnPositions = false;
        }

        /// <summary>
        /// Returns the cached helpers when they are valid, so containerBounds takes effect only
        /// after ClearColumnPositionCache.
        /// </summary>
        public Dictionary<DateTimeInterval, List<ColumnPositioningHelper>> GetColumnPositioningHelpers(Rectangle containerBounds)
        {
            this.CalculateColumnPositions(containerBounds);

            return this.columnPositioningHelpers;
        }

        /// <summary>
        /// Builds the primary header row first, one fixed-width rectangle per visible column at the
        /// bottom of the container, shifted left by the hidden part of the first column. Each
        /// secondary interval then gets its own row stacked from the top, with its slot edges
        /// mapped onto the primary columns by GetAdditionalIntervalRect. The primary list is added
        /// to the dictionary last.
        /// </summary>
        private void CalculateColumnPositions(Rectangle containerBounds)
        {
            // When the user is dragging items, we shouldn't need to 
            // continuously recalculate what is still the same.
            if (null != this.columnPositioningHelpers && this.useCachedColumnPositions)
                return;

            this.useCachedColumnPositions = true;

            // cache in vars or else we'll recalculate it too much
            UltraTimelineView control = this.control;
            ControlMetrics metrics = this.control.Metrics;
            Rectangle mainElementBounds = containerBounds;
            DateTimeIntervalsCollectionBase intervals = control.VisibleIntervals;

            // Reusing the dictionary keeps references held elsewhere valid, since
            // ColumnPositioningHelpers hands it out directly.
            if (null == this.columnPositioningHelpers)
                this.columnPositioningHelpers = new Dictionary<DateTimeInterval, List<ColumnPositioningHelper>>(intervals.Count);
            else
                this.columnPositioningHelpers.Clear();

            TimelineViewScrollManager scrollManager = control.ScrollManager;
            DateTime scrollPos = DateTime.MinValue;
            DateTimeRange visibleRange = scrollManager.GetVisibleDateTimeRange(out scrollPos);

            DateTimeInterval primary = control.PrimaryInterval;
            int primaryColumnHeaderWidth = metrics.GetColumnHeaderWidth(primary);

            bool supportsLogicalDay = primary.SupportsLogicalDay;
            TimeSpan normalSpan = primary.NormalSpan;
            TimeSpan logicalDayStart = TimeSpan.Zero;
            TimeSpan logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;
            bool hasLogicalDayOffset = supportsLogicalDay ? control.GetLogicalDayProperties(out logicalDayStart, out logicalDayDuration) : false;

            TimeSpan originRemainder = TimeSpan.Zero;
            TimeSpan originRounded = TimeSpan.Zero;
            primary.Floor(scrollPos, out originRounded, out originRemainder);

            int firstOffset;
            int lastOffset;
            double pixelsPerMinute;
            int primaryColumns = metrics.GetVisibleColumnCount(originRemainder, out firstOffset, out lastOffset, out pixelsPerMinute);

            Rectangle test = mainElementBounds;
            List<ColumnPositioningHelper> primaryIntervalHelpers = new List<ColumnPositioningHelper>(primaryColumns);

            // Moving left by firstOffset lets the first column start partly off the visible area.
            test.X -= firstOffset;
            test.Width += firstOffset;

            DateTime workValue = visibleRange.StartDateTime;

            for (int i = 0; i < primaryColumns; i++)
            {
                Rectangle rect = test;
                rect.Width = primaryColumnHeaderWidth;
                int height = metrics.ColumnMetrics[primary].HeaderHeight;
                rect.Height = height;
                // The primary header row is aligned to the bottom edge of the container.
                rect.Y = test.Bottom - height;

                DateTime endind2 = primary.GetNextDate(workValue, true);
                // For columns which support the logical day, use the nominal span
                DateTime endind = supportsLogicalDay ? workValue.Add(normalSpan) : endind2;
                // End times are inclusive, one second before the next boundary.
                endind = endind.AddSeconds(-1);

                primaryIntervalHelpers.Add(new ColumnPositioningHelper(rect, workValue, endind));


                workValue = endind2;
                test.X += primaryColumnHeaderWidth;
                test.Width -= primaryColumnHeaderWidth;
            }

            // Secondary columns must also be calculated based on actual start and end date since they don't
            // have to flow on quantized times.
            test = mainElementBounds;

            foreach (DateTimeInterval interval in intervals)
            {
                if (interval == primary) // skip the primary, we already did that
                    continue;

                int height = metrics.ColumnMetrics[interval].HeaderHeight;

                DateTime endTime = visibleRange.EndDateTime;
                bool hasUtcOffset = interval.HasUtcOffset;
                DateTime origin = scrollPos;

                // Intervals with a UTC offset compute their slots in their own zone: the range is
                // converted to UTC and then translated.
                if (hasUtcOffset)
                {
                    origin = origin.ToUniversalTime();
                    endTime = endTime.ToUniversalTime();
                    interval.TranslateRangeForTimeZone(ref origin, ref endTime);
                }

                TimeSpan remainder = TimeSpan.Zero;
                DateTime roundedOrigin = interval.Floor(origin, out remainder, out originRemainder);
                List<ColumnPositioningHelper> intervalHelpers = new List<ColumnPositioningHelper>();

                // A positive logical-day start pulls the first slot back by
                // defaultLogicalDayDuration, and a negative start extends the end by its size, so
                // slots shifted by the logical day are still produced across the visible span.
                if (hasLogicalDayOffset)
                {
                    // apply the times as if they were on today
                    if (logicalDayStart > TimeSpan.Zero)
                        roundedOrigin = roundedOrigin.Subtract(UltraCalendarInfo.defaultLogicalDayDuration);
                    else if (logicalDayStart < TimeSpan.Zero)
                        endTime = endTime.Add(logicalDayStart.Duration());
                }

                while (roundedOrigin < endTime)
                {
                    DateTime endDate = interval.GetNextDate(roundedOrigin, true);
                    DateTime backOne = endDate.AddSeconds(-1);
                    Rectangle rect = GetAdditionalIntervalRect(mainElementBounds, test.Top, height, interval, primaryIntervalHelpers, roundedOrigin, backOne, pixelsPerMinute, hasLogicalDayOffset, logicalDayStart, logicalDayDuration, hasUtcOffset);

                    // A negative width means the slot starts past the right edge, so later slots
                    // are skipped; zero-width slots fall outside the primary range and are left
                    // out.
                    if (rect.Width < 0)
                        break;
                    else if (rect.Width > 0)
                        intervalHelpers.Add(new ColumnPositioningHelper(rect, roundedOrigin, backOne));

                    roundedOrigin = endDate;
                }

                this.columnPositioningHelpers.Add(interval, intervalHelpers);
                // Each secondary row goes below the previous one.
                test.Y += height;
                test.Height -= height;
            }

            this.columnPositioningHelpers.Add(primary, primaryIntervalHelpers);
        }

        /// <summary>
        /// One column header slot: its rectangle and its inclusive start and end times. Element is
        /// compared with header elements by IsFirstOrLastButtonHeader.
        /// </summary>
        internal class ColumnPositioningHelper
        {
            public ColumnHeaderUIElement Element;
            public Rectangle Rect = Rectangle.Empty;
            public DateTime Start = DateTime.MinValue;
            public DateTime End = DateTime.MinValue;

            public ColumnPositioningHelper(Rectangle rect, DateTime start, DateTime end)
            {
                this.Rect = rect;
                this.Start = start;
                this.End = end;
            }

            public override string ToString()
            {
                // Formats the rectangle and the range with two-digit years and a 12-hour clock
                // that has no AM/PM marker.
                return string.Format("{0} {1}", this.Rect, string.Format("{0}-{1}", this.Start.ToString("MM/dd/yy hh:mm"), this.End.ToString("MM/dd/yy hh:mm")));
            }
        }

        /// <summary>
        /// Places a secondary slot by finding the primary columns that contain its start and end
        /// and offsetting within them by minutes times pixels per minute. For example, at 1 pixel
        /// per minute, a start 15 minutes into a column at x = 120 gives x = 135. A missing start
        /// or end keeps the container's left edge or width.
        /// </summary>
        private static Rectangle GetAdditionalIntervalRect(Rectangle containerBounds, int top, int height, DateTimeInterval interval, List<ColumnPositioningHelper> primaryIntervalHelpers, DateTime startTime, DateTime endTime, double pixelsPerMinute, bool isLogicalDaySet, TimeSpan logicalDayOffset, TimeSpan logicalDayDuration, bool hasUtcOffset)
        {
            Rectangle r = containerBounds;
            r.Y = top;
            r.Height = height;

            int helperCount = primaryIntervalHelpers.Count;
            // With no primary columns there is nothing to align to, so Empty is returned, which
            // the caller skips.
            if (helperCount == 0)
                return Rectangle.Empty;

            DateTime end0rg = primaryIntervalHelpers[0].Start;
            DateTime endRang = primaryIntervalHelpers[helperCount - 1].End;
            if (isLogicalDaySet)
            {
                interval.TranslateRangeForLogicalDay(ref startTime, ref endTime, logicalDayOffset, logicalDayDuration);

                // if this range doesn't even overlap the range of the master primary range, there's no
                // point in figuring out the remainder.
                if (startTime > endRang || endTime < end0rg)
                    return Rectangle.Empty;
            }


            // we want to see how the start/end values correspond with a position in the primary column positions
            ColumnPositioningHelper start = null;
            ColumnPositioningHelper end = null;

            DateTime s0 = DateTime.MinValue;
            DateTime e0 = DateTime.MaxValue;

            for (int i = 0; i < helperCount; i++)
            {
                ColumnPositioningHelper helper = primaryIntervalHelpers[i];

                DateTime sx = helper.Start;
                DateTime ex = helper.End;

                if (hasUtcOffset)
                {
                    sx = sx.ToUniversalTime();
                    ex = ex.ToUniversalTime();

                    // Primary boundaries are translated into the interval's zone so both sides are
                    // compared in the same time frame.
                    interval.TranslateRangeForTimeZone(ref sx, ref ex);

                    if (i == 0 && endTime < sx) // anything valid must be within the first primary helpers's utc offset
                        return Rectangle.Empty;
                }

                if (null == start)
                {
                    // The start column contains startTime in [sx, ex), and the end column contains
                    // endTime in (sx, ex], so a time on a boundary belongs to the column it opens
                    // or closes.
                    if (startTime >= sx && startTime < ex)
                    {
                        start = helper;
                        s0 = sx;
                    }
                }

                if (null == end)
                {
                    if (endTime <= ex && endTime > sx)
                    {
                        end = helper;
                        e0 = ex;
                    }
                }

                if (null != start && null != end)
                    break;
            }

            TimeSpan timeDifference = TimeSpan.Zero;
            int minuteDifference = 0;
            int elementLength = 0;

            if (null != start)
            {
                timeDifference = startTime.Subtract(s0);
                minuteDifference = (int)timeDifference.TotalMinutes;
                elementLength = (int)(pixelsPerMinute * minuteDifference);

                int left = start.Rect.Left + elementLength;
                r.X = left;
            }

            if (null != end)
            {
                timeDifference = e0.Subtract(endTime);
                minuteDifference = (int)timeDifference.TotalMinutes;
                elementLength = (int)(pixelsPerMinute * minuteDifference);

                int right = end.Rect.Right - elementLength;
                // Width runs from the already adjusted left edge to the computed right edge.
                r.Width = right - r.Left;
            }

            // make sure the adjustments are still within the range
            r.X = Math.Max(r.X, containerBounds.Left);
            // If the left edge is past the container's right edge, the width becomes negative,
            // which tells CalculateColumnPositions to stop.
            r.Width = Math.Min(r.Width, containerBounds.Right - r.X);

            return r;
        }
        #endregion // ColumnPositions : Cache

        #region IsLastHeader

        /// <summary>
        /// True when the header's VisibleIndex is the last helper index for its interval; this may
        /// build the position cache using the header area's inner bounds.
        /// </summary>
        internal bool IsLastHeader(ColumnHeaderAreaUIElement headerAreaElement, ColumnHeaderUIElement headerElement)
        {
            if (null == headerElement)
                return false;

            DateTimeInterval interval = headerElement.DateTimeInterval;
            Dictionary<DateTimeInterval, List<TimelineViewScrollManager.ColumnPositioningHelper>> dictionary = this.GetColumnPositioningHelpers(headerAreaElement.RectInsideBorders);

            List<TimelineViewScrollManager.ColumnPositioningHelper> helpers = null;

            dictionary.TryGetValue(interval, out helpers);

            return null != helpers
                && headerElement.VisibleIndex == helpers.Count - 1;
        }

        /// <summary>
        /// A non-null isFirst asks for the first-header result and a null isLast skips the
        /// last-header check; a null result maps to false.
        /// </summary>
        internal bool IsFirstButtonHeader(ColumnHeaderAreaUIElement headerAreaElement, ColumnHeaderUIElement headerElement)
        {
            bool? isFirst = false;
            bool? ignoreIsLast = null;

            this.IsFirstOrLastButtonHeader(headerAreaElement, headerElement, ref isFirst, ref ignoreIsLast);

            if (!isFirst.HasValue)
                return false;

            return isFirst.Value;
        }

        internal bool IsLastButtonHeader(ColumnHeaderAreaUIElement headerAreaElement, ColumnHeaderUIElement headerElement)
        {
            bool? ignoreIsFirst = null;
            bool? isLast = false;

            this.IsFirstOrLastButtonHeader(headerAreaElement, headerElement, ref ignoreIsFirst, ref isLast);

            if (!isLast.HasValue)
                return false;

            return isLast.Value;
        }

        /// <summary>
        /// HasValue on first or last marks which results to compute. The answer is whether
        /// headerElement is the first or last helper wide enough to hold a navigation button plus
        /// padding on both sides. An early return leaves the caller's initial values unchanged.
        /// </summary>
        internal void IsFirstOrLastButtonHeader(ColumnHeaderAreaUIElement headerAreaElement, ColumnHeaderUIElement headerElement, ref bool? first, ref bool? last)
        {
            // return just the values that it wants us to calculate
            if (null == headerElement)
                return;

            DateTimeInterval interval = headerElement.DateTimeInterval;
            Dictionary<DateTimeInterval, List<TimelineViewScrollManager.ColumnPositioningHelper>> dictionary = GetColumnPositioningHelpers(headerAreaElement.RectInsideBorders);

            List<TimelineViewScrollManager.ColumnPositioningHelper> helpers = null;
            dictionary.TryGetValue(interval, out helpers);

            if (null == helpers)
                return;

            // For example, a 16-pixel button with 2 pixels of padding needs a column at least 20
            // pixels wide.
            int minButtonWidth = DateNavigationButtonUIElement.ElementSize.Width + DateNavigationButtonUIElement.ElementPadding.Width * 2;

            if (first.HasValue)
            {
                first = false;

                for (int i = 0, count = helpers.Count; i < count; i++)
                {
                    TimelineViewScrollManager.ColumnPositioningHelper helper = helpers[i];

                    if (helper.Rect.Width >= minButtonWidth)
                    {
                        first = headerElement == helper.Element;
                        break; // we are only checking the first helper wide enough for the buttons
                    }
                }
            }

            if (last.HasValue)
            {
                last = false;

                for (int i = helpers.Count - 1; i >= 0; i--)
                {
                    TimelineViewScrollManager.ColumnPositioningHelper helper = helpers[i];

                    if (helper.Rect.Width >= minButtonWidth)
                    {
                        last = headerElement == helper.Element;
                        break; // we are only checking the last helper wide enough for the buttons
                    }
                }
            }
        }

        /// <summary>
        /// Returns the dictionary without recomputing it; it is null until the first calculation.
        /// </summary>
        internal Dictionary<DateTimeInterval, List<TimelineViewScrollManager.ColumnPositioningHelper>> ColumnPositioningHelpers
        {
            get
            {
                return this.columnPositioningHelpers;
            }
        }

        #endregion // IsLastHeader

        /// <summary>
        /// Marks the control's element children dirty, so they are rebuilt with the new scroll
        /// state.
        /// </summary>
        public void DirtyView()
        {
            this.control.UIElement.DirtyChildElements(true);
        }
        #endregion // Private/Internal Methods

        #region GetOwnerActivityScrollPosition

        /// <summary>
        /// Returns 0 when activity scroll buttons are hidden. A null owner gets the control-level
        /// offset unless owners are grouped separately, and a real owner gets its own offset only
        /// when they are. Reading an unknown owner registers it with 0.
        /// </summary>
        public int GetOwnerActivityScrollPosition(Owner owner)
        {
            bool separateOwners = this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;
            bool showScrollButtons = this.control.ActivityScrollButtonVisibility == TimelineViewActivityScrollButtonVisibility.Show;

            // if the scrolllbar isn't even visible, everything should be 0
            if (!showScrollButtons)
                return 0;


            // if no owner regardless, return the position of the control level position
            if (null == owner)
            {
                if (separateOwners)
                    return 0;

                return this.controlActivityScrollPosition;
            }

            // if we haven't separated owners yet, we're only working with control level postion
            if (!separateOwners)
                return 0;


            // dictionary is lazy
            if (null == this.ownerActivityScrollPositions)
            {
                VisibleOwnersCollection owners = this.control.VisibleOwners;
                this.ownerActivityScrollPositions = new Dictionary<Owner, int>(owners.Count);
            }

            // make sure we are using a valid dictionary key
            if (!this.ownerActivityScrollPositions.ContainsKey(owner))
            {
                this.ownerActivityScrollPositions.Add(owner, 0);
                return 0;
            }

            return this.ownerActivityScrollPositions[owner];
        }
        #endregion // GetOwnerActivityScrollPosition

        #region SetOwnerActivityScrollPosition
        /// <summary>
        /// Mirrors GetOwnerActivityScrollPosition: writes that don't match the grouping mode are
        /// ignored. Passing false for verifyButtonVisibility stores the value even while the
        /// buttons are hidden.
        /// </summary>
        public void SetOwnerActivityScrollPosition(Owner owner, int value, bool verifyButtonVisibility)
        {
            bool separateOwners = this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;

            if (verifyButtonVisibility)
            {
                bool showScrollButtons = this.control.ActivityScrollButtonVisibility == TimelineViewActivityScrollButtonVisibility.Show;

                // if the scrollbar isn't even visible, everything should be 0
                if (!showScrollButtons)
                    return;
            }

            // if no owner regardless, set the position of the control level position
            if (null == owner)
            {
                if (separateOwners)
                    return;

                this.controlActivityScrollPosition = value;
                return;
            }

            // if we haven't separated owners yet, we're only working with control level postion
            if (!separateOwners)
                return;

            // dictionary is lazy
            if (null == this.ownerActivityScrollPositions)
            {
                VisibleOwnersCollection owners = this.control.VisibleOwners;
                this.ownerActivityScrollPositions = new Dictionary<Owner, int>(owners.Count);
            }

            // make sure we are using a valid dictionary key
            if (!this.ownerActivityScrollPositions.ContainsKey(owner))
            {
                this.ownerActivityScrollPositions.Add(owner, value);
                return;
            }

            this.ownerActivityScrollPositions[owner] = value;
        }
        #endregion // SetOwnerActivityScrollPosition

        #region ClearAllActivityScrollPositions
        /// <summary>
        /// Only per-owner offsets are cleared; the control-level offset is kept, and owners read
        /// afterwards start at 0.
        /// </summary>
        internal void ClearAllActivityScrollPositions()
        {
            this.ownerActivityScrollPositions = null;
        }
        #endregion // ClearAllActivityScrollPositions

        #region SetValueInMinutes

        /// <summary>
        /// Returns whether the value differed, which callers use to decide whether to raise
        /// VisibleDateTimeRangeChanged.
        /// </summary>
        private bool SetValueInMinutes(ulong value)
        {
            bool dirty = value != this.valueInMinutes;
            this.valueInMinutes = value;
            return dirty;
        }
        #endregion // SetValueInMinutes
    }
}
