/*
 * Drives the main form through its private menu handlers on a first-start database: period views,
 * the grid layout file, the options dialog, and a custom period kept across a restart. Start seeds
 * one entry on a given day, then fixes week view, the default list, a Sunday week start and no
 * layout before showing the form. Fields and handlers are reached by reflection through the
 * helpers in TestDb.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using static TimeBiller.Tests.TestDb;

namespace TimeBiller.Tests
{
	public class StartTests
	{
		static void View(MainForm f, string key)
		{
			Call(f, "OnViewMenu", key);
		}

		static int GridRows(MainForm f)
		{
			// The grid's source is a DataSet whose first table holds the entries of the current
			// period.
			return ((DataSet)((UltraGrid)Field(f, "MainGrid")).DataSource).Tables[0].Rows.Count;
		}

		static MainForm Start(DateTime entryDay)
		{
			CommonData data = TestDb.Start();
			// A fresh start must create the database file under the data folder that TestDb points
			// ApplicationData at.
			Assert.True(File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TimeBiller", "TimeBillerData.sdf")));
			data.dbData.AddEntry(Entry("Acme", entryDay.AddHours(9), 1.5));
			data.AppConf.SetViewStyle(ViewStyle.Week);
			data.AppConf.SetListStyle(ListStyle.DefaultStyle);
			data.AppConf.SetStartMonday(false);
			data.AppConf.CurLayoutName = null;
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
				DateTime today = DateTime.Today;
				string[] styles = { "Day", "Week", "Month" };
				// The first day of each style's period: for Wednesday the 17th, Day gives the
				// 17th, Week subtracts DayOfWeek 3 to reach Sunday the 14th, and Month adds 1 − 17
				// = −16 days to reach the 1st.
				DateTime[] firsts = { today, today.AddDays(-(int)today.DayOfWeek), today.AddDays(1 - today.Day) };   // weeks from Sunday
				for (int i = 0; i < styles.Length; i++)
				{
					View(f, styles[i]);
					View(f, "Today");
					IDateAction prd = (IDateAction)Field(f, "DatePrd");
					DateTime end = prd.GetEnd();
					Assert.Equal(firsts[i], prd.GetStart());
					Assert.True(prd.IsWithinPeriod(today));
					View(f, "Next");
					prd = (IDateAction)Field(f, "DatePrd");
					Assert.Equal(end.AddSeconds(1), prd.GetStart());   // the next period begins where this one ends
					// Next moves by one period of 1 day, 7 days or the current month's length, so
					// the seeded entry drops out and the grid is empty.
					Assert.Equal(firsts[i].AddDays(i == 0 ? 1 : i == 1 ? 7 : DateTime.DaysInMonth(today.Year, today.Month)), prd.GetStart());
					Assert.Equal(0, GridRows(f));
					View(f, "Prev");
					View(f, "Prev");
					Assert.True(((IDateAction)Field(f, "DatePrd")).GetEnd() < firsts[i]);
					View(f, "Today");
					Assert.Equal(firsts[i], ((IDateAction)Field(f, "DatePrd")).GetStart());
					Assert.Equal(1, GridRows(f));
				}
			}
			finally { f.Dispose(); }
		}

		[Fact]
		public void ListLayoutSavedResetAndLoadedThroughTheFileMenu()
		{
			MainForm f = Start(DateTime.Today);
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tbl");
			try
			{
				ColumnsCollection cols = ((UltraGrid)Field(f, "MainGrid")).DisplayLayout.Bands[0].Columns;
				cols["Client"].Hidden = true;
				cols["Task"].Width = 211;
				cols["Task"].Header.VisiblePosition = 2;
				// The save dialog gets the file name and is accepted, which makes the file the
				// current layout name.
				Answer<Form>(() => Call(f, "OnFileMenu", "SaveAsLayout"), d => FileName(d, file));
				Assert.Equal(file, ((CommonData)Field(f, "AppData")).AppConf.CurLayoutName);

				// Resetting restores the default column state and clears the layout name, so only
				// the load below can bring back the hidden column, the width and the position.
				Call(f, "OnFileMenu", "ResetLayout");
				Assert.False(cols["Client"].Hidden);
				Assert.NotEqual(211, cols["Task"].Width);
				Assert.NotEqual(2, cols["Task"].Header.VisiblePosition);
				Assert.Null(((CommonData)Field(f, "AppData")).AppConf.CurLayoutName);

				Answer<Form>(() => Call(f, "OnFileMenu", "LoadLayout"), d => FileName(d, file));
				Assert.True(cols["Client"].Hidden);
				Assert.Equal(211, cols["Task"].Width);
				Assert.Equal(2, cols["Task"].Header.VisiblePosition);
			}
			finally { f.Dispose(); File.Delete(file); }
		}

		[Fact]
		public void OptionsSavedAreReadBackByTheNextStart()
		{
			// The user's settings are read first and saved back in finally, because the options
			// dialog writes them.
			Configs before = new Configs();
			before.Load();
			MainForm f = Start(DateTime.Today);
			try
			{
				Answer<OptionForm>(() => Call(f, "OnToolMenu", "Options"), d =>
				{
					((CheckBox)Field(d, "StartMonChk")).Checked = true;
					((TextBox)Field(d, "Custom1Box")).Text = "Job code";
					((Button)d.AcceptButton).PerformClick();
				});
				// Accepting the options applies the Monday week start to the open period at once.
				Assert.Equal(DayOfWeek.Monday, ((IDateAction)Field(f, "DatePrd")).GetStart().DayOfWeek);

				Configs again = new Configs();
				again.Load();
				Assert.True(again.IsStartMonday());
				Assert.Equal("Job code", again.Custom1Desc);
			}
			finally { f.Dispose(); before.Save(); }
		}

		[Fact]
		public void CustomPeriodOutlivesARestart()
		{
			Configs before = new Configs();
			before.Load();
			DateTime first = DateTime.Today.AddDays(-10);
			MainForm f = Start(first);
			MainForm again = null;
			try
			{
				Answer<CustomPrdForm>(() => View(f, "CustPrd"), d =>
				{
					((DateTimePicker)Field(d, "StartDate")).Value = first;
					((DateTimePicker)Field(d, "EndDate")).Value = first.AddDays(1);
					((Button)d.AcceptButton).PerformClick();
				});
				Assert.Equal(1, GridRows(f));
				f.Close();   // saves the settings

				// A second form over settings and a database read anew must reopen the custom
				// period, from first through the last second of the following day.
				again = new MainForm(Program.StartData(SchemaFile));
				again.Show();
				IDateAction prd = (IDateAction)Field(again, "DatePrd");
				Assert.Equal(first, prd.GetStart());
				Assert.Equal(first.AddDays(2).AddSeconds(-1), prd.GetEnd());
				Assert.Equal(1, GridRows(again));
			}
			finally { f.Dispose(); if (again != null) again.Dispose(); before.Save(); }
		}
	}
}
