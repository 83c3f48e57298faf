namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
    using Infragistics.Win.UltraWinSchedule.TimelineView;
    using Infragistics.Win.UIActionNotification;

    #region ColumnResizedEventArgs Class

    /// <summary>
    /// Provides data for an event raised after a column has been resized either via code or user interaction.
    /// </summary>
	public class ColumnResizedEventArgs : UIActionEventArgs
	{
        #region Constructor

        /// <summary>
        /// Takes an AdjustableUIElement rather than the ColumnHeaderUIElement the auto size args
        /// use, so the resized element need not be a column header.
        /// </summary>
        internal ColumnResizedEventArgs( UIAction action, AdjustableUIElement element, int columnWidth )
            : base( action ) 
		{
            this.element = element;			
            this.columnWidth = columnWidth;
		}

        #endregion // Constructor

        #region Element

        /// <summary>
		/// The element being resized.
		/// </summary>
		public UIElement Element
		{
			// The field keeps the narrower AdjustableUIElement type, but the property exposes only
			// UIElement. Handlers that need the adjustable members must cast back.
			get { return this.element; }
		}
        #endregion // Element

        #region ColumnWidth

        /// <summary>
        /// The new width of the column.
		/// </summary>
		public int ColumnWidth
		{
			get { return this.columnWidth; }
		}

        #endregion // ColumnWidth
        #region Data

        private AdjustableUIElement element;
        private int columnWidth;        

        #endregion // Data
    }

    #endregion // ColumnResizedEventArgs Class
}
