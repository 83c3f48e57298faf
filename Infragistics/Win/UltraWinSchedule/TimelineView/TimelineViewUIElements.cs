namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    #region UltraTimelineViewUIElement Class

    /// <summary>
    /// The main UI element of the timeline view control.
    /// </summary>
    public class UltraTimelineViewUIElement : Infragistics.Win.ControlUIElementBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="timeLineView">UltraTimelineView control</param>
        public UltraTimelineViewUIElement(UltraTimelineView timeLineView)
            :
            base(timeLineView, timeLineView)
        {

        }

        #region Properties

        #region BackgroundImage

        /// <summary>
        /// Left empty so that no background image is drawn for the control area; removing this
        /// override brings back the base drawing.
        /// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }

        #endregion // BackgroundImage

        #region BorderStyle

        /// <summary>
        /// Gets the border style (read only).
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Read from the control on every access, so changing the control's BorderStyle
                // changes this element with no extra update.
                return this.TimelineView.BorderStyle;
            }
        }

        #endregion // BorderStyle

        #region BorderSides
        /// <summary>
        /// Gets a value indicating which border sides are currently visible for this border element.
        /// </summary>
        /// <seealso cref="Border3DSide"/>
        /// <seealso cref="BorderStyle"/>
        public override Border3DSide BorderSides
        {
            get
            {
                // All four sides are drawn, whatever the border style.
                return Border3DSide.All;
            }
        }

        #endregion // Border

        #region ChildElementArrayCapacity

        /// <summary>
        /// Gets the initial size of the array that holds child UI element instances.
        /// </summary>
        protected override int ChildElementArrayCapacity
        {
            // Only the starting array size. PositionChildElements adds at most three children.
            get { return 6; }
        }

        #endregion // ChildElementArrayCapacity

        #endregion // Properties

        #region Methods

        #region InitAppearance

        /// <summary>
        /// Called to initialize the appearance settings from which drawing will take place.
        /// </summary>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The propertis to resolve.</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Works on a masked copy limited to control-level properties, so the caller's
			// requestedProps stays unchanged whatever the helper does to the flags.
			AppearancePropFlags resolveProps = requestedProps & AppearanceManager.ControlElementProperties;

			this.TimelineView.AppearanceManager.ResolveControlAppearanceHelper( ref appearance, ref resolveProps );
		}

        #endregion // InitAppearance

        #region OnPreMouseDown

        /// <summary>
        /// Handles the pre mouse down event for this element.
        /// </summary>
        /// <param name="msgInfo">The MouseMessageInfo with the details for the mouse down event.</param>
        /// <returns>Returns true if the base element should not handle the event.</returns>
        protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
        {
            // first we need to set focus to its parent control
            UltraTimelineView timelineView = this.Control as UltraTimelineView;
            // Focus is taken only when the control is enabled and neither it nor a child already
            // has focus. Returning false lets the base still process the mouse down.
            if (timelineView.Enabled && !timelineView.ContainsFocus)
                ScheduleUtilities.FocusIGControl(timelineView);
            return false;
        }
        #endregion // OnPreMouseDown

        #region CurrentState
        protected override long CurrentState
        {
            get { return (int)this.TimelineView.CurrentState; }
        }
        #endregion // CurrentState

        #region KeyActionMappings

        protected override KeyActionMappingsBase KeyActionMappings
        {
            get
            {
                return this.TimelineView.KeyActionMappings;
            }
        }
        #endregion // KeyActionMappings

        #region PerformKeyAction
        /// <summary>
        /// Performs an action based on the user's input.
        /// </summary>
        /// <param name="actionCode">The <see cref="UltraTimelineViewAction"/> to perform.</param>
        /// <param name="shift">A boolean indicating whether the shift key is being held down.</param>
        /// <param name="control">A boolean indicating whether the control key is being held down.</param>
        /// <returns>True if the action was performed; otherwise false.</returns>
        protected override bool PerformKeyAction(System.Enum actionCode, bool shift, bool control)
        {
            // Every key action is reported to the control as user-initiated.
            return this.TimelineView.PerformActionHelper((UltraTimelineViewAction)actionCode, shift, control, Infragistics.Win.UIActionNotification.UIAction.User);
        }
        #endregion // PerformKeyAction

        #region IsPrint

        /// <summary>
        /// Indicates if the element is used for printing.
        /// </summary>	
        public override bool IsPrint
        {
            get
            {
                // Hard cast: Control must derive from UltraScheduleControlBase.
                return ((UltraScheduleControlBase)this.Control).IsPrint;
            }
        }
        #endregion //IsPrint

        #region PrintColorStyle

        /// <summary>
        /// Returns when colors are rendered when printing via ColorRenderMode.
        /// </summary>
        public override ColorRenderMode PrintColorMode
        {
            get 
            {
                UltraScheduleControlBase scheduleControl = (UltraScheduleControlBase)this.Control;
                // Without a print document, the base color mode applies.
                if (scheduleControl.PrintDocument != null)
                    return scheduleControl.PrintDocument.PrintColorStyle;

                return base.PrintColorMode;
            }
        }

        #endregion //PrintColorStyle

        
        #region UIRole
        /// <summary>
        /// Returns the AppStyling role that should be used to provide AppStyling values for this element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraTimelineView timelineView = this.TimelineView;

                UltraTimelineViewRole calendarRole = timelineView.ComponentRole as UltraTimelineViewRole;
                // With no UltraTimelineViewRole on the control, the element has no AppStyling
                // role.
                if (calendarRole == null)
                    return null;
                return calendarRole.GetRole( TimelineViewApplicationStylingRole.TimelineViewControlArea );
            }
        }
        #endregion UIRole

        #region PositionChildElements

        /// <summary>
        /// Rebuilds the children on every layout pass. ExtractExistingElement reuses elements from
        /// the previous pass, so there are at most three children: the client area, the horizontal
        /// bar and the vertical bar.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraTimelineView timelineView = this.TimelineView;
            UIElementsCollection childElements = base.ChildElements;

            this.childElementsCollection = null;

            Rectangle insideBorder = this.RectInsideBorders;
            ControlMetrics metrics = timelineView.Metrics;
            TimelineViewScrollManager scrollManager = timelineView.ScrollManager;
            // Any visibility setting other than Hide shows the horizontal bar.
            bool showHorzScrollBar = !(timelineView.ColumnScrollBarVisibility == TimelineViewColumnScrollBarVisibility.Hide);
			
            bool visible;

            // The return value decides whether the vertical bar element exists at all. The out
            // value only sets its Enabled state further down.
            bool showVertScrollBar = metrics.HasVerticalScrollBar( out visible  );

            ClientAreaUIElement clientArea =
                ClientAreaUIElement.ExtractExistingElement(childElements, typeof(ClientAreaUIElement), true) as ClientAreaUIElement;

            if (clientArea == null)
                clientArea = new ClientAreaUIElement(this);

            // set the rect of the data area
            clientArea.Rect = metrics.ClientArea;

            //add it to the list
            base.ChildElements.Add(clientArea);

            //below will allow user to show / hide either one of the vertical or horizontal scrollbars
            //Get the Horizontal ScrollBar if it's shown
            if (showHorzScrollBar)
            {
                Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollInfo = scrollManager.HScrollBarInfo;

                Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement hScrollBarUIElem = UIElement.ExtractExistingElement(childElements, typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement), true) as Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement;
                // Both bars are extracted by the same type, so the element found may be the other
                // bar. One with the wrong orientation is replaced by a new element.
                if (hScrollBarUIElem == null || hScrollBarUIElem.Orientation != Orientation.Horizontal)
                    hScrollBarUIElem = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement(this, scrollInfo);

                // set the rect of the horz scrollbar element
                int height = SystemInformation.HorizontalScrollBarHeight;
                Rectangle hScrollBarUIElemRect = insideBorder;
                hScrollBarUIElemRect.Height = height;
                // The horizontal bar takes the bottom strip. With both bars shown it is shortened
                // by the vertical bar's width, which leaves the corner empty. Example: inside rect
                // 0,0,400x300 with both bar sizes at 17 gives Y 283 and width 383.
                hScrollBarUIElemRect.Y = insideBorder.Bottom - height;
                if (showVertScrollBar)
                    hScrollBarUIElemRect.Width -= SystemInformation.VerticalScrollBarWidth;
                hScrollBarUIElem.Rect = hScrollBarUIElemRect;

                //add it to the list
                base.ChildElements.Add(hScrollBarUIElem);
            }

            //Get the Vertical ScrollBar if it's shown
            if (showVertScrollBar)
            {
                Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollInfo = scrollManager.VScrollBarInfo;

                Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement vScrollBarUIElem = UIElement.ExtractExistingElement(childElements, typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement), true) as Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement;
                if (vScrollBarUIElem == null || vScrollBarUIElem.Orientation != Orientation.Vertical)
                    vScrollBarUIElem = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement(this, scrollInfo);

                // set the height and width of the element
                int width = SystemInformation.VerticalScrollBarWidth;
                Rectangle vScrollBarUIElemRect = insideBorder;
                vScrollBarUIElemRect.Width = SystemInformation.VerticalScrollBarWidth;
                // The vertical bar takes the right strip and, when the horizontal bar is shown,
                // stops above it so the two never overlap.
                vScrollBarUIElemRect.X = insideBorder.Right - width;
                if (showHorzScrollBar)
                    vScrollBarUIElemRect.Height -= SystemInformation.HorizontalScrollBarHeight;
                vScrollBarUIElem.Rect = vScrollBarUIElemRect;

                // A vertical bar that is laid out but reported as not visible is still added, only
                // disabled.
                vScrollBarUIElem.Enabled = visible;
                
                //add it to the list
                base.ChildElements.Add(vScrollBarUIElem);
            }
        }

        #endregion //PositionChildElements

        #region OnBeforeDisplayToolTip

        protected override bool OnBeforeDisplayToolTip(IUltraControl ultraControl, UIElement element, ref ToolTipInfo toolTipInfo, ToolTipTrigger trigger)
        {
            return this.TimelineView.DisplayToolTipHelper(element, ref toolTipInfo);
        }

        #endregion // OnBeforeDisplayToolTip 

        #region TimelineView

        /// <summary>
        /// Returns the UltraTimelineView.
        /// </summary>
        public UltraTimelineView TimelineView
        {
            // Returns null when Control is not an UltraTimelineView.
            get { return this.Control as Infragistics.Win.UltraWinSchedule.UltraTimelineView; }
        }

        #endregion // TimelineView

        #endregion Methods
    }

    #endregion // UltraTimelineViewUIElement Class

}
