/*
 * Handles the expense view's View menu and fills its quick summary pane. OnViewMenu matches a
 * toolbar key ordinally and either switches the period through SetViewStyle and DatePrd, toggles a
 * docked pane, or changes the grid's Status column filter through FilterStatus. RefreshSummary
 * reads the DataSet bound to MainGrid and writes per-status amount totals into SumView. All of
 * these work on state shared with the rest of the form: MainGrid, BarMgr, DockMgr, SumView and
 * DatePrd.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace TimeBiller
{
    // The expense view's View menu and quick summary, which the first commit calls but does not hold.
    partial class ExpenseViewForm
    {
        /// <summary>
        /// Keys that match no branch fall through and do nothing, so every toolbar key can be
        /// passed here.
        /// </summary>
        void OnViewMenu(string Key)
        {
            bool bChecked;

            if (string.CompareOrdinal(Key, KEY_PMVIEW_DAY) == 0)
            {
                SetViewStyle(ViewStyle.Day, null);
            }
            else if (string.CompareOrdinal(Key, KEY_PMVIEW_WEEK) == 0)
            {
                SetViewStyle(ViewStyle.Week, null);
            }
            else if (string.CompareOrdinal(Key, KEY_PMVIEW_MONTH) == 0)
            {
                SetViewStyle(ViewStyle.Month, null);
            }
            else if (string.CompareOrdinal(Key, KEY_PMVIEW_TODAY) == 0)
            {
                DatePrd.Today();
            }
            else if (string.CompareOrdinal(Key, KEY_PMVIEW_PREV) == 0)
            {
                DatePrd.Previous();
            }
            else if (string.CompareOrdinal(Key, KEY_PMVIEW_NEXT) == 0)
            {
                DatePrd.Next();
            }
            else if (string.CompareOrdinal(Key, KEY_PMVIEW_QUICKSUM) == 0 || string.CompareOrdinal(Key, KEY_PMVIEW_NOTEBOX) == 0)
            {
                // The pane and its state button share the same key, so the pane's Closed flag
                // mirrors the button's unchecked state. The summary is rebuilt only on opening,
                // because a closed pane is not kept current.
                bChecked = ((StateButtonTool)BarMgr.Tools[Key]).Checked;
                DockMgr.PaneFromKey(Key).Closed = !bChecked;
                if (bChecked && string.CompareOrdinal(Key, KEY_PMVIEW_QUICKSUM) == 0)
                {
                    RefreshSummary();
                }
            }
            else if (string.CompareOrdinal(Key, KEY_FILTEREXP) == 0)
            {
                bChecked = ((StateButtonTool)BarMgr.Tools[Key]).Checked;
                // Row filtering is turned on or off for every column except the icon and notes
                // columns.
                foreach (UltraGridColumn ACol in MainGrid.DisplayLayout.Bands[0].Columns)
                {
                    if (string.Compare(ACol.Key, "EntryIcon") != 0 && string.Compare(ACol.Key, "Notes") != 0)
                    {
                        ACol.AllowRowFiltering = bChecked ? DefaultableBoolean.True : DefaultableBoolean.False;
                    }
                }
                // When filtering is turned off, any Status filter is also cleared. Otherwise rows
                // hidden by that filter would stay hidden with no filter UI left to remove it.
                if (!bChecked)
                {
                    MainGrid.DisplayLayout.Bands[0].ColumnFilters["Status"].FilterConditions.Clear();
                }
                // The status filter commands are usable only while filtering is on.
                BarMgr.Tools[KEY_FILTERCLEAR].SharedProps.Enabled = bChecked;
                BarMgr.Tools[KEY_FILTERUNPAID].SharedProps.Enabled = bChecked;
                BarMgr.Tools[KEY_FILTERBILLED].SharedProps.Enabled = bChecked;
                BarMgr.Tools[KEY_FILTERPAID].SharedProps.Enabled = bChecked;
                BarMgr.Tools[KEY_FILTERNONBILL].SharedProps.Enabled = bChecked;
            }
            else if (string.CompareOrdinal(Key, KEY_FILTERCLEAR) == 0)
            {
                MainGrid.DisplayLayout.Bands[0].ColumnFilters["Status"].FilterConditions.Clear();
            }
            else if (string.CompareOrdinal(Key, KEY_FILTERNONBILL) == 0)
            {
                FilterStatus(EntryStatus.NonBillable);
            }
            else if (string.CompareOrdinal(Key, KEY_FILTERUNPAID) == 0)
            {
                FilterStatus(EntryStatus.Billable);
            }
            else if (string.CompareOrdinal(Key, KEY_FILTERBILLED) == 0)
            {
                FilterStatus(EntryStatus.Billed);
            }
            else if (string.CompareOrdinal(Key, KEY_FILTERPAID) == 0)
            {
                FilterStatus(EntryStatus.Paid);
            }
            else if (string.CompareOrdinal(Key, KEY_PMGRID_EXPANDALL) == 0)
            {
                MainGrid.Rows.ExpandAll(true);
            }
            else if (string.CompareOrdinal(Key, KEY_PMGRID_COLLAPSEALL) == 0)
            {
                MainGrid.Rows.CollapseAll(true);
            }
        }

        // show the expenses of one status only
        void FilterStatus(EntryStatus Status)
        {
            // Any earlier Status condition is cleared first, so only one status is shown at a
            // time.
            ColumnFilter StatFilter = MainGrid.DisplayLayout.Bands[0].ColumnFilters["Status"];
            StatFilter.FilterConditions.Clear();
            // The two conditions together keep exactly one value. For a status with value 2, they
            // keep rows where 2 <= Status < 3.
            StatFilter.FilterConditions.Add(FilterComparisionOperator.GreaterThanOrEqualTo, (byte)Status);
            StatFilter.FilterConditions.Add(FilterComparisionOperator.LessThan, (byte)(Status + 1));
        }

        // the period's expense amounts per status in the quick summary pane
        void RefreshSummary()
        {
            // There is one slot per status. The row's Status value is used directly as the index,
            // in the same order as Names.
            double[] Amounts = new double[4];
            double Total = 0;
            string[] Names = { "Non Billable", "Billable", "Billed", "Paid" };
            ListViewItem AItem = null;
            DataSet MyDs = MainGrid.DataSource as DataSet;

            // Before any data is bound, the pane is left as it is.
            if (MyDs == null)
            {
                return;
            }
            foreach (DataRow Row in MyDs.Tables[0].Rows)
            {
                // Deleted rows are skipped because their field values can no longer be read, and
                // rows with no amount add nothing.
                if (Row.RowState == DataRowState.Deleted || Convert.IsDBNull(Row["Amount"]))
                {
                    continue;
                }
                Amounts[Convert.ToInt32(Row["Status"])] += Convert.ToDouble(Row["Amount"]);
            }
            // The total covers all four statuses and is the base for each percentage.
            for (int i = 0; i < 4; i++)
            {
                Total += Amounts[i];
            }

            // BeginUpdate/EndUpdate rebuild the list in one repaint.
            SumView.BeginUpdate();
            SumView.Items.Clear();
            AItem = SumView.Items.Add("Total Amount");
            AItem.SubItems.Add(Total.ToString("f2"));
            AItem.SubItems.Add(string.Empty);
            for (int i = 0; i < 4; i++)
            {
                AItem = SumView.Items.Add(Names[i] + " Amount");
                AItem.SubItems.Add(Amounts[i].ToString("f2"));
                // Percentages are left blank when the total is zero, to avoid dividing by zero.
                // For example, amounts 0, 30, 10 and 60 give a total of 100, and Billable shows 30
                // %.
                AItem.SubItems.Add(Total > 0 ? (Amounts[i] / Total).ToString("p0") : string.Empty);
            }
            SumView.EndUpdate();
        }
    }
}
