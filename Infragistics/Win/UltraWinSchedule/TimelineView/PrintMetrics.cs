/*
 * Works out how a timeline's date range and owners are split into printed pages. GetColumnWidth
 * fits whole columns, each at least the ideal header width, into the time slot area and reports
 * how much time one page covers. GetDateTimeRanges then cuts the requested range into consecutive
 * page ranges of that length, or into month- or year-aligned blocks for date intervals without a
 * fixed duration. GetIdealOwnersInView picks an owners-per-page count that divides the owner total
 * evenly, AdjustColumnWidthForLastPage stretches columns for a shorter range,
 * GetAdjustedPrimaryInterval offers a coarser interval for long ranges, and GetPrintRange derives
 * the range to print.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    internal class PrintMetrics
    {
        internal static List<DateTimeRange> GetDateTimeRanges(UltraTimelineView control, DateTimeRange range)
        {
            DateTime startDateTime = range.StartDateTime;
            DateTime endDateTime = range.EndDateTime;

            TimeSpan timePerPage = TimeSpan.Zero;
            int columnsPerPage = 0;
            GetColumnWidth(control, out timePerPage, out columnsPerPage);

            List<DateTimeRange> dateTimeRanges = null;

            DateTimeInterval primaryInterval = control.PrimaryInterval;
            // Fixed-duration intervals are split by minutes: a 600-minute range with 240 minutes
            // per page gives count 3, covering 240, 240 and the remaining 120 minutes.
            if (primaryInterval.HasFixedDuration)
            {
                TimeSpan ts = endDateTime.Subtract(startDateTime);
                // Truncating to whole minutes drops any leftover seconds of the range before the
                // page count is computed.
                int totalMinutes = (int)ts.TotalMinutes;

                int timeSpanMinutes = (int)timePerPage.TotalMinutes;
                int count = (int)Math.Ceiling((double)totalMinutes / timeSpanMinutes);
                dateTimeRanges = new List<DateTimeRange>(count);

                DateTime tempEndTime = startDateTime;
                for (int i = 0; i < count; i++)
                {
                    // Each page ends one second before the next one starts so pages do not
                    // overlap, and the last page ends exactly at the requested end.
                    DateTime tempEndDateTime = i == count - 1 ? endDateTime : tempEndTime.Add( timePerPage.Subtract(ActivityBase.OneSecond) );
                    DateTimeRange newRange = new DateTimeRange(tempEndTime, tempEndDateTime);
                    dateTimeRanges.Add(newRange);
                    tempEndTime = tempEndTime.Add(timePerPage);
                }

            } 
            else
            {
                dateTimeRanges = new List<DateTimeRange>();
                DateInterval startDateIntervalTag = primaryInterval as DateInterval;
                // An interval without fixed duration that is not a DateInterval yields an empty
                // list.
                if (startDateIntervalTag == null)
                    return dateTimeRanges;
                DateIntervalUnits dateUnits = startDateIntervalTag.IntervalUnits;
                switch (dateUnits)
                {
                    case DateIntervalUnits.Months:
                    case DateIntervalUnits.Years:
                        {
                            bool yearUnits = (dateUnits == DateIntervalUnits.Years);
                            // Pages start on the first of the start month, or on January 1 for
                            // years, so the first page can begin before the requested start; with
                            // month units and 4 columns per page, a mid-March start gives pages
                            // March through June, July through October, and so on, with the last
                            // page cut off at the requested end.
                            int month = yearUnits ? 1 : startDateTime.Month;                            
                            DateTime tempEndTime;
                            for (DateTime tempStartTime = new DateTime(startDateTime.Year, month, 1); tempStartTime <= endDateTime; tempStartTime = tempEndTime)
                            {
                                tempEndTime = yearUnits ? tempStartTime.AddYears(columnsPerPage) : tempStartTime.AddMonths(columnsPerPage);
                                DateTime tempEndTime2 = tempEndTime.Subtract(ActivityBase.OneSecond);
                                if (tempEndTime2 > endDateTime)
                                    tempEndTime2 = endDateTime;
                                dateTimeRanges.Add(new DateTimeRange(tempStartTime, tempEndTime2));
                            }
                            break;
                        }
                    // Other date units produce no page ranges.
                    default:
                        break;
                }
            }

            return dateTimeRanges;
        }

		/// <summary>
		/// Same as the overload below for callers that do not need the column count.
		/// </summary>
		internal static int GetColumnWidth(UltraTimelineView control, out TimeSpan timePerPage)
		{
			int columnsPerPage = 0;
			return GetColumnWidth(control, out timePerPage, out columnsPerPage);
		}
        internal static int GetColumnWidth(UltraTimelineView control, out TimeSpan timePerPage, out int columnsPerPage)
        {
            Size size = control.Size;
            DateTimeInterval primaryInterval = control.PrimaryInterval;
            ControlMetrics controlMetrics = control.Metrics;
            int temporaryControlWidth = size.Width;

            timePerPage = TimeSpan.Zero;
            columnsPerPage = 0;

            ColumnMetrics cm = controlMetrics.ColumnMetrics[primaryInterval];
			int idealColumnWidth = cm.IdealHeaderWidth;
			int timeSlotAreaWidth = GetTimeSlotAreaWidth(temporaryControlWidth, controlMetrics);
            // If one ideal column does not fit, a page holds a single column filling the whole
            // area and covering one NormalSpan.
            if (idealColumnWidth >= timeSlotAreaWidth)
            {
                timePerPage = primaryInterval.NormalSpan;
                columnsPerPage = 1;
                return timeSlotAreaWidth;
            }

            int desiredColumnWidth = idealColumnWidth;
			int i;
            // Searches widths from the ideal up to just under twice the ideal for one that divides
            // the area exactly, so columns fill the page with no leftover pixels; an area of 1000
            // with an ideal width of 90 stops at 100, giving 10 columns. If nothing divides
            // evenly, the ideal width is kept and a remainder is left over.
            for (i = idealColumnWidth; i < (idealColumnWidth * 2); i++)
            {
                int remainder = 0;
                Math.DivRem(timeSlotAreaWidth, i, out remainder);
                if (remainder == 0)
                {
                    desiredColumnWidth = i;
                    break;
                }
            }

            int columnWidth = Math.Min(desiredColumnWidth, timeSlotAreaWidth);
            columnsPerPage = timeSlotAreaWidth / columnWidth;
            // Ten columns of a 30-minute span give 300 minutes per page.
            timePerPage = TimeSpan.FromMinutes(columnsPerPage * primaryInterval.NormalSpan.TotalMinutes);
            return columnWidth;
        }


		/// <summary>
		/// The usable width is the control width minus the value of OwnerHeaderHeight and minus the
		/// left and right border widths.
		/// </summary>
		private static int GetTimeSlotAreaWidth(int controlWidth, ControlMetrics metrics)
		{
			UIElementBorderWidths borderWidths = new UIElementBorderWidths();
			// GetControlSize is called here to fill in borderWidths.
			metrics.GetControlSize(true, out borderWidths);

			int ownerHeaderWidth = metrics.OwnerHeaderHeight;

			int timeSlotAreaWidth = controlWidth - ownerHeaderWidth - (borderWidths.Left + borderWidths.Right);

			return timeSlotAreaWidth;
		}

        public static int GetIdealOwnersInView(UltraTimelineView control, out int pageCount)
		{
            pageCount = 1;
            int OwnersInView = control.OwnersInView;
            int numOfOwners = control.CalendarInfo.VisibleOwners.Count;

			// Both early returns leave pageCount at 1.
			if (OwnersInView == numOfOwners)
				return numOfOwners;

            if (OwnersInView == 1)
                return OwnersInView;

            int ownersLess = OwnersInView;
            int ownersMore = OwnersInView;
            int rem = 0;
            //Down
            for (int i = OwnersInView; i >= 1; i--)
            {
                rem = 0;
                Math.DivRem(numOfOwners, i, out rem);
                if (rem == 0)
                {
                    ownersLess = i;
                    break;
                }
            }

            //Up
            for (int i = OwnersInView; i <= numOfOwners; i++)
            {
                rem = 0;
                Math.DivRem(numOfOwners, i, out rem);
                if (rem == 0)
                {
                    ownersMore = i;
                    break;
                }
            }

            int outerOwners = OwnersInView;
            int ownersLessDelta = (OwnersInView - ownersLess);
            int ownersMoreDelta = (ownersMore - OwnersInView);
			// A zero delta means OwnersInView already divides evenly. Otherwise the closer divisor
			// wins and ties go to the smaller one. With 10 owners and 4 in view, 2 is 2 away and 5
			// is 1 away, so 5 is chosen and pageCount is 2. With 7 owners and 4 in view, the only
			// candidates are 1 and 7, both 3 away, so the result falls to 1.
			if ((ownersLessDelta == 0) || (ownersMoreDelta == 0))
			{
				outerOwners = OwnersInView;
			}
            else if ((ownersLess > 1) && (ownersLessDelta <= ownersMoreDelta))
            {
                outerOwners = ownersLess;
            }
            else if ((ownersMore > 1) && (ownersMoreDelta < ownersLessDelta))
            {
                outerOwners = ownersMore;
            }
            else
                outerOwners = 1;

            // Integer division is exact here because outerOwners was chosen to divide the owner
            // count, or is OwnersInView when no divisor was found.
            pageCount = numOfOwners / outerOwners;

            return outerOwners;
		}

        /// <summary>
        /// Sets control.ColumnWidth so a range of a different length still spans the time slot
        /// area: with an area of 1000, a NormalSpan of 60 minutes and a range of 240 minutes after
        /// ActivityBase.Ceiling, the ratio is 4 and the column width becomes 250.
        /// </summary>
        internal static void AdjustColumnWidthForLastPage(UltraTimelineView control, DateTimeRange range)
        {
            Size size = control.Size;
            DateTimeInterval primaryInterval = control.PrimaryInterval;
            ControlMetrics controlMetrics = control.Metrics;
            int temporaryControlWidth = size.Width;

            int timeSlotAreaWidth = GetTimeSlotAreaWidth(temporaryControlWidth, controlMetrics);

            TimeSpan idealSpan = primaryInterval.NormalSpan;
            TimeSpan currentSpan = ActivityBase.Ceiling( range.Range );


            int idealMinutes = (int)idealSpan.TotalMinutes;
            int currentMinutes = (int)currentSpan.TotalMinutes;
            double intervalRatio = (double)currentMinutes / (double)idealMinutes;
            int currentColumnWidth = (int)(timeSlotAreaWidth / intervalRatio);
            control.ColumnWidth = currentColumnWidth;
        }

        internal static DateTimeInterval GetAdjustedPrimaryInterval(UltraTimelineView control, DateTimeRange range)
        {
            if (control == null)
                return null;
            DateTimeInterval primaryInterval = control.PrimaryInterval;
            TimeSpan idealSpan = primaryInterval.NormalSpan;
            TimeSpan currentSpan = range.Range;
            // The checks below run from coarsest to finest and the first match wins; the flag
            // named WEEK selects Days units, and a match only applies when the current NormalSpan
            // is below the span it is compared with. Otherwise null is returned.
            bool DAY = currentSpan.TotalDays > 1;
            bool WEEK = currentSpan.TotalDays > 31;
            bool MULTIMONTH = currentSpan.TotalDays > 365;
            bool MULTIYEAR = false;

            // Currently we'll support only years > 10 years
            MULTIYEAR = (range.EndDateTime.Year - range.StartDateTime.Year) > 10;

            DateTimeInterval newInterval = null;
            if (MULTIYEAR && idealSpan < DateInterval.NormalSpanYear)
            {
                DateInterval newDateTag = new DateInterval();
                // Starts from a copy of the primary interval's settings, then sets Interval to 0,
                // changes the units and resets the copied header text format and format style.
                newDateTag.InitializeFrom(primaryInterval, false);
                newDateTag.Interval = 0;
                newDateTag.IntervalUnits = DateIntervalUnits.Years;
                newDateTag.ResetHeaderTextFormat();
                newDateTag.ResetHeaderTextFormatStyle();
                newInterval = newDateTag;
            }
            else if (MULTIMONTH && idealSpan < DateInterval.NormalSpanMonth)
            {
                DateInterval newDateTag = new DateInterval();
                newDateTag.InitializeFrom(primaryInterval, false);
                newDateTag.Interval = 0;
                newDateTag.IntervalUnits = DateIntervalUnits.Months;
                newDateTag.ResetHeaderTextFormat();
                newDateTag.ResetHeaderTextFormatStyle();
                newInterval = newDateTag;
            }
            else if (WEEK && idealSpan < DateInterval.NormalSpanDay)
            {
                DateInterval newDateTag = new DateInterval();
                newDateTag.InitializeFrom(primaryInterval, false);
                newDateTag.Interval = 0;
                newDateTag.IntervalUnits = DateIntervalUnits.Days;
                newDateTag.ResetHeaderTextFormat();
                newDateTag.ResetHeaderTextFormatStyle();
                newInterval = newDateTag;
            }
            else if (DAY && idealSpan < TimeInterval.NormalSpanHour)
            {
                TimeInterval newTimeTag = new TimeInterval();
                newTimeTag.InitializeFrom(primaryInterval, false);
                newTimeTag.Interval = 0;
                newTimeTag.IntervalUnits = TimeIntervalUnits.Hours;
                newTimeTag.ResetHeaderTextFormat();
                newTimeTag.ResetHeaderTextFormatStyle();

                newInterval = newTimeTag;
            }

            return newInterval;
        }

        internal static DateTimeRange GetPrintRange(UltraSchedulePrintDocument printDocument, SchedulePrintRange printRange, UltraCalendarInfo calendarInfo)
        {
            if (calendarInfo == null)
                return null;
            // Unless the print range says otherwise, the range is the active day, or today when
            // there is none, from midnight to the latest time of that day.
            Day day = calendarInfo.ActiveDay;
			DateTime activeDate = day != null ? day.Date : DateTime.Today;

            DateTime topDateTimeTag = activeDate.Date;
            DateTime bottomDateTimeTag = UltraCalendarInfo.ForceLatestTimeOfDay( topDateTimeTag );

            switch (printRange)
            {
                case SchedulePrintRange.Selection:
                case SchedulePrintRange.AlternateSelection:
                    {
                        SelectedDateRanges ranges = printRange == SchedulePrintRange.Selection ? calendarInfo.SelectedDateRanges : calendarInfo.AlternateSelectedDateRanges;
                        // Uses the start of the first stored selection range and the end of the
                        // last one; an empty selection falls back to the active day.
                        topDateTimeTag = ranges.Count > 0 ? ranges[0].StartDate : activeDate.Date;
                        bottomDateTimeTag = ranges.Count > 0 ? ranges[ranges.Count - 1].EndDate : activeDate;
                        bottomDateTimeTag = UltraCalendarInfo.ForceLatestTimeOfDay( bottomDateTimeTag );
                        break;
                    }
                case SchedulePrintRange.SpecifiedDateRange:
                    {
                        // A StartDate or EndDate equal to DateTime.MinValue is treated as unset
                        // and replaced by the active date; the time of day then comes from
                        // StartTimeResolved or EndTimeResolved.
                        topDateTimeTag = printDocument.StartDate > DateTime.MinValue ? printDocument.StartDate : activeDate.Date;
						topDateTimeTag = topDateTimeTag.Date.Add(printDocument.StartTimeResolved);

                        bottomDateTimeTag = printDocument.EndDate > DateTime.MinValue ? printDocument.EndDate : activeDate.Date;
                        bottomDateTimeTag = bottomDateTimeTag.Date.Add(printDocument.EndTimeResolved);
                        break;
                    }
            }

            return new DateTimeRange(topDateTimeTag, bottomDateTimeTag);
        }
    }
}
