using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TimelineView.Section508;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	/// <summary>
	/// Represents the UI element of a column header.
	/// </summary>
	public class ColumnHeaderUIElement : TimelineViewHeaderElementBase
	{
		#region Nested Types

		#region ColumnHeaderAccessibleObject

		/// <summary>
		/// Accessible object representing a column header.
		/// </summary>
		public class ColumnHeaderAccessibleObject : TimelineViewHeaderElementBase.HeaderAccessibleObjectBase
		{
			#region Private Members

			private DateTimeInterval dateTimeInterval;

			#endregion // Private Members

			#region Constructor

			/// <summary>
			/// Creates a new ColumnHeaderAccessibleObject
			/// </summary>
			/// <param name="element">The column header element.</param>
			/// <param name="dateTimeInterval">The interval the header represents.</param>
			public ColumnHeaderAccessibleObject(ColumnHeaderUIElement element, DateTimeInterval dateTimeInterval)
				: base(element)
			{
				// If something goes wrong, an exception will be thrown later.
				if (dateTimeInterval == null)
					throw new ArgumentNullException("dateTimeInterval");

				this.dateTimeInterval = dateTimeInterval;
			}

			#endregion Constructor

			#region Base Class Overrides

			#region DefaultAction

			/// <summary>
			/// Returns the default action of the object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
                    // Only headers of the primary interval can be resized, so secondary-interval
                    // headers report no default action, matching AdjustmentSupport.
                    if (!this.dateTimeInterval.IsPrimaryInterval)
                        return null;
                            
					UltraTimelineView control = this.element.TimelineView;

					// The unresolved ColumnSizing is tested on purpose, as in State; the Header
					// flag must be set explicitly for a default action to exist.
					if (control != null && (control.ColumnSizing & TimelineViewColumnSizing.Header) == TimelineViewColumnSizing.Header)
						return SR.GetString("ColumnHeaderAccessibleObject_DefaultAction");

					// No default action should be returned if the 
					// control isn't resizable
					return null;
				}
			}

			/// <summary>
			/// Performs the default action of the object.
			/// </summary>
			public override void DoDefaultAction()
			{
                // Same rule as DefaultAction: a secondary-interval header does nothing, so
                // double-click and the accessible action agree.
                if (!this.dateTimeInterval.IsPrimaryInterval)
                    return;

				UltraTimelineView control = this.element.TimelineView;

				// Make sure the control is resizable before performing 
				// the default action
				if (control != null && (control.ColumnSizing & TimelineViewColumnSizing.Header) == TimelineViewColumnSizing.Header)
					control.PerformColumnAutoResize(control.ColumnAutoSizingResolved);
			}

			#endregion DefaultAction

			#region Name

			/// <summary>
			/// Returns or sets the name of the object.
			/// </summary>
			public override string Name
			{
				get
				{
					// The name comes from the interval alone, so every header of one interval
					// shares it; Description carries the header's own time range.
					return this.dateTimeInterval.ToString();
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#region Description

			/// <summary>
			/// Returns the description of the object.
			/// </summary>
			public override string Description
			{
				get
				{
					// The constructor only accepts a ColumnHeaderUIElement, so this cast cannot
					// yield null here.
					ColumnHeaderUIElement element = this.element as ColumnHeaderUIElement;
					return Infragistics.Win.UltraWinSchedule.DateTimeRange.Format(
						element.StartTime, element.EndTime, " - ", true);
				}
			}

			#endregion Description

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">The direction in which to navigate.</param>
			/// <returns>The target accessible object.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				// Route the call to our easy navigation code
				// so it can route to any target type it suppports
				UltraTimelineView tlv = this.element.TimelineView;
				if (tlv == null)
					return base.Navigate (navdir);

				return tlv.AccessibleObjectManager.GetNavigationTarget (this.element, navdir, NavigationTargetType.Interval);
			}

			#endregion Navigate

			#region Role

			/// <summary>
			/// Returns the role of the object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					// ColumnHeader suits this element's
					// role pretty well
					return AccessibleRole.ColumnHeader;
				}
			}

			#endregion Role

			#region State

			/// <summary>
			/// Returns the state of the object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = base.State;
					UltraTimelineView tlv = this.element.TimelineView;

                    // We want to use the ColumnSizing property of the control, not the ColumnSizingResolved property
                    if (tlv != null && (tlv.ColumnSizing & TimelineViewColumnSizing.Header) == TimelineViewColumnSizing.Header)
						state |= AccessibleStates.Sizeable;

                    return state;
				}
			}

			#endregion State

			#region Value

			/// <summary>
			/// Returns or sets the value of the object.
			/// </summary>
			public override string Value
			{
				get
				{
					// Value should return the same thing as name
					return this.Name;
				}
				set
				{
					// Set should also act the same as set_Name
					this.Name = value;
				}
			}

			#endregion Value

			#region GetChild

			/// <summary>
			/// Returns the child at the specified index.
			/// </summary>
			/// <param name="index">The index of the child.</param>
			/// <returns>The accessible object of the child.</returns>
			public override AccessibleObject GetChild(int index)
			{
				// Expose the date navigation buttons (if any) as children,
				// the backward button first.
                DateNavigationButtonUIElement prevButton = this.element.GetDescendant(typeof(DateNavigationButtonUIElement), DateNavigationDirection.Backward) as DateNavigationButtonUIElement;
                DateNavigationButtonUIElement nextButton = this.element.GetDescendant(typeof(DateNavigationButtonUIElement), DateNavigationDirection.Forward) as DateNavigationButtonUIElement;
                UIElement buttonElement = null;
                
                // Index 0 is the backward button, or the forward button when there is no backward
                // one; any other index gives the forward button or null. With GetChildCount this
                // maps 1 child to index 0 and 2 children to 0 and 1.
                if (0 == index)
                    buttonElement = null != prevButton ? prevButton : nextButton;
                else
                    buttonElement = null != nextButton ? nextButton : null;
                
                if (null == buttonElement)
                    return null;

                return buttonElement.AccessibilityInstance;
			}

			#endregion GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the number of children.
			/// </summary>
			/// <returns>The number of date navigation buttons in the element.</returns>
			public override int GetChildCount()
			{
				// Count the Forward/Backward nav buttons of this element.
				int count = 0;

                if (null != this.element.GetDescendant(typeof(DateNavigationButtonUIElement), DateNavigationDirection.Backward))
                    count++;

                if (null != this.element.GetDescendant(typeof(DateNavigationButtonUIElement), DateNavigationDirection.Forward))
                    count++;

				return count;
			}

			#endregion GetChildCount

			#endregion Base Class Overrides
		}
		#endregion // ColumnAccessibleObject

		#endregion // Nested Types

		#region Private Members

		private System.DateTime startTime = DateTime.MinValue;
		private System.DateTime endTime = DateTime.MinValue;

		private DateTimeInterval dateTimeInterval;

		private DateTimeRange range;

		private int lastResizeWidth = 0;

		private DefaultableBoolean showNavigateBackButton = DefaultableBoolean.Default;
		private DefaultableBoolean showNavigateForwardButton = DefaultableBoolean.Default;

		// We need to prevent this element from trying to resize with its width if it was not actually adjusted.
		private bool hasBeenAdjusted = false;

		private int visibleIndex = -1;

		#endregion Private Members

		#region Constructor

        private Nullable<AppearanceData> customAppearanceData = null;

        private Border3DSide borderSides = Border3DSide.All;

		/// <summary>
		/// Creates a new ColumnHeaderUIElement
		/// </summary>
        public ColumnHeaderUIElement(UIElement parent, DateTimeInterval dateTimeInterval, System.DateTime startTime, System.DateTime endTime, Border3DSide borderSides, int visibleIndex)
            : base(parent, Orientation.Horizontal)
		{
            this.Initialize(dateTimeInterval, startTime, endTime, borderSides, visibleIndex);
		}

		#endregion Constructor

		#region Initialize
        // This method is public so the column/row headers can be virtualized
        // and the element instances reused.

        /// <summary>
        /// Initializes an existing UI element.
        /// </summary>
        /// <param name="dateTimeInterval">The interval for which the header represents..</param>
        /// <param name="startTime">The start time of the header.</param>
        /// <param name="endTime">The end time of the header.</param>
        /// <param name="borderSides">The borders to draw for this header.</param>
        /// <param name="visibleIndex">The index of the unit within the group.</param>
        public void Initialize(DateTimeInterval dateTimeInterval, System.DateTime startTime, System.DateTime endTime, Border3DSide borderSides, int visibleIndex)
        {
            this.dateTimeInterval = dateTimeInterval;
            this.startTime = startTime;
            this.endTime = endTime;
            // The range is created lazily. If it was already handed out, it is modified in place
            // so holders of DateTimeRange see the new times without a new instance.
            if (null != this.range)
                this.range.Modify(this.startTime, this.endTime, false);

            // The custom appearance belongs to the last ColumnHeaderInitializing event for the
            // previous times; it is cleared so a reused element does not carry it over.
            this.customAppearanceData = null;
            this.borderSides = borderSides;
            this.visibleIndex = visibleIndex;
            // These are caches for IsFirstButtonHeader and IsLastButtonHeader; resetting them to
            // Default forces a recompute for the new position.
            this.showNavigateBackButton = DefaultableBoolean.Default;
            this.showNavigateForwardButton = DefaultableBoolean.Default;

            // This runs after the times are stored, since the enabled state is derived from them.
            this.Enabled = ElementUtilities.EnabledStateFromDateRange(
                this.TimelineView, this.startTime, this.endTime, true);

            // Called last so the base initialization sees the new interval, times and index.
            this.Initialize();
        }
		#endregion Initialize

		#region DateTimeInterval

		/// <summary>
		/// Returns the DateInterval of the elemnet.
		/// </summary>
		public DateTimeInterval DateTimeInterval
		{
			get
			{
				return this.dateTimeInterval;
			}
		}

		#endregion DateTimeInterval

		#region DateTimeRange

		/// <summary>
		/// Returns a DateTimeRange object containing the start and end times of the column.
		/// </summary>
		public DateTimeRange DateTimeRange
		{
			get
			{
				if (null == this.range)
					this.range = new DateTimeRange(this.startTime, this.endTime);

				return this.range;
			}
		}

		#endregion DateTimeRange

		#region StartTime

		internal System.DateTime StartTime
		{
			get
			{
				return this.startTime;
			}
		}

		#endregion StartTime

		#region EndTime

		internal System.DateTime EndTime
		{
			get
			{
				return this.endTime;
			}
		}

		#endregion EndTime

        #region VisibleIndex

        internal int VisibleIndex
        {
            get
            {
                return this.visibleIndex;
            }
        }

        #endregion VisibleIndex

		#region IsFirstHeader

		/// <summary>
		/// Returns a boolean indicating whether this is the first header of the group.
		/// </summary>
		public bool IsFirstHeader
		{
			get
			{
				return this.visibleIndex == 0;
			}
		}

		#endregion IsFirstHeader

		#region IsLastHeader

		/// <summary>
		/// Returns a boolean indicating whether this is the last header of the group.
		/// </summary>
		public bool IsLastHeader
		{
			get
			{
				ColumnHeaderAreaUIElement columnHeaderArea = this.GetAncestor(typeof(ColumnHeaderAreaUIElement)) as ColumnHeaderAreaUIElement;
				if (columnHeaderArea == null)
					return false;

				UltraTimelineView control = this.TimelineView;
				if (control == null)
					return false;

				return control.ScrollManager.IsLastHeader(columnHeaderArea, this);
			}
		}

		#endregion IsLastHeader

		#region IsFirstButtonHeader

		private bool IsFirstButtonHeader
		{
			get
			{
				// Default means "not yet computed". If there is no header area or control, the
				// value stays Default and is retried on the next read.
				if (this.showNavigateBackButton == DefaultableBoolean.Default)
				{
					ColumnHeaderAreaUIElement columnHeaderArea = 
						this.GetAncestor(typeof(ColumnHeaderAreaUIElement)) as ColumnHeaderAreaUIElement;
					if (columnHeaderArea == null)
						return false;

					UltraTimelineView control = this.TimelineView;
					if (control == null)
						return false;

					this.showNavigateBackButton = control.ScrollManager.IsFirstButtonHeader(columnHeaderArea, this) ? 
						DefaultableBoolean.True : DefaultableBoolean.False;
				}
					
				return this.showNavigateBackButton == DefaultableBoolean.True;
			}
		}

		#endregion IsFirstButtonHeader

		#region IsLastButtonHeader

		private bool IsLastButtonHeader
		{
			get
			{
				if (this.showNavigateForwardButton == DefaultableBoolean.Default)
				{
					ColumnHeaderAreaUIElement columnHeaderArea = 
						this.GetAncestor(typeof(ColumnHeaderAreaUIElement)) as ColumnHeaderAreaUIElement;
					if (columnHeaderArea == null)
						return false;

					UltraTimelineView control = this.TimelineView;
					if (control == null)
						return false;

					this.showNavigateForwardButton = control.ScrollManager.IsLastButtonHeader(columnHeaderArea, this) ? 
						DefaultableBoolean.True : DefaultableBoolean.False;
				}

				return this.showNavigateForwardButton == DefaultableBoolean.True;
			}
		}

		#endregion IsLastButtonHeader

		#region BorderSides

		/// <summary>
		/// Returns or sets the border sides that will be drawn around this element.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return this.borderSides;
			}
			set
			{
				// Border sides are fixed by Initialize for each layout pass; setting them directly
				// is rejected.
				throw new NotSupportedException();
			}
		}

		#endregion BorderSides

		#region PositionChildElements

		internal override void PositionChildElements(
			UltraTimelineView control, ControlMetrics metrics, UIElementsCollection oldElements, System.Drawing.Rectangle rectInsideBorders)
		{
			// Primary-interval headers never show date navigation buttons, whatever the interval's
			// setting.
			bool isPrimaryInterval =
				this.dateTimeInterval == control.PrimaryInterval;

			TimelineViewDateNavigationButtonVisibility navigationButtonVisibility = 
				isPrimaryInterval ? 
				TimelineViewDateNavigationButtonVisibility.Hide : 
				this.dateTimeInterval.DateNavigationButtonVisibilityResolved;

			TextUIElement textElement = UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true) as TextUIElement;
			ImageUIElement imageElement = UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true) as ImageUIElement;

			// Both buttons have the same type, so the previous and next roles come only from the
			// order of these two lookups.
			DateNavigationButtonUIElement prevElement = !isPrimaryInterval && navigationButtonVisibility != TimelineViewDateNavigationButtonVisibility.Hide ?
				UIElement.ExtractExistingElement(oldElements, typeof(DateNavigationButtonUIElement), true) as DateNavigationButtonUIElement : null;
			DateNavigationButtonUIElement nextElement = !isPrimaryInterval && navigationButtonVisibility != TimelineViewDateNavigationButtonVisibility.Hide ?
				UIElement.ExtractExistingElement(oldElements, typeof(DateNavigationButtonUIElement), true) as DateNavigationButtonUIElement : null;

			AppearanceData appearance = new AppearanceData();
			// Only the text and image positioning properties are resolved here; the full
			// appearance is resolved in InitAppearance.
			AppearancePropFlags requestedProps = AppearanceManager.TextAndImagePositioningProperties;

			RoleState state = ToRoleState(this.HeaderState);

			// Resolve the appeance of the header. Note that we're passing false for the
			// active column parameter as we don't want to highlight a column that has been
			// selected but whose owner does not have focus.
			control.AppearanceManager.ResolveColumnHeaderAppearance(
				this.dateTimeInterval, this.startTime, ref appearance, ref requestedProps, state, false);

			System.Drawing.Size imageSize = control.ColumnHeaderImageSizeResolved;

            // This default text may be replaced by the ColumnHeaderInitializing handler below.
            string text = this.dateTimeInterval.FormatDateRange(this.startTime, this.endTime);

            // Fire the Initializing event to allow for the customization of the display string.
            ColumnHeaderInitializingEventArgs e = new ColumnHeaderInitializingEventArgs(
                this, this.startTime, this.endTime, text);

            control.EventManager.FireEvent(TimelineViewEventIds.ColumnHeaderInitializing, e);

            // Check the new text and customize the appearance data object reference if the event was handled.
            text = e.Text;

            // The event's appearance is kept for InitAppearance. During positioning only its image
            // is used, so the image slot is sized.
            this.customAppearanceData = e.AppearanceData;

            if (this.customAppearanceData.HasValue)
            {
                AppearanceData tempAppearance = this.customAppearanceData.Value;
                
                // If an image was provided, we'll use it here, but we don't want to merge any additional information
                // from the appearance data, since it might screw up our appearance data resolution
                if (null != tempAppearance.Image)
                    appearance.Image = this.customAppearanceData.Value.Image;
            }
            
            // Measure the (possibly customized) text of the header
            System.Drawing.Size textSize = metrics.ColumnMetrics[this.dateTimeInterval].GetHeaderTextSize(text);

            // The list order is previous then next; either entry may be null when buttons are
            // hidden or not yet created.
            List<DateNavigationButtonUIElement> buttons = new List<DateNavigationButtonUIElement>();
            buttons.Add(prevElement);
            buttons.Add(nextElement);

            // && binds tighter than ||. A button shows on every header with ShowOnAllHeaders, or
            // only on the first or last button header with ShowOnFirstAndLastHeader. For the
            // primary interval the visibility is Hide, so both flags are false.
            ElementUtilities.NavigationButtonInfo navInfo = new ElementUtilities.NavigationButtonInfo(
                buttons,
                !isPrimaryInterval && navigationButtonVisibility == TimelineViewDateNavigationButtonVisibility.ShowOnAllHeaders ||
                this.IsFirstButtonHeader && navigationButtonVisibility == TimelineViewDateNavigationButtonVisibility.ShowOnFirstAndLastHeader,
            !isPrimaryInterval && navigationButtonVisibility == TimelineViewDateNavigationButtonVisibility.ShowOnAllHeaders ||
                this.IsLastButtonHeader && navigationButtonVisibility == TimelineViewDateNavigationButtonVisibility.ShowOnFirstAndLastHeader,
                DateNavigationButtonUIElement.ElementSize,
                DateNavigationButtonUIElement.ElementPadding);

			ElementUtilities.HeaderElementPositioningInfo headerPosInfo = 
                new ElementUtilities.HeaderElementPositioningInfo(
                textElement, imageElement, text, appearance, 
				this.dateTimeInterval.HeaderTextOrientation, textSize, 
				System.Drawing.Size.Empty, imageSize, UltraTimelineView.HeaderImagePadding, navInfo);

			ElementUtilities.HeaderElementPositioningHelper(control, this, headerPosInfo);
		}

		#endregion PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance data for this element.
		/// </summary>
		/// <param name="appearance">AppearanceData object that holds the resolved and unmerged properties.</param>
		/// <param name="requestedProps">AppearancePropFlags enum specifying which properties are being requested for the appearance.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            // Merge in the appearance provided through the ColumnHeaderInitializing event, ignoring its font size.
            if (this.customAppearanceData.HasValue)
            {
                // A copy is taken so zeroing the font size does not alter the stored custom
                // appearance.
                AppearanceData customAppearance = this.customAppearanceData.Value;

                if (customAppearance.HasFontData)
                    customAppearance.FontData.SizeInPoints = 0f;

                // The custom appearance is merged before the general resolution below, so it is
                // applied first.
                AppearanceData.Merge(ref appearance, ref customAppearance, ref requestedProps);
            }

            // The remaining appearance comes from the general appearance resolution,
            // which handles date range look ups.
            UltraTimelineView control = this.TimelineView;

			// Only primary-interval headers reflect the header state; secondary headers always
			// resolve as Normal.
			RoleState state = (this.dateTimeInterval == control.PrimaryInterval) ? ToRoleState(this.HeaderState) : RoleState.Normal;

			control.AppearanceManager.ResolveColumnHeaderAppearance(this.dateTimeInterval, this.startTime, ref appearance, ref requestedProps, state, false);
		}

		#endregion InitAppearance

		#region GetContext

		/// <summary>
		/// Returns the context for this element.
		/// </summary>
		/// <param name="type">The type of object requested.</param>
		/// <param name="checkParentElementContexts">A boolean indicating whether to check the elment context of the parent.</param>
		/// <returns></returns>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			if (null == type)
				return null;

			// IsAssignableFrom also matches base types and interfaces of DateTime, such as object,
			// so a request for any of them returns the start time and never reaches the base
			// context.
			if (typeof(System.DateTime) == type || type.IsAssignableFrom(typeof(System.DateTime)))
				return this.startTime;

			if (typeof(DateTimeRange) == type || type.IsSubclassOf(typeof(DateTimeRange)))
				return this.DateTimeRange;

			// If the interval is not of the requested kind, "as" gives null and the request does
			// not fall through to the base context.
			if (typeof(TimeInterval) == type || type.IsSubclassOf(typeof(TimeInterval)))
				return this.dateTimeInterval as TimeInterval;

			if (typeof(DateInterval) == type || type.IsSubclassOf(typeof(DateInterval)))
				return this.dateTimeInterval as DateInterval;

			if (typeof(DateTimeInterval) == type || type.IsSubclassOf(typeof(DateTimeInterval)))
				return this.dateTimeInterval;

			return base.GetContext(type, checkParentElementContexts);
		}

		#endregion GetContext

		#region AdjustmentSupport

		internal override HeaderAdjustmentSupport AdjustmentSupport
		{
			get
			{
				UltraTimelineView control = this.TimelineView;
				// Resizing is limited to primary-interval headers, like DoubleClick and
				// DefaultAction.
				if (control == null || this.dateTimeInterval != control.PrimaryInterval)
					return HeaderAdjustmentSupport.None;

				// Support column resizing if enabled
				if ((TimelineViewColumnSizing.Header & this.TimelineView.ColumnSizing) != TimelineViewColumnSizing.Header)
					return HeaderAdjustmentSupport.None;

				// Only the right edge can be dragged; see
				// SupportsLeftRightAdjustmentsFromLeftBorder.
				return HeaderAdjustmentSupport.Right;
			}
		}

		#endregion AdjustmentSupport

		#region Base Class Overrides

		#region OnElementAdjustmentStart
		
		/// <summary>
		/// Performs some operations when this UIElement's border is clicked on to resize.
		/// </summary>
		/// <param name="isUpDownAdjustment"></param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder"></param>
		/// <param name="isLeftRightAdjustment"></param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder"></param>
		protected override void OnElementAdjustmentStart(
			bool isUpDownAdjustment,
			bool initialUpDownAdjustmentPointInBottomBorder,
			bool isLeftRightAdjustment,
			bool initialLeftRightAdjustmentPointInRightBorder)
		{
			// This flag is used to prevent this element from making any changes if it was not actually resized.
			this.hasBeenAdjusted = false;

			// The drag starts from the current width, which is passed as both the old and new
			// width in the Beginning phase.
			this.lastResizeWidth = this.Rect.Width;

			RectDelegate deleg = delegate(System.Drawing.Rectangle rect)
			{
				this.InvertRect(rect);
			};

            // When the adjustment starts, pass in the starting width.
            if (!this.TimelineView.ColumnResizingHelper(this, deleg,
                UIActionNotification.TimelineViewAdjustableElementResizingPhase.Beginning,
                Infragistics.Win.UIActionNotification.UIAction.Adjusting, this.lastResizeWidth, this.lastResizeWidth))
            {
				// If the control refuses the start, the resize ends as canceled so the drawn line
				// is erased and the state reset.
				this.EndResize(true);
                return;
            }
        }

		#endregion OnElementAdjustmentStart

		#region OnElementAdjusted

		/// <summary>
		/// Performs some operations when mouse is released after resizing.
		/// </summary>
		/// <param name="delta"></param>
		public override void OnElementAdjusted(System.Drawing.Point delta)
		{
			this.EndResize(false);
			base.OnElementAdjusted( delta );
		}

		#endregion OnElementAdjusted

		#region OnCaptureAborted

		/// <summary>
		/// Performs some operations when the binding is released.
		/// </summary>
		protected override void OnCaptureAborted()
		{
			// When the resize is being canceled in code, the Canceling notification is skipped;
			// the cleanup below still runs.
			if (false == this.IsCancelingResizeProgrammatically)
			{
				RectDelegate deleg = delegate(System.Drawing.Rectangle rect)
				{
					this.InvertRect(rect);
				};

				this.TimelineView.ColumnResizingHelper(this, deleg, Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.TimelineViewAdjustableElementResizingPhase.Canceling, 
					Infragistics.Win.UIActionNotification.UIAction.AdjustmentCanceled, null, null);
			}

			// EndResize erases the resize line at lastResizeWidth, so it must run before that
			// value is lost.
			this.EndResize(true);
			base.OnCaptureAborted();
		}

		#endregion OnCaptureAborted

		#region OnNewDeltaX

		/// <summary>
		/// Performs some operations when the border is dragged to resize.
		/// </summary>
		/// <param name="newDeltaX"></param>
		protected override void OnNewDeltaX(int newDeltaX)
		{
			// This flag is used to prevent this element from making any changes if it was not actually resized.
			this.hasBeenAdjusted = true;

			// The width is measured from the header's current rect. For example, width 100 and
			// delta 20 give 120.
			int newWidth = this.Rect.Width + newDeltaX;

			RectDelegate deleg = delegate(System.Drawing.Rectangle rect)
			{
				this.InvertRect(rect);
			};

            if (this.TimelineView.ColumnResizingHelper(this, deleg, UIActionNotification.TimelineViewAdjustableElementResizingPhase.Continuing,
                Infragistics.Win.UIActionNotification.UIAction.Resizing, this.lastResizeWidth, newWidth))
            {
                // Only widths the control accepts are recorded, so the Ending phase in
                // ApplyAdjustment reports the last accepted width.
                this.lastResizeWidth = newWidth;
            }
            else
            {
                this.EndResize(true);
            }
        }

		#endregion OnNewDeltaX

		#region ApplyAdjustment
		
		/// <summary>
		/// Performs some operations after releasing the border.
		/// </summary>
		/// <param name="delta"></param>
		public override void ApplyAdjustment(System.Drawing.Point delta)
		{
			// We should not make any changes if we did nothing during the drag operation.
			if (this.hasBeenAdjusted == false)
				return;

			RectDelegate deleg = delegate(System.Drawing.Rectangle rect)
			{
				this.InvertRect(rect);
			};

			this.TimelineView.ColumnResizingHelper(this, deleg, 
				Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.TimelineViewAdjustableElementResizingPhase.Ending, 
				Infragistics.Win.UIActionNotification.UIAction.AdjustmentCompleted, this.lastResizeWidth, this.lastResizeWidth);
		}

		#endregion ApplyAdjustment

		#region GetAdjustmentRange
		
		/// <summary>
		/// Gets the adjustment range of the UIElement
		/// </summary>
		/// <param name="cursorPos">Mouse cursor position</param>
		/// <param name="range">Range of resizing of the UIElement</param>
		public override void GetAdjustmentRange(System.Drawing.Point cursorPos, out UIElementAdjustmentRangeParams range)
		{
			UltraTimelineView control = this.TimelineView;
			ControlMetrics metrics = control.Metrics;
			System.Drawing.Rectangle cRectInsideBorders = metrics.ClientArea;

			range = new UIElementAdjustmentRangeParams();

			// A negative limit for shrinking. For example, width 120 and a minimum of 40 give -80,
			// so the header stays at least 40 wide.
			range.maxDeltaLeft = (this.Rect.Width - control.MinimumColumnResizeWidthResolved) * -1;
			// Growing is limited by the distance from the cursor to the right edge of the client
			// area.
			range.maxDeltaRight = cRectInsideBorders.Right - cursorPos.X;
			range.maxDeltaUp = 0;
			range.maxDeltaDown = 0;
		}
		
		#endregion GetAdjustmentRange

		#region SupportsLeftRightAdjustmentsFromLeftBorder
		
		/// <summary>
		/// Returns a bool indicating if left-right adjustment should be allowed from the left border;
		/// overridden to return false since we only support adjustment from the right border
		/// </summary>
		protected override bool SupportsLeftRightAdjustmentsFromLeftBorder
		{
			get
			{
				return false;
			}
		}

		#endregion SupportsLeftRightAdjustmentsFromLeftBorder

		#region EndResize

		/// <summary>
		/// Performs all operations required to finish a resizing operation
		/// </summary>
		/// <param name="canceled">
		/// <p class="body">
		/// True from recursive calls within this method
		/// </p>
		/// </param>
		internal override void EndResize(bool canceled)
		{
			// lastResizeWidth must still hold the drawn position when the line is inverted; it is
			// reset to 0 only afterwards.
			this.hasBeenAdjusted = false;
			this.InvertResizeRect(this.lastResizeWidth);
			this.lastResizeWidth = 0;

			base.EndResize(canceled);
		}

		#region InvertResizeRect

		private void InvertResizeRect(int resizeWidth)
		{
			UltraTimelineView control = this.TimelineView;
			ControlMetrics metrics = control.Metrics;
			System.Drawing.Rectangle cRectInsideBorders = metrics.ClientArea;

			// A 1-pixel vertical line over the full client height at the dragged edge. Inverting
			// it twice restores the pixels, so erasing must use the same width that drew it.
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(
				this.Rect.X + resizeWidth,
				cRectInsideBorders.Top,
				1,
				cRectInsideBorders.Height);
            
			this.InvertRect(rect);
		}

        #endregion //InvertResizeRect

        #endregion //EndResize

        #region GetAdjustableCursor

        /// <summary>
		///  Returns the appropriate cursor for the specified point, based on the result of PointInAdjustableArea(point). 
		/// </summary>
		/// <param name="point">Mouse cursor point</param>
		/// <returns>The cursor that represents this UIElement</returns>
		public override Cursor GetAdjustableCursor(System.Drawing.Point point)
		{
			UltraTimelineView tlv = this.TimelineView;
			if (tlv != null &&
                (tlv.ColumnSizing & TimelineViewColumnSizing.Header) == TimelineViewColumnSizing.Header &&
				this.PointInAdjustableArea(point))
			{
				// If it has anything but a value of None we should return VSplit
				if (tlv.ColumnAutoSizingResolved != TimelineViewColumnAutoSizing.None)
					return Cursors.VSplit;
			}

			return base.GetAdjustableCursor(point);
		}

		#endregion GetAdjustableCursor

		#region OnDoubleClick

		/// <summary>
		/// Performs some actions when the UIElement is double clicked by the user
		/// </summary>
		/// <param name="adjustableArea">Boolean specifying if the user clicked on the adjustable area.</param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			bool wasHandled = false;

			UltraTimelineView tlv = this.TimelineView;
			if (tlv != null &&
				adjustableArea &&
                // Column headers can be displayed in a secondary interval, so only autosize when we are dealing with the primary interval.
                this.dateTimeInterval.IsPrimaryInterval)
			{
				TimelineViewColumnAutoSizing autosize = tlv.ColumnAutoSizingResolved;
				if (autosize != TimelineViewColumnAutoSizing.None)
				{
					// Double-click on the resize edge autosizes the column. If that is not
					// handled, the base double-click behavior runs.
					wasHandled = tlv.ColumnAutoSizingHelper(
						this, 
						autosize, 
						Infragistics.Win.UIActionNotification.UIAction.DoubleClicked);
				}
			}
			
			if (false == wasHandled)
				base.OnDoubleClick(adjustableArea);
		}

		#endregion OnDoubleClick

		#region ToolTipText

		/// <summary>
		/// Returns the default Tooltip text for this element
		/// </summary>
		protected override string ToolTipText
		{
			get
			{
                //Date would be hot spot element's child so copy value from there
				UIElement element = this.GetDescendant(typeof(TextUIElement));
				if ( null == element )
					return base.ToolTipText;

				return ((TextUIElementBase)element).Text;
			}
		}

		#endregion ToolTipText

		#endregion Base Class Overrides

		#region Section 508

		#region RoleID

		internal override int RoleID
		{
			get
			{
				// use the primary interval's defaults if appropriate
				return this.dateTimeInterval.IsPrimaryInterval ?
					(int)DateTimeIntervalAppStylingRole.ColumnHeader :
					(int)this.dateTimeInterval.ColumnHeaderAppStylingRole;
			}
		}

		#endregion RoleID

        #region CreateAccessibleObjectInstance

        internal override AccessibleObject CreateAccessibleObjectInstance()
        {
            AccessibleObjectWrapper wrapper = new ColumnHeaderAccessibleObject(this, this.dateTimeInterval);

            if (null == wrapper)
                return null;

            return wrapper.AccessibleObject;
        }
        #endregion CreateAccessibleObjectInstance

        #endregion // Section 508
    }
}
