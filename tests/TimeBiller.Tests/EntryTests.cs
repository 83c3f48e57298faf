/*
 * Tests drive MainForm and its dialogs by calling private handlers through Call and answering each
 * modal dialog through Answer. StartData sets week view, the default list style, billable by
 * default and no confirmation at Done, so today's entries show in the grid. Pass moves LastTime
 * back and fires one tick, so a timer sees minutes go by without the test waiting. The results are
 * checked on the stored entries, and once on the grid's table.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using static TimeBiller.Tests.TestDb;

namespace TimeBiller.Tests
{
	public class EntryTests
	{
		static void Click(Form dlg, string button)
		{
			((Button)Field(dlg, button)).PerformClick();
		}

		/// <summary>
		/// With these settings, Done leads straight to the entry dialog, and today's entries appear
		/// as grid rows.
		/// </summary>
		static CommonData StartData()
		{
			CommonData data = TestDb.Start();
			data.AppConf.SetViewStyle(ViewStyle.Week);
			data.AppConf.SetListStyle(ListStyle.DefaultStyle);
			data.AppConf.SetBillableDefault(true);
			data.AppConf.ConfirmTimerDone = false;
			return data;
		}

		static MainForm Show(CommonData data)
		{
			MainForm f = new MainForm(data);
			f.Show();
			return f;
		}

		// time passes for the timers: the tick counts the seconds since LastTime
		static void Pass(MainForm f, int minutes)
		{
			// Moving LastTime back by the given minutes makes the next tick count that many
			// minutes as elapsed.
			FieldInfo last = typeof(MainForm).GetField("LastTime", BindingFlags.NonPublic | BindingFlags.Instance);
			last.SetValue(f, ((DateTime)last.GetValue(f)).AddMinutes(-minutes));
			Call(f, "MTimer_Tick", null, EventArgs.Empty);
		}

		[Fact]
		public void TimerPausedAndResumedSavesItsRunningTimeAsAnEntry()
		{
			CommonData data = StartData();
			// With BreakTimeOption set to Always, time spent paused is recorded as break time.
			data.AppConf.BreakTimeOption = BreakTimeStyle.Always;
			MainForm f = Show(data);
			try
			{
				Answer<NewTimerForm>(() => Call(f, "OnTimerMenu", "AddTimer"), dlg =>
				{
					((ComboBox)Field(dlg, "ClientList")).Text = "Acme";
					((ComboBox)Field(dlg, "TaskList")).Text = "Design";
					Click(dlg, "StartBtn");
				});
				// The timer runs 60 minutes, pauses for 30 and runs another 30, which gives a 1.5
				// h duration and a 0.5 h break.
				Pass(f, 60);
				Call(f, "OnTimerMenu", "Pause");
				Pass(f, 30);   // paused: break time
				Call(f, "OnTimerMenu", "Pause");
				Pass(f, 30);
				Answer<EntryForm>(() => Call(f, "OnTimerMenu", "Done"), dlg => Click(dlg, "OKBtn"));
			}
			finally { f.Dispose(); }
			DataRec rec = Assert.Single(Entries(data.dbData, null));
			Assert.Equal(1.5, rec.GetDuration());
			Assert.Equal(0.5, rec.BreakTime);
			Assert.Equal("Acme", rec.Client);
			Assert.Equal("Design", rec.Task);
		}

		[Fact]
		public void NoteIsSavedForItsOwnEntryAndClearNoteLeavesNull()
		{
			CommonData data = StartData();
			foreach (int hour in new[] { 9, 11 })
				data.dbData.AddEntry(Entry("Acme", DateTime.Today.AddHours(hour), 1));
			MainForm f = Show(data);
			try
			{
				UltraGrid grid = (UltraGrid)Field(f, "MainGrid");
				RichTextBox note = (RichTextBox)Field(f, "NoteBox");
				// Row 1 is activated first so that making row 0 active is a real change, which
				// loads row 0's note.
				grid.ActiveRow = grid.Rows[1];
				grid.ActiveRow = grid.Rows[0];   // the 9:00 entry, its note loaded
				// Assigning SelectedText inserts the text at the caret, as typing would.
				note.SelectedText = "Call back Monday";
				grid.ActiveRow = grid.Rows[1];   // leaving the entry saves its note
				Assert.Equal("", note.Text);
				grid.ActiveRow = grid.Rows[0];
				Assert.Equal("Call back Monday", note.Text.TrimEnd());
				// The values are in EntryID order: the 9:00 entry now has a note and the 11:00
				// entry still has NULL. ClearNote then sets the active 9:00 entry's note back to
				// NULL.
				Assert.Equal(new[] { false, true }, Notes(data.dbData));
				Call(f, "OnRowMenu", "ClearNote");
				Assert.Equal(new[] { true, true }, Notes(data.dbData));
			}
			finally { f.Dispose(); }
		}

		[Fact]
		public void EntryEditedInCalendarStyleWhileATimerRuns()
		{
			CommonData data = StartData();
			data.AppConf.SetListStyle(ListStyle.CalendarStyle);
			data.dbData.AddEntry(Entry("Acme", DateTime.Today.AddHours(9), 2));
			MainForm f = Show(data);
			try
			{
				Answer<NewTimerForm>(() => Call(f, "OnTimerMenu", "AddTimer"), dlg =>
				{
					((ComboBox)Field(dlg, "ClientList")).Text = "Globex";
					Click(dlg, "StartBtn");
				});
				Infragistics.Win.UltraWinSchedule.UltraCalendarInfo cal = (Infragistics.Win.UltraWinSchedule.UltraCalendarInfo)Field(f, "CalInfo");
				// In calendar style, the entry is chosen through the calendar's selected
				// appointments rather than through a grid row.
				cal.SelectedAppointments.Add(cal.Appointments[0]);   // the entry clicked in the calendar
				Answer<EntryForm>(() => Call(f, "OnFileMenu", "EditEntry"), dlg =>
				{
					((ComboBox)Field(dlg, "DurList")).Text = "3";
					Click(dlg, "OKBtn");
				});
			}
			finally { f.Dispose(); }
			// The single stored entry shows that the edit changed the chosen entry and that the
			// running Globex timer was not saved.
			Assert.Equal(3, Assert.Single(Entries(data.dbData, null)).GetDuration());
		}

		[Fact]
		public void CopyOfAPaidEntryKeepsItsPaidDate()
		{
			CommonData data = StartData();
			DataRec rec = Entry("Acme", new DateTime(2024, 3, 4, 9, 0, 0), 2);
			rec.Status = EntryStatus.Paid;
			rec.SetPaidOn(new DateTime(2024, 4, 1));
			data.dbData.AddEntry(rec);
			using (CopyEntryForm f = new CopyEntryForm(data, Assert.Single(Entries(data.dbData, null))))
			{
				f.Show();
				((RadioButton)Field(f, "Type1")).Checked = true;
				((DateTimePicker)Field(f, "ToDate")).Value = new DateTime(2024, 3, 5);
				// With Type1 checked and ToDate set to Mar 5, OK adds a copy, and both entries
				// must keep the Apr 1 paid date.
				Call(f, "OKBtn_Click", null, EventArgs.Empty);
			}
			Assert.Equal(new[] { new DateTime(2024, 4, 1), new DateTime(2024, 4, 1) }, Entries(data.dbData, null).Select(e => e.GetPaidOn()));
		}

		// whether each entry's Notes is NULL, the 9:00 entry first
		static bool[] Notes(DataAccess db)
		{
			// The condition "1 = 1" matches every row, and the rows come back in EntryID order.
			SqlCeDataReader r = db.GetEntries("Notes", "1 = 1", "EntryID", false);
			var nulls = new System.Collections.Generic.List<bool>();
			while (r.Read())
				nulls.Add(r.IsDBNull(0));
			r.Close();
			return nulls.ToArray();
		}

		[Fact]
		public void SetTimeGivesTheDurationAndTheClientRateTheAmount()
		{
			CommonData data = StartData();
			// With Acme's rate of 80, a time of 9:00–11:45 less a 15-minute break gives 2.5 h, and
			// 2.5 × 80 = 200.00.
			RateRec rate = new RateRec { ClientID = data.dbData.AddClient("Acme"), Description = "Standard", Type = RateRec.RateType.NormalRate };
			rate.SetRate(80);
			data.dbData.AddRate(rate);
			MainForm f = Show(data);
			try
			{
				Answer<EntryForm>(() => Call(f, "OnFileMenu", "NewEntry"), dlg =>
				{
					ComboBox client = (ComboBox)Field(dlg, "ClientList");
					// The client is picked by index rather than by typed text, as choosing it from
					// the list would do.
					client.SelectedIndex = client.FindStringExact("Acme");
					((ComboBox)Field(dlg, "TaskList")).Text = "Design";
					Answer<SetTimeForm>(() => Call(dlg, "TimeBtn_Click", null, EventArgs.Empty), st =>
					{
						((UltraDateTimeEditor)Field(st, "StartTime")).Value = DateTime.Today.AddHours(9);
						((UltraDateTimeEditor)Field(st, "EndTime")).Value = DateTime.Today.AddHours(11.75);
						((UltraDateTimeEditor)Field(st, "BreakTime")).Value = DateTime.Today.AddMinutes(15);
						Click(st, "OKBtn");
					});
					Click(dlg, "OKBtn");
				});
				DataTable rows = ((DataSet)((UltraGrid)Field(f, "MainGrid")).DataSource).Tables[0];
				Assert.Equal(200.0, Assert.Single(rows.Rows.Cast<DataRow>())["Amount"]);
			}
			finally { f.Dispose(); }
			DataRec rec = Assert.Single(Entries(data.dbData, null));
			Assert.Equal(2.5, rec.GetDuration());
			Assert.Equal(0.25, rec.BreakTime);
			Assert.Equal(80, rec.GetRate());
			Assert.Equal(DateTime.Today.AddHours(9), rec.GetStartTime().AddSeconds(-1));   // a start time is marked by its one second
		}
	}
}
