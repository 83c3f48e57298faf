using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class UltraTimelineView
	{
		#region MinimumAppointmentResizeDuration

		/// <summary>
		/// Returns or sets the minimum duration to which an appointment can be resized by the end user.
		/// </summary>
		[LocalizedCategory("LC_UserInteraction")]
		[TypeConverter(typeof(TimelineView.Design.TimeSpanTypeConverter))]
		[Editor(typeof(TimelineView.Design.TimeSpanTypeEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_UltraTimelineView_MinimumActivityDuration")]
		public TimeSpan MinimumAppointmentResizeDuration
		{
			get
			{
				if (this.minimumAppointmentResizeDuration.HasValue == false)
					return TimeSpan.Zero;

				return this.minimumAppointmentResizeDuration.Value;
			}
			set
			{
				if (this.minimumAppointmentResizeDuration.HasValue && this.minimumAppointmentResizeDuration.Value == value)
					return;

				if (value < TimeSpan.Zero)
					throw new ArgumentOutOfRangeException(SR.GetString("UltraTimelineView_Exception_MinimumAppointmentResizeDuration"));

				// Drop any seconds or milliseconds.
				if (value.Seconds > 0 || value.Milliseconds > 0)
					value = ActivityBase.Floor(value);

				this.minimumAppointmentResizeDuration = value;
				this.NotifyPropChange(TimelineViewPropertyIds.MinimumAppointmentResizeDuration);
			}
		}

		/// <summary>
		/// Returns a Boolean value that determines whether the <see cref="MinimumAppointmentResizeDuration"/> property is set to its default value.
		/// </summary>
		/// <returns>True if the property has been set.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMinimumAppointmentResizeDuration()
		{
			return this.minimumAppointmentResizeDuration.HasValue;
		}

		/// <summary>
		/// Resets the <see cref="MinimumAppointmentResizeDuration"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinimumAppointmentResizeDuration()
		{
			this.minimumAppointmentResizeDuration = null;
			this.NotifyPropChange(TimelineViewPropertyIds.MinimumAppointmentResizeDuration);
		}

		/// <summary>
		/// Returns the resolved minimum duration to which an appointment can be resized by the end user.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeSpan MinimumAppointmentResizeDurationResolved
		{
			get
			{
				TimeSpan duration = this.minimumAppointmentResizeDuration.HasValue
					? this.minimumAppointmentResizeDuration.Value
					: this.PrimaryInterval.NormalSpan;

				// The minimum activity duration takes precedence when it is larger.
				if (this.ShouldSerializeMinimumActivityDuration())
				{
					TimeSpan minimumActivityDuration = this.MinimumActivityDurationResolved;

					if (minimumActivityDuration > duration)
						duration = minimumActivityDuration;
				}

				return ActivityBase.Ceiling(duration);
			}
		}

		#endregion MinimumAppointmentResizeDuration

		#region MinimumColumnResizeWidth

		/// <summary>
		/// Returns or sets the minimum width to which a column can be resized by the end user.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_MinimumColumnResizeWidth")]
		[LocalizedCategory("LC_UserInteraction")]
		public int MinimumColumnResizeWidth
		{
			get { return this.minimumColumnResizeWidth; }
			set
			{
				if (value == this.minimumColumnResizeWidth)
					return;

				if (value < 0)
					throw new ArgumentOutOfRangeException("value");

				this.minimumColumnResizeWidth = value;
				this.NotifyPropChange(TimelineViewPropertyIds.MinimumColumnResizeWidth);
			}
		}

		/// <summary>
		/// Returns a Boolean value that determines whether the <see cref="MinimumColumnResizeWidth"/> property is set to its default value.
		/// </summary>
		/// <returns>True if the property is not set to its default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMinimumColumnResizeWidth()
		{
			return this.minimumColumnResizeWidth != 0;
		}

		/// <summary>
		/// Resets the <see cref="MinimumColumnResizeWidth"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinimumColumnResizeWidth()
		{
			this.MinimumColumnResizeWidth = 0;
		}

		/// <summary>
		/// Returns the resolved minimum width to which a column can be resized by the end user.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int MinimumColumnResizeWidthResolved
		{
			get { return this.minimumColumnResizeWidth > 0 ? this.minimumColumnResizeWidth : 20; }
		}

		#endregion MinimumColumnResizeWidth

		#region MinimumRowResizeHeight

		/// <summary>
		/// Returns or sets the minimum height to which a row can be resized by the end user.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_MinimumRowResizeHeight")]
		[LocalizedCategory("LC_UserInteraction")]
		public int MinimumRowResizeHeight
		{
			get { return this.minimumRowResizeHeight; }
			set
			{
				if (value == this.minimumRowResizeHeight)
					return;

				if (value < 0)
					throw new ArgumentOutOfRangeException("value");

				this.minimumRowResizeHeight = value;
				this.NotifyPropChange(TimelineViewPropertyIds.MinimumRowResizeHeight);
			}
		}

		/// <summary>
		/// Returns a Boolean value that determines whether the <see cref="MinimumRowResizeHeight"/> property is set to its default value.
		/// </summary>
		/// <returns>True if the property is not set to its default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMinimumRowResizeHeight()
		{
			return this.minimumRowResizeHeight != 0;
		}

		/// <summary>
		/// Resets the <see cref="MinimumRowResizeHeight"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinimumRowResizeHeight()
		{
			this.MinimumRowResizeHeight = 0;
		}

		/// <summary>
		/// Returns the resolved minimum height to which a row can be resized by the end user.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MinimumRowResizeHeightResolved
		{
			get { return this.minimumRowResizeHeight > 0 ? this.minimumRowResizeHeight : 20; }
		}

		#endregion MinimumRowResizeHeight

		#region OwnersInView

		/// <summary>
		/// Returns the number of owners that are displayed at one time.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int OwnersInView
		{
			get
			{
				if (this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Merged)
					return 1;

				int ownerCount = this.CalendarInfo.VisibleOwners.Count;
				int maxOwners = Math.Min(this.MaximumOwnersInView, ownerCount);

				if (maxOwners == 0)
					return Math.Min(2, ownerCount);

				return maxOwners;
			}
		}

		#endregion OwnersInView

		#region NonWorkingHourAppearance

		/// <summary>
		/// Returns or sets the appearance of the non-working hours.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_NonWorkingHourAppearance")]
		[LocalizedCategory("LC_DateTimeInterval")]
		public AppearanceBase NonWorkingHourAppearance
		{
			get { return this.GetAppearance(3); }
			set
			{
				if (this.SetAppearance(3, value))
					this.NotifyPropChange(TimelineViewPropertyIds.NonWorkingHourAppearance);
			}
		}

		/// <summary>
		/// Returns whether the <see cref="NonWorkingHourAppearance"/> object has been created.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasNonWorkingHourAppearance
		{
			get { return this.GetHasAppearance(3); }
		}

		/// <summary>
		/// Returns a Boolean value that determines whether the <see cref="NonWorkingHourAppearance"/> property is set to its default value.
		/// </summary>
		/// <returns>True if the appearance should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeNonWorkingHourAppearance()
		{
			return this.GetShouldSerializeAppearance(3);
		}

		/// <summary>
		/// Resets the <see cref="NonWorkingHourAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNonWorkingHourAppearance()
		{
			this.ResetAppearance(3);
		}

		#endregion NonWorkingHourAppearance

		#region OwnerScrollBarVisibility

		/// <summary>
		/// Returns or sets when the owner scrollbar is displayed.
		/// </summary>
		[LocalizedCategory("LC_UserInteraction")]
		[LocalizedDescription("LD_UltraTimelineView_OwnerScrollBarVisibility")]
		public TimelineViewOwnerScrollBarVisibility OwnerScrollBarVisibility
		{
			get { return this.ownerScrollBarVisibility; }
			set
			{
				if (value == this.ownerScrollBarVisibility)
					return;

				this.ownerScrollBarVisibility = value;
				this.NotifyPropChange(TimelineViewPropertyIds.OwnerScrollBarVisibility);
			}
		}

		/// <summary>
		/// Returns a Boolean value that determines whether the <see cref="OwnerScrollBarVisibility"/> property is set to its default value.
		/// </summary>
		/// <returns>True if the property is not set to its default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeOwnerScrollBarVisibility()
		{
			return this.ownerScrollBarVisibility != TimelineViewOwnerScrollBarVisibility.ShowOnlyWhenNeeded;
		}

		/// <summary>
		/// Resets the <see cref="OwnerScrollBarVisibility"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOwnerScrollBarVisibility()
		{
			this.OwnerScrollBarVisibility = TimelineViewOwnerScrollBarVisibility.ShowOnlyWhenNeeded;
		}

		#endregion OwnerScrollBarVisibility

		#region OwnerSizing

		/// <summary>
		/// Returns or sets how the end user can resize owners.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_OwnerSizing")]
		[LocalizedCategory("LC_UserInteraction")]
		public TimelineViewOwnerSizing OwnerSizing
		{
			get { return this.ownerSizing; }
			set
			{
				if (value == this.ownerSizing)
					return;

				this.ownerSizing = value;
				this.NotifyPropChange(TimelineViewPropertyIds.OwnerSizing);
			}
		}

		/// <summary>
		/// Returns a Boolean value that determines whether the <see cref="OwnerSizing"/> property is set to its default value.
		/// </summary>
		/// <returns>True if the property is not set to its default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeOwnerSizing()
		{
			return this.ownerSizing != TimelineViewOwnerSizing.HeaderOrRow;
		}

		/// <summary>
		/// Resets the <see cref="OwnerSizing"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOwnerSizing()
		{
			this.OwnerSizing = TimelineViewOwnerSizing.HeaderOrRow;
		}

		internal TimelineViewOwnerSizing OwnerSizingResolved
		{
			get
			{
				// Merged owners cannot be resized.
				if (this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Merged)
					return TimelineViewOwnerSizing.None;

				return this.OwnerSizing;
			}
		}

		#endregion OwnerSizing

		#region PrimaryInterval

		/// <summary>
		/// Returns or sets the interval that determines the time slots of the control.
		/// </summary>
		[Editor(typeof(TimelineView.Design.PrimaryIntervalUITypeEditor), typeof(UITypeEditor))]
		[LocalizedCategory("LC_DateTimeInterval")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[TypeConverter(typeof(TimelineView.Design.DateTimeIntervalTypeConverter))]
		[LocalizedDescription("LD_UltraTimelineView_PrimaryInterval")]
		public DateTimeInterval PrimaryInterval
		{
			get { return this.primaryInterval != null ? this.primaryInterval : this.DefaultPrimaryInterval; }
			set
			{
				if (value == this.primaryInterval)
					return;

				if (value != null && value.Control != null && value.Control != this)
					throw new Exception(SR.GetString("UltraTimelineView_E_DateTimeIntervalAssociatedWithOtherControl"));

				if (this.primaryInterval != null)
				{
					this.primaryInterval.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.primaryInterval.SetControl(null);
				}

				this.primaryInterval = value;

				if (this.primaryInterval != null)
				{
					this.primaryInterval.SetControl(this);

					// An interval that is also an additional interval is already hooked.
					if (this.additionalIntervals == null || !this.additionalIntervals.Contains(value))
						this.primaryInterval.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				DateTimeInterval newInterval = this.primaryInterval != null ? this.primaryInterval : this.DefaultPrimaryInterval;
				this.EventManager.FireEvent(TimelineViewEventIds.PrimaryIntervalChanged, new PrimaryIntervalChangedEventArgs(newInterval));

				this.NotifyPropChange(TimelineViewPropertyIds.PrimaryInterval);
			}
		}

		/// <summary>
		/// Returns a Boolean value that determines whether the <see cref="PrimaryInterval"/> property is set to its default value.
		/// </summary>
		/// <returns>True if the interval should be serialized.</returns>
		protected bool ShouldSerializePrimaryInterval()
		{
			if (this.primaryInterval != null)
				return this.primaryInterval.ShouldSerialize();

			return this.DefaultPrimaryInterval.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="PrimaryInterval"/> property to its default value.
		/// </summary>
		public void ResetPrimaryInterval()
		{
			if (this.primaryInterval != null)
				this.PrimaryInterval = null;
			else
				this.DefaultPrimaryInterval.Reset();
		}

		internal TimeInterval DefaultPrimaryInterval
		{
			get
			{
				if (this.defaultPrimaryInterval == null)
				{
					this.defaultPrimaryInterval = new TimeInterval(TimeInterval.defaultIntervalActual, TimeIntervalUnits.Minutes);
					this.defaultPrimaryInterval.SetControl(this);
					this.defaultPrimaryInterval.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.defaultPrimaryInterval;
			}
		}

		#endregion PrimaryInterval

		#region SelectedDateTimeRange

		/// <summary>
		/// Returns the range of time that is currently selected.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTimeRange SelectedDateTimeRange
		{
			get { return this.selectedDateTimeRange; }
		}

		private bool CreateSelectedDateTimeRange()
		{
			if (this.selectedDateTimeRange != null)
				return false;

			DateTime today = DateTime.Today;
			this.selectedDateTimeRange = new DateTimeRange(today, UltraCalendarInfo.ForceLatestTimeOfDay(today));
			this.selectedDateTimeRange.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			return true;
		}

		#endregion SelectedDateTimeRange

		#region SelectedDateTimeRangeAppearance

		/// <summary>
		/// Returns or sets the appearance of the selected range of time.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_SelectedDateTimeRangeAppearance")]
		[LocalizedCategory("LC_DateTimeInterval")]
		public AppearanceBase SelectedDateTimeRangeAppearance
		{
			get { return this.GetAppearance(4); }
			set
			{
				if (this.SetAppearance(4, value))
					this.NotifyPropChange(TimelineViewPropertyIds.SelectedDateTimeRangeAppearance);
			}
		}

		/// <summary>
		/// Returns whether the <see cref="SelectedDateTimeRangeAppearance"/> object has been created.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasSelectedDateTimeRangeAppearance
		{
			get { return this.GetHasAppearance(4); }
		}

		/// <summary>
		/// Returns a Boolean value that determines whether the <see cref="SelectedDateTimeRangeAppearance"/> property is set to its default value.
		/// </summary>
		/// <returns>True if the appearance should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSelectedDateTimeRangeAppearance()
		{
			return this.GetShouldSerializeAppearance(4);
		}

		/// <summary>
		/// Resets the <see cref="SelectedDateTimeRangeAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedDateTimeRangeAppearance()
		{
			this.ResetAppearance(4);
		}

		#endregion SelectedDateTimeRangeAppearance

		#region SynchronizeWithActiveDay

		/// <summary>
		/// Returns or sets whether the control stays synchronized with the active day.
		/// </summary>
		[LocalizedCategory("LC_UserInteraction")]
		[LocalizedDescription("LD_UltraTimelineView_SynchronizeWithActiveDay")]
		public DefaultableBoolean SynchronizeWithActiveDay
		{
			get { return this.synchronizeWithActiveDay; }
			set
			{
				if (value == this.synchronizeWithActiveDay)
					return;

				this.synchronizeWithActiveDay = value;
				this.NotifyPropChange(TimelineViewPropertyIds.SynchronizeWithActiveDay);
			}
		}

		/// <summary>
		/// Returns a Boolean value that determines whether the <see cref="SynchronizeWithActiveDay"/> property is set to its default value.
		/// </summary>
		/// <returns>True if the property is not set to its default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSynchronizeWithActiveDay()
		{
			return this.synchronizeWithActiveDay != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the <see cref="SynchronizeWithActiveDay"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSynchronizeWithActiveDay()
		{
			this.SynchronizeWithActiveDay = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns the resolved value of the <see cref="SynchronizeWithActiveDay"/> property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool SynchronizeWithActiveDayResolved
		{
			get { return this.SynchronizeWithActiveDay != DefaultableBoolean.False; }
		}

		#endregion SynchronizeWithActiveDay

		#region UIElement

		/// <summary>
		/// Returns the main UIElement of the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UIElement UIElement
		{
			get { return this.ControlUIElement; }
		}

		#endregion UIElement

		#region VisibleDateTimeRange

		/// <summary>
		/// Returns the range of time that is currently in view.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public DateTimeRange VisibleDateTimeRange
		{
			get { return this.ScrollManager.GetVisibleDateTimeRange(); }
		}

		#endregion VisibleDateTimeRange

		#region WorkingHourAppearance

		/// <summary>
		/// Returns or sets the appearance of the working hours.
		/// </summary>
		[LocalizedCategory("LC_DateTimeInterval")]
		[LocalizedDescription("LD_UltraTimelineView_WorkingHourAppearance")]
		public AppearanceBase WorkingHourAppearance
		{
			get { return this.GetAppearance(5); }
			set
			{
				if (this.SetAppearance(5, value))
					this.NotifyPropChange(TimelineViewPropertyIds.WorkingHourAppearance);
			}
		}

		/// <summary>
		/// Returns whether the <see cref="WorkingHourAppearance"/> object has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasWorkingHourAppearance
		{
			get { return this.GetHasAppearance(5); }
		}

		/// <summary>
		/// Returns a Boolean value that determines whether the <see cref="WorkingHourAppearance"/> property is set to its default value.
		/// </summary>
		/// <returns>True if the appearance should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeWorkingHourAppearance()
		{
			return this.GetShouldSerializeAppearance(5);
		}

		/// <summary>
		/// Resets the <see cref="WorkingHourAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWorkingHourAppearance()
		{
			this.ResetAppearance(5);
		}

		#endregion WorkingHourAppearance

		#region ActivityScrollButtonVisibility

		/// <summary>
		/// Returns or sets whether the activity scroll buttons are displayed.
		/// </summary>
		[LocalizedCategory("LC_UserInteraction")]
		[LocalizedDescription("LD_UltraTimelineView_ActivityScrollButtonVisibility")]
		public TimelineViewActivityScrollButtonVisibility ActivityScrollButtonVisibility
		{
			get { return this.activityScrollButtonVisibility; }
			set
			{
				if (value == this.activityScrollButtonVisibility)
					return;

				this.activityScrollButtonVisibility = value;

				// Hidden scroll buttons cannot leave activities scrolled.
				if (value == TimelineViewActivityScrollButtonVisibility.Hide && this.scrollManager != null)
					this.scrollManager.ClearAllActivityScrollPositions();

				this.NotifyPropChange(TimelineViewPropertyIds.ActivityScrollButtonVisibility);
			}
		}

		/// <summary>
		/// Returns a Boolean value that determines whether the <see cref="ActivityScrollButtonVisibility"/> property is set to its default value.
		/// </summary>
		/// <returns>True if the property is not set to its default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeActivityScrollButtonVisibility()
		{
			return this.activityScrollButtonVisibility != TimelineViewActivityScrollButtonVisibility.Show;
		}

		/// <summary>
		/// Resets the <see cref="ActivityScrollButtonVisibility"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActivityScrollButtonVisibility()
		{
			this.ActivityScrollButtonVisibility = TimelineViewActivityScrollButtonVisibility.Show;
		}

		#endregion ActivityScrollButtonVisibility

		#region DateElementFromPoint

		internal override UIElement DateElementFromPoint(Point point)
		{
			UIElement controlElement = this.UIElement;
			UIElement element = controlElement != null ? controlElement.ElementFromPoint(point) : null;

			TimelineView.ActivityAreaUIElement activityArea = element != null
				? element.GetAncestor(typeof(TimelineView.ActivityAreaUIElement)) as TimelineView.ActivityAreaUIElement
				: null;

			if (activityArea == null)
				return null;

			return activityArea.GetNearestTimeSlotElement(point, true);
		}

		#endregion DateElementFromPoint

		#region Base Class Overrides

		/// <summary>
		/// Not used by this control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return DefaultControlSize; }
		}

		/// <summary>
		/// Not used by this control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		/// <summary>
		/// Not used by this control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		/// <summary>
		/// Not used by this control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get { return base.RightToLeft; }
			set { base.RightToLeft = value; }
		}

		#endregion Base Class Overrides

		#region TabNavigation

		/// <summary>
		/// Returns or sets how the TAB key navigates through the control.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_TabNavigation")]
		[LocalizedCategory("LC_UserInteraction")]
		public TabNavigation TabNavigation
		{
			get { return this.tabNavigation; }
			set
			{
				if (value == this.tabNavigation)
					return;

				this.tabNavigation = value;
				this.NotifyPropChange(PropertyIds.TabNavigation);
			}
		}

		/// <summary>
		/// Returns a Boolean value that determines whether the <see cref="TabNavigation"/> property is set to its default value.
		/// </summary>
		/// <returns>True if the property is not set to its default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTabNavigation()
		{
			return this.tabNavigation != Infragistics.Win.UltraWinSchedule.TabNavigation.Default;
		}

		/// <summary>
		/// Resets the <see cref="TabNavigation"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabNavigation()
		{
			this.TabNavigation = Infragistics.Win.UltraWinSchedule.TabNavigation.Default;
		}

		/// <summary>
		/// Returns the resolved value of the <see cref="TabNavigation"/> property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TabNavigation TabNavigationResolved
		{
			get
			{
				TabNavigation navigation = this.TabNavigation;

				if (navigation == Infragistics.Win.UltraWinSchedule.TabNavigation.Default)
					return Infragistics.Win.UltraWinSchedule.TabNavigation.NextControlOnLastActivity;

				return navigation;
			}
		}

		#endregion TabNavigation

		#region AppearanceManager

		internal TimelineView.AppearanceManager AppearanceManager
		{
			get
			{
				if (this.appearanceManager == null)
					this.appearanceManager = new TimelineView.AppearanceManager(this);

				return this.appearanceManager;
			}
		}

		#endregion AppearanceManager

		#region Metrics

		internal TimelineView.ControlMetrics Metrics
		{
			get
			{
				if (this.metrics == null)
					this.metrics = new TimelineView.ControlMetrics(this);

				return this.metrics;
			}
		}

		#endregion Metrics

		#region VisibleIntervals

		/// <summary>
		/// Returns the intervals that are currently displayed, ending with the <see cref="PrimaryInterval"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTimeIntervalsCollectionBase VisibleIntervals
		{
			get
			{
				if (this.visibleIntervals == null || this.visibleIntervals.Count == 0)
				{
					if (this.visibleIntervals == null)
						this.visibleIntervals = new DateTimeIntervalsCollectionBase(this);

					DateTimeInterval primary = this.PrimaryInterval;

					// Only visible additional intervals that are at least as long as the primary one are shown.
					foreach (DateTimeInterval interval in this.AdditionalIntervals)
					{
						if (interval != primary && interval.Visible && interval.NormalSpan.CompareTo(primary.NormalSpan) >= 0)
							this.visibleIntervals.InternalAdd(interval);
					}

					this.visibleIntervals.InternalAdd(primary);
				}

				return this.visibleIntervals;
			}
		}

		internal void ResetVisibleIntervals()
		{
			if (this.visibleIntervals != null)
				this.visibleIntervals.ClearCollection();
		}

		#endregion VisibleIntervals

		#region BorderStyle

		internal UIElementBorderStyle BorderStyle
		{
			get
			{
				UIElementBorderStyle defaultStyle = this.ViewStyleResolved == ViewStyle.Office2007
					? UIElementBorderStyle.Solid
					: UIElementBorderStyle.Inset;

				return this.GetResolvedControlBorderStyle(UIElementBorderStyle.Default, defaultStyle);
			}
		}

		#endregion BorderStyle

		#region Appearance Helpers

		internal AppearanceBase GetAppearance(int index)
		{
			const int appearanceCount = 7;

			if (index < 0 || index >= appearanceCount)
				return null;

			this.CreateAppearanceHolderArray(appearanceCount);

			if (this.appearanceHolders[index] == null)
			{
				this.appearanceHolders[index] = new AppearanceHolder();
				this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.SetCollection(this.appearanceHolders[index]);
			return this.appearanceHolders[index].Appearance;
		}

		internal bool SetAppearance(int index, AppearanceBase value)
		{
			const int appearanceCount = 7;

			if (index < 0 || index >= appearanceCount)
				return false;

			this.CreateAppearanceHolderArray(appearanceCount);

			if (this.appearanceHolders[index] == null)
			{
				this.appearanceHolders[index] = new AppearanceHolder();
				this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.SetCollection(this.appearanceHolders[index]);

			if (value == this.appearanceHolders[index].Appearance)
				return false;

			this.appearanceHolders[index].Appearance = value;
			return true;
		}

		internal void CreateAppearanceHolderArray(int propertyCount)
		{
			if (this.appearanceHolders == null)
				this.appearanceHolders = new AppearanceHolder[propertyCount];
		}

		internal bool GetHasAppearance(int index)
		{
			const int appearanceCount = 7;

			if (index < 0 || index >= appearanceCount)
				return false;

			return this.appearanceHolders != null
				&& this.appearanceHolders[index] != null
				&& this.appearanceHolders[index].HasAppearance;
		}

		internal bool GetShouldSerializeAppearance(int index)
		{
			const int appearanceCount = 7;

			if (index < 0 || index >= appearanceCount)
				return false;

			return this.GetHasAppearance(index) && this.appearanceHolders[index].ShouldSerialize();
		}

		internal void ResetAppearance(int index)
		{
			const int appearanceCount = 7;

			if (index < 0 || index >= appearanceCount)
				return;

			if (this.GetHasAppearance(index))
			{
				this.appearanceHolders[index].Reset();
				this.NotifyPropChange(PropIdFromAppearanceIndex(index));
			}
		}

		private void SetCollection(AppearanceHolder appearanceHolder)
		{
			if (appearanceHolder != null && appearanceHolder.Collection == null)
				appearanceHolder.Collection = this.Appearances;
		}

		internal void DisposeAppearances()
		{
			if (this.appearanceHolders == null)
				return;

			const int appearanceCount = 7;

			for (int i = 0; i < appearanceCount; i++)
			{
				AppearanceHolder holder = this.appearanceHolders[i];

				if (holder == null)
					continue;

				holder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if (holder.HasAppearance)
					holder.Appearance.Dispose();

				this.appearanceHolders[i] = null;
			}
		}

		private static TimelineViewPropertyIds PropIdFromAppearanceIndex(int index)
		{
			switch (index)
			{
				case 0:
					return TimelineViewPropertyIds.Appearance;
				case 1:
					return TimelineViewPropertyIds.ColumnHeaderAppearance;
				case 2:
					return TimelineViewPropertyIds.OwnerHeaderAppearance;
				case 3:
					return TimelineViewPropertyIds.NonWorkingHourAppearance;
				case 4:
					return TimelineViewPropertyIds.SelectedDateTimeRangeAppearance;
				case 5:
					return TimelineViewPropertyIds.WorkingHourAppearance;
				case 6:
					return TimelineViewPropertyIds.ActiveOwnerHeaderAppearance;
				default:
					return TimelineViewPropertyIds.None;
			}
		}

		#endregion Appearance Helpers

		#region UIActionNotifier

		internal TimelineView.UIActionNotification.TimelineViewUIActionNotifier UIActionNotifier
		{
			get
			{
				if (this.uIActionNotifier == null)
					this.uIActionNotifier = new TimelineView.UIActionNotification.TimelineViewUIActionNotifier(this);

				return this.uIActionNotifier;
			}
		}

		#endregion UIActionNotifier

		#region ScrollManager

		internal TimelineViewScrollManager ScrollManager
		{
			get
			{
				if (this.scrollManager == null)
					this.scrollManager = new TimelineViewScrollManager(this);

				return this.scrollManager;
			}
		}

		#endregion ScrollManager

		#region OwnerResizingHelper

		internal bool OwnerResizingHelper(
			AdjustableUIElement element,
			TimelineView.RectDelegate invertRectImpl,
			TimelineView._OwnerResizeInfo resizeInfo,
			TimelineView.UIActionNotification.TimelineViewAdjustableElementResizingPhase phase,
			Infragistics.Win.UIActionNotification.UIAction action)
		{
			return this.OwnerResizingHelper(element, invertRectImpl, resizeInfo, phase, action, null);
		}

		#endregion OwnerResizingHelper
	}
}
