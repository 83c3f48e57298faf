using System;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Event arguments associated with the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView.VisibleDateTimeRangeChanged"/> event.
    /// </summary>
    public class VisibleDateTimeRangeChangedEventArgs : EventArgs, IUIActionEventArgs
    {
        #region Fields

        private DateTimeRange range;
        private UIAction uiAction;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="VisibleDateTimeRangeChangedEventArgs"/> class.
        /// </summary>
        /// <param name="range">The current <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.DateTimeRange"/> displayed in the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView"/>.</param>
        public VisibleDateTimeRangeChangedEventArgs( DateTimeRange range )
            : this( range, UIAction.None )
        {
        }

        /// <summary>
        /// Internal, so only the control can attach the UI action that caused the range change.
        /// </summary>
        internal VisibleDateTimeRangeChangedEventArgs( DateTimeRange range, UIAction uiAction )
        {
            this.range = range;
            this.uiAction = uiAction;
        }

        #endregion // Constructor
        
        #region Properties

        /// <summary>
        /// Gets the current <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.DateTimeRange"/> displayed in the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView"/>.
        /// </summary>
        public DateTimeRange VisibleDateTimeRange
        {
            get { return this.range; }
        }
        #endregion Properties        
        
        #region IUIActionEventArgs Members

        /// <summary>
        /// This is an explicit implementation, so the action is visible only through
        /// IUIActionEventArgs.
        /// </summary>
        UIAction IUIActionEventArgs.Action
        {
            get { return this.uiAction; }
        }

        #endregion
    }
}
