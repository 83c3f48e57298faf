namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
using Infragistics.Win.UIActionNotification;

#region ScrollEventArgs Class

/// <summary>
/// Provides data for a scroll event raised after a scroll has been performed on the control.
/// </summary>
public class ScrollEventArgs : UIActionEventArgs
{
        #region Constructor

        /// <summary>
        /// This is not the WinForms ScrollEventArgs. Only the Orientation and ScrollEventType
        /// values come from WinForms, and the base is UIActionEventArgs, so the scroll cannot be
        /// cancelled through these args.
        /// </summary>
        internal ScrollEventArgs(UIAction action, System.Windows.Forms.Orientation orientation, System.Windows.Forms.ScrollEventType scrollEventType)
            : base(action)
        {
            this.orientation = orientation;
            this.scrollEventType = scrollEventType;
        }

        #endregion // Constructor

        #region ScrollEventType

        /// <summary>
        /// The scroll event type.
        /// </summary>
        public System.Windows.Forms.ScrollEventType ScrollEventType
        {
            get { return scrollEventType; }
        }

        #endregion // ScrollEventType
        #region Orientation
		
		/// <summary>
        /// The scroll orientation.
		/// </summary>
		public System.Windows.Forms.Orientation Orientation
		{
			get { return orientation; }
		}
#endregion // Orientation

        #region Data
        private System.Windows.Forms.ScrollEventType scrollEventType;	
	    private System.Windows.Forms.Orientation orientation; 
       
        #endregion // Data

}
#endregion // ScrollEventArgs Class
}
