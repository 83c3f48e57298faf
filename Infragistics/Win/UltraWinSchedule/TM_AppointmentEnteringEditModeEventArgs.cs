namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Event arguments associated with the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView.AppointmentEnteringEditMode"/> event.
    /// </summary>
    public class AppointmentEnteringEditModeEventArgs : CancelableAppointmentEventArgs
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="AppointmentEnteringEditModeEventArgs"/> class.
        /// </summary>
        /// <param name="appointment">The <see cref="Infragistics.Win.UltraWinSchedule.Appointment"/> associated with the event.</param>
        public AppointmentEnteringEditModeEventArgs(Appointment appointment)
            : base(appointment)
        { }

        #endregion Constructor
    }
}
