namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Event arguments associated with the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView.AppointmentEditModeEntered"/> event.
    /// </summary>
    public class AppointmentEditModeEnteredEventArgs : AppointmentEventArgs
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="AppointmentEditModeEnteredEventArgs"/> class.
        /// </summary>
        /// <param name="appointment">The <see cref="Infragistics.Win.UltraWinSchedule.Appointment"/> associated with the event.</param>
        public AppointmentEditModeEnteredEventArgs(Appointment appointment)
            : base(appointment)
        { }

        #endregion Constructor
    }
}
