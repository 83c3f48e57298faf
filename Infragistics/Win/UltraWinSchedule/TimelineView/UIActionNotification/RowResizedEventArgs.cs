namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
    using Infragistics.Win.UltraWinSchedule.TimelineView;
    using Infragistics.Win.UIActionNotification;

    #region RowResizedEventArgs Class

    /// <summary>
    /// Provides data for an event raised after a row has been resized either via code or user interaction.
    /// </summary>
	public class RowResizedEventArgs : UIActionEventArgs
	{
        #region Constructor

        /// <summary>
        /// The row size is reported as a count of owners, not pixels. maximumOwnersInView is stored
        /// as passed, with no check for zero or negative values.
        /// </summary>
        internal RowResizedEventArgs( UIAction action, AdjustableUIElement element, int maximumOwnersInView )
            : base( action ) 
		{
            this.element = element;			
            this.maximumOwnersInView = maximumOwnersInView;
		}

        #endregion // Constructor

        #region Element

        /// <summary>
		/// The element being resized.
		/// </summary>
		public UIElement Element
		{
			// The field is AdjustableUIElement but the property returns UIElement, so handlers
			// must cast to use the adjustable members.
			get { return this.element; }
		}
        #endregion // Element

        #region MaximumOwnersInView

        /// <summary>
        /// The new height of the row in terms of maximum owners in view.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The maximum number of calendar owners in view that can be displayed in any view along its vertical owner axis. See 
        /// <see cref="UltraTimelineView.MaximumOwnersInView"/>
        /// </p>
        /// </remarks>
        public int MaximumOwnersInView
		{
			get { return this.maximumOwnersInView; }
		}

        #endregion // MaximumOwnersInView
        #region Data

        private AdjustableUIElement element;
        private int maximumOwnersInView;        

        #endregion // Data
    }

    #endregion // RowResizedEventArgs Class
}
