namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
    using Infragistics.Win.UltraWinSchedule.TimelineView;
    using Infragistics.Win.UIActionNotification;

    #region ColumnAutoSizingEventArgs Class

    /// <summary>
    /// Provides data for an event raised prior to a column header being auto resized either via code or user interaction.
    /// </summary>
	public class ColumnAutoSizingEventArgs : UIActionCancelableEventArgs
	{
        #region Constructor

        /// <summary>
        /// Derives from the cancelable base, unlike ColumnAutoSizedEventArgs, because it is raised
        /// before the auto size is applied. newColumnWidth is the proposed width and is stored
        /// without a range check.
        /// </summary>
        internal ColumnAutoSizingEventArgs( UIAction action, ColumnHeaderUIElement element, int newColumnWidth )
            : base( action ) 
		{
            this.element = element;
            this.newColumnWidth = newColumnWidth;
		}

        #endregion // Constructor

        #region Properties
        #region Element

        /// <summary>
		/// The element being resized.
		/// </summary>
		public ColumnHeaderUIElement Element
		{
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

        #endregion // Properties

        #region Data

        /// <summary>
        /// Set only in the constructor, so the values cannot change between handlers.
        /// </summary>
        private ColumnHeaderUIElement element;
        private int newColumnWidth;

        #endregion // Data
	}

	#endregion // ColumnAutoSizingEventArgs Class
}
