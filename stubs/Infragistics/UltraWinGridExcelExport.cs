// Stand-in for Infragistics.Win.UltraWinGrid.ExcelExport (UltraGridExcelExporter): writes the grid's shown rows and
// visible columns, in their display order and with their captions, to an .xls workbook through NPOI.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	public partial class UltraGridExcelExporter : Component
	{
		/// <summary>
		/// Returns the NPOI HSSFWorkbook it wrote, where the Infragistics exporter returns a
		/// workbook of its own Infragistics Excel type, so callers can't use that type's members on
		/// this result.
		/// </summary>
		public object Export(UltraGrid grid, string fileName)
		{
			DataGridView view = grid;
			List<DataGridViewColumn> cols = new List<DataGridViewColumn>();
			foreach (DataGridViewColumn col in view.Columns)
				if (col.Visible)
					cols.Add(col);
			cols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));

			HSSFWorkbook book = new HSSFWorkbook();
			ISheet sheet = book.CreateSheet(string.IsNullOrEmpty(grid.DataMember) ? "Sheet1" : grid.DataMember);
			ICellStyle dateStyle = book.CreateCellStyle();
			dateStyle.DataFormat = book.CreateDataFormat().GetFormat("yyyy-mm-dd");
			IRow header = sheet.CreateRow(0);
			for (int c = 0; c < cols.Count; c++)
				header.CreateCell(c).SetCellValue(cols[c].HeaderText);

			int r = 1;
			foreach (DataGridViewRow row in view.Rows)
			{
				if (row.IsNewRow || !row.Visible)
					continue;
				IRow xrow = sheet.CreateRow(r++);
				for (int c = 0; c < cols.Count; c++)
				{
					object value = row.Cells[cols[c].Index].Value;
					if (value == null || value is DBNull || value is byte[] || value is System.Drawing.Image)
						continue;
					ICell cell = xrow.CreateCell(c);
					if (value is DateTime d)
					{
						cell.SetCellValue(d);
						cell.CellStyle = dateStyle;
					}
					else if (value is bool b)
						cell.SetCellValue(b);
					else if (value is IConvertible && !(value is string) && !(value is char))
						cell.SetCellValue(Convert.ToDouble(value));
					else
						cell.SetCellValue(Convert.ToString(value));
				}
			}

			using (FileStream fs = File.Create(fileName))
				book.Write(fs);
			return book;
		}
	}
}
