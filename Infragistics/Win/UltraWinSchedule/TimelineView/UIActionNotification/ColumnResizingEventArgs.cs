namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
    using Infragistics.Win.UltraWinSchedule.TimelineView;
    using Infragistics.Win.UIActionNotification;

    #region ColumnResizingEventArgs Class

    /// <summary>
    /// Provides data for an event raised prior to a column being resized either via code or user interaction.
    /// </summary>
	public class ColumnResizingEventArgs : UIActionCancelableEventArgs
	{
        #region Constructor

        /// <summary>
        /// Each instance carries a single phase. A handler therefore tells the start, in-progress
        /// and end notifications of one resize apart by Phase, not by Element. newColumnWidth is
        /// the proposed width for that phase and is stored unchecked.
        /// </summary>
        internal ColumnResizingEventArgs( UIAction action, AdjustableUIElement element, TimelineViewAdjustableElementResizingPhase phase, int newColumnWidth )
            : base( action ) 
		{
            this.element = element;
            this.newColumnWidth = newColumnWidth;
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
			// Exposed as UIElement although the field is AdjustableUIElement, so a cast is needed
			// to reach the adjustable members.
			get { return this.element; }
		}

        #endregion //Element
        #region NewColumnWidth

        /// <summary>
		/// The new width of the column.
		/// </summary>
		public int NewColumnWidth
		{
			get { return this.newColumnWidth; }
		}

        #endregion // NewColumnWidth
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
        private int newColumnWidth;
        private TimelineViewAdjustableElementResizingPhase phase;    
        #endregion // Data
	}

	#endregion // ColumnResizingEventArgs Class
}
