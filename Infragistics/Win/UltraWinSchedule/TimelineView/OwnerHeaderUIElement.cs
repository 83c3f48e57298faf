using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TimelineView.Section508;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	/// <summary>
	/// UIElement representing the owner header area.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// Owners are the rows of the TimelineView that display the Appoinements.
	/// </para>
	/// </remarks>
	public class OwnerHeaderUIElement : TimelineViewHeaderElementBase, IToolTipItem
	{
		#region Private Members

		private _OwnerResizeInfo resizeInfo = null;

		#endregion //Private Members
		
		#region Constructor

		/// <summary>
		/// Creates a new OwnerHeaderUIElement
		/// </summary>
		/// <param name="parent">Parent UI element with which this element is associated.</param>
		public OwnerHeaderUIElement(UIElement parent)
			: base(parent, Orientation.Vertical)
		{
		}

		#endregion //Constructor

		#region Base Class Overrides

		#region Owner

        /// <summary>
        /// Returns the <see cref="Owner"/> associated with this element.
        /// </summary>
        public Owner Owner
		{
			get
			{
				// This can be null when no Owner is in this element's context.
				// PositionChildElements and the accessible Name use it without a null check, so
				// they need an Owner.
				return this.GetContext( typeof( Owner ) ) as Owner;
			}
		}

		#endregion //Owner

		#region PositionChildElements

		internal override void PositionChildElements(UltraTimelineView control, ControlMetrics metrics, UIElementsCollection oldElements, System.Drawing.Rectangle rectElement)
		{
			// this code is also duplicated in the owner panel element
			Owner owner = this.Owner;

			// Existing child elements are reused from the old collection rather than recreated on
			// each layout.
			TextUIElement textElement = UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true ) as TextUIElement;

			ImageUIElement imageElement = UIElement.ExtractExistingElement( oldElements, typeof( ImageUIElement ), true ) as ImageUIElement;
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearanceManager.TextAndImagePositioningProperties;

			RoleState state = ToRoleState(this.HeaderState);

			// The active owner's header resolves with the Selected state. InitAppearance applies
			// the same rule, so the two must stay in step or layout and painting will disagree.
			if (owner == control.ActiveOwner)
				state |= RoleState.Selected;

			control.AppearanceManager.ResolveOwnerHeaderAppearance(
				owner, ref appearance, ref requestedProps, state, false );
	
			ElementUtilities.HeaderElementPositioningInfo headerPosInfo =
				new ElementUtilities.HeaderElementPositioningInfo( textElement, imageElement, owner.NameResolved,
				appearance, control.OwnerHeaderTextOrientationResolved, control.Metrics.GetOwnerHeaderTextSize( owner ),
				UltraTimelineView.OwnerHeaderTextPadding, control.OwnerHeaderImageSizeResolved, UltraTimelineView.HeaderImagePadding );

			ElementUtilities.HeaderElementPositioningHelper( control, this, headerPosInfo );
		}

		#endregion //PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance data for this element.
		/// </summary>
		/// <param name="appearance">AppearanceData object that holds the resolved and unmerged properties.</param>
		/// <param name="requestedProps">AppearancePropFlags enum specifying which properties are being requested for the appearance.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTimelineView control = this.TimelineView;
         
			RoleState state = ToRoleState(this.HeaderState);

			if (control.ActiveOwner == this.Owner)
				state |= RoleState.Selected;

			control.AppearanceManager.ResolveOwnerHeaderAppearance(this.Owner, 
				ref appearance, ref requestedProps, state, false);
		}

		#endregion //InitAppearance

		#region BorderSides

		/// <summary>
		/// Returns or sets the border sides that will be drawn around this element.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// Top, right and bottom borders are always drawn. The left border is added only
				// when the control itself has no border style.
				Border3DSide e = Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;

				UltraTimelineView tlv = this.Control as UltraTimelineView;

				if (null == tlv)
					return e;

                bool showLeftBorder = tlv.BorderStyle == UIElementBorderStyle.None;

                if (showLeftBorder)
				e |= Border3DSide.Left;

				return e;
			}
			set
			{
				// The sides are always derived from the control's border style, so they cannot be
				// set.
				throw new NotSupportedException();
			}
		}

		#endregion //BorderSides

		#region AdjustmentSupport

		internal override HeaderAdjustmentSupport AdjustmentSupport
		{
			get
			{
				// Support header resizing if enabled
				if ((TimelineViewOwnerSizing.Header & this.TimelineView.OwnerSizingResolved) != TimelineViewOwnerSizing.Header)
					return HeaderAdjustmentSupport.None;

				return HeaderAdjustmentSupport.Bottom;
			}
		}

		#endregion //AdjustmentSupport

		#region SupportsUpDownAdjustmentsFromPoint

		/// <summary>
		/// Returns a bool indicating if up-down adjustment should be allowed from the specified point.
		/// </summary>
		/// <param name="point">System.Drawing.Point object that contains the (X,Y) position of the point being checked for UI Element capabilities.</param>
		/// <returns>True if the point lies within the adjustable bottom border.</returns>
		public override bool SupportsUpDownAdjustmentsFromPoint(System.Drawing.Point point)
		{

			if (this.AdjustmentSupport == HeaderAdjustmentSupport.None)
				return false;

			System.Drawing.Rectangle r = this.Rect;

			// The grab strip is the bottom 3 pixels of the header. For example, with Rect.Y = 10
			// and Height = 20, Bottom is 30, so the strip covers rows 27 to 29.
			r.Y = r.Bottom - 3;
			r.Height = 3;

			bool retValue = r.Contains(point);

			// Every hit test overwrites the inherited flag, so it reflects only the last point
			// checked. The adjustment start relies on it to know whether the drag began in the
			// bottom border.
			initialUpDownAdjustmentPointInBottomBorder = retValue;

			return retValue;

		}

		#endregion //SupportsUpDownAdjustmentsFromPoint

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
			// The resize logic is handled by a common routine
			RectDelegate deleg = delegate(System.Drawing.Rectangle rect) 
			{ 
				this.InvertRect(rect); 
			};

			// If the helper refuses the Beginning phase, the resize is ended as canceled right
			// away, so no Continuing or Ending phase runs for this drag.
			if (false == this.TimelineView.OwnerResizingHelper( this, deleg, this.ResizeInfo, 
				Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.TimelineViewAdjustableElementResizingPhase.Beginning,
				Infragistics.Win.UIActionNotification.UIAction.Adjusting))
			{
				this.EndResize(true);
                return;
            }
        }

		#endregion //OnElementAdjustmentStart

		#region OnElementAdjusted

		/// <summary>
		/// Performs some operations when mouse is released after resizing.
		/// </summary>
		/// <param name="delta"></param>
		public override void OnElementAdjusted(System.Drawing.Point delta)
		{
			// The resize state is ended before the base class handles the adjustment, so the drag
			// feedback is gone before any relayout.
			this.EndResize(false);

			base.OnElementAdjusted( delta );
		}

		#endregion //OnElementAdjusted
		
		#region OnCaptureAborted

		/// <summary>
		/// Performs some operations when the binding is released.
		/// </summary>
		protected override void OnCaptureAborted()
		{
			// The resize logic is handled by a common routine
			if (false == this.IsCancelingResizeProgrammatically)
			{
				RectDelegate deleg = delegate(System.Drawing.Rectangle rect) 
				{ 
					this.InvertRect(rect); 
				};

				this.TimelineView.OwnerResizingHelper( this, deleg, this.ResizeInfo, 
					Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.TimelineViewAdjustableElementResizingPhase.Canceling,
					Infragistics.Win.UIActionNotification.UIAction.AdjustmentCanceled);
			}

			base.OnCaptureAborted();
		}

		#endregion //OnCaptureAborted
		
		#region OnNewDeltaY

		/// <summary>
		/// Performs some operations when the border is dragged to resize.
		/// </summary>
		/// <param name="newDeltaY"></param>
		protected override void OnNewDeltaY(int newDeltaY)
		{
			// The resize logic is handled by a common routine
			RectDelegate deleg = delegate(System.Drawing.Rectangle rect) 
			{ 
				this.InvertRect(rect); 
			};

			// A false result while dragging cancels the resize midway. Later drag steps then run
			// against a ResizeInfo that has already been ended.
			if (false == this.TimelineView.OwnerResizingHelper( this, deleg, this.ResizeInfo, 
				Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.TimelineViewAdjustableElementResizingPhase.Continuing,
				Infragistics.Win.UIActionNotification.UIAction.Resizing, newDeltaY))
			{
				this.EndResize(true);
			}
		}

		#endregion //OnNewDeltaY
		
		#region ApplyAdjustment

		/// <summary>
		/// Performs some operations after releasing the border.
		/// </summary>
		/// <param name="delta"></param>
		public override void ApplyAdjustment(System.Drawing.Point delta)
		{
			// The resize logic is handled by a common routine
			RectDelegate deleg = delegate(System.Drawing.Rectangle rect) 
			{ 
				this.InvertRect(rect); 
			};

			// Only the vertical part of the delta is applied. The horizontal part is ignored.
			this.TimelineView.OwnerResizingHelper( this, deleg, this.ResizeInfo, 
				Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.TimelineViewAdjustableElementResizingPhase.Ending,
				Infragistics.Win.UIActionNotification.UIAction.AdjustmentCompleted, delta.Y);
		}

		#endregion //ApplyAdjustment

		#region GetAdjustmentRange

		/// <summary>
		/// Gets the adjustment range of the UIElement
		/// </summary>
		/// <param name="cursorPos">Mouse cursor position</param>
		/// <param name="range">Range of resizing of the UIElement</param>
		public override void GetAdjustmentRange(System.Drawing.Point cursorPos, out UIElementAdjustmentRangeParams range)
		{
            // Initialize this structure first, otherwise it can hold invalid data
            // that is relied upon later
			range = new UIElementAdjustmentRangeParams();
			range.leftRightAdjustmentBar = Rectangle.Empty;
			range.upDownAdjustmentBar = Rectangle.Empty;

			UltraTimelineView control = this.TimelineView;
			ControlMetrics metrics = control.Metrics;

			System.Drawing.Rectangle cRectInsideBorders = Rectangle.Empty;
			int minHeight = 0;

			metrics.GetOwnerWidth( out cRectInsideBorders, out minHeight );

			// Horizontal limits are zero because owner headers resize only vertically.
			range.maxDeltaLeft = 0;
			range.maxDeltaRight = 0;
			// Both limits are offsets from the cursor, bounded by the owner area. With cursor Y =
			// 120, Top = 50 and Bottom = 400, the cursor can move up by -70 and down by 280.
			range.maxDeltaUp = cRectInsideBorders.Top - cursorPos.Y;
			range.maxDeltaDown = cRectInsideBorders.Bottom - cursorPos.Y;
		}

		#endregion //GetAdjustmentRange

		#region SupportsUpDownAdjustmentsFromTopBorder
		/// <summary>
		/// Returns a bool indicating if up-down adjustment should be allowed from the top border;
		/// overridden to return false since we only support adjustment from the bottom border
		/// </summary>
		protected override bool SupportsUpDownAdjustmentsFromTopBorder
		{
			get
			{
				// Resizing always comes from the bottom edge. Returning true here would let the
				// top border start an adjustment as well.
				return false;
			}
		}

		#endregion //SupportsUpDownAdjustmentsFromTopBorder

		#region ResizeInfo

		internal _OwnerResizeInfo ResizeInfo
		{
			// The resize state is created on first use and kept for the life of this element. All
			// phases of one drag share the same instance.
			get
			{
				if ( null == this.resizeInfo )
				{
					this.resizeInfo = new _OwnerResizeInfo();
				}
				return this.resizeInfo;
			}
        }

        #endregion //ResizeInfo

        #region EndResize

        /// <summary>
        /// Performs all operations required to end a resize operation
        /// </summary>
        /// <param name="canceled">
        /// <p class="body">
        /// If you plan to call EndResize recursively you can set this parameter to true
        /// from recursive calls within this method to avoid endless recursion.
        /// </p>
        /// </param>
        internal override void EndResize(bool canceled)
        {
            RectDelegate deleg = delegate(System.Drawing.Rectangle rect) 
            { 
                this.InvertRect(rect); 
            };


            // ResizeInfo is ended with the same inverting delegate used in every drag phase,
            // before the base class ends the resize.
            this.ResizeInfo.End(deleg);

            base.EndResize(canceled);
        }
        #endregion //EndResize

        #region ToolTipText

        /// <summary>
        /// Returns the default Tooltip text for this element
        /// </summary>
        protected override string ToolTipText
		{
			get
			{
                Owner owner = this.Owner;

				if (null == owner)
					return base.ToolTipText;

				return owner.ToString();
			}
		}

		#endregion //ToolTipText

		#endregion //Base Class Overrides
        
		#region Section 508 Compliance

		#region RoleID
		internal override int RoleID
		{
			get
			{
				// Row header suits our purposes just fine.
                // Use a constant so we can share this across multiple instances.
                return (int)DefaultRoleIDs.RowHeaderUIElementRole;
            }
		}

		#endregion //RoleID

		#region CreateAccessibleObjectInstance
		internal override AccessibleObject CreateAccessibleObjectInstance()
		{
			AccessibleObjectWrapper wrapper = new OwnerHeaderAccessibleObject(this);

			if (null == wrapper )
				return null;

			return wrapper.AccessibleObject;
		}
		#endregion //CreateAccessibleObjectInstance

		#region OwnerHeaderAccessibleObject
		/// <summary>
		/// Accessible object representing an owner header.
		/// </summary>
		public class OwnerHeaderAccessibleObject : TimelineViewHeaderElementBase.HeaderAccessibleObjectBase
		{

			#region Constructor
			/// <summary>
			/// Creates a new OwnerHeaderAccessibleObject
			/// </summary>
			/// <param name="element">The owner header element.</param>
			public OwnerHeaderAccessibleObject(  OwnerHeaderUIElement element )
				: base( element )
			{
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
					// owner objects don't have a Default action
					return null;
				}
			}

			/// <summary>
			/// Performs the default action of the object.
			/// </summary>
			public override void DoDefaultAction()
			{
				// owner object don't have a default action so do nothing.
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
					OwnerHeaderUIElement item = this.element as OwnerHeaderUIElement;

					// The element must be an OwnerHeaderUIElement with an Owner, or this getter
					// throws.
					return item.Owner.NameResolved;
				}
				set
				{
					base.Name = value;
				}
			}
			#endregion Name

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

				// Navigation is resolved by the control's accessible object manager and is limited
				// to owner targets.
				return tlv.AccessibleObjectManager.GetNavigationTarget (this.element, navdir, NavigationTargetType.Owner);
			}

			#endregion Navigate

			#region Role

			/// <summary>
			/// Returns the role of the object.
			/// </summary>
			public override AccessibleRole Role
			{
				// Row header suits our purposes just fine
				get
				{
					return AccessibleRole.RowHeader;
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
					OwnerHeaderUIElement ownerElement = this.element as OwnerHeaderUIElement;
					Owner owner = ownerElement != null ? ownerElement.Owner : null;

					// If owner is locked the control is read-only
					if (owner != null &&
						owner.Locked)
						state |= AccessibleStates.ReadOnly;

					// We should check the OwnerSizing of the control
					// to determine if we should be resizable
                    UltraTimelineView tlv = this.element.TimelineView;
                    // We want to use the OwnerSizing property of the control, not the OwnerSizingResolved property
					if (tlv != null && (tlv.OwnerSizing & TimelineViewOwnerSizing.Header) == TimelineViewOwnerSizing.Header)
						state |= AccessibleStates.Sizeable;

					// ReadOnly reflects a locked owner. Sizeable follows the unresolved
					// OwnerSizing, so it can differ from what AdjustmentSupport actually allows.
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

			#endregion Base Class Overrides
		}
		#endregion OwnerHeaderAccessibleObject

		#endregion Section 508 Compliance
	}
}
