// Stand-in for the Infragistics.Win.UltraWinSchedule pieces around the first commit's UltraTimelineView that it does not
// hold: the control base with its calendar info/look, the app-styling role, interval and selection collections,
// key-action mappings, the managers it creates and the UI elements it names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule
{
	/// Base of the schedule controls that show a calendar's activities.
	public abstract partial class ControlWithActivityBase : Control, IUltraControl
	{
		private UltraCalendarInfo calendarInfo;
		private UltraCalendarLook calendarLook;

		public UltraCalendarInfo CalendarInfo
		{
			get { return this.calendarInfo; }
			set
			{
				if ( value == this.calendarInfo )
					return;
				UltraCalendarInfo old = this.calendarInfo;
				this.calendarInfo = value;
				this.OnCalendarInfoAttach( value, old );
			}
		}

		public UltraCalendarLook CalendarLook
		{
			get { return this.calendarLook; }
			set
			{
				if ( value == this.calendarLook )
					return;
				UltraCalendarLook old = this.calendarLook;
				this.calendarLook = value;
				this.OnCalendarLookAttach( value, old );
			}
		}

		protected virtual void OnCalendarInfoAttach( UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo ) { }
		protected virtual void OnCalendarLookAttach( UltraCalendarLook newLook, UltraCalendarLook oldLook ) { }
		protected virtual ControlUIElementBase ControlUIElement { get { return null; } }
		protected internal virtual UIRole ControlAreaRole { get { return null; } }
		internal virtual KeyActionMappingsBase GetKeyActionMappings() { return null; }
		internal virtual UIElement DateElementFromPoint( Point point ) { return null; }
		internal virtual long GetCurrentState() { return 0; }
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo ) { }
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
		public ComponentRole ComponentRole { get; set; }
	}

	public partial class UltraTimelineViewRole : ComponentRole
	{
		/// <summary>
		/// This stub ignores the role asked for and returns a new, empty UIRole on every call. The
		/// library gives the application-styling role that belongs to the requested timeline role.
		/// </summary>
		public UIRole GetRole( TimelineViewApplicationStylingRole role ) { return new UIRole(); }
		public ResolutionOrderInfo GetResolutionOrderInfo() { return new ResolutionOrderInfo(); }
	}

	public partial class ReadOnlyAppointmentsCollection : IEnumerable
	{
		private readonly IList list;
		private ReadOnlyAppointmentsCollection( IList list ) { this.list = list; }
		public static ReadOnlyAppointmentsCollection FromSelectedAppointmentsCollection( SelectedAppointmentsCollection source )
		{
			ArrayList l = new ArrayList();
			foreach ( object o in source ) l.Add( o );
			return new ReadOnlyAppointmentsCollection( l );
		}
		public int Count { get { return this.list.Count; } }
		public Appointment this[int index] { get { return (Appointment)this.list[index]; } }
		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
	}

	public partial class SelectedActivitiesCollectionBase : IEnumerable
	{
		private readonly List<SubObjectBase> list = new List<SubObjectBase>();
		public int Count { get { return this.list.Count; } }
		public void AddHelper( SubObjectBase[] items, bool clearExisting ) { if ( clearExisting ) this.list.Clear(); this.list.AddRange( items ); }
		public void RemoveHelper( SubObjectBase[] items ) { foreach ( SubObjectBase i in items ) this.list.Remove( i ); }
		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
	}

	/// The intervals a timeline shows (primary and additional).
	public partial class DateTimeIntervalsCollectionBase : SubObjectBase, IEnumerable<DateTimeInterval>
	{
		protected readonly List<DateTimeInterval> list = new List<DateTimeInterval>();
		internal DateTimeIntervalsCollectionBase( UltraTimelineView control ) { this.Control = control; }
		internal UltraTimelineView Control { get; }
		public int Count { get { return this.list.Count; } }
		public DateTimeInterval this[int index] { get { return this.list[index]; } }
		public int IndexOf( DateTimeInterval interval ) { return this.list.IndexOf( interval ); }
		public bool Contains( DateTimeInterval interval ) { return this.list.Contains( interval ); }
		internal void Reinitialize( IEnumerable<DateTimeInterval> intervals ) { this.list.Clear(); this.list.AddRange( intervals ); }
		public IEnumerator<DateTimeInterval> GetEnumerator() { return this.list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.list.GetEnumerator(); }
	}

	public partial class DateTimeIntervalsCollection : DateTimeIntervalsCollectionBase
	{
		internal DateTimeIntervalsCollection( UltraTimelineView control ) : base( control ) { }
		public DateTimeInterval Add( DateTimeInterval interval ) { this.list.Add( interval ); return interval; }
		public void Remove( DateTimeInterval interval ) { this.list.Remove( interval ); }
		public void Clear() { this.list.Clear(); }
	}

	public partial class UltraTimelineViewKeyActionMappings : KeyActionMappingsBase { }

	// The control's own events of IUIActionNotifier (their part of UltraTimelineView is not in the first commit): they are its notifier's.
	public partial class UltraTimelineView
	{
		event ScrollHandler IUIActionNotifier.Scroll { add { this.UIActionNotifier.Scroll += value; } remove { this.UIActionNotifier.Scroll -= value; } }
		event ColumnResizingHandler IUIActionNotifier.ColumnResizing { add { this.UIActionNotifier.ColumnResizing += value; } remove { this.UIActionNotifier.ColumnResizing -= value; } }
		event ColumnResizedHandler IUIActionNotifier.ColumnResized { add { this.UIActionNotifier.ColumnResized += value; } remove { this.UIActionNotifier.ColumnResized -= value; } }
		event ColumnAutoSizingHandler IUIActionNotifier.ColumnAutoSizing { add { this.UIActionNotifier.ColumnAutoSizing += value; } remove { this.UIActionNotifier.ColumnAutoSizing -= value; } }
		event ColumnAutoSizedHandler IUIActionNotifier.ColumnAutoSized { add { this.UIActionNotifier.ColumnAutoSized += value; } remove { this.UIActionNotifier.ColumnAutoSized -= value; } }
		event KeyActionPerformingHandler IUIActionNotifier.KeyActionPerforming { add { this.UIActionNotifier.KeyActionPerforming += value; } remove { this.UIActionNotifier.KeyActionPerforming -= value; } }
		event KeyActionPerformedHandler IUIActionNotifier.KeyActionPerformed { add { this.UIActionNotifier.KeyActionPerformed += value; } remove { this.UIActionNotifier.KeyActionPerformed -= value; } }
		event RowResizingHandler IUIActionNotifier.RowResizing { add { this.UIActionNotifier.RowResizing += value; } remove { this.UIActionNotifier.RowResizing -= value; } }
		event RowResizedHandler IUIActionNotifier.RowResized { add { this.UIActionNotifier.RowResized += value; } remove { this.UIActionNotifier.RowResized -= value; } }
		int IUIActionNotifier.VerticalScrollPosition { get { return this.ScrollManager.VScrollValue; } }

		internal class ActivityList : List<ActivityBase> { internal int IndexOfActivity( ActivityBase activity ) { return this.IndexOf( activity ); } }

		internal partial class _TabNavigationCache
		{
			internal _TabNavigationCache( UltraTimelineView control ) : this( control, true ) { }
			internal _TabNavigationCache( UltraTimelineView control, bool forward ) { this.Control = control; this.Forward = forward; }
			internal UltraTimelineView Control { get; }
			internal bool Forward { get; }
			internal ActivityList Activities { get; } = new ActivityList();
			internal bool HasVisibleActivity { get { return this.Activities.Count > 0; } }
			internal List<ActivityBase> GetRange( ActivityBase from, ActivityBase to )
			{
				int a = this.Activities.IndexOf( from ), b = this.Activities.IndexOf( to );
				return a < 0 || b < 0 ? new List<ActivityBase>() : this.Activities.GetRange( Math.Min( a, b ), Math.Abs( a - b ) + 1 );
			}
		}
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	public partial class TimelineViewEventManager
	{
		internal TimelineViewEventManager( UltraTimelineView control ) { this.Control = control; }
		internal UltraTimelineView Control { get; }
	}

	internal partial class EmbeddableEditorManager { internal EmbeddableEditorManager( UltraTimelineView control ) { } }
	internal partial class AppointmentResizingManager { internal AppointmentResizingManager( UltraTimelineView control ) { } }
	internal partial class AppointmentDragManager { internal AppointmentDragManager( UltraTimelineView control ) { } }
	internal partial class _OwnerResizeInfo { }

	public partial class AppointmentDisplaySettings : SubObjectBase
	{
		public static readonly Size ReminderIndicatorSize = new Size( 16, 16 );
		public static readonly Size RecurrenceIndicatorSize = new Size( 16, 16 );
		public static readonly Size DateTimeContinuationIndicatorSize = new Size( 8, 8 );
		public new event SubObjectPropChangeEventHandler SubObjectPropChanged;
	}

	/// Base of the column and owner headers: adjustable in one direction.
	public abstract partial class TimelineViewHeaderElementBase : AdjustableUIElement
	{
		protected TimelineViewHeaderElementBase( UIElement parent, Orientation orientation )
			: base( parent, orientation == Orientation.Horizontal, orientation == Orientation.Vertical ) { this.Orientation = orientation; }
		public Orientation Orientation { get; }
		internal virtual HeaderAdjustmentSupport AdjustmentSupport { get { return HeaderAdjustmentSupport.None; } }
		internal virtual int RoleID { get { return 0; } }
		internal virtual AccessibleObject CreateAccessibleObjectInstance() { return null; }
		internal virtual void EndResize( bool canceled ) { }
		internal virtual void PositionChildElements( UltraTimelineView control, ControlMetrics metrics, UIElementsCollection oldElements, Rectangle rectElement ) { }
		protected virtual string ToolTipText { get { return null; } }

		public abstract partial class HeaderAccessibleObjectBase : AccessibleObjectWrapper
		{
			protected HeaderAccessibleObjectBase( TimelineViewHeaderElementBase element ) { this.Element = element; }
			public TimelineViewHeaderElementBase Element { get; }
		}
	}

	public partial class ColumnHeaderAreaUIElement : UIElement { public ColumnHeaderAreaUIElement( UIElement parent ) : base( parent, Rectangle.Empty, null ) { } }
	public partial class DateTimeIntervalLabelUIElement : UIElement { public DateTimeIntervalLabelUIElement( UIElement parent ) : base( parent, Rectangle.Empty, null ) { } }
	public partial class DateNavigationButtonUIElement : UIElement { public DateNavigationButtonUIElement( UIElement parent ) : base( parent, Rectangle.Empty, null ) { } }
	public partial class ActivityScrollButtonUIElement : UIElement { public ActivityScrollButtonUIElement( UIElement parent ) : base( parent, Rectangle.Empty, null ) { } }
	public partial class AppointmentUIElement : UIElement { public AppointmentUIElement( UIElement parent, Appointment appointment ) : base( parent, Rectangle.Empty, appointment ) { } }
	public partial class ActivityAreaUIElement : UIElement { public ActivityAreaUIElement( UIElement parent, Owner owner ) : base( parent, Rectangle.Empty, owner ) { } }
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView.Section508
{
	internal partial class AccessibleObjectManager { internal AccessibleObjectManager( UltraTimelineView control ) { } }
}
