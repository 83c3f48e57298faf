/*
 * Handles MainForm's form, menu, pane, grid and calendar events. Load restores the window, view
 * style and list style from AppData.AppConf, then calls LoadData and posts PM_LOADLAYOUT to
 * itself. LoadData queries the entries of the DatePrd period into a DataSet bound to MainGrid, and
 * the calendar, note and quick summary are all filled from that table. Toolbar clicks reach
 * BarMgr_ToolClick and are passed to each per-menu handler. The list style decides whether
 * MainGrid or a calendar control created by CreateCalCtrl is shown, and MTimer advances the
 * running timers in TimerList.
 */
namespace TimeBiller
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;

	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinDock;
	using Infragistics.Win.UltraWinSchedule;

	// MainForm's members that its other four parts call or wire but the first commit lacks,
	// written from their callers and from the sibling ExpenseViewForm.
	internal partial class MainForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		// the message PreFilterMessage takes for "load the saved grid layout"
		private const int PM_LOADLAYOUT = 1125;

		/// <summary>
		/// The form registers itself as an application message filter so that PreFilterMessage sees
		/// messages. Dispose removes it again, so the application's filter list stops referring to
		/// the disposed form.
		/// </summary>
		public MainForm(CommonData AppDataIn)
		{
			AppData = AppDataIn;
			mInkCtrl = AppData.mInkCtrl;
			// the registered "data changed" message (RegisterWindowMessage has no Mono counterpart)
			iMsgDataChg = 0xC000;
			InitializeComponent();
			CurrentNote = new NoteEdit();
			Application.AddMessageFilter(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Application.RemoveMessageFilter(this);
				ReleaseResources();
			}
			base.Dispose(disposing);
		}

		// a message posted to the form: PreFilterMessage handles it from the message loop
		private void PostMsg(int Msg)
		{
			// BeginInvoke queues the delegate on the form's message loop. The message is therefore
			// handled only after the current handler, such as Load, has returned. This needs the
			// window handle to exist.
			BeginInvoke((MethodInvoker)delegate
			{
				Message m = Message.Create(this.Handle, Msg, IntPtr.Zero, IntPtr.Zero);
				PreFilterMessage(ref m);
			});
		}

		#region Form Events
		/// <summary>
		/// The toolbar layout is loaded first because the rest of Load looks up tools by key in
		/// BarMgr.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			IDateAction Prd = null;
			ViewStyle eView = AppData.AppConf.GetViewStyle();

			LoadToolbarLayout();
			InitMonthMenu((PopupMenuTool)BarMgr.Tools["MonthPopup"]);

			// A saved window size is applied only when it has a positive width and height, so the
			// designer's size is kept otherwise.
			if (AppData.AppConf.WinBound.Width > 0 && AppData.AppConf.WinBound.Height > 0)
			{
				this.Bounds = AppData.AppConf.WinBound;
				if (AppData.AppConf.WinState == FormWindowState.Maximized)
					this.WindowState = FormWindowState.Maximized;
			}

			// A custom period view without a saved start falls back to Week.
			if (eView == ViewStyle.Period)
			{
				if (AppData.AppConf.CustStart != DateTime.MinValue)
				{
					Prd = new PeriodCustom();
					Prd.SetPeriod(AppData.AppConf.CustStart, AppData.AppConf.CustEnd);
				}
				else
					eView = ViewStyle.Week;
			}
			SetViewStyle(eView, Prd);
			// InitializeChecked sets the state button without raising its click, so restoring the
			// menu state does not run OnViewMenu again.
			switch (eView)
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
			if (AppData.AppConf.GetListStyle() == ListStyle.CalendarStyle)
				((StateButtonTool)BarMgr.Tools["CalStyle"]).InitializeChecked(true);
			else
				((StateButtonTool)BarMgr.Tools["ListStyle"]).InitializeChecked(true);

			this.DatePanel.Text = GetDateStr();
			LoadDockLayout();
			DropCal.ShowWeekNumbers = AppData.AppConf.IsShowWeekNum();
			TrayIcon.Visible = AppData.AppConf.UseSysTray;
			LoadData(true);

			// The layout message is posted last, so it is handled after Load finishes and the grid
			// is already bound to data.
			PostMsg(PM_LOADLAYOUT);
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveNote();
			// Bounds are saved only in the normal state, so closing while maximized keeps the
			// earlier restore size. The state is saved unless minimized, so a minimized close
			// reopens as it was before.
			if (this.WindowState == FormWindowState.Normal)
				AppData.AppConf.WinBound = this.Bounds;
			if (this.WindowState != FormWindowState.Minimized)
				AppData.AppConf.WinState = this.WindowState;
			SaveToolbarLayout();
			SaveDockLayout();
			AppData.AppConf.Save();
		}

		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			MTimer.Enabled = false;
			TrayIcon.Visible = false;
		}

		private void MainForm_Resize(object sender, EventArgs e)
		{
			// The window goes to the tray only when both the tray icon and minimize-to-tray
			// options are on.
			if (this.WindowState == FormWindowState.Minimized && AppData.AppConf.UseSysTray && AppData.AppConf.MinimizeToTray)
				Hide();
		}

		private void TrayIcon_DoubleClick(object sender, EventArgs e)
		{
			OnTrayMenu("TrayOpen");
		}
		#endregion

		#region Menu Events
		private void BarMgr_ToolClick(object sender, ToolClickEventArgs e)
		{
			string Key = e.Tool.Key;

			// Every key is offered to each menu handler in turn. OnViewMenu below ignores keys it
			// does not match.
			OnFileMenu(Key);
			OnToolMenu(Key);
			OnHelpMenu(Key);
			OnRowMenu(Key);
			OnEditMenu(Key);
			OnMonthMenu(Key);
			OnTrayMenu(Key);
			OnViewMenu(Key);
		}

		private void TimerBarMgr_ToolClick(object sender, ToolClickEventArgs e)
		{
			OnTimerMenu(e.Tool.Key);
		}

		private void BarMgr_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
		{
			// The row popup is cancelled when no entry is selected. Status values are compared by
			// order. Billed is checked once the status is at least Billed but can be toggled from
			// Billable up, and Paid can be toggled once the entry is billed. Note commands need a
			// non-null note.
			if (string.Compare(e.Tool.Key, "GridPopup") == 0)
			{
				DataRow Row = GetSelectedEntry();
				if (Row == null)
				{
					e.Cancel = true;
					return;
				}
				int HasStatus = Convert.ToInt32(Row["Status"]);
				BarMgr.BeginUpdate();
				((StateButtonTool)BarMgr.Tools["Mark1Billed"]).InitializeChecked(HasStatus >= (int)EntryStatus.Billed);
				BarMgr.Tools["Mark1Billed"].SharedProps.Enabled = HasStatus >= (int)EntryStatus.Billable;
				((StateButtonTool)BarMgr.Tools["Mark1Paid"]).InitializeChecked(HasStatus >= (int)EntryStatus.Paid);
				BarMgr.Tools["Mark1Paid"].SharedProps.Enabled = HasStatus >= (int)EntryStatus.Billed;
				BarMgr.Tools["ExpNotes"].SharedProps.Enabled = !Convert.IsDBNull(Row["Notes"]);
				BarMgr.Tools["ClearNote"].SharedProps.Enabled = !Convert.IsDBNull(Row["Notes"]);
				BarMgr.EndUpdate();
			}
			else if (string.Compare(e.Tool.Key, "File") == 0)
			{
				// Saving a layout needs a current layout name.
				BarMgr.Tools["SaveLayout"].SharedProps.Enabled = AppData.AppConf.CurLayoutName != null;
			}
		}

		// View commands
		private void OnViewMenu(string Key)
		{
			CustomPrdForm PrdDlg = null;
			bool bChecked;

			if (string.CompareOrdinal(Key, "Day") == 0)
				SetViewStyle(ViewStyle.Day, null);
			else if (string.CompareOrdinal(Key, "Week") == 0)
				SetViewStyle(ViewStyle.Week, null);
			else if (string.CompareOrdinal(Key, "Month") == 0)
				SetViewStyle(ViewStyle.Month, null);
			else if (string.CompareOrdinal(Key, "CustPrd") == 0 || string.CompareOrdinal(Key, "ChangeCustPrd") == 0)
			{
				// This branch serves both the first choice and a later change of a custom period.
				PrdDlg = new CustomPrdForm(AppData);
				if (PrdDlg.ShowDialog(this) == DialogResult.OK)
				{
					// A custom period is shown only in list style, so calendar style is switched
					// off and its control removed before the period is applied.
					if (AppData.AppConf.GetListStyle() == ListStyle.CalendarStyle)
					{
						AppData.AppConf.SetListStyle(ListStyle.DefaultStyle);
						DestroyCalCtrl();
						((StateButtonTool)BarMgr.Tools["ListStyle"]).InitializeChecked(true);
					}
					AppData.AppConf.CustStart = PrdDlg.Prd.GetStart();
					// Only the date part of the end is stored.
					AppData.AppConf.CustEnd = PrdDlg.Prd.GetEnd().Date;
					SetViewStyle(ViewStyle.Period, PrdDlg.Prd);
				}
				else if (AppData.AppConf.GetViewStyle() != ViewStyle.Period)
				{
					// back to the style still in force
					((StateButtonTool)BarMgr.Tools[AppData.AppConf.GetViewStyle().ToString()]).InitializeChecked(true);
				}
			}
			else if (string.CompareOrdinal(Key, "Today") == 0)
				DatePrd.Today();
			else if (string.CompareOrdinal(Key, "Prev") == 0)
				DatePrd.Previous();
			else if (string.CompareOrdinal(Key, "Next") == 0)
				DatePrd.Next();
			else if (string.CompareOrdinal(Key, "ListStyle") == 0 || string.CompareOrdinal(Key, "CalStyle") == 0)
			{
				SaveNote();
				// After either branch, the start moves to the period's middle day. For a
				// Monday-to-Sunday week, (End - Start).Days is 6, half is 3, so SetStart gets
				// Thursday.
				if (string.CompareOrdinal(Key, "CalStyle") == 0)
				{
					AppData.AppConf.SetListStyle(ListStyle.CalendarStyle);
					DestroyCalCtrl();
					CreateCalCtrl();
				}
				else
				{
					AppData.AppConf.SetListStyle(ListStyle.DefaultStyle);
					DestroyCalCtrl();
				}
				// the week may start on another day in calendar style: stay on the period's middle day
				DatePrd.SetStart(DatePrd.GetStart().AddDays((DatePrd.GetEnd() - DatePrd.GetStart()).Days / 2));
			}
			else if (string.CompareOrdinal(Key, "ViewExpenses") == 0)
			{
				// The expense dialog opens on the current period start and gets the same
				// data-changed message number.
				ExpenseViewForm ExpDlg = new ExpenseViewForm(AppData, DatePrd.GetStart(), iMsgDataChg);
				ExpDlg.ShowDialog(this);
			}
			else if (string.CompareOrdinal(Key, "Timers") == 0 || string.CompareOrdinal(Key, "QuickSum") == 0 || string.CompareOrdinal(Key, "InkNote") == 0)
			{
				// Pane keys equal their tool keys. Opening the summary refreshes it, and opening
				// the note pane loads the selected entry's note.
				bChecked = ((StateButtonTool)BarMgr.Tools[Key]).Checked;
				DockMgr.PaneFromKey(Key).Closed = !bChecked;
				if (bChecked && string.CompareOrdinal(Key, "QuickSum") == 0)
					RefreshSumView();
				if (bChecked && string.CompareOrdinal(Key, "InkNote") == 0)
					LoadNote(NoteOrigin.EntryNote);
			}
			else if (string.CompareOrdinal(Key, "AllowFilter") == 0)
			{
				bChecked = ((StateButtonTool)BarMgr.Tools[Key]).Checked;
				// As in the expense view, filtering skips the icon and notes columns. Turning it
				// off also clears the Status filter and disables the status commands.
				foreach (UltraGridColumn ACol in MainGrid.DisplayLayout.Bands[0].Columns)
				{
					if (string.Compare(ACol.Key, "EntryIcon") != 0 && string.Compare(ACol.Key, "Notes") != 0)
						ACol.AllowRowFiltering = bChecked ? DefaultableBoolean.True : DefaultableBoolean.False;
				}
				if (!bChecked)
					MainGrid.DisplayLayout.Bands[0].ColumnFilters["Status"].FilterConditions.Clear();
				BarMgr.Tools["ClearFilters"].SharedProps.Enabled = bChecked;
				BarMgr.Tools["UnpaidSt"].SharedProps.Enabled = bChecked;
				BarMgr.Tools["BilledSt"].SharedProps.Enabled = bChecked;
				BarMgr.Tools["PaidSt"].SharedProps.Enabled = bChecked;
				BarMgr.Tools["NonBillSt"].SharedProps.Enabled = bChecked;
			}
			else if (string.CompareOrdinal(Key, "ClearFilters") == 0)
				MainGrid.DisplayLayout.Bands[0].ColumnFilters["Status"].FilterConditions.Clear();
			else if (string.CompareOrdinal(Key, "NonBillSt") == 0)
				FilterStatus(EntryStatus.NonBillable);
			else if (string.CompareOrdinal(Key, "UnpaidSt") == 0)
				FilterStatus(EntryStatus.Billable);
			else if (string.CompareOrdinal(Key, "BilledSt") == 0)
				FilterStatus(EntryStatus.Billed);
			else if (string.CompareOrdinal(Key, "PaidSt") == 0)
				FilterStatus(EntryStatus.Paid);
			else if (string.CompareOrdinal(Key, "ChooseCol") == 0)
				MainGrid.ShowColumnChooser();
			else if (string.CompareOrdinal(Key, "ExpandAll") == 0)
				MainGrid.Rows.ExpandAll(true);
			else if (string.CompareOrdinal(Key, "CollapseAll") == 0)
				MainGrid.Rows.CollapseAll(true);
			else if (string.CompareOrdinal(Key, "SumViewRefresh") == 0)
				RefreshSumView();
			else if (string.CompareOrdinal(Key, "ExpSumCsv") == 0)
			{
				AppRes localizer = new AppRes();
				// A cancelled save dialog ends the command before any file is touched.
				FileDlgSupport.SaveFileDialog saveFile = new FileDlgSupport.SaveFileDialog();
				saveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				saveFile.DefaultExt = "csv";
				saveFile.Filter = localizer.GetString("CsvFilter");
				if (saveFile.ShowDialog(this) == DialogResult.Cancel)
					return;
				try
				{
					using (StreamWriter Out = new StreamWriter(saveFile.FileName))
					{
						foreach (ListViewItem AItem in SumView.Items)
						{
							StringBuilder Line = new StringBuilder();
							foreach (ListViewItem.ListViewSubItem ASub in AItem.SubItems)
							{
								if (Line.Length > 0)
									Line.Append(',');
								// Each cell is quoted, with inner quotes doubled. A row becomes
								// "Total Hours","8.00","" because SubItems starts with the item's
								// own text.
								Line.AppendFormat("\"{0}\"", ASub.Text.Replace("\"", "\"\""));
							}
							Out.WriteLine(Line.ToString());
						}
					}
				}
				catch (Exception er)
				{
					// Write errors are shown to the user and not rethrown.
					MessageBox.Show(er.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		// show the entries of one status only
		private void FilterStatus(EntryStatus Status)
		{
			// The same one-status range as the expense view: value n keeps n <= Status < n+1.
			ColumnFilter StatFilter = MainGrid.DisplayLayout.Bands[0].ColumnFilters["Status"];
			StatFilter.FilterConditions.Clear();
			StatFilter.FilterConditions.Add(FilterComparisionOperator.GreaterThanOrEqualTo, (byte)Status);
			StatFilter.FilterConditions.Add(FilterComparisionOperator.LessThan, (byte)(Status + 1));
		}
		#endregion

		#region Data
		// fill the grid (and the calendar) with the entries of the period
		private void LoadData(bool bNewPeriod)
		{
			DataSet MyDs = null;
			DataTable Tbl = null;
			UltraGridRow Row0 = null;
			long CurID = -1;
			DataRow OldRow = null;

			// Any note being edited is saved before the grid rows it belongs to are replaced.
			Cursor.Current = Cursors.WaitCursor;
			SaveNote();
			OldRow = GetSelectedEntry();
			// The selected entry's ID is kept only when reloading the same period and the row is
			// still live, so the selection can be restored after rebinding.
			if (!bNewPeriod && OldRow != null && OldRow.RowState != DataRowState.Deleted && OldRow.RowState != DataRowState.Detached)
				CurID = Convert.ToInt64(OldRow["EntryID"]);

			DateTime Start = DatePrd.GetStart();
			DateTime End = DatePrd.GetEnd();
			// The start is formatted as a date and the end as a date and time, inside a BETWEEN
			// filter on EntryDate.
			MyDs = AppData.dbData.GetReportData("EntryDate BETWEEN '" + Start.ToString(DataAccess.GetSqlDateFormat()) +
								"' AND '" + End.ToString(DataAccess.GetSqlDateTimeFormat()) + "'");
			Tbl = MyDs.Tables[0];
			// EntryID becomes the table's key. The DateOfEntry column is renamed for display, and
			// three columns are added that the query does not return.
			Tbl.PrimaryKey = new DataColumn[] { Tbl.Columns["EntryID"] };
			Tbl.Columns["DateOfEntry"].ColumnName = "Entry Date";
			Tbl.Columns.Add("End", typeof(DateTime));
			Tbl.Columns.Add("Amount", typeof(double));
			Tbl.Columns.Add("EntryIcon", typeof(Bitmap));
			foreach (DataRow Row in Tbl.Rows)
			{
				// SetEntryDataRow fills each row's derived values from a DataRec of that row. The
				// icon comes from the status image list.
				SetEntryDataRow(Row, new DataRec(Row));
				Row["EntryIcon"] = this.StateIm.Images[GetStatusIconIndex(Row)];
			}
			// AcceptChanges marks every row as unchanged, so the filled-in columns are not treated
			// as edits.
			Tbl.AcceptChanges();

			MainGrid.DataMember = "Entries";
			MainGrid.DataSource = MyDs;
			// If the previous entry cannot be found again, or this is a new period, the first row
			// is activated, selected and expanded into view.
			if (CurID == -1 || !FindGridRow(MainGrid.GetRow(ChildRow.First), CurID))
			{
				Row0 = MainGrid.GetRow(ChildRow.First);
				if (Row0 != null)
				{
					MainGrid.ActiveRow = Row0;
					Row0.Selected = true;
					Row0.ExpandAncestors();
				}
			}

			// The calendar is filled only when calendar style is active.
			if (CalInfo != null)
				LoadCalData(Tbl);

			LoadNote(NoteOrigin.EntryNote);
			// The summary is rebuilt only while its pane is open.
			if (!DockMgr.PaneFromKey("QuickSum").Closed)
				RefreshSumView();
			Cursor.Current = Cursors.Default;
		}

		// the entries as calendar appointments, and the calendar on the period
		private void LoadCalData(DataTable Tbl)
		{
			Appointment ACalEntry = null;

			// CurRow is cleared because the appointments that referred to the old rows are
			// removed.
			CurRow = null;
			CalInfo.Appointments.Clear();
			foreach (DataRow Row in Tbl.Rows)
			{
				DateTime StartTime = Convert.ToDateTime(Row["EntryDate"]);
				// Entries with a start time become timed appointments lasting the entry's duration
				// in minutes. Entries without one become all-day events.
				if (!Convert.IsDBNull(Row["Start"]))
					ACalEntry = CalInfo.Appointments.Add(StartTime, StartTime.AddMinutes(new DataRec(Row).GetDurationMinutes()), GetCalEntryLine(Row));
				else
				{
					ACalEntry = CalInfo.Appointments.Add(StartTime, GetCalEntryLine(Row));
					ACalEntry.AllDayEvent = true;
				}
				// The Tag holds the row, which CalInfo_AfterSelectedAppointmentsChange reads back.
				ACalEntry.Tag = Row;
				// Appearances were added in status order, so the Status value selects its colour.
				ACalEntry.Appearance = this.CalLook.Appearances[Convert.ToByte(Row["Status"])];
			}
			CalInfo.ActivateDay(DatePrd.GetStart());
		}

		private int GetStatusIconIndex(DataRow ARow)
		{
			// The status value also serves as the index into the status image list.
			return Convert.ToInt32(ARow["Status"]);
		}

		// the period's totals per status in the quick summary pane
		private void RefreshSumView()
		{
			// Sums hours and amounts per status from the bound table, skipping deleted rows, then
			// writes totals and shares into SumView.
			double[] Hours = new double[4];
			double[] Amounts = new double[4];
			double TotHours = 0, TotAmount = 0;
			string[] Names = { "Non Billable", "Billable", "Billed", "Paid" };
			ListViewItem AItem = null;
			DataSet MyDs = MainGrid.DataSource as DataSet;

			if (MyDs == null)
				return;
			foreach (DataRow Row in MyDs.Tables[0].Rows)
			{
				if (Row.RowState == DataRowState.Deleted)
					continue;
				int i = Convert.ToInt32(Row["Status"]);
				Hours[i] += Convert.ToDouble(Row["Duration"]);
				if (!Convert.IsDBNull(Row["Amount"]))
					Amounts[i] += Convert.ToDouble(Row["Amount"]);
			}
			for (int i = 0; i < 4; i++)
			{
				TotHours += Hours[i];
				TotAmount += Amounts[i];
			}

			SumView.BeginUpdate();
			SumView.Items.Clear();
			AItem = SumView.Items.Add("Total Hours");
			AItem.SubItems.Add(TotHours.ToString("f2"));
			AItem.SubItems.Add(string.Empty);
			for (int i = 0; i < 4; i++)
			{
				AItem = SumView.Items.Add(Names[i] + " Hours");
				AItem.SubItems.Add(Hours[i].ToString("f2"));
				// Shares are blank when the total is zero. For example, 6 of 8 hours shows as 75
				// %.
				AItem.SubItems.Add(TotHours > 0 ? (Hours[i] / TotHours).ToString("p0") : string.Empty);
			}
			AItem = SumView.Items.Add("Total Amount");
			AItem.SubItems.Add(TotAmount.ToString("f2"));
			AItem.SubItems.Add(string.Empty);
			// Amount rows start at index 1, so no Non Billable amount row is listed, though
			// Amounts[0] is still in the total.
			for (int i = 1; i < 4; i++)
			{
				AItem = SumView.Items.Add(Names[i] + " Amount");
				AItem.SubItems.Add(Amounts[i].ToString("f2"));
				AItem.SubItems.Add(TotAmount > 0 ? (Amounts[i] / TotAmount).ToString("p0") : string.Empty);
			}
			SumView.EndUpdate();
		}

		private void ViewDateChanged()
		{
			// A date change always reloads as a new period, so the old selection is not kept.
			this.DatePanel.Text = GetDateStr();
			LoadData(true);
		}
		#endregion

		#region Calendar
		// the day, week or month calendar in place of the grid
		private void CreateCalCtrl()
		{
			Control CalCtrl = null;

			// A fresh info and look object is created per control, and DestroyCalCtrl disposes
			// both.
			CalInfo = new UltraCalendarInfo();
			CalLook = new UltraCalendarLook();
			// One appearance is added per status, in value order, with its own background colour.
			for (int i = 0; i <= (int)EntryStatus.Paid; i++)
			{
				Infragistics.Win.Appearance ALook = CalLook.Appearances.Add(((EntryStatus)i).ToString());
				ALook.BackColor = i == 0 ? Color.LightGray : i == 1 ? Color.LightYellow : i == 2 ? Color.LightSkyBlue : Color.LightGreen;
			}
			CalInfo.AfterSelectedAppointmentsChange += new EventHandler(CalInfo_AfterSelectedAppointmentsChange);

			// Day and Week get their own views. Any other style, including Month and Period, gets
			// the month view.
			switch (AppData.AppConf.GetViewStyle())
			{
				case ViewStyle.Day:
					DayView = new UltraDayView();
					DayView.CalendarInfo = CalInfo;
					DayView.CalendarLook = CalLook;
					CalCtrl = DayView;
					break;
				case ViewStyle.Week:
					WeekView = new UltraWeekView();
					WeekView.CalendarInfo = CalInfo;
					WeekView.CalendarLook = CalLook;
					CalCtrl = WeekView;
					break;
				default:
					MonthView = new UltraMonthViewSingle();
					MonthView.CalendarInfo = CalInfo;
					MonthView.CalendarLook = CalLook;
					CalCtrl = MonthView;
					break;
			}
			CalCtrl.Dock = DockStyle.Fill;
			// Double-clicking an appointment edits the entry the same way the grid does.
			CalCtrl.DoubleClick += new EventHandler(MainGrid_DoubleClickRow);
			CalCtrl.MouseUp += new MouseEventHandler(CalCtrl_MouseUp);
			// The grid is hidden while the calendar fills the panel. The drop-down calendar is
			// raised so it stays above.
			MainGrid.Visible = false;
			MainForm_Fill_Panel.Controls.Add(CalCtrl);
			CalCtrl.BringToFront();
			DropCal.BringToFront();
		}

		private void DestroyCalCtrl()
		{
			// Each view that exists is removed and disposed. Missing ones are skipped, so this can
			// run when no calendar was created.
			Control[] Views = { DayView, WeekView, MonthView };

			foreach (Control CalCtrl in Views)
			{
				if (CalCtrl != null)
				{
					MainForm_Fill_Panel.Controls.Remove(CalCtrl);
					CalCtrl.Dispose();
				}
			}
			DayView = null;
			WeekView = null;
			MonthView = null;
			if (CalInfo != null)
				CalInfo.Dispose();
			if (CalLook != null)
				CalLook.Dispose();
			CalInfo = null;
			CalLook = null;
			CurRow = null;
			MainGrid.Visible = true;
		}

		private void CalInfo_AfterSelectedAppointmentsChange(object sender, EventArgs e)
		{
			// The first selected appointment's row becomes the current entry, or none when nothing
			// is selected.
			CurRow = CalInfo.SelectedAppointments.Count > 0 ? (DataRow)CalInfo.SelectedAppointments[0].Tag : null;
			LoadNote(NoteOrigin.EntryNote);
		}

		private void CalCtrl_MouseUp(object sender, MouseEventArgs e)
		{
			if (DropCal.Visible)
				DropCal.Hide();
			// A right click opens the row popup only when an appointment is selected.
			if (e.Button == MouseButtons.Right && CurRow != null)
				BarMgr.ShowPopup("GridPopup");
		}
		#endregion

		#region Control Events
		private void SumView_Resize(object sender, EventArgs e)
		{
			// Column widths are 44 %, 32 % and 22 % of the width left after the scrollbar, minus
			// 1, for the three summary columns. For example, width 317 with a 17-pixel scrollbar
			// gives 131, 95 and 65.
			int[] diff = { 44, 32, 22 };
			int Index = 0;
			int SubW = SumView.Size.Width - SystemInformation.VerticalScrollBarWidth;

			foreach (ColumnHeader AHeader in SumView.Columns)
			{
				AHeader.Width = SubW * diff[Index] / 100 - 1;
				Index++;
			}
		}

		private void NoteBox_MouseUp(object sender, MouseEventArgs e)
		{
			if (DropCal.Visible)
				DropCal.Hide();
		}

		// the format buttons follow the selection
		private void NoteBox_SelectionChanged(object sender, EventArgs e)
		{
			// SelectionFont is null when the selection mixes fonts, and then the style buttons are
			// left unchanged.
			Font SelFont = NoteBox.SelectionFont;

			if (SelFont != null)
			{
				((StateButtonTool)BarMgr.Tools["Bold"]).InitializeChecked(SelFont.Bold);
				((StateButtonTool)BarMgr.Tools["Italic"]).InitializeChecked(SelFont.Italic);
				((StateButtonTool)BarMgr.Tools["Underline"]).InitializeChecked(SelFont.Underline);
				((StateButtonTool)BarMgr.Tools["Strikethrough"]).InitializeChecked(SelFont.Strikeout);
			}
			// Exactly one alignment button is checked. Left also covers any value other than
			// centre or right.
			switch (NoteBox.SelectionAlignment)
			{
				case HorizontalAlignment.Center:
					((StateButtonTool)BarMgr.Tools["CentreA"]).InitializeChecked(true);
					break;
				case HorizontalAlignment.Right:
					((StateButtonTool)BarMgr.Tools["RightA"]).InitializeChecked(true);
					break;
				default:
					((StateButtonTool)BarMgr.Tools["LeftA"]).InitializeChecked(true);
					break;
			}
		}

		private void NoteBox_Enter(object sender, EventArgs e)
		{
			NoteBox_SelectionChanged(sender, e);
		}

		private void NoteBox_Leave(object sender, EventArgs e)
		{
			// Leaving the note box saves the note.
			SaveNote();
		}

		private void TimerList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The timer commands need a selected timer. Selecting one also syncs the pause button
			// and loads that timer's note.
			bool bSel = TimerList.SelectedItems.Count > 0;

			TimerBarMgr.Tools["Pause"].SharedProps.Enabled = bSel;
			TimerBarMgr.Tools["Done"].SharedProps.Enabled = bSel;
			TimerBarMgr.Tools["Cancel"].SharedProps.Enabled = bSel;
			TimerBarMgr.Tools["EditTimer"].SharedProps.Enabled = bSel;
			if (bSel)
			{
				((StateButtonTool)TimerBarMgr.Tools["Pause"]).InitializeChecked(((TimerData)TimerList.SelectedItems[0].Tag).bPaused);
				LoadNote(NoteOrigin.TimerNote);
			}
		}

		private void TimerList_Click(object sender, EventArgs e)
		{
			// Clicking the already-selected timer raises no selection change, so the timer note is
			// reloaded here if another note was loaded meanwhile.
			if (TimerList.SelectedItems.Count > 0 && CurrentNote.Origin != NoteOrigin.TimerNote)
				LoadNote(NoteOrigin.TimerNote);
		}

		// count the running timers on, the paused ones count break time
		private void MTimer_Tick(object sender, EventArgs e)
		{
			DateTime Now = DateTime.Now;
			int iSec = (int)(Now - LastTime).TotalSeconds;
			TimerData TData = null;

			// The ticker stops itself once no timers remain.
			if (TimerList.Items.Count == 0)
			{
				MTimer.Enabled = false;
				return;
			}
			if (iSec < 1)
				return;
			// LastTime moves on by whole seconds only, so the remainder carries over. If 1.7 s
			// have passed, 1 s is counted and 0.7 s stays for the next tick.
			LastTime = LastTime.AddSeconds(iSec);
			foreach (ListViewItem AItem in TimerList.Items)
			{
				TData = (TimerData)AItem.Tag;
				// Stopped timers are left alone. Paused ones add to their break time instead of
				// their duration.
				if (TData.bStopped)
					continue;
				if (TData.bPaused)
					TData.iBreakSec += iSec;
				else
					TData.iDurSec += iSec;
				// Hours are not wrapped, so 100 hours shows as 100:00:00.
				AItem.Text = String.Format("{0:00}:{1:00}:{2:00}", (TData.iDurSec / 3600), ((TData.iDurSec / 60) % 60), (TData.iDurSec % 60));
				AItem.SubItems[1].Text = String.Format("{0:00}:{1:00}:{2:00}", (TData.iBreakSec / 3600), ((TData.iBreakSec / 60) % 60), (TData.iBreakSec % 60));
			}
		}

		private void DropCal_DateSelected(object sender, DateRangeEventArgs e)
		{
			DropCal.Visible = false;
			// Setting the period start raises the date change that reloads the data.
			DatePrd.SetStart(e.Start);
		}

		private void DatePanel_MouseClick(object sender, MouseEventArgs e)
		{
			PopupMenuTool AMenu = null;
			Point PtNewLoc;

			// A click while the drop-down calendar is open only closes it. Otherwise only the left
			// half of the panel reacts, and never in a custom period.
			if (DropCal.Visible)
			{
				DropCal.Visible = false;
			}
			else if (AppData.AppConf.GetViewStyle() != ViewStyle.Period && e.X < this.DatePanel.Width / 2)
			{
				// Month view picks a month from the popup below the panel. Day and week views show
				// the date picker there.
				if (AppData.AppConf.GetViewStyle() == ViewStyle.Month)
				{
					PtNewLoc = this.DatePanel.Location;
					PtNewLoc.Y = PtNewLoc.Y + this.DatePanel.Height;
					AMenu = (PopupMenuTool)BarMgr.Tools["MonthPopup"];
					UpdateMonthMenu(AMenu);
					AMenu.ShowPopup(this.MainForm_Fill_Panel.PointToScreen(PtNewLoc));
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

		private void DockMgr_AfterPaneButtonClick(object sender, PaneButtonEventArgs e)
		{
			// Closing a pane from its own button unchecks the matching menu button, whose key is
			// the pane key.
			if (e.Button == PaneButton.Close)
			{
				((StateButtonTool)BarMgr.Tools[e.Pane.Key]).InitializeChecked(e.Pane.IsVisible);
			}
		}
		#endregion

		#region Grid Events
		private void MainGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			EmbeddableImageRenderer ImgRend = null;

			// Long cell text is cut with an ellipsis.
			this.MainGrid.DisplayLayout.Override.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;
			foreach (UltraGridColumn ACol in e.Layout.Bands[0].Columns)
			{
				switch (ACol.Key)
				{
					// Internal columns are hidden, kept out of the column chooser and excluded
					// from row filtering.
					case "EntryID":
					case "EntryDate":
					case "Status":
					case "RateType":
					case "Notes":
					case "EntryUpdated":
						ACol.Hidden = true;
						ACol.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
						ACol.AllowRowFiltering = DefaultableBoolean.False;
						break;
					case "Start":
					case "End":
						ACol.Format = "t";
						ACol.CellAppearance.TextHAlign = HAlign.Right;
						break;
					case "Duration":
					case "BreakTime":
					case "Rate":
					case "Amount":
						ACol.Format = "f2";
						ACol.CellAppearance.TextHAlign = HAlign.Right;
						break;
					case "Currency":
						ACol.Width = 55;
						break;
					case "Entry Date":
					case "DatePaid":
						ACol.Format = "d";
						break;
					case "Custom1":
						ACol.Header.Caption = AppData.AppConf.Custom1Desc;
						break;
					case "Custom2":
						ACol.Header.Caption = AppData.AppConf.Custom2Desc;
						break;
					case "Custom3":
						ACol.Header.Caption = AppData.AppConf.Custom3Desc;
						break;
					// The status icon column shows images through an image renderer, has no
					// caption and sits first.
					case "EntryIcon":
						ACol.Header.Appearance.Image = this.MiscIm.Images[0];
						ACol.Header.Caption = string.Empty;
						ACol.Header.VisiblePosition = 0;
						ACol.Width = 20;
						ImgRend = new EmbeddableImageRenderer();
						ImgRend.DrawBorderShadow = false;
						ACol.Editor = ImgRend;
						ACol.AllowRowFiltering = DefaultableBoolean.False;
						break;
				}
			}
			// Entry Date is placed right after the icon column.
			e.Layout.Bands[0].Columns["Entry Date"].Header.VisiblePosition = 1;
		}

		private void MainGrid_DoubleClickRow(object sender, EventArgs e)
		{
			EditEntry();
		}

		private void MainGrid_BeforeColumnChooserDisplayed(object sender, BeforeColumnChooserDisplayedEventArgs e)
		{
			// the chooser lists the columns InitializeLayout leaves in it
			if (DropCal.Visible)
				DropCal.Hide();
		}

		private void MainGrid_AfterRowActivate(object sender, EventArgs e)
		{
			// Edit and Delete are usable only while a row is active. The note follows the active
			// row.
			bool bSel = this.MainGrid.ActiveRow != null;

			BarMgr.Tools["EditEntry"].SharedProps.Enabled = bSel;
			BarMgr.Tools["Delete"].SharedProps.Enabled = bSel;
			LoadNote(NoteOrigin.EntryNote);
		}

		private void MainGrid_MouseUp(object sender, MouseEventArgs e)
		{
			UltraGridCell Cell = null;
			UIElement UIObj = null;

			if (DropCal.Visible)
				DropCal.Hide();
			if (e.Button == MouseButtons.Right)
			{
				// A right click acts only over a cell. Its row is activated and selected before
				// the popup, so the popup commands apply to that row.
				UIObj = this.MainGrid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
				if (UIObj != null)
					Cell = UIObj.GetContext(typeof(UltraGridCell)) as UltraGridCell;
				if (Cell != null)
				{
					this.MainGrid.ActiveRow = Cell.Row;
					Cell.Row.Selected = true;
					BarMgr.ShowPopup("GridPopup");
				}
			}
		}

		private void MainGrid_KeyUp(object sender, KeyEventArgs e)
		{
			// The menu key opens the popup at the lower left of the active row. Delete uses the
			// same path as the popup's Delete command.
			if (e.KeyCode == Keys.Apps && this.MainGrid.ActiveRow != null)
			{
				Rectangle SelRect = this.MainGrid.ActiveRow.GetUIElement().Rect;
				BarMgr.ShowPopup("GridPopup", this.MainGrid.PointToScreen(new Point(SelRect.Left, SelRect.Bottom)));
			}
			else if (e.KeyCode == Keys.Delete && this.MainGrid.ActiveRow != null)
				OnRowMenu("Delete");
		}
		#endregion
	}
}
