/*
 * Routes command keys from the timer bar, the month menu, the edit toolbar and the tray menu to
 * actions on the timer list, the note editor, the displayed date period and the expense dialogs.
 * Timer commands work on the selected ListView row, whose Tag holds its TimerData; finishing a
 * timer saves the open note, fills a DataRec from the row's columns and the timer's second
 * counters, removes the row and passes the record to AddEntry. Notes move between NoteBox and
 * storage through SaveNote and LoadNote, which share CurrentNote. LoadNote calls SaveNote first,
 * so pending edits are written to the old origin before CurrentNote is repointed. SetViewStyle
 * replaces DatePrd and hooks its DateChanged event, and GetDateStr formats that period for
 * display.
 */
namespace TimeBiller
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
	using Infragistics.Win.UltraWinDock;
	using Infragistics.Win.UltraWinToolbars;
	using CustomControls.TaskDialog;
	using InkSupport;

	internal partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		#region Timer Events

		// Timer bar commands
		private void OnTimerMenu(string Key)
		{
			TimerData a_Tmr;
			DataRec	a_Entry;

			TimerData	cTmr;
			ListViewItem cItem,vItem;
			EditTimerForm teFrm;
			TaskDialog	ddTask;
			AppRes		aRes;
			ListViewItem aItem;
			TimerData	aTmr;

			aItem = null;
			aTmr = null;
			aRes = null;
			ddTask = null;
			cItem = null;
			cTmr = null;
			a_Entry = null;
			aRes = null;
			vItem = null;
			teFrm = null;
			aItem = null;
			a_Tmr = null;

			// new timer... easy one
			if (String.CompareOrdinal(Key, "AddTimer") == 0)
			{
				AddTimer(null);
			}
			// need to set the pause property in timer and change icon for listitem
			else if (String.CompareOrdinal(Key, "Pause") == 0)
			{
				// Needs a selected timer row, since SelectedItems[0] throws when the selection is
				// empty; the row's Tag must be a TimerData.
				aItem = TimerList.SelectedItems[0];
				aTmr = (TimerData) aItem.Tag;
				
				// Toggles the pause flag and swaps the row icon: image 0 marks a running timer and
				// image 1 a paused one.
				if (aTmr.bPaused == true)
				{
					aTmr.bPaused = false;
					aItem.ImageIndex = 0;
				}
				else
				{
					aTmr.bPaused = true;
					aItem.ImageIndex = 1;
				}
			}
				// need to write an entry and stop the timer
			else if (String.CompareOrdinal(Key, "Done") == 0)
			{
				// The confirmation is shown only when ConfirmTimerDone is set; answering No leaves
				// the timer untouched.
				if (AppData.AppConf.ConfirmTimerDone)
				{
					aRes = new AppRes();
					ddTask = new TaskDialog();
					ddTask.MainInstruction = string.Format(aRes.GetString("AskTimerDone"));
					ddTask.MainIcon = TaskDialogIcon.Warning;
					ddTask.WindowTitle = System.Windows.Forms.Application.SafeTopLevelCaptionFormat;
					ddTask.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
					
					if (ddTask.Show() == (int) System.Windows.Forms.DialogResult.No)
						goto L2;
				}
				
				// do this
				cItem = TimerList.SelectedItems[0];
				cTmr = (TimerData)cItem.Tag;
				// The timer is marked paused before the entry is built, as the Pause command does.
				cTmr.bPaused = true;
				// Pending note edits are written before the entry is taken; when the open note
				// belongs to this timer, SaveNote stores it in cTmr.Entry, so the note goes into
				// the entry added below.
				SaveNote();
				// A timer with no entry of its own gets a fresh DataRec; otherwise its existing
				// entry, with any saved note, is reused.
				if (cTmr.Entry == null)
					a_Entry = new DataRec();
				else
					a_Entry = cTmr.Entry;

				// Columns 3 to 6 of the row hold client, project, phase and task; columns 0 and 1
				// hold the duration and break text written by EditTimer.
				a_Entry.Client = cItem.SubItems[3].Text;
				a_Entry.Project = cItem.SubItems[4].Text;
				a_Entry.Phase = cItem.SubItems[5].Text;
				a_Entry.Task = cItem.SubItems[6].Text;
				// This moves the timer's own StartT forward by one second, and the entry's date
				// and time are taken from the moved value.
				cTmr.StartT = cTmr.StartT.AddSeconds(1);
				a_Entry.SetDateAndTime(cTmr.StartT);
				// Seconds become fractional hours, for example 5400 seconds / 3600 = 1.5 hours.
				a_Entry.SetDuration(((double) cTmr.iDurSec)/3600);
				// Break time is copied only for the Always and Count options, which both do the
				// same thing; any other option leaves the record's BreakTime as it already was.
				switch (AppData.AppConf.BreakTimeOption)
				{
					case BreakTimeStyle.Always:
						a_Entry.BreakTime = ((double) cTmr.iBreakSec)/3600;
						break;

					case BreakTimeStyle.Count:
						a_Entry.BreakTime = ((double) cTmr.iBreakSec)/3600;
						break;

					default:
						break;
				}
				// The row is removed before the entry is added, so the finished timer no longer
				// appears in the timer list.
				TimerList.Items.Remove(cItem);
				// Billable status and currency are set only when the configuration supplies a
				// default; otherwise the record keeps its own values.
				if (AppData.AppConf.IsBillableDefault())
					a_Entry.Status = EntryStatus.Billable;

				if (AppData.AppConf.GetDefaultCurrency() != null)
					a_Entry.Currency = AppData.AppConf.GetDefaultCurrency();

				AddEntry(a_Entry);
				// The removed row was the selection, so the per-timer commands are disabled.
				TimerBarMgr.Tools["Pause"].SharedProps.Enabled = false;
				TimerBarMgr.Tools["Done"].SharedProps.Enabled = false;
				TimerBarMgr.Tools["Cancel"].SharedProps.Enabled = false;
				TimerBarMgr.Tools["EditTimer"].SharedProps.Enabled = false;
			
			}
		// just delete the selected timer
		else if (String.CompareOrdinal(Key, "Cancel") == 0)
		{
		aRes = new AppRes();
		// No is the default button (Button2), and answering No keeps the timer.
		if (MessageBox.Show(aRes.GetString("StopTimer"), System.Windows.Forms.Application.SafeTopLevelCaptionFormat, 
					System.Windows.Forms.MessageBoxButtons.YesNo, 
					System.Windows.Forms.MessageBoxIcon.Question, 
					System.Windows.Forms.MessageBoxDefaultButton.Button2) == DialogResult.No)
				goto L2;
		
			vItem = TimerList.SelectedItems[0];
			TimerList.Items.Remove(vItem);

			// Reference comparison: if the note pane shows this timer's note, it is switched to
			// NoNote so CurrentNote no longer points at a removed timer. LoadNote saves first, so
			// pending edits go into the cancelled timer's entry before the box is cleared.
			if (vItem.Tag == CurrentNote.ATimer)
				LoadNote(NoteOrigin.NoNote);
			
				TimerBarMgr.Tools["Pause"].SharedProps.Enabled = false;
				TimerBarMgr.Tools["Done"].SharedProps.Enabled = false;
				TimerBarMgr.Tools["Cancel"].SharedProps.Enabled = false;
				TimerBarMgr.Tools["EditTimer"].SharedProps.Enabled = false;
			}
			else if (String.CompareOrdinal(Key, "EditTimer") == 0)
			{
				teFrm = new EditTimerForm();
				cItem = TimerList.SelectedItems[0];
				cTmr = (TimerData) cItem.Tag;
				teFrm.Dur = cTmr.iDurSec;
				teFrm.iBreak = cTmr.iBreakSec;
				// bStopped is set while the dialog is open and cleared afterwards, whether the
				// user chose OK or Cancel.
				cTmr.bStopped = true;
				if (teFrm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					cTmr.iDurSec = teFrm.Dur;
					// Formats seconds as hh:mm:ss, for example 3725 gives 3725/3600 = 1,
					// (3725/60)%60 = 2, 3725%60 = 5, so "01:02:05". Hours are not wrapped, so
					// 90000 seconds shows as "25:00:00".
					cItem.Text = String.Format("{0:00}:{1:00}:{2:00}", (cTmr.iDurSec/3600), ((cTmr.iDurSec/60)%60), (cTmr.iDurSec%60));
					cTmr.iBreakSec = teFrm.iBreak;
					cItem.SubItems[1].Text = String.Format("{0:00}:{1:00}:{2:00}", (cTmr.iBreakSec/3600), ((cTmr.iBreakSec/60)%60), (cTmr.iBreakSec%60));
				}
				cTmr.bStopped = false;
			}
			
			goto L2;
		 
		L2:
			return;
		}
		#endregion

		#region Date Change Events

		// Month Commands
		private void OnMonthMenu(string Key)
		{
			int n;
			int line;
			string[] mNames = null;
			string aMonth = null;
			line = 1;
			// Month keys are matched against the invariant abbreviated names ("Jan", "Feb", ...).
			// line counts from 1, so "Mar" calls GotoMonth(3).
			mNames = DateTimeFormatInfo.InvariantInfo.AbbreviatedMonthNames;
		
			for (n = 0; n < mNames.Length; n++)
			{
				aMonth = mNames[n];
				// String.Compare here is culture-sensitive and case-sensitive; a matched month
				// returns at once and skips the year checks.
				if (String.Compare(Key, aMonth) == 0)
				{
					GotoMonth(line);
					goto L2;
				}
					line++;
			}
			
			// The keys Year0 to Year6 take the year from their tool's caption; Convert.ToInt32
			// throws FormatException if the caption is not a number.
			if (String.CompareOrdinal(Key, "Year0") == 0)
			{
				GotoYear(Convert.ToInt32(BarMgr.Tools[Key].SharedProps.Caption));
			}
			else if (String.CompareOrdinal(Key, "Year1") == 0)
			{
				GotoYear(Convert.ToInt32(BarMgr.Tools[Key].SharedProps.Caption));
			}
			else if (String.CompareOrdinal(Key, "Year2") == 0)
			{
				GotoYear(Convert.ToInt32(BarMgr.Tools[Key].SharedProps.Caption));
			}
			else if (String.CompareOrdinal(Key, "Year3") == 0)
			{
				GotoYear(Convert.ToInt32(BarMgr.Tools[Key].SharedProps.Caption));
			}
			else if (String.CompareOrdinal(Key, "Year4") == 0)
			{
				GotoYear(Convert.ToInt32(BarMgr.Tools[Key].SharedProps.Caption));
			}
			else if (String.CompareOrdinal(Key, "Year5") == 0)
			{
				GotoYear(Convert.ToInt32(BarMgr.Tools[Key].SharedProps.Caption));
			}
			else if (String.CompareOrdinal(Key, "Year6") == 0)
			{
				GotoYear(Convert.ToInt32(BarMgr.Tools[Key].SharedProps.Caption));
			}

			goto L2;
		 
		L2:
			return;
		}
		#endregion

		#region Edit Commands
		// handle edit commands
		private void OnEditMenu(string Key)
		{
			FontStyle fStyle, aStyle;
			FontDialog fDlg = null;
			Font cFont;
			Font aFont = null;
			Font tFont;
			
			cFont = null;
			tFont = null;
			aFont = null;
			fDlg = null;
			cFont = null; 

			if (String.CompareOrdinal(Key, "Undo") == 0)
			{
				NoteBox.Undo();
				goto L2;
			} 
			else if (String.CompareOrdinal(Key, "Redo") == 0)
			{
				NoteBox.Redo();
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "Cut") == 0)
			{
				NoteBox.Cut();
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "Copy") == 0)
			{
				NoteBox.Copy();
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "Paste") == 0)
			{
				NoteBox.Paste();
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "Format") == 0)
			{
				fDlg = new FontDialog();
				fDlg.ShowColor = true;
				fDlg.ShowEffects = true;
				fDlg.FontMustExist = true;
				// The dialog starts from the selection font, which RichTextBox reports as null
				// when the selection mixes fonts.
				fDlg.Font = NoteBox.SelectionFont;
				if (fDlg.ShowDialog(this) ==  System.Windows.Forms.DialogResult.Cancel)
					goto L2;
				
				// Font and color are applied only after OK; Cancel leaves the selection unchanged.
				NoteBox.SelectionFont = fDlg.Font;
				Color aClr = fDlg.Color;
				NoteBox.SelectionColor = (Color) aClr;
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "Bold") == 0)
			{
				cFont = NoteBox.SelectionFont;
				// The Bold button's checked state decides whether bold is added or removed, and
				// the selection's other styles are carried over. For example, an italic,
				// underlined selection with Bold checked becomes Bold|Italic|Underline. When the
				// selection mixes fonts, the box's base Font is used, and only bold or regular
				// results.
				aStyle = ((StateButtonTool) BarMgr.Tools["Bold"]).Checked == true ? FontStyle.Bold : FontStyle.Regular;

				if (cFont == null)
				{
					tFont = new Font(NoteBox.Font, aStyle);
				}
				else
				{
					if (cFont.Italic == true)
						aStyle = aStyle | FontStyle.Italic;
					if (cFont.Strikeout == true)
						aStyle = aStyle | FontStyle.Strikeout;
					if (cFont.Underline == true)
						aStyle = aStyle | FontStyle.Underline;

					tFont = new Font(cFont, aStyle);
				}

				NoteBox.SelectionFont = tFont;
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "Italic") == 0)
			{
				aFont = NoteBox.SelectionFont;
				// Same pattern as Bold: the Italic button state plus the selection's bold,
				// strikeout and underline.
				fStyle = ((StateButtonTool) BarMgr.Tools["Italic"]).Checked == true ? FontStyle.Italic : FontStyle.Regular;
				if (aFont == null)
				{
					tFont = new Font(NoteBox.Font, fStyle);
				}
				else
				{
					if (aFont.Bold == true)
						fStyle = fStyle | FontStyle.Bold;
					if (aFont.Strikeout == true)
						fStyle = fStyle | FontStyle.Strikeout;
					if (aFont.Underline == true)
						fStyle = fStyle | FontStyle.Underline;

					tFont = new Font(aFont, fStyle);
				}
				NoteBox.SelectionFont = tFont;
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "Underline") == 0)
			{
				cFont = NoteBox.SelectionFont;
				// Same pattern for underline, keeping the selection's bold, strikeout and italic.
				aStyle = ((StateButtonTool) BarMgr.Tools["Underline"]).Checked == true ? FontStyle.Underline : FontStyle.Regular;
				if (cFont == null)
				{
					tFont = new Font(NoteBox.Font, aStyle);
				}
				else
				{
					if (cFont.Bold == true)
						aStyle = aStyle | FontStyle.Bold;
					if (cFont.Strikeout == true)
						aStyle = aStyle | FontStyle.Strikeout;
					if (cFont.Italic == true)
						aStyle = aStyle | FontStyle.Italic;

					tFont = new Font(cFont, aStyle);
				}
				NoteBox.SelectionFont = tFont;
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "Strikethrough") == 0)
			{
				aFont = NoteBox.SelectionFont;
				// Same pattern for strikeout, keeping the selection's bold, italic and underline.
				aStyle = ((StateButtonTool) BarMgr.Tools["Strikethrough"]).Checked == true ? FontStyle.Strikeout : FontStyle.Regular;
				if (aFont == null)
				{
					tFont = new Font(NoteBox.Font, aStyle);
				}
				else
				{
					if (aFont.Bold == true)
						aStyle = aStyle | FontStyle.Bold;
					if (aFont.Italic == true)
						aStyle = aStyle | FontStyle.Italic;
					if (aFont.Underline == true)
						aStyle = aStyle | FontStyle.Underline;


					tFont = new Font(aFont, aStyle);
				}
				NoteBox.SelectionFont = tFont;
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "LeftA") == 0)
			{
				NoteBox.SelectionAlignment = HorizontalAlignment.Left;
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "CentreA") == 0)
			{
				NoteBox.SelectionAlignment = HorizontalAlignment.Center;
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "RightA") == 0)
			{
				NoteBox.SelectionAlignment = HorizontalAlignment.Right;
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "SelectAll") == 0)
			{
				NoteBox.SelectAll();
				goto L2;
			}
			else if (String.CompareOrdinal(Key, "ClearAll") == 0)
			{
				// Modified is set by hand so that SaveNote, which skips unmodified notes, writes
				// the now-empty note.
				NoteBox.Clear();
				NoteBox.Modified = true;
				goto L2;
			}

		L2:
			return;
		}
		#endregion

		#region Tray Events

		// Tray menu commands
		private void OnTrayMenu(string Key)
		{
			ExpenseForm exForm;
			ExpenseRec aExp;
			ExpenseMilageForm emForm;
			ExpenseRec cExp = null;
			emForm = null;
			aExp = null;
			exForm = null;

			// show the main window
			if (String.CompareOrdinal(Key, "TrayOpen") == 0)
			{
				// Shows the window and restores it from the minimized state.
				Show();
				WindowState = FormWindowState.Normal;
			}
				// show new entry window
			else if (String.CompareOrdinal(Key, "TrayNewEntry") == 0)
			{
				AddEntry();
			}
			else if (String.CompareOrdinal(Key, "TrayNewMileage") == 0)
			{

				// A new mileage expense takes the default currency only when one is configured.
				cExp = new ExpenseRec(ExpenseType.Mileage);

				if (AppData.AppConf.GetDefaultCurrency() != null)
					cExp.Currency = AppData.AppConf.GetDefaultCurrency();

				emForm = new ExpenseMilageForm(AppData, cExp, true);
				// While the main window is minimized, the dialog is centered on the screen.
				if (WindowState == FormWindowState.Minimized)
					emForm.StartPosition = FormStartPosition.CenterScreen;
				
				emForm.ShowDialog(this);
			}
			else if (String.CompareOrdinal(Key, "TrayNewGen") == 0)
			{

				aExp = new ExpenseRec(ExpenseType.General);

				if (AppData.AppConf.GetDefaultCurrency() != null)
					aExp.Currency = AppData.AppConf.GetDefaultCurrency();


				// A general expense follows the same pattern as mileage: default currency if
				// configured, then a modal dialog.
				exForm = new ExpenseForm(AppData, aExp, true);

				if (WindowState == FormWindowState.Minimized)
					exForm.StartPosition = FormStartPosition.CenterScreen;


				exForm.ShowDialog(this);
			}
				// Now go to add timer
			else if (String.CompareOrdinal(Key, "TrayNewTimer") == 0)
			{
				AddTimer(null);
			}
			return;
		}
		#endregion

		#region Form Events

		// Save UI Ink 
		private void SaveNote()
		{
			byte[] bNote;
			DataRow aRow;
			bNote = null;
			aRow = null;
			MemoryStream aMem = null;
			long l_id;

			// Nothing is written unless the user changed the note since it was last loaded or
			// saved.
			if (NoteBox.Modified == false)
				goto L3;

			aMem = new MemoryStream();
			// The editor content is serialized as RTF into memory and passed to the ink control to
			// build the bytes that are stored.
			NoteBox.SaveFile(aMem, RichTextBoxStreamType.RichText);
			aMem.Close();
			bNote = mInkCtrl.ConvertNoteForSave(InkNoteTypes.InkRTF, aMem);
			// NoNote discards the bytes. EntryNote writes to the database by EntryID and also
			// updates the row's Notes column so the grid data matches. TimerNote stores the bytes
			// and their length in the timer's entry, which must not be null. NoNote and a missing
			// row both jump past the reset, so Modified stays true.
			switch (CurrentNote.Origin)
			{
				case NoteOrigin.NoNote:
					goto L3;

				case NoteOrigin.EntryNote:
					{
						aRow = CurrentNote.ARow;
						if (aRow != null)
						{
							l_id = Convert.ToInt64(aRow["EntryID"]);
							AppData.dbData.UpdateEntryNote(l_id, bNote);
							aRow["Notes"] = bNote;
						}
						else
							goto L3;

					}
					break;

				case NoteOrigin.TimerNote:
					{
						CurrentNote.ATimer.Entry.SetNote(bNote.Length, bNote);
					}
					break;

				default:
					break;
			}

			// done writing it


			NoteBox.Modified = false;
			L3:
			return;
		}

		// Load the RTF text of the note for the given origin
		private void LoadNote(NoteOrigin Origin)
		{
			object aNote;
			TimerData cTmr;
			DataRow cRow;
			MemoryStream aMem;
			ListViewItem cItem;
			MemoryStream lMem;
			AppRes aRes;
			DockablePaneBase iPane = null;
			aRes = null;
			cRow = null;
			aNote = null;
			lMem = null;
			cItem = null;
			cTmr = null;
			aMem = null;

			// The current note is saved before the box is reloaded, so edits are not lost when the
			// user moves to another entry or timer.
			SaveNote();

			try
			{
				// If the InkNote pane is closed, the method returns with CurrentNote unchanged. A
				// missing pane shows the DockBad message and closes the form.
				iPane = DockMgr.PaneFromKey("InkNote");
				if (iPane.Closed == true)
					goto L3;

			}
			catch (System.NullReferenceException)
			{
				aRes = new AppRes();
				MessageBox.Show(aRes.GetString("DockBad"), System.Windows.Forms.Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Close();
			}

			// Origin is recorded before loading, so SaveNote later knows where the box content
			// belongs.
			CurrentNote.Origin = Origin;
			switch (Origin)
			{
				case NoteOrigin.NoNote:
					{
						NoteBox.Clear();
						NoteBox.Enabled = false;
						BarMgr.Tools["ExpNotes"].SharedProps.Enabled = false;

					}
					goto L3;

				case NoteOrigin.EntryNote:
					{
						// There are three cases. Note bytes are loaded for editing. A DBNull note
						// gives an empty, editable box. No selected row gives a disabled box.
						// ExpNotes is enabled only when there is note content.
						cRow = GetSelectedEntry();
						if (cRow != null)
							aNote = cRow["Notes"];
						CurrentNote.ARow = cRow;
						CurrentNote.ATimer = null;
						// we have a valid note record
						if (aNote != null && !Convert.IsDBNull(aNote))
						{
							// Any of the caught failures clears the box, marks it unmodified and
							// disables it, so the broken note is not saved back.
							try
							{
								NoteBox.Enabled = true;
								lMem = mInkCtrl.ConvertNoteForEdit(InkNoteTypes.InkRTF, (byte[]) aNote);
								NoteBox.LoadFile(lMem, RichTextBoxStreamType.RichText);
								BarMgr.Tools["ExpNotes"].SharedProps.Enabled = true;
							}
							catch (System.NullReferenceException)
							{
								MessageBox.Show("Unable to load note for this entry.", System.Windows.Forms.Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								NoteBox.Clear();
								NoteBox.Modified = false;
								NoteBox.Enabled = false;
							}
							catch (System.DivideByZeroException)
							{
								MessageBox.Show("Unable to load note for this entry.", System.Windows.Forms.Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								NoteBox.Clear();
								NoteBox.Modified = false;
								NoteBox.Enabled = false;
							}
							catch (Win32Exception)
							{
								MessageBox.Show("Unable to load note for this entry.", System.Windows.Forms.Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								NoteBox.Clear();
								NoteBox.Modified = false;
								NoteBox.Enabled = false;
							}
						}
							// valid record, no notes yet
						else if (aNote != null && Convert.IsDBNull(aNote))
						{
							NoteBox.Clear();
							NoteBox.Enabled = true;
							BarMgr.Tools["ExpNotes"].SharedProps.Enabled = false;
						}
						else
						{
							NoteBox.Clear();
							NoteBox.Enabled = false;
							BarMgr.Tools["ExpNotes"].SharedProps.Enabled = false;
						}
					}
					break;
			
				case NoteOrigin.TimerNote:
					{
						// Needs a selected timer row whose TimerData has a non-null Entry.
						cItem = TimerList.SelectedItems[0];
						cTmr = (TimerData) cItem.Tag;
						CurrentNote.ARow = null;
						CurrentNote.ATimer = cTmr;
				
						// A size of zero means the timer has no note yet, so an empty, editable
						// box is shown.
						if (cTmr.Entry.GetNoteSize() == 0)
						{
							NoteBox.Clear();
							NoteBox.Enabled = true;
							BarMgr.Tools["ExpNotes"].SharedProps.Enabled = false;
						}
						else
						{
							try
							{
								NoteBox.Enabled = true;
								lMem = mInkCtrl.ConvertNoteForEdit(InkNoteTypes.InkRTF, cTmr.Entry.GetNote());
								NoteBox.LoadFile(lMem, RichTextBoxStreamType.RichText);
								BarMgr.Tools["ExpNotes"].SharedProps.Enabled = true;
							}
							catch (System.NullReferenceException)
							{
								MessageBox.Show("Unable to load note for this entry.", System.Windows.Forms.Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								NoteBox.Clear();
								NoteBox.Modified = false;
								NoteBox.Enabled = false;
							}
							catch (System.DivideByZeroException)
							{
								MessageBox.Show("Unable to load note for this entry.", System.Windows.Forms.Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								NoteBox.Clear();
								NoteBox.Modified = false;
								NoteBox.Enabled = false;
							}
							catch (Win32Exception)
							{
								MessageBox.Show("Unable to load note for this entry.", System.Windows.Forms.Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								NoteBox.Clear();
								NoteBox.Modified = false;
								NoteBox.Enabled = false;
							}
						}
					}
					break;

				default:
					break;
			}

			// Loading is not counted as an edit; the NoNote branch skips this line by jumping to
			// L3.
			NoteBox.Modified = false;
		L3:
			return;
		}

		// change the list display style and viewing period
		private void SetViewStyle(ViewStyle eType, IDateAction APrd)
		{
			DateTime startT = DateTime.MinValue;

			// The style is saved in the configuration, and the calendar control is rebuilt when
			// calendar list style is active.
			AppData.AppConf.SetViewStyle(eType);
			if (AppData.AppConf.GetListStyle() == ListStyle.CalendarStyle)
			{
				DestroyCalCtrl();
				CreateCalCtrl();
			}
			
			// The old period's start is kept so that the new period type opens at the same date.
			if (DatePrd != null) 
				startT = DatePrd.GetStart();

			// Navigation is on and custom-period change is off by default; the Period case
			// reverses both.
			BarMgr.Tools["Today"].SharedProps.Enabled = true;
			BarMgr.Tools["Prev"].SharedProps.Enabled = true;
			BarMgr.Tools["Next"].SharedProps.Enabled = true;
			BarMgr.Tools["ChangeCustPrd"].SharedProps.Enabled = false;
			BarMgr.Tools["CalStyle"].SharedProps.Enabled = true;

			switch (eType) 
			{
				case ViewStyle.Day:
				{
					DatePrd = new PeriodDay();
				}
				break;

				case ViewStyle.Week:
				{
					DatePrd = new PeriodWk(AppData.AppConf);
				}
				break;

				case ViewStyle.Month:
				{
					DatePrd = new PeriodMon();
				}
				break;

				case ViewStyle.Period:
				{
					// A custom period uses the supplied APrd as is and refreshes the view at once.
					DatePrd = APrd;
					ViewDateChanged();
					// kill the move buttons
					BarMgr.Tools["Today"].SharedProps.Enabled = false;
					BarMgr.Tools["Prev"].SharedProps.Enabled = false;
					BarMgr.Tools["Next"].SharedProps.Enabled = false;
					BarMgr.Tools["CalStyle"].SharedProps.Enabled = false;
					BarMgr.Tools["ChangeCustPrd"].SharedProps.Enabled = true;
				}
				break;
			}

			// The handler is attached to whichever object DatePrd now holds.
			DatePrd.DateChanged += new OnDateChanged(ViewDateChanged);
			// The start date is carried over only when a previous period existed and the new style
			// is not a custom period; switching from Month to Week, for example, keeps the
			// previous start.
			if (startT != DateTime.MinValue && eType != ViewStyle.Period)
			{
				DatePrd.SetStart(startT);
			}
		}

		//  pretty-print the current date setting
		private string GetDateStr()
		{
			StringBuilder sbFmt = null;
			PeriodWk Wk = null;
			
			// The base text is the period's own ToString.
			sbFmt = new StringBuilder(DatePrd.ToString());
			// In week view with week numbers on, the number is appended, for example " [23]"; if
			// DatePrd is not a PeriodWk, the cast fails and only the period text is returned.
			if (AppData.AppConf.GetViewStyle() == ViewStyle.Week && AppData.AppConf.IsShowWeekNum() == true)
			{
				try
				{
					Wk = (PeriodWk) DatePrd;
					sbFmt.AppendFormat(" [{0}]", Wk.GetWeekNumber());

				}
				catch (System.InvalidCastException)
				{
				}
			}
			string tmp = sbFmt.ToString();
			return tmp;
		}
		#endregion

	}
	}
