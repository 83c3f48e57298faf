namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
    using Infragistics.Win.UltraWinSchedule.TimelineView;
    using Infragistics.Win.UIActionNotification;

    #region ColumnAutoSizedEventArgs Class

    /// <summary>
    /// Provides data for an event raised after a column header has been auto sized either via code or user interaction.
    /// </summary>
	public class ColumnAutoSizedEventArgs : UIActionEventArgs
	{
        #region Constructor

        /// <summary>
        /// Internal, so only this assembly creates these args. The element is stored without a null
        /// check and the width without a range check, so handlers see exactly what the raiser
        /// passed.
        /// </summary>
        internal ColumnAutoSizedEventArgs( UIAction action, ColumnHeaderUIElement element, int columnWidth )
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
		public ColumnHeaderUIElement Element
		{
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

        /// <summary>
        /// Set only in the constructor, so every handler of one raise sees the same values.
        /// </summary>
        private ColumnHeaderUIElement element;
        private int columnWidth;        

        #endregion // Data
    }

    #endregion // ColumnAutoSizedEventArgs Class
}
