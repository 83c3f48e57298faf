using System;
using System.Data;
using System.IO;
using System.Reflection;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace TimeBiller.Tests
{
	public class StartTests
	{
		static object Field(MainForm f, string name)
		{
			return typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
		}

		static void View(MainForm f, string key)
		{
			typeof(MainForm).GetMethod("OnViewMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { key });
		}

		static int GridRows(MainForm f)
		{
			return ((DataSet)((UltraGrid)Field(f, "MainGrid")).DataSource).Tables[0].Rows.Count;
		}

		static MainForm Start(DateTime entryDay)
		{
			string dir = Path.Combine(Path.GetTempPath(), "tb-start-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("APPDATA", dir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
			CommonData data = Program.StartData(TestDb.SchemaFile);
			Assert.True(File.Exists(Path.Combine(dir, "TimeBiller", "TimeBillerData.sdf")));
			DataRec rec = new DataRec();
			rec.Client = "Acme";
			rec.Task = "Design";
			rec.SetDateAndTime(entryDay.AddHours(9));
			rec.SetDuration(1.5);
			data.dbData.AddEntry(rec);
			data.AppConf.SetViewStyle(ViewStyle.Week);
			data.AppConf.SetListStyle(ListStyle.DefaultStyle);
			MainForm f = new MainForm(data);
			f.Show();
			return f;
		}

		[Fact]
		public void FreshStartCreatesTheDatabaseAndShowsThePeriodsEntries()
		{
			MainForm f = Start(DateTime.Today);
			try
			{
				Assert.Equal(1, GridRows(f));
				Assert.Equal("Acme", ((DataSet)((UltraGrid)Field(f, "MainGrid")).DataSource).Tables[0].Rows[0]["Client"]);
			}
			finally { f.Dispose(); }
		}

		[Fact]
		public void PrevNextTodayMoveThePeriodInEachStyle()
		{
			MainForm f = Start(DateTime.Today);
			try
			{
				foreach (string style in new[] { "Day", "Week", "Month" })
				{
					View(f, style);
					View(f, "Today");
					IDateAction prd = (IDateAction)Field(f, "DatePrd");
					DateTime start = prd.GetStart();
					Assert.True(prd.IsWithinPeriod(DateTime.Today));
					View(f, "Next");
					prd = (IDateAction)Field(f, "DatePrd");
					Assert.Equal(prd.GetStart(), start.AddDays(style == "Day" ? 1 : style == "Week" ? 7 : DateTime.DaysInMonth(start.Year, start.Month)));
					Assert.Equal(0, GridRows(f));
					View(f, "Prev");
					View(f, "Prev");
					Assert.True(((IDateAction)Field(f, "DatePrd")).GetEnd() < start);
					View(f, "Today");
					Assert.Equal(start, ((IDateAction)Field(f, "DatePrd")).GetStart());
					Assert.Equal(1, GridRows(f));
				}
			}
			finally { f.Dispose(); }
		}
	}
}
