namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
    using Infragistics.Win.UltraWinSchedule.TimelineView;
    using Infragistics.Win.UIActionNotification;

    #region KeyActionPerformedEventArgs Class

    /// <summary>
    /// Provides data for an event raised after a key action has been performed.
    /// </summary>
	public class KeyActionPerformedEventArgs : UIActionEventArgs
	{
        #region Constructor

        /// <summary>
        /// Carries only the action code. It derives from the non-cancelable base because the action
        /// has already been performed.
        /// </summary>
        internal KeyActionPerformedEventArgs( UIAction action, UltraTimelineViewAction actionCode )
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

        /// <summary>
        /// An enum field accepts any underlying value, so an undefined UltraTimelineViewAction is
        /// passed through unchanged.
        /// </summary>
        private UltraTimelineViewAction actionCode;
    
        #endregion // Data
    }

    #endregion // KeyActionPerformedEventArgs Class
}
