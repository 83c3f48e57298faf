using System;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
	
	#region Enums
	#region TimelineViewAdjustableElementResizingPhase
	/// <summary>
	/// Specifies the phase of resizing of an adjustable element in a <seealso cref="UltraTimelineView"/>.
	/// </summary>
	public enum TimelineViewAdjustableElementResizingPhase
	{
        /// <summary>
        /// The resize phase has not been set.
        /// </summary>
        None,

        /// <summary>
        /// The beginning of the resize phase.
        /// </summary>
        Beginning,

        /// <summary>
        /// The resize phase is continuing.
        /// </summary>
        Continuing,

        /// <summary>
        /// The resizing operation has been canceled.
        /// </summary>
        Canceling,

        /// <summary>
        /// The ending of the resize phase. 
        /// </summary>
        Ending
    }
    #endregion // TimelineViewAdjustableElementResizingPhase
	#endregion // Enums

	#region Delegates

	/// <summary>
	/// Defines the prototype for a method that handles the <seealso cref="UltraTimelineView.ColumnResizing"/> event.
	/// </summary>
	public delegate void ColumnResizingHandler(
		UltraTimelineView control,
		ColumnResizingEventArgs args);


	/// <summary>
	/// Defines the prototype for a method that handles the <seealso cref="UltraTimelineView.ColumnResized"/> event.
	/// </summary>
	public delegate void ColumnResizedHandler(
		UltraTimelineView control,
		ColumnResizedEventArgs args);


	/// <summary>
	/// Defines the prototype for a method that handles the <seealso cref="UltraTimelineView.ColumnAutoSizing"/> event.
	/// </summary>
	public delegate void ColumnAutoSizingHandler(
		UltraTimelineView control,
		ColumnAutoSizingEventArgs args);


	/// <summary>
	/// Defines the prototype for a method that handles the <seealso cref="UltraTimelineView.ColumnAutoSized"/> event.
	/// </summary>
	public delegate void ColumnAutoSizedHandler(
		UltraTimelineView control,
		ColumnAutoSizedEventArgs args);


	/// <summary>
	/// Defines the prototype for a method that handles the <seealso cref="UltraTimelineView.KeyActionPerforming"/> event.
	/// </summary>
	public delegate void KeyActionPerformingHandler(
		UltraTimelineView control,
		KeyActionPerformingEventArgs args);


	/// <summary>
	/// Defines the prototype for a method that handles the <seealso cref="UltraTimelineView.KeyActionPerformed"/> event.
	/// </summary>
	public delegate void KeyActionPerformedHandler(
		UltraTimelineView control,
		KeyActionPerformedEventArgs args);

	/// <summary>
	/// Defines the prototype for a method that handles the <seealso cref="UltraTimelineView.RowResizing"/> event.
	/// </summary>
	public delegate void RowResizingHandler(
		UltraTimelineView control,
		RowResizingEventArgs args);


	/// <summary>
	/// Defines the prototype for a method that handles the <seealso cref="UltraTimelineView.RowResized"/> event.
	/// </summary>
	public delegate void RowResizedHandler(
		UltraTimelineView control,
		RowResizedEventArgs args);


	/// <summary>
	/// Defines the prototype for a method that handles the <seealso cref="UltraTimelineView.Scroll"/> event.
	/// </summary>
	public delegate void ScrollHandler(
		UltraTimelineView control,
		ScrollEventArgs args);
    #endregion // Delegates

    
    #region Notification Type Enum
    /// <summary>
    /// Internal counterpart of the public delegates above, with one member per event declared on
    /// IUIActionNotifier and listed in the same order as those delegates. Values are implicit,
    /// running 0 through 8, so inserting or reordering a member shifts the value of every member
    /// after it.
    /// </summary>
    internal enum TimelineViewUINotification
	{
		/// <summary>
		/// Each action with a before and after event gets two adjacent members, the "-ing" one
		/// first and its "-ed" one next, mirroring the handler delegate pairs.
		/// </summary>
		ColumnResizing,

		ColumnResized,

		ColumnAutoSizing,

		ColumnAutoSized,

		/// <summary>
		/// Key actions follow the same pairing, with KeyActionPerformingHandler and
		/// KeyActionPerformedHandler as the matching delegates.
		/// </summary>
		KeyActionPerforming,

		KeyActionPerformed,

		/// <summary>
		/// Row resizing is paired the same way as column resizing, matching RowResizingHandler and
		/// RowResizedHandler.
		/// </summary>
		RowResizing,

		RowResized,

		/// <summary>
		/// Scroll is the only notification without a before/after pair, matching the single Scroll
		/// event and ScrollHandler delegate.
		/// </summary>
		Scroll,
	}
	#endregion // Notification Type Enum


	#region IUIActionNotifier
	/// <summary>
	/// Defines the public interface for UI action notification to consumers of the ultra UI control
	/// </summary>
	public interface IUIActionNotifier
	{
		/// <summary>
		/// Occurs when a user or code begins to <seealso cref="IUIActionNotifier.Scroll"/> the <seealso cref="TimelineView"/>
		/// </summary>
		event ScrollHandler Scroll;

		/// <summary>
		/// Occurs when a user or code begins to <seealso cref="IUIActionNotifier.ColumnResizing"/> the <seealso cref="TimelineView"/>
		/// </summary>
		event ColumnResizingHandler ColumnResizing;

		/// <summary>
		/// Occurs when a user or code completes <seealso cref="IUIActionNotifier.ColumnResized"/> the <seealso cref="TimelineView"/>
		/// </summary>
		event ColumnResizedHandler ColumnResized;

		/// <summary>
		/// Occurs when a user or code begins to <seealso cref="IUIActionNotifier.ColumnAutoSizing"/> the <seealso cref="TimelineView"/>
		/// </summary>
		event ColumnAutoSizingHandler ColumnAutoSizing;

		/// <summary>
		/// Occurs when a user or code completes <seealso cref="IUIActionNotifier.ColumnAutoSized"/> the <seealso cref="TimelineView"/>
		/// </summary>
		event ColumnAutoSizedHandler ColumnAutoSized;

		/// <summary>
		/// Occurs when a user or code begins to <seealso cref="IUIActionNotifier.KeyActionPerforming"/> the <seealso cref="TimelineView"/>
		/// </summary>
		event KeyActionPerformingHandler KeyActionPerforming;

		/// <summary>
		/// Occurs when a user or code completes <seealso cref="IUIActionNotifier.KeyActionPerformed"/> the <seealso cref="TimelineView"/>
		/// </summary>
		event KeyActionPerformedHandler KeyActionPerformed;

		/// <summary>
		/// Occurs when a user or code begins to <seealso cref="IUIActionNotifier.RowResizing"/> the <seealso cref="TimelineView"/>
		/// </summary>
		event RowResizingHandler RowResizing;

		/// <summary>
		/// Occurs when a user or code completes <seealso cref="IUIActionNotifier.RowResized"/> the <seealso cref="TimelineView"/>
		/// </summary>
		event RowResizedHandler RowResized;

		/// <summary>
		/// Gets the current UI vertical scroll position of the control within the source.
		/// </summary>
		int VerticalScrollPosition { get; }
	}
	#endregion // IUIActionNotifier
}
