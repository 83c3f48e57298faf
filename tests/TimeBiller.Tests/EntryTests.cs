using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace TimeBiller.Tests
{
	public class EntryTests
	{
		const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, Own).GetValue(o);
		}

		static void Call(object o, string name, params object[] args)
		{
			o.GetType().GetMethod(name, Own).Invoke(o, args);
		}

		static void Click(Form dlg, string button)
		{
			Field<Button>(dlg, button).PerformClick();
		}

		/// <summary>Acts on the next dialog of type T once its modal loop has shown it, as its user would.</summary>
		static void WhenShown<T>(Action<T> act) where T : Form
		{
			EventHandler idle = null;
			idle = (s, e) =>
			{
				T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible);
				if (dlg == null)
					return;
				Application.Idle -= idle;
				try { act(dlg); }
				finally { if (dlg.DialogResult == DialogResult.None) dlg.DialogResult = DialogResult.Cancel; }   // never left open
			};
			Application.Idle += idle;
		}

		static CommonData StartData()
		{
			string dir = Path.Combine(Path.GetTempPath(), "tb-entry-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("APPDATA", dir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
			CommonData data = Program.StartData(TestDb.SchemaFile);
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

		static DataRec OnlyEntry(DataAccess db)
		{
			SqlCeDataReader r = db.GetEntries(null);
			Assert.True(r.Read());
			DataRec rec = new DataRec(r);
			Assert.False(r.Read());
			r.Close();
			return rec;
		}

		// time passes for the timers: the tick counts the seconds since LastTime
		static void Pass(MainForm f, int minutes)
		{
			FieldInfo last = typeof(MainForm).GetField("LastTime", Own);
			last.SetValue(f, ((DateTime)last.GetValue(f)).AddMinutes(-minutes));
			Call(f, "MTimer_Tick", null, EventArgs.Empty);
		}

		[Fact]
		public void TimerPausedAndResumedSavesItsRunningTimeAsAnEntry()
		{
			CommonData data = StartData();
			data.AppConf.BreakTimeOption = BreakTimeStyle.Always;
			MainForm f = Show(data);
			try
			{
				WhenShown<NewTimerForm>(dlg =>
				{
					Field<ComboBox>(dlg, "ClientList").Text = "Acme";
					Field<ComboBox>(dlg, "TaskList").Text = "Design";
					Click(dlg, "StartBtn");
				});
				Call(f, "OnTimerMenu", "AddTimer");
				Pass(f, 60);
				Call(f, "OnTimerMenu", "Pause");
				Pass(f, 30);   // paused: break time
				Call(f, "OnTimerMenu", "Pause");
				Pass(f, 30);
				WhenShown<EntryForm>(dlg => Click(dlg, "OKBtn"));
				Call(f, "OnTimerMenu", "Done");
			}
			finally { f.Dispose(); }
			DataRec rec = OnlyEntry(data.dbData);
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
			{
				DataRec rec = new DataRec();
				rec.Client = "Acme";
				rec.Task = "Design";
				rec.SetDateAndTime(DateTime.Today.AddHours(hour));
				rec.SetDuration(1);
				data.dbData.AddEntry(rec);
			}
			MainForm f = Show(data);
			try
			{
				UltraGrid grid = Field<UltraGrid>(f, "MainGrid");
				RichTextBox note = Field<RichTextBox>(f, "NoteBox");
				grid.ActiveRow = grid.Rows[1];
				grid.ActiveRow = grid.Rows[0];   // the 9:00 entry, its note loaded
				note.SelectedText = "Call back Monday";
				grid.ActiveRow = grid.Rows[1];   // leaving the entry saves its note
				Assert.Equal("", note.Text);
				grid.ActiveRow = grid.Rows[0];
				Assert.Equal("Call back Monday", note.Text.TrimEnd());
				Assert.Equal(new[] { false, true }, Notes(data.dbData));
				Call(f, "OnRowMenu", "ClearNote");
				Assert.Equal(new[] { true, true }, Notes(data.dbData));
			}
			finally { f.Dispose(); }
		}

		// whether each entry's Notes is NULL, the 9:00 entry first
		static bool[] Notes(DataAccess db)
		{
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
			RateRec rate = new RateRec { ClientID = data.dbData.AddClient("Acme"), Description = "Standard", Type = RateRec.RateType.NormalRate };
			rate.SetRate(80);
			data.dbData.AddRate(rate);
			MainForm f = Show(data);
			try
			{
				WhenShown<EntryForm>(dlg =>
				{
					ComboBox client = Field<ComboBox>(dlg, "ClientList");
					client.SelectedIndex = client.FindStringExact("Acme");
					Field<ComboBox>(dlg, "TaskList").Text = "Design";
					WhenShown<SetTimeForm>(st =>
					{
						Field<UltraDateTimeEditor>(st, "StartTime").Value = DateTime.Today.AddHours(9);
						Field<UltraDateTimeEditor>(st, "EndTime").Value = DateTime.Today.AddHours(11.75);
						Field<UltraDateTimeEditor>(st, "BreakTime").Value = DateTime.Today.AddMinutes(15);
						Click(st, "OKBtn");
					});
					Call(dlg, "TimeBtn_Click", null, EventArgs.Empty);
					Click(dlg, "OKBtn");
				});
				Call(f, "OnFileMenu", "NewEntry");
				DataTable rows = ((DataSet)Field<UltraGrid>(f, "MainGrid").DataSource).Tables[0];
				Assert.Equal(200.0, Assert.Single(rows.Rows.Cast<DataRow>())["Amount"]);
			}
			finally { f.Dispose(); }
			DataRec rec = OnlyEntry(data.dbData);
			Assert.Equal(2.5, rec.GetDuration());
			Assert.Equal(0.25, rec.BreakTime);
			Assert.Equal(80, rec.GetRate());
			Assert.Equal(DateTime.Today.AddHours(9), rec.GetStartTime().AddSeconds(-1));   // a start time is marked by its one second
		}
	}
}
