/*
 * Each test adds entries or expenses to a fresh database and then checks the result by reading raw
 * columns with SQL, parsing generated HTML, or reading a grid's DataSet. The Entry helper stores
 * billable entries at an hour of today with a rate, and Rows reads columns straight from the
 * tables. Choose selects grid rows by their ids. Private handlers are invoked by name through
 * Call, and every modal box they open is answered through Answer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Xunit;
using static TimeBiller.Tests.TestDb;

namespace TimeBiller.Tests
{
	// Marking entries billed or paid, deleting chosen entries, the invoice report and the expense view,
	// each driven through the form's own handlers on a fresh start's data.
	public class BillingTests
	{
		/// <summary>
		/// Entries are placed today, so a week view or a today-only filter includes them. They are
		/// stored as Billable so they can be marked and invoiced, and the id from AddEntry is
		/// returned for later lookups.
		/// </summary>
		static long Entry(CommonData Data, string Client, int Hour, double Hours, double Rate)
		{
			DataRec Rec = TestDb.Entry(Client, DateTime.Today.AddHours(Hour), Hours);
			Rec.SetRate(Rate);
			Rec.Status = EntryStatus.Billable;
			return Data.dbData.AddEntry(Rec);
		}

		/// <summary>
		/// Reads through the form's own connection, bypassing DataRec, so the asserts see stored
		/// values as stored, such as a byte Status or a DBNull DatePaid.
		/// </summary>
		static List<object[]> Rows(CommonData Data, string Sql)
		{
			DataSet Ds = new DataSet();
			new SqlCeDataAdapter(Sql, Data.dbData.GetConnection()).Fill(Ds);
			return Ds.Tables[0].Rows.Cast<DataRow>().Select(r => r.ItemArray).ToList();
		}

		// Chooses the grid's rows of these ids (in the given id column) as the user would by clicking them.
		static void Choose(UltraGrid Grid, string IdColumn, params long[] Ids)
		{
			((DataGridView)Grid).ClearSelection();
			// Every row's Selected is assigned, so a row whose id is not listed is left
			// unselected. Convert.ToInt64 lets the cell value be compared with the long ids
			// whatever integer type it holds.
			foreach (UltraGridRow Row in Grid.Rows)
				Row.Selected = Ids.Contains(Convert.ToInt64(Row.GetCellValue(Grid.DisplayLayout.Bands[0].Columns[IdColumn])));
		}

		[Fact]
		public void MarkEntriesSetsStatusAndPaidDateAndManageDeletesExactlyTheChosenEntriesLoggingIt()
		{
			CommonData Data = Start();
			long A = Entry(Data, "Acme", 9, 1, 50), B = Entry(Data, "Acme", 11, 2, 50), C = Entry(Data, "Beta", 13, 3, 40);
			Data.AppConf.SetViewStyle(ViewStyle.Week);
			MainForm Main = new MainForm(Data);
			Main.Show();
			// MarkEntriesForm is given the main grid's DataSet, so the main form has to be shown
			// first in week view, where today's entries are loaded.
			MarkEntriesForm Mark = new MarkEntriesForm(Data, (DataSet)((UltraGrid)Field(Main, "MainGrid")).DataSource);
			Mark.Show();
			Choose((UltraGrid)Field(Mark, "SelGrid"), "EntryID", A);
			Call(Mark, "BilledBtn_Click", null, EventArgs.Empty);
			Choose((UltraGrid)Field(Mark, "SelGrid"), "EntryID", B);
			DateTimePicker PaidDate = (DateTimePicker)Field(Mark, "PaidDate");
			// The paid date keeps its time of day, as the stored 10:30 at the next assert shows;
			// Checked has to be set for the date to be used.
			PaidDate.Value = new DateTime(2024, 5, 20, 10, 30, 0);
			PaidDate.Checked = true;
			Call(Mark, "PaidBtn_Click", null, EventArgs.Empty);
			Mark.Dispose();
			Main.Dispose();

			List<object[]> Marked = Rows(Data, "SELECT EntryID, Status, DatePaid FROM Entries ORDER BY EntryID");
			// Status is stored as a byte, hence the cast. Entry A was only billed, so its DatePaid
			// stays DBNull, and entry C is left untouched.
			Assert.Equal(new object[] { A, (byte)EntryStatus.Billed, DBNull.Value }, Marked[0]);
			Assert.Equal(new object[] { B, (byte)EntryStatus.Paid, new DateTime(2024, 5, 20, 10, 30, 0) }, Marked[1]);
			Assert.Equal(new object[] { C, (byte)EntryStatus.Billable, DBNull.Value }, Marked[2]);

			FixEntriesForm Fix = new FixEntriesForm(Data, false);
			Fix.Show();
			Choose((UltraGrid)Field(Fix, "DataGrid"), "EntryID", A, C);
			// The delete asks for confirmation, which is answered Yes.
			Answer<Form>(() => Call(Fix, "DelBtn_Click", null, EventArgs.Empty), Box => Box.DialogResult = DialogResult.Yes);
			Fix.Dispose();

			Assert.Equal(new[] { B }, Rows(Data, "SELECT EntryID FROM Entries").Select(r => Convert.ToInt64(r[0])));
			// Each string is "id:ChgType" for changes above type 1, and the ids assume 1, 2 and 3
			// from the fresh database. Type 2 rows belong to the two marked entries (A and B), and
			// type 3 rows to the two deleted ones (A and C).
			Assert.Equal(new[] { "1:2", "2:2", "1:3", "3:3" }, Rows(Data, "SELECT EntryID, ChgType FROM EntriesChanges WHERE ChgType > 1 ORDER BY ChgType, EntryID")
				.Select(r => string.Format("{0}:{1}", r[0], r[1])));
		}

		[Fact]
		public void InvoiceForOneClientHoldsItsEntriesOnlyWithTheirTotal()
		{
			CommonData Data = Start();
			// The Acme entries give 2 h × 50 = 100.00 and 1.5 h × 60 = 90.00, for a total of 3.50
			// h and 190.00; the Beta entry must not appear anywhere.
			Entry(Data, "Acme", 9, 2, 50);
			Entry(Data, "Beta", 10, 3, 40);
			Entry(Data, "Acme", 13, 1.5, 60);
			ReportForm Rpt = new ReportForm(Data, new PeriodMon());
			Rpt.Show();
			UltraListView List = (UltraListView)Field(Rpt, "RptList");
			List.SelectedItems.Add(List.Items[0]);   // Invoice
			Call(Rpt, "RptList_Click", null, EventArgs.Empty);
			DataFilter Filter = new DataFilter();
			Filter.StartDate = DateTime.Today;
			Filter.EndDate = DateTime.Today.AddDays(1).AddSeconds(-1);
			Filter.Client = "Acme";
			// Setting the private Filter by reflection stands in for the filter dialog, limiting
			// the report to today and to Acme.
			typeof(ReportForm).GetField("Filter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Rpt, Filter);
			string File = Path.GetTempFileName() + ".html";
			Answer<Form>(() => Call(Rpt, "GenerateInvoice2", File), Box => Box.DialogResult = DialogResult.OK);   // no browser here to show it
			Rpt.Dispose();

			XmlDocument Doc = new XmlDocument();
			// Loading the file as an XmlDocument also requires the output to be well-formed.
			Doc.Load(File);
			List<string[]> Table = Doc.SelectNodes("//table[@class='Data']/tr").Cast<XmlNode>()
				.Select(tr => tr.ChildNodes.Cast<XmlNode>().Select(td => td.InnerText.Trim()).ToArray()).ToList();
			// Columns are found by their heading text, so the asserts do not depend on column
			// order.
			int Client = Array.IndexOf(Table[0], "Client"), Hours = Array.IndexOf(Table[0], "Duration"), Amount = Array.IndexOf(Table[0], "Amount");
			Assert.Equal(4, Table.Count);   // heading, two entries, total
			Assert.Equal(new[] { "Acme", "Acme" }, Table.Skip(1).Take(2).Select(r => r[Client]));
			Assert.Equal(new[] { "100.00", "90.00" }, Table.Skip(1).Take(2).Select(r => r[Amount]));
			Assert.Equal(new[] { "Total", "3.50", "190.00" }, new[] { Table[3][0], Table[3][Hours], Table[3][Amount] });
			Assert.DoesNotContain("Beta", System.IO.File.ReadAllText(File));
		}

		[Fact]
		public void ExpenseReportOnReceiptsListsOnlyTheExpensesWithOne()
		{
			CommonData Data = Start();
			Data.dbData.AddExpense(new ExpenseRec(ExpenseType.General) { EntryDate = DateTime.Today, Description = "Hotel", Client = "Acme", Receipt = true });
			Data.dbData.AddExpense(new ExpenseRec(ExpenseType.General) { EntryDate = DateTime.Today, Description = "Lunch", Client = "Acme" });
			// A Receipt value of Checked keeps only the expenses marked with a receipt; Lunch
			// keeps the default and must be left out.
			ExpenseFilter Filter = new ExpenseFilter(ExpenseType.General) { StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1).AddSeconds(-1), Receipt = CheckState.Checked };
			DataTable Shown = RptGen2.GetExpenseData(Data, Filter).Tables[0];
			Assert.Equal("Hotel", Assert.Single(Shown.Rows.Cast<DataRow>())["Description"]);
		}

		[Fact]
		public void SavedExpenseReportLoadedAfterAnInvoiceFilterAsksForAnExpenseFilter()
		{
			CommonData Data = Start();
			Data.dbData.AddReport("Trips", new RptMileage());
			ReportForm Rpt = new ReportForm(Data, new PeriodMon());
			Rpt.Show();
			UltraListView List = (UltraListView)Field(Rpt, "RptList");
			List.SelectedItems.Add(List.Items[0]);   // Invoice, Next, and the filter cancelled
			Call(Rpt, "RptList_Click", null, EventArgs.Empty);
			// The FilterForm handler does nothing, so the dialog closes as cancelled.
			Answer<FilterForm>(() => Call(Rpt, "NextBtn_Click", null, EventArgs.Empty), Dlg => { });
			bool Openable = true;
			// In the saved-reports dialog, the test first selects and then clears the item to
			// record whether OK stays enabled with nothing chosen. It then selects the item again
			// and clicks OK to load the saved mileage report.
			Answer<RptListForm>(() => Call(Rpt, "LoadBtn_Click", null, EventArgs.Empty), Dlg =>
			{
				ListView Saved = (ListView)Field(Dlg, "RptList");
				Saved.Items[0].Selected = true;
				Saved.Items[0].Selected = false;   // the choice cleared: nothing to open
				Openable = ((Button)Field(Dlg, "OKBtn")).Enabled;
				Saved.Items[0].Selected = true;
				((Button)Field(Dlg, "OKBtn")).PerformClick();
			});
			Type Asked = null;
			// The dialog opened by Next is recorded by type; after the load it has to be the
			// expense filter, not the invoice's filter form.
			Answer<Form>(() => Call(Rpt, "NextBtn_Click", null, EventArgs.Empty), Dlg => Asked = Dlg.GetType());
			Rpt.Dispose();
			Assert.False(Openable);
			Assert.Equal(typeof(FilterExpenseForm), Asked);
		}

		[Fact]
		public void ExpenseViewListsGeneralAndMileageExpensesWithTheirAmounts()
		{
			CommonData Data = Start();
			ExpenseRec Hotel = new ExpenseRec(ExpenseType.General) { EntryDate = DateTime.Today, Description = "Hotel", Client = "Acme", Status = EntryStatus.Billable };
			Hotel.Amount = 120.5;   // as ExpenseForm's OK keeps the amount box
			Data.dbData.AddExpense(Hotel);
			// The mileage amount is the distance times the rate: 42 × 0.55 = 23.1. It is compared
			// to 6 places because the product is a double.
			ExpenseRec Drive = new ExpenseRec(ExpenseType.Mileage) { EntryDate = DateTime.Today, Description = "Site visit", Client = "Acme", Status = EntryStatus.Billable, StartOdo = 1000, Distance = 42 };
			Drive.SetRate(0.55);   // as ExpenseMilageForm's OK keeps the rate box
			Data.dbData.AddExpense(Drive);
			Data.AppConf.SetExpenseViewStyle(ViewStyle.Week);

			// Starting 60 days back gives a period with no expenses, for the key press below.
			ExpenseViewForm Empty = new ExpenseViewForm(Data, DateTime.Today.AddDays(-60), 0xC000);
			Empty.Show();
			Call(Empty, "MainGrid_KeyUp", null, new KeyEventArgs(Keys.Apps));   // the context key on a period with no expense: no row, no menu
			Empty.Dispose();
			ExpenseViewForm View = new ExpenseViewForm(Data, DateTime.Today, 0xC000);
			View.Show();
			// The table is taken from the grid's DataSource before the form is disposed.
			DataTable Shown = ((DataSet)((UltraGrid)Field(View, "MainGrid")).DataSource).Tables[0];
			View.Dispose();

			Assert.Equal(2, Shown.Rows.Count);
			DataRow H = Shown.Select("Description = 'Hotel'")[0], D = Shown.Select("Description = 'Site visit'")[0];
			Assert.Equal(120.5, H["Amount"]);
			Assert.Equal(23.1, Convert.ToDouble(D["Amount"]), 6);
			Assert.Equal(42, Convert.ToInt32(D["Distance"]));
		}
	}
}
