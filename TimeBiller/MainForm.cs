/*
 * Holds the main window's control fields and its data-state fields, filters application messages,
 * and frees disposable resources. As an IMessageFilter it sees messages before they are
 * dispatched. Message number 1125 reloads the grid's saved display layout, and the message number
 * held in iMsgDataChg reloads the data. Both of those messages are consumed, and every other
 * message passes on. ReleaseResources disposes the component container and the ink control, each
 * only when it is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinSchedule;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using System.IO;

namespace TimeBiller
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	internal partial class MainForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		#region Base dataform vars

		/// <summary>
		/// Control fields for the calendar views, toolbars, docking panes, grid, note box, timer
		/// and summary lists, timer, image lists and tray icon.
		/// </summary>
		private Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle MonthView;
		private Infragistics.Win.UltraWinSchedule.UltraDayView DayView;
		private Infragistics.Win.UltraWinSchedule.UltraCalendarInfo CalInfo;
		private Infragistics.Win.UltraWinSchedule.UltraWeekView WeekView;
        private UltraCalendarLook CalLook;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar MainStat;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager BarMgr;
        private System.Windows.Forms.Panel MainForm_Fill_Panel;
        private UltraLabel DatePanel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinGrid.UltraGrid MainGrid;
        private Infragistics.Win.UltraWinDock.AutoHideControl _MainFormAutoHideControl;
        private Infragistics.Win.UltraWinDock.UltraDockManager DockMgr;
        private System.Windows.Forms.RichTextBox NoteBox;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaRight;
        private System.Windows.Forms.Panel TimerPanel;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TimerPanel_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TimerBarMgr;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TimerPanel_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TimerPanel_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TimerPanel_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ListView TimerList;
        private System.Windows.Forms.ColumnHeader TimerCol1;
        private System.Windows.Forms.ColumnHeader TimerCol2;
        private System.Windows.Forms.ColumnHeader TimerCol3;
        private System.Windows.Forms.ColumnHeader TimerCol4;
        private System.Windows.Forms.MonthCalendar DropCal;
        private System.Windows.Forms.ImageList TimerIm;
        private System.Windows.Forms.ImageList StateIm;
        private System.Windows.Forms.ImageList MiscIm;
        private System.Windows.Forms.Timer MTimer;
        private System.Windows.Forms.ListView SumView;
        private ColumnHeader DescCol;
        private ColumnHeader ValCol;
        private ColumnHeader PctCol;
        private ColumnHeader TimerCol5;
        private ColumnHeader TimerCol6;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private ColumnHeader TimerCol7;
        private NotifyIcon TrayIcon;
		/// <summary>
		/// Container that ReleaseResources disposes, which also disposes every component registered
		/// in it.
		/// </summary>
		private System.ComponentModel.IContainer components;
        #endregion

        private IntPtr hInst;
        // The data object
		private CommonData AppData = null;
        /// <summary>
        /// State fields for the current date handling, the selected data row, a stored time, the
        /// note being edited and the ink control.
        /// </summary>
        private IDateAction DatePrd;
        private DataRow CurRow;
        private DateTime LastTime;
        private NoteEdit CurrentNote;
        private InkSupport.InkCtrl mInkCtrl;
        /// <summary>
        /// Message number that PreFilterMessage compares against to trigger a data reload. Because
        /// 1125 is tested first, a value equal to 1125 would reach the layout branch instead of the
        /// reload.
        /// </summary>
        private int iMsgDataChg;

        /// <summary>
        /// Returning true stops the message from being dispatched any further, and returning false
        /// lets it continue. Once the form is added as a filter, this runs for messages in the
        /// application's queue.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 1125)
            {
                // The layout is loaded only when a file name is set and that file exists.
                // Otherwise the message is still consumed and the grid keeps its current layout.
                if (AppData.AppConf.CurLayoutName != null && File.Exists(AppData.AppConf.CurLayoutName))
                {
                     MainGrid.DisplayLayout.Load(AppData.AppConf.CurLayoutName);
                }
                // The message is consumed whether or not a layout was loaded.
                return true;
            }
            else if (m.Msg == iMsgDataChg)
            {
                // Reloads the data with false as the argument, and the message is then consumed so
                // nothing else handles it.
                LoadData(false);
                return true;
            }
            // Any other message goes on to normal dispatch.
            return false;
        }

        /// <summary>
        /// Release the components and the ink control
        /// </summary>
        private void ReleaseResources()
        {
            // Each object is disposed only when its field is set, so either field may be null when
            // this runs.
            if (components != null)
            {
                components.Dispose();
            }
            if (mInkCtrl != null)
            {
                mInkCtrl.Dispose();
            }
        }
    }
}
