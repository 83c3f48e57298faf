namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Event arguments associated with the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView.AppointmentExitingEditMode"/> event.
    /// </summary>
    public class AppointmentExitingEditModeEventArgs : CancelableAppointmentEventArgs
    {
        #region Fields

        /// <summary>
        /// The constructor always overwrites these initializers, so a null passed in stays null.
        /// </summary>
        private bool applyChanges = true;
        private string oldValue = string.Empty;
        private string newValue = string.Empty;

        #endregion Fields 

        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="AppointmentExitingEditModeEventArgs"/> class.
        /// </summary>
        /// <param name="appointment">The <see cref="Infragistics.Win.UltraWinSchedule.Appointment"/> associated with the event.</param>
        /// <param name="oldValue">The original subject of the <see cref="Infragistics.Win.UltraWinSchedule.Appointment"/>.</param>
        /// <param name="newValue">The new subject of the <see cref="Infragistics.Win.UltraWinSchedule.Appointment"/>.</param>
        /// <param name="applyChanges">Whether the new value is applied to the subject.</param>
        public AppointmentExitingEditModeEventArgs(Appointment appointment, string oldValue, string newValue, bool applyChanges)
            : base(appointment)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
            this.applyChanges = applyChanges;
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Gets the original subject of the <see cref="Infragistics.Win.UltraWinSchedule.Appointment"/>.
        /// </summary>
        public string OldValue
        {
            get { return this.oldValue; }
        }

        /// <summary>
        /// Gets and sets the new subject of the <see cref="Infragistics.Win.UltraWinSchedule.Appointment"/>.
        /// </summary>
        public string NewValue
        {
            get { return this.newValue; }
            set { this.newValue = value; }
        }

        /// <summary>
        /// Gets or sets whether the new value is applied to the <see cref="Infragistics.Win.UltraWinSchedule.Appointment.Subject"/>.
        /// </summary>
        public bool ApplyChanges
        {
            get { return this.applyChanges; }
            set { this.applyChanges = value; }
        }

        #endregion // Properties
    }
}
