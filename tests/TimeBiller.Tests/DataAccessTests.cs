/*
 * Tests the data layer and two setup forms. Each test opens its own DataAccess from TestDb, either
 * directly or inside the CommonData that Start returns, then writes through the add methods and
 * checks the results through the load, get and filter methods. The form tests reach private fields
 * and handlers by name through reflection, so renaming TreeList, ExportBtn, AddMenu, DelBtn_Click,
 * TreeList_AfterLabelEdit or WndProc breaks them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static TimeBiller.Tests.TestDb;

namespace TimeBiller.Tests
{
	public class DataAccessTests
	{
		[Fact]
		public void ClientWithProjectAndRate()
		{
			using DataAccess db = TestDb.Create();
			int id = db.AddClient("Acme");
			// AddClient returns the new positive key; a second add of the same name returns the
			// code below, and GetClientID still finds the first row.
			Assert.True(id > 0);
			Assert.Equal(-2, db.AddClient("Acme"));   // a duplicate
			Assert.Equal(id, db.GetClientID("Acme"));
			Assert.True(db.AddProject(id, "Website") > 0);
			// Type and Default are set here and checked after the reload, so both must survive the
			// round trip through the rates table.
			RateRec rate = new RateRec { ClientID = id, Description = "Standard", Type = RateRec.RateType.OvertimeRate, Default = true };
			rate.SetRate(85.5);
			Assert.True(db.AddRate(rate) > 0);

			var projects = new List<string>();
			// LoadClientProjects calls back once per row with four values; only the third, the
			// project name, is kept.
			db.LoadClientProjects((c, p, project, task) => projects.Add(project), id);
			Assert.Equal(new[] { "Website" }, projects);
			var rates = new List<RateRec>();
			db.Load1ClientRates(rates.Add, id);
			Assert.Equal(85.5, Assert.Single(rates).GetRate());
			Assert.Equal(RateRec.RateType.OvertimeRate, rates[0].Type);
			Assert.True(rates[0].Default);
			RateRec defRate = new RateRec { ClientID = 0, Description = "Default", Type = RateRec.RateType.OvertimeRate };
			Assert.True(db.AddRate(defRate) > 0);   // the default rates belong to no client

			// After the delete, the client's rate list is empty, but the client-0 default rate is
			// still there, so DeleteClient removes only the rates of that client.
			Assert.True(db.DeleteClient(id));   // its projects and rates go with it
			rates.Clear();
			db.Load1ClientRates(rates.Add, id);
			Assert.Empty(rates);
			db.Load1ClientRates(rates.Add, 0);
			Assert.Single(rates);
		}

		[Fact]
		public void SetupClientsRenamesATaskInItsOwnRow()
		{
			using DataAccess db = TestDb.Create();
			int id = db.AddClient("Acme");
			db.AddProject(id, "Website");
			db.AddProjectTask(id, "Website", "Design");
			db.AddTask(id, "Admin");
			SetClientForm f = new SetClientForm(new CommonData { dbData = db, AppConf = new Configs() });
			f.Show();   // loads the tree: Acme > Projects > Website > Design, Acme > Tasks > Admin
			// Nodes[0] is Acme; its first child holds the projects and its second the tasks.
			TreeNode acme = ((TreeView)typeof(SetClientForm).GetField("TreeList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Nodes[0];
			MethodInfo afterEdit = typeof(SetClientForm).GetMethod("TreeList_AfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance);
			// The handler is invoked directly with a null sender, as a finished label edit would
			// call it. This path leads to Projects, then Website, then the Design task.
			afterEdit.Invoke(f, new object[] { null, new NodeLabelEditEventArgs(acme.Nodes[0].Nodes[0].Nodes[0], "Build") });
			afterEdit.Invoke(f, new object[] { null, new NodeLabelEditEventArgs(acme.Nodes[1].Nodes[0], "Billing") });
			f.Dispose();
			// Each client has one task row of each kind here, so Rows[0] is the renamed row and
			// shows that each rename reached its own table.
			Assert.Equal("Build", db.GetProjectTaskData(true, id, "Website").Tables[0].Rows[0]["Task"]);
			Assert.Equal("Billing", db.GetTaskData(true, id).Tables[0].Rows[0]["Task"]);
		}

		[Fact]
		public void DeletingTheLastClientLeavesNothingToExportOrAddTo()
		{
			CommonData data = Start();
			data.dbData.AddClient("Acme");
			using (SetClientForm f = new SetClientForm(data))
			{
				f.Show();
				TreeView tree = (TreeView)Field(f, "TreeList");
				tree.SelectedNode = tree.Nodes[0];
				// DelBtn_Click asks for confirmation; Answer sets the box's DialogResult to Yes so
				// the delete goes ahead with no user present.
				Answer<Form>(() => Call(f, "DelBtn_Click", null, EventArgs.Empty), box => box.DialogResult = DialogResult.Yes);
				// With no client left, the tree is empty and both Export and the second Add menu
				// item are disabled.
				Assert.Empty(tree.Nodes);
				Assert.False(((Button)Field(f, "ExportBtn")).Enabled);
				Assert.False(((ContextMenuStrip)Field(f, "AddMenu")).Items[1].Enabled);
			}
			// GetClientID returns -1 for a name that is not stored.
			Assert.Equal(-1, data.dbData.GetClientID("Acme"));
		}

		[Fact]
		public void SetupRatesReloadsOnTheDataChangedMessageOnly()
		{
			CommonData data = Start();
			// The second argument is the message number that makes the form reload; the two
			// WndProc calls below use it and 0.
			using (SetRateForm f = new SetRateForm(data, 0xC000))
			{
				f.Show();   // Default Rates
				data.dbData.AddClient("Acme");   // another program changes the data
				TreeView tree = (TreeView)Field(f, "TreeList");
				Call(f, "WndProc", Message.Create(f.Handle, 0, IntPtr.Zero, IntPtr.Zero));
				// Message 0 leaves the tree alone, so the client added behind the form's back is
				// not yet shown.
				Assert.Single(tree.Nodes);
				Call(f, "WndProc", Message.Create(f.Handle, 0xC000, IntPtr.Zero, IntPtr.Zero));
				// After the given message the tree is rebuilt, and Acme follows the Default Rates
				// node.
				Assert.Equal("Acme", tree.Nodes[1].Text);
			}
		}

		[Fact]
		public void TimeEntryAddReadUpdateBillPayDelete()
		{
			using DataAccess db = TestDb.Create();
			DataRec rec = Entry("Acme", new DateTime(2024, 5, 6, 9, 15, 0), 1.5);
			rec.Status = EntryStatus.Billable;
			rec.SetRate(60);
			rec.BreakTime = 0.25;
			// Status, rate and break time are set before the add and read back below.
			long id = db.AddEntry(rec);
			Assert.True(id > 0);

			DataRec back = Assert.Single(Entries(db, null));
			Assert.Equal(id, back.RecID);
			Assert.Equal(new DateTime(2024, 5, 6, 9, 15, 0), back.GetDate());
			Assert.Equal(1.5, back.GetDuration());
			Assert.Equal(60, back.GetRate());
			Assert.Equal(0.25, back.BreakTime);

			back.SetDuration(2.25);
			// UpdateEntry and UpdateStatus take a where clause as text, here built from the new
			// key.
			Assert.True(db.UpdateEntry(back, id));
			Assert.Equal(2.25, Entries(db, "EntryID = " + id)[0].GetDuration());

			Assert.True(db.UpdateStatus(EntryStatus.Billed, "EntryID = " + id));
			Assert.Equal(EntryStatus.Billed, Entries(db, null)[0].Status);
			Assert.True(db.UpdateStatus(EntryStatus.Paid, "EntryID = " + id));
			DataRec paid = Entries(db, null)[0];
			Assert.Equal(EntryStatus.Paid, paid.Status);
			// Setting the status to Paid also stamps the paid-on date with today.
			Assert.Equal(DateTime.Today, paid.GetPaidOn().Date);

			Assert.True(db.DeleteEntry(id));
			Assert.Empty(Entries(db, null));
		}

		[Fact]
		public void ExpenseAddedAndListed()
		{
			using DataAccess db = TestDb.Create();
			ExpenseRec exp = new ExpenseRec(ExpenseType.Mileage);
			exp.Client = "Acme";
			exp.EntryDate = new DateTime(2024, 5, 7);
			exp.StartOdo = 1000;
			exp.Distance = 42;
			exp.SetRate(0.5);
			exp.Status = EntryStatus.Billable;
			exp.Receipt = true;
			long id = db.AddExpense(exp);
			Assert.True(id > 0);

			// GetExpenses returns an open reader; it is closed once the one row has been read.
			SqlCeDataReader r = db.GetExpenses(null);
			Assert.True(r.Read());
			ExpenseRec back = new ExpenseRec(r);
			r.Close();
			Assert.Equal(id, back.ExpenseID);
			Assert.Equal(42, back.Distance);
			// The mileage amount is distance times rate: 42 × 0.5 = 21.0.
			Assert.Equal(21.0, back.GetMilageAmount());
			Assert.True(back.Receipt);

			// GetExpenseGridData takes the range as "yyyy-MM-dd HH:mm:ss" text and fills a table
			// named Expenses.
			var ds = db.GetExpenseGridData("2024-05-01 00:00:00", "2024-05-31 23:59:59");
			Assert.Equal(id, new ExpenseRec(ds.Tables["Expenses"].Rows[0]).ExpenseID);
			Assert.True(db.DeleteExpense(id));
			Assert.Equal(0, db.GetExpenseGridData("2024-05-01 00:00:00", "2024-05-31 23:59:59").Tables[0].Rows.Count);
		}

		[Fact]
		public void FilterSelectsClientDateAndStatus()
		{
			using DataAccess db = TestDb.Create();
			db.AddEntry(Entry("Acme", new DateTime(2024, 5, 6, 9, 0, 0), 1));
			db.AddEntry(Entry("Acme", new DateTime(2024, 6, 6, 9, 0, 0), 2));   // outside the dates
			db.AddEntry(Entry("Other", new DateTime(2024, 5, 8, 9, 0, 0), 3)); // other client
			DataRec billed = Entry("Acme", new DateTime(2024, 5, 9, 9, 0, 0), 4);
			billed.Status = EntryStatus.Billed;
			db.AddEntry(billed);

			DataFilter f = new DataFilter();
			f.StartDate = new DateTime(2024, 5, 1);
			f.EndDate = new DateTime(2024, 5, 31, 23, 59, 59);
			f.Client = "Acme";
			// Durations identify the entries: 2 lies in June and 3 belongs to Other, so only 1 and
			// the billed 4 pass.
			Assert.Equal(new[] { 1.0, 4.0 }, Entries(db, f.GetWhere()).ConvertAll(e => e.GetDuration()));
			f.Billed = false;
			// Billed = false also drops the billed entry. Entry 1 stays, so an entry added without
			// a status is not treated as billed.
			Assert.Equal(new[] { 1.0 }, Entries(db, f.GetWhere()).ConvertAll(e => e.GetDuration()));
		}
	}
}
