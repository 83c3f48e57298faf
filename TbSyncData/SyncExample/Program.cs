using System;
using System.IO;

namespace TbSyncData
{
	/// <summary>
	/// Does what the device sync provider does with dbAccess: walks the change logs of a
	/// TimeBiller database, reads each changed record as a blob and as its description,
	/// applies one entry blob back as an update and one as a new record, and prunes the logs.
	/// Usage: SyncExample.exe [database.sdf [password]]
	/// </summary>
	class Program
	{
		/// <summary>
		/// Exit code 1 only when the database file is missing or cannot be opened; every later step
		/// returns 0.
		/// </summary>
		static int Main(string[] args)
		{
			// With no arguments, the database is looked up under TimeBiller in the roaming
			// application-data folder.
			string DbName = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TimeBiller", "TimeBillerData.sdf");
			string Pwd = args.Length > 1 ? args[1] : "DB_PASSWORD_PLACEHOLDER";
			dbAccess Db = new dbAccess();
			long iRecID, iEntryBlobID = 0;
			int iRateID;
			DateTime UpdateDate;
			short iChgType;
			string Desc;
			byte[] RawData, EntryBlob = null;

			// The short-circuit skips Connect when the file is absent, and both failures print the
			// same message.
			if (!File.Exists(DbName) || !Db.Connect(DbName, Pwd))
			{
				Console.WriteLine("Cannot open {0}", DbName);
				return 1;
			}
			Console.WriteLine("Connected to {0}", DbName);

			Console.WriteLine("Changed entries:");
			// FindNextChangedEntry returns false both at the end of the log and after a read
			// error, so either ends the loop.
			for (bool bMore = Db.FindFirstChangedEntry(out iRecID, out UpdateDate, out iChgType); bMore; bMore = Db.FindNextChangedEntry(out iRecID, out UpdateDate, out iChgType))
			{
				Db.GetEntryForSync(iRecID, out RawData);
				Db.GetEntryDescription(iRecID, out Desc);
				Console.WriteLine("  entry {0} change {1} at {2:yyyy-MM-dd HH:mm:ss}: {3} byte blob; {4}", iRecID, iChgType, UpdateDate, RawData.Length, Flat(Desc));
				// Desc stays empty when no Entries row has this ID. In that case GetEntryForSync
				// returns only the 4-byte header, so such a record is never picked for the round
				// trip below.
				if (EntryBlob == null && Desc.Length > 0)
				{
					EntryBlob = RawData;
					iEntryBlobID = iRecID;
				}
			}
			// Each kind of scan keeps its own reader, which must be closed before the next
			// FindFirst of that kind reopens it.
			Db.CloseFindChangedEntries();

			Console.WriteLine("Changed rates:");
			for (bool bMore = Db.FindFirstChangedRate(out iRateID, out UpdateDate, out iChgType); bMore; bMore = Db.FindNextChangedRate(out iRateID, out UpdateDate, out iChgType))
			{
				Db.GetRateForSync(iRateID, out RawData);
				Db.GetRateDescription(iRateID, out Desc);
				Console.WriteLine("  rate {0} change {1} at {2:yyyy-MM-dd HH:mm:ss}: {3} byte blob; {4}", iRateID, iChgType, UpdateDate, RawData.Length, Flat(Desc));
			}
			Db.CloseFindChangedRates();

			Console.WriteLine("Changed expenses:");
			for (bool bMore = Db.FindFirstChangedExpense(out iRecID, out UpdateDate, out iChgType); bMore; bMore = Db.FindNextChangedExpense(out iRecID, out UpdateDate, out iChgType))
			{
				Db.GetExpenseForSync(iRecID, out RawData);
				Db.GetExpenseDescription(iRecID, out Desc);
				Console.WriteLine("  expense {0} change {1} at {2:yyyy-MM-dd HH:mm:ss}: {3} byte blob; {4}", iRecID, iChgType, UpdateDate, RawData.Length, Flat(Desc));
			}
			Db.CloseFindChangedExpenses();

			if (EntryBlob != null)
			{
				// The blob goes back over the entry it came from and is then inserted as a new
				// row, which gets a fresh ID.
				Console.WriteLine("Entry {0} blob applied back as an update: {1}", iEntryBlobID, Db.UpdateEntry(EntryBlob, iEntryBlobID));
				iRecID = Db.AddEntry(EntryBlob);
				Db.GetEntryDescription(iRecID, out Desc);
				Console.WriteLine("Entry {0} blob added as new entry {1}: {2}", iEntryBlobID, iRecID, Flat(Desc));
			}

			Db.CleanChangedEntriesLog();
			Db.CleanChangedRatesLog();
			Db.CleanChangedExpensesLog();
			// FindFirst* reopens each log cursor only to test whether rows remain, which is why
			// the cursors are closed again before the connection.
			Console.WriteLine("Change logs pruned; left: {0} entries, {1} rates, {2} expenses",
				Db.FindFirstChangedEntry(out iRecID, out UpdateDate, out iChgType) ? "some" : "no",
				Db.FindFirstChangedRate(out iRateID, out UpdateDate, out iChgType) ? "some" : "no",
				Db.FindFirstChangedExpense(out iRecID, out UpdateDate, out iChgType) ? "some" : "no");
			Db.CloseFindChangedEntries();
			Db.CloseFindChangedRates();
			Db.CloseFindChangedExpenses();
			Db.Close();
			return 0;
		}

		/// <summary>
		/// Joins the CRLF-separated description fields onto one line, e.g. "Date: x\r\nDur: 1.75h"
		/// becomes "Date: x, Dur: 1.75h".
		/// </summary>
		static string Flat(string Desc)
		{
			return Desc.Replace("\r\n", ", ");
		}
	}
}
