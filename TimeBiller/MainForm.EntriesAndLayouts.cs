/*
 * Handles adding and editing time entries through modal dialogs. It copies each DataRec into a row
 * of the DataSet bound to MainGrid, then finds and selects that row in the grouped grid and adds a
 * matching calendar appointment when a week or month view exists. It also saves and restores the
 * dock and toolbar layouts as binary files in a TimeBiller folder under the application-data
 * folder. A month/year popup menu moves the start of DatePrd. AddTimer, AddEntry and EditEntry
 * change grid, calendar or timer state only after their dialog returns OK, and UpdateMonthMenu
 * looks up tools by the keys that InitMonthMenu created.
 */
namespace TimeBiller
{
	using System;
	using System.IO;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using System.Text;
	using System.Globalization;

	using Microsoft.Win32;

	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinDock;
	using Infragistics.Win.UltraWinSchedule;

	internal partial class MainForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// Shows the new-timer dialog seeded from EntryFrom. On OK it adds and selects the dialog's
		/// item in TimerList, enables the timer toolbar tools, and clears the grid's active row so
		/// the note pane shows the timer's note instead of an entry's.
		/// </summary>
		private void AddTimer(DataRec EntryFrom)
		{
			NewTimerForm TimerDlg = null;
			UltraGridRow GridRow = null;
			DateTime Now;
			TimerData TData = null;

			GridRow = null;

			TimerDlg = new NewTimerForm(AppData);
			// When the main form is minimized, the dialog is centred on the screen instead of
			// using its default start position.
			if (this.WindowState == FormWindowState.Minimized)
			{
				TimerDlg.StartPosition = FormStartPosition.CenterScreen;
			}
			
			TimerDlg.EntryFrom = EntryFrom;
			if (TimerDlg.ShowDialog(this) == DialogResult.OK)
			{
				
				// add it to the list
				this.TimerList.Items.Add(TimerDlg.AItem);
				TimerDlg.AItem.Selected = true;

				// LastTime is reset only when the tick timer is being started. If a timer is
				// already running, LastTime keeps its value, so the running timers' elapsed time
				// is not disturbed.
				if (!MTimer.Enabled)
				{
					TData = (TimerData)(TimerDlg.AItem.Tag);

					Now = DateTime.Now;
					LastTime = Now;					

					MTimer.Enabled = true;
				}

				((StateButtonTool)this.TimerBarMgr.Tools["Pause"]).InitializeChecked(false);

				this.TimerBarMgr.Tools["Pause"].SharedProps.Enabled = true;
				this.TimerBarMgr.Tools["Done"].SharedProps.Enabled = true;
				this.TimerBarMgr.Tools["Cancel"].SharedProps.Enabled = true;
				this.TimerBarMgr.Tools["EditTimer"].SharedProps.Enabled = true;

				GridRow = this.MainGrid.ActiveRow;
				if (GridRow != null)
				{
					GridRow.Selected = false;
				}
				this.MainGrid.ActiveRow = null;

				this.LoadNote(NoteOrigin.TimerNote);
				this.TimerList.Focus();
			}
		}

		/// <summary>
		/// Writes the DockMgr layout to DockLayout.dat. The TimeBiller folder is created first
		/// because the file cannot be written into a folder that does not exist. LoadDockLayout
		/// builds the same path, so the two must stay in step.
		/// </summary>
		private void SaveDockLayout()
		{
			string DirPath1 = null;
			DirectoryInfo DirInfo;

			DirPath1 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			DirPath1 += "/TimeBiller";
			DirInfo = new DirectoryInfo(DirPath1);
			if (!DirInfo.Exists)
			{
				DirInfo.Create();
			}
			DirPath1 += "/DockLayout.dat";
			this.DockMgr.SaveAsBinary(DirPath1);
		}

		/// <summary>
		/// Same folder handling as SaveDockLayout, but writes BarMgr to ToolbarLayout.dat, the path
		/// LoadToolbarLayout reads.
		/// </summary>
		private void SaveToolbarLayout()
		{
			string DirPath1 = null;
			DirectoryInfo DirInfo;

			DirPath1 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

			DirPath1 += "/TimeBiller";
			DirInfo = new DirectoryInfo(DirPath1);
			if (!DirInfo.Exists)
			{
				DirInfo.Create();
			}
			DirPath1 += "/ToolbarLayout.dat";
			this.BarMgr.SaveAsBinary(DirPath1, true);
		}

		/// <summary>
		/// Keeps the year of the current period start and moves to day 1 of iMonth. For example, a
		/// start in August with GotoMonth(3) gives March 1 of the same year. iMonth outside 1–12
		/// makes the DateTime constructor throw.
		/// </summary>
		private void GotoMonth(int iMonth)
		{
			DateTime dt = this.DatePrd.GetStart();
			DateTime dt2 = new DateTime(dt.Year, iMonth, 1);
			this.DatePrd.SetStart(dt2);
		}

		/// <summary>
		/// Keeps the month of the period start and moves to day 1 of that month in iYear. The year
		/// must be in DateTime's range of 1–9999.
		/// </summary>
		private void GotoYear(int iYear)
		{
			DateTime dt = this.DatePrd.GetStart();
			DateTime dt2 = new DateTime(iYear, dt.Month, 1);
			this.DatePrd.SetStart(dt2);			
		}

		/// <summary>
		/// Returns true only if the file exists and loads without an exception. Any load error is
		/// swallowed and reported as false, so the caller can keep the default toolbar.
		/// </summary>
		private bool LoadToolbarLayout()
		{
			string DirPath1 = null;

			DirPath1 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

			DirPath1 += "/TimeBiller";
			DirPath1 += "/ToolbarLayout.dat";
			if (File.Exists(DirPath1))
			{
				try
				{
					this.BarMgr.LoadFromBinary(DirPath1);
					return true;
				}
				catch (Exception)
				{}
			}
			return false;
		}

		/// <summary>
		/// Restores the dock layout when the file exists, then syncs the toolbar. The sync runs
		/// even if the load threw and left the current layout in place.
		/// </summary>
		private void LoadDockLayout()
		{
			string DirPath1 = null;
			DockableControlPaneEnumerator enumer = null;

			DirPath1 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

			DirPath1 += "/TimeBiller";
			DirPath1 += "/DockLayout.dat";
			if (File.Exists(DirPath1))
			{
				try
				{
					this.DockMgr.LoadFromBinary(DirPath1);
				}
				catch (Exception)
				{}

				// Each dock pane's Key is used as a BarMgr tool key, so every pane must have a
				// StateButtonTool with the same key. Its checked state is set to match whether the
				// pane is visible.
				enumer = this.DockMgr.ControlPanes.GetEnumerator();
				while(enumer.MoveNext())
				{
					((StateButtonTool)this.BarMgr.Tools[enumer.Current.Key])
						.InitializeChecked(enumer.Current.IsVisible);
				}
			}
		}

		/// <summary>
		/// Sets the EntryIcon cell to the StateIm image for the row's status. The editor is
		/// replaced on the whole EntryIcon column of the active row's band, and only when an active
		/// row exists, because the column is taken from that row.
		/// </summary>
		private void UpdateGridRowIcon(DataRow ARow)
		{
			EmbeddableImageRenderer VImgRend = null;
			UltraGridColumn Column1 = null;

			ARow["EntryIcon"] = this.StateIm.Images[GetStatusIconIndex(ARow)];

			if (this.MainGrid.ActiveRow == null)
			{
				return;
			}

			// image behind icon is blue - override this
			Column1 = this.MainGrid.ActiveRow.Band.Columns["EntryIcon"];
			VImgRend = new EmbeddableImageRenderer();
			VImgRend.DrawBorderShadow = false;
			Column1.Editor = VImgRend;
		}
		
		/// <summary>
		/// Edits the selected entry through a DataRec copy. On OK, an entry whose date now falls
		/// outside DatePrd is deleted from the table and the first grid row becomes active.
		/// Otherwise the row is rewritten, its icon refreshed, the previous active row restored,
		/// and QuickSum refreshed if its pane is open.
		/// </summary>
		private void EditEntry()
		{
			DataRow DataRow1;
			UltraGridRow Row2;
			DataRec DataRec1;
			DockablePaneBase VPane1;
			EntryForm EntryDlg;
			UltraGridRow OldRow = null;

			DataRow1 = null;
			DataRec1 = null;
			EntryDlg = null;
			Row2 = null;
			VPane1 = null;

			// Captured before the dialog so it can be made active again after the row is
			// rewritten.
			OldRow = this.MainGrid.ActiveRow;

			DataRow1 = GetSelectedEntry();
			if (DataRow1 == null)
			{
				return;
			}

			DataRec1 = new DataRec(DataRow1);
			
			EntryDlg = new EntryForm(AppData, DataRec1, false);
			if (EntryDlg.ShowDialog(this) == DialogResult.OK)
			{
				// assume the user changed something meaningful and refresh the grid
				DateTime Date1 = (DateTime)(DataRec1.GetDate());
				if (!this.DatePrd.IsWithinPeriod(Date1))
				{
					DataRow1.Delete();

					Row2 = this.MainGrid.GetRow(ChildRow.First);
					if (Row2 != null)
					{
						this.MainGrid.ActiveRow = Row2;
						Row2.Selected = true;
					}
				}
				else
				{
					this.SetEntryDataRow(DataRow1, DataRec1);
					UpdateGridRowIcon(DataRow1);

					// preserve original row
					this.MainGrid.ActiveRow = OldRow;

					VPane1 = this.DockMgr.PaneFromKey("QuickSum");
					if (!VPane1.Closed)
					{
						this.RefreshSumView();
					}
				}
			}
		}

		/// <summary>
		/// Builds only the initial values for the dialog: Billable status and the default currency
		/// when the configuration sets them. Returns the new row, or null if the dialog is
		/// cancelled or the date is outside the period.
		/// </summary>
		private DataRow AddEntry()
		{
			DataRow DataRow1;
			DataRec DataRec1 = null;	// only holds values for establishing intial values for entry dialog;

			DataRec1 = new DataRec();
			if (this.AppData.AppConf.IsBillableDefault())
			{
				DataRec1.Status = EntryStatus.Billable;
			}
			if (this.AppData.AppConf.GetDefaultCurrency() != null)
			{
				DataRec1.Currency = this.AppData.AppConf.GetDefaultCurrency();
			}

			DataRow1 = AddEntry(DataRec1);

			return DataRow1;
		}

		/// <summary>
		/// Runs the entry dialog with Rec as its initial values. On OK, it adds a DataTable row,
		/// selects it in the grid, refreshes its icon, adds a calendar appointment when a calendar
		/// view exists, and refreshes QuickSum.
		/// </summary>
		private DataRow AddEntry(DataRec Rec)
		{
			DataRow DataRow1;
			EntryForm EntryDlg = null;
			UltraGridRow Row1;
			Appointment ACalEntry = null;
			RowEnumerator grows;

			DataSet DataSet1 = null;
			DataTable DataTable1 = null;

			EntryDlg = null;
			DataRow1 = null;
			grows = null;
			Row1 = null;
			ACalEntry = null;
			DockablePaneBase VPane1 = null;

			EntryDlg = new EntryForm(AppData, Rec, true);
			if (this.WindowState == FormWindowState.Minimized)
			{
				EntryDlg.StartPosition = FormStartPosition.CenterScreen;
			}

			if (EntryDlg.ShowDialog(this) == DialogResult.OK)
			{
				DateTime Date1 = (DateTime)(EntryDlg.EntryRec.GetDate());
				// An entry dated outside the current period gets no grid row. This return happens
				// before the wait cursor is set.
				if (!this.DatePrd.IsWithinPeriod(Date1))
				{
					return null;
				}
				
				Cursor.Current = Cursors.WaitCursor;

				// update database source and ultragrid
				DataSet1 = this.MainGrid.DataSource as DataSet;
				DataTable1 = DataSet1.Tables[0];

				DataRow1 = DataTable1.NewRow();

				this.SetEntryDataRow(DataRow1, EntryDlg.EntryRec);
				// SetEntryDataRow does not write EntryID, so it is set here. GetSelectedEntry uses
				// it as the key for Rows.Find, and the search below matches on it.
				DataRow1["EntryID"] = EntryDlg.EntryRec.RecID;
				DataTable1.Rows.Add(DataRow1);

				// Walks the top-level grid rows. Group rows are searched through their first child
				// by FindGridRow. A leaf row with the new EntryID becomes active and selected, and
				// its ancestors are expanded so it is visible. The loop stops at the first match.
				grows = this.MainGrid.Rows.GetEnumerator();

				try
				{
					while (grows.MoveNext())
					{
						Row1 = grows.Current;
						if (Row1.HasChild())
						{
							if (this.FindGridRow(Row1.GetChild(ChildRow.First), EntryDlg.EntryRec.RecID))
								break;
						}
						else
						{
							long LVal1 = Convert.ToInt64(Row1.GetCellValue(Row1.Band.Columns["EntryID"]));
							if (LVal1 == EntryDlg.EntryRec.RecID)
							{
								this.MainGrid.ActiveRow = Row1;
								Row1.Selected = true;
								Row1.ExpandAncestors();
								break;
							}
						}
					}
				}
				finally
				{
					if (grows is IDisposable)
					{
						((IDisposable)grows).Dispose();
					}
				}

				UpdateGridRowIcon(DataRow1);

				// update calendar view if there
				if (this.WeekView != null || this.MonthView != null)
				{
					if (EntryDlg.EntryRec.IsStartTimeSet())
					{
						if (this.CalInfo != null)
						{
							// EntryDate holds the full date and time (see SetEntryDataRow), so it
							// can serve as the start.
							DateTime StartTime = Convert.ToDateTime(DataRow1["EntryDate"]);
							DateTime EndTime = StartTime.AddMinutes(EntryDlg.EntryRec.GetDurationMinutes());						

							ACalEntry = this.CalInfo.Appointments.Add(StartTime, EndTime, GetCalEntryLine(DataRow1));
							ACalEntry.Tag = DataRow1;
							ACalEntry.Appearance = this.CalLook.Appearances[Convert.ToByte(DataRow1["Status"])];
						}
					}
					else
					{
						if (this.CalInfo != null)
						{
							DateTime Date2 = Convert.ToDateTime(DataRow1["EntryDate"]);						

							ACalEntry = this.CalInfo.Appointments.Add(Date2, GetCalEntryLine(DataRow1));
							ACalEntry.Tag = DataRow1;
							ACalEntry.AllDayEvent = true;
							ACalEntry.Appearance = this.CalLook.Appearances[Convert.ToByte(DataRow1["Status"])];					
						}
					}
				}
				
				VPane1 = this.DockMgr.PaneFromKey("QuickSum");
				if (!VPane1.Closed)
				{
					this.RefreshSumView();
				}

				Cursor.Current = Cursors.Default;

				return DataRow1;
			}
			return null;
		}

		/// <summary>
		/// In the default list style, reads the EntryID cell of the active row and looks the row up
		/// in the bound table. It returns null if there is no active row, no EntryID column or no
		/// value. In calendar style it returns CurRow. Any other style gives null.
		/// </summary>
		private DataRow GetSelectedEntry()
		{
			object tag = null;
			UltraGridColumn IDColumn = null;
			DataRow FoundRow;

			DataSet DataSet1 = null;
			DataTable DataTable1 = null;

			switch (AppData.AppConf.GetListStyle())
			{
				case ListStyle.DefaultStyle:
				{
					if (this.MainGrid.ActiveRow == null)
						return null;
					IDColumn = this.MainGrid.ActiveRow.Band.Columns["EntryID"];
					if (IDColumn == null)
						return null;
					tag = this.MainGrid.ActiveRow.GetCellValue(IDColumn);
					if (tag == null)
						return null;
					long EntryID = (long)tag;

					DataSet1 = this.MainGrid.DataSource as DataSet;
					DataTable1 = DataSet1.Tables[0];

					// Rows.Find needs the table's primary key to be the EntryID column.
					FoundRow = DataTable1.Rows.Find(EntryID);
					return FoundRow;
				}
				case ListStyle.CalendarStyle:
					return this.CurRow;
				default:
					break;
			}
			return null;
		}

		/// <summary>
		/// Joins Task, Project and Client with "; " as the configured line style selects. For
		/// example, TaskClient with Task "Design" and Client "Retail" gives "Design; Retail". An
		/// unlisted style returns null.
		/// </summary>
		private string GetCalEntryLine(DataRow ARow)
		{
			string AString = null;

			switch (this.AppData.AppConf.GetCalLineStyle())
			{
				case CalLineStyle.TaskPrjClient:
					AString = ARow["Task"].ToString() + "; " + ARow["Project"].ToString() + "; " + ARow["Client"].ToString();
					break;
				case CalLineStyle.TaskPrj:
					AString = ARow["Task"].ToString() + "; " + ARow["Project"].ToString();
					break;
				case CalLineStyle.TaskClient:
					AString = ARow["Task"].ToString() + "; " + ARow["Client"].ToString();
					break;
				case CalLineStyle.Task:
					AString = ARow["Task"].ToString();
					break;
				case CalLineStyle.Client:
					AString = ARow["Client"].ToString();
					break;
				default:
					break;
			}
			return AString;
		}

		/// <summary>
		/// Searches Row1 and its following siblings, recursing into the first child of any row that
		/// has children. A leaf row whose EntryID matches becomes active and selected, its
		/// ancestors are expanded, and true is returned. When a recursive call reports a match,
		/// this level's loop stops.
		/// </summary>
		private bool FindGridRow(UltraGridRow Row1, long iFindID)
		{
			long lID;
			UltraGridRow TestRow;

			TestRow = Row1;
			while (TestRow != null)
			{
				if (TestRow.HasChild())
				{
					// since our databinding will lead to a non-nullable child grid for entries
					// only need to test the first row					
					if (this.FindGridRow(TestRow.GetChild(ChildRow.First), iFindID))
						break;
				}
				else
				{
					lID = Convert.ToInt64(TestRow.GetCellValue(TestRow.Band.Columns["EntryID"]));
					if (lID == iFindID)
					{
						this.MainGrid.ActiveRow = TestRow;
						TestRow.Selected = true;
						TestRow.ExpandAncestors();
						return true;
					}
				}
				
				TestRow = TestRow.GetSibling(SiblingRow.Next);
			}

			return false;
		}

		/// <summary>
		/// Copies a DataRec into the grid row's columns. EntryDate keeps the full timestamp, while
		/// "Entry Date" keeps only the day at midnight.
		/// </summary>
		private void SetEntryDataRow(DataRow ARow, DataRec Rec)
		{
			DateTime dt = (DateTime)(Rec.GetDate());
			DateTime dt2 = new DateTime(dt.Year, dt.Month, dt.Day);
			// Start stores only the clock time, on a fixed base date, so all rows compare by time
			// of day. For example, an entry at 14:30:00 on any day stores the base date at
			// 14:30:00.
			DateTime dt3 = new DateTime(2004, 1, 1, dt.Hour, dt.Minute, dt.Second);

			ARow["EntryDate"] = dt;
			ARow["Entry Date"] = dt2;

			if (Rec.IsStartTimeSet())
			{
				ARow["Start"] = dt3;
				DateTime dt4 = (DateTime)(Rec.GetEndTime());

				ARow["End"] = dt4;
			}
			else
			{
				ARow["Start"] = DBNull.Value;
				ARow["End"] = DBNull.Value;
			}

			ARow["BreakTime"] = Rec.BreakTime;
			ARow["Client"] = Rec.Client;
			ARow["Project"] = Rec.Project;
			ARow["Phase"] = Rec.Phase;
			ARow["Task"] = Rec.Task;
			ARow["Duration"] = Rec.GetDuration();

			ARow["Status"] = Rec.Status;
			// Statuses from Billable upward in the enum, Paid included, fill the billing columns.
			// Lower statuses clear them to DBNull. DatePaid is set only for Paid.
			if (Rec.Status >= EntryStatus.Billable)
			{
				ARow["Currency"] = Rec.Currency;
				ARow["Rate"] = Rec.GetRate();
				ARow["RateType"] = Rec.RateType;
				if (Rec.Status == EntryStatus.Paid)
				{
					DateTime dt5 = Rec.GetPaidOn();
					ARow["DatePaid"] = dt5;
				}
				else
					ARow["DatePaid"] = DBNull.Value;
				ARow["BillTo"] = Rec.BillTo;
				ARow["Amount"] = Rec.GetAmount();
			}
			else
			{
				ARow["Currency"] = DBNull.Value;
				ARow["Rate"] = DBNull.Value;
				ARow["RateType"] = DBNull.Value;
				ARow["DatePaid"] = DBNull.Value;
				ARow["BillTo"] = DBNull.Value;
				ARow["Amount"] = DBNull.Value;
			}

			ARow["Custom1"] = Rec.Custom1;
			ARow["Custom2"] = Rec.Custom2;
			ARow["Custom3"] = Rec.Custom3;

			// Notes is written only when the record has a note, so an existing note in the row is
			// left unchanged otherwise.
			if (Rec.GetNoteSize() > 0)
			{
				ARow["Notes"] = Rec.GetNote();
			}
		}

		/// <summary>
		/// Adds month tools keyed by the invariant abbreviated name and captioned with the current
		/// culture's full name. Because the keys do not depend on culture, UpdateMonthMenu can find
		/// them. It then adds seven year tools, Year0 to Year6, covering the current year minus 3
		/// to plus 3. Each tool is registered with BarMgr and then placed on the menu.
		/// </summary>
		private void InitMonthMenu(PopupMenuTool AMenu)
		{	
			StateButtonTool ATool = null;
			StateButtonTool ATool2 = null;
			IEnumerator enumMonths, enumAbb;
			int iLoop;
			int iLoop2;
			StringBuilder sb;
			string MName;
			DateTimeFormatInfo FInfo = null;

			enumMonths = null;
			enumAbb = null;
			MName = null;
			ATool2 = null;
			sb = null;
			ATool = null;
			FInfo = null;

			FInfo = DateTimeFormatInfo.CurrentInfo;
			
			enumMonths = FInfo.MonthNames.GetEnumerator();
			enumAbb = DateTimeFormatInfo.InvariantInfo.AbbreviatedMonthNames.GetEnumerator();

			iLoop = 1;
			// Both name arrays have 13 entries. The blank 13th entry of a 12-month calendar is
			// skipped by the length check.
			while (enumMonths.MoveNext() && enumAbb.MoveNext())
			{
				MName = (string)enumMonths.Current;
				if (MName.Length > 0)
				{
					ATool = new StateButtonTool((string)enumAbb.Current);
					((ToolPropsBase)ATool.SharedProps).Caption = MName;
					ATool.SharedProps.ShowInCustomizer = false;
					ATool.OptionSetKey = "MonthList";
					ATool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
			
					this.BarMgr.Tools.Add(ATool);
					AMenu.Tools.Add(ATool);
				}
				
				iLoop = iLoop + 1;
			}
			
			int iYear = DateTime.Now.Year;
			int iTemp = iYear-3;
			iLoop2 = 0;
			while (iTemp <= (iYear+3))
			{
				sb = new StringBuilder();
				sb.AppendFormat("Year{0}", iLoop2);

				ATool = new StateButtonTool(sb.ToString());
				((ToolPropsBase)ATool.SharedProps).Caption = Convert.ToString(iTemp);
				ATool.SharedProps.ShowInCustomizer = false;
				ATool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
				ATool.OptionSetKey = "YearList";
			
				this.BarMgr.Tools.Add(ATool);
				AMenu.Tools.Add(ATool);

				iTemp++;
				iLoop2++;
			}
			
			// Year0 starts a new menu group, and the existing Today tool is appended in a group of
			// its own.
			AMenu.Tools["Year0"].InstanceProps.IsFirstInGroup = true;
			AMenu.Tools.Add(this.BarMgr.Tools["Today"]);
			AMenu.Tools["Today"].InstanceProps.IsFirstInGroup = true;
		}

		/// <summary>
		/// Checks the tool for the period's start month and relabels Year0–Year6 around the
		/// period's start year. For a start year Y, the captions run from Y-3 to Y+3 and Year3 is
		/// checked. The year range therefore follows DatePrd rather than today's year.
		/// </summary>
		private void UpdateMonthMenu(PopupMenuTool AMenu)
		{
			StateButtonTool AMonthTool = null;
			StateButtonTool AYearTool = null;
			int iLoop;
			int iLoop2;
			StringBuilder sb;
			string AMonthName;
			string[] sMonths = DateTimeFormatInfo.InvariantInfo.AbbreviatedMonthNames;

			AMonthTool = null;
			sb = null;
			AYearTool = null;
			AMonthName = null;

			// dMonth counts 1–13 alongside the array index, so it matches DateTime.Month for the
			// twelve named months.
			int dMonth = 1;
			for (iLoop = 0; iLoop < sMonths.Length; iLoop++)
			{
				AMonthName = (string)sMonths[iLoop];
				if (AMonthName.Length > 0)
				{
					AMonthTool = (StateButtonTool)AMenu.Tools[(string)AMonthName];
					if (dMonth == this.DatePrd.GetStart().Month)
					{
						AMonthTool.InitializeChecked(true);
					}
					else
						AMonthTool.InitializeChecked(false);
				}

				dMonth += 1;
			}
												
			int iYear = this.DatePrd.GetStart().Year;
			int iTemp = iYear-3;
			iLoop2 = 0;
			while (iTemp <= (iYear+3))
			{
				sb = new StringBuilder();
				sb.AppendFormat("Year{0}", iLoop2);

				AYearTool = (StateButtonTool)AMenu.Tools[sb.ToString()];
				((ToolPropsBase)AYearTool.SharedProps).Caption = Convert.ToString(iTemp);
				AYearTool.SharedProps.ShowInCustomizer = false;

				if (iTemp == this.DatePrd.GetStart().Year)
					AYearTool.InitializeChecked(true);
				else
					AYearTool.InitializeChecked(false);

				iTemp++;
				iLoop2++;
			}
		}
	}
}
