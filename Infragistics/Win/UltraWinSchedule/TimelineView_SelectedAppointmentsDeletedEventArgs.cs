using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event arguments associated with the <see cref="UltraTimelineView.SelectedAppointmentsDeleted"/> event.
	/// </summary>
	public class SelectedAppointmentsDeletedEventArgs : EventArgs
    {
        #region Constructor
        /// <summary>
        /// Creates a new instance of the <see cref="SelectedAppointmentsDeletedEventArgs"/> class.
        /// </summary>
        public SelectedAppointmentsDeletedEventArgs()
        { }

        #endregion // Constructor
    }
}
