using System;
using System.Text;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Event arguments associated with the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView.SelectedAppointmentsDeleting"/> event.
    /// </summary>
    [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
    public class SelectedAppointmentsDeletingEventArgs : CancelEventArgs
    {
        #region Private Members

        private SelectedAppointmentsCollection selectedAppointments;
        private ReadOnlyAppointmentsCollection selectedAppointments_ReadOnly;
        private bool displayPrompt;
        private string message;

        #endregion
        
        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="SelectedAppointmentsDeletingEventArgs"/> class.
        /// </summary>
        /// <param name="selectedAppointments">
        /// A <see cref="SelectedAppointmentsCollection"/> containing all <see cref="Infragistics.Win.UltraWinSchedule.Appointment">Appointments</see> that are 
        /// currently selected in the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView"/> and about to be deleted.
        /// </param>
        /// <param name="displayPrompt">A <see cref="Boolean"/> indicating whether the prompt that is normally displayed for user verification should be displayed to the user.</param>
        public SelectedAppointmentsDeletingEventArgs( SelectedAppointmentsCollection selectedAppointments, bool displayPrompt )
        {
            // Stored as passed. The read-only view is built lazily on first access.
            this.selectedAppointments = selectedAppointments;
            this.displayPrompt = displayPrompt;
        }

        #endregion // Constructor

        #region Properties

        #region SelectedAppointments
        /// <summary>
        /// Gets a <see cref="ReadOnlyAppointmentsCollection"/> containing all <see cref="Infragistics.Win.UltraWinSchedule.Appointment">Appointments</see> that are 
        /// currently selected in the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView"/> and about to be deleted.
        /// </summary>
        public ReadOnlyAppointmentsCollection SelectedAppointments
        {
            get
            {
                // Built once and cached, so every read returns the same wrapper instance.
                if ( this.selectedAppointments_ReadOnly == null )
                    this.selectedAppointments_ReadOnly = ReadOnlyAppointmentsCollection.FromSelectedAppointmentsCollection( this.selectedAppointments );

                return this.selectedAppointments_ReadOnly; 
            }
        } 
        #endregion // SelectedAppointments

        #region DisplayPrompt

        /// <summary>
        /// Gets or sets whether the prompt that is normally displayed for user verification is displayed.
        /// </summary>
        public bool DisplayPrompt
        {
            get { return this.displayPrompt; }
            // Handlers can set this to false to suppress the verification prompt.
            set { this.displayPrompt = value; }
        } 
        #endregion // DisplayPrompt

        #region Message

        /// <summary>
        /// Gets or sets the text that is displayed in the message box that is normally displayed for user verification.
        /// </summary>
        public string Message
        {
            // Never returns null, even though null is stored internally to mean "not set".
            get { return this.message != null ? this.message : string.Empty; }
            // Setting null restores the localized default text. An empty string is kept as-is.
            set { this.message = value; }
        }

        /// <summary>
        /// Returns the text that should be displayed in the message box that is normally displayed for user verification.
        /// </summary>
        internal string MessageResolved
        {
            // Unlike Message, an unset value resolves to the localized default here instead of
            // empty.
            get { return this.message != null ? this.message
                                              : SR.GetString( "SelectedAppointmentsDeletingEventArgs_Default_Message_Text" ); }
        } 
        #endregion // Message

        #endregion // Properties
    }
}
