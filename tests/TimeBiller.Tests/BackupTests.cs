using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using Xunit;

namespace TimeBiller.Tests
{
	public class BackupTests
	{
		static CommonData Data()
		{
			return new CommonData { dbData = TestDb.Create(), AppConf = new Configs() };
		}

		static DataRec Entry(DateTime when, double hours)
		{
			DataRec rec = new DataRec();
			rec.Client = "Acme";
			rec.Task = "Design";
			rec.SetDateAndTime(when);
			rec.SetDuration(hours);
			return rec;
		}

		static List<DataRec> Entries(DataAccess db)
		{
			List<DataRec> list = new List<DataRec>();
			SqlCeDataReader r = db.GetEntries(null);
			while (r.Read())
				list.Add(new DataRec(r));
			r.Close();
			return list;
		}

		static string TempFile(string ext)
		{
			return Path.Combine(Path.GetTempPath(), "tb-" + Guid.NewGuid().ToString("N") + ext);
		}

		[Fact]
		public void BackupRestoresEveryEntryField()
		{
			CommonData data = Data();
			DataRec rec = Entry(new DateTime(2024, 3, 4, 8, 30, 1), 2.5);
			rec.Project = "Web"; rec.Phase = "Build"; rec.Currency = "EUR"; rec.BillTo = "Ann";
			rec.Custom1 = "c1"; rec.Custom2 = "c2"; rec.Custom3 = "c3";
			rec.Status = EntryStatus.Paid; rec.SetPaidOn(new DateTime(2024, 4, 1));
			rec.SetRate(75.5); rec.RateType = RateRec.RateType.OvertimeRate; rec.BreakTime = 0.5;
			byte[] note = System.Text.Encoding.ASCII.GetBytes(@"{\rtf1 note}");
			rec.SetNote(note.Length, note);
			data.dbData.AddEntry(rec);
			data.dbData.AddClient("Acme");
			string file = TempFile(".tbd");

			Assert.True(new BackupFile(data).Create(file, ArcFile.BackupType.BackupFile, data.dbData, null));
			Assert.True(data.dbData.RemoveAllData());
			Assert.Equal(ArcFile.Code.Success, new BackupFile(data).Load(file, data.dbData));

			DataRec back = Assert.Single(Entries(data.dbData));
			Assert.Equal(rec.GetDate(), back.GetDate());
			Assert.Equal(new[] { "Acme", "Web", "Build", "Design", "EUR", "Ann", "c1", "c2", "c3" },
				new[] { back.Client, back.Project, back.Phase, back.Task, back.Currency, back.BillTo, back.Custom1, back.Custom2, back.Custom3 });
			Assert.Equal(EntryStatus.Paid, back.Status);
			Assert.Equal(new DateTime(2024, 4, 1), back.GetPaidOn());
			Assert.Equal(75.5, back.GetRate());
			Assert.Equal(RateRec.RateType.OvertimeRate, back.RateType);
			Assert.Equal(2.5, back.GetDuration());
			Assert.Equal(0.5, back.BreakTime);
			Assert.Equal(note, back.GetNote());
			Assert.True(data.dbData.GetClientID("Acme") > 0);
		}

		[Fact]
		public void ArchiveHoldsExactlyTheEntriesOfTheRange()
		{
			CommonData data = Data();
			foreach (DateTime d in new[] { new DateTime(2024, 1, 31, 23, 0, 0), new DateTime(2024, 2, 1), new DateTime(2024, 2, 29, 18, 0, 0), new DateTime(2024, 3, 1) })
				data.dbData.AddEntry(Entry(d, d.Day));
			string file = TempFile(".tba");

			Assert.True(new Archive().ExportEntries(data, file, new DateTime(2024, 2, 1), new DateTime(2024, 2, 29, 23, 59, 59), true));
			Assert.Equal(new[] { 31.0, 1.0 }, Entries(data.dbData).ConvertAll(e => e.GetDuration()));   // the range was deleted

			CommonData other = Data();
			Assert.True(new Archive().Load(other, file));
			Assert.Equal(new[] { 1.0, 29.0 }, Entries(other.dbData).ConvertAll(e => e.GetDuration()));
		}

		[Fact]
		public void ArchiveIsRefusedAsBackup()
		{
			CommonData data = Data();
			data.dbData.AddEntry(Entry(new DateTime(2024, 2, 1), 1));
			string file = TempFile(".tba");
			Assert.True(new Archive().ExportEntries(data, file, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), false));

			Assert.Equal(ArcFile.Code.WrongType, new BackupFile(data).Load(file, data.dbData));
			Assert.Single(Entries(data.dbData));
		}
	}
}
