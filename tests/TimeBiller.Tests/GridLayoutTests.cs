/*
 * Checks how an UltraGrid column bound to a DataTable answers GetNullValue under each Nullable
 * setting. BoundGrid and Table build a new form-hosted grid over a one-row table, and each test
 * reads its columns from the first band.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace TimeBiller.Tests
{
	// The column's null-value rules of Infragistics/Win/UltraWinGrid (its layout files: StartTests, through the File menu).
	public class GridLayoutTests
	{
		private static UltraGrid BoundGrid(Form form, DataTable table)
		{
			UltraGrid grid = new UltraGrid();
			// The grid joins the form's controls before binding, so disposing the form in each
			// test's using block also disposes the grid.
			form.Controls.Add(grid);
			grid.DataSource = table;
			return grid;
		}

		private static DataTable Table()
		{
			DataTable t = new DataTable("Entries");
			t.Columns.Add("Client");
			// Hours alone refuses DBNull, which the Automatic test reads back as canAcceptNull
			// false; Client and Notes keep the default of true.
			t.Columns.Add("Hours", typeof(decimal)).AllowDBNull = false;
			t.Columns.Add("Notes");
			t.Rows.Add("Acme", 1.5m, "x");
			return t;
		}

		[Fact]
		public void DisallowedNullIsRefusedNamingTheColumn()
		{
			using (Form form = new Form())
			{
				UltraGridColumn col = BoundGrid(form, Table()).DisplayLayout.Bands[0].Columns["Client"];
				col.Header.Caption = "Customer";
				// Starts true so the assertion shows Disallow turns it off; the message must carry
				// the header caption rather than the column key.
				bool canAcceptNull = true;
				string message;
				Assert.Null(col.GetNullValue(out message, ref canAcceptNull, Infragistics.Win.UltraWinGrid.Nullable.Disallow));
				Assert.False(canAcceptNull);
				Assert.Contains("Customer", message);
			}
		}

		[Fact]
		public void AutomaticNullFollowsTheBoundColumn()
		{
			using (Form form = new Form())
			{
				ColumnsCollection cols = BoundGrid(form, Table()).DisplayLayout.Bands[0].Columns;
				bool canAcceptNull = true;
				string message;
				Assert.Equal(DBNull.Value, cols["Hours"].GetNullValue(out message, ref canAcceptNull, Infragistics.Win.UltraWinGrid.Nullable.Automatic));
				Assert.False(canAcceptNull);
				Assert.Equal(DBNull.Value, cols["Notes"].GetNullValue(out message, ref canAcceptNull, Infragistics.Win.UltraWinGrid.Nullable.Automatic));
				Assert.True(canAcceptNull);
			}
		}

		[Theory]
		[InlineData(Infragistics.Win.UltraWinGrid.Nullable.EmptyString, "")]
		[InlineData(Infragistics.Win.UltraWinGrid.Nullable.Nothing, null)]
		public void PlainNullSettingsGiveTheirValue(Infragistics.Win.UltraWinGrid.Nullable nullable, object expected)
		{
			using (Form form = new Form())
			{
				UltraGridColumn col = BoundGrid(form, Table()).DisplayLayout.Bands[0].Columns["Notes"];
				// Starts false so the assertion shows that EmptyString and Nothing both turn it
				// on.
				bool canAcceptNull = false;
				string message;
				Assert.Equal(expected, col.GetNullValue(out message, ref canAcceptNull, nullable));
				Assert.True(canAcceptNull);
			}
		}
	}
}
