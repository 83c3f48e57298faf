using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Represents an <see cref="EventArgs"/> for the <see cref="UltraTimelineView.ActivityScrollButtonClicked"/> event.
    /// </summary>
    public class ActivityScrollButtonClickedEventArgs : EventArgs, IUIActionEventArgs
    {
        /// <summary>
        /// The owner and action are stored as passed, with no null check.
        /// </summary>
        private Owner owner;
        private UIAction uiAction;
        /// <summary>
        /// The constructor is the only writer and always overwrites this default.
        /// </summary>
        private ScrollButton direction = ScrollButton.Down;

        /// <summary>
        /// Initializes a new instance of a <see cref="ActivityScrollButtonClickedEventArgs"/> object
        /// </summary>
        /// <param name="owner"><see cref="Infragistics.Win.UltraWinSchedule.Owner">Owner</see> associated with the activity scroll button that was clicked</param>
        /// <param name="uiAction">The <see cref="UIAction"/> which caused the scroll</param>
        /// <param name="direction"><see cref="ScrollButton"/> representing the direction to scroll</param>
        public ActivityScrollButtonClickedEventArgs(Owner owner, ScrollButton direction, UIAction uiAction)
        {
            this.owner = owner;
            this.direction = direction;
            this.uiAction = uiAction;
        }
        /// <summary>
        /// Returns the <see cref="ScrollButton"/> indicating the direction which will be scrolled
        /// </summary>
        public ScrollButton Direction
        {
            get { return this.direction; }
        }
        /// <summary>
        /// Returns the <see cref="Infragistics.Win.UltraWinSchedule.Owner">Owner</see> for which the scroll button was clicked.
        /// </summary>
        public Owner Owner
        {
            get { return this.owner; }
        }
        /// <summary>
        /// This is an explicit implementation, so the action is reachable only through
        /// IUIActionEventArgs and not as a public member of this class.
        /// </summary>
        UIAction IUIActionEventArgs.Action
        {
            get { return this.uiAction; }
        }
    }
}
