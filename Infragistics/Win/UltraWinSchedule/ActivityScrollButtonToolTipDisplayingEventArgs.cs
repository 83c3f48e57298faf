using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents a <see cref="ToolTipEventArgs"/> for the <see cref="UltraTimelineView.ActivityScrollButtonToolTipDisplaying"/> event.
	/// </summary>
	public class ActivityScrollButtonToolTipDisplayingEventArgs : ToolTipEventArgs
	{
        /// <summary>
        /// This is never null after construction, so Direction and Owner can read through it
        /// without a check.
        /// </summary>
        private ActivityScrollButtonUIElement uiElement;

		/// <summary>
        /// Initializes a new instance of a <see cref="ActivityScrollButtonToolTipDisplayingEventArgs"/> object.
		/// </summary>
        /// <param name="uiElement"><see cref="UIElement"/> for which the tooltip is displayed</param>
		/// <param name="toolTipInfo"><see cref="ToolTipInfo"/> associated with the tooltip.</param>
		public ActivityScrollButtonToolTipDisplayingEventArgs(ActivityScrollButtonUIElement uiElement,
            ToolTipInfo toolTipInfo)
			: base(toolTipInfo)
		{
            if (uiElement == null)
                throw new ArgumentNullException("uiElement");

            this.uiElement = uiElement;
		}

        /// <summary>
        /// Returns the <see cref="ActivityScrollButtonUIElement"/>
        /// </summary>
        public ActivityScrollButtonUIElement UIElement
        {
            get { return this.uiElement; }
        }

		/// <summary>
        /// Returns the <see cref="ScrollButton"/> which will be scrolled when the associated button is clicked.
		/// </summary>
		public ScrollButton Direction
		{
			get { return this.uiElement.Direction; }
		}

		/// <summary>
        /// Returns the <see cref="Owner"/> associated with the button.
		/// </summary>
		public Owner Owner
		{
			get { return this.uiElement.Owner; }
		}
	}
}
