/*
 * Declares the week view's actions as numbered values and its states as bit flags that combine
 * into one value.
 */
using System;
using Infragistics.Win.Layout;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.WeekView
{
	#region UltraWeekViewAction
	/// <summary>
	/// Numbering starts at 1, so the default value 0 names no action.
	/// </summary>
	public enum UltraWeekViewAction
	{
		NextDay = 1,

		PreviousDay = 2,

		DayToTheLeft = 3,

		DayToTheRight = 4,

		LastDayInWeek = 5,

		FirstDayInWeek = 6,

		NextActivityByTab = 7,

		PreviousActivityByTab = 8,

		EnterEditMode = 9,

		ExitEditModeAndSaveChanges = 10,

		ExitEditModeAndCancelChanges = 11,

		ToggleDaySelection = 12,

		ScrollDownByLargeChange = 13,

		ScrollUpByLargeChange = 14,

		RemoveSelectedActivities = 15,

		DisplayAppointmentDialog = 16,

		AddNewAppointment = 17
	}
	#endregion UltraWeekViewAction

	#region UltraWeekViewState
	/// <summary>
	/// The sixteen members are distinct powers of two filling the low 16 bits, so bitwise OR
	/// combines them without overlap; DayFirst | ActivityInEditMode gives 0x000A.
	/// </summary>
	[Flags]
	public enum UltraWeekViewState
	{
		Day = 0x0001,

		DayFirst = 0x0002,

		DayLast = 0x0004,

		ActivityInEditMode = 0x0008,

		PivotItemIsActivity = 0x0010,

		PivotItemIsDay = 0x0020,

		DayIsHalfHeightOnTop = 0x0040,

		DayIsHalfHeightOnBottom = 0x0080,

		SelectedAppointments = 0x0100,

		NoSelectedActivities = 0x0200,

		AutoAppointmentDialogEnabled = 0x0400,

		ActivityIsLocked = 0x0800,

		NextDayIsInMinMaxRange = 0x1000,

		PreviousDayIsInMinMaxRange = 0x2000,

		AppointmentInEditMode = 0x4000,

		NoteInEditMode = 0x8000
	} 
	#endregion UltraWeekViewState
}
