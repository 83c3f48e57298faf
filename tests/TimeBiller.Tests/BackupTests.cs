/*
 * Round-trip tests for backup files and archives. Entries are written with BackupFile.Create or
 * Archive.ExportEntries. The data is then emptied, or a second database is started, and the file
 * is loaded back and its contents compared. Backups use .tbd files and archives use .tba files,
 * both from TempFile. The last test shows that an archive is refused as a backup, both by Load
 * called directly and through the main form's restore menu.
 */
using System;
using System.Windows.Forms;
using Xunit;
using static TimeBiller.Tests.TestDb;

namespace TimeBiller.Tests
{
	public class BackupTests
	{
		[Fact]
		public void BackupRestoresEveryEntryField()
		{
			CommonData data = Start();
			// Every field a backup must carry is given a value unlike its default, so a field
			// dropped on save or on load fails one of the asserts below.
			DataRec rec = Entry("Acme", new DateTime(2024, 3, 4, 8, 30, 1), 2.5);
			rec.Project = "Web"; rec.Phase = "Build"; rec.Currency = "EUR"; rec.BillTo = "Ann";
			rec.Custom1 = "c1"; rec.Custom2 = "c2"; rec.Custom3 = "c3";
			rec.Status = EntryStatus.Paid; rec.SetPaidOn(new DateTime(2024, 4, 1));
			rec.SetRate(75.5); rec.RateType = RateRec.RateType.OvertimeRate; rec.BreakTime = 0.5;
			byte[] note = System.Text.Encoding.ASCII.GetBytes(@"{\rtf1 note}");
			rec.SetNote(note.Length, note);
			data.dbData.AddEntry(rec);
			data.dbData.AddClient("Acme");
			string file = TempFile(".tbd");

			// The database is emptied between Create and Load, so the restore has to rebuild
			// everything from the file alone.
			Assert.True(new BackupFile(data).Create(file, ArcFile.BackupType.BackupFile, data.dbData, null));
			Assert.True(data.dbData.RemoveAllData());
			Assert.Equal(ArcFile.Code.Success, new BackupFile(data).Load(file, data.dbData));

			DataRec back = Assert.Single(Entries(data.dbData, null));
			Assert.Equal(rec.GetDate(), back.GetDate());
			// Task is expected to be "Design" although this test never sets it; that value comes
			// from the Entry helper.
			Assert.Equal(new[] { "Acme", "Web", "Build", "Design", "EUR", "Ann", "c1", "c2", "c3" },
				new[] { back.Client, back.Project, back.Phase, back.Task, back.Currency, back.BillTo, back.Custom1, back.Custom2, back.Custom3 });
			Assert.Equal(EntryStatus.Paid, back.Status);
			Assert.Equal(new DateTime(2024, 4, 1), back.GetPaidOn());
			Assert.Equal(75.5, back.GetRate());
			Assert.Equal(RateRec.RateType.OvertimeRate, back.RateType);
			Assert.Equal(2.5, back.GetDuration());
			Assert.Equal(0.5, back.BreakTime);
			Assert.Equal(note, back.GetNote());
			// Checks that the client list is restored as well as the entries.
			Assert.True(data.dbData.GetClientID("Acme") > 0);
		}

		[Fact]
		public void ArchiveHoldsExactlyTheEntriesOfTheRange()
		{
			CommonData data = Start();
			// The dates straddle the range. Jan 31 23:00 and Mar 1 fall outside it, while Feb 1
			// 00:00 and Feb 29 18:00 fall inside the range that ends Feb 29 23:59:59. Each
			// duration is the entry's day number, so the durations show where each entry went: 31
			// and 1 stay in the database, and 1 and 29 go to the archive.
			foreach (DateTime d in new[] { new DateTime(2024, 1, 31, 23, 0, 0), new DateTime(2024, 2, 1), new DateTime(2024, 2, 29, 18, 0, 0), new DateTime(2024, 3, 1) })
				data.dbData.AddEntry(Entry("Acme", d, d.Day));
			string file = TempFile(".tba");

			// With the last argument true, the exported entries are removed from the database, as
			// the next line checks; the following test passes false and its entry stays.
			Assert.True(new Archive().ExportEntries(data, file, new DateTime(2024, 2, 1), new DateTime(2024, 2, 29, 23, 59, 59), true));
			Assert.Equal(new[] { 31.0, 1.0 }, Entries(data.dbData, null).ConvertAll(e => e.GetDuration()));   // the range was deleted

			CommonData other = Start();
			// The archive is loaded into a second fresh database, so only the archived entries can
			// appear there.
			Assert.True(new Archive().Load(other, file));
			Assert.Equal(new[] { 1.0, 29.0 }, Entries(other.dbData, null).ConvertAll(e => e.GetDuration()));
		}

		[Fact]
		public void ArchiveIsRefusedAsBackup()
		{
			CommonData data = Start();
			data.dbData.AddEntry(Entry("Acme", new DateTime(2024, 2, 1), 1));
			string file = TempFile(".tba");
			Assert.True(new Archive().ExportEntries(data, file, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), false));

			// The archive is rejected with WrongType, and the entry already in the database is
			// left in place.
			Assert.Equal(ArcFile.Code.WrongType, new BackupFile(data).Load(file, data.dbData));
			Assert.Single(Entries(data.dbData, null));

			// Tools > Restore of it, the user letting the restore remove the data first: the data stays
			string named = TempFile(".tbd");
			// The copy gives the archive a backup's file name, so only its contents tell it apart.
			System.IO.File.Copy(file, named);
			using (MainForm f = new MainForm(data))
			{
				f.Show();
				// The file dialog is given the copied name, the question is answered Yes and the
				// error box is answered OK. The single entry checked afterwards shows that the
				// refused restore removed nothing.
				Answer<Form>(() => Call(f, "OnToolMenu", "RestoreBackup"), d => FileName(d, named),
					ask => ask.DialogResult = DialogResult.Yes, error => error.DialogResult = DialogResult.OK);
			}
			Assert.Single(Entries(data.dbData, null));
		}
	}
}
