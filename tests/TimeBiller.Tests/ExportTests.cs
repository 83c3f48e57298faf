/*
 * Tests text export, the client summary and report generation against a database from
 * TestDb.Start. Entries are built by the local Entry helper and selected by the AcmeInMarch
 * filter, so each test also adds rows for another client or month that must not appear. The
 * expected strings and totals follow from the hours and rates given, as traced on each test.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using Xunit;

namespace TimeBiller.Tests
{
	// CSV and XML export of a filtered set of entries, and the client summary totals.
	public class ExportTests
	{
		/// <summary>
		/// The test date lies inside the AcmeInMarch range, while the same day a month later falls
		/// outside it.
		/// </summary>
		static readonly DateTime Day = new DateTime(2023, 3, 14);

		/// <summary>
		/// Every entry gets the task "Design"; the date, duration and rate go through the setters.
		/// </summary>
		static DataRec Entry(string Client, DateTime When, double Hours, double Rate, EntryStatus Status)
		{
			DataRec Rec = new DataRec();
			Rec.Client = Client;
			Rec.Task = "Design";
			Rec.SetDate(When);
			Rec.SetDuration(Hours);
			Rec.SetRate(Rate);
			Rec.Status = Status;
			return Rec;
		}

		static DataFilter AcmeInMarch()
		{
			DataFilter Filter = new DataFilter();
			Filter.StartDate = new DateTime(2023, 3, 1);
			// One second before 1 April gives 31 March 23:59:59, so the whole last day is
			// included.
			Filter.EndDate = new DateTime(2023, 4, 1).AddSeconds(-1);
			Filter.Client = "Acme";
			return Filter;
		}

		[Fact]
		public void CsvExportWritesTheChosenFieldsOfTheFilteredEntries()
		{
			CommonData Data = TestDb.Start();
			DataRec Rec = Entry("Acme", Day, 2, 50, EntryStatus.Billable);
			Rec.Custom1 = "big, \"red\"\r\nbox";
			Data.dbData.AddEntry(Rec);
			Data.dbData.AddEntry(Entry("Acme", Day.AddDays(1), 1, 50, EntryStatus.NonBillable));
			Data.dbData.AddEntry(Entry("Beta", Day, 3, 50, EntryStatus.Billable));
			Data.dbData.AddEntry(Entry("Acme", Day.AddMonths(1), 4, 50, EntryStatus.Billable));
			Data.AppConf.Custom1Desc = "Item";
			Data.AppConf.SetLineBreakSub(3);
			string File = Path.GetTempFileName();

			// The filter keeps the two Acme entries in March. The header uses Custom1Desc in place
			// of Custom1.
			new TxtExport(Data).ToCsv(File, Data.dbData.GetEntries(AcmeInMarch().GetWhere()), "Client,Duration,Amount,Custom1");

			// The value with a comma and quotes is wrapped in quotes with the inner quotes
			// doubled, and the chosen line-break setting turns the CRLF into |. Amount is 2 × 50 =
			// 100.00, while the non-billable row leaves Amount and Custom1 empty.
			Assert.Equal(new[] {
				"Client,Duration,Amount,Item",
				"Acme,2.00,100.00,\"big, \"\"red\"\"|box\"",
				"Acme,1.00,,"
			}, System.IO.File.ReadAllLines(File));
		}

		[Fact]
		public void XmlExportWritesTheFilteredEntriesAsItemsDataRecReadsBack()
		{
			CommonData Data = TestDb.Start();
			DataRec Rec = Entry("Acme", Day, 1.5, 80, EntryStatus.Paid);
			// Only the time of day is meaningful here; the value read back sits on the entry's
			// date.
			Rec.SetStartTime(new DateTime(1, 1, 1, 9, 30, 0));
			Rec.SetPaidOn(new DateTime(2023, 3, 20, 10, 0, 0));
			Data.dbData.AddEntry(Rec);
			Data.dbData.AddEntry(Entry("Beta", Day, 3, 50, EntryStatus.Billable));
			string File = Path.GetTempFileName();

			new TxtExport(Data).ToXml(File, Data.dbData.GetEntries(AcmeInMarch().GetWhere()));

			XmlDocument Doc = new XmlDocument();
			Doc.Load(File);
			XmlNodeList Items = Doc.GetElementsByTagName("ITEM");
			// The Beta entry is filtered out, so one ITEM element remains, and DataRec can be
			// built straight from that node.
			Assert.Equal(1, Items.Count);
			DataRec Back = new DataRec(Items[0]);
			Assert.Equal("Acme", Back.Client);
			Assert.Equal(new DateTime(2023, 3, 14, 9, 30, 1), Back.GetStartTime());
			Assert.Equal(1.5, Back.GetDuration());
			Assert.Equal(80, Back.GetRate());
			Assert.Equal(EntryStatus.Paid, Back.Status);
			Assert.Equal(new DateTime(2023, 3, 20, 10, 0, 0), Back.GetPaidOn());
		}

		[Fact]
		public void ClientSummaryTotalsEachClientByStatus()
		{
			CommonData Data = TestDb.Start();
			Data.dbData.AddEntry(Entry("Beta", Day, 1.5, 40, EntryStatus.Billable));
			Data.dbData.AddEntry(Entry("Acme", Day, 3, 50, EntryStatus.NonBillable));
			Data.dbData.AddEntry(Entry("Acme", Day, 2, 50, EntryStatus.Billable));
			Data.dbData.AddEntry(Entry("Acme", Day.AddDays(1), 1, 50, EntryStatus.Billable));
			Data.dbData.AddEntry(Entry("Acme", Day, 1, 60, EntryStatus.Billed));
			Data.dbData.AddEntry(Entry("Acme", Day, 2, 100, EntryStatus.Paid));

			DataTable Totals = ClientSumForm.GetTotals(Data.dbData);

			// Totals are not limited by date, so the entry on the next day counts. Acme sorts
			// before Beta even though Beta was added first.
			Assert.Equal(2, Totals.Rows.Count);
			// Columns are non-billable hours, billable hours, billable amount, billed amount and
			// paid amount. For Acme: 3h non-billable, 2h + 1h billable at 50 = 150, 1h × 60 = 60
			// billed, 2h × 100 = 200 paid. Beta is 1.5h × 40 = 60 billable.
			Assert.Equal(new object[] { "Acme", 3.0, 3.0, 150.0, 60.0, 200.0 }, Totals.Rows[0].ItemArray);
			Assert.Equal(new object[] { "Beta", 0.0, 1.5, 60.0, 0.0, 0.0 }, Totals.Rows[1].ItemArray);
		}

		[Fact]
		public void ReportGrandTotalsShowEachStatusWithItsHoursAndAmount()
		{
			CommonData Data = TestDb.Start();
			Data.dbData.AddEntry(Entry("Acme", Day, 2, 50, EntryStatus.Billable));
			Data.dbData.AddEntry(Entry("Acme", Day, 1, 50, EntryStatus.NonBillable));
			Data.dbData.AddEntry(Entry("Acme", Day, 1, 60, EntryStatus.Billed));
			Data.dbData.AddEntry(Entry("Acme", Day, 2, 100, EntryStatus.Paid));

			string Totals = RptGen2.SetupGrandTotals(Data, AcmeInMarch());

			// Billed shows hours and amount (1 × 60), Paid shows only its amount (2 × 100), and
			// Non billable shows only hours.
			Assert.Equal("<p>Billable: 2.00 (100.00)<br/>Billed: 1.00 (60.00)<br/>Paid: (200.00)<br/>Non billable: 1.00</p>", Totals);
		}

		[Fact]
		public void ExpenseReportListsTheExpensesByTheirDate()
		{
			CommonData Data = TestDb.Start();
			ExpenseRec Rec = new ExpenseRec(ExpenseType.General);
			Rec.EntryDate = Day;
			Rec.Description = "Hotel";
			Rec.Client = "Acme";
			Rec.SetRate(150);
			Rec.Status = EntryStatus.Billable;
			Data.dbData.AddExpense(Rec);
			ExpenseFilter Filter = new ExpenseFilter(ExpenseType.General);
			Filter.StartDate = Day;
			Filter.EndDate = Day.AddDays(1);
			// The report fields read this static configuration, so it is set before the fields are
			// enumerated.
			IRptField.AppConf = Data.AppConf;
			XhtmlReport Rpt = new XhtmlReport();
			Rpt.DataSource = RptGen2.GetExpenseData(Data, Filter);
			// Only the fields that report themselves as shown become columns, each under its
			// database name and display name.
			foreach (IRptField Fld in new RptExpense())
				if (Fld.IsShown())
					Rpt.RptFields.Add(new RptField(Fld.GetDbFieldName(), Fld.GetDisplayName()));
			string File = Path.GetTempFileName();

			Rpt.Generate(File);

			string Html = System.IO.File.ReadAllText(File);
			Assert.Contains(">Hotel<", Html);
			// The date is compared in DateTime.ToString form, the same text the report writes.
			Assert.Contains(Day.ToString(), Html);

			// a filter kept by serialization asks for its own expense type: mileage, so not the hotel
			ExpenseFilter Miles = new ExpenseFilter(ExpenseType.Mileage) { StartDate = Day, EndDate = Day.AddDays(1) };
			MemoryStream Kept = new MemoryStream();
			new BinaryFormatter().Serialize(Kept, Miles);
			Kept.Position = 0;
			// The serialization round trip keeps the filter's Mileage type, so the General hotel
			// expense is excluded.
			Assert.Empty(RptGen2.GetExpenseData(Data, (ExpenseFilter)new BinaryFormatter().Deserialize(Kept)).Tables[0].Rows);
		}
	}
}
