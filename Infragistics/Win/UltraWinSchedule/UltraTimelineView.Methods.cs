using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using Infragistics.Win.Design;
using Infragistics.Shared;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinSchedule.TimelineView.Design;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.DisplayLayout;

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class UltraTimelineView : ControlWithActivityBase, IUltraLicensedComponent, ISelectionManager, ISupportInitialize, IUIActionNotifier, IEmbeddableEditorOwner
	{
		#region Helper Methods

		#region GetAppointmentElementHelper
		/// <summary>
		/// Finds the element showing the appointment in this control's element tree, and within it
		/// the editor's embeddable element. Both outs are null when the appointment has no element,
		/// and the embeddable one is also null when the appointment element has no child of the
		/// editor's type.
		/// </summary>
		private void GetAppointmentElementHelper( Appointment appointment, out AppointmentUIElement appointmentElement, out EmbeddableUIElementBase embeddableElement )
		{
			appointmentElement = null;
			embeddableElement = null;
			UIElement mainElement = this.UIElement;

			appointmentElement = mainElement.GetDescendant( typeof( AppointmentUIElement ), appointment ) as AppointmentUIElement;
			if ( appointmentElement != null )
			{
				EmbeddableEditorBase editor = this.AppointmentEditorResolved;
				// The type to look for comes from the resolved appointment editor, so it follows
				// whichever editor is currently in effect.
				embeddableElement = appointmentElement.GetDescendant( editor.GetEmbeddableElementType() ) as EmbeddableUIElementBase;
			}
		}
		#endregion //GetAppointmentElementHelper

		/// <summary>
		/// Created on first access. Dispose releases it and nulls the field, so a later access
		/// builds a new manager.
		/// </summary>
		internal AppointmentResizingManager AppointmentResizingManager
		{
			get
			{
				if ( this.appointmentResizingManager == null )
				{
					this.appointmentResizingManager = new AppointmentResizingManager( this );
				}

				return this.appointmentResizingManager;
			}
		}

		/// <summary>
		/// Lazily created like AppointmentResizingManager; Dispose only disposes it if it was ever
		/// accessed.
		/// </summary>
		internal AppointmentDragManager AppointmentDragManager
		{
			get
			{
				if ( this.appointmentDragManager == null )
				{
					this.appointmentDragManager = new AppointmentDragManager( this );
				}

				return this.appointmentDragManager;
			}
		}

		#region SelectNextPreviousTimeSlot

		/// <summary>
		/// Moves the selection one time slot before the first selected activity or after the last
		/// one. Returns false for a null or empty selection without touching the selection manager.
		/// </summary>
		private bool SelectNextPreviousTimeSlot( SelectedActivitiesCollectionBase selectedActivities, bool previous, Infragistics.Win.UIActionNotification.UIAction action )
		{
			if ( selectedActivities == null || selectedActivities.Count == 0 )
				return false;

			bool mergedMode = this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Merged;

			// Only merged grouping carries the active owner into the time slot; otherwise the slot
			// is built with a null owner.
			Owner owner = mergedMode ? this.ActiveOwner : null;

			ActivityBase activity = previous ? selectedActivities.GetItem(0) as ActivityBase : selectedActivities.GetItem(selectedActivities.Count - 1) as ActivityBase;

			DateTime dateTime = previous ? activity.Start : activity.End;

			if (previous)
			{
				
				// if this is the start, just get the previous date. if it is the end, 
				// the earlier code has already adjusted the time to the next time slot
				//
				DateTimeInterval primaryInterval = this.PrimaryInterval;
				TimeSpan foo, fi;
				// Floor snaps the start down to the start of its primary interval. When fi comes
				// back zero, the date is stepped one more interval back with GetNextDate(dateTime,
				// false).
				dateTime = primaryInterval.Floor(dateTime, out foo, out fi);

				if ( fi == TimeSpan.Zero )
				{
					dateTime = primaryInterval.GetNextDate( dateTime, false );
				}
			}
			else
			{
				dateTime = ActivityBase.Ceiling(dateTime);
			}

			// get the time slot that occurs just prior

			TimeSlotDescriptor pivotTimeSlot = new TimeSlotDescriptor( this, owner, dateTime, dateTime );
			
			return this.SelectionManager.Select( pivotTimeSlot, action );
		}
		#endregion //SelectNextPreviousTimeSlot

		#region TabNavigationCache

		internal _TabNavigationCache TabNavigationCache
		{
			get
			{
				if ( this.tabNavigationCache == null )
					this.tabNavigationCache = new _TabNavigationCache( this );

				return this.tabNavigationCache;
			}
		}
		#endregion //TabNavigationCache

		#region Dispose

		/// <summary>
		/// Disposes this instance of the <see cref="UltraTimelineView"/>.
		/// </summary>
		/// <param name="disposing">Indicates if the the method is being called from the Dispose method.</param>
		protected override void Dispose( bool disposing )
		{
			// Only managed members are released here; the base class is disposed in both cases.
			if ( disposing )
			{
				if ( this.metrics != null )
				{
					this.metrics.Dispose( );
					this.metrics = null;
				}

				if ( this.appearanceManager != null )
				{
					this.appearanceManager.Dispose( );
					this.appearanceManager = null;
				}

				if ( this.embeddableEditorManager != null )
				{
					this.embeddableEditorManager.Dispose( );
					this.embeddableEditorManager = null;
				}

				if ( this.appointmentResizingManager != null )
				{
					this.appointmentResizingManager.Dispose();
					this.appointmentResizingManager = null;
				}

				if ( this.appointmentDragManager != null )
				{
					this.appointmentDragManager.Dispose();
					this.appointmentDragManager = null;
				}

				this.DisposeAppearances();

				if ( this.additionalIntervals != null )
				{
					// Unhooked before disposal so notifications raised while disposing do not come
					// back into this control.
					this.additionalIntervals.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.additionalIntervals.Dispose();
					this.additionalIntervals = null;
				}

				if ( this.license != null )
				{
					this.license.Dispose();
					this.license = null;
				}
			}

			// Always call the base's dispose method
			base.Dispose( disposing );
		}
		#endregion //Dispose

		#region OnMouseWheel

		/// <summary>
		/// Invoked when the mouse wheel is rotated; scrolls the control.
		/// </summary>
		/// <param name="e">Mouse event information</param>
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			// Base runs first, so MouseWheel event handlers run before the control scrolls.
			base.OnMouseWheel (e);

			this.ScrollManager.ProcessOnMouseWheel(e);
		}
		#endregion //OnMouseWheel

		#region EnsureDateTimeVisible

		/// <summary>
		/// Scrolls the specified date time into view.
		/// </summary>
		/// <param name="dateTime">The date time to ensure visible</param>
		/// <returns>true if the date time was made visible; otherwise if it was already visible or the method failed, false is returned</returns>
		public bool EnsureDateTimeVisible( DateTime dateTime )
		{
			// Defaults to placing the date in the first column.
			return this.EnsureDateTimeVisible( dateTime, true );
		}

		/// <summary>
		/// Scrolls the specified date time into view.
		/// </summary>
		/// <param name="dateTime">The date time to ensure visible</param>
		/// <param name="firstColumn">Indicates whether date will appeared in the first column</param>
		/// <returns>true if the date time was made visible; otherwise if it was already visible or the method failed, false is returned</returns>
		/// <remarks>If the specified date time is already visible the ultratimelineview will make <b>no</b> change</remarks>
		public bool EnsureDateTimeVisible(DateTime dateTime, bool firstColumn)
		{
			return this.ScrollManager.EnsureDateTimeVisible(dateTime, firstColumn);
		}
		#endregion //EnsureDateTimeVisible
		
		#region EnsureOwnerVisible

		/// <summary>
		/// Scrolls the specified owner to be in view and makes the owner active.
		/// </summary>
		/// <param name="owner">The owner to bring into view</param>
		/// <returns>true if the owner is ensured visible</returns>
		/// <seealso cref="EnsureOwnerVisible(Owner, bool, bool)"/>
		public bool EnsureOwnerVisible(Owner owner)
		{
			// Defaults to placing the owner in the first row and activating it.
			return this.EnsureOwnerVisible(owner, true, true);
		}

		/// <summary>
		/// Scrolls the specified owner to be in view.
		/// </summary>
		/// <param name="owner">The owner to bring into view</param>
		/// <param name="firstRow">Indicates whether this owner will be the first owner in the display.</param>
		/// <param name="activate">Indicates whether to make the owner active after making it visible.</param>
		/// <returns>true if the owner is ensured visible; otherwise it returns false</returns>
		/// <remarks>Specifying false for <paramref name="activate"/> is used to assist in coordinating the scrolling activity behavior between two UltraTimelineViews so that on scroll, the controls can both be modified without setting the active owner in turn causing the SelectedDateTimeRange to be cleared in one control leading to the scrolling of the 'synchronized' controls to cease.</remarks>
		public bool EnsureOwnerVisible(Owner owner, bool firstRow, bool activate)
		{
			return this.EnsureOwnerVisibleHelper( owner, firstRow, activate, UIAction.Programmatic );
		}

		/// <summary>
		/// Throws rather than returning false when the owner is not among the visible owners.
		/// </summary>
		internal bool EnsureOwnerVisibleHelper(Owner owner, bool firstRow, bool activate, Infragistics.Win.UIActionNotification.UIAction action)
		{
			VisibleOwnersCollection owners = this.CalendarInfo.VisibleOwners;

			int index = owners.IndexOf(owner);

			if (index < 0)
				throw new Exception(Shared.SR.GetString("UltraTimelineView_E_EnsureOwnerVisible", owner.ToString()));

			// This path always preserves the date/time selection, so activation never asks
			// SetActiveOwnerHelper to clear it.
			return this.EnsureOwnerVisibleHelper( index, firstRow, activate, true, action );
		}

		// We don't want to clear the selection when handling synchronization
		// because this doesn't support support multiple selection so we don't
		// want to clear the selection of every control.
		//
		internal bool EnsureOwnerVisibleHelper(int index, bool firstRow, bool activate, bool preserveDateTimeSelection, Infragistics.Win.UIActionNotification.UIAction action)
		{
			VisibleOwnersCollection owners = this.CalendarInfo.VisibleOwners;
			// Rejects indices outside the visible owners before any scrolling.
			if (index < 0 || index >= owners.Count)
				throw new IndexOutOfRangeException("index");

			Owner owner = owners[index];
		
			TimelineViewScrollManager scrollManager = this.ScrollManager;

			// When the scroll manager reports false, the owner is not activated even if activate
			// is true.
			bool retValue = scrollManager.EnsureOwnerVisible(index, firstRow);

			if (!retValue)
				return false;

			if (activate)
				retValue = this.SetActiveOwnerHelper( owner, action, DefaultableBoolean.Default, !preserveDateTimeSelection, true );

			return retValue;
		}
		#endregion //EnsureOwnerVisible
		
		#region SelectDateTimeRange

		// this version will fire the various events as appropriate
		/// <summary>
		/// Selects the specified range of dates and sets <see cref="ActiveOwner"/> to a valid owner value resolved from <see cref="OwnerGroupingStyleResolved"/>.
		/// </summary>
		/// <param name="startDateTime">The start <see cref="DateTime"/> of the selection.</param>
		/// <param name="endDateTime">The last <see cref="DateTime"/> of the selection.</param>
		public bool SelectDateTimeRange( DateTime startDateTime, DateTime endDateTime )
		{
			// In separate grouping an owner is required: the active owner, or else the first
			// visible owner. In merged grouping null is passed on.
			bool separateMode = this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;

			Owner owner = this.ActiveOwner;

			// if we're in separate mode then we either use the active owner or 
			// the first visible owner.
			Owner tempOwner = separateMode ? owner : null;

			if ( separateMode && tempOwner == null )
			{
				// if there is no active owner
				// then just use the first visible owner
				VisibleOwnersCollection visibleOwners = this.VisibleOwners;

				tempOwner = visibleOwners.Count > 0 ? visibleOwners[0] : null;
			}

			// fail if we're in separate mode but there are no visible owners
			if ( separateMode && tempOwner == null )
			{
				// Separate grouping with no visible owners cannot select anything.
				return false;
			}
			
			return this.SelectDateTimeRange( tempOwner, startDateTime, endDateTime );
		}
		
		/// <summary>
		/// Selects the specified range of dates for the specified <see cref="Owner"/>.
		/// </summary>
		/// <param name="owner">Owner to make selection range on.</param>
		/// <param name="startDateTime">The start <see cref="DateTime"/> of the selection.</param>
		/// <param name="endDateTime">The last <see cref="DateTime"/> of the selection.</param>
		/// <remarks>
		/// <para class="body">The <b>SelectDateTimeRange</b> method allows a user to pass the coordinates of a given <see cref="DateTimeRange"/>. If upon invoking this method within a <see cref="UltraTimelineView"/> you should specify a null reference for the <paramref name="owner"/> parameter if the the <see cref="OwnerGroupingStyleResolved"/> is <see cref="TimelineViewOwnerGroupingStyle"/>.<b>Merged</b>.</para>
		/// </remarks>
		/// <seealso cref="UltraTimelineView.SelectedDateTimeRange"/>
		/// <seealso cref="UltraTimelineView.ClearSelectedDateTimeRange()"/>
		/// <seealso cref="DateTimeRange"/>
		public bool SelectDateTimeRange( Owner owner, DateTime startDateTime, DateTime endDateTime )
		{
			return this.SelectDateTimeRangeHelper( owner, startDateTime, endDateTime, UIAction.Programmatic, false );
		}
		#endregion //SelectDateTimeRange

		#region ClearSelectedDateTimeRange

		// this version fires the same events as appropriate
		/// <summary>
		/// Clears the <see cref="SelectedDateTimeRange"/> such that no dates are selected.
		/// </summary>
		/// <returns>A <b>bool</b> value indicating if the clear was successful.</returns>
		public bool ClearSelectedDateTimeRange()
		{
			return this.ClearSelectedDateTimeRange( false, UIAction.Programmatic );
		}

		internal bool ClearSelectedDateTimeRange( bool isChangingActiveOwner, UIAction action )
		{
			// The MinValue dates are placeholders; with clear set, the dates are not checked, and
			// a null range is reported in the events.
			return this.SelectDateTimeRangeHelper( null, DateTime.MinValue, DateTime.MinValue, action, true, isChangingActiveOwner );
		}
		#endregion //ClearSelectedDateTimeRange


		#region SelectDateTimeRangeHelper
		internal bool SelectDateTimeRangeHelper( Owner owner, DateTime startDateTime, DateTime endDateTime, UIAction uiAction, bool clear )
		{
			return this.SelectDateTimeRangeHelper( owner, startDateTime, endDateTime, uiAction, clear, false );
		}

		/// <summary>
		/// Order matters. The range is validated first, then the owner is activated, then the
		/// Changing event may cancel, and only after that is the stored range changed and Changed
		/// raised. The active owner is set before Changing fires, so a cancel leaves that owner
		/// change in place.
		/// </summary>
		internal bool SelectDateTimeRangeHelper( Owner owner, DateTime startDateTime, DateTime endDateTime, UIAction uiAction, bool clear, bool isChangingActiveOwner )
		{
			if ( !clear )
			{
				// A range rejected by EnabledStateFromDateRange fails before any owner change or
				// event.
				bool success = ElementUtilities.EnabledStateFromDateRange( this, startDateTime, endDateTime, true );
				if ( !success )
				{
					return false;
				}
			}

			// clear means no owner
			if ( clear )
				owner = null;

			if (owner != null)
			{
				// A failed activation aborts the selection before any event is raised.
				bool success = this.SetActiveOwnerHelper( owner, uiAction, DefaultableBoolean.True, false, true );
				if ( !success )
				{
					return false;
				}
			}

			bool alreadyHasSelection = this.selectedDateTimeRange != null;

			// nothing to clear if there is no selection.
			// note: it could be possible for the active owner to change but be valid
			// in which case we still need to cause invalidation
			if ( clear && !alreadyHasSelection )
			{
				// Clearing with no selection returns true without raising events or clearing the
				// pivot time slot.
				return true;
			}

			if ( !clear )
			{
				if (isChangingActiveOwner)
				{
					// On an active-owner change the caller's dates are replaced by the active time
					// slot, or else the pivot slot. The same-range shortcut and reordering below
					// are skipped for this path.
					TimeSlotDescriptor pivotTimeSlot = this.SelectionManager.ActiveTimeSlot != null ? this.SelectionManager.ActiveTimeSlot : this.SelectionManager.PivotTimeSlot;
					if ( null != pivotTimeSlot )
					{
						startDateTime = pivotTimeSlot.StartTime;
						endDateTime = pivotTimeSlot.EndTime;
					}
				}
				else
				{
					// stupid to process it if it's the same
					if ( this.selectedDateTimeRange != null )
					{
						DateTimeRange range = this.selectedDateTimeRange;
						DateTime currentStart = range.StartDateTime;
						DateTime currentEnd = range.EndDateTime;

						// Same range as now: reports success without raising events.
						if ( startDateTime == currentStart && endDateTime == currentEnd )
							return true;
					}

					// Normalize the order of the dates.
					//
					if ( startDateTime > endDateTime )
					{
						DateTime date = startDateTime;
						startDateTime = endDateTime;
						endDateTime = date;
					}
				}
			}
			else
			{
				// Also clear the pivot time slot ( field - selectionManager, property - SelectionManager.PivotTimeSlot ) when clear is true.
				// 
				if ( null != this.selectionManager )
					this.selectionManager.PivotTimeSlot = null;
			}

			TimelineViewEventManager events = this.EventManager;

			// Null when clearing, so both event args carry a null range.
			DateTimeRange range2 = clear ? null : new DateTimeRange(startDateTime, endDateTime);

			SelectedDateTimeRangeChangingEventArgs changingArgs = new SelectedDateTimeRangeChangingEventArgs( range2, isChangingActiveOwner, uiAction );

			events.FireEvent( TimelineViewEventIds.SelectedDateTimeRangeChanging, changingArgs );

			if ( changingArgs.Cancel )
				return false;


			// modify our date range
			if ( clear )
				this.selectedDateTimeRange = null;
			else if ( this.selectedDateTimeRange != null )
			{
				// The existing DateTimeRange instance is updated in place, so anything holding the
				// SelectedDateTimeRange object sees the new dates.
				this.selectedDateTimeRange.Modify( startDateTime, endDateTime, false );
			}
			else
				this.selectedDateTimeRange = new DateTimeRange( startDateTime, endDateTime );

			// make the selection range the pivot time slot
			if ( isChangingActiveOwner )
			{
				// Since we are reseting the date range due to active owner change, we should reset the 
				// pivot time to the new date range that was selected.
				// 
				this.SelectionManager.PivotTimeSlot = new TimeSlotDescriptor( this, owner, startDateTime, endDateTime );
			}

			// Child elements are dirtied before Changed fires, so handlers see the new selection
			// reflected in the elements.
			this.UIElement.DirtyChildElements(); 
			
			SelectedDateTimeRangeChangedEventArgs args = new SelectedDateTimeRangeChangedEventArgs( range2, isChangingActiveOwner, uiAction );
			events.FireEvent( TimelineViewEventIds.SelectedDateTimeRangeChanged, args );
			
			// Raised after the Changed event, once the stored range is final.
			this.NotifyPropChange( TimelineViewPropertyIds.SelectedDateTimeRange);

			return true;
		}
		#endregion//SelectDateTimeRangeHelper
		
		#region MeasureString

		internal Size MeasureString( string text, AppearanceData appData, bool adjustFontData )
		{
			return this.MeasureString( text, appData, adjustFontData, null );
		}

		/// <summary>
		/// Passes this control to ControlMetrics; the three-argument overload passes a null
		/// orientation.
		/// </summary>
		internal Size MeasureString(string text, AppearanceData appData, bool adjustFontData, TextOrientationInfo textOrientation)
		{
			return ControlMetrics.MeasureString(this, text, appData, adjustFontData, textOrientation);
		}
		#endregion //MeasureString
		#endregion //Helper Methods

		#region CalendarInfoAttached

		/// <summary>
		/// Synchronized on an instance member locks on this control, so add and remove are
		/// serialized with each other.
		/// </summary>
		internal event EventHandler<CalendarInfoAttachedEventArgs> CalendarInfoAttached
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { this.calendarInfoAttachedHandler += value; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { this.calendarInfoAttachedHandler -= value; }
		}
		#endregion //CalendarInfoAttached

		#region CalendarLookAttached

		internal event EventHandler<CalendarLookAttachedEventArgs> CalendarLookAttached
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { this.calendarLookAttachedHandler += value; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { this.calendarLookAttachedHandler -= value; }
		}
		#endregion //CalendarLookAttached

		#region OnCalendarInfoAttach
		/// <summary>
		/// Invoked when the calendar info has been changed.
		/// </summary>
		protected override void OnCalendarInfoAttach(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
		{
			base.OnCalendarInfoAttach(newInfo, oldInfo);

			// Raised only after the base class has processed the attach.
			if (this.calendarInfoAttachedHandler != null)
				this.calendarInfoAttachedHandler(this, new CalendarInfoAttachedEventArgs(newInfo, oldInfo));
		}
		#endregion //OnCalendarInfoAttach

		#region OnCalendarLookAttach
		/// <summary>
		/// Invoked when a new look has been attached or the previously attached look has changed.
		/// </summary>
		protected override void OnCalendarLookAttach(UltraCalendarLook newLook, UltraCalendarLook oldLook)
		{
			base.OnCalendarLookAttach(newLook, oldLook);

			if (this.calendarLookAttachedHandler != null)
				this.calendarLookAttachedHandler(this, new CalendarLookAttachedEventArgs(newLook, oldLook));
		}
		#endregion //OnCalendarLookAttach

		#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a SubObject provider notifies its control of a change to one of its properties.
		/// </summary>
		/// <param name="propChangeInfo">Structure identifying the property in the SubObject.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			TimelineViewPropertyIds id = TimelineViewPropertyIds.None;

			object source = propChangeInfo.Source;

			if ( source is DateTimeInterval )
			{
				// && binds tighter than ||, so the default interval counts only while no explicit
				// primary interval is set; an explicit primaryInterval always matches.
				if ( source == this.defaultPrimaryInterval && this.primaryInterval == null ||
					source == this.primaryInterval )
				{
					id = TimelineViewPropertyIds.PrimaryInterval;

					// The event is keyed to the change that started the notification chain. Only
					// Interval, IntervalUnits or InitializeFrom changes raise
					// PrimaryIntervalChanged; other changes to the interval are only forwarded
					// through NotifyPropChange.
					PropChangeInfo trigger = propChangeInfo.FindTrigger( null );

					if ( trigger.PropId is TimelineViewPropertyIds )
					{
						TimelineViewPropertyIds id2 = (TimelineViewPropertyIds)trigger.PropId;

						if ( id2 == TimelineViewPropertyIds.Interval ||
							 id2 == TimelineViewPropertyIds.IntervalUnits ||
							 id2 == TimelineViewPropertyIds.DateTimeInterval_InitializeFrom ) 
						{
							PrimaryIntervalChangedEventArgs args = new PrimaryIntervalChangedEventArgs( source as DateTimeInterval );
							this.EventManager.FireEvent( TimelineViewEventIds.PrimaryIntervalChanged, args );
						}
					}
				}
			}
			else if ( source == this.additionalIntervals )
			{
				id = TimelineViewPropertyIds.AdditionalIntervals;
			}
			else if ( source is AppearanceBase )
			{
				// Slots 0 to 6 map in order to the appearance properties below. GetHasAppearance
				// is checked first, so only appearances that already exist are compared.
				if ( this.GetHasAppearance( 0 ) && source == this.appearanceHolders[0].RootAppearance )
				{
					id = TimelineViewPropertyIds.Appearance;
				}
				else if ( this.GetHasAppearance( 1 ) && source == this.appearanceHolders[1].RootAppearance )
				{
					id = TimelineViewPropertyIds.ColumnHeaderAppearance;
				}
				else if ( this.GetHasAppearance( 2 ) && source == this.appearanceHolders[2].RootAppearance )
				{
					id = TimelineViewPropertyIds.OwnerHeaderAppearance;
				}
				else if ( this.GetHasAppearance( 3 ) && source == this.appearanceHolders[3].RootAppearance )
				{
					id = TimelineViewPropertyIds.NonWorkingHourAppearance;
				}
				else if ( this.GetHasAppearance( 4 ) && source == this.appearanceHolders[4].RootAppearance )
				{
					id = TimelineViewPropertyIds.SelectedDateTimeRangeAppearance;
				}
				else if ( this.GetHasAppearance( 5 ) && source == this.appearanceHolders[5].RootAppearance )
				{
					id = TimelineViewPropertyIds.WorkingHourAppearance;
				}
				else if ( this.GetHasAppearance( 6 ) && source == this.appearanceHolders[6].RootAppearance )
				{
					id = TimelineViewPropertyIds.ActiveOwnerHeaderAppearance;
				}
			}
			else if ( source == this.appointmentDisplaySettings )
			{
				id = TimelineViewPropertyIds.AppointmentDisplaySettings;
			}

			// Changes from sources not recognized above are not forwarded.
			if ( id != TimelineViewPropertyIds.None )
				this.NotifyPropChange( id, propChangeInfo );
		}
		#endregion //OnSubObjectPropChanged

		#region PerformAction

		/// <summary>
		/// Executes the action specified by actionCode parameter
		/// </summary>
		/// <param name="actionCode">Specifies code of action to execute</param>
		/// <returns>If true the action was executed. If false the action was unable to execute.</returns>
		public bool PerformAction(UltraTimelineViewAction actionCode)
		{
			return this.PerformActionHelper( actionCode, false, false, UIAction.Programmatic );
		}

		/// <summary>
		/// Executes a PerformAction based on a keystroke.
		/// </summary>
		/// <param name="actionCode">Specifies action code</param>
		/// <param name="shift">Specifies shift key</param>
		/// <param name="control">Specifies control key</param>
		/// <returns>If true the action was executed. If false the action was unable to execute.</returns>
		public bool PerformKeyAction(UltraTimelineViewAction actionCode, bool shift, bool control)
		{
			// Also reported as programmatic; only the shift and control flags differ from
			// PerformAction.
			return this.PerformActionHelper( actionCode, shift, control, UIAction.Programmatic );
		}
		#endregion //PerformAction

		
		#region CalendarInfoAttachedEventArgs

		/// <summary>
		/// Carries the newly attached and previously attached calendar info to CalendarInfoAttached
		/// handlers.
		/// </summary>
		internal class CalendarInfoAttachedEventArgs : EventArgs
		{
			private UltraCalendarInfo _newInfo;
			private UltraCalendarInfo _oldInfo;

			internal CalendarInfoAttachedEventArgs(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
			{
				_newInfo = newInfo;
				_oldInfo = oldInfo;
			}

			internal UltraCalendarInfo New
			{
				get { return _newInfo; }
			}

			internal UltraCalendarInfo Old
			{
				get { return _oldInfo; }
			}
		}
		#endregion //CalendarInfoAttachedEventArgs

		#region CalendarLookAttachedEventArgs
		/// <summary>
		/// Carries the newly attached and previously attached look to CalendarLookAttached
		/// handlers.
		/// </summary>
		internal class CalendarLookAttachedEventArgs : EventArgs
		{
			private UltraCalendarLook _newLook;
			private UltraCalendarLook _oldLook;

			internal CalendarLookAttachedEventArgs(UltraCalendarLook newLook, UltraCalendarLook oldLook)
			{
				_newLook = newLook;
				_oldLook = oldLook;
			}

			internal UltraCalendarLook New
			{
				get { return _newLook; }
			}

			internal UltraCalendarLook Old
			{
				get { return _oldLook; }
			}
		}
		#endregion //CalendarLookAttachedEventArgs

	}
}
