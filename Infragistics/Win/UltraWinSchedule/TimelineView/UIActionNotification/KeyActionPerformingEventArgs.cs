namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
    using Infragistics.Win.UltraWinSchedule.TimelineView;
    using Infragistics.Win.UIActionNotification;

    #region KeyActionPerformingEventArgs Class

    /// <summary>
    /// Provides data for an event raised prior to a key action being performed.
    /// </summary>
	public class KeyActionPerformingEventArgs : UIActionCancelableEventArgs
	{
        #region Constructor

        /// <summary>
        /// Derives from the cancelable base, unlike KeyActionPerformedEventArgs. The code is stored
        /// as given, with no check that it is a defined UltraTimelineViewAction value.
        /// </summary>
        internal KeyActionPerformingEventArgs( UIAction action, UltraTimelineViewAction actionCode )
            : base( action ) 
		{
            this.actionCode = actionCode;
		}

        #endregion // Constructor

        #region ActionCode

        /// <summary>
		/// The key action being performed.
		/// </summary>
		public UltraTimelineViewAction ActionCode
		{
			get { return this.actionCode; }
		}

        #endregion // ActionCode
        #region Data

        private UltraTimelineViewAction actionCode;
    
        #endregion // Data
    }

    #endregion // KeyActionPerformingEventArgs Class
}
