namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
    using System;
    using Infragistics.Win.UltraWinSchedule.TimelineView;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Used to manage the events being raised on the timeline view control to notify of 
    /// actions about to be done, or have been done, on the control.
    /// </summary>
    internal class TimelineViewUIActionNotifier
    {
        #region Constructor

        /// <summary>
        /// control is the sender passed to every handler, not this notifier. It is stored without a
        /// null check.
        /// </summary>
        internal TimelineViewUIActionNotifier( UltraTimelineView control )
        {
            
            this.control = control;	
            		
        }

        #endregion // Constructor

        #region Data

        /// <summary>
        /// The keys are static, so each event has one identity shared by all instances. Each
        /// notifier still owns its own EventHandlerList, so handlers never cross between controls.
        /// Keys compare by reference, so every key must be a distinct object.
        /// </summary>
        private static readonly object EVENTKEY_ColumnResizing = new object();
        private static readonly object EVENTKEY_ColumnResized = new object();
        private static readonly object EVENTKEY_ColumnAutoSizing = new object();
        private static readonly object EVENTKEY_ColumnAutoSized = new object();
        private static readonly object EVENTKEY_KeyActionPerforming = new object();
        private static readonly object EVENTKEY_KeyActionPerformed = new object();
        private static readonly object EVENTKEY_RowResizing = new object();
        private static readonly object EVENTKEY_RowResized = new object();
		private static readonly object EVENTKEY_Scroll = new object();

        // timeline view control
        private UltraTimelineView control;

        // list of the event handlers, keyed by event
        private System.ComponentModel.EventHandlerList events = new EventHandlerList();

        #endregion // Data

		#region Events
		
		#region ColumnResizing

        /// <summary>
        /// Event raised when a column is about to be resized due to a call to ResizeColumn or as a result of user interaction.
        /// </summary>
		public event ColumnResizingHandler ColumnResizing
		{
			// Adding the same handler twice makes it run twice. Removing a handler that was never
			// added is ignored.
			add { events.AddHandler(EVENTKEY_ColumnResizing, value); }
			remove { events.RemoveHandler(EVENTKEY_ColumnResizing, value); }
		}

        #endregion // ColumnResizing

        #region ColumnResized

        /// <summary>
        /// Event raised after a column has been resized due to a call to ResizeColumn or as a result of user interaction.
        /// </summary>
		public event ColumnResizedHandler ColumnResized
		{
			add { events.AddHandler(EVENTKEY_ColumnResized, value); }
			remove { events.RemoveHandler(EVENTKEY_ColumnResized, value); }
		}

        #endregion // ColumnResized

        #region ColumnAutoSizing

        /// <summary>
        /// Event raised when a column is about to be auto sized due to a call to ResizeColumnToFitContent or as a result of user interaction.
        /// </summary>
		public event ColumnAutoSizingHandler ColumnAutoSizing
		{
			add { events.AddHandler(EVENTKEY_ColumnAutoSizing, value); }
			remove { events.RemoveHandler(EVENTKEY_ColumnAutoSizing, value); }
		}

        #endregion // ColumnAutoSizing	
	
		#region ColumnAutoSized

        /// <summary>
        /// Event raised after a column has been auto sized due to a call to ResizeColumnToFitContent or as a result of user interaction.
        /// </summary>
		public event ColumnAutoSizedHandler ColumnAutoSized
		{
			add { events.AddHandler(EVENTKEY_ColumnAutoSized, value); }
			remove { events.RemoveHandler(EVENTKEY_ColumnAutoSized, value); }
		}

        #endregion // ColumnAutoSized

        #region KeyActionPerforming

        /// <summary>
        /// Event raised when a key action is about to be performed.
        /// </summary>
		public event KeyActionPerformingHandler KeyActionPerforming
		{
			add { events.AddHandler(EVENTKEY_KeyActionPerforming, value); }
			remove { events.RemoveHandler(EVENTKEY_KeyActionPerforming, value); }
		}

        #endregion // KeyActionPerforming

        #region KeyActionPerformed

        /// <summary>
        /// Event raised after a key action has been performed.
        /// </summary>
		public event KeyActionPerformedHandler KeyActionPerformed
		{			
			add { events.AddHandler(EVENTKEY_KeyActionPerformed, value); }
			remove { events.RemoveHandler(EVENTKEY_KeyActionPerformed, value); }
		}

        #endregion // KeyActionPerformed

        #region RowResizing

        /// <summary>
        /// Event raised when an row is about to be resized due to a call to ResizeRows or as a result of user interaction.
        /// </summary>
		public event RowResizingHandler RowResizing
		{
			add { events.AddHandler(EVENTKEY_RowResizing, value); }
			remove { events.RemoveHandler(EVENTKEY_RowResizing, value); }
		}

        #endregion // RowResizing

        #region RowResized

        /// <summary>
        /// Event raised after a row has been resized due to a call to ResizeRows or as a result of user interaction.
        /// </summary>
		public event RowResizedHandler RowResized
		{
			add { events.AddHandler(EVENTKEY_RowResized, value); }
			remove { events.RemoveHandler(EVENTKEY_RowResized, value); }
		}

        #endregion // RowResized

		#region Scroll

        /// <summary>
        /// Event raised after a scroll has been peformed on the control.
        /// </summary>
		public event ScrollHandler Scroll
		{			
			add { events.AddHandler(EVENTKEY_Scroll, value); }
			remove { events.RemoveHandler(EVENTKEY_Scroll, value); }
		}

		#endregion // Scroll

		#endregion //Events

		#region FireEvent

        /// <summary>
        /// Used to fire an event from a given TimelineViewUINotification enum and a specified EventArgs.
        /// </summary>
        /// <param name="notificationId">The notification that is being fired used to determine what event is being raised.</param>
        /// <param name="args">The EventArgs for the event being raised.</param>
		public void FireEvent( TimelineViewUINotification notificationId, EventArgs args )
		{
            // Null args raise nothing, even when handlers are registered.
            if ( args == null )
                return;

            // Each case pairs a notification with its key and its args type. Callers must pass
            // args of the matching type, because the as-cast hands handlers null instead of
            // throwing on a mismatch.
            switch ( notificationId )
            {
                case TimelineViewUINotification.ColumnResizing:
                    {
                        // The indexer yields null when nothing is registered. When several
                        // handlers are registered it yields one combined delegate, so all of them
                        // run in subscription order.
                        ColumnResizingHandler eventDelegate = events[EVENTKEY_ColumnResizing] as ColumnResizingHandler;
                        if (eventDelegate != null)
                        {
                            // An exception thrown by a handler propagates to the caller of
                            // FireEvent and skips the handlers after it in the chain.
                            eventDelegate(control, args as ColumnResizingEventArgs);
                        }
                        break;
                    }
                case TimelineViewUINotification.ColumnResized:
                    {
                        ColumnResizedHandler eventDelegate = events[EVENTKEY_ColumnResized] as ColumnResizedHandler;
                        if (eventDelegate != null)
                        {
                            eventDelegate(control, args as ColumnResizedEventArgs);
                        }
                        break;
                    }
                case TimelineViewUINotification.ColumnAutoSizing:
                    {
                        ColumnAutoSizingHandler eventDelegate = events[EVENTKEY_ColumnAutoSizing] as ColumnAutoSizingHandler;
                        if (eventDelegate != null)
                        {
                            eventDelegate(control, args as ColumnAutoSizingEventArgs);
                        }
                        break;
                    }
                case TimelineViewUINotification.ColumnAutoSized:
                    {
                        ColumnAutoSizedHandler eventDelegate = events[EVENTKEY_ColumnAutoSized] as ColumnAutoSizedHandler;
                        if (eventDelegate != null)
                        {
                            eventDelegate(control, args as ColumnAutoSizedEventArgs);
                        }
                        break;
                    }
                case TimelineViewUINotification.KeyActionPerforming:
                    {
                        KeyActionPerformingHandler eventDelegate = events[EVENTKEY_KeyActionPerforming] as KeyActionPerformingHandler;
                        if (eventDelegate != null)
                        {
                            eventDelegate(control, args as KeyActionPerformingEventArgs);
                        }
                        break;
                    }
                case TimelineViewUINotification.KeyActionPerformed:
                    {
                        KeyActionPerformedHandler eventDelegate = events[EVENTKEY_KeyActionPerformed] as KeyActionPerformedHandler;
                        if (eventDelegate != null)
                        {
                            eventDelegate(control, args as KeyActionPerformedEventArgs);
                        }
                        break;
                    }
                case TimelineViewUINotification.RowResizing:
                    {
                        RowResizingHandler eventDelegate = events[EVENTKEY_RowResizing] as RowResizingHandler;
                        if (eventDelegate != null)
                        {
                            eventDelegate(control, args as RowResizingEventArgs);
                        }
                        break;
                    }
                case TimelineViewUINotification.RowResized:
                    {
                        RowResizedHandler eventDelegate = events[EVENTKEY_RowResized] as RowResizedHandler;
                        if (eventDelegate != null)
                        {
                            eventDelegate(control, args as RowResizedEventArgs);
                        }
                        break;
                    }
                case TimelineViewUINotification.Scroll:
                    {
                        ScrollHandler eventDelegate = events[EVENTKEY_Scroll] as ScrollHandler;
                        if (eventDelegate != null)
                        {
                            // This resolves to the ScrollEventArgs in this namespace, not the
                            // WinForms type from the using directive. Types of the enclosing
                            // namespace are found before imported ones.
                            eventDelegate(control, args as ScrollEventArgs);
                        }
                        break;
                    }
                // Notification ids without a case, including undefined enum values, raise nothing.
                default:
                    break;
            }
            
            
        }

		#endregion // FireEvent


        #region Dispose
        
        /// <summary>
        /// Drops every registered handler so they are no longer reachable from this notifier.
        /// Disposing an EventHandlerList a second time has no further effect.
        /// </summary>
        public void Dispose()
        {
            if ( events != null )
                events.Dispose();
        }

        #endregion // Dispose
    }
 
}
