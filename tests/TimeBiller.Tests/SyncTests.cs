/*
 * Checks the device sync server against databases made by a fresh start: the byte blobs it builds
 * for entries, rates and expenses, applying them back, taking them into another database, and
 * walking the change logs. Sync connects dbAccess to the file named in the program's connection
 * string, and Row reads a row through the program's own connection. In the blob format the leading
 * Int32 equals the blob's length, strings are a char count followed by UTF-16 chars, and times are
 * UTC file times.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TbSyncData;
using Xunit;

namespace TimeBiller.Tests
{
	/// <summary>The device sync server (TbSyncData.dbAccess) over a database the program's DataAccess wrote.</summary>
	public class SyncTests
	{
		static dbAccess Sync(DataAccess db)
		{
			// Takes the text between the quotes after Data Source= and turns backslashes into
			// forward slashes before connecting.
			string file = Regex.Match(db.GetConnection().ConnectionString, "Data Source='([^']*)'").Groups[1].Value;
			dbAccess sync = new dbAccess();
			Assert.True(sync.Connect(file.Replace('\\', '/'), "DB_PASSWORD_PLACEHOLDER"));
			return sync;
		}

		static object[] Row(DataAccess db, string sql)
		{
			DataSet ds = new DataSet();
			new SqlCeDataAdapter(sql, db.GetConnection()).Fill(ds);
			return ds.Tables[0].Rows[0].ItemArray;
		}

		static BinaryReader Blob(byte[] blob)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(blob), new UnicodeEncoding());
			Assert.Equal(blob.Length, r.ReadInt32());   // the version slot carries the length
			return r;
		}

		static string Str(BinaryReader r)
		{
			int n = r.ReadInt32();
			// Any zero count is read as null.
			return n == 0 ? null : new string(r.ReadChars(n));
		}

		static DateTime Time(BinaryReader r)
		{
			return DateTime.FromFileTimeUtc(r.ReadInt64());
		}

		[Fact]
		public void EntryBlobHoldsTheRowAndAppliesBackUnchanged()
		{
			using DataAccess db = TestDb.Create();
			DataRec rec = new DataRec { Client = "Acme", Project = "Web", Phase = "Build", Task = "Code", Currency = "EUR", BillTo = "Jo",
				Custom1 = "c1", Custom3 = "c3", Status = EntryStatus.Paid, RateType = RateRec.RateType.OvertimeRate, BreakTime = 0.25 };
			rec.SetDateAndTime(new DateTime(2024, 5, 6, 9, 15, 0));
			rec.SetDuration(1.5);
			rec.SetRate(60);
			rec.SetPaidOn(new DateTime(2024, 6, 1, 12, 0, 0));
			rec.SetNote(3, new byte[] { 1, 2, 3 });
			long id = db.AddEntry(rec);
			// The row is read before sync touches it, so UpdateEntry with the unchanged blob must
			// leave every column equal.
			object[] before = Row(db, "SELECT * FROM Entries WHERE EntryID = " + id);
			dbAccess sync = Sync(db);

			sync.GetEntryForSync(id, out byte[] blob);
			BinaryReader r = Blob(blob);
			// Field order is update time, entry time, status, nine strings (unset Custom2 is
			// null), duration in hundredths (1.5 gives 150), rate in hundredths (60 gives 6000),
			// rate type, paid-on time, the note as a length and its bytes, and break time in
			// hundredths (0.25 gives 25).
			Assert.Equal(Row(db, "SELECT EntryUpdated FROM Entries WHERE EntryID = " + id)[0], Time(r));
			Assert.Equal(new DateTime(2024, 5, 6, 9, 15, 0), Time(r));
			Assert.Equal((short)EntryStatus.Paid, r.ReadInt16());
			Assert.Equal(new[] { "Acme", "Web", "Build", "Code", "EUR", "Jo", "c1", null, "c3" }, Enumerable.Range(0, 9).Select(i => Str(r)));
			Assert.Equal(150, r.ReadInt32());
			Assert.Equal(6000, r.ReadInt32());
			Assert.Equal((short)RateRec.RateType.OvertimeRate, r.ReadInt16());
			Assert.Equal(new DateTime(2024, 6, 1, 12, 0, 0), Time(r));
			Assert.Equal(new byte[] { 1, 2, 3 }, r.ReadBytes(r.ReadInt32()));
			Assert.Equal(25, r.ReadInt32());
			// Ending exactly at the stream's end shows that no field was left unread.
			Assert.Equal(blob.Length, r.BaseStream.Position);

			Assert.True(sync.UpdateEntry(blob, id));
			Assert.Equal(before, Row(db, "SELECT * FROM Entries WHERE EntryID = " + id));
			long copy = sync.AddEntry(blob);
			// Added as a new record, the copy must match the original in every column after the
			// first.
			Assert.Equal(before.Skip(1), Row(db, "SELECT * FROM Entries WHERE EntryID = " + copy).Skip(1));
			sync.Close();
		}

		[Fact]
		public void RateAndExpenseBlobsHoldTheRowsAndApplyBackUnchanged()
		{
			using DataAccess db = TestDb.Create();
			RateRec rate = new RateRec { ClientID = db.AddClient("Acme"), Description = "Weekend", Type = RateRec.RateType.WeekendRate, Default = true };
			rate.SetRate(85.5);
			int rateID = db.AddRate(rate);
			ExpenseRec exp = new ExpenseRec(ExpenseType.Mileage) { Client = "Acme", Description = "Visit", StartOdo = 1200, Distance = 42,
				Currency = "EUR", Status = EntryStatus.Paid, Receipt = true, Category = "Travel", Note = "toll road", EntryDate = new DateTime(2024, 5, 7) };
			exp.SetRate(0.45);
			exp.SetPaidOn(new DateTime(2024, 6, 1));
			long expID = db.AddExpense(exp);
			object[] rateRow = Row(db, "SELECT * FROM Rates WHERE RecID = " + rateID);
			object[] expRow = Row(db, "SELECT * FROM Expenses WHERE ExpenseID = " + expID);
			dbAccess sync = Sync(db);

			sync.GetRateForSync(rateID, out byte[] blob);
			BinaryReader r = Blob(blob);
			// The blob's first time must equal the Rates row's seventh column; the rate follows in
			// hundredths (85.5 gives 8550), then the type and the default flag as a short 1.
			Assert.Equal(rateRow[6], Time(r));
			Assert.Equal("Acme", Str(r));
			Assert.Equal("Weekend", Str(r));
			Assert.Equal(8550, r.ReadInt32());
			Assert.Equal((short)RateRec.RateType.WeekendRate, r.ReadInt16());
			Assert.Equal(1, r.ReadInt16());
			Assert.True(sync.UpdateRate(blob, rateID));
			Assert.Equal(rateRow, Row(db, "SELECT * FROM Rates WHERE RecID = " + rateID));

			sync.GetExpenseForSync(expID, out blob);
			r = Blob(blob);
			// The expense blob's first time equals the row's nineteenth column; the rate 0.45
			// comes out as 45, and of the four strings before the receipt flag only the category
			// is set.
			Assert.Equal(expRow[18], Time(r));
			Assert.Equal(new DateTime(2024, 5, 7), Time(r));
			Assert.Equal((short)EntryStatus.Paid, r.ReadInt16());
			Assert.Equal((short)ExpenseType.Mileage, r.ReadInt16());
			Assert.Equal(new[] { "Visit", "Acme", null }, Enumerable.Range(0, 3).Select(i => Str(r)));
			Assert.Equal(new[] { 1200, 42 }, new[] { r.ReadInt32(), r.ReadInt32() });
			Assert.Equal("EUR", Str(r));
			Assert.Equal(45, r.ReadInt32());
			Assert.Equal(new[] { null, null, null, "Travel" }, Enumerable.Range(0, 4).Select(i => Str(r)));
			Assert.Equal(1, r.ReadInt16());
			Assert.Equal(new DateTime(2024, 6, 1), Time(r));
			Assert.Equal("toll road", Str(r));
			Assert.Equal(blob.Length, r.BaseStream.Position);
			Assert.True(sync.UpdateExpense(blob, expID));
			Assert.Equal(expRow, Row(db, "SELECT * FROM Expenses WHERE ExpenseID = " + expID));
			sync.Close();
		}

		[Fact]
		public void DeviceRateOfANewClientAndEntryWithoutTaskAreTakenIn()
		{
			using DataAccess db = TestDb.Create();
			int rateID = db.AddRate(new RateRec { ClientID = db.AddClient("Acme"), Description = "Std" });
			long id = db.AddEntry(new DataRec { Client = "Acme", Project = "Web" });
			dbAccess sync = Sync(db);
			sync.GetRateForSync(rateID, out byte[] rate);
			sync.GetEntryForSync(id, out byte[] entry);
			sync.Close();

			using DataAccess other = TestDb.Create();
			sync = Sync(other);
			sync.AddRate(rate);   // its client is added, not taken for the default rates' 0
			Assert.True(other.GetClientID("Acme") > 0);
			// The rate's ClientID must point at the client created in this database.
			Assert.Equal(other.GetClientID("Acme"), Convert.ToInt32(Row(other, "SELECT ClientID FROM Rates")[0]));
			// The entry has a project but no task, and it is still taken in with its project added
			// to Projects.
			Assert.True(sync.AddEntry(entry) > 0);
			Assert.Equal("Web", Row(other, "SELECT Project FROM Projects")[0]);
			sync.Close();
		}

		[Fact]
		public void ChangeLogWalkReturnsExactlyTheChangedRecords()
		{
			using DataAccess db = TestDb.Create();
			DataRec rec = new DataRec { Client = "Acme", Task = "Code" };
			rec.SetDateAndTime(new DateTime(2024, 5, 6, 9, 0, 0));
			rec.SetDuration(1);
			// Both entries are logged as added, then a is updated and b deleted, which gives
			// change codes 1, 1, 2 and 3.
			long a = db.AddEntry(rec), b = db.AddEntry(rec);
			Assert.True(db.UpdateEntry(rec, a));
			Assert.True(db.DeleteEntry(b));
			RateRec rate = new RateRec { ClientID = db.AddClient("Acme"), Description = "Std" };
			int rateID = db.AddRate(rate);
			long expID = db.AddExpense(new ExpenseRec { Client = "Acme", Description = "Lunch" });
			dbAccess sync = Sync(db);
			sync.GetEntryForSync(a, out byte[] blob);
			Assert.True(sync.AddEntry(blob) > b);   // what the device adds is not logged back

			var entries = new List<(long, short)>();
			// Reads the entry log with first and next until false, then closes the walk.
			for (bool more = sync.FindFirstChangedEntry(out long id, out DateTime when, out short chg); more; more = sync.FindNextChangedEntry(out id, out when, out chg))
				entries.Add((id, chg));
			sync.CloseFindChangedEntries();
			// Sorted by change code and then id, because the walk's order is not assumed; the copy
			// sync just added must not appear.
			Assert.Equal(new[] { (a, (short)1), (b, (short)1), (a, (short)2), (b, (short)3) }, entries.OrderBy(e => e.Item2).ThenBy(e => e.Item1));
			Assert.True(sync.FindFirstChangedRate(out int rid, out DateTime rwhen, out short rchg));
			Assert.Equal((rateID, (short)1), (rid, rchg));
			Assert.False(sync.FindNextChangedRate(out _, out _, out _));
			sync.CloseFindChangedRates();
			Assert.True(sync.FindFirstChangedExpense(out long eid, out DateTime ewhen, out short echg));
			Assert.Equal((expID, (short)1), (eid, echg));
			Assert.False(sync.FindNextChangedExpense(out _, out _, out _));
			sync.CloseFindChangedExpenses();

			sync.DeleteChangedLogExpense(eid, ewhen, echg);   // pruned by its key and timestamp
			// Once the single logged expense change is deleted, the expense walk finds nothing.
			Assert.False(sync.FindFirstChangedExpense(out _, out _, out _));
			sync.CloseFindChangedExpenses();
			sync.Close();
		}
	}
}
