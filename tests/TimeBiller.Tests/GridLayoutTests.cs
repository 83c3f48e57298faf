using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace TimeBiller.Tests
{
	// The grid layout classes of 003_Infragistics: a layout file written by Save and read back by Load, and the
	// column's null-value rules.
	public class GridLayoutTests
	{
		private static UltraGrid BoundGrid(Form form, DataTable table)
		{
			UltraGrid grid = new UltraGrid();
			form.Controls.Add(grid);
			grid.DataSource = table;
			return grid;
		}

		private static DataTable Table()
		{
			DataTable t = new DataTable("Entries");
			t.Columns.Add("Client");
			t.Columns.Add("Hours", typeof(decimal)).AllowDBNull = false;
			t.Columns.Add("Notes");
			t.Rows.Add("Acme", 1.5m, "x");
			return t;
		}

		[Fact]
		public void SavedLayoutLoadedIntoNewGridKeepsColumnsAndOverride()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tbl");
			using (Form form = new Form())
			{
				UltraGrid grid = BoundGrid(form, Table());
				ColumnsCollection cols = grid.DisplayLayout.Bands[0].Columns;
				cols["Client"].Header.Caption = "Customer";
				cols["Hours"].Hidden = true;
				cols["Notes"].Width = 140;
				cols["Notes"].Header.VisiblePosition = 0;
				UltraGridOverride ov = grid.DisplayLayout.Override;
				ov.AllowAddNew = AllowAddNew.Yes;
				ov.CellClickAction = CellClickAction.RowSelect;
				ov.SelectTypeCol = SelectType.None;
				ov.RowSizing = RowSizing.Free;
				grid.DisplayLayout.Save(file);

				UltraGrid other = BoundGrid(form, Table());
				other.DisplayLayout.Load(file);
				File.Delete(file);

				ColumnsCollection loaded = other.DisplayLayout.Bands[0].Columns;
				Assert.Equal("Customer", loaded["Client"].Header.Caption);
				Assert.True(loaded["Hours"].Hidden);
				Assert.False(loaded["Notes"].Hidden);
				Assert.Equal(140, loaded["Notes"].Width);
				Assert.Equal(0, loaded["Notes"].Header.VisiblePosition);
				Assert.Equal(1, loaded["Client"].Header.VisiblePosition);
				UltraGridOverride lo = other.DisplayLayout.Override;
				Assert.Equal(AllowAddNew.Yes, lo.AllowAddNew);
				Assert.Equal(CellClickAction.RowSelect, lo.CellClickAction);
				Assert.Equal(SelectType.None, lo.SelectTypeCol);
				Assert.Equal(RowSizing.Free, lo.RowSizing);
				Assert.False(other.AllowUserToAddRows);   // Yes adds through the AddNew box or code: no template row
			}
		}

		[Fact]
		public void DisallowedNullIsRefusedNamingTheColumn()
		{
			using (Form form = new Form())
			{
				UltraGridColumn col = BoundGrid(form, Table()).DisplayLayout.Bands[0].Columns["Client"];
				col.Header.Caption = "Customer";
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
				bool canAcceptNull = false;
				string message;
				Assert.Equal(expected, col.GetNullValue(out message, ref canAcceptNull, nullable));
				Assert.True(canAcceptNull);
			}
		}
	}
}
