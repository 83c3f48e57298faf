/*
 * Routes the main window's menu commands, each named by a string key, to one branch that does the
 * work. There are four groups: file commands (new entries, Excel/XML/CSV export, import, grid
 * layouts), tool commands (setup dialogs, backups, archives, options, reports, bulk deletion),
 * help commands, and row commands that act on the grid's active entry. Most branches follow the
 * same order: show a modal dialog, return on Cancel, work through AppData, then call
 * LoadData(false) to rebuild the grid. Row commands look up the active row's EntryID and change
 * the matching DataRow in the grid's DataSet in place. They also write the same change to the
 * database, so the grid needs no reload. All handlers share AppData, DatePrd, MainGrid, BarMgr,
 * DockMgr and NoteBox.
 */
using System; 
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Rules;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using UiSupport;
using FileDlgSupport;
using FormHeader; 

namespace TimeBiller
{
    internal partial class MainForm : System.Windows.Forms.Form, IMessageFilter
    {
        /// <summary>
        /// Handles file-menu keys with ordinal comparison, so a key must match in exact case and
        /// spelling. A key that matches no branch runs nothing and returns quietly.
        /// </summary>
        private void OnFileMenu(string Key)
        {
            if (string.CompareOrdinal(Key, "NewEntry") == 0)
            {
                AddEntry();
            }
            else if (string.CompareOrdinal(Key, "NewMileageExp") == 0)
            {
                ExpenseRec curRec = default(ExpenseRec);
                ExpenseMilageForm f = default(ExpenseMilageForm);

                // The new mileage record takes the configured default currency only when one is
                // set. Otherwise it keeps whatever currency the ExpenseRec constructor gives it.
                curRec = new ExpenseRec(ExpenseType.Mileage);

                if (AppData.AppConf.GetDefaultCurrency() != null)
                {
                    curRec.Currency = AppData.AppConf.GetDefaultCurrency();
                }

                // The form's dialog result is not checked, and unlike most branches no LoadData
                // call follows here.
                f = new ExpenseMilageForm(AppData, curRec, true);
                f.ShowDialog(this);
            }
            else if (string.CompareOrdinal(Key, "EditEntry") == 0)
            {
                EditEntry();
            }
            else if (string.CompareOrdinal(Key, "Exit") == 0)
            {
                this.Close();
            }
            else if (string.CompareOrdinal(Key, "ExpExcel") == 0)
            {
                FileDlgSupport.SaveFileDialog saveFile = default(FileDlgSupport.SaveFileDialog);
                AppRes localizer = default(AppRes);
                UltraGridExcelExporter curExporter = default(UltraGridExcelExporter);
                // The try block covers the file dialog and the export together. Any exception from
                // either one, such as a target file that is open elsewhere, is shown in an error
                // box titled with the window text.
                curExporter = new UltraGridExcelExporter();
                try
                {
                    localizer = new AppRes();

                    saveFile = new FileDlgSupport.SaveFileDialog();
                    saveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    saveFile.DefaultExt = "xls";
                    saveFile.Filter = localizer.GetString("ExcelFilter");
                    if (saveFile.ShowDialog(this) == DialogResult.Cancel)
                        return;

                    // Exports the MainGrid control as it is currently laid out and filled. The XML
                    // and CSV exports below differ: they query the database again.
                    curExporter.Export(MainGrid, saveFile.FileName);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (string.CompareOrdinal(Key, "ExpXML") == 0)
            {
                FilterForm filterDlg = default(FilterForm);
                FileDlgSupport.SaveFileDialog saveFile = default(FileDlgSupport.SaveFileDialog);
                AppRes localizer = default(AppRes);
                DataFilter curFilter = default(DataFilter);

                // The filter dialog starts with the current date period's start and end, and the
                // user may change both. Cancel at the filter or at the file dialog returns before
                // anything is queried or written.
                filterDlg = new FilterForm(AppData);
                curFilter = new DataFilter();
                curFilter.StartDate = DatePrd.GetStart();
                curFilter.EndDate = DatePrd.GetEnd();
                filterDlg.Filter = curFilter;
                if (filterDlg.ShowDialog(this) == DialogResult.Cancel)
                    return;

                localizer = new AppRes();

                saveFile = new FileDlgSupport.SaveFileDialog();
                saveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveFile.DefaultExt = "xml";
                saveFile.Filter = localizer.GetString("XmlFilter");
                if (saveFile.ShowDialog(this) == DialogResult.Cancel)
                    return;
                // The wait cursor covers both the query and the write. It is set back to the
                // default cursor only after ToXml returns.
                Cursor.Current = Cursors.WaitCursor;
                TxtExport tempTxtExport = new TxtExport(AppData);
                // Rows come from a fresh database query built from the filter's where clause, not
                // from the grid. So the export follows the chosen filter, whatever rows the grid
                // happens to show.
                tempTxtExport.ToXml(saveFile.FileName, AppData.dbData.GetEntries(filterDlg.Filter.GetWhere()));
                Cursor.Current = Cursors.Default;
            }
            else if (string.CompareOrdinal(Key, "ExpCsv") == 0)
            {
                CsvDefForm csvDefDlg = default(CsvDefForm);
                FilterForm filterDlg = default(FilterForm);
                FileDlgSupport.SaveFileDialog saveFile = default(FileDlgSupport.SaveFileDialog);
                AppRes localizer = default(AppRes);
                DataFilter curFilter = default(DataFilter);


                // Runs three dialogs in a fixed order: column definition, then filter, then file
                // name. The column definition chosen first (csvDefDlg.CurDef) is passed to ToCsv
                // only after all three are confirmed.
                csvDefDlg = new CsvDefForm(AppData);
                if (csvDefDlg.ShowDialog(this) == DialogResult.Cancel)
                    return;

                filterDlg = new FilterForm(AppData);
                curFilter = new DataFilter();
                curFilter.StartDate = DatePrd.GetStart();
                curFilter.EndDate = DatePrd.GetEnd();
                filterDlg.Filter = curFilter;
                if (filterDlg.ShowDialog(this) == DialogResult.Cancel)
                    return;

                localizer = new AppRes();

                saveFile = new FileDlgSupport.SaveFileDialog();
                saveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveFile.DefaultExt = "csv";
                saveFile.Filter = localizer.GetString("CsvFilter");
                if (saveFile.ShowDialog(this) == DialogResult.Cancel)
                    return;
                Cursor.Current = Cursors.WaitCursor;
                TxtExport tempTxtExport = new TxtExport(AppData);
                tempTxtExport.ToCsv(saveFile.FileName, AppData.dbData.GetEntries(filterDlg.Filter.GetWhere()), csvDefDlg.CurDef);
                Cursor.Current = Cursors.Default;
            }
            else if (string.CompareOrdinal(Key, "Import") == 0)
            {
                AppRes localizer = new AppRes();

                // The import reads a file chosen from the Personal folder. A message and a reload
                // follow only when ImportData returns true; on false, nothing further is shown
                // here.
                FileDlgSupport.OpenFileDialog openFile = new FileDlgSupport.OpenFileDialog();
                openFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                openFile.DefaultExt = "xml";
                openFile.Filter = localizer.GetString("EntryFilter");
                if (openFile.ShowDialog(this) == DialogResult.Cancel)
                    return;

                XmlImport importXml = new XmlImport();
                Cursor.Current = Cursors.WaitCursor;
                if (importXml.ImportData(AppData, openFile.FileName))
                {                    
                    MessageBox.Show(
                        localizer.GetString("XmlImportMsg"),
                        Application.SafeTopLevelCaptionFormat,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    // Reloads the grid after the import message is confirmed, so imported entries
                    // appear in the list.
                    LoadData(false);
                }
                Cursor.Current = Cursors.Default;
            }
            else if (string.CompareOrdinal(Key, "LoadLayout") == 0)
            {
                FileDlgSupport.OpenFileDialog openFile = default(FileDlgSupport.OpenFileDialog);
                AppRes localizer = default(AppRes);

                localizer = new AppRes();

                // Loads a saved layout into the grid and remembers its path in CurLayoutName, so a
                // later SaveLayout writes back to the same file. LoadData then refills the grid
                // under the new layout.
                openFile = new FileDlgSupport.OpenFileDialog();
                openFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                openFile.DefaultExt = "tbl";
                openFile.Filter = localizer.GetString("TblFilter");
                if (openFile.ShowDialog(this) == DialogResult.Cancel)
                    return;
                this.MainGrid.DisplayLayout.Load(openFile.FileName);
                AppData.AppConf.CurLayoutName = openFile.FileName;
                LoadData(false);
            }
            else if (string.CompareOrdinal(Key, "SaveLayout") == 0)
            {
                // A null or empty CurLayoutName means no layout file has been chosen yet, for
                // example after ResetLayout. In that case the handler calls itself with
                // SaveAsLayout to ask for a file name; otherwise it overwrites the remembered file
                // without asking.
                if (AppData.AppConf.CurLayoutName == null || AppData.AppConf.CurLayoutName.Length == 0)
                    OnFileMenu("SaveAsLayout");
                else                
                    this.MainGrid.DisplayLayout.Save(AppData.AppConf.CurLayoutName);
            }
            else if (string.CompareOrdinal(Key, "SaveAsLayout") == 0)
            {
                FileDlgSupport.SaveFileDialog saveFile = default(FileDlgSupport.SaveFileDialog);
                AppRes localizer = default(AppRes);


                localizer = new AppRes();

                saveFile = new FileDlgSupport.SaveFileDialog();
                saveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveFile.DefaultExt = "tbl";
                saveFile.Filter = localizer.GetString("TblFilter");
                if (saveFile.ShowDialog(this) == DialogResult.Cancel)
                    return;
                this.MainGrid.DisplayLayout.Save(saveFile.FileName);
                // Storing the chosen path makes later plain Save commands write to this file
                // without a dialog.
                AppData.AppConf.CurLayoutName = saveFile.FileName;
            }
            else if (string.CompareOrdinal(Key, "ResetLayout") == 0)
            {
                // Loads the standard layout file from the application's startup folder. Clearing
                // CurLayoutName afterwards makes the next Save ask for a new file name, so the
                // standard layout file is not overwritten. Unlike LoadLayout, this branch does not
                // call LoadData.
                string path = Path.Combine(Application.StartupPath, "StdList.tbl");
                this.MainGrid.DisplayLayout.Load(path);
                AppData.AppConf.CurLayoutName = null;
            }
        }

        /// <summary>
        /// Handles tool-menu keys the same way as the file menu: exact ordinal match, one branch
        /// per key, and unknown keys are ignored.
        /// </summary>
        private void OnToolMenu(string Key)
        {
            if (string.CompareOrdinal(Key, "SetClient") == 0)
            {
                SetClientForm setClientDlg = default(SetClientForm);

                setClientDlg = new SetClientForm(AppData);
                setClientDlg.ShowDialog(this);
            }
            else if (string.CompareOrdinal(Key, "SetRates") == 0)
            {
                SetRateForm setClientDlg = default(SetRateForm);

                // Of the three setup dialogs here, only the rate dialog also receives iMsgDataChg.
                setClientDlg = new SetRateForm(AppData, iMsgDataChg);
                setClientDlg.ShowDialog(this);
            }
            else if (string.CompareOrdinal(Key, "ClientSum") == 0)
            {
                ClientSumForm setClientDlg = default(ClientSumForm);

                setClientDlg = new ClientSumForm(AppData);
                setClientDlg.ShowDialog(this);
            }
            else if (string.CompareOrdinal(Key, "MarkEntries") == 0)
            {
                DataSet curSet;
                MarkEntriesForm setMarkDlg = default(MarkEntriesForm);

                // The marking dialog gets the DataSet that currently backs the grid, so it works
                // on the entries now on screen. The grid is reloaded only if the dialog closes
                // with OK.
                curSet = (DataSet)this.MainGrid.DataSource;
                setMarkDlg = new MarkEntriesForm(AppData, curSet);
                if (setMarkDlg.ShowDialog(this) == DialogResult.OK)
                {
                    LoadData(false);
                }
            }
            else if (string.CompareOrdinal(Key, "EditDropLists") == 0)
            {
                DropListForm dropListDlg = default(DropListForm);

                dropListDlg = new DropListForm(AppData);
                dropListDlg.ShowDialog(this);
            }
            else if (string.CompareOrdinal(Key, "CreateBackup") == 0)
            {
                // Writes a full backup of AppData.dbData to the chosen file as backup type
                // BackupFile.
                FileDlgSupport.SaveFileDialog saveFile = default(FileDlgSupport.SaveFileDialog);
                AppRes localizer = default(AppRes);
                BackupFile curBackup = default(BackupFile);


                localizer = new AppRes();

                saveFile = new FileDlgSupport.SaveFileDialog();
                saveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveFile.DefaultExt = "tbd";
                saveFile.Filter = localizer.GetString("TbdFilter");
                if (saveFile.ShowDialog(this) == DialogResult.Cancel)
                    return;
                Cursor.Current = Cursors.WaitCursor;
                // Refresh repaints the form right after the file dialog closes, so the area the
                // dialog covered is redrawn before the backup starts.
                this.Refresh();
                curBackup = new BackupFile(AppData);
                curBackup.Create(saveFile.FileName, ArcFile.BackupType.BackupFile, AppData.dbData, null);
                Cursor.Current = Cursors.Default;
            }
            else if (string.CompareOrdinal(Key, "RestoreBackup") == 0)
            {
                string errMsg = null;
                AppRes localizer = default(AppRes);
                FileDlgSupport.OpenFileDialog openFile = default(FileDlgSupport.OpenFileDialog);
                BackupFile curBackup = default(BackupFile);
                ArcFile.Code backupOK;


                localizer = new AppRes();

                openFile = new FileDlgSupport.OpenFileDialog();
                openFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                openFile.DefaultExt = "tbd";
                openFile.Filter = localizer.GetString("TbdFilter");
                if (openFile.ShowDialog(this) == DialogResult.Cancel)
                    return;
                Cursor.Current = Cursors.WaitCursor;
                this.Refresh();
                // Asks whether existing data should be removed before the restore. The answer
                // becomes bRemoveAll and is passed to Load; Yes is the default button here.
                bool bRemoveAll = MessageBox.Show(
                    localizer.GetString("RestoreAskDel"),
                    Application.SafeTopLevelCaptionFormat,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes;
                curBackup = new BackupFile(AppData);
                backupOK = curBackup.Load(openFile.FileName, AppData.dbData, bRemoveAll);
                Cursor.Current = Cursors.Default;
                // Ok reloads the grid. WrongVersion and WrongType each show a localized error box.
                // Any other result code matches no case, so it shows no message and does no
                // reload.
                switch (backupOK)
                {
                    case ArcFile.Code.Ok:
                        LoadData(false);
                        break;

                    case ArcFile.Code.WrongVersion:
                        errMsg = localizer.GetString("BkBadVer");
                        MessageBox.Show(errMsg, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                    case ArcFile.Code.WrongType:
                        errMsg = localizer.GetString("BkBadType");
                        MessageBox.Show(errMsg, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else if (string.CompareOrdinal(Key, "LoadArc") == 0)
            {
                AppRes localizer = default(AppRes);
                FileDlgSupport.OpenFileDialog openFile = default(FileDlgSupport.OpenFileDialog);
                Archive curArc = default(Archive);


                localizer = new AppRes();

                openFile = new FileDlgSupport.OpenFileDialog();
                openFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                openFile.DefaultExt = "tba";
                openFile.Filter = localizer.GetString("LoadTbaFilter");
                if (openFile.ShowDialog(this) == DialogResult.Cancel)
                    return;

                curArc = new Archive();
                // Archive.Load returns a bool, and the grid is reloaded only when it returns true.
                if (curArc.Load(AppData, openFile.FileName) == true)
                {
                    LoadData(false);
                }
            }
            else if (string.CompareOrdinal(Key, "ArcEntries") == 0)
            {
                ArcDataForm arcDlg = default(ArcDataForm);
                AppRes localizer = default(AppRes);
                FileDlgSupport.SaveFileDialog saveFile = default(FileDlgSupport.SaveFileDialog);
                Archive curArchive = default(Archive);
                DateTime startDate;
                DateTime endDate;
                
                // The archive dialog starts with the current period's bounds. The user's
                // StartDate, EndDate and DeleteAfter choice are read after it closes and passed to
                // ExportEntries.
                arcDlg = new ArcDataForm(DatePrd.GetStart(), DatePrd.GetEnd());
                if (arcDlg.ShowDialog(this) == DialogResult.Cancel)
                    return;

                localizer = new AppRes();

                saveFile = new FileDlgSupport.SaveFileDialog();
                saveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveFile.DefaultExt = "tba";
                saveFile.Filter = localizer.GetString("TbaFilter");
                if (saveFile.ShowDialog(this) == DialogResult.Cancel)
                    return;
                
                Cursor.Current = Cursors.WaitCursor;
                this.Refresh();
                
                curArchive = new Archive(); // 15 c
                endDate = arcDlg.EndDate; // 15 f
                startDate = arcDlg.StartDate; // 15 f
                curArchive.ExportEntries(AppData, saveFile.FileName, startDate, endDate, arcDlg.DeleteAfter); // 15 e

                // Reloads the grid after every export, whether or not DeleteAfter was set, so the
                // list reflects any entries the export removed.
                LoadData(false);
                Cursor.Current = Cursors.Default;
            }
            else if (string.CompareOrdinal(Key, "ArcClients") == 0)
            {
                ArcClientForm arcDlg = default(ArcClientForm);
                AppRes localizer = default(AppRes);
                FileDlgSupport.SaveFileDialog saveFile = default(FileDlgSupport.SaveFileDialog);
                Archive curArchive = default(Archive);


                // Exports the clients chosen in the dialog to an XML file and passes along the
                // DeleteAfter flag. No LoadData call follows this branch.
                arcDlg = new ArcClientForm(AppData);
                if (arcDlg.ShowDialog(this) == DialogResult.Cancel)
                    return;

                localizer = new AppRes();

                saveFile = new FileDlgSupport.SaveFileDialog();
                saveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveFile.DefaultExt = "xml";
                saveFile.Filter = localizer.GetString("XmlFilter");
                if (saveFile.ShowDialog(this) == DialogResult.Cancel)
                    return;
                                
                curArchive = new Archive(); // 16 c
                curArchive.ExportClients(AppData, saveFile.FileName, arcDlg.Clients, arcDlg.DeleteAfter); // 16 e
            }
            else if (string.CompareOrdinal(Key, "Options") == 0)
            {
                OptionForm optionDlg = default(OptionForm);
                DateTime date;


                // Saves any pending note edits first, since the OK path below ends in a full
                // LoadData that rebuilds the grid.
                SaveNote();

                optionDlg = new OptionForm(AppData);
                if (optionDlg.ShowDialog(this) == DialogResult.OK)
                {
                    // On OK the options are written to configuration before being applied. The
                    // settings applied are week numbers on the drop-down calendar, a repaint of
                    // the date panel, and tray icon visibility.
                    AppData.AppConf.Save();
                    DropCal.ShowWeekNumbers = AppData.AppConf.IsShowWeekNum();
                    DatePanel.Refresh();
                    // Passes the period's current start back through SetStart, so the period is
                    // set again under the options just saved.
                    date = DatePrd.GetStart();
                    DatePrd.SetStart(date);
                    TrayIcon.Visible = AppData.AppConf.UseSysTray;

                    LoadData(false); // refreshes quicksum window as well
                }
            }
            else if (string.CompareOrdinal(Key, "Report") == 0)
            {
                ReportForm reportDlg = default(ReportForm);

                reportDlg = new ReportForm(AppData, DatePrd);
                reportDlg.ShowDialog(this);
            }
            else if (string.CompareOrdinal(Key, "DelEntries") == 0)
            {
                FixEntriesForm fixDlg = default(FixEntriesForm);


                // One form serves both bulk deletions; its second argument is false for entries
                // and true for expenses. The grid is reloaded whatever the dialog result is.
                fixDlg = new FixEntriesForm(AppData, false);
                fixDlg.ShowDialog(this);
                LoadData(false);
            }
            else if (string.CompareOrdinal(Key, "DelExpenses") == 0)
            {
                FixEntriesForm fixDlg = default(FixEntriesForm);

                
                fixDlg = new FixEntriesForm(AppData, true);
                fixDlg.ShowDialog(this);
                LoadData(false);
            }
        }

        /// <summary>
        /// Handles help-menu keys. The three web-page branches share one pattern: open the page
        /// through Process.Start, show any failure as a warning, and close the returned Process.
        /// </summary>
        private void OnHelpMenu(string Key)
        {
            if (string.CompareOrdinal(Key, "HelpContent") == 0)
            {
                // Builds the help file path from the startup folder plus the file name, then opens
                // the help file at its Overview.html topic.
                StringBuilder helpFile = new StringBuilder(Application.StartupPath);
                helpFile.Append( "\\TimeBiller.chm" );
                Help.ShowHelp(this, helpFile.ToString(), "Overview.html");
            }
            else if (string.CompareOrdinal(Key, "SupInfo") == 0)
            {
                // Opening a web address this way hands it to the shell's default handler.
                // Process.Start can return null when no new process is started, which is why Close
                // is guarded. Close releases only this Process object; it does not close the
                // browser.
                Process sysProc = default(Process);
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    sysProc = Process.Start("http://www.vendor.example/SupportInfo.html");
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    if (sysProc != null)
                        sysProc.Close();
                }
                Cursor.Current = Cursors.Default;
            }
            else if (string.CompareOrdinal(Key, "Website") == 0)
            {
                // Same pattern as the support page, but without the wait cursor.
                Process sysProc = default(Process);
                try
                {
                    sysProc = Process.Start("http://www.vendor.example");
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    if (sysProc != null)
                        sysProc.Close();
                }
            }
            else if (string.CompareOrdinal(Key, "asTrouble") == 0)
            {
                // Same pattern again, opening a troubleshooting page.
                Process sysProc = default(Process);
                try
                {
                    sysProc = Process.Start("http://www.vendor.example/tbActiveSync/tbActiveSync01.html");
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    if (sysProc != null)
                        sysProc.Close();
                }
            }
            else if (string.CompareOrdinal(Key, "About") == 0)
            {
                AboutForm aboutDlg = default(AboutForm);

                aboutDlg = new AboutForm();
                aboutDlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Handles commands from the grid row menu. Most branches read MainGrid.ActiveRow, so they
        /// expect an active row to be set.
        /// </summary>
        private void OnRowMenu(string Key)
        {
            if (string.CompareOrdinal(Key, "Mark1Billed") == 0)
            {
                long curEntry = default(long);
                UltraToolbarsManager curBarMgr = this.BarMgr;
                System.Data.DataRow curRow = default(System.Data.DataRow);
                DataSet curSet = default(DataSet);
                DataTable curTable = default(DataTable);
                byte newStatus = default(byte);
                StringBuilder errorWhere = default(StringBuilder);
                UltraDockManager curDockMgr = this.DockMgr;
                Infragistics.Win.UltraWinDock.DockablePaneBase sumPane = default(Infragistics.Win.UltraWinDock.DockablePaneBase);


                // Unboxes the active row's EntryID cell as a long. Rows.Find searches by the
                // table's primary key, so the first table in the DataSet must be keyed on EntryID.
                curEntry = ((long)(this.MainGrid.ActiveRow.GetCellValue(this.MainGrid.ActiveRow.Band.Columns["EntryID"]))); // 2
                curSet = (DataSet)this.MainGrid.DataSource; // 3
                curTable = curSet.Tables[0]; // 3
                curRow = curTable.Rows.Find(curEntry); // 3

                // The toolbar state button's Checked value decides the direction. Checked writes
                // byte 2 to the row and sets Billed in the database; unchecked writes 1 and sets
                // Billable. For example, checked on entry 42 sets Status to 2 and runs the update
                // with "EntryID = 42".
                bool isChecked = ((Infragistics.Win.UltraWinToolbars.StateButtonTool)curBarMgr.Tools["Mark1Billed"]).Checked;
                if (isChecked)
                {
                    newStatus = 2;
                }
                else
                {
                    newStatus = 1;
                }
                // Changing the bound row in place lets the grid show the new status at once,
                // without a LoadData.
                curRow["Status"] = newStatus; // 5

                // The where clause is built by appending the long id, so it holds only the column
                // name, an equals sign and the digits.
                errorWhere = new StringBuilder("EntryID = "); // 6
                errorWhere.Append(curEntry);

                if (isChecked)
                {
                    AppData.dbData.UpdateStatus(EntryStatus.Billed, errorWhere.ToString());
                }
                else
                {
                    AppData.dbData.UpdateStatus(EntryStatus.Billable, errorWhere.ToString());
                }// 6

                // Updates the row's status icon to match the Status value just written.
                UpdateGridRowIcon(curRow); // 7

                // The QuickSum pane is refreshed only while it is open; a closed pane is left as
                // it is.
                sumPane = curDockMgr.PaneFromKey("QuickSum");
                if (!sumPane.Closed)
                    RefreshSumView(); // 8
            }
            else if (string.CompareOrdinal(Key, "Mark1Paid") == 0)
            {
                long curEntry = default(long);
                UltraToolbarsManager curBarMgr = this.BarMgr;
                System.Data.DataRow curRow = default(System.Data.DataRow);
                DataSet curSet = default(DataSet);
                DataTable curTable = default(DataTable);
                byte newStatus = default(byte);
                DateTime curDate; // 6b
                StringBuilder errorWhere = default(StringBuilder);
                UltraDockManager curDockMgr;
                Infragistics.Win.UltraWinDock.DockablePaneBase sumPane;

                curEntry = (long)(this.MainGrid.ActiveRow.GetCellValue(this.MainGrid.ActiveRow.Band.Columns["EntryID"])); // 2
                curSet = (DataSet)this.MainGrid.DataSource; // 3
                curTable = curSet.Tables[0]; // 3
                curRow = curTable.Rows.Find(curEntry); // 3

                // Checked writes status 3 with Paid and stamps DatePaid in the grid row with the
                // current time. Unchecked writes 2 with Billed and clears DatePaid to DBNull. So
                // un-marking a paid entry returns it to billed, not billable.
                bool isChecked = ((Infragistics.Win.UltraWinToolbars.StateButtonTool)curBarMgr.Tools["Mark1Paid"]).Checked;
                if (isChecked)
                {
                    newStatus = 3;
                }
                else
                {
                    newStatus = 2;
                }
                curRow["Status"] = newStatus; // 5
                if (isChecked)
                {
                    curDate = DateTime.Now;
                    curRow["DatePaid"] = curDate; //6b
                }
                else // 6b i
                {
                    curRow["DatePaid"] = DBNull.Value;
                }
                errorWhere = new StringBuilder("EntryID = "); // 6
                errorWhere.Append(curEntry);

                if (isChecked)
                {
                    AppData.dbData.UpdateStatus(EntryStatus.Paid, errorWhere.ToString());
                }
                else
                {
                    AppData.dbData.UpdateStatus(EntryStatus.Billed, errorWhere.ToString());
                }// 6

                UpdateGridRowIcon(curRow); // 7
                curDockMgr = this.DockMgr;
                sumPane = curDockMgr.PaneFromKey("QuickSum");
                if (!sumPane.Closed)
                    RefreshSumView(); // 8
            }
            else if (string.CompareOrdinal(Key, "Delete") == 0)
            {
                long curEntry = default(long);
                DialogResult retVal = default(DialogResult);
                AppRes localizer = default(AppRes);
                DataSet curSet = default(DataSet);
                DataTable curTable = default(DataTable);
                System.Data.DataRow curRow = default(System.Data.DataRow);


                localizer = new AppRes();
                // The confirmation's default button is No (Button2), so pressing Enter does not
                // delete.
                retVal = MessageBox.Show(
                    localizer.GetString("DelEntry"),
                    this.Text,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);
                if (retVal == DialogResult.No)
                    return;

                curEntry = ((long)(this.MainGrid.ActiveRow.GetCellValue(this.MainGrid.ActiveRow.Band.Columns["EntryID"])));
                curSet = (DataSet)this.MainGrid.DataSource;
                curTable = curSet.Tables[0];
                curRow = curTable.Rows.Find(curEntry);
                // Deletes by EntryID and reloads the grid only when DeleteEntry returns true. On
                // false the grid is left unchanged.
                if (AppData.dbData.DeleteEntry(curEntry))
                {
                    LoadData(false);
                }
            }
            else if (string.CompareOrdinal(Key, "ExpNotes") == 0)
            {
                AppRes localizer = default(AppRes);
                FileDlgSupport.SaveFileDialog saveFile = default(FileDlgSupport.SaveFileDialog);
                int formatIdx = default(int);
                System.Windows.Forms.RichTextBoxStreamType streamType = default(System.Windows.Forms.RichTextBoxStreamType);

                localizer = new AppRes();

                saveFile = new FileDlgSupport.SaveFileDialog();
                saveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveFile.DefaultExt = "rtf";
                saveFile.Filter = localizer.GetString("RtfFilter");
                if (saveFile.ShowDialog(this) == DialogResult.Cancel)
                    return;

                // FilterIndex is 1-based and follows the order of the choices in the localized
                // RtfFilter string. Choice 1 saves RTF without OLE objects, 2 saves plain text,
                // and 3 saves Unicode plain text.
                formatIdx = saveFile.FilterIndex;
                switch (formatIdx)
                {
                    case 1:
                        streamType = RichTextBoxStreamType.RichNoOleObjs;
                        break;

                    case 2:
                        streamType = RichTextBoxStreamType.PlainText;
                        break;

                    case 3:
                        streamType = RichTextBoxStreamType.UnicodePlainText;
                        break;
                }
                try
                {
                    // Writes the note box contents to the chosen file. Errors such as a locked
                    // file are shown in an error box instead of escaping the handler.
                    NoteBox.SaveFile(saveFile.FileName, streamType);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (string.CompareOrdinal(Key, "CopyEntry") == 0)
            {
                // Saves pending note edits before the selected row is read into a DataRec for the
                // copy dialog. The grid is reloaded only if the dialog closes with OK.
                SaveNote();
                System.Data.DataRow sourceRow = default(System.Data.DataRow);
                sourceRow = GetSelectedEntry();
                DataRec dataRec = default(DataRec);
                dataRec = new DataRec(sourceRow);
                CopyEntryForm copyDlg = default(CopyEntryForm);
                copyDlg = new CopyEntryForm(AppData, dataRec);
                if (copyDlg.ShowDialog(this) == DialogResult.OK)
                {
                    LoadData(false);
                }
            }
            else if (string.CompareOrdinal(Key, "CreateCopy") == 0)
            {
                // Saves pending note edits, then passes the selected entry, copied into a DataRec,
                // to the AddEntry overload that takes a record.
                SaveNote();
                System.Data.DataRow sourceRow = default(System.Data.DataRow);
                sourceRow = GetSelectedEntry();
                DataRec dataRec = default(DataRec);
                dataRec = new DataRec(sourceRow);
                sourceRow = AddEntry(dataRec);
            }
            else if (string.CompareOrdinal(Key, "ClearNote") == 0)
            {
                long curEntry = default(long);
                DataSet curSet = default(DataSet);
                DataTable curTable = default(DataTable);
                System.Data.DataRow curRow = default(System.Data.DataRow);


                // Clears the note in both places: the database via UpdateEntryNote with null, and
                // the bound grid row via DBNull. LoadNote then redraws the note panel from the
                // entry note.
                curEntry = (long)(this.MainGrid.ActiveRow.GetCellValue(this.MainGrid.ActiveRow.Band.Columns["EntryID"])); // 2
                AppData.dbData.UpdateEntryNote(curEntry, null);
                curSet = (DataSet)this.MainGrid.DataSource; // 3
                curTable = curSet.Tables[0]; // 3
                curRow = curTable.Rows.Find(curEntry); // 3
                curRow["Notes"] = DBNull.Value; // 4
                LoadNote(NoteOrigin.EntryNote); // 5

            }
            else if (string.CompareOrdinal(Key, "TimerFromEntry") == 0)
            {
                System.Data.DataRow curRow = default(System.Data.DataRow);
                DataRec timerRec = default(DataRec);

                // Starts a timer from the selected entry's fields, with the duration reset to 0.0
                // and the break time to "0", so the timer starts from zero.
                curRow = GetSelectedEntry();
                timerRec = new DataRec(curRow);
                timerRec.SetDuration(0.0);
                timerRec.SetBreakTime("0");
                AddTimer(timerRec);
            }

        }
    }
}
