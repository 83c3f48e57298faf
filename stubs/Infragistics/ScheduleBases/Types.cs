// Stand-in for the Infragistics base classes, interfaces and event args that the first commit's UltraTimelineView builds on
// (the UI element family, UI-action notification, app styling roles, selection strategies, key-action mappings,
// scroll bars, tooltips, design-time converters and editors). Plain: they hold what they are given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UIActionNotification
{
	public interface IUIActionEventArgs { UIAction Action { get; } }

	public partial class UIActionEventArgs : EventArgs, IUIActionEventArgs
	{
		public UIActionEventArgs( UIAction action ) { this.Action = action; }
		public UIAction Action { get; }
	}

	public partial class UIActionCancelableEventArgs : CancelEventArgs, IUIActionEventArgs
	{
		public UIActionCancelableEventArgs( UIAction action ) { this.Action = action; }
		public UIAction Action { get; }
	}
}

namespace Infragistics.Win.AppStyling
{
	public partial class UIRole { }
	public partial class ResolutionOrderInfo { }
	public partial class ComponentRole { }
}

namespace Infragistics.Win.AppStyling.Runtime { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinTabs { internal static class NamespaceMarker { } }
namespace Infragistics.Win.Design { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinSchedule.TimelineView.Layout { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinSchedule.DisplayLayout { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinSchedule.DayView { internal static class NamespaceMarker { } }
namespace Infragistics.Shared.Resources { internal static class NamespaceMarker { } }

namespace Infragistics.Shared
{
	public delegate void SubObjectPropChangeEventHandler( PropChangeInfo propChange );
	public partial class UltraPropPagePropertyGrid : PropertyGrid { }
	public partial class AboutDialogEditor : System.Drawing.Design.UITypeEditor { }
}

namespace Infragistics.Win
{
	public interface ISelectableItem { bool IsSelected { get; } bool IsDraggable { get; } bool IsSelectable { get; } bool IsTabStop { get; } }
	public interface ISelectionManager { }
	public interface IToolTipItem { }
	public interface IUltraControl { }
	public interface IEmbeddableEditorOwner { }

	public struct UIElementBorderWidths { public int Left, Top, Right, Bottom; }
	public struct UIElementDrawParams { }
	public struct MouseMessageInfo { }
	public struct UIElementAdjustmentRangeParams { public int maxDeltaLeft, maxDeltaRight, maxDeltaUp, maxDeltaDown; public Rectangle leftRightAdjustmentBar, upDownAdjustmentBar; }

	public partial class ToolTipInfo
	{
		public string ToolTipText { get; set; }
		public string ToolTipTitle { get; set; }
	}

	public partial class ToolTipEventArgs : EventArgs
	{
		public ToolTipEventArgs( ToolTipInfo toolTipInfo ) { this.ToolTipInfo = toolTipInfo; }
		public ToolTipInfo ToolTipInfo { get; }
	}

	/// The element covering a whole control.
	public partial class ControlUIElementBase : UIElement
	{
		public ControlUIElementBase( Control control, IUltraControl ultraControl ) : base( null, control.ClientRectangle, control ) { this.Control = control; }
		public Control Control { get; }
		protected virtual int ChildElementArrayCapacity { get { return 4; } }
		protected virtual long CurrentState { get { return 0; } }
		public virtual bool IsPrint { get { return false; } }
		protected virtual KeyActionMappingsBase KeyActionMappings { get { return null; } }
		public virtual ColorRenderMode PrintColorMode { get { return ColorRenderMode.Default; } }
		protected virtual bool OnBeforeDisplayToolTip( IUltraControl ultraControl, UIElement element, ref ToolTipInfo toolTipInfo, ToolTipTrigger trigger ) { return false; }
		protected virtual bool OnPreMouseDown( ref MouseMessageInfo msgInfo ) { return false; }
		protected virtual bool PerformKeyAction( Enum actionCode, bool shift, bool control ) { return false; }
	}

	/// An element the user can resize by dragging its borders.
	public abstract partial class AdjustableUIElement : UIElement
	{
		protected AdjustableUIElement( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments ) : base( parent, Rectangle.Empty, null )
		{
			this.SupportsLeftRightAdjustments = supportsLeftRightAdjustments;
			this.SupportsUpDownAdjustments = supportsUpDownAdjustments;
		}
		public bool SupportsLeftRightAdjustments { get; }
		public bool SupportsUpDownAdjustments { get; }
		public virtual bool Adjustable { get { return true; } }
		public virtual void ApplyAdjustment( Point delta ) { }
		public virtual void GetAdjustmentRange( Point cursorPos, out UIElementAdjustmentRangeParams range ) { range = new UIElementAdjustmentRangeParams(); }
		public virtual void OnElementAdjusted( Point delta ) { }
		protected virtual void OnElementAdjustmentStart( bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder ) { }
		protected virtual void OnCaptureAborted() { }
		protected virtual void OnNewDeltaX( int newDeltaX ) { }
		protected virtual void OnNewDeltaY( int newDeltaY ) { }
		protected virtual bool SupportsLeftRightAdjustmentsFromLeftBorder { get { return false; } }
		protected virtual bool SupportsUpDownAdjustmentsFromTopBorder { get { return false; } }
		public virtual bool SupportsUpDownAdjustmentsFromPoint( Point point ) { return this.SupportsUpDownAdjustments; }
		public virtual Cursor GetAdjustableCursor( Point point ) { return this.SupportsLeftRightAdjustments ? Cursors.SizeWE : Cursors.SizeNS; }
	}

	public partial class UIElement
	{
		public virtual Border3DSide BorderSides { get; set; } = Border3DSide.All;
		public virtual UIElementBorderStyle BorderStyle { get; set; }
		public virtual UIRole UIRole { get { return null; } }
		public virtual ISelectableItem SelectableItem { get { return null; } }
		public virtual object GetContext( Type type, bool checkParentElementContexts ) { return checkParentElementContexts ? this.GetContext( type ) : type.IsInstanceOfType( this.Context ) ? this.Context : null; }
		protected virtual void PositionChildElements() { }
		protected virtual void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps ) { }
		/// <summary>
		/// In this stub the method draws nothing, whereas the Infragistics UIElement draws the
		/// appearance's background image here.
		/// </summary>
		protected virtual void DrawImageBackground( ref UIElementDrawParams drawParams ) { }
		protected virtual void OnDoubleClick( bool adjustableArea ) { }
	}

	public abstract partial class KeyActionMappingBase
	{
		protected KeyActionMappingBase( Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
		{
			this.KeyCode = keyCode; this.ActionCode = actionCode; this.StateDisallowed = stateDisallowed; this.StateRequired = stateRequired;
			this.SpecialKeysDisallowed = specialKeysDisallowed; this.SpecialKeysRequired = specialKeysRequired;
		}
		public Keys KeyCode { get; set; }
		public Enum ActionCode { get; set; }
		public long StateDisallowed { get; set; }
		public long StateRequired { get; set; }
		public SpecialKeys SpecialKeysDisallowed { get; set; }
		public SpecialKeys SpecialKeysRequired { get; set; }
	}

	public abstract partial class KeyActionMappingsBase : CollectionBase { }

	public abstract partial class SelectionStrategyBase
	{
		protected SelectionStrategyBase( ISelectionManager manager ) { this.SelectionManager = manager; }
		public ISelectionManager SelectionManager { get; }
		protected virtual bool CallMouseUpAfterDragEnd { get { return true; } }
		protected virtual bool SetPivotItemOnMouseUp { get { return true; } }
	}
	public partial class SelectionStrategyNone : SelectionStrategyBase { public SelectionStrategyNone( ISelectionManager manager ) : base( manager ) { } }
	public partial class SelectionStrategySingle : SelectionStrategyBase { public SelectionStrategySingle( ISelectionManager manager ) : base( manager ) { } }
	public partial class SelectionStrategyContiguous : SelectionStrategyBase { public SelectionStrategyContiguous( ISelectionManager manager ) : base( manager ) { } }
	public partial class SelectionStrategyExtended : SelectionStrategyBase { public SelectionStrategyExtended( ISelectionManager manager ) : base( manager ) { } }
	public partial class SelectionStrategyExtendedAutoDrag : SelectionStrategyExtended { public SelectionStrategyExtendedAutoDrag( ISelectionManager manager ) : base( manager ) { } }

	public partial class ScrollBarLook
	{
		/// <summary>
		/// The appearances argument is ignored and no look settings are kept, unlike the
		/// Infragistics ScrollBarLook, which resolves the scroll bar's appearances from it.
		/// </summary>
		public ScrollBarLook( object appearances ) { }
	}
}

namespace Infragistics.Win.UltraWinScrollBar
{
	public partial class ScrollBarInfo
	{
		/// <summary>
		/// Only the orientation is kept; the owner and appearances are dropped, and there is no
		/// minimum, maximum or value, unlike the Infragistics ScrollBarInfo, which holds the scroll
		/// range and position.
		/// </summary>
		public ScrollBarInfo( object owner, Orientation orientation, object appearances ) { this.Orientation = orientation; }
		public Orientation Orientation { get; }
	}

	public partial class ScrollBarUIElement : UIElement
	{
		/// <summary>
		/// No arrow buttons, track or thumb are created as child elements, unlike the Infragistics
		/// scroll bar element, which builds and positions them; here the element is only an empty
		/// rectangle with the info as its context.
		/// </summary>
		public ScrollBarUIElement( UIElement parent, ScrollBarInfo scrollBarInfo ) : base( parent, Rectangle.Empty, scrollBarInfo ) { }
	}
}

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class DateTimeRange
	{
		public DateTimeRange( DateTime startDateTime, DateTime endDateTime ) { this.StartDateTime = startDateTime; this.EndDateTime = endDateTime; }
		public DateTime StartDateTime { get; set; }
		public DateTime EndDateTime { get; set; }
	}

	public partial class AppointmentEventArgs : EventArgs
	{
		public AppointmentEventArgs( Appointment appointment ) { this.Appointment = appointment; }
		public Appointment Appointment { get; }
	}

	public partial class CancelableAppointmentEventArgs : CancelEventArgs
	{
		public CancelableAppointmentEventArgs( Appointment appointment ) { this.Appointment = appointment; }
		public Appointment Appointment { get; }
	}

	public partial class CalendarInfoChangedEventArgs : EventArgs { public PropChangeInfo PropChangeInfo { get; set; } }
	public partial class CalendarLookChangedEventArgs : EventArgs { public PropChangeInfo PropChangeInfo { get; set; } }
	public partial class PropertyChangedEventArgs : EventArgs
	{
		public PropertyChangedEventArgs( PropChangeInfo propChangeInfo ) { this.ChangeInfo = propChangeInfo; }
		public PropChangeInfo ChangeInfo { get; }
	}

	public partial class UltraSchedulePrintDocument : System.Drawing.Printing.PrintDocument { }
	public partial class FormatProviderTypeConverter : TypeConverter { }
	public partial class FormatProviderEditor : System.Drawing.Design.UITypeEditor { }
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView.Design
{
	public partial class TimeSpanTypeConverter : TypeConverter { }
	public partial class TimeSpanTypeEditor : System.Drawing.Design.UITypeEditor { }
	public partial class DateTimeIntervalTypeConverter : ExpandableObjectConverter { }
	public partial class PrimaryIntervalUITypeEditor : System.Drawing.Design.UITypeEditor { }
	public partial class AdditionalIntervalsUITypeEditor : System.Drawing.Design.UITypeEditor { }
	public partial class AdditionalIntervalsTypeConverter : TypeConverter { }
	public partial class TimeZoneInfoTypeEditor : System.Drawing.Design.UITypeEditor { }
	public partial class TimeZoneStandardNameTypeConverter : TypeConverter { }
	public partial class UltraTimelineViewDesigner : System.Windows.Forms.Design.ControlDesigner { }
}
