namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
    using Infragistics.Win.UltraWinSchedule.TimelineView;
    using Infragistics.Win.UIActionNotification;

    #region RowResizingEventArgs Class

    /// <summary>
    /// Provides data for an event raised prior to a row being resized either via code or user interaction.
    /// </summary>
	public class RowResizingEventArgs : UIActionCancelableEventArgs
	{
        #region Constructor

        /// <summary>
        /// As with ColumnResizingEventArgs, each instance holds one phase. newMaximumOwnersInView
        /// is the proposed owner count for that phase. It is stored without a check for zero or
        /// negative values, so handlers should not assume a usable count.
        /// </summary>
        internal RowResizingEventArgs( UIAction action, AdjustableUIElement element, TimelineViewAdjustableElementResizingPhase phase, int newMaximumOwnersInView )
            : base( action ) 
		{
            this.element = element;
            this.newMaximumOwnersInView = newMaximumOwnersInView;
            this.phase = phase;
		}

        #endregion // Constructor

        #region Properties
        #region Element

        /// <summary>
		/// The element being resized.
		/// </summary>
		public UIElement Element
		{
			// Exposed only as UIElement although the field is AdjustableUIElement. Cast back when
			// the adjustable members are needed.
			get { return this.element; }
		}

        #endregion //Element
        #region NewMaximumOwnersInView

        /// <summary>
        /// The new height of the row in terms of maximum owners in view.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The maximum number of calendar owners in view that can be displayed in any view along its vertical owner axis. See 
        /// <see cref="UltraTimelineView.MaximumOwnersInView"/>
        /// </p>
        /// </remarks>
        public int NewMaximumOwnersInView
		{
			get { return this.newMaximumOwnersInView; }
		}

        #endregion // NewMaximumOwnersInView
        #region ResizingPhase

        /// <summary>
        /// The phase of the resizing operation, i.e. start, resizing, end, etc.
        /// </summary>
        /// <seealso cref="TimelineViewAdjustableElementResizingPhase"/>
        public TimelineViewAdjustableElementResizingPhase Phase
        {
            get { return this.phase; }
        }

        #endregion // ResizingPhase
        #endregion // Properties

        #region Data

        private AdjustableUIElement element;
        private int newMaximumOwnersInView;
        private TimelineViewAdjustableElementResizingPhase phase;    
        #endregion // Data
	}

	#endregion // RowResizingEventArgs Class
}
