// Stand-in for the Infragistics appearance-resolution and logical-day helpers the first commit's UltraTimelineView calls
// with ref/out arguments: appearances merge what is set, app styling adds nothing, a logical day is the calendar day.
using System;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public partial struct AppearanceData
	{
		public Color BackColor2, BorderColor2, BorderColor3DBase, ForeColorDisabled;
		public GradientStyle BackGradientStyle;
		public Image Image;
		public HAlign ImageHAlign, TextHAlign;
		public VAlign ImageVAlign, TextVAlign;
		public TextTrimming TextTrimming;
		public Alpha ThemedElementAlpha;
		public int AlphaLevel;
		public FontData FontData;

		/// Copies into dest the colours of source that requestedProps still asks for, and marks them resolved.
		public static void Merge( ref AppearanceData dest, ref AppearanceData source, ref AppearancePropFlags requestedProps )
		{
			// Only the three colours are merged here, whereas the library's Merge also carries
			// images, fonts, alignments, gradients and the other requested properties, so those
			// stay unset after a merge in this stub.
			Take( ref dest.BackColor, source.BackColor, AppearancePropFlags.BackColor, ref requestedProps );
			Take( ref dest.ForeColor, source.ForeColor, AppearancePropFlags.ForeColor, ref requestedProps );
			Take( ref dest.BorderColor, source.BorderColor, AppearancePropFlags.BorderColor, ref requestedProps );
		}

		internal static void Take( ref Color dest, Color value, AppearancePropFlags flag, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & flag ) != 0 && !value.IsEmpty )
			{
				dest = value;
				requestedProps &= ~flag;
			}
		}
	}

	public partial class AppearanceBase
	{
		public void MergeData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearanceData.Take( ref appearance.BackColor, this.BackColor, AppearancePropFlags.BackColor, ref requestedProps );
			AppearanceData.Take( ref appearance.ForeColor, this.ForeColor, AppearancePropFlags.ForeColor, ref requestedProps );
			AppearanceData.Take( ref appearance.BorderColor, this.BorderColor, AppearancePropFlags.BorderColor, ref requestedProps );
		}
	}
}

namespace Infragistics.Win.UltraWinSchedule
{
	public static partial class ApplicationStylingUtilities
	{
		/// <summary>
		/// Empty in this stub, so app styling leaves appearance and requestedProps untouched; in
		/// the library it applies the role's styled appearance for the state.
		/// </summary>
		public static void ResolveAppearance( UIRole role, RoleState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps ) { }
	}

	public abstract partial class ControlWithActivityBase
	{
		/// The logical day holding date: here the calendar day.
		public bool GetLogicalDayExtent( DateTime date, out DateTime start, out DateTime end, out TimeSpan logicalDayOffset, out TimeSpan logicalDayDuration )
		{
			// Offset and duration are fixed here rather than taken from the calendar info's
			// logical day settings as in the library.
			logicalDayOffset = TimeSpan.Zero;
			logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;
			start = date.Date;
			end = start.Add( logicalDayDuration ).AddSeconds( -1 );
			return this.CalendarInfo != null;
		}

		public bool GetLogicalDayExtent( DateTime date, out DateTime start, out DateTime end )
		{
			TimeSpan offset, duration;
			return this.GetLogicalDayExtent( date, out start, out end, out offset, out duration );
		}

		internal static readonly Size DefaultControlSize = new Size( 400, 200 );

		public Size MeasureString( string text, AppearanceData appearance, bool adjustFontData, TextOrientationInfo orientation )
		{
			// The appearance, adjustFontData and orientation are ignored and the text is measured
			// in the control's font; the library measures with the resolved appearance and
			// orientation.
			return System.Windows.Forms.TextRenderer.MeasureText( text ?? string.Empty, this.Font );
		}
	}

	public partial class Appointment
	{
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.Appearance != null )
				this.Appearance.MergeData( ref appearance, ref requestedProps );
		}
	}

	public partial class Owner
	{
		public void ResolveTimeSlotAppearance( TimeSpan start, TimeSpan end, DateTime date, object day, bool forceWorking, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isMeasurement = false ) { }
	}

	public abstract partial class DateTimeInterval
	{
		internal void TranslateRangeForLogicalDay( ref DateTime start, ref DateTime end, TimeSpan logicalDayOffset, TimeSpan logicalDayDuration )
		{
			start = start.Add( logicalDayOffset );
			end = end.Add( logicalDayOffset );
		}
	}

	public partial class UltraCalendarInfo
	{
		/// The week of the year holding date, and how many of its days fall in that year.
		public int GetWeekNumberForDate( DateTime date, out int daysInWeek )
		{
			// daysInWeek is always 7 here and weeks always start on Monday, whatever the calendar
			// info's first-day-of-week and week-rule settings, which the library uses.
			daysInWeek = 7;
			return System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear( date, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday );
		}
	}

	public partial class UltraCalendarLook
	{
		/// <summary>
		/// These look resolvers are empty, so the look adds no day, header, holiday, month or week
		/// appearance, unlike the library, which applies the look's appearances.
		/// </summary>
		public void ResolveDayAppearance( object role, DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool a, bool b, bool c, bool d, UltraCalendarInfo info, bool e ) { }
		public void ResolveDayHeaderAppearance( object role, DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool a, bool b, bool c, UltraCalendarInfo info, bool e ) { }
		public void ResolveHolidayAppearance( object role, Holiday holiday, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool selected, bool e ) { }
		public void ResolveMonthAppearance( object role, YearMonthEnum month, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool alternate, bool e ) { }
		public void ResolveMonthHeaderAppearance( object role, YearMonthEnum month, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool alternate, bool e ) { }
		public void ResolveWeekAppearance( object role, int week, int days, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool e ) { }
		public void ResolveWeekHeaderAppearance( object role, int week, int days, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool e ) { }
	}

	public enum YearMonthEnum { January = 1, February, March, April, May, June, July, August, September, October, November, December }
}

namespace Infragistics.Win
{
	public abstract partial class AdjustableUIElement
	{
		protected bool initialUpDownAdjustmentPointInBottomBorder;
	}

	public enum TextFlowDirection { Horizontal, Vertical }

	public partial class TextOrientationInfo
	{
		public TextOrientationInfo( int degrees, TextFlowDirection flowDirection ) : this( degrees ) { this.FlowDirection = flowDirection; }
		public TextFlowDirection FlowDirection { get; }
	}
}

namespace Infragistics.Win.AppStyling
{
	public partial class ResolutionOrderInfo
	{
		public ResolutionOrderInfo() { }
		public ResolutionOrderInfo( object order ) { }
	}
}

namespace Infragistics.Shared
{
	public abstract partial class SubObjectBase
	{
		public enum NotifyId { Unknown }
	}
}

namespace Infragistics.Win.UltraWinSchedule
{
	public abstract partial class ActivityBase
	{
		public static TimeSpan Floor( TimeSpan value ) { return TimeSpan.FromMinutes( Math.Floor( value.TotalMinutes ) ); }
		public static DateTime Ceiling( DateTime value ) { long r = value.Ticks % TimeSpan.TicksPerMinute; return r == 0 ? value : value.AddTicks( TimeSpan.TicksPerMinute - r ); }
		public static void SubtractOneSecond( ref TimeSpan value ) { value = value.Subtract( TimeSpan.FromSeconds( 1 ) ); }
	}

	public abstract partial class DateTimeInterval
	{
		/// The interval start count intervals on (back when negative).
		public DateTime GetNextDate( DateTime date, int count )
		{
			for ( int i = 0; i < Math.Abs( count ); i++ )
				date = this.GetNextDate( date, count > 0 );
			return date;
		}
	}

	public partial class DateTimeIntervalsCollection
	{
		public TimeInterval Add( int interval, TimeIntervalUnits units ) { TimeInterval ti = new TimeInterval( Math.Max( 1, interval ), units ); this.list.Add( ti ); return ti; }
	}

	public partial class SelectedActivitiesCollectionBase
	{
		public ActivityBase this[int index] { get { return (ActivityBase)this.list[index]; } }
		public bool Contains( ActivityBase activity ) { return this.list.Contains( activity ); }
	}

	public partial class UltraCalendarInfo
	{
		public bool GetLogicalDayExtent( DateTime date, out DateTime start, out DateTime end, bool forceCalendarDay )
		{
			start = date.Date;
			end = start.AddDays( 1 ).AddSeconds( -1 );
			return true;
		}
	}

	public partial class UltraCalendarLook
	{
		internal void internalResolveAppointmentAppearance( object role, Appointment appointment, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
			if ( appointment != null )
				appointment.ResolveAppearance( ref appearance, ref requestedProps );
		}
	}

	public static partial class DrawUtility
	{
		/// <summary>
		/// Always Size.Empty here, unlike the library, which returns the measured size.
		/// </summary>
		public static Size MeasureString( ref DrawStringParameters parameters ) { return Size.Empty; }
	}

	public static partial class ElementUtilities
	{
		public static bool EnabledStateFromDateRange( ControlWithActivityBase control, DateTime start, DateTime end, bool checkHours ) { return true; }
		public static bool EnabledStateFromDateRange( ControlWithActivityBase control, DateTime start, DateTime end, bool checkHours, out DateTime adjusted ) { adjusted = start; return true; }
		public partial class HeaderElementPositioningInfo { public HeaderElementPositioningInfo( params object[] args ) { } }
		public partial class NavigationButtonInfo { public NavigationButtonInfo( params object[] args ) { } }
	}

	public partial struct DrawStringParameters { public DrawStringParameters( params object[] args ) { } }

	public partial class AccessibleObjectWrapper : System.Windows.Forms.AccessibleObject { }

	public partial class ClientAreaUIElement : UIElement { public ClientAreaUIElement( UIElement parent ) : base( parent, Rectangle.Empty, null ) { } }
	public partial class TextUIElementBase : UIElement { public TextUIElementBase( UIElement parent ) : base( parent, Rectangle.Empty, null ) { } public string Text { get; set; } }
	public partial class TextUIElement : TextUIElementBase { public TextUIElement( UIElement parent ) : base( parent ) { } }
	public partial class ImageUIElement : UIElement { public ImageUIElement( UIElement parent ) : base( parent, Rectangle.Empty, null ) { } }
	public partial class HolidayUIElement : UIElement
	{
		public HolidayUIElement( UIElement parent, Holiday holiday ) : base( parent, Rectangle.Empty, holiday ) { }
		public HolidayHitTestArea HitTest( Point point, out UIElement element ) { element = this.ElementFromPoint( point ); return HolidayHitTestArea.None; }
	}
	public partial class UltraScheduleControlBase : System.Windows.Forms.Control { public bool IsPrint { get; set; } }
	public partial class TimelineViewAccessibleObject : System.Windows.Forms.AccessibleObject { public TimelineViewAccessibleObject( UltraTimelineView control ) { } }
	public partial class AppointmentToolTipDisplayingEventArgs : ToolTipEventArgs
	{
		public AppointmentToolTipDisplayingEventArgs( TimelineView.AppointmentUIElement element, AppointmentHitTestArea area, ToolTipInfo info ) : base( info ) { }
	}
	public partial class HolidayToolTipDisplayingEventArgs : ToolTipEventArgs
	{
		public HolidayToolTipDisplayingEventArgs( HolidayUIElement element, HolidayHitTestArea area, ToolTipInfo info ) : base( info ) { }
	}
	public partial class DateTimeIntervalsCollection
	{
		/// <summary>
		/// The units argument is dropped and the count raised to at least 1; the library's interval
		/// keeps the given units.
		/// </summary>
		public DateInterval Add( int interval, DateIntervalUnits units ) { DateInterval di = new DateInterval( Math.Max( 1, interval ) ); this.list.Add( di ); return di; }
	}
	public enum HolidayHitTestArea { None }
	public enum AppointmentHitTestArea { None }
	public partial class AppointmentsSubsetCollection : System.Collections.Generic.List<Appointment> { }
	public partial class HolidaysSubsetCollection : System.Collections.Generic.List<Holiday> { }
	public delegate void CalendarInfoChangedEventHandler( object sender, CalendarInfoChangedEventArgs e );
	public delegate void CalendarLookChangedEventHandler( object sender, CalendarLookChangedEventArgs e );
	public delegate void PropertyChangedEventHandler( object sender, PropertyChangedEventArgs e );
	public static partial class DateTimeUnit { public const TimeScaleResolution DateTime = TimeScaleResolution.Day; }
	public static partial class DateTimeIntervalResolution { public const TimeScaleResolution Day = TimeScaleResolution.Day; }
	public static partial class TimelineViewConstants { }
	public static partial class Office2007MoreItemsIndicatorUIElement { }
	public static partial class ScheduleControlBaseApplicationStylingRole { }
	public partial class SelectionStrategySingleAutoDrag : SelectionStrategyBase { public SelectionStrategySingleAutoDrag( ISelectionManager manager ) : base( manager ) { } }
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	public partial class AppointmentUIElement
	{
		public AppointmentHitTestArea HitTest( Point point, out UIElement element ) { element = this.ElementFromPoint( point ); return AppointmentHitTestArea.None; }
	}
	public abstract partial class TimelineViewHeaderElementBase
	{
		protected void Initialize() { }
	}
}
