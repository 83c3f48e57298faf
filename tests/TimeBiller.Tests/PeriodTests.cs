using System;
using Xunit;

namespace TimeBiller.Tests
{
	public class PeriodTests
	{
		[Fact]
		public void DayWeekAndMonthCoverTheirWholeRangeAndStep()
		{
			var day = new PeriodDay();
			day.SetStart(new DateTime(2024, 2, 28, 15, 30, 0));
			Assert.Equal(new DateTime(2024, 2, 28), day.GetStart());
			Assert.Equal(new DateTime(2024, 2, 28, 23, 59, 59), day.GetEnd());
			day.Next();
			Assert.Equal(new DateTime(2024, 2, 29), day.GetStart());

			var month = new PeriodMon();
			month.SetStart(new DateTime(2024, 2, 17));
			Assert.Equal(new DateTime(2024, 2, 1), month.GetStart());
			Assert.Equal(new DateTime(2024, 2, 29, 23, 59, 59), month.GetEnd());
			Assert.True(month.IsWithinPeriod(new DateTime(2024, 2, 29, 12, 0, 0)));
			Assert.False(month.IsWithinPeriod(new DateTime(2024, 3, 1)));
			month.Previous();
			Assert.Equal(new DateTime(2024, 1, 1), month.GetStart());
		}

		[Fact]
		public void WeekStartsOnSundayOrOnMondayAsConfigured()
		{
			var conf = new Configs();
			var week = new PeriodWk(conf);
			week.SetStart(new DateTime(2024, 3, 13)); // a Wednesday
			Assert.Equal(new DateTime(2024, 3, 10), week.GetStart());
			Assert.Equal(new DateTime(2024, 3, 16, 23, 59, 59), week.GetEnd());

			conf.SetStartMonday(true);
			week.SetStart(new DateTime(2024, 3, 17)); // a Sunday belongs to the week begun on Monday the 11th
			Assert.Equal(new DateTime(2024, 3, 11), week.GetStart());
			int raised = 0;
			week.DateChanged += () => raised++;
			week.Next();
			Assert.Equal(new DateTime(2024, 3, 18), week.GetStart());
			Assert.Equal(1, raised);
		}
	}
}
