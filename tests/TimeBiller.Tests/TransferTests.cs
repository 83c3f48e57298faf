/*
 * Round-trips data through the program's transfer paths on fresh-start databases: the client
 * structure file, text import into a drop list, Excel export from the main form, and XML export
 * and import. Entry gives billable entries at rate 50, and ClientTree opens the Clients form so
 * that Walk can turn its tree into one path per leaf for comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using static TimeBiller.Tests.TestDb;

namespace TimeBiller.Tests
{
	// Moving data in and out: the client structure file, drop list import, Excel export, XML export and import.
	public class TransferTests
	{
		static DataRec Entry(DateTime when, double hours)
		{
			DataRec rec = TestDb.Entry("Acme", when, hours);
			rec.SetRate(50);
			rec.Status = EntryStatus.Billable;
			return rec;
		}

		// the client tree of Tools > Clients, as "client/folder/item[/task]" for each leaf
		static List<string> ClientTree(CommonData data)
		{
			List<string> leaves = new List<string>();
			using (SetClientForm f = new SetClientForm(data))
			{
				f.Show();
				Walk(((TreeView)Field(f, "TreeList")).Nodes, "", leaves);
			}
			return leaves;
		}

		static void Walk(TreeNodeCollection nodes, string path, List<string> leaves)
		{
			// A node without children is a leaf and adds its full path; any other node recurses
			// with its text and a slash added to the prefix.
			foreach (TreeNode n in nodes)
				if (n.Nodes.Count == 0)
					leaves.Add(path + n.Text);
				else
					Walk(n.Nodes, path + n.Text + "/", leaves);
		}

		[Fact]
		public void ClientStructureFileBringsADeletedClientBackWithItsProjectsTasksAndContacts()
		{
			CommonData data = Start();
			int acme = data.dbData.AddClient("Acme");
			data.dbData.AddProjectTask(acme, "Web", "Build");
			data.dbData.AddProject(acme, "Audit");
			data.dbData.AddTask(acme, "Support");
			data.dbData.AddContact(acme, "Ann");
			List<string> before = ClientTree(data);
			string file = TempFile(".tbc");

			// The file is exported while the client exists, and the client is then deleted, so the
			// import alone must rebuild the tree.
			Assert.True(new BackupFile(data).ExportClientStructure(file));
			Assert.True(data.dbData.DeleteClient(acme));
			Assert.Empty(ClientTree(data));
			Assert.Equal(ArcFile.Code.Success, new BackupFile(data).ImportClientStructure(file, data.dbData));

			// Projects, tasks and contacts sit under fixed folders, and a project's task sits
			// under its project.
			Assert.Equal(new[] { "Acme/Projects/Audit", "Acme/Projects/Web/Build", "Acme/Tasks/Support", "Acme/Contacts/Ann" }, before);
			Assert.Equal(before, ClientTree(data));
		}

		[Fact]
		public void ImportedDropListIsOfferedOnceByTheEntryForm()
		{
			CommonData data = Start();
			string file = TempFile(".txt");
			// The file holds a duplicate and a blank line and is imported twice, yet the list must
			// end with one sorted copy of each non-blank line.
			File.WriteAllLines(file, new[] { "Review", "Draft", "", "Review" });
			using (DropListForm lists = new DropListForm(data))
			{
				lists.Show();   // on its first list, Phase
				for (int i = 0; i < 2; i++)
					Answer<Form>(() => Call(lists, "ImpBtn_Click", null, EventArgs.Empty), d => FileName(d, file));   // Import...
				Assert.Equal(new[] { "Draft", "Review" }, ((ListView)Field(lists, "ItemList")).Items.Cast<ListViewItem>().Select(i => i.Text));
			}

			using (EntryForm entry = new EntryForm(data, Entry(DateTime.Today, 1), true))
			{
				entry.Show();
				ComboBox phases = (ComboBox)Field(entry, "PhaseList");
				Assert.Equal(new[] { "Draft", "Review" }, phases.Items.Cast<object>().Select(i => phases.GetItemText(i)));
				// The currency list stays empty, so the import reached only the Phase list.
				Assert.Empty(((ComboBox)Field(entry, "CurrList")).Items);
			}
		}

		[Fact]
		public void ExcelExportHasARowPerListedEntry()
		{
			CommonData data = Start();
			DateTime day = DateTime.Today.AddHours(9);
			data.dbData.AddEntry(Entry(day, 1.5));
			data.dbData.AddEntry(Entry(day.AddMinutes(30), 2));
			data.dbData.AddEntry(Entry(day.AddDays(-60), 4));   // outside the period: not listed
			data.AppConf.SetViewStyle(ViewStyle.Week);
			data.AppConf.SetListStyle(ListStyle.DefaultStyle);
			string file = TempFile(".xls");
			using (MainForm f = new MainForm(data))
			{
				f.Show();
				Answer<Form>(() => Call(f, "OnFileMenu", "ExpExcel"), d => FileName(d, file));   // File > Export > Excel
			}

			ISheet sheet;
			using (FileStream fs = File.OpenRead(file))
				sheet = new HSSFWorkbook(fs).GetSheetAt(0);
			// LastRowNum is zero-based, so 2 means three rows.
			Assert.Equal(2, sheet.LastRowNum);   // the header and the two entries of the week
			List<string> header = sheet.GetRow(0).Cells.Select(c => c.StringCellValue).ToList();
			Assert.Equal("Entry Date", header[1]);
			Assert.DoesNotContain("EntryID", header);
			int amount = header.IndexOf("Amount");
			// Amount is hours times the rate of 50, so 1.5 gives 75 and 2 gives 100; the values
			// are sorted because the row order is not fixed.
			Assert.Equal(new[] { 75.0, 100.0 }, new[] { 1, 2 }.Select(r => sheet.GetRow(r).GetCell(amount).NumericCellValue).OrderBy(a => a));
		}

		[Fact]
		public void XmlExportImportedIntoAnEmptyDatabaseGivesTheSameEntries()
		{
			CommonData from = Start();
			// The start time is one second past the half hour, and the entry also carries a
			// paid-on date, a note and custom fields, so the XML holds many kinds of field.
			DataRec rec = Entry(new DateTime(2024, 3, 4, 8, 30, 1), 2.5);
			rec.Project = "Web"; rec.Phase = "Build"; rec.Currency = "EUR"; rec.BillTo = "Ann"; rec.Custom1 = "c1";
			rec.Status = EntryStatus.Paid; rec.SetPaidOn(new DateTime(2024, 4, 1));
			byte[] note = System.Text.Encoding.ASCII.GetBytes(@"{\rtf1 call Ann}");
			rec.SetNote(note.Length, note);
			from.dbData.AddEntry(rec);
			from.dbData.AddEntry(Entry(new DateTime(2024, 3, 5), 1));
			string file = TempFile(".xml"), again = TempFile(".xml");
			new TxtExport(from).ToXml(file, from.dbData.GetEntries(null));   // File > Export XML

			CommonData to = Start();
			Assert.True(new XmlImport().ImportData(to, file));   // File > Import, validated against Entry.xsd beside the program
			new TxtExport(to).ToXml(again, to.dbData.GetEntries(null));

			// Counting "<ITEM " openings gives the number of exported entries, and a second export
			// from the imported database must match the first text for text.
			Assert.Equal(2, File.ReadAllText(file).Split(new[] { "<ITEM " }, StringSplitOptions.None).Length - 1);
			Assert.Equal(File.ReadAllText(file), File.ReadAllText(again));
			Assert.True(to.dbData.GetClientID("Acme") > 0);
		}
	}
}
