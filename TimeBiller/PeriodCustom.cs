using System;
using System.Text;

namespace TimeBiller
{
	/// <summary>
	/// Date Range based on data input by user
	/// </summary>
	internal class PeriodCustom : IDateAction
	{
		private DateTime DateStart;
		private DateTime DateEnd;

		public OnDateChanged EvDel;

		public PeriodCustom() // default constructor
		{
			DateStart = DateTime.Today;
			DateEnd = DateTime.Today;
			// Start of today plus one day minus one second makes the default range end at today
			// 23:59:59.
			DateEnd = DateEnd.AddDays(1);
			DateEnd = DateEnd.AddSeconds(-1);
		}
		
		public virtual DateTime GetStart()
		{
			return DateStart;
		}
		public virtual DateTime GetEnd()
		{
			return DateEnd;
		}
		public virtual void SetPeriod(DateTime SetStart, DateTime SetEnd)
		{
			/* Call this function when previously saved period need to be restored,
			 * this cause others in the program e.g. the daily listview to update
			 * whatever state need to be updated.
			 * 
			 * After calling this, the select range will be SetStart to (SetEnd + 1 - 1 second)
			 * 
			 * SetEnd means the day that end, so need to + 1 day to form a range and
			 * minus off 1 second because call to this function changes the day of the period too
			 */
			DateStart = SetStart;
			DateEnd = SetEnd;
			// Midnight of day D becomes D 23:59:59, so the whole end day is included.
			DateEnd = DateEnd.AddDays(1);
			DateEnd = DateEnd.AddSeconds(-1);
			raise_DateChanged();
		}
		public virtual void SetStart(DateTime SetStart)
		{
			// Only the start moves; DateEnd keeps its previous value.
			DateStart = SetStart;
            raise_DateChanged();
		}
		public virtual void Previous()
		{
		}
		public virtual void Next()
		{
		}
		public virtual void Today()
		{
		}
		public override string ToString()
		{
			StringBuilder sb = null;

			sb = new StringBuilder();
			sb.AppendFormat("{0} - {1}", DateStart.ToShortDateString(), DateEnd.ToShortDateString());
            return sb.ToString();
		}
		public virtual bool IsWithinPeriod(DateTime ADate)
		{
			// Both bounds are inclusive; a time within the final fraction of a second after
			// 23:59:59 falls outside.
			return (ADate >= DateStart) && (ADate <= DateEnd);
		}


        public virtual event OnDateChanged DateChanged
        {
            add
            {
                EvDel = (OnDateChanged)Delegate.Combine(this.EvDel, value);
            }
            remove
            {
                // Removing the last handler leaves EvDel null, which raise_DateChanged checks for.
                EvDel = (OnDateChanged)Delegate.Remove(this.EvDel, value);
            }
        }


        public virtual void raise_DateChanged()
        {
            if (EvDel != null)
                EvDel();
        }
    }
}
