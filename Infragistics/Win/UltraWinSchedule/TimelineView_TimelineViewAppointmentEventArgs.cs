namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Event arguments associated with the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView.AppointmentEditModeExited"/> event.
    /// </summary>
    public class AppointmentEditModeExitedEventArgs : AppointmentEventArgs
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="AppointmentEditModeExitedEventArgs"/> class.
        /// </summary>
        /// <param name="appointment">The <see cref="Infragistics.Win.UltraWinSchedule.Appointment"/> associated with the event.</param>
        public AppointmentEditModeExitedEventArgs(Appointment appointment)
            : base(appointment)
        { }

        #endregion Constructor
    }
}
