/*
 * Shows the expenses of one date period in a grouped grid and handles its menus, context popups,
 * note pane and docked summary. On load, SetViewStyle creates the period object in DatePrd. Its
 * DateChanged event runs ViewDateChanged, which calls LoadData: that queries the period's
 * expenses, adds computed Amount and status-icon columns, and binds the DataSet to MainGrid. Tool
 * clicks go through BarMgr_ToolClick to the per-menu handlers, which change the bound rows and the
 * database together, finding rows by the ExpenseID primary key. The note pane is filled by
 * LoadNote and written back by SaveNote, which uses CurrentNote.ARow to know which row the text
 * belongs to. Dock pane layout is saved when the form closes and restored on load; the grid layout
 * is applied later through a posted message.
 */
using System;
using Infragistics.Win;
using System.Collections;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace TimeBiller
{
    partial class ExpenseViewForm
    {
        /// <summary>
        /// Tool keys for the File menu. Each string must equal the key given to the matching tool
        /// in InitializeComponent, because clicks are dispatched by ordinal comparison of
        /// e.Tool.Key. "EditEntry" and "Delete" reappear under the row-menu constants, so one click
        /// matches both names.
        /// </summary>
        const string KEY_PMFILE_NEWMILEX = "NewMileageExp";
        const string KEY_PMFILE_NEWEXP = "NewExpense";
        const string KEY_PMFILE_EDIT = "EditEntry";
        const string KEY_PMFILE_DELETE = "Delete";
        const string KEY_PMFILE_LOADLAYOUT = "LoadLayout";
        const string KEY_PMFILE_SAVELAYOUT = "SaveLayout";
        const string KEY_PMFILE_SAVEASLAYOUT = "SaveAsLayout";
        const string KEY_PMFILE_RESETLAYOUT = "ResetLayout";
        const string KEY_PMFILE_EXPORT = "Export";
        const string KEY_PMFILE_XML = "ExpXML";
        const string KEY_PMFILE_EXCEL = "ExpExcel";
        const string KEY_PMFILE_CSV = "ExpCsv";
        const string KEY_PMFILE_CLOSE = "Close";

        /// <summary>
        /// View menu and main toolbar keys. "QuickSum" and "NoteBox" are also the keys of the two
        /// dockable panes, which lets pane state and button state be synced by key.
        /// </summary>
        const string KEY_PMVIEW_DAY = "Day";
        const string KEY_PMVIEW_WEEK = "Week";
        const string KEY_PMVIEW_MONTH = "Month";
        const string KEY_PMVIEW_TODAY = "Today";
        const string KEY_PMVIEW_PREV = "Prev";
        const string KEY_PMVIEW_NEXT = "Next";
        const string KEY_PMVIEW_QUICKSUM = "QuickSum";
        const string KEY_PMVIEW_NOTEBOX = "NoteBox";

        /// <summary>
        /// Keys of the Groups submenu items.
        /// </summary>
        const string KEY_PMGRID_EXPANDALL = "ExpandAll";
        const string KEY_PMGRID_COLLAPSEALL = "CollapseAll";

        /// <summary>
        /// Row-level keys. Despite the prefix, the two CSV keys are handled in OnFileMenu and the
        /// rest in OnRowMenu.
        /// </summary>
        const string KEY_PMROW_MILEAGECSV = "MileageCsv";
        const string KEY_PMROW_EXPENSECSV = "ExpenseCsv";
        const string KEY_PMROW_EDITENTRY = "EditEntry";
        const string KEY_PMROW_EXPORTNOTE = "ExpNotes";
        const string KEY_PMROW_BILLED = "Mark1Billed";
        const string KEY_PMROW_PAID = "Mark1Paid";
        const string KEY_PMROW_DELETE = "Delete";
        const string KEY_PMROW_CLEARNOTE = "ClearNote";
        const string KEY_PMROW_CREATECOPY = "CreateCopy";

        /// <summary>
        /// Key of the single Tools menu item, handled by OnToolsMenu.
        /// </summary>
        const string KEY_PMTOOLS_MARKEXP = "MarkExpenses";

        /// <summary>
        /// Keys of the note-pane popup's edit commands.
        /// </summary>
        const string KEY_CMEDIT_UNDO = "Undo";
        const string KEY_CMEDIT_REDO = "Redo";
        const string KEY_CMEDIT_CUT = "Cut";
        const string KEY_CMEDIT_COPY = "Copy";
        const string KEY_CMEDIT_PASTE = "Paste";
        const string KEY_CMEDIT_SELECTALL = "SelectAll";
        const string KEY_CMEDIT_CLEARALL = "ClearAll";

        /// <summary>
        /// Keys of the Filter submenu items.
        /// </summary>
        const string KEY_FILTEREXP = "AllowFilter";
        const string KEY_FILTERCLEAR = "ClearFilters";
        const string KEY_FILTERUNPAID = "UnpaidSt";
        const string KEY_FILTERBILLED = "BilledSt";
        const string KEY_FILTERPAID = "PaidSt";
        const string KEY_FILTERNONBILL = "NonBillSt";

        // user32's PostMessageW has no Mono counterpart: the message goes to WndProc from the message loop all the same
        static bool PostMessageW(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam)
        { Control f = Control.FromHandle(hWnd); f.BeginInvoke((MethodInvoker)delegate { Message m = Message.Create(hWnd, (int)Msg, (IntPtr)(long)wParam.ToUInt64(), lParam); ((ExpenseViewForm)f).WndProc(ref m); }); return true; }

        #region Functions
        /// <summary>
        /// Switches the period granularity and keeps the user's place. The start of the old period
        /// is captured before DatePrd is replaced, and is then applied to the new period object. On
        /// the first call from Load, DatePrd is still null, so CurrDate stays MinValue and no start
        /// is set here; Load sets it from InitialDate afterwards.
        /// </summary>
        void SetViewStyle(ViewStyle eType, IDateAction APrd)
        {
            DateTime CurrDate = DateTime.MinValue;
            // Persists the choice so the next load of this form opens in the same style.
            AppData.AppConf.SetExpenseViewStyle(eType);
            if (DatePrd != null)
            {
                CurrDate = DatePrd.GetStart();
            }
            BarMgr.Tools[KEY_PMVIEW_TODAY].SharedProps.Enabled = true;
            BarMgr.Tools[KEY_PMVIEW_PREV].SharedProps.Enabled = true;
            BarMgr.Tools[KEY_PMVIEW_NEXT].SharedProps.Enabled = true;
            // Only Day, Week and Month build a new period object; any other value leaves DatePrd
            // as it was.
            switch (eType)
            {
                case ViewStyle.Day:
                    DatePrd = new PeriodDay();
                    break;
                case ViewStyle.Week:
                    DatePrd = new PeriodWk(AppData.AppConf);
                    break;
                case ViewStyle.Month:
                    DatePrd = new PeriodMon();
                    break;
                default:
                    break;
            }
            // A handler is added to the period object in DatePrd. Each later SetStart on it raises
            // ViewDateChanged, which refreshes the caption and reloads the grid.
            DatePrd.DateChanged += new OnDateChanged(ViewDateChanged);
            // Period style is excluded, so the captured start is never forced onto a custom range.
            if (CurrDate != DateTime.MinValue && eType != ViewStyle.Period)
            {
                DatePrd.SetStart(CurrDate);
            }
        }

        /// <summary>
        /// Rebuilds the grid from the database for the current period. Rows in the fetched table
        /// are adjusted in place before binding so that the grid only ever sees the derived
        /// columns. Afterwards it selects the first row, refreshes tool states and the note pane,
        /// and updates the quick summary if that pane is open.
        /// </summary>
        void LoadData()
        {
            System.Data.DataSet MyDs = null;
            System.Data.DataRow Row = null;
            UltraGridRow Row0 = null;
            IEnumerator I;
            DockablePaneBase Pn;
            System.Data.DataColumn[] PKeyCols = null;
            Row = null;
            Row0 = null;
            I = null;
            Pn = null;
            // A wait cursor is shown for the query and binding. It is reset only on the normal
            // path at the end of the method.
            Cursor.Current = Cursors.WaitCursor;
            DateTime End = DatePrd.GetEnd();
            DateTime Start = DatePrd.GetStart();
            // The start is formatted as a date only, while the end is formatted with its time
            // part.
            MyDs = AppData.dbData.GetExpenseGridData(Start.ToString(DataAccess.GetSqlDateFormat()),
                                End.ToString(DataAccess.GetSqlDateTimeFormat()));
            // A primary key on ExpenseID is set because every other handler finds rows with
            // DT.Rows.Find(ExpID), and Find needs a primary key.
            PKeyCols = new System.Data.DataColumn[1];
            PKeyCols[0] = MyDs.Tables[0].Columns["ExpenseID"];
            MyDs.Tables[0].PrimaryKey = PKeyCols;
            // These two columns exist only in the client DataSet: EntryIcon holds the status image
            // and Amount holds the money value shown in the grid.
            MyDs.Tables[0].Columns.Add("EntryIcon", typeof(Bitmap));
            MyDs.Tables[0].Columns.Add("Amount", typeof(double));
            int Index = 0;
            I = MyDs.Tables[0].Rows.GetEnumerator();
            while (I.MoveNext())
            {
                Row = (System.Data.DataRow)I.Current;
                // The status number is used as the image index. See GetStatusIconIndex.
                Index = GetStatusIconIndex(Row);
                Row["EntryIcon"] = this.StateIm.Images[Index];
                switch (Convert.ToInt16(Row["Type"]))
                {
                    // For general expenses, RateAmt already holds the amount. It is moved into
                    // Amount and blanked, so the "Mileage Rate" column stays empty for these rows.
                    case (short)ExpenseType.General:
                        Row["Amount"] = Row["RateAmt"];
                        Row["RateAmt"] = DBNull.Value;
                        break;
                    // For mileage, Amount is rate times distance. A missing rate or distance
                    // counts as 0. For example, RateAmt 0.5 and Distance 120 give Amount 60, shown
                    // as "60.00" by the f2 format.
                    case (short)ExpenseType.Mileage:
                        double Miles = 0;
                        double Rate = 0;
                        if (!Convert.IsDBNull(Row["RateAmt"]))
                        {
                            Rate = Convert.ToDouble(Row["RateAmt"]);
                        }
                        if (!Convert.IsDBNull(Row["Distance"]))
                        {
                            Miles = Convert.ToDouble(Row["Distance"]);
                        }
                        Row["Amount"] = Rate*Miles;
                        break;
                }
            }
            // The member name is set before the source, so the grid binds to that member when the
            // DataSet arrives.
            MainGrid.DataMember = "Expenses";
            MainGrid.DataSource = MyDs;
            MainGrid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            // With group-by active, the first row may be a group row. ExpandAncestors opens its
            // groups so the selected row is visible.
            Row0 = MainGrid.GetRow(ChildRow.First);
            if (Row0 != null)
            {
                MainGrid.ActiveRow = Row0;
                Row0.Selected = true;
                Row0.ExpandAncestors();
            }
            UpdateUI();
            // LoadNote first flushes any pending edit, via SaveNote, to the row remembered in
            // CurrentNote before it shows the note of the newly selected row.
            LoadNote();
            // The summary is refreshed only when its pane exists and is not closed, so that no
            // work is done for a hidden pane.
            Pn = DockMgr.PaneFromKey(KEY_PMVIEW_QUICKSUM);
            if (Pn != null && !Pn.Closed)
            {
                RefreshSummary();
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Handles File-menu keys plus the two CSV export keys. Keys that match none of the
        /// branches are ignored, because BarMgr_ToolClick passes every click to every menu handler.
        /// </summary>
        void OnFileMenu(string Key)
        {
            FileDlgSupport.SaveFileDialog Dlg = null;
            FileDlgSupport.OpenFileDialog OpenDlg = null;
            FileDlgSupport.SaveFileDialog SaveDlg;
            FileDlgSupport.SaveFileDialog TxtDlg;
            ExpenseFilter CFilter;
            FilterExpenseForm SelFilter;
            ExpenseFilter GFilter;
            FilterExpenseForm GSelFilter;
            ExpenseRec Rec = null;
            ExpenseRec GRec = null;
            TxtExport Output;
            AppRes Res;
            TxtExport Output0;
            AppRes Res0;
            string Path0;
            AppRes Res1;
            AppRes Res2;
            AppRes Res3;
            System.Exception er;
            UltraGridExcelExporter er1 = null;
            SaveDlg = null;
            er = null;
            Res2 = null;
            OpenDlg = null;
            Res1 = null;
            Dlg = null;
            Path0 = null;
            GSelFilter = null;
            GFilter = null;
            Res3 = null;
            SelFilter = null;
            CFilter = null;
            Res0 = null;
            TxtDlg = null;
            Output0 = null;
            Res = null;
            Output = null;
            if (string.CompareOrdinal(Key, KEY_PMFILE_NEWMILEX) == 0)
            {
                // New entries start with the configured default currency when one is set.
                // Otherwise the record keeps its own initial currency.
                Rec = new ExpenseRec(ExpenseType.Mileage);
                if (AppData.AppConf.GetDefaultCurrency() != null)
                {
                    Rec.Currency = AppData.AppConf.GetDefaultCurrency();
                }
                AddEntry(Rec);
            }
            else if (string.CompareOrdinal(Key, KEY_PMFILE_NEWEXP) == 0)
            {
                GRec = new ExpenseRec(ExpenseType.General);
                if (AppData.AppConf.GetDefaultCurrency() != null)
                {
                    GRec.Currency = AppData.AppConf.GetDefaultCurrency();
                }
                AddEntry(GRec);
            }
            else if (string.CompareOrdinal(Key, KEY_PMFILE_EDIT) == 0)
            {
                EditEntry();
            }
            else if (string.CompareOrdinal(Key, KEY_PMFILE_CLOSE) == 0)
            {
                this.Close();
            }
            else if (string.CompareOrdinal(Key, KEY_PMFILE_EXCEL) == 0)
            {
                // Exports the grid as it is currently shown (grouping, filtering and column
                // layout) to a file chosen in the user's documents folder. Any failure is reported
                // in a message box rather than thrown.
                er1 = new UltraGridExcelExporter();
                try
                {
                    Res3 = new AppRes();
                    SaveDlg = new FileDlgSupport.SaveFileDialog();
                    SaveDlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    SaveDlg.DefaultExt = "xls";
                    SaveDlg.Filter = Res3.GetString("ExcelFilter");
                    if (SaveDlg.ShowDialog(this) == DialogResult.Cancel)
                        return;
                    er1.Export(this.MainGrid, SaveDlg.FileName);
                }
                catch (System.Exception er3)
                {
                    er = er3;
                    System.Windows.Forms.MessageBox.Show(er.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (string.CompareOrdinal(Key, KEY_PMFILE_LOADLAYOUT) == 0)
            {
                Res1 = new AppRes();
                OpenDlg = new FileDlgSupport.OpenFileDialog();
                OpenDlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                OpenDlg.DefaultExt = "tbl";
                OpenDlg.Filter = Res1.GetString("TblFilter");
                if (OpenDlg.ShowDialog(this) == DialogResult.Cancel)
                    return;
                // The chosen layout is applied and remembered in the configuration, and the data
                // is then reloaded against that layout.
                this.MainGrid.DisplayLayout.Load(OpenDlg.FileName);
                AppData.AppConf.ExpenseLayoutName = OpenDlg.FileName;
                LoadData();
            }
            else if (string.CompareOrdinal(Key, KEY_PMFILE_SAVELAYOUT) == 0)
            {
                // With no remembered layout file there is nothing to overwrite, so the call
                // recurses into the Save As branch to ask for a name.
                if (AppData.AppConf.ExpenseLayoutName == null || AppData.AppConf.ExpenseLayoutName.Length == 0)
                {
                    OnFileMenu(KEY_PMFILE_SAVEASLAYOUT);
                }
                else
                {
                    this.MainGrid.DisplayLayout.Save(AppData.AppConf.ExpenseLayoutName);
                }
            }
            else if (string.CompareOrdinal(Key, KEY_PMFILE_SAVEASLAYOUT) == 0)
            {
                Res2 = new AppRes();
                Dlg = new FileDlgSupport.SaveFileDialog();
                Dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                Dlg.DefaultExt = "tbl";
                Dlg.Filter = Res2.GetString("TblFilter");
                if (Dlg.ShowDialog(this) == DialogResult.Cancel)
                    return;
                this.MainGrid.DisplayLayout.Save(Dlg.FileName);
                AppData.AppConf.ExpenseLayoutName = Dlg.FileName;
            }
            else if (string.CompareOrdinal(Key, KEY_PMFILE_RESETLAYOUT) == 0)
            {
                // Restores the standard layout shipped in the application folder. Clearing the
                // remembered name makes a later Save ask for a file through Save As.
                Path0 = System.Windows.Forms.Application.StartupPath + "/StdExpenseList.tbl";
                this.MainGrid.DisplayLayout.Load(Path0);
                AppData.AppConf.ExpenseLayoutName = null;
            } 
            else if (string.CompareOrdinal(Key, KEY_PMROW_MILEAGECSV) == 0)
            {
                // The filter dialog is pre-filled with the bounds of the period currently on
                // screen, and the user can change them. Cancelling either the filter dialog or the
                // file dialog ends the export without writing anything.
                SelFilter = new FilterExpenseForm(AppData, ExpenseType.Mileage);
                CFilter = new ExpenseFilter(ExpenseType.Mileage);
                DateTime Start = DatePrd.GetStart();
                CFilter.StartDate = Start;
                DateTime End = DatePrd.GetEnd();
                CFilter.EndDate = End;
                SelFilter.Filter = CFilter;
                if (SelFilter.ShowDialog(this) == DialogResult.Cancel)
                    return;
                Res0 = new AppRes();
                TxtDlg = new FileDlgSupport.SaveFileDialog();
                TxtDlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                TxtDlg.DefaultExt = "csv";
                TxtDlg.Filter = Res0.GetString("CsvFilter");
                if (TxtDlg.ShowDialog(this) == DialogResult.Cancel)
                    return;
                Cursor.Current = Cursors.WaitCursor;
                Output0 = new TxtExport(AppData);
                // The export is not taken from the grid: the database is queried again with the
                // WHERE clause built from the filter.
                Output0.ToExpenseCsv(TxtDlg.FileName, AppData.dbData.GetExpenses(SelFilter.Filter.GetWhere()));
                Cursor.Current = Cursors.Default;
            }
            else if (string.CompareOrdinal(Key, KEY_PMROW_EXPENSECSV) == 0)
            {
                // Same flow as the mileage CSV export, but for general expenses.
                GSelFilter = new FilterExpenseForm(AppData, ExpenseType.General);
                GFilter = new ExpenseFilter(ExpenseType.General);
                DateTime Start = DatePrd.GetStart();
                GFilter.StartDate = Start;
                DateTime End = DatePrd.GetEnd();
                GFilter.EndDate = End;
                GSelFilter.Filter = GFilter;
                if (GSelFilter.ShowDialog(this) == DialogResult.Cancel)
                    return;
                Res = new AppRes();
                TxtDlg = new FileDlgSupport.SaveFileDialog();
                TxtDlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                TxtDlg.DefaultExt = "csv";
                TxtDlg.Filter = Res.GetString("CsvFilter");
                if (TxtDlg.ShowDialog(this) == DialogResult.Cancel)
                    return;
                Cursor.Current = Cursors.WaitCursor;
                Output = new TxtExport(AppData);
                Output.ToExpenseCsv(TxtDlg.FileName, AppData.dbData.GetExpenses(GSelFilter.Filter.GetWhere()));
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles actions on the active grid row. Most branches read ExpenseID from
        /// MainGrid.ActiveRow, so they need an active row; UpdateUI disables the related tools when
        /// there is none. Each change is written both to the bound DataRow, which updates the grid
        /// immediately, and to the database.
        /// </summary>
        void OnRowMenu(string Key)
        {
            System.Data.DataRow ThisEntry = null;
            FileDlgSupport.SaveFileDialog Dlg = null;
            System.IO.StreamWriter Out = null;
            bool Checked = false;
            System.Data.DataRow ThatEntry = null;
            DockablePaneBase QSumPn;
            DockablePaneBase Pn;
            System.Data.DataRow Row;
            long ExpID;
            byte Val;
            bool IsBilled;
            byte Val0;
            System.Data.DataRow ThisRow = null;
            System.Data.DataTable DT;
            System.Data.DataSet MyDs = null;
            ExpenseRec NewRec = null;
            System.Exception er;
            System.IO.FileStream Src;
            AppRes Res;
            AppRes Res1;
            System.Data.DataTable DT0;
            System.Data.DataSet MyDs0;
            System.Data.DataTable DT1;
            System.Data.DataSet MyDs1;
            System.Data.DataTable DT2;
            System.Data.DataSet MyDs2 = null;
            DT2 = null;
            Row = null;
            Pn = null;
            MyDs1 = null;
            DT1 = null;
            ThisEntry = null;
            QSumPn = null;
            Dlg = null;
            Src = null;
            Out = null;
            er = null;
            ThatEntry = null;
            NewRec = null;
            MyDs0 = null;
            DT0 = null;
            Res1 = null;
            Res = null;
            ThisRow = null;
            Val0 = 0;
            Val = 0;
            ExpID = 0;
            IsBilled = false;
            EntryStatus AStat;
            DateTime PaidOn;
            EntryStatus AStat0;
            // Toggles a row between billed and billable. The row's new status follows the Checked
            // state of the "Mark1Billed" button.
            if (string.CompareOrdinal(Key, KEY_PMROW_BILLED) == 0)
            {
                ExpID = Convert.ToInt64(MainGrid.ActiveRow.GetCellValue(MainGrid.ActiveRow.Band.Columns["ExpenseID"]));
                MyDs2 = (System.Data.DataSet)MainGrid.DataSource;
                DT2 = MyDs2.Tables[0];
                ThisEntry = DT2.Rows.Find(ExpID);
                IsBilled = ((StateButtonTool)BarMgr.Tools["Mark1Billed"]).Checked;
                if (IsBilled == true)
                {
                    Val0 = (int)EntryStatus.Billed;
                }
                else
                {
                    Val0 = (int)EntryStatus.Billable;
                }
                ThisEntry["Status"] = Val0;
                if (IsBilled == true)
                {
                    AStat0 = EntryStatus.Billed;
                }
                else
                {
                    AStat0 = EntryStatus.Billable;
                }
                // The database row is chosen by the "ExpenseID = n" clause. After the update, the
                // icon is recomputed from the new local Status value.
                AppData.dbData.UpdateExpenseStatus(AStat0, "ExpenseID = " + ExpID, "GETDATE()");
                UpdateGridRowIcon(ThisEntry);
                QSumPn = DockMgr.PaneFromKey(KEY_PMVIEW_QUICKSUM);
                if (QSumPn != null && !QSumPn.Closed)
                {
                    RefreshSummary();
                }
            }
            else if (string.CompareOrdinal(Key, KEY_PMROW_PAID) == 0)
            {
                ExpID = Convert.ToInt64(MainGrid.ActiveRow.GetCellValue(MainGrid.ActiveRow.Band.Columns["ExpenseID"]));
                MyDs1 = (System.Data.DataSet)MainGrid.DataSource;
                DT1 = MyDs1.Tables[0];
                Row = DT1.Rows.Find(ExpID);
                Checked = ((StateButtonTool)BarMgr.Tools["Mark1Paid"]).Checked;
                if (Checked)
                {
                    Val = (int)EntryStatus.Paid;
                }
                else
                {
                    Val = (int)EntryStatus.Billed;
                }
                Row["Status"] = Val;
                if (Checked)
                {
                    PaidOn = DateTime.Now;
                    Row["DatePaid"] = PaidOn;
                }
                else
                {
                    Row["DatePaid"] = DBNull.Value;
                }
                if (Checked)
                {
                    AStat = EntryStatus.Paid;
                }
                else
                {
                    AStat = EntryStatus.Billed;
                }
                AppData.dbData.UpdateExpenseStatus(AStat, "ExpenseID = " + ExpID, "GETDATE()");
                UpdateGridRowIcon(Row);
                Pn = DockMgr.PaneFromKey(KEY_PMVIEW_QUICKSUM);
                if (Pn != null && !Pn.Closed)
                {
                    RefreshSummary();
                }
            }
            else if (string.CompareOrdinal(Key, KEY_PMROW_DELETE) == 0)
            {
                // Asks for confirmation with No as the default button. The grid is reloaded only
                // when the database reports a successful delete.
                Res1 = new AppRes();
                if (MessageBox.Show(Res1.GetString("DelEntry"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return;
                ExpID = Convert.ToInt64(MainGrid.ActiveRow.GetCellValue(MainGrid.ActiveRow.Band.Columns["ExpenseID"]));
                MyDs0 = (System.Data.DataSet)MainGrid.DataSource;
                DT0 = MyDs0.Tables[0];
                ThisRow = DT0.Rows.Find(ExpID);
                if (AppData.dbData.DeleteExpense(ExpID) == true)
                {
                    LoadData();
                }
            }
            else if (string.CompareOrdinal(Key, KEY_PMROW_EXPORTNOTE) == 0)
            {
                // Saves the text currently in the note pane, including unsaved edits, to a text
                // file. FileMode.Create overwrites an existing file.
                Res = new AppRes();
                Dlg = new FileDlgSupport.SaveFileDialog();
                Dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                Dlg.DefaultExt = "txt";
                Dlg.Filter = Res.GetString("TxtFilter");
                if (Dlg.ShowDialog(this) == DialogResult.Cancel)
                    return;
                try
                {
                    Src = new System.IO.FileStream(Dlg.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    Out = new System.IO.StreamWriter(Src);
                    // Write out the entire text in the note pane
                    Out.Write(this.NoteBox.Text);
                }
                catch (System.Exception er0)
                {
                    er = er0;
                    MessageBox.Show(er.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Closing the writer also closes the underlying FileStream and flushes the
                    // text.
                    if (Out != null)
                    {
                        Out.Close();
                    }
                }
            }
            // This starts a new if chain, so these two keys are tested even after one of the
            // branches above has run. The keys are all distinct, so at most one branch acts.
            if (string.CompareOrdinal(Key, KEY_PMROW_CREATECOPY) == 0)
            {
                // The selected row is copied into a new record, and AddEntry opens the add dialog
                // with those values.
                ThatEntry = GetSelectedEntry();
                NewRec = new ExpenseRec(ThatEntry);
                ThatEntry = AddEntry(NewRec);
            }
            else if (string.CompareOrdinal(Key, KEY_PMROW_CLEARNOTE) == 0)
            {
                ExpID = Convert.ToInt64(MainGrid.ActiveRow.GetCellValue(MainGrid.ActiveRow.Band.Columns["ExpenseID"]));
                // Clears the note in the database and in the bound row, then reloads the pane from
                // the row.
                AppData.dbData.UpdateExpenseNote(ExpID, null);
                MyDs = (System.Data.DataSet)MainGrid.DataSource;
                DT = MyDs.Tables[0];
                ThisEntry = DT.Rows.Find(ExpID);
                ThisEntry["Notes"] = DBNull.Value;
                LoadNote();
            }
        }

        /// <summary>
        /// Opens the bulk marking dialog on the DataSet bound to the grid. The grid is reloaded
        /// only when that dialog returns OK.
        /// </summary>
        void OnToolsMenu(string Key)
        {
            MarkExpenseForm NewForm;
            System.Data.DataSet MyDs = null;
            NewForm = null;
            if (string.CompareOrdinal(Key, KEY_PMTOOLS_MARKEXP) == 0)
            {
                MyDs = (System.Data.DataSet)MainGrid.DataSource;
                NewForm = new MarkExpenseForm(AppData, MyDs);
                if (NewForm.ShowDialog(this) == DialogResult.OK)
                {
                    LoadData();
                }
            }
        }

        /// <summary>
        /// Shows the active row's note and records that row in CurrentNote. It has three outcomes:
        /// a row with a note gets an enabled box holding the text; a row whose note is DBNull gets
        /// an empty, enabled box; no active row (vNote stays null) gets an empty, disabled box.
        /// </summary>
        void LoadNote()
        {
            object vNote;
            System.Data.DataRow MyRow = null;
            vNote = null;
            // Pending edits are saved first, while CurrentNote.ARow still points at the row they
            // were typed for.
            SaveNote();
            MyRow = GetSelectedEntry();
            if (MyRow != null)
            {
                vNote = MyRow["Notes"];
            }
            this.CurrentNote.ARow = MyRow;
            if (vNote != null && !Convert.IsDBNull(vNote))
            {
                try
                {
                    NoteBox.Enabled = true;
                    NoteBox.Text = Convert.ToString(vNote);
                }
                catch (System.NullReferenceException)
                {
                    MessageBox.Show("Unable to load note for this entry.", Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else if (vNote != null && Convert.IsDBNull(vNote))
            {
                this.NoteBox.Clear();
                this.NoteBox.Enabled = true;
            }
            else
            {
                this.NoteBox.Clear();
                this.NoteBox.Enabled = false;
            }
            // Resetting Modified means filling the box in code does not count as an edit, so
            // SaveNote writes only text the user changed.
            NoteBox.Modified = false;
        }

        /// <summary>
        /// Writes the note box back when the user changed it. The target is the row recorded by
        /// LoadNote, not the current active row, so an edit is never saved onto a different entry.
        /// An empty box is stored as null: for example, deleting all text gives TextLength 0 and a
        /// null note.
        /// </summary>
        void SaveNote()
        {
            string Note;
            System.Data.DataRow MyEntry = null;
            Note = null;
            if (!NoteBox.Modified)
                return;
            MyEntry = CurrentNote.ARow;
            if (MyEntry != null)
            {
                long ExpID = Convert.ToInt64(MyEntry["ExpenseID"]);
                Note = null;
                if (NoteBox.TextLength > 0)
                {
                    Note = NoteBox.Text;
                }
                AppData.dbData.UpdateExpenseNote(ExpID, Note);
                MyEntry["Notes"] = Note;
            }
        }

        /// <summary>
        /// Opens the edit dialog that matches the entry type. If the type is neither General nor
        /// Mileage, ExpenseResult stays at its default and nothing changes. On OK, the local row is
        /// either updated or removed, depending on whether the edited date still falls in the shown
        /// period.
        /// </summary>
        void EditEntry()
        {
            DialogResult ExpenseResult = default(DialogResult);
            ExpenseRec NewRec;
            System.Data.DataRow ThisEntry;
            UltraGridRow FirstRow;
            DockablePaneBase Pn;
            ExpenseForm NoteForm;
            ExpenseMilageForm MilForm;
            UltraGridRow ThisRow = null;
            ThisEntry = null;
            NewRec = null;
            MilForm = null;
            NoteForm = null;
            FirstRow = null;
            Pn = null;
            // The active grid row is captured before the dialog opens so that it can be
            // re-activated after the row is refreshed.
            ThisRow = this.MainGrid.ActiveRow;
            ThisEntry = GetSelectedEntry();
            if (ThisEntry == null)
                return;
            NewRec = new ExpenseRec(ThisEntry);
            switch (NewRec.Type)
            {
                case ExpenseType.General:
                    NoteForm = new ExpenseForm(AppData, NewRec, false);
                    ExpenseResult = NoteForm.ShowDialog(this);
                    break;
                case ExpenseType.Mileage:
                    MilForm = new ExpenseMilageForm(AppData, NewRec, false);
                    ExpenseResult = MilForm.ShowDialog(this);
                    break;
            }
            if (ExpenseResult == DialogResult.OK)
            {
                DateTime EDate = NewRec.EntryDate;
                // An entry moved out of the displayed period no longer belongs in the grid. Its
                // DataRow is deleted locally and the first row becomes active.
                if (DatePrd.IsWithinPeriod(EDate) == false)
                {
                    ThisEntry.Delete();
                    FirstRow = this.MainGrid.GetRow(ChildRow.First);
                    if (FirstRow != null)
                    {
                        this.MainGrid.ActiveRow = FirstRow;
                        FirstRow.Selected = true;
                    }
                }
                else
                {
                    SetEntryDataRow(ThisEntry, NewRec);
                    UpdateGridRowIcon(ThisEntry);
                    this.MainGrid.ActiveRow = ThisRow;
                    LoadNote();
                    Pn = DockMgr.PaneFromKey(KEY_PMVIEW_QUICKSUM);
                    if (Pn != null && !Pn.Closed)
                    {
                        RefreshSummary();
                    }
                }
            }
        }

        /// <summary>
        /// Maps the active grid row to its DataRow through the ExpenseID primary key. It returns
        /// null when there is no active row, no ExpenseID column, or no value in that cell.
        /// </summary>
        System.Data.DataRow GetSelectedEntry()
        {
            System.Data.DataRow functionReturnValue = default(System.Data.DataRow);
            object vPK;
            UltraGridColumn Col = null;
            vPK = null;
            System.Data.DataTable DT;
            System.Data.DataSet MyDs = null;
            DT = null;
            functionReturnValue = null;
            if (this.MainGrid.ActiveRow == null)
                return functionReturnValue;
            Col = this.MainGrid.ActiveRow.Band.Columns["ExpenseID"];
            if (Col == null)
                return functionReturnValue;
            vPK = this.MainGrid.ActiveRow.GetCellValue(Col);
            if (vPK == null)
                return functionReturnValue;
            // Unboxing needs the cell to hold a boxed long exactly; any other numeric type would
            // throw InvalidCastException here.
            long PKey = (long)vPK;
            MyDs = this.MainGrid.DataSource as System.Data.DataSet;
            DT = MyDs.Tables[0];
            functionReturnValue = DT.Rows.Find(PKey);
            return functionReturnValue;
        }

        /// <summary>
        /// Builds the caption for DatePanel from the period's text. In week view, with week numbers
        /// turned on, it appends the week number in brackets, for example " [23]".
        /// </summary>
        string GetDateStr()
        {
            string functionReturnValue = null;
            System.Text.StringBuilder Sb = null;
            PeriodWk ThisPrd = null;
            Sb = new System.Text.StringBuilder(DatePrd.ToString());
            if (AppData.AppConf.GetViewStyle() == ViewStyle.Week)
            {
                if (AppData.AppConf.IsShowWeekNum() == true)
                {
                    // If DatePrd is not a PeriodWk, the failed cast is caught and the caption
                    // keeps just the period text.
                    try
                    {
                        ThisPrd = (PeriodWk)DatePrd;
                        Sb.AppendFormat(" [{0}]", ThisPrd.GetWeekNumber());
                    }
                    catch (System.InvalidCastException)
                    {
                    }
                }
            }
            functionReturnValue = Sb.ToString();
            return functionReturnValue;
        }

        /// <summary>
        /// Opens the add dialog for the record's type and, if accepted, inserts a matching row into
        /// the bound table and selects it. It returns the new DataRow, or null when the dialog was
        /// cancelled or the entry's date falls outside the shown period; in that second case the
        /// grid does not change.
        /// </summary>
        System.Data.DataRow AddEntry(ExpenseRec Rec)
        {
            DialogResult DResult = default(DialogResult);
            UltraGridRow Row;
            System.Data.DataRow NewRow;
            Infragistics.Win.UltraWinGrid.RowEnumerator I;
            DockablePaneBase Pn;
            System.Data.DataTable DT;
            System.Data.DataSet MyDs = null;
            ExpenseForm NoteForm;
            ExpenseMilageForm MilForm = null;
            NoteForm = null;
            MilForm = null;
            switch (Rec.Type)
            {
                case ExpenseType.General:
                    NoteForm = new ExpenseForm(AppData, Rec, true);
                    DResult = NoteForm.ShowDialog(this);
                    break;
                case ExpenseType.Mileage:
                    MilForm = new ExpenseMilageForm(AppData, Rec, true);
                    DResult = MilForm.ShowDialog(this);
                    break;
            }
            DT = null;
            if (DResult == DialogResult.Cancel)
                return null;
            DateTime EDate = Rec.EntryDate;
            if (DatePrd.IsWithinPeriod(EDate) == false)
                return null;
            Cursor.Current = Cursors.WaitCursor;
            MyDs = this.MainGrid.DataSource as System.Data.DataSet;
            DT = MyDs.Tables[0];
            // The row is filled in the same column layout as LoadData produces, so that new and
            // loaded rows look alike.
            NewRow = DT.NewRow();
            SetEntryDataRow(NewRow, Rec);
            // ExpenseID comes from the record after the dialog. It is the primary key that later
            // lookups with Rows.Find depend on.
            NewRow["ExpenseID"] = Rec.ExpenseID;
            DT.Rows.Add(NewRow);
            // Finds the new row among the grid's top-level rows. Group rows are searched
            // recursively through FindGridRow; data rows are compared directly.
            I = this.MainGrid.Rows.GetEnumerator();
            while (I.MoveNext())
            {
                Row = I.Current;
                if (Row.HasChild() == true)
                {
                    if (FindGridRow(Row.GetChild(ChildRow.First), Rec.ExpenseID))
                    {
                        break;
                    }
                }
                else
                {
                    long FID = Convert.ToInt64(Row.GetCellValue(Row.Band.Columns["ExpenseID"]));
                    if (FID == Rec.ExpenseID)
                    {
                        this.MainGrid.ActiveRow = Row;
                        Row.Selected = true;
                        Row.ExpandAncestors();
                        break;
                    }
                }
            }
            UpdateGridRowIcon(NewRow);
            Pn = DockMgr.PaneFromKey(KEY_PMVIEW_QUICKSUM);
            if (Pn != null && !Pn.Closed)
            {
                RefreshSummary();
            }
            Cursor.Current = Cursors.Default;
            return NewRow;
        }

        /// <summary>
        /// Walks one sibling chain from Row1. For a group row it descends into that row's first
        /// child; for a data row it compares the ExpenseID. On a match it activates, selects and
        /// reveals the row and returns true. It returns false when the chain ends without a match.
        /// </summary>
        bool FindGridRow(UltraGridRow Row1, long iFindID)
        {
            bool functionReturnValue = false;
            while (Row1 != null)
            {
                if (Row1.HasChild() == true)
                {
                    if (FindGridRow(Row1.GetChild(ChildRow.First), iFindID))
                    {
                        break;
                    }
                }
                else
                {
                    long ADbID = Convert.ToInt64(Row1.GetCellValue(Row1.Band.Columns["ExpenseID"]));
                    if (ADbID == iFindID)
                    {
                        this.MainGrid.ActiveRow = Row1;
                        Row1.Selected = true;
                        Row1.ExpandAncestors();
                        functionReturnValue = true;
                        return functionReturnValue;
                    }
                }
                Row1 = Row1.GetSibling(SiblingRow.Next);
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Copies a record into a grid DataRow using the same column rules as LoadData. Fields that
        /// do not apply to the record's type are set to DBNull.
        /// </summary>
        void SetEntryDataRow(System.Data.DataRow ARow, ExpenseRec Rec)
        {
            DateTime EDate = Rec.EntryDate;
            // Only the date part is kept. For example, an entry made at 14:30 is stored at
            // midnight of the same day, so grouping by date puts it with the other entries of that
            // day.
            ARow["EntryDate"] = new System.DateTime(EDate.Year, EDate.Month, EDate.Day);
            ARow["Description"] = Rec.Description;
            ARow["Client"] = Rec.Client;
            ARow["Project"] = Rec.Project;
            ARow["Receipt"] = Rec.Receipt;
            ARow["Status"] = Rec.Status;
            if (Rec.Type == ExpenseType.Mileage)
            {
                ARow["StartOdo"] = Rec.StartOdo;
                ARow["Distance"] = Rec.Distance;
                ARow["Category"] = DBNull.Value;
            }
            else
            {
                ARow["StartOdo"] = DBNull.Value;
                ARow["Distance"] = DBNull.Value;
                ARow["Category"] = Rec.Category;
            }
            ARow["Currency"] = Rec.Currency;
            ARow["Type"] = (short)Rec.Type;
            // Mileage rows keep the rate and the amount computed from it; general rows have no
            // rate and use the entered amount directly.
            if (Rec.Type == ExpenseType.Mileage)
            {
                ARow["RateAmt"] = Rec.GetRate();
                ARow["Amount"] = Rec.GetMilageAmount();
            }
            else if ((Rec.Type == ExpenseType.General))
            {
                ARow["RateAmt"] = DBNull.Value;
                ARow["Amount"] = Rec.Amount;
            }
            // A paid date is stored only for Paid entries; every other status clears it.
            if (Rec.Status == EntryStatus.Paid)
            {
                DateTime PaidDate = Rec.GetPaidOn();
                ARow["DatePaid"] = PaidDate;
            }
            else
            {
                ARow["DatePaid"] = DBNull.Value;
            }
            ARow["BillTo"] = Rec.BillTo;
            ARow["Custom1"] = Rec.Custom1;
            ARow["Custom2"] = Rec.Custom2;
            ARow["Notes"] = Rec.Note;
        }

        /// <summary>
        /// Re-derives the status image from the row's current Status. When there is an active row,
        /// it also re-assigns an image renderer without a border shadow to the EntryIcon column of
        /// that row's band, matching the setup in MainGrid_InitializeLayout.
        /// </summary>
        void UpdateGridRowIcon(System.Data.DataRow ARow)
        {
            EmbeddableImageRenderer ImgRend;
            UltraGridColumn Col = null;
            ImgRend = null;
            ARow["EntryIcon"] = this.StateIm.Images[GetStatusIconIndex(ARow)];
            if (this.MainGrid.ActiveRow == null)
                return;
            Col = this.MainGrid.ActiveRow.Band.Columns["EntryIcon"];
            ImgRend = new EmbeddableImageRenderer();
            ImgRend.DrawBorderShadow = false;
            Col.Editor = ImgRend;
        }

        /// <summary>
        /// Raised by the period object after its dates change. It updates the caption and reloads
        /// the grid for the new range.
        /// </summary>
        void ViewDateChanged()
        {
            this.DatePanel.Text = GetDateStr();
            LoadData();
        }

        /// <summary>
        /// The status number is used unchanged as an index into StateIm, which holds four images at
        /// indexes 0 to 3. A status outside that range makes the ImageList indexer throw.
        /// </summary>
        int GetStatusIconIndex(System.Data.DataRow ARow)
        {
            int functionReturnValue = 0;
            int ERet;
            ERet = Convert.ToInt32(ARow["Status"]);
            functionReturnValue = ERet;
            return functionReturnValue;
        }

        /// <summary>
        /// Tools that act on a single entry are enabled only while the grid has an active row.
        /// </summary>
        void UpdateUI()
        {
            bool RowSelect;
            if (this.MainGrid.ActiveRow != null)
            {
                RowSelect = true;
            }
            else
            {
                RowSelect = false;
            }
            BarMgr.Tools[KEY_PMFILE_EDIT].SharedProps.Enabled = RowSelect;
            BarMgr.Tools[KEY_PMROW_EXPORTNOTE].SharedProps.Enabled = RowSelect;
            BarMgr.Tools[KEY_PMROW_BILLED].SharedProps.Enabled = RowSelect;
            BarMgr.Tools[KEY_PMROW_PAID].SharedProps.Enabled = RowSelect;
            BarMgr.Tools[KEY_PMROW_DELETE].SharedProps.Enabled = RowSelect;
        }


        #endregion

        #region Events

        /// <summary>
        /// Runs the start-up sequence in order. It builds the month menu, creates the period from
        /// the saved style, applies InitialDate (which triggers a load through ViewDateChanged),
        /// loads explicitly, then syncs the toolbar state and restores the dock layout. The saved
        /// grid layout is applied last, through a posted message.
        /// </summary>
        void ExpenseViewForm_Load(object sender, System.EventArgs e)
        {
            string Path;
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AMenu;
            DockableControlPaneEnumerator I0;
            Path = null;
            AMenu = null;
            I0 = null;
            AMenu = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)BarMgr.Tools["MonthPopup"];
            AMonthMenu = new MonthMenu(AMenu);
            AMonthMenu.InitMonthMenu(BarMgr);
            // DatePrd is created here, so it must exist before DatePrd.SetStart and LoadData below
            // can use it.
            SetViewStyle(AppData.AppConf.GetExpenseViewStyle(), null);
            DatePrd.SetStart(InitialDate);
            LoadData();
            ViewStyle tempVar = AppData.AppConf.GetExpenseViewStyle();
            switch (tempVar)
            {
                case ViewStyle.Day:
                    ((StateButtonTool)BarMgr.Tools["Day"]).InitializeChecked(true);
                    break;
                case ViewStyle.Week:
                    ((StateButtonTool)BarMgr.Tools["Week"]).InitializeChecked(true);
                    break;
                case ViewStyle.Month:
                    ((StateButtonTool)BarMgr.Tools["Month"]).InitializeChecked(true);
                    break;
                case ViewStyle.Period:
                    ((StateButtonTool)BarMgr.Tools["CustPrd"]).InitializeChecked(true);
                    break;
            }
            this.DatePanel.Text = GetDateStr();
            // The dock layout is read from the same file that ExpenseViewForm_FormClosed writes.
            Path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"/TimeBiller/ExpDockLayout.dat";
            if (System.IO.File.Exists(Path))
            {
                try
                {
                    // A damaged or incompatible layout file is ignored, and the designer's default
                    // pane layout remains.
                    DockMgr.LoadFromBinary(Path);
                }
                catch (Exception)
                {
                }
            }
            // Each dock pane shares its key with a toolbar state button ("NoteBox", "QuickSum"),
            // so each button is checked to match whether its pane is visible.
            I0 = DockMgr.ControlPanes.GetEnumerator();
            while (I0.MoveNext())
            {
                ((StateButtonTool)BarMgr.Tools[I0.Current.Key]).InitializeChecked(I0.Current.IsVisible);
            }
            if (DockMgr.PaneFromKey(KEY_PMVIEW_QUICKSUM).IsVisible)
            {
                RefreshSummary();
            }
            // The grid layout is loaded through a queued message handled in WndProc. That handler
            // runs from the message loop after Load returns, and only loads the file when it
            // exists.
            PostMessageW(this.Handle, (uint)PM_LOADLAYOUT, UIntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// A click on DatePanel toggles the date picker. If the calendar is open, any click closes
        /// it. Otherwise only clicks on the left half open a picker (for a 719-pixel panel, X below
        /// 359): month view gets the month popup, and the other views get DropCal under the panel.
        /// </summary>
        void DatePanel_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Drawing.Point NewLoc;
            System.Drawing.Point PtNewLoc;
            Infragistics.Win.UltraWinToolbars.PopupMenuTool AMenu = null;
            NewLoc = new System.Drawing.Point();
            PtNewLoc = new System.Drawing.Point();
            AMenu = null;
            if (DropCal.Visible)
            {
                DropCal.Visible = false;
            }
            else if (AppData.AppConf.GetViewStyle() != ViewStyle.Period && e.X < this.DatePanel.Width / 2 && DropCal.Visible == false)
            {
                if (AppData.AppConf.GetViewStyle() == ViewStyle.Month)
                {
                    // The popup position is computed from the panel's bottom-left corner in form
                    // coordinates and converted to screen coordinates.
                    PtNewLoc = this.DatePanel.Location;
                    PtNewLoc.Y = PtNewLoc.Y + this.DatePanel.Height;
                    AMenu = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)BarMgr.Tools["MonthPopup"];
                    AMonthMenu.UpdateMonthMenu(DatePrd);
                    NewLoc = this.PointToScreen(PtNewLoc);
                    AMonthMenu.ShowPopup(NewLoc);
                }
                else
                {
                    this.DropCal.Top = this.DatePanel.Top + this.DatePanel.Height;
                    this.DropCal.Left = this.DatePanel.Left;
                    this.DropCal.Visible = true;
                    this.DropCal.BringToFront();
                }
            }
        }

        /// <summary>
        /// Every tool click is passed to every menu handler in turn. Each shown handler compares
        /// the key ordinally and does nothing when it finds no match.
        /// </summary>
        void BarMgr_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            OnFileMenu(e.Tool.Key);
            OnViewMenu(e.Tool.Key);
            OnRowMenu(e.Tool.Key);
            OnToolsMenu(e.Tool.Key);
            return;
        }

        /// <summary>
        /// Runs when the grid lays out the bound table. It hides the internal columns (ID, type,
        /// status, notes, update stamp), sets captions and number formats, and moves the icon
        /// column to the front.
        /// </summary>
        void MainGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            UltraGridColumn ACol;
            Infragistics.Win.UltraWinGrid.ColumnEnumerator I = null;
            ACol = null;
            Infragistics.Win.EmbeddableImageRenderer ImgRend = null;
            this.MainGrid.DisplayLayout.Override.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            I = e.Layout.Bands[0].Columns.GetEnumerator();
            while (I.MoveNext())
            {
                ACol = I.Current;
                if (string.Compare(ACol.Key, "ExpenseID") == 0)
                {
                    ACol.Hidden = true;
                    ACol.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                }
                if (string.Compare(ACol.Key, "EntryDate") == 0)
                {
                    ACol.Header.Caption = "Entry Date";
                }
                if (string.Compare(ACol.Key, "Type") == 0)
                {
                    ACol.Hidden = true;
                    ACol.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                }
                if (string.Compare(ACol.Key, "Currency") == 0)
                {
                    ACol.Width = 55;
                }
                if (string.Compare(ACol.Key, "Status") == 0)
                {
                    ACol.Hidden = true;
                    ACol.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                }
                if (string.Compare(ACol.Key, "StartOdo") == 0)
                {
                    ACol.CellAppearance.TextHAlign = HAlign.Right;
                    ACol.Format = "d";
                }
                if (string.Compare(ACol.Key, "Distance") == 0)
                {
                    ACol.CellAppearance.TextHAlign = HAlign.Right;
                    ACol.Format = "n0";
                }
                if (string.Compare(ACol.Key, "Notes") == 0)
                {
                    ACol.Hidden = true;
                    ACol.AllowRowFiltering = DefaultableBoolean.False;
                    ACol.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                }
                if (string.Compare(ACol.Key, "EntryUpdated") == 0)
                {
                    ACol.Hidden = true;
                    ACol.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                }
                if (string.Compare(ACol.Key, "EntryIcon") == 0)
                {
                    // The icon column has no caption text, only the header image, and it is
                    // excluded from row filtering.
                    ACol.Header.Appearance.Image = this.MiscIm.Images[0];
                    ACol.Header.Caption = string.Empty;
                    ACol.Header.VisiblePosition = 0;
                    ACol.Width = 20;
                    ImgRend = new EmbeddableImageRenderer();
                    ImgRend.DrawBorderShadow = false;
                    ACol.Editor = ImgRend;
                    ACol.AllowRowFiltering = DefaultableBoolean.False;
                }
                if (string.Compare(ACol.Key, "Custom1") == 0)
                {
                    // The two custom columns take their header text from the user's configuration.
                    ACol.Header.Caption = AppData.AppConf.ExpenseCustom1;
                }
                if (string.Compare(ACol.Key, "Custom2") == 0)
                {
                    ACol.Header.Caption = AppData.AppConf.ExpenseCustom2;
                }
                if (string.Compare(ACol.Key, "RateAmt") == 0)
                {
                    ACol.CellAppearance.TextHAlign = HAlign.Right;
                    ACol.Header.Caption = "Mileage Rate";
                }
                if (string.Compare(ACol.Key, "Amount") == 0)
                {
                    ACol.CellAppearance.TextHAlign = HAlign.Right;
                    // "f2" shows two decimals. Amount is placed two positions after the rate
                    // column.
                    ACol.Format = "f2";
                    ACol.Header.VisiblePosition = e.Layout.Bands[0].Columns["RateAmt"].Header.VisiblePosition + 2;
                }
                if (string.Compare(ACol.Key, "Category") == 0)
                {
                    ACol.Header.VisiblePosition = e.Layout.Bands[0].Columns["Project"].Header.VisiblePosition + 1;
                }
            }
        }

        /// <summary>
        /// Keeps the tool states and the note pane in step with the newly active row. LoadNote
        /// saves any pending note edit for the previous row.
        /// </summary>
        void MainGrid_AfterRowActivate(object sender, System.EventArgs e)
        {
            UpdateUI();
            LoadNote();
        }

        void MainGrid_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            EditEntry();
        }

        void NoteBox_Leave(object sender, System.EventArgs e)
        {
            SaveNote();
        }

        /// <summary>
        /// A right-click opens the row popup only when the pointer is over a cell. That cell's row
        /// is activated and selected first, so the popup's handlers act on it. Any click hides the
        /// drop-down calendar.
        /// </summary>
        void MainGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            UltraGridCell Cell;
            Infragistics.Win.UIElement UIObj = null;
            Cell = null;
            if (DropCal.Visible)
            {
                DropCal.Hide();
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                System.Drawing.Point APoint = new System.Drawing.Point(e.X, e.Y);
                UIObj = this.MainGrid.DisplayLayout.UIElement.ElementFromPoint(APoint);
                Cell = UIObj.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridCell)) as Infragistics.Win.UltraWinGrid.UltraGridCell;
                if (Cell != null)
                {
                    this.MainGrid.ActiveRow = Cell.Row;
                    Cell.Row.Selected = true;
                    BarMgr.ShowPopup("GridPopup");
                }
            }
        }

        /// <summary>
        /// With the Apps key, the row popup opens at the bottom-left corner of the active row,
        /// converted from grid coordinates to screen coordinates.
        /// </summary>
        void MainGrid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Infragistics.Win.UIElement UIElem = null;
            if (e.KeyCode == System.Windows.Forms.Keys.Apps && this.MainGrid.ActiveRow != null)
            {
                UIElem = this.MainGrid.ActiveRow.GetUIElement();
                System.Drawing.Rectangle NewRect = UIElem.Rect;
                System.Drawing.Rectangle SelRect = UIElem.Rect;
                System.Drawing.Rectangle ParentRect = UIElem.Rect;
                System.Drawing.Point NewLoc = new System.Drawing.Point(SelRect.Left, NewRect.Top + ParentRect.Height);
                System.Drawing.Point PtNewLoc = this.MainGrid.PointToScreen(NewLoc);
                BarMgr.ShowPopup("GridPopup", PtNewLoc);
            }
        }

        /// <summary>
        /// Before a menu opens, its items are set from the current data. For GridPopup this reads
        /// the active row's status and note, so an active row must exist.
        /// </summary>
        void BarMgr_BeforeToolDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
        {
            int HasStatus;
            Infragistics.Win.UltraWinToolbars.ToolBase ABtn;
            Infragistics.Win.UltraWinToolbars.ToolBase BBtn;
            System.Data.DataRow Row;
            byte bVal;
            byte aVal;
            byte PVal;
            System.Data.DataTable DT;
            System.Data.DataSet MyDs = null;
            DT = null;
            Row = null;
            BBtn = null;
            ABtn = null;
            if (string.Compare(e.Tool.Key, "GridPopup") == 0)
            {
                BarMgr.BeginUpdate();
                long ExpID = Convert.ToInt64(this.MainGrid.ActiveRow.GetCellValue(this.MainGrid.ActiveRow.Band.Columns["ExpenseID"]));
                MyDs = this.MainGrid.DataSource as System.Data.DataSet;
                DT = MyDs.Tables[0];
                Row = DT.Rows.Find(ExpID);
                HasStatus = Convert.ToInt32(Row["Status"]);
                ABtn = BarMgr.Tools["Mark1Billed"];
                // Billed is checked once the status reaches Billed and is enabled once it reaches
                // Billable. Paid is checked at Paid and enabled for any status above 0 up to Paid.
                aVal = (byte)(HasStatus >= (int)EntryStatus.Billed ? 1 : 0);
                ((StateButtonTool)ABtn).InitializeChecked(aVal != 0);
                bVal = (byte)(HasStatus >= (int)EntryStatus.Billable ? 1 : 0);
                ABtn.SharedProps.Enabled = bVal != 0;
                BBtn = BarMgr.Tools["Mark1Paid"];
                PVal = (byte)(HasStatus >= (int)EntryStatus.Paid ? 1 : 0);
                ((StateButtonTool)BBtn).InitializeChecked(PVal != 0);
                if (HasStatus > 0 && HasStatus <= (int)EntryStatus.Paid)
                {
                    PVal = 1;
                }
                else
                {
                    PVal = 0;
                }
                BBtn.SharedProps.Enabled = PVal != 0;
                // Exporting the note is offered only when the row has a note.
                bVal = (byte)(!Convert.IsDBNull(Row["Notes"]) ? 1 : 0);
                BarMgr.Tools["ExpNotes"].SharedProps.Enabled = bVal != 0;
                BarMgr.EndUpdate();
            }
            if (string.Compare(e.Tool.Key, "File") == 0)
            {
                BarMgr.Tools["SaveLayout"].SharedProps.Enabled = AppData.AppConf.CurLayoutName != null;
            }
            return;
        }

        /// <summary>
        /// Splits the summary list's width, less a vertical scrollbar, into 44, 32 and 22 percent,
        /// minus 1 pixel each. For example, a width of 254 with a 17-pixel scrollbar gives 237, so
        /// the columns are 103, 74 and 51. The percentages array has three entries, one for each
        /// column.
        /// </summary>
        void SumView_Resize(object sender, System.EventArgs e)
        {
            int[] diff;
            IEnumerator I = null;
            int Index = 0;
            System.Windows.Forms.ColumnHeader AHeader = null;
            diff = new int[] { 44, 32, 22 };
            int W;
            int SubW;
            W = SumView.Size.Width;
            SubW = W - SystemInformation.VerticalScrollBarWidth;
            Index = 0;
            I = SumView.Columns.GetEnumerator();
            while (I.MoveNext())
            {
                AHeader = (System.Windows.Forms.ColumnHeader)I.Current;
                AHeader.Width = SubW * diff[Index] / 100 - 1;
                Index = Index + 1;
            }
        }

        void BarMgr_AfterTaskPaneToolSelected(object sender, Infragistics.Win.UltraWinToolbars.TaskPaneToolbarEventArgs e)
        {
            bool bVis = e.TaskPaneToolbar.Visible;
        }

        /// <summary>
        /// Closing a dock pane through its close button unchecks the toolbar button that has the
        /// same key.
        /// </summary>
        void DockMgr_AfterPaneButtonClick(object sender, Infragistics.Win.UltraWinDock.PaneButtonEventArgs e)
        {
            if (e.Button == Infragistics.Win.UltraWinDock.PaneButton.Close)
            {
                ((StateButtonTool)BarMgr.Tools[e.Pane.Key]).InitializeChecked(e.Pane.IsVisible);
            }
        }

        /// <summary>
        /// Saves the dock layout to the application-data folder, creating the folder first if
        /// needed, so that the next ExpenseViewForm_Load can restore it.
        /// </summary>
        void ExpenseViewForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            string Path = null;
            System.IO.DirectoryInfo ADir = null;
            Path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"/TimeBiller";
            ADir = new DirectoryInfo(Path);
            if (ADir.Exists == false)
            {
                ADir.Create();
            }
            Path = Path + @"/ExpDockLayout.dat";
            DockMgr.SaveAsBinary(Path);
            return;
        }
        #endregion
    }
}
