namespace Infragistics.Win.UltraWinGrid 
{
	using Infragistics.Shared;

	/// <summary>
	/// Contains information about a logical data 'page'. This is used when a Card is
	/// being swapped out of the display area and we want the new card displayed to
	/// exactly match the original card that was displayed
	/// </summary>
	internal class LogicalPageInfo
	{
		/// <summary>
		/// Fields are assigned only here and exposed through read-only properties, so a page's
		/// first row, layout and offset stay fixed once created.
		/// </summary>
		internal LogicalPageInfo( UltraGridRow firstRow, 
			LogicalPageLayoutInfo logicalPageLayoutInfo,
			int scrollOffset )
		{
			this.firstRow			  = firstRow;
            // Keeps what Copy() returns rather than the caller's own instance.
            this.logicalPageLayoutInfo = logicalPageLayoutInfo.Copy();
            this.scrollOffset = scrollOffset;
		}

		/// <summary>
		/// The first row to to display
		/// </summary>
		internal UltraGridRow FirstRow { get { return this.firstRow; } }

		/// <summary>
		/// The layout info to display for this logical page
		/// </summary>
		internal LogicalPageLayoutInfo LogicalPageLayoutInfo { get { return this.logicalPageLayoutInfo; } }
            
		/// <summary>
		/// The vertical offset for this logical page
		/// </summary>
		internal int ScrollOffset { get { return this.scrollOffset; } }

		private UltraGridRow		   firstRow;
		private LogicalPageLayoutInfo  logicalPageLayoutInfo;
		private int					scrollOffset;
	}
}
