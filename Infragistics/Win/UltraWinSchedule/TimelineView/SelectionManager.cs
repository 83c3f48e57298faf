using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Win.UIActionNotification;

using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    internal class SelectionManager
    {
        private const int DRAG_SCROLL_MAX_LINES = 100;
        /// <summary>
        /// The thickness in pixels of each edge zone that triggers drag scrolling.
        /// </summary>
        private const int DRAG_SCROLL_AREA_WIDTH = 16;

        #region Member Data

        UltraTimelineView control;

        private TimeSlotDescriptor pivotTimeSlot;
        private TimeSlotDescriptor activeTimeSlot;
        private ActivityBase pivotActivity;

        SelectionStrategyBase selectionStrategyActivity;
        #endregion //Member Data

        #region Constructor
        internal SelectionManager(UltraTimelineView control)
        {
            this.control = control;
        }
        #endregion //Constructor

        #region Properties
        /// <summary>
        /// Returns the selection strategy for activities based on the calendar info's activity select type.
        /// </summary>
        internal SelectionStrategyBase SelectionStrategyActivity
        {
            // The strategy is recreated only when the select type no longer matches the cached
            // instance. Any other value returns whatever instance is cached, which may be null.
            get
            {
                SelectType selectType = this.control.CalendarInfo.SelectTypeActivity;

                switch (selectType)
                {
                    case SelectType.Extended:
                        if (!(this.selectionStrategyActivity is SelectionStrategyExtended))
                            this.selectionStrategyActivity = new SelectionStrategyExtended(this.control);
                        break;
                    case SelectType.ExtendedAutoDrag:
                        if (!(this.selectionStrategyActivity is SelectionStrategyExtendedAutoDrag))
                            this.selectionStrategyActivity = new SelectionStrategyExtendedAutoDrag(this.control);
                        break;
                    case SelectType.None:
                        if (!(this.selectionStrategyActivity is SelectionStrategyNone))
                            this.selectionStrategyActivity = new SelectionStrategyNone(this.control);
                        break;
                    case SelectType.Single:
                        if (!(this.selectionStrategyActivity is SelectionStrategySingle))
                            this.selectionStrategyActivity = new SelectionStrategySingle(this.control);
                        break;
                    case SelectType.SingleAutoDrag:
                        if (!(this.selectionStrategyActivity is SelectionStrategySingleAutoDrag))
                            this.selectionStrategyActivity = new SelectionStrategySingleAutoDrag(this.control);
                        break;
                }

                return this.selectionStrategyActivity;
            }
        }

        /// <summary>
        /// Gets/sets the first selected timeslot.
        /// </summary>
        internal TimeSlotDescriptor PivotTimeSlot { get { return this.pivotTimeSlot; } set { this.pivotTimeSlot = this.activeTimeSlot = value; if (null != value) this.pivotActivity = null; } }
      
        /// <summary>
        /// Gets/sets the most recently selected timeslot.
        /// </summary>
        internal TimeSlotDescriptor ActiveTimeSlot { get { return this.activeTimeSlot; } set { this.activeTimeSlot = value; } }


        /// <summary>
        /// Gets/sets the pivot activity.
        /// </summary>
        internal ActivityBase PivotActivity { get { return this.pivotActivity; } set { this.PivotTimeSlot = null; this.pivotActivity = value; } }


        /// <summary>
        /// Returns true if the pivot item is a timeslot.
        /// </summary>
        internal bool IsPivotItemTimeSlot { get { return null != this.pivotTimeSlot; } }

        /// <summary>
        /// Returns true if the pivot item is an activity.
        /// </summary>
        internal bool IsPivotItemActivity { get { return null != this.pivotActivity; } }

        /// <summary>
        /// Decides whether an item may join the current selection. Timeslots need the pivot slot's
        /// owner. An activity needs the same kind (appointment or holiday) as the pivot activity. A
        /// timeslot tested against an activity pivot is not compatible.
        /// </summary>
        internal bool IsItemCompatibleWithPivot(ISelectableItem item)
        {
            bool isTimeSlot = item is TimeSlotDescriptor;

            // if nothing is selected then item type is irrelevant
            if (null == this.pivotTimeSlot && null == this.pivotActivity)
                return true;

            // if we're pivoting off a timeslot and the options are the same, it is compatible
            if (isTimeSlot)
            {
                TimeSlotDescriptor slotItem = item as TimeSlotDescriptor;
                TimeSlotDescriptor slot = this.pivotTimeSlot;

                if (null != slotItem && null != slot)
                    return slotItem.Owner == slot.Owner;
            }
            else if (item is ActivityBase)
            {
                bool isPivotAppt = (this.pivotActivity is Appointment);
                bool isPivotHoliday = !isPivotAppt && (this.pivotActivity is Holiday);

                bool isItemAppt = item is Appointment;
                bool isItemHoliday = item is Holiday;

                // If the pivot item and the item under test are different types, return false
                if (isPivotAppt != isItemAppt || isPivotHoliday != isItemHoliday)
                    return false;

                // All holidays are compatible with each other whatever the grouping style or
                // owner.
                if (isPivotHoliday)
                {
                    if (isItemHoliday)
                        return true;
                }

                // When grouping is merged, appointments match regardless of owner. Other activity
                // kinds are refused here.
                if (this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Merged)
                {
                    if (isPivotAppt)
                        return isItemAppt;
                    else
                        return false;
                }
                else
                {
                    ActivityBase item2 = item as ActivityBase;

                    // if the pivot is appt or holiday and the new item is the same type, so is the assumption for ownercollection
                    Owner item2Owner = item2.Owner;
                    Owner pivotOwner = null != this.pivotActivity ? this.pivotActivity.Owner : null;

                    // either they are the same or the activities are on the same column so we can allow the selection
                    return (item2Owner == pivotOwner);
                }
            }

            // any other stuff is not compatible
            return false;
        }

        /// <summary>
        /// Returns the collection of selected appointments.
        /// </summary>
        public SelectedAppointmentsCollection SelectedAppointments { get { return this.control.CalendarInfo.SelectedAppointments; } }

        /// <summary>
        /// Returns true if the current selection can be dragged (appt, holiday or timeslot has been selected)
        /// </summary>
        public bool CanDrag { get { return null != this.pivotActivity || null != this.pivotTimeSlot; } }
        #endregion //Properties

        #region Methods
        /// <summary>
        /// A null element or descriptor is reported as not selected.
        /// </summary>
        internal bool IsTimeSlotSelected(TimeSlotUIElement timeSlotElement)
        {
            return null != timeSlotElement && this.IsTimeSlotSelected(timeSlotElement.Owner, timeSlotElement.StartTime, timeSlotElement.EndTime);
        }

        internal bool IsTimeSlotSelected(TimeSlotDescriptor timeSlotDescriptor)
        {
            return null != timeSlotDescriptor && this.IsTimeSlotSelected(timeSlotDescriptor.Owner, timeSlotDescriptor.StartTime, timeSlotDescriptor.EndTime);
        }

        /// <summary>
        /// In separate grouping, a slot of an owner other than the active owner is never selected.
        /// A null owner skips that check. In merged grouping the owner is ignored.
        /// </summary>
        internal bool IsTimeSlotSelected(Owner owner, DateTime startTime, DateTime endTime)
        {
            DateTimeRange range = this.control.SelectedDateTimeRange;

            if (null == range)
                return false;

            TimelineViewOwnerGroupingStyle style = this.control.OwnerGroupingStyleResolved;

            // if separated columns then owner must match
            if (style == TimelineViewOwnerGroupingStyle.Separate && owner != null && owner != this.control.ActiveOwner)
                return false;

            // rely on range object to determine intersection
            return range.IntersectsWith(startTime, endTime);
        }

        /// <summary>
        /// Returns the areas at the edges of the control in which dragging scrolls, and whether the point is within one of them.
        /// </summary>
        internal bool GetDragScrollBounds(Orientation orientation, Point point, out Rectangle leftOrTop, out Rectangle rightOrBottom)
        {
            int timerInterval = 0;
            return this.GetDragScrollBounds(orientation, point, out leftOrTop, out rightOrBottom, ref timerInterval);
        }

        /// <summary>
        /// Returns the areas at the edges of the control in which dragging scrolls, and whether the point is within one of them.
        /// </summary>
        internal bool GetDragScrollBounds(Orientation orientation, Point point, out Rectangle leftOrTop, out Rectangle rightOrBottom, ref int timerInterval)
        {
            int lines;
            return this.GetDragScrollBounds(orientation, point, out leftOrTop, out rightOrBottom, ref timerInterval, out lines);
        }

        /// <summary>
        /// Returns the areas at the edges of the control in which dragging scrolls, and whether the point is within one of them.
        /// </summary>
        internal bool GetDragScrollBounds(Orientation orientation, Point point, out Rectangle leftOrTop, out Rectangle rightOrBottom, ref int timerInterval, out int delta)
        {
            delta = 0;

            UIElement element = this.control.UIElement;

            leftOrTop = rightOrBottom = Rectangle.Empty;

            if (null == element)
                return false;

            int dragScrollAreaWidth = DRAG_SCROLL_AREA_WIDTH;

            int measure = 0;

            switch (orientation)
            {
                case Orientation.Horizontal:
                {
                    ControlMetrics metrics = this.control.Metrics;
                    Rectangle clientArea = element.Rect;

                    // account for the owner header
                    int owHeaderHeight = metrics.OwnerHeaderHeight;

                    bool hVisible = metrics.HasVerticalScrollBar();

                    // The owner header takes space on the left, so the scroll zones start after
                    // it.
                    clientArea.X += owHeaderHeight;
                    clientArea.Width -= owHeaderHeight;

                    // account for the vertical scrollbar
                    clientArea.Width -= (hVisible ? SystemInformation.VerticalScrollBarWidth : 0);

                    // This is the usable length along the scroll direction. It is passed on so the
                    // timer interval can take the track length into account.
                    measure = clientArea.Width;
                    

                    leftOrTop = clientArea;
                    leftOrTop.Width = dragScrollAreaWidth;

                    rightOrBottom = clientArea;
                    rightOrBottom.X = clientArea.Right - dragScrollAreaWidth;
                    rightOrBottom.Width = dragScrollAreaWidth;					
					break;
                }
                case Orientation.Vertical:
                {
                    ControlMetrics metrics = this.control.Metrics;
                    Rectangle clientArea = metrics.ClientArea;

                    measure = clientArea.Height;

                    int columnHeaderAreaHeight = metrics.ColumnHeaderAreaHeight;

                    leftOrTop = clientArea;
                    // The top zone is the 16 pixels that end at the bottom of the column header
                    // area, so it overlaps the header rather than the rows.
                    leftOrTop.Y += metrics.ColumnHeaderAreaHeight;
                    leftOrTop.Y -= dragScrollAreaWidth;
                    leftOrTop.Height = dragScrollAreaWidth;

                    rightOrBottom = clientArea;
                    // The bottom zone begins at the client area's bottom edge and extends below
                    // it.
                    rightOrBottom.Y = clientArea.Bottom;
                    rightOrBottom.Height = dragScrollAreaWidth;					
					break;
                }
            }

			// A point exactly on the inner edge of a zone counts as outside it, so delta is always
			// at least 1 when the point is inside a zone.
			bool dragOnFirstBoundary = (orientation == Orientation.Horizontal ? point.X : point.Y) < (orientation == Orientation.Horizontal ? leftOrTop.Right : leftOrTop.Bottom);
			bool dragOnOtherBoundary = (orientation == Orientation.Vertical ? point.Y : point.X) > (orientation == Orientation.Vertical ? rightOrBottom.Top : rightOrBottom.Left);

            delta = 0;
            // Delta is how many pixels the point lies inside the zone, measured from the zone's
            // inner edge. For example, with a 16 pixel left zone starting at X=100, a point at
            // X=104 gives 116 - 104 = 12. It stays 0 when the point is outside both zones.
            if (dragOnFirstBoundary)
                delta = (Orientation.Horizontal == orientation) ? leftOrTop.Right - point.X : leftOrTop.Bottom - point.Y;
            else if (dragOnOtherBoundary)
                delta = (Orientation.Horizontal == orientation) ? point.X - rightOrBottom.Left : point.Y - rightOrBottom.Top;

            timerInterval = TimelineViewScrollManager.GetDragScrollTimerInterval(orientation, measure, delta);

            // Callers that only pass the rectangles still get the hit test, because the result
            // depends on delta alone.
            return delta > 0;
		}

        /// <summary>
        /// Returns the activity area ui element for the given Owner.
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        internal ActivityAreaUIElement GetActivityAreaUIElement(Owner owner)
        {
            UIElement element = this.control.UIElement;

            if (null == element)
                return null;

            // The cast yields null if no descendant for this owner is found.
            ActivityAreaUIElement actAreaElement = element.GetDescendant(typeof(ActivityAreaUIElement), owner) as ActivityAreaUIElement;
            return actAreaElement;
        }
        #endregion  // Methods

        #region Selection Methods

        #region Select Methods
        /// <summary>
        /// Selects a time slot timeSlotDescriptor.
        /// </summary>
        /// <param name="timeSlotDescriptor">The time slot timeSlotDescriptor.</param>
        /// <returns>True if the timeSlotDescriptor was successfully selected.</returns>
        internal bool Select(TimeSlotDescriptor timeSlotDescriptor, UIAction uiAction)
        {
            // Existing activity selections are cleared first so a time range and activities are
            // never selected together. A null descriptor changes nothing and still returns true.
            if (null != timeSlotDescriptor)
            {
                this.ClearAllSelectedActivities();
                this.PivotTimeSlot = timeSlotDescriptor;

                return this.control.SelectDateTimeRangeHelper(timeSlotDescriptor.Owner, timeSlotDescriptor.StartTime, timeSlotDescriptor.EndTime, uiAction, false);
            }

            return true;
        }

        /// <summary>
        /// Selects a timeline view activity.
        /// </summary>
        /// <param name="activity">Activity to select.</param>
        /// <returns>True if activity was succesfully selected.</returns>
        /// <param name="clearExisting">Specifies whether the existing items should be removed from the selection list.</param>
        internal bool Select(ActivityBase activity, bool clearExisting, UIAction uiAction)
        {
            // A null activity returns false.
            if (null != activity)
            {
                // if the activity is already selected, just return true
                if (activity.IsSelected)
                    return true;

                // Else clear all selected timeslots so that an activity and timeslot cannot be 
                // selected at the same time.
                this.control.SelectDateTimeRangeHelper(null, DateTime.MinValue, DateTime.MinValue, UIAction.ControllerActivated, true);

                UltraCalendarInfo calInfo = this.control.CalendarInfo;

                SelectedActivitiesCollectionBase selectedActCol = activity.GetSelectionCollection(calInfo);

                // if the items are part of different collections then clear the collection if set
                if (!clearExisting && this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate &&
                    selectedActCol.Count > 0)
                {
                    Appointment newAppt = activity as Appointment;
                    Appointment existingAppt = selectedActCol[0] as Appointment;

                    if (newAppt != null && existingAppt != null && newAppt.Owner != existingAppt.Owner)
                        clearExisting = true;
                }

                // add the activity to internal list
                if (null != selectedActCol)
                {
                    selectedActCol.AddHelper(new SubObjectBase[] { activity }, clearExisting);

                    // verify it was actually selected
                    return selectedActCol.Contains(activity);
                }
            }

            return false;
        }

        /// <summary>
        /// Selects a range of activities.
        /// </summary>
        /// <param name="activity">The activity that ends the range started at the pivot activity.</param>
        /// <param name="uiAction"></param>
        /// <returns></returns>
        internal bool SelectRange(ActivityBase activity, UIAction uiAction)
        {
            if (null != activity && null != this.pivotActivity)
            {
                this.control.SelectDateTimeRangeHelper(null, DateTime.MinValue, DateTime.MinValue, UIAction.ControllerActivated, true);

                UltraCalendarInfo calInfo = this.control.CalendarInfo;

                UltraTimelineView._TabNavigationCache tabNavigationCache = new UltraTimelineView._TabNavigationCache(this.control, false);

                // The navigation cache is tried first. When it yields nothing, the range is
                // rebuilt from times below.
                List<ActivityBase> actsInRange = tabNavigationCache.GetRange(activity, this.pivotActivity);

                // if there is no intersection, we'll look for activities in range
                if (null == actsInRange)
                {
                    if ( null == activity || null == this.pivotActivity )
                        return false;

                    // The span runs from the earlier start to the later end. For example, a pivot
                    // of 9:00 to 10:00 and a target of 8:00 to 8:30 give 8:00 to 10:00.
                    DateTime rangeStart = this.pivotActivity.Start < activity.Start ? this.pivotActivity.Start : activity.Start;
                    DateTime rangeEnd = activity.End > this.pivotActivity.End ? activity.End : this.pivotActivity.End;

                    ActivityTypeEnum type = activity.ActivityType;

                    switch ( type )
                    {
                        case ActivityTypeEnum.Appointment:
                        {
                            // Appointments are limited to the pivot's owner, while holidays below
                            // are not filtered by owner.
                            AppointmentsSubsetCollection applicableAppts = calInfo.GetAppointmentsInRange( rangeStart, rangeEnd, this.pivotActivity.Owner, true );

                            if ( null == applicableAppts || applicableAppts.Count == 0 )
                                return false;

							actsInRange = new List<ActivityBase>( applicableAppts.Count );

                            // note that we return all appointments even those that started earlier, the user can use the
                            // tab key and ctrl-tab key to only navigate the visible ones I guess. it'll too expensive
                            // to exclude the ones off screen at this point
                            foreach ( Appointment appt in applicableAppts )
							{
                                actsInRange.Add( appt );
                            }

                            break;
                        }

                        case ActivityTypeEnum.Holiday:
                        {
                            HolidaysSubsetCollection applicableHols = calInfo.GetHolidaysInRange( rangeStart, rangeEnd );

                            if ( null == applicableHols || applicableHols.Count == 0 )
                                return false;

                            actsInRange = new List<ActivityBase>( applicableHols.Count );

                            foreach ( Holiday hol in applicableHols )
                            {
                                actsInRange.Add( hol );
                            }

                            break;
                        }
					}

                    // Activity types other than appointments and holidays leave the list null and
                    // select nothing.
                    if ( null == actsInRange )
                        return false;
                }

                SelectedActivitiesCollectionBase selectedActCol = activity.GetSelectionCollection(calInfo);

                if (null != selectedActCol)
                {
                    // Passing true replaces the existing selection with the range.
                    selectedActCol.AddHelper(actsInRange.ToArray(), true);

                    // verify it was actually selected
                    return selectedActCol.Contains(activity);
                }
            }

            return false;
        }
        #endregion // Select Methods

        #region Deselect methods
        /// <summary>
        /// Deselects an activity.
        /// </summary>
        /// <param name="activity">Activity to deselect.</param>
        /// <returns>True if activity is deselected.</returns>
        internal bool Deselect(ActivityBase activity, UIAction uiAction)
        {

            // Returns false for a null activity or when it has no selection collection.
            if (null != activity)
            {
                UltraCalendarInfo calInfo = this.control.CalendarInfo;

                SelectedActivitiesCollectionBase selectedActCol = activity.GetSelectionCollection(calInfo);

                if (null != selectedActCol)
                {
                    selectedActCol.RemoveHelper(new SubObjectBase[] { activity });

                    // verify it was deselected
                    return !selectedActCol.Contains(activity);
                }
            }

            return false;
        }
        #endregion // Deselect methods	
    
        #region SelectRange methods
        /// <summary>
        /// Selects a time range.
        /// </summary>
        /// <param name="timeSlotDescriptor">The time slot to select a range for.</param>
        /// <param name="uiAction"></param>
        /// <returns></returns>
        internal bool SelectRange(TimeSlotDescriptor timeSlotDescriptor, UIAction uiAction)
        {
            if (null != timeSlotDescriptor)
            {
                TimeSlotDescriptor pivotTimeSlotDescriptor = this.PivotTimeSlot;

                if ( pivotTimeSlotDescriptor != null )
                {
                    DateTime pivotStartTime = pivotTimeSlotDescriptor.StartTime;
                    DateTime pivotEndTime = pivotTimeSlotDescriptor.EndTime;
                    DateTime newStartTime = timeSlotDescriptor.StartTime;
                    DateTime newEndTime = timeSlotDescriptor.EndTime;

                    DateTime startTime = pivotStartTime < newStartTime ? pivotStartTime : newStartTime;
                    DateTime endTime = pivotEndTime > newEndTime ? pivotEndTime : newEndTime;

                    if ( startTime > endTime )
                    {
                        DateTime temp = startTime;
                        endTime = startTime;
                        startTime = temp;
                    }

                    this.ClearAllSelectedActivities();
                    // Only the active slot moves, so later range selections still extend from the
                    // same pivot.
                    this.ActiveTimeSlot = timeSlotDescriptor;

                    return this.control.SelectDateTimeRangeHelper(timeSlotDescriptor.Owner, startTime, endTime, uiAction, false);
                }
            }

            return true;
        }

        #endregion //SelectRange methods

        #region ClearAll

        /// <summary>
        /// Clears entire selection.
        /// </summary>
        public void ClearAllSelectedActivities()
        {
            // Appointments, holidays and notes are cleared. The time range and the pivots are left
            // as they are.
            UltraCalendarInfo calInfo = this.control.CalendarInfo;

            calInfo.SelectedAppointments.Clear();
            calInfo.SelectedHolidays.Clear();
            calInfo.SelectedNotes.Clear();
        }

        #endregion // ClearAll

        #endregion // Selection Methods
    }
}
