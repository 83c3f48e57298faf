using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	#region TimeSlotUIElement Class

	/// <summary>
	/// Represents a period of time within a column at one end of the UltraTimelineView. Exposes appearances and behaviors.
	/// </summary>
	/// <remarks>
	///	<para class="body">
	///	Contains an instance of <see cref="TimeSlotDescriptor"/> which itself contains the owner and the start and end times of the 
	///	represented time slot.
	///	</para>
	/// </remarks>
	public class TimeSlotUIElement : AdjustableUIElement
	{
		#region Member Variables
		private DateTimeRange range;
		private TimeSlotDescriptor timeSlotDescriptor;
		private DateTime startTime		= DateTime.MinValue;
		private DateTime endTime		= DateTime.MinValue;
		private int visibleIndex		= -1;
		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Initializes an instance of the <see cref="TimeSlotUIElement"/> class.
		/// </summary>
		/// <param name="parent"><see cref="UIElement"/> which is the parent of this element.</param>
		/// <param name="startTime">Start time of the time slot.</param>
		/// <param name="endTime">End time of the time slot.</param>
		/// <param name="visibleIndex">Visible index of this element within its parent element.</param>
		public TimeSlotUIElement(UIElement parent, DateTime startTime, DateTime endTime, int visibleIndex) :
			base(parent, true, false)
		{
			// Construction goes through Initialize so that a new element and a reused one reach
			// the same state.
			this.Initialize(startTime, endTime, visibleIndex);
		}
		#endregion // Constructor

		#region Initialize
		/// <summary>
		/// Initializes an instance <see cref="TimeSlotUIElement"/>.
		/// </summary>
		/// <param name="startTime">Start time of the time slot.</param>
		/// <param name="endTime">End time of the time slot.</param>
		/// <param name="visibleIndex">Visible index of this element within its parent element.</param>
		public void Initialize(DateTime startTime, DateTime endTime, int visibleIndex)
		{
			this.startTime = startTime;
			this.endTime	= endTime;
			this.visibleIndex = visibleIndex;

			// The range is created lazily, so it may not exist yet. When it does, it is modified
			// in place so that callers holding it see the new times.
			if (null != this.range)
				this.range.Modify(this.startTime, this.endTime, false);

			// The descriptor captured the old owner and times. Dropping it makes the next
			// TimeSlotDescriptor access rebuild it from the current values.
			this.timeSlotDescriptor = null;

			// Enabled is recomputed on every Initialize because a reused element may now cover
			// dates with a different enabled state.
			this.Enabled = ElementUtilities.EnabledStateFromDateRange(this.TimelineView, this.startTime, this.endTime, true);
		}
		#endregion //Initialize

		#region Base Class Overrides

		#region TimelineView
		/// <summary>
		/// Returns the UltraTimelineView associated with this element.
		/// </summary>
		public UltraTimelineView TimelineView { get { return this.Control as UltraTimelineView; } }
		#endregion //TimelineView

		#region Owner
		/// <summary>
		/// Returns the owner of the time slot represented by this element, or null if the owner for this TimeSlotUIElement cannot be determined.
		/// </summary>
		/// <remarks>
		///	<para class="body">
		/// The owner will be null if the control is not using separate columns for owners, or of the owner context is not available from its parents.
		///	Note: this control uses <see cref="UIElement.GetContext"/> internally when determining owner.
		///	</para>
		/// </remarks>
		public Owner Owner 
		{ 
			get 
			{ 
				// If the control is not an UltraTimelineView, the grouping check is skipped and
				// the owner comes from the context lookup alone.
				UltraTimelineView timelineView = this.Control as UltraTimelineView;

				// only separate owner columns provide an owner for the time slot
                if (timelineView != null && timelineView.OwnerGroupingStyleResolved != TimelineViewOwnerGroupingStyle.Separate)
                    return null;

                // Owner is not handled by this class's GetContext override, so the request falls
                // through to the base lookup and the parent elements.
                return this.GetContext(typeof(Owner)) as Owner;                    
			}
		}
		#endregion //Owner

		#region DateTimeRange
		/// <summary>
		/// Returns the <see cref="DateTimeRange"/> which contains the start and end times of this element's time slot.
		/// </summary>
        public DateTimeRange DateTimeRange
        {
            get
            {
                // The range is built on first access only. Later Initialize calls update it rather
                // than replacing it.
                if (null == this.range)
                    this.range = new DateTimeRange(this.startTime, this.endTime);

                return this.range;
            }
        }
		#endregion //DateTimeRange

		#region StartTime
		internal DateTime StartTime { get { return this.startTime; } }
		#endregion //StartTime

		#region EndTime
		internal DateTime EndTime { get { return this.endTime; } }
		#endregion //EndTime

		#region VisibleIndex
		internal int VisibleIndex { get { return this.visibleIndex; } }
		#endregion //VisibleIndex

		#region BorderSides
		/// <summary>
		/// Gets the <see cref="BorderSides"/>.
        /// </summary>
		/// <value>Always returns <see cref="Border3DSide.Left"/>, except for the first element, where it returns no sides.</value>
		/// <exception cref="NotSupportedException"><para class="body"><b>NotSupportedException</b> is thrown in the 'setter' 
		/// of this property as this property is of type read-only.</para></exception>
		public override Border3DSide BorderSides
        {
            get
            {
				// The first visible slot draws no border and every other slot draws only its left
				// edge, so each boundary between neighbouring slots gets a single line.
				if (this.visibleIndex == 0)
					return default(Border3DSide);

				return Border3DSide.Left;
            }
            set
            {				
				// The sides are derived from visibleIndex and cannot be assigned.
				throw new NotSupportedException(); 
            }
		}
		#endregion //BorderSides

		#region BorderStyle
		/// <summary>
		/// Gets or sets the applied border style to all four sides of the object.
		/// </summary>
		/// <value>Default value is <b><i>Solid</i></b></value>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The getter always reports Solid, even after a value has been stored through the
				// setter.
				return UIElementBorderStyle.Solid;
			}
			set
			{
				base.BorderStyle = value;
			}
		}
		#endregion //BorderStyle

		#region InitAppearance
		/// <summary>
		/// Initializes appearance for this element.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> structure of all unresolved properties.</param>
		/// <param name="requestedProps">Combination of <see cref="AppearancePropFlags"/>.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraTimelineView control = this.Control as UltraTimelineView;

			if (control == null)
				return;

			#region Role Support
			RoleState state = RoleState.Normal;

			// Selected is combined into the flags, so further states could be OR'ed in the same
			// way.
			if (control.SelectionManager.IsTimeSlotSelected(this))
				state |= RoleState.Selected;
			#endregion //Role Support

			control.AppearanceManager.ResolveTimeSlotAppearance(this.Owner, this.startTime, this.endTime, ref appearance, ref requestedProps, state);
		}	
		#endregion //InitAppearance

		#region GetContext
		/// <summary>
		/// Returns a reference of the specified data type.
		/// </summary>
		/// <param name="type">Type of instance that is being requested.</param>
		/// <param name="checkParentElementContexts">Whether or not a parent element should return its context if its data type does not match parameter 'type'.</param>
		/// <returns>A null reference or an instance of the context object that was requested.</returns>
		/// <remarks>This method is used to obtain references to data objects associated with this element, usually for use in event handlers.</remarks>
		/// <remarks>
		///	<para class="body">
		///	Supported context types are <see cref="Owner"/>, <see cref="DateTimeRange"/>, <see cref="DateTime"/>, 
		///	<see cref="DateTimeInterval"/> and inherited members of them.	
		///	</para>
		/// </remarks>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			UltraTimelineView control = this.Control as UltraTimelineView;

			if (null == type)
				return null;

            // IsAssignableFrom also matches object, ValueType and interfaces DateTime implements,
            // so a request for any of those returns the start time instead of a parent's context.
            if ( type == typeof( DateTime ) || type.IsAssignableFrom( typeof( DateTime ) ) )
				return this.startTime;

            // IsSubclassOf matches derived types only, so a request for a base type of
            // DateTimeRange is not answered here.
            if ( type == typeof( DateTimeRange ) || type.IsSubclassOf( typeof( DateTimeRange ) ) )
				return this.DateTimeRange;

            if ( type == typeof( DateTimeInterval ) || type.IsSubclassOf( typeof( DateTimeInterval ) ) )
			{
				// Without a timeline view this returns null rather than asking the parent
				// elements.
				if (null == control)
					return null;

				return control.PrimaryInterval;
			}

			return base.GetContext(type, checkParentElementContexts);
		}
		#endregion // GetContext

		#region Adjustable

		/// <summary>
		/// Returns a boolean indicating if the element can be resized, which is the case when column sizing is enabled.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				UltraTimelineView timelineView = this.TimelineView;
				// Resizing depends only on the Column flag. Other flags combined into ColumnSizing
				// do not affect the result.
				return null != timelineView && (timelineView.ColumnSizing & TimelineViewColumnSizing.Column) == TimelineViewColumnSizing.Column;
			}
		}

		internal void EndResize(bool canceled)
		{
			// This inverts the line at the last accepted width. lastResizeWidth is then reset to
			// 0.
			this.InvertResizeRect(this.lastResizeWidth);
			this.lastResizeWidth = 0;			

			if (canceled)
			{
				// This is set before TerminateCapture so that OnCaptureAborted, if raised by it,
				// skips the Canceling notification. The finally block clears the flag even if
				// TerminateCapture throws.
				this.isCancelingResizeProgrammatically = true;

				try
				{
					this.ControlElement.TerminateCapture();
				}
				finally
				{
					this.isCancelingResizeProgrammatically = false;
				}
			}
		}
	
		private bool isCancelingResizeProgrammatically = false;
		internal bool IsCancelingResizeProgrammatically { get { return this.isCancelingResizeProgrammatically; } }
		
		private int lastResizeWidth = 0;

		/// <summary>
		/// Notifies the element that the element has entered adjustment mode.
		/// </summary>
		/// <param name="isUpDownAdjustment">
		/// True if about to start adjustment in up down direction.
		/// </param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder">
		/// Indicates whether adjustment began on the bottom border.
		/// </param>
		/// <param name="isLeftRightAdjustment">
		/// True if about to start adjustment in left right direction.
		/// </param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder">
		/// Indicates whether adjustment began on the right border.
		/// </param>
		protected override void OnElementAdjustmentStart (
			bool isUpDownAdjustment,
			bool initialUpDownAdjustmentPointInBottomBorder,  
			bool isLeftRightAdjustment, 
			bool initialLeftRightAdjustmentPointInRightBorder 
			)
		{
			// The drag starts from the current width, so the Beginning phase passes the same value
			// as both the old and the new width.
			this.lastResizeWidth = this.Rect.Width;

			RectDelegate delegateMethod = delegate(Rectangle rect)
			{
				this.InvertRect(rect);
			};

			bool result = this.TimelineView.ColumnResizingHelper(this, delegateMethod, TimelineViewAdjustableElementResizingPhase.Beginning, UIAction.ControllerActivated, this.lastResizeWidth, this.lastResizeWidth);
			
			// If the helper refuses the start, the resize is cancelled straight away.
			if (!result)
			{
				this.EndResize(true);
				return;
			}
		}

		/// <summary>
		/// Notifies the element that it has been resized.
		/// </summary>
		/// <param name="delta">Contains the delta in the x and y directions that the
		/// element was resized.</param>
		public override void OnElementAdjusted ( Point delta )
		{
			// Passing false clears the resize line without terminating capture, because the
			// adjustment finished normally.
			this.EndResize(false);

			base.OnElementAdjusted(delta);
		}

		/// <summary>
		/// Notifies the element that the resizing operation was aborted.
		/// </summary>
		protected override void OnCaptureAborted ()
		{
			// The Canceling notification is sent only when the abort did not come from EndResize.
			// Its widths are null because no final width applies.
			if (!this.IsCancelingResizeProgrammatically)
			{
				RectDelegate delegateMethod = delegate(Rectangle rect)
				{
					this.InvertRect(rect);
				};

				this.TimelineView.ColumnResizingHelper(this, delegateMethod, TimelineViewAdjustableElementResizingPhase.Canceling, UIAction.AutoDragAborted, null, null);
			}

			this.EndResize(true);

			base.OnCaptureAborted();
		}

		/// <summary>
		/// Notifies the element that it has been resized.
		/// </summary>
		/// <param name="newDeltaX">New delta in the x direction that the element was resized.</param>
		protected override void OnNewDeltaX(int newDeltaX)
		{
			// The proposed width is the current width plus the drag offset. For example, width 80
			// with a delta of -20 gives 60.
			int resizeWidth = this.Rect.Width + newDeltaX;

			RectDelegate delegateMethod = delegate(Rectangle rect)
			{
				this.InvertRect(rect);
			};

			bool result = this.TimelineView.ColumnResizingHelper(this, delegateMethod, TimelineViewAdjustableElementResizingPhase.Continuing, UIAction.AutoDragMoved, this.lastResizeWidth, resizeWidth);
			
			// lastResizeWidth advances only on accepted steps, so EndResize inverts the line at
			// the last accepted position.
			if (result)
				this.lastResizeWidth = resizeWidth;

			if (!result)
			{
				this.EndResize(true);
				return;
			}
		}


		/// <summary>
		/// Notifies the element that it has been resized.
		/// </summary>
		/// <param name="delta">Contains the delta in the x and y directions that the
		/// element was resized.</param>
		public override void ApplyAdjustment(Point delta)
		{
			RectDelegate delegateMethod = delegate(Rectangle rect)
			{
				this.InvertRect(rect);
			};

			// The Ending phase ignores delta and reports the last accepted width as both the old
			// and the new width.
			this.TimelineView.ColumnResizingHelper(this, delegateMethod, TimelineViewAdjustableElementResizingPhase.Ending, UIAction.AutoDragCompleted, this.lastResizeWidth, this.lastResizeWidth);
		}

		/// <summary>
		/// Gets specifying the adjustment range.
		/// </summary>
		/// <param name="cursorPos">mouse position when adjustment begins.</param>
		/// <param name="range">adjustment range for all four directions returned in this output parameter.</param>
		public override void GetAdjustmentRange(Point cursorPos, out UIElementAdjustmentRangeParams range)
		{
			UltraTimelineView control = this.TimelineView;
			ControlMetrics metrics = control.Metrics;
			Rectangle rectClient = metrics.ClientArea;
            
			range = new UIElementAdjustmentRangeParams();

			// the column may not be made narrower than the minimum resize width
			range.maxDeltaLeft = (this.Rect.Width - control.MinimumColumnResizeWidthResolved) * -1;

            // The right limit is the distance from the cursor to the client's right edge. For
            // example, a right edge of 500 and a cursor X of 420 gives 80.
            range.maxDeltaRight = rectClient.Right - cursorPos.X;

            // Both vertical limits are zero, so only horizontal adjustment is possible.
            range.maxDeltaUp = 0;
			range.maxDeltaDown = 0;
        }
		
		/// <summary>
		/// Overridden. Returns false since left-right adjustment from the left border is not supported for this element.
		/// </summary>
		protected override bool SupportsLeftRightAdjustmentsFromLeftBorder
		{
			// Adjustment is only possible by dragging the right border.
			get { return false; }
		}

		private void InvertResizeRect(int resizeWidth)
		{
			UltraTimelineView control = this.TimelineView;
			ControlMetrics metrics = control.Metrics;
			Rectangle rectClient = metrics.ClientArea;

			// This is a one-pixel vertical line spanning the client height, placed at the left
			// edge plus the given width.
			Rectangle resizeRect = new Rectangle(this.Rect.X + resizeWidth, rectClient.Top, 1, rectClient.Height);

			// Invert resize rectangle
			this.InvertRect(resizeRect);							
		}

		#endregion //Adjustable

		#region Double Click

		protected override void OnDoubleClick ( bool adjustableArea )
		{
			UltraTimelineView timelineView = this.TimelineView;

			// The dialog opens only outside the resize area, when the auto dialog is resolved on
			// and the slot is enabled. All other double clicks go to the base class.
			if ( !adjustableArea &&
				null != timelineView &&
				timelineView.AutoAppointmentDialogResolved &&
				this.Enabled )
			{
				Owner owner = this.Owner;
				DateTime startTime = this.startTime;
				// The enum is cast to int so its ordering can be compared. Resolutions at or above
				// DateTimeUnit.DateTime are treated as all-day.
				int iResolution = (int)timelineView.PrimaryInterval.TimeScaleResolution;

				// if TimeScaleResolution is daily or higher we want the entire day
				bool isAllDay = iResolution >= (int)DateTimeUnit.DateTime;

				// if TimeScaleResolution is daily or higher we want the entire day
				DateTime endTime = isAllDay ? this.endTime : ActivityBase.Ceiling( this.endTime );

				// The owner is null unless owners are in separate columns.
				this.TimelineView.CalendarInfo.DisplayAppointmentDialog( startTime, endTime, isAllDay, owner );

				// Returning here keeps the base double-click handling from also running.
				return;
			}

			base.OnDoubleClick( adjustableArea );
		} 
		#endregion //Double Click

		#region ISelectableItem Overrides
		
		#region SelectableItem
		/// <summary>
		/// Selection works on the descriptor, not on the element.
		/// </summary>
		public override ISelectableItem SelectableItem { get { return this.TimeSlotDescriptor; } }
		#endregion //SelectableItem

		#region TimeSlotDescriptor
		internal TimeSlotDescriptor TimeSlotDescriptor
		{
			get
			{
				// The descriptor captures the owner that exists at its first access and keeps it
				// until Initialize clears it.
				if (null == this.timeSlotDescriptor)
					this.timeSlotDescriptor = new TimeSlotDescriptor(this.TimelineView, this.Owner, this.startTime, this.endTime);

				return this.timeSlotDescriptor;
			}
		}
		#endregion //TimeSlotDescriptor

		#endregion //ISelectableItem Overrides	
			
		#region UIRole

		#region Base Class Overrides

		/// <summary>
		/// Returns the role that is resolved by default for an instance of the class.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraTimelineView timelineView = this.Control as UltraTimelineView;
				if (null != timelineView)
				{
					// Working hours are checked per owner only for separate owner columns.
					// Otherwise the calendar-wide hours apply.
					bool byOwner = timelineView.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;
					Owner owner = byOwner ? this.Owner : null;

					UltraCalendarInfo calendarInfo = timelineView.CalendarInfo;
                                    
					// If the primary time scale resolution is less than day, we have to check the hours as well.
					bool checkHours = timelineView.PrimaryInterval.TimeScaleResolution < DateTimeUnit.DateTime;
					bool isInWorkingHours = null != owner ?
						owner.IsInWorkingHours( this.startTime.Date, this.startTime.TimeOfDay, this.endTime.TimeOfDay, checkHours ) :
						calendarInfo.IsInWorkingHours( this.startTime, this.endTime, checkHours );

					UltraTimelineViewRole timelineViewRole = timelineView.ComponentRole as UltraTimelineViewRole;
					TimelineViewApplicationStylingRole appStylingRole = 
						isInWorkingHours ? TimelineViewApplicationStylingRole.EnabledTimeSlot : TimelineViewApplicationStylingRole.DisabledTimeSlot;

					// With no timeline role, null is returned and the base role is not used.
					if ( timelineViewRole == null )
						return null;

					return timelineViewRole.GetRole( appStylingRole );
				}

				// The base role is reached only when the control is not an UltraTimelineView.
				return base.UIRole;
			}
		}

		#endregion //Base Class Overrides

		#endregion // UIRole

		#endregion // Base Class Overrides
	}	// TimeSlotUIElement

	#endregion // TimeSlotUIElement Class

	#region TimeSlotDescriptor Class
	/// <summary>
	/// Describes a timeslot. Closely associated with <see cref="TimeSlotUIElement"/>. This type is only provided to support the UltraTimelineView control. It is not intended
	/// to be used with other controls.
	/// </summary>
	[ Browsable(false), 
	  EditorBrowsable(EditorBrowsableState.Never) ]
	public class TimeSlotDescriptor : ISelectableItem
	{
		#region Member Variables
		private UltraTimelineView control;
		private Owner owner;
		private DateTime startTime		= DateTime.MinValue;
		private DateTime endTime		= DateTime.MinValue;
		#endregion // Member Variables
		
		#region Constructor
		/// <summary>
		/// The control is fixed at construction. Initialize replaces only the owner and the times.
		/// </summary>
		internal TimeSlotDescriptor(UltraTimelineView control, Owner owner, DateTime startTime, DateTime endTime)
		{
			this.control					= control;

			this.Initialize(owner, startTime, endTime);
		}
		#endregion // Constructor

		#region Initialize
		internal void Initialize(Owner owner, DateTime startTime, DateTime endTime)
		{
			this.owner	= owner;
			this.startTime	= startTime;
			this.endTime	= endTime;
		}
		#endregion //Initialize
        
		#region Owner
		/// <summary>
		/// Returns the column owner of the timeslot.
		/// </summary>
		public Owner Owner { get { return this.owner; } }
		#endregion // Owner

		#region StartTime
		/// <summary>
		/// Returns the start time of the timeslot.
		/// </summary>
		public DateTime StartTime { get { return this.startTime; } }
		#endregion // StartTime

		#region EndTime
		/// <summary>
		/// Returns the end time of the timeslot.
		/// </summary>
		public DateTime EndTime { get { return this.endTime; } }
		#endregion // EndTime

		#region ToString
		/// <summary>
		/// Overridden. Returns a string representation of this object.
		/// </summary>
		/// <returns>A string containing the owner name and start and end times of the timeslot.</returns>
		public override string ToString()
		{
			// The owner is shown in quotes, followed by the formatted range of the slot.
			return string.Format("'{0}': {1}", this.owner, DateTimeRange.Format(this.startTime, this.endTime, " - ", true));
		}
		#endregion //ToString

		#region IsDraggable
		/// <summary>
		/// Returns true indicating that the timeslot is draggable.
		/// </summary>
		bool ISelectableItem.IsDraggable { get { return true; } }
		#endregion IsDraggable

		#region IsSelectable
		/// <summary>
		/// Returns true indicating that the timeslot can be selected.
		/// </summary>
		bool ISelectableItem.IsSelectable { get { return true; } }
		#endregion IsSelectable

		#region IsSelected
		/// <summary>
		/// Property: determines whether the item is selected or not.
		/// </summary>
		bool ISelectableItem.IsSelected 
		{
			get
			{
				// Selection is not stored here. It is asked from the control's selection manager
				// on every read.
				return this.control.SelectionManager.IsTimeSlotSelected(this);
			}
		}
		#endregion IsSelected

		#region IsTabstop

		/// <summary>
		/// Time slots are never tab stops.
		/// </summary>
		bool ISelectableItem.IsTabStop { get { return false; } }

		#endregion //IsTabstop

	}	// TimeSlotDescriptor
	#endregion // TimeSlotDescriptor Class
}
