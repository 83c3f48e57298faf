/*
 * Provides three calendar periods (one day, one month and one week) that each store only a start
 * date at midnight and derive the end as one second before the next period begins. Every
 * navigation or set call first normalises or moves that start, then notifies subscribers through
 * the DateChanged delegate. ToString builds a label from the current culture's date patterns. The
 * week period also reads Configs to decide whether weeks begin on Monday or Sunday, both when
 * aligning its start and when computing a week number.
 */
namespace TimeBiller
{
	using System;
	using System.Text;
	using System.Globalization;
	
	internal class PeriodDay : IDateAction
	{
		//---------- Protected Field
		private DateTime DateStart;
		
		//---------- Event Field
		public OnDateChanged EvDel;
		
		public virtual event OnDateChanged DateChanged
		{
			add { this.EvDel = (OnDateChanged) Delegate.Combine(this.EvDel, value); }
			remove { this.EvDel = (OnDateChanged) Delegate.Remove(this.EvDel, value); }
		}
		
		//---------- Constructors
		public PeriodDay()
		{
			//---------- Init
			this.DateStart = DateTime.Today;
		}
		
		//---------- Public Method
		public virtual DateTime GetStart()
		{
			return this.DateStart;
		}
		
		public virtual DateTime GetEnd()
		{
			// The end is the last whole second of the day: a start of midnight on day D gives D at
			// 23:59:59.
			return this.DateStart.AddDays(1).AddSeconds(-1);
		}
		
		public virtual void SetPeriod(DateTime SetStart, DateTime SetEnd)
		{
			// Only the year, month and day of SetStart are kept, so any time of day is dropped and
			// the start stays at midnight.
			this.DateStart = new DateTime(SetStart.Year, SetStart.Month, SetStart.Day);
			this.raise_DateChanged();
		}
		
		public virtual void SetStart(DateTime SetStart)
		{
			this.DateStart = new DateTime(SetStart.Year, SetStart.Month, SetStart.Day);
			this.raise_DateChanged();
		}
		
		public virtual void Previous()
		{
			this.DateStart = this.DateStart.AddDays(-1);
			this.raise_DateChanged();
		}
		
		public virtual void Next()
		{
			this.DateStart = this.DateStart.AddDays(1);
			this.raise_DateChanged();
		}
		
		public virtual void Today()
		{
			this.DateStart = DateTime.Today;
			this.raise_DateChanged();
		}
		
		public override string ToString()
		{
			string Format = null;
			StringBuilder PeriodString = null;

			//---------- Init
			PeriodString = null;
			Format = DateTimeFormatInfo.CurrentInfo.LongDatePattern;
			PeriodString = new StringBuilder();
			
			//---------- Make Period String
			PeriodString.Append(this.DateStart.ToString(Format));
			
			//---------- Result
			return PeriodString.ToString();
		}
		
		public virtual bool IsWithinPeriod(DateTime ADate)
		{
			// Both bounds are inclusive, so midnight and 23:59:59 of the day both count as inside.
			return ADate >= this.DateStart && ADate <= this.GetEnd();
		}
		
		//---------- Event Raise Method
		public virtual void raise_DateChanged()
		{
			// With no subscribers the delegate is null, so the check avoids invoking a null
			// delegate.
			if (this.EvDel != null)
			{
				this.EvDel();
			}
		}
	}

	internal class PeriodMon : IDateAction
	{
		//---------- Protected Field
		private DateTime DateStart;
		
		//---------- Event Field
		public OnDateChanged EvDel;
		
		public virtual event OnDateChanged DateChanged
		{
			add { this.EvDel = (OnDateChanged) Delegate.Combine(this.EvDel, value); }
			remove { this.EvDel = (OnDateChanged) Delegate.Remove(this.EvDel, value); }
		}
		
		//---------- Constructors
		public PeriodMon()
		{
			//---------- Init
			this.DateStart = DateTime.Today;
			// The start is snapped to the first of the current month, and every later setter keeps
			// it there.
			this.DateStart = new DateTime(this.DateStart.Year, this.DateStart.Month, 1);
		}
		
		//---------- Public Method
		public virtual DateTime GetStart()
		{
			return this.DateStart;
		}
		
		public virtual DateTime GetEnd()
		{
			// AddMonths handles differing month lengths, so a 30-day month starting on the 1st
			// ends on the 30th at 23:59:59.
			return this.DateStart.AddMonths(1).AddSeconds(-1);
		}
		
		public virtual void SetPeriod(DateTime SetStart, DateTime SetEnd)
		{
			this.DateStart = new DateTime(SetStart.Year, SetStart.Month, 1);
			this.raise_DateChanged();
		}
		
		public virtual void SetStart(DateTime SetStart)
		{
			this.DateStart = new DateTime(SetStart.Year, SetStart.Month, 1);
			this.raise_DateChanged();
		}
		
		public virtual void Previous()
		{
			// Because the start is always the 1st, AddMonths never has to clamp the day to a
			// shorter month.
			this.DateStart = this.DateStart.AddMonths(-1);
			this.raise_DateChanged();
		}
		
		public virtual void Next()
		{
			this.DateStart = this.DateStart.AddMonths(1);
			this.raise_DateChanged();
		}
		
		public virtual void Today()
		{
			this.DateStart = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			this.raise_DateChanged();
		}
		
		public override string ToString()
		{
			string Format = null;
			StringBuilder PeriodString = null;

			//---------- Init
			PeriodString = null;
			// YearMonthPattern gives a month and year label with no day.
			Format = DateTimeFormatInfo.CurrentInfo.YearMonthPattern;
			PeriodString = new StringBuilder();
			
			//---------- Make Period String
			PeriodString.Append(this.DateStart.ToString(Format));
			
			//---------- Result
			return PeriodString.ToString();
		}
		
		public virtual bool IsWithinPeriod(DateTime ADate)
		{
			return ADate >= this.DateStart && ADate <= this.GetEnd();
		}
		
		//---------- Event Raise Method
		public virtual void raise_DateChanged()
		{
			if (this.EvDel != null)
			{
				this.EvDel();
			}
		}
	}
	
	internal class PeriodWk : IDateAction
	{
		//---------- Protected Field
		private DateTime DateStart;
		private Configs AppConf;
		
		//---------- Event Field
		public OnDateChanged EvDel;
		
		public virtual event OnDateChanged DateChanged
		{
			add { this.EvDel = (OnDateChanged) Delegate.Combine(this.EvDel, value); }
			remove { this.EvDel = (OnDateChanged) Delegate.Remove(this.EvDel, value); }
		}
		
		//---------- Constructors
		public PeriodWk(Configs Conf)
		{
			//---------- Init
			this.DateStart = DateTime.Today;
			this.AppConf = Conf;
			
			// AppConf must be assigned before this call, because GetWeekStartDx reads the
			// configuration to choose the first weekday.
			this.DateStart = DateStart.AddDays(GetWeekStartDx());
		}
		
		//---------- Public Method
		public virtual DateTime GetStart()
		{
			return this.DateStart;
		}
		
		public virtual DateTime GetEnd()
		{
			return this.DateStart.AddDays(7).AddSeconds(-1);
		}
		
		public virtual void SetPeriod(DateTime SetStart, DateTime SetEnd)
		{
			DateTime TrimedDate = new DateTime(SetStart.Year, SetStart.Month, SetStart.Day);
			
			// The time is trimmed first, so the start lands at midnight before it is shifted back
			// to the week's first day.
			this.DateStart = TrimedDate;
			this.DateStart = DateStart.AddDays(GetWeekStartDx());
			this.raise_DateChanged();
		}
		
		public virtual void SetStart(DateTime SetStart)
		{
			DateTime TrimedDate = new DateTime(SetStart.Year, SetStart.Month, SetStart.Day);

			this.DateStart = TrimedDate;
			this.DateStart = DateStart.AddDays(GetWeekStartDx());
			this.raise_DateChanged();
		}
		
		public virtual void Previous()
		{
			this.DateStart = this.DateStart.AddDays(-7);
			this.raise_DateChanged();
		}
		
		public virtual void Next()
		{
			this.DateStart = this.DateStart.AddDays(7);
			this.raise_DateChanged();
		}
		
		public virtual void Today()
		{
			this.DateStart = DateTime.Today;
			this.DateStart = DateStart.AddDays(GetWeekStartDx());
			this.raise_DateChanged();
		}
		
		public override string ToString()
		{
			string Format = null;
			StringBuilder PeriodString = null;
			char[] SplitChar = null;
			AppRes rm = null;
			
			//---------- Init
			SplitChar = null;
			Format = DateTimeFormatInfo.CurrentInfo.LongDatePattern;
			PeriodString = new StringBuilder();
			rm = new AppRes();
			
			// The label begins with the localized resource text stored under WeekOf, followed by
			// the start date.
			PeriodString.Append(rm.GetString("WeekOf"));
			
			// A pattern containing a quote holds literal text, so the short date is used instead
			// of editing that pattern.
			if (Format.IndexOf("'") != -1) 
			{
				PeriodString.Append(this.DateStart.ToShortDateString());
			}
			else 
			{
				if (Format.IndexOf("MMMM") != -1) 
				{
					// The month name is shortened to keep the label compact.
					Format = Format.Replace("MMMM", "MMM");
				}
				if (Format.IndexOf("dddd") != -1) 
				{
					SplitChar = new char[2]{',', ' '};
					// The weekday name is removed, and leading commas or spaces are trimmed, so
					// "dddd, MMMM d, yyyy" becomes "MMM d, yyyy".
					Format = Format.Replace("dddd", String.Empty);
					Format = Format.TrimStart(SplitChar);
				}
				PeriodString.Append(this.DateStart.ToString(Format));
			}
			
			//---------- Result
			return PeriodString.ToString();
		}
		
		public virtual bool IsWithinPeriod(DateTime ADate)
		{
			return ADate >= this.DateStart && ADate <= this.GetEnd();
		}
		
		public int GetWeekNumber()
		{
			Calendar calendar = null;
			DayOfWeek start;
			
			calendar = CultureInfo.CurrentCulture.Calendar;
			start = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
			
			// This uses the same condition as GetWeekStartDx, so the week number is counted from
			// the same first weekday the start was aligned to.
			if (this.AppConf.IsStartMonday() 
				|| (this.AppConf.GetListStyle() == ListStyle.CalendarStyle 
				&& this.AppConf.GetViewStyle() == ViewStyle.Week)) {
				start = DayOfWeek.Monday;
			}
			
			// The week rule still comes from the culture, and only the first day of the week may
			// be overridden.
			return calendar.GetWeekOfYear(this.DateStart, 
							 CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule, start);
		}
		
		//---------- Event Raise Method
		public virtual void raise_DateChanged()
		{
			if (this.EvDel != null)
			{
				this.EvDel();
			}
		}
		
		//---------- Protected Method
		protected int GetWeekStartDx()
		{
			int Dx = 0;
			
			if (this.AppConf.IsStartMonday() 
				|| (this.AppConf.GetListStyle() == ListStyle.CalendarStyle 
				&& this.AppConf.GetViewStyle() == ViewStyle.Week)) 
			{
				// For Monday-based weeks Monday gives 0 and Wednesday gives 2. Sunday's value of 0
				// becomes -1, which is corrected to 6.
				Dx = (int) this.DateStart.DayOfWeek - 1;
				if (Dx == -1) 
				{
					Dx = 6;
				}
			}
			else 
			{
				// For Sunday-based weeks the DayOfWeek value is already the number of days since
				// Sunday, so Thursday gives 4.
				Dx = (int) this.DateStart.DayOfWeek;
			}

			// The result is negated so callers can pass it straight to AddDays to move back to the
			// week's first day, and Wednesday with Monday weeks gives -2.
			return -Dx;
		}
	}
}
