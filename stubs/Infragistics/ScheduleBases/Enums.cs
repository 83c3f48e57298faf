// Stand-in for the Infragistics enums, property ids and small value types that the first commit's UltraTimelineView names
// (Infragistics.Win, .AppStyling, .UIActionNotification, .UltraWinSchedule and its TimelineView namespace).
using System;

namespace Infragistics.Win
{
	public enum AppearanceResolutionPhase { General, Control, Selected, Active, HotTracking, Pressed, EditMode, Final }
	public enum ColorRenderMode { Default, Color, GrayScale, Monochrome }
	[Flags] public enum SpecialKeys { None = 0, Shift = 1, Ctrl = 2, Alt = 4, AltCtrl = 6, ShiftCtrl = 3, ShiftAlt = 5, All = 7 }
	public enum ToolTipTrigger { Hover, Keyboard }
}

namespace Infragistics.Win.UIActionNotification
{
	public enum UIAction { Unknown, None, User, Code, Programmatic, Automation, Click, DoubleClicked, ControllerActivated, Adjusting, AdjustmentCanceled,
		AdjustmentCompleted, AutoDragAborted, AutoDragCompleted, AutoDragMoved, DragScroll, MousePan, MouseWheel, Resizing }
}

namespace Infragistics.Win.AppStyling
{
	[Flags] public enum RoleState : long { Default = 0, Normal = 1, Active = 2, Selected = 4, HotTracking = 8, Pressed = 0x10, DataEntryMode = 0x20 }
}

namespace Infragistics.Win.UltraWinSchedule
{
	public enum DateSerializationMode { SerializeDatesAsLocalTime, SerializeDatesAsUniversalTime }
	public enum TimeIntervalUnits { Minutes, Hours }
	public enum TimeScaleResolution { Minute, Hour, Day, Week, Month, Year }
	public enum TabNavigation { Default, NextActivity, NextControl, NextControlOnLastActivity }
	public enum DateNavigationDirection { Backward, Forward }
	public enum SchedulePrintRange { Selection, AlternateSelection, SpecifiedDateRange }
	public enum AppointmentAppearanceResolutionContext { Appointment, Subject, StartTime, EndTime, StartAndEndTime }
	public enum HolidayAppearanceResolutionContext { Holiday, StartDate, EndDate }
	public enum TimelineViewActivityScrollButtonVisibility { Show, Hide }
	public enum TimelineViewActivityToolTipVisibility { Default, Always, OnlyWhenNeeded }
	public enum TimelineViewAppointmentDragMode { Default, NotAllowed, WithinOwner, AcrossOwners }
	public enum TimelineViewAppointmentVisibility { Default, Show, HideAllDayEvents }
	public enum TimelineViewColumnAutoSizing { None, PrimaryIntervalOnly, AllVisibleIntervals }
	public enum TimelineViewColumnScrollBarVisibility { Auto, Show, Hide }
	[Flags] public enum TimelineViewColumnSizing { None = 0, Header = 1, Column = 2 }
	public enum TimelineViewDateNavigationButtonAction { None, ScrollByInterval, ScrollByPage }
	public enum TimelineViewDateNavigationButtonVisibility { Hide, ShowOnFirstAndLastHeader, ShowOnAllHeaders }
	public enum TimelineViewHolidayVisibility { Hide, ShowForUnassignedOwner, ShowForAllOwners }
	public enum TimelineViewOwnerGroupingStyle { Default, Merged, Separate }
	public enum TimelineViewOwnerScrollBarVisibility { Auto, ShowAlways, ShowOnlyWhenNeeded }
	public enum TimelineViewOwnerSizing { None, Header, HeaderOrRow }
	public enum TimelineViewApplicationStylingRole { TimelineViewControlArea, TimelineViewColumnHeaderBase, TimelineViewColumnHeaderDateNavigationButton,
		TimelineViewColumnHeaderMinutes, TimelineViewColumnHeaderHours, TimelineViewColumnHeaderDays, TimelineViewColumnHeaderWeeks, TimelineViewColumnHeaderMonths,
		TimelineViewColumnHeaderYears, TimelineViewColumnHeaderPrimaryInterval, TimelineViewDateTimeIntervalLabel, TimelineViewOwnerScrollButtonDown,
		TimelineViewOwnerScrollButtonUp, TimelineViewTimeSlotNonWorkingHour, TimelineViewTimeSlotWorkingHour, EnabledTimeSlot, DisabledTimeSlot }
	public enum PropertyIds { ActiveDay, ActiveOwner, Appointment, Note, Owners, VisibleOwners, TabNavigation, ViewStyle, LogicalDayDuration, LogicalDayOffset,
		AllPropertiesMember, DataKeyMember, DateMember, DescriptionMember, OwnerKeyMember, SubjectMember, StartDateTimeMember, EndDateTimeMember, AllDayEventMember,
		OriginalStartDateTimeMember, RecurrenceIdMember, RecurrenceMember, ReminderEnabledMember, ReminderIntervalMember, ReminderUnitsMember }
	// The member names first, in the order of the bindings' notification maps; the last four are the binding's own settings.
	public enum AppointmentsDataBindingPropertyId { StartDateTimeMember, EndDateTimeMember, SubjectMember, DescriptionMember, AllDayEventMember, ReminderEnabledMember,
		ReminderIntervalMember, ReminderUnitsMember, OwnerKeyMember, DataKeyMember, RecurrenceMember, RecurrenceIdMember, OriginalStartDateTimeMember, AllPropertiesMember,
		DataSource, DataMember, DateTimeFormatString, DateTimeFormatInfo }
	public enum NotesDataBindingPropertyId { AllPropertiesMember, DateMember, DescriptionMember, OwnerKeyMember, DataKeyMember, DataSource, DataMember, DateTimeFormatString, DateTimeFormatInfo }
	/// <summary>
	/// Only None here, while the library's enum lists the control's keyboard actions.
	/// </summary>
	public enum UltraTimelineViewAction { None }
	[Flags] public enum UltraTimelineViewState : long { None = 0, ActiveOwner = 1, ActiveOwnerLocked = 2, ActivitySelected = 4, AppointmentEditing = 8,
		AppointmentResizing = 0x10, AutoAppointmentCreate = 0x20, AutoAppointmentDialog = 0x40, DateTimeRangeSelected = 0x80, MultipleOwners = 0x100,
		NonVisibleOwners = 0x200, OnlyAppointmentsSelected = 0x400, SingleAppointmentSelected = 0x800, TabKeyNavigatesNext = 0x1000, TabKeyNavigatesPrevious = 0x2000 }
	public enum TimelineViewPropertyIds { None, ActiveOwnerHeaderAppearance, ActivityHeight, ActivityScrollButtonVisibility, AdditionalIntervals,
		AlignActivityWithPrimaryInterval, AllowAppointmentResize, Appearance, AppointmentDisplaySettings, AppointmentDragMode, AppointmentToolTipVisibility,
		AppointmentVisibility, AutoAppointmentCreate, AutoAppointmentDialog, ColumnAutoSizing, ColumnHeaderAppearance, ColumnHeaderImageSize, ColumnHeaderImageVisible,
		ColumnScrollBarVisibility, ColumnSizing, ColumnWidth, DateTimeInterval_InitializeFrom, HeaderTextFormat, HeaderTextFormatStyle, HeaderTextOrientation,
		HolidayToolTipVisibility, HolidayVisibility, HorizontalScrollSettings, Interval, IntervalUnits, LargeChange, MaximumOwnersInView, MinimumActivityDuration,
		MinimumAppointmentResizeDuration, MinimumColumnResizeWidth, MinimumRowResizeHeight, NonWorkingHourAppearance, OwnerGroupingStyle, OwnerHeaderAppearance,
		OwnerHeaderImageSize, OwnerHeaderImageVisible, OwnerHeaderTextOrientation, OwnerHeadersVisible, OwnerScrollBarVisibility, OwnerSizing, PrimaryInterval,
		SelectedDateTimeRange, SelectedDateTimeRangeAppearance, SmallChange, SynchronizeWithActiveDay, TimeZone, Visible, WorkingHourAppearance }
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	public enum TimeSlotAppearanceResolutionContext { None, TimeSlotWorkingHour, TimeSlotNonWorkingHour, WorkDay, NonWorkDay, Week, Month, Year }
	public enum HeaderAdjustmentSupport { None, Right, Bottom }
	public delegate void RectDelegate( System.Drawing.Rectangle rect );
}
