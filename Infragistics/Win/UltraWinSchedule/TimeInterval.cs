#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinSchedule.TimelineView.Design;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents an object that represents an interval for the
	/// timeline view.
	/// </summary>
	[System.Serializable, TypeConverterAttribute(typeof(DateTimeIntervalTypeConverter))]
	public class TimeInterval : DateTimeInterval, System.Runtime.Serialization.ISerializable, System.ICloneable
	{
		#region Constants

		/// <summary>
		/// The field initializer for intervalUnits must stay equal to this constant. Otherwise a
		/// new instance would report ShouldSerializeIntervalUnits as true and ResetIntervalUnits
		/// would change its units.
		/// </summary>
		private const TimeIntervalUnits defaultIntervalUnits = TimeIntervalUnits.Minutes;

		/// <summary>
		/// Default interval length when the units are minutes. It is also the span returned by
		/// NormalSpanMinute, so the two stay in step: 15 gives a 15-minute column.
		/// </summary>
		internal const int defaultIntervalActual = 15;

		#endregion // Constants

		#region Data members

		private TimeIntervalUnits intervalUnits = TimeIntervalUnits.Minutes;
		private TimeZoneInfo timeZoneInfo;
		private string timeZoneInfoStandardName;

		#endregion // Data members

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public TimeInterval()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public TimeInterval(int interval, TimeIntervalUnits intervalUnits)
			: base(interval)
		{
			// Assigned to the field rather than the property, so construction neither resets the
			// header format nor raises a property change notification.
			this.intervalUnits = intervalUnits;
		}

		#endregion // Constructor

		#region Base class overrides

		#region DefaultInterval

		/// <summary>
		/// Returns the default interval value.
		/// </summary>
		protected internal override int DefaultInterval
		{
			get
			{
				// Only minute units use the 15-unit default; any other unit falls back to the base
				// class default.
				if (this.intervalUnits != TimeIntervalUnits.Minutes)
					return base.DefaultInterval;

				return defaultIntervalActual;
			}
		}

		#endregion // DefaultInterval

		#region IntervalUnits

		/// <summary>
		/// Specifies the type of time value for the <see cref="DateTimeInterval.Interval"/>
		/// value.
		/// </summary>
		[LocalizedCategory("LC_DateTimeInterval_Interval")]
		[LocalizedDescription("LD_TimeInterval_IntervalUnits")]
		public TimeIntervalUnits IntervalUnits
		{
			get
			{
				return this.intervalUnits;
			}
			set
			{
				if (value != this.intervalUnits)
				{
					this.intervalUnits = value;
					
					// The default header format depends on the units (see
					// GetDefaultHeaderTextFormat), so it is reset before listeners are told of the
					// change.
					this.ResetDefaultHeaderTextFormat();

					this.NotifyPropChange(TimelineViewPropertyIds.IntervalUnits);
				}
			}
		}

		/// <summary>
		/// Determines if the IntervalUnits property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeIntervalUnits()
		{
			return this.intervalUnits != defaultIntervalUnits;
		}

		/// <summary>
		/// Resets the IntervalUnits property to its default value.
		/// </summary>
		public void ResetIntervalUnits()
		{
			this.IntervalUnits = defaultIntervalUnits;
		}

		#endregion // IntervalUnits

		#region NormalSpan

		/// <summary>
		/// Returns the time span that represents the normal duration of the
		/// <see cref="DateTimeInterval"/> or an empty time span if the <see cref="DateTimeInterval"/>
		/// does not have a fixed duration.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override TimeSpan NormalSpan
		{
			get
			{
				// Every unit other than Minutes is treated as hours. For example, Interval 2 with
				// Hours gives 120 minutes, and Interval 15 with Minutes gives 15 minutes. With an
				// Interval of 0 the span is zero.
				int normalSpanMinutes = this.IntervalUnits == TimeIntervalUnits.Minutes ? this.Interval : this.Interval * 60;
				return TimeSpan.FromMinutes(normalSpanMinutes);
			}
		}

		#endregion // NormalSpan

		#region HorizontalScrollRange

		/// <summary>
		/// Returns the horizontal scroll range; <b>TimeSpan.Zero</b> is returned so that
		/// scrolling is not limited.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected internal override TimeSpan HorizontalScrollRange
		{
			get
			{
				return TimeSpan.Zero;
			}
		}
		#endregion // HorizontalScrollRange
		
		#region TimeScaleResolution

		/// <summary>
		/// Returns a resolution value for the time scale. The <see cref="DateTimeInterval"/>
		/// generally returns <see cref="TimeScaleResolution.Day"/> while the
		/// <see cref="TimeInterval"/> returns either <see cref="TimeScaleResolution.Minute"/> or
		/// <see cref="TimeScaleResolution.Hour"/> based on the <see cref="IntervalUnits"/>.
		/// </summary>
		protected internal override TimeScaleResolution TimeScaleResolution
		{
			get
			{
				if (this.IntervalUnits != TimeIntervalUnits.Minutes)
					return TimeScaleResolution.Hour;

				return TimeScaleResolution.Minute;
			}
		}
		#endregion // TimeScaleResolution

		#region GetTimeSlotAppearanceResolutionContext

		/// <summary>
		/// Working-hour contexts are produced for minute and hour resolutions only. With an owner,
		/// the owner's working hours decide. Without one, the CalendarInfo of the hosting control
		/// decides. Anything else, including no hosting control, falls through to the base class.
		/// </summary>
		internal override Infragistics.Win.UltraWinSchedule.TimelineView.TimeSlotAppearanceResolutionContext GetTimeSlotAppearanceResolutionContext(Owner owner, DateTime startTime, DateTime endTime)
		{
			switch (this.TimeScaleResolution)
			{
				case TimeScaleResolution.Hour:
				case TimeScaleResolution.Minute:
					if (owner != null)
					{
						TimeSpan timeSpanStart = startTime.TimeOfDay;
						TimeSpan timeSpanEnd = endTime.TimeOfDay;
						
						TimeSpan timeSpanDifference = timeSpanEnd.Subtract(timeSpanStart);

						// Within a single day, check whether the slot falls in the owner's working hours.
						//
						if (timeSpanDifference.TotalDays <= 1)
						{							
                            bool isInWorkingHours = owner.IsInWorkingHours(startTime.Date,
                                startTime.TimeOfDay, endTime.TimeOfDay, true);
							if (!isInWorkingHours)
							{
								return TimeSlotAppearanceResolutionContext.TimeSlotNonWorkingHour;
							}
							else
							{
								return TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour;
							}
						}
					}
					else
					{
						// Without an owner, the control's CalendarInfo decides working hours; if
						// there is no control or no CalendarInfo, the base result is used.
						UltraTimelineView tl = this.Control;
						UltraCalendarInfo ci = tl != null ? tl.CalendarInfo : null;

						if (ci != null)
						{
							bool isInWorkingHours = ci.IsInWorkingHours(
									startTime,
									endTime,
									true
								);
							
							if (!isInWorkingHours)
							{
								return TimeSlotAppearanceResolutionContext.TimeSlotNonWorkingHour;
							}
							else
							{
								return TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour;
							}
						}
					}
					
					break;
			}

			return base.GetTimeSlotAppearanceResolutionContext(owner, startTime, endTime);
		}
		#endregion // GetTimeSlotAppearanceResolutionContext

		#region HasFixedDuration
		/// <summary>
		/// Returns true since the duration is fixed
		/// </summary>
		protected internal override bool HasFixedDuration
		{
			get
			{
				return true;
			}
		}
		#endregion // HasFixedDuration

		#region TimeZone

		/// <summary>
		/// Determines the TimeZone for the time in the timeline view.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_DateTimeInterval_TimeZone")]
		[LocalizedDescription("LD_TimeInterval_TimeZone")]
		[Editor(typeof(TimeZoneInfoTypeEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(TimeZoneStandardNameTypeConverter))]
		public TimeZoneInfo TimeZone
		{
			get
			{
				if (!string.IsNullOrEmpty(this.timeZoneInfoStandardName)
					&& this.timeZoneInfo == null)
				{
					// The zone is resolved lazily from the stored StandardName, taking the first
					// system zone with that name, and is then cached. If no system zone matches,
					// the field stays null and the lookup runs again on the next get.
					this.timeZoneInfo = System.Linq.Enumerable.FirstOrDefault(TimeZoneInfo.GetSystemTimeZones(), z => z.StandardName == this.timeZoneInfoStandardName);
				}

				return this.timeZoneInfo;
			}
			set
			{
				if (value != this.timeZoneInfo)
				{
					// The name is stored alongside the zone so it can be designer-serialized
					// through TimeZoneInfoStandardName. A null zone stores an empty string, which
					// is never looked up.
					this.timeZoneInfoStandardName = value != null ? value.StandardName : string.Empty;
					this.timeZoneInfo = value;
					this.NotifyPropChange(TimelineViewPropertyIds.TimeZone);
				}
			}
		}

		/// <summary>
		/// Returns true if the value should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeTimeZone()
		{
			// Goes through the getter, so a stored name that matches no system zone does not count
			// as a value to serialize.
			return this.TimeZone != null;
		}

		/// <summary>
		/// Resets the property value.
		/// </summary>
		public void ResetTimeZone()
		{
			this.TimeZone = null;
		}

		/// <summary>
		/// Hidden from the property grid but serialized by the designer. On load, the TimeZone
		/// getter turns this name back into a TimeZoneInfo.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string TimeZoneInfoStandardName
		{
			get 
			{
				return this.timeZoneInfoStandardName;
			}
			set
			{
				if (value != this.timeZoneInfoStandardName)
				{
					this.timeZoneInfoStandardName = value;
					this.NotifyPropChange(TimelineViewPropertyIds.TimeZone);
				}
			}
		}

		/// <summary>
		/// Returns true if the property value should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeTimeZoneInfoStandardName()
		{
			return !string.IsNullOrEmpty(this.timeZoneInfoStandardName);
		}

		#endregion // TimeZone

		#region ColumnHeaderAppStylingRole

		internal override TimelineViewApplicationStylingRole ColumnHeaderAppStylingRole
		{
			get
			{
				// Every unit other than Minutes maps to the hours header role, matching the same
				// rule in NormalSpan.
				switch (intervalUnits)
				{
					case TimeIntervalUnits.Minutes:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderMinutes;
					default:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderHours;
				}
			}
		}
		#endregion // ColumnHeaderAppStylingRole

		#region NormalSpanMinute
		/// <summary>
		/// Same span as the default minute interval, 15 minutes.
		/// </summary>
		internal static TimeSpan NormalSpanMinute
		{
			get
			{
				return TimeSpan.FromMinutes(defaultIntervalActual);
			}
		}
		#endregion // NormalSpanMinute

		#region NormalSpanHour

		internal static TimeSpan NormalSpanHour
		{
			get
			{
				return TimeSpan.FromHours(1);
			}
		}
		#endregion // NormalSpanHour

		#endregion // Base class overrides

		#region Methods

		#region GetDefaultHeaderTextFormat

		/// <summary>
		/// Gets the default format to use when formatting the column header
		/// text based on the current settings
		/// </summary>
		protected override string GetDefaultHeaderTextFormat()
		{
			TimeIntervalUnits units = this.IntervalUnits;

			string ret = string.Empty;

			switch (units)
			{
				case TimeIntervalUnits.Hours:
					{
						// For hours, the second and minute specifiers are stripped along with
						// their separators. For example, "h:mm:ss tt" becomes "h tt" and
						// "HH:mm:ss" becomes "HH".
						string longTimePattern = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
						longTimePattern = longTimePattern.Replace(":s", string.Empty);
						longTimePattern = longTimePattern.Replace("s", string.Empty);
						longTimePattern = longTimePattern.Replace(":m", string.Empty);
						longTimePattern = longTimePattern.Replace("m", string.Empty);

						ret = longTimePattern;
					}
					break;
				default:
					{
						// For minutes, only the seconds are stripped. For example, "h:mm:ss tt"
						// becomes "h:mm tt".
						string longTimePattern = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
						longTimePattern = longTimePattern.Replace(":s", string.Empty);
						longTimePattern = longTimePattern.Replace("s", string.Empty);

						ret = longTimePattern;
					}
					break;
			}

			// A one-character format string is read as a standard format specifier, and "H" is not
			// one, so it would throw. "HH" is formatted as a custom pattern instead; for example,
			// "H:mm:ss" reduces to "H" and is widened here.
			if (string.Equals(ret, "H", StringComparison.InvariantCulture))
				ret = "HH";

			// Formatting a sample date checks the reduced pattern. Any pattern that throws, such
			// as a lone "h", falls back to the unmodified long time pattern.
			try {
				DateTime.Today.ToString(ret);
			} catch {
				ret = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
			}

			return ret;
		}

		#endregion // GetDefaultHeaderTextFormat

		#region Floor

		/// <summary>
		/// Returns the lower bound of the range that the specified date should be a part of based
		/// on the object's settings.
		/// </summary>
		/// <param name="dateTime">A <see cref="DateTime"/> whose value to get the lower bound of the range it should be a part of.</param>
		/// <param name="duration">Outputs the calendar duration that the interval represents based
		/// on the date within the specified date.</param>
		/// <returns>The lower bound of the range that the specified date should be a part of.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override DateTime Floor(DateTime dateTime, out TimeSpan duration)
		{
			// Snaps the value down to the start of its interval, counting from midnight, or from
			// the logical day start when the control supports logical days. For example, with a
			// 15-minute span and a midnight start, 10:37 is 637 minutes in; 637 / 15 = 42, so the
			// result is 10:30.
			duration = TimeSpan.Zero;
			
			DateTime dt = dateTime.Date;


			if (this.Control != null && this.SupportsLogicalDay)
			{
				DateTime logicalStart = dt;
				DateTime logicalEnd = dateTime;
				TimeSpan logicalDayOffset = TimeSpan.Zero;
				TimeSpan logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;
						
				if (this.Control.GetLogicalDayExtent(dt, out logicalStart, out logicalEnd, out logicalDayOffset, out logicalDayDuration))
				{
					// For full-length logical days the extent is shifted by a day when the date
					// lies outside it, so counting starts from the logical day that actually
					// contains the date.
					VerifyLogicalDay(dt, ref logicalStart, ref logicalEnd, logicalDayDuration);
					dt = logicalStart;
				}
			}
			
			int normalSpanInMinutes = (int)this.NormalSpan.TotalMinutes;

			// A zero span would divide by zero, so the start of the day itself is returned
			// instead. Integer division drops partial intervals, and the cast drops partial
			// minutes.
			int intervalsSinceStart = normalSpanInMinutes > 0 ? (int)dateTime.Subtract(dt).TotalMinutes / normalSpanInMinutes : 0;
			DateTime date = dt.Add(TimeSpan.FromMinutes(intervalsSinceStart * normalSpanInMinutes));

			// The duration ends one second before the next interval so that a range ending
			// exactly on the boundary stays within this interval.
			duration = TimeSpan.FromSeconds((normalSpanInMinutes * 60) - 1);

			return date;
		}

		#endregion // Floor

		#region GetNextDate

		/// <summary>
		/// Returns the next date from the specified date based on the <see cref="NormalSpan"/> and
		/// <see cref="DateTimeInterval.LogicalDateStart"/> and <see cref="DateTimeInterval.LogicalDateEnd"/>.
		/// </summary>
		/// <param name="date">The date of the object to increment or decrement</param>
		/// <param name="forward">Indicates whether to move forward or backwards.</param>
		/// <returns>The next date</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override DateTime GetNextDate(DateTime date, bool forward)
		{
			TimeSpan normalSpan = this.NormalSpan;
			int normalSpanInMinutes = (int)normalSpan.TotalMinutes;

			#region Handle Non-Normal Time Interval Start

			UltraTimelineView tlView = this.Control;
			DateTime original = date;
			bool hasLogicalDayDuration = false;
			DateTime logicalStart = DateTime.MinValue, logicalEnd = DateTime.MinValue;

			TimeSpan logicalDayOffset = TimeSpan.Zero;
			TimeSpan logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;
			// The control is only consulted for logical days when SupportsLogicalDay is true.
			bool hasLogicalDayExtent = this.SupportsLogicalDay
				? tlView.GetLogicalDayExtent(original, out logicalStart, out logicalEnd, out logicalDayOffset, out logicalDayDuration)
				: false;

			// We need to correctly handle logical days with calculations.
			//
			bool handled = false;
			if (hasLogicalDayExtent)
			{
				// A logical day shorter than the default duration leaves gaps between days that
				// intervals must skip over, which VerifyForLogicalDay handles.
				hasLogicalDayDuration = logicalDayDuration < UltraCalendarInfo.defaultLogicalDayDuration;

				if (hasLogicalDayDuration)
				{
					handled = VerifyForLogicalDay(ref date, logicalStart, logicalEnd, logicalDayOffset, logicalDayDuration, forward, normalSpan);
				}
				else
					VerifyLogicalDay(date.Date, ref logicalStart, ref logicalEnd, logicalDayDuration);
			}

			// VerifyForLogicalDay already moved the date onto a logical day boundary, so no
			// further stepping is done.
			if (handled)
				return date;

			DateTime start = hasLogicalDayExtent ? logicalStart : date.Date ;
			int minutesSinceStart = (int)(date.Subtract(start)).TotalMinutes;
			int remainder = 0;
			// Math.DivRem throws when the span is zero minutes. Its remainder takes the sign of
			// the dividend, so a date earlier than the start gives a negative remainder and goes
			// to the base class step.
			int units = Math.DivRem(minutesSinceStart, normalSpanInMinutes, out remainder);

			// A date not on an interval boundary is snapped to one: down when moving backward, up
			// when moving forward. For example, with a 15-minute span from midnight, 10:37 gives
			// 637 = 42 * 15 + 7, so forward yields 10:45 and backward yields 10:30. A date already
			// on a boundary, such as 10:30, is stepped by the base class instead.
			if (remainder > 0)
			{
				minutesSinceStart = units * normalSpanInMinutes;

				if (forward)
					minutesSinceStart += normalSpanInMinutes;

				date = start.Add(TimeSpan.FromMinutes(minutesSinceStart));
			}
			else
			{
				date = base.GetNextDate(date, forward);
			}

			// The stepped date may now fall in the gap outside a shortened logical day, so it is
			// moved back inside.
			if (hasLogicalDayDuration)
				VerifyForLogicalDay(ref date, logicalStart, logicalEnd, logicalDayOffset, logicalDayDuration, forward, normalSpan);

			#endregion // Handle Non-Normal Time Interval Start

			return date;
		}

		/// <summary>
		/// Applies only to full-length logical days. If the date lies before or after the extent,
		/// the whole extent is moved one day in that direction, keeping its length.
		/// </summary>
		internal static void VerifyLogicalDay(DateTime date, ref DateTime logicalStart, ref DateTime logicalEnd, TimeSpan logicalDayDuration)
		{
			if (logicalDayDuration < UltraCalendarInfo.defaultLogicalDayDuration)
				return;

			int relativeToDay = date < logicalStart ? -1 : (date > logicalEnd ? 1 : 0);

			if (relativeToDay != 0)
			{
				logicalStart = logicalStart.AddDays(relativeToDay);
				logicalEnd = logicalEnd.AddDays(relativeToDay);
			}
		}

		/// <summary>
		/// Moves the date into the logical day when the interval starting at it does not lie wholly
		/// inside the logical day. Returns true only when the date was changed; full-length logical
		/// days are never changed.
		/// </summary>
		internal static bool VerifyForLogicalDay(ref DateTime date, DateTime logicalStart, DateTime logicalEnd, 
			TimeSpan logicalDayOffset, TimeSpan logicalDayDuration, bool forward, TimeSpan intervalSpan)
		{
			DateTime startDate = date;
			// One second is subtracted so an interval that ends exactly at the logical end still
			// counts as inside. For example, 17:45 with a 15-minute span ends at 17:59:59.
			DateTime endDate = date.Add(intervalSpan).AddSeconds(-1);
			
			// check to see if we're both within the logical day range
			if ( startDate >= logicalStart && endDate <= logicalEnd )
			{
				return false;
			}

			DateTime? newDate = null;

			if (logicalDayDuration < UltraCalendarInfo.defaultLogicalDayDuration)
			{
				DateTime nextDayLogicalStart = logicalStart.AddDays(1);
				DateTime prevDayLogicalEnd = logicalEnd.AddDays(-1);
				DateTime nextDayLogicalEnd = logicalEnd.AddDays(1);

				if ( forward )
				{
					// Moving forward past today's logical end lands on tomorrow's logical start.
					// An interval in the gap after yesterday's end lands on today's start.
					if ( endDate > logicalEnd )
					{
						newDate = nextDayLogicalStart;
					}
					else if ( endDate > prevDayLogicalEnd )
					{
						newDate = logicalStart;
					}
				}
				else
				{
					// With a negative offset the logical day begins on the previous calendar day,
					// so the gap checks are made against yesterday's end and tomorrow's end as
					// well.
					if (logicalDayOffset < TimeSpan.Zero)
					{
						if ( startDate > prevDayLogicalEnd && endDate < logicalStart )
						{
							// Moving backward lands on the last whole interval before the end of
							// the earlier logical day.
							newDate = prevDayLogicalEnd.Subtract(intervalSpan);
						}
						else if ( startDate > logicalEnd && endDate < nextDayLogicalStart )
						{
							newDate = logicalEnd.Subtract(intervalSpan);
						}
						else if ( startDate > nextDayLogicalEnd )
						{
							newDate = nextDayLogicalEnd.Subtract(intervalSpan);
						}
					}
					else
					{
						if ( startDate < logicalStart )
						{
							newDate = prevDayLogicalEnd.Subtract(intervalSpan);
						}
						else if ( startDate > prevDayLogicalEnd )
						{
							newDate = logicalEnd.Subtract(intervalSpan);
						}
					}
				}
			}
			
			if (newDate != null)
				date = newDate.Value;

			return newDate != null;
		}

		#endregion // GetNextDate

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any settings in the object should be serialized.
		/// </summary>
		public override bool ShouldSerialize()
		{
			// Must agree with GetObjectData and the deserialization constructor, which each write
			// and read only the non-default values checked here.
			return 
                base.ShouldSerialize() ||
				this.ShouldSerializeIntervalUnits() ||
				this.ShouldSerializeTimeZone();
		}

		#endregion // ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets all settings in the object to their default values.
		/// </summary>
		public override void Reset()
		{
			// Resets go through the properties, so each one that changes raises its own
			// notification.
			base.Reset();
			this.ResetIntervalUnits();
			this.ResetTimeZone();
		}
		#endregion // Reset
		
		#region ToString

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		public override string ToString()
		{
			// For example, "TimeInterval: 15 Minutes".
			return string.Format( "{0}: {1} {2}", this.GetType().Name, this.Interval, this.IntervalUnits );
		}

		#endregion // ToString

		#region TranslateRangeForTimeZone

		/// <summary>
		/// Allows a derived <see cref="DateTimeInterval"/> to override where/if the intervals start in the timeline.
		/// </summary>
		protected internal override void TranslateRangeForTimeZone(ref DateTime start, ref DateTime end)
		{
			// SpecifyKind only relabels the values as UTC without shifting them;
			// ConvertTimeFromUtc then shifts them into the zone. For example, 12:00 with a zone
			// two hours ahead of UTC, outside daylight saving, becomes 14:00.
			if (this.HasUtcOffset)
			{
				start = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(start, DateTimeKind.Utc), this.timeZoneInfo);
				end = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(end, DateTimeKind.Utc), this.timeZoneInfo);
			}
		}

		internal override bool HasUtcOffset
		{
			get
			{
				// The primary interval is never translated. Reading TimeZone here also resolves
				// and caches the field used by TranslateRangeForTimeZone.
				return !this.IsPrimaryInterval && this.TimeZone != null;
			}
		}

		#endregion // TranslateRangeForTimeZone

		#endregion // Methods

		#region ShortTimePattern

		/// <summary>
		/// Return short time pattern of CurrentCulture.
		/// </summary>
		public static string ShortTimePattern
		{
			get
			{
				string shortTimePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
				shortTimePattern = shortTimePattern.Replace(":s", string.Empty);
				shortTimePattern = shortTimePattern.Replace("s", string.Empty);
				return shortTimePattern;
			}
		}

		#endregion

		#region ISerializable implementation

		/// <summary>
		/// Constructor used by the runtime for deserializing an object.
		/// </summary>
		protected TimeInterval(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
			// Entries are matched by name and unknown names are ignored. Values that were not
			// written because they were at their defaults keep the field initializer values.
			SerializationInfoEnumerator en = info.GetEnumerator();

			while (en.MoveNext())
			{
				SerializationEntry entry = en.Current;

				switch (entry.Name)
				{
					case "IntervalUnits":
						this.intervalUnits = (TimeIntervalUnits)Utils.DeserializeProperty( entry, typeof( TimeIntervalUnits ), defaultIntervalUnits );						
						break;
					case "TimeZone":
						string timeZoneStandardName = (string)Utils.DeserializeProperty(entry, typeof(string), string.Empty);

						// Only the zone is restored, not timeZoneInfoStandardName. A name that
						// matches no system zone on this machine leaves the zone null.
						this.timeZoneInfo = string.IsNullOrEmpty(timeZoneStandardName)
							? null
							: System.Linq.Enumerable.FirstOrDefault(TimeZoneInfo.GetSystemTimeZones(), z => z.StandardName == timeZoneStandardName);
						break;
				}
			}
		}

		/// <summary>
		/// Used by the runtime serialization infrastructure to serialize an object.
		/// </summary>
		void ISerializable.GetObjectData(
			SerializationInfo info,
			StreamingContext context)
		{
			base.GetObjectData(info, context);

			// Writes only non-default values, mirroring ShouldSerialize, so a missing entry on
			// load means the default.
			if (this.ShouldSerializeIntervalUnits())
			{
				Utils.SerializeProperty( info, "IntervalUnits", this.intervalUnits );
			}

			if (this.ShouldSerializeTimeZone())
			{
				// ShouldSerializeTimeZone has just confirmed that TimeZone is not null.
				string timeZoneStandardName = this.TimeZone.StandardName;
				Utils.SerializeProperty(info, "TimeZone", timeZoneStandardName);
			}
		}

		#endregion // ISerializable implementation

		#region InitializeFrom

		/// <summary>
		/// Initializes this DateTimeInterval from another instance.
		/// </summary>
		public void InitializeFrom(TimeInterval source)
		{
			this.InitializeFrom(source, false);
			
			this.intervalUnits = source.intervalUnits;
			// Only the zone name is copied, so the copy resolves its own TimeZoneInfo lazily
			// through the TimeZone getter. If the source has no resolved zone, its stored name is
			// copied as is.
			this.timeZoneInfoStandardName = source.timeZoneInfo != null ? source.timeZoneInfo.StandardName : source.timeZoneInfoStandardName;

			// The fields are set directly, so this single notification stands in for the
			// individual property changes.
			this.NotifyPropChange(TimelineViewPropertyIds.DateTimeInterval_InitializeFrom);
		}

		#endregion //InitializeFrom

		#region Clone

		/// <summary>
		/// Returns a copy of this interval.
		/// </summary>
		public override DateTimeInterval Clone()
		{
			// The fields are copied through InitializeFrom, so the clone starts out equal to this
			// instance.
			TimeInterval clone = new TimeInterval();
			clone.InitializeFrom(this);
			return clone;
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion // Clone
	}
}
