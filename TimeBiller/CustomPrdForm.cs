/*
 * Shows a dialog where the user picks a custom start and end date, and keeps recently used ranges
 * in a toolbar drop-down list. That list is part of the toolbar layout, which is saved to and
 * loaded from a binary file in the local application data folder. On load the pickers default to
 * today and tomorrow, any saved layout is loaded, and the list entry remembered in AppData is
 * selected again. Picking a list entry fills the pickers from its key and day count. OK builds a
 * PeriodCustom into Prd, adds the range to the list if it is new, records its index and saves the
 * layout.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;

namespace TimeBiller
{
	/// <summary>
	/// Summary description for CustomPrdForm.
	/// </summary>
	internal class CustomPrdForm : Form
	{
		private UltraToolbarsManager ToolMgr;
		private Panel CustomPrdForm_Fill_Panel;
		private UltraToolbarsDockArea _CustomPrdForm_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _CustomPrdForm_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _CustomPrdForm_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _CustomPrdForm_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.DateTimePicker EndDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker StartDate;
		/// <summary>
		/// Holds the dialog's result: a new PeriodCustom spanning the two pickers is assigned on
		/// each OK click, and the field stays null until OK is clicked.
		/// </summary>
		public IDateAction Prd;
		private CommonData AppData;
		/// <summary>
		/// Set by the load handler when the data folder already exists, so the OK handler only
		/// creates the folder when it was missing at load time.
		/// </summary>
		private bool bDirExist = false;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// AppData must be set here, before the form loads, because the load and OK handlers read
		/// and write the remembered list index through it.
		/// </summary>
		public CustomPrdForm(CommonData AppDataIn)
		{
			AppData = AppDataIn;
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// ToolMgr is created inside components, so disposing the container also disposes
				// the toolbars manager.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = null;
			Infragistics.Win.UltraWinToolbars.ListTool listTool1 = null;
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = null;
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = null;
			Infragistics.Win.UltraWinToolbars.ListTool listTool2 = null;
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = null;
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = null;
			Infragistics.Win.Appearance appearance1 = null;
			System.ComponentModel.ComponentResourceManager resources = null;

			this.components = new System.ComponentModel.Container();
			ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Dialog Toolbar");
			popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RecentPrd");
			listTool1 = new Infragistics.Win.UltraWinToolbars.ListTool("PrdList");
			popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RecentPrd");
			buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelAll");
			listTool2 = new Infragistics.Win.UltraWinToolbars.ListTool("PrdList");
			buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelAll");
			appearance1 = new Infragistics.Win.Appearance();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomPrdForm));
			this.ToolMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.CustomPrdForm_Fill_Panel = new System.Windows.Forms.Panel();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			this.EndDate = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.StartDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this._CustomPrdForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CustomPrdForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CustomPrdForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CustomPrdForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.ToolMgr)).BeginInit();
			this.CustomPrdForm_Fill_Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ToolMgr
			// 
			this.ToolMgr.DesignerFlags = 1;
			this.ToolMgr.DockWithinContainer = this;
			this.ToolMgr.ShowFullMenusDelay = 500;
			this.ToolMgr.ShowQuickCustomizeButton = false;
			this.ToolMgr.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Text = "Dialog Toolbar";
			ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							popupMenuTool2});
			this.ToolMgr.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																									ultraToolbar1});
			listTool1.DisplayCheckmark = false;
			listTool1.SharedProps.Caption = "Recent Periods";
			listTool1.SharedProps.ToolTipText = "Recent Periods";
			popupMenuTool1.SharedProps.Caption = "Recent Periods";
			listTool2.InstanceProps.IsFirstInGroup = true;
			popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								buttonTool1,
																								listTool2});
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance1;
			buttonTool2.SharedProps.Caption = "&Delete All";
			this.ToolMgr.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							listTool1,
																							popupMenuTool1,
																							buttonTool2});
			this.ToolMgr.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ToolMgr_ToolClick);
			// 
			// CustomPrdForm_Fill_Panel
			// 
			this.CustomPrdForm_Fill_Panel.Controls.Add(this.CancelBtn);
			this.CustomPrdForm_Fill_Panel.Controls.Add(this.OKBtn);
			this.CustomPrdForm_Fill_Panel.Controls.Add(this.EndDate);
			this.CustomPrdForm_Fill_Panel.Controls.Add(this.label2);
			this.CustomPrdForm_Fill_Panel.Controls.Add(this.StartDate);
			this.CustomPrdForm_Fill_Panel.Controls.Add(this.label1);
			this.CustomPrdForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.CustomPrdForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomPrdForm_Fill_Panel.Location = new System.Drawing.Point(0, 50);
			this.CustomPrdForm_Fill_Panel.Name = "CustomPrdForm_Fill_Panel";
			this.CustomPrdForm_Fill_Panel.Size = new System.Drawing.Size(372, 81);
			this.CustomPrdForm_Fill_Panel.TabIndex = 0;
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(270, 44);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 5;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(270, 17);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 4;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// EndDate
			// 
			this.EndDate.Location = new System.Drawing.Point(64, 44);
			this.EndDate.Name = "EndDate";
			this.EndDate.Size = new System.Drawing.Size(200, 21);
			this.EndDate.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "&End:";
			// 
			// StartDate
			// 
			this.StartDate.Location = new System.Drawing.Point(64, 17);
			this.StartDate.Name = "StartDate";
			this.StartDate.Size = new System.Drawing.Size(200, 21);
			this.StartDate.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Start:";
			// 
			// _CustomPrdForm_Toolbars_Dock_Area_Left
			// 
			this._CustomPrdForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CustomPrdForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CustomPrdForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._CustomPrdForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CustomPrdForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 50);
			this._CustomPrdForm_Toolbars_Dock_Area_Left.Name = "_CustomPrdForm_Toolbars_Dock_Area_Left";
			this._CustomPrdForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 81);
			this._CustomPrdForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ToolMgr;
			// 
			// _CustomPrdForm_Toolbars_Dock_Area_Right
			// 
			this._CustomPrdForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CustomPrdForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CustomPrdForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._CustomPrdForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CustomPrdForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(372, 50);
			this._CustomPrdForm_Toolbars_Dock_Area_Right.Name = "_CustomPrdForm_Toolbars_Dock_Area_Right";
			this._CustomPrdForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 81);
			this._CustomPrdForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ToolMgr;
			// 
			// _CustomPrdForm_Toolbars_Dock_Area_Top
			// 
			this._CustomPrdForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CustomPrdForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CustomPrdForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._CustomPrdForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CustomPrdForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._CustomPrdForm_Toolbars_Dock_Area_Top.Name = "_CustomPrdForm_Toolbars_Dock_Area_Top";
			this._CustomPrdForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(372, 50);
			this._CustomPrdForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ToolMgr;
			// 
			// _CustomPrdForm_Toolbars_Dock_Area_Bottom
			// 
			this._CustomPrdForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CustomPrdForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CustomPrdForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._CustomPrdForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CustomPrdForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 131);
			this._CustomPrdForm_Toolbars_Dock_Area_Bottom.Name = "_CustomPrdForm_Toolbars_Dock_Area_Bottom";
			this._CustomPrdForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(372, 0);
			this._CustomPrdForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ToolMgr;
			// 
			// CustomPrdForm
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(372, 131);
			this.Controls.Add(this.CustomPrdForm_Fill_Panel);
			this.Controls.Add(this._CustomPrdForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._CustomPrdForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._CustomPrdForm_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._CustomPrdForm_Toolbars_Dock_Area_Bottom);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomPrdForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Custom Period...";
			this.Load += new System.EventHandler(this.CustomPrdForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ToolMgr)).EndInit();
			this.CustomPrdForm_Fill_Panel.ResumeLayout(false);
			this.CustomPrdForm_Fill_Panel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Reads the start date from the key text before " - " and adds the item's Value as whole
		/// days to get the end, so a start of day S with Value 4 sets the end picker to S plus 4
		/// days.
		/// </summary>
		private void SetCtrlFromRecent(ListToolItem AItem)
		{
			StringBuilder sb = null;

			if (AItem == null)
				return;

			// date was stored as date.ToString() + " - " + date.ToString()
			try
			{
				DateTime DateStart = DateTime.Parse(AItem.Key.Substring(0, AItem.Key.IndexOf(" - ")));
				StartDate.Value = DateStart;
				TimeSpan offset = new TimeSpan(Convert.ToInt32(AItem.Value),0,0,0);
				DateTime DateEnd = DateStart + offset;
				EndDate.Value = DateEnd;
			}
			catch (System.FormatException)
			{
				// error while parsing time
				// set user setting and custom period list box to dull
				sb = new StringBuilder(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
				sb.Append("/Evlavik Software/TimeBiller");
				// The layout file is deleted only when its folder exists, and the list is also
				// emptied in memory so the next OK does not save the bad entry again.
				if (Directory.Exists(sb.ToString()))
				{
					sb.Append("/CustPrd.lyt");
					File.Delete(sb.ToString());
				}
			
				ListTool ItemCustomPrd = (ListTool)ToolMgr.Tools["PrdList"];
				ItemCustomPrd.ListToolItems.Clear();
				ToolMgr.Tools["RecentPrd"].SharedProps.Enabled = false;
			
				AppData.AppConf.SetCustomPeriodIndex(-1); // no selected item
			}
		}

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			StringBuilder sb;
			ListToolItem TmpItem = null;
			ListTool ItemCustomPrd = null;

			sb = null;
			TmpItem = null;

			// create a period
			Prd = new PeriodCustom();
			// SetPeriod moves the end to one second before the following day, so an end picked at
			// midnight on day E becomes E 23:59:59.
			DateTime end = EndDate.Value;
			DateTime start = StartDate.Value;
			Prd.SetPeriod(start, end);

			// add to list tool
			ItemCustomPrd = (ListTool)ToolMgr.Tools["PrdList"];
			// The period's text, start and end as short dates, doubles as the lookup key, so
			// confirming a range that is already listed reuses that item and does not add a
			// duplicate.
			if (!ItemCustomPrd.ListToolItems.Exists(Prd.ToString()))
			{
				TmpItem = new ListToolItem();
				TmpItem.Text = Prd.ToString(); // make the text user readable.
				TmpItem.Key = Prd.ToString(); // store key in our custom format for next time lookup (no need to worry about changing the Text to user readable format)
				DateTime DateStart = Prd.GetStart();
				TimeSpan Offset = Prd.GetEnd() - DateStart;
				// Days drops the trailing 23:59:59, so start S at midnight and stored end E
				// 23:59:59 give E minus S whole days, which SetCtrlFromRecent adds back to rebuild
				// the end.
				TmpItem.Value = Offset.Days; // store date span as value
				
				// The index returned by Add becomes the selection that the load handler restores
				// next time.
				AppData.AppConf.SetCustomPeriodIndex(ItemCustomPrd.ListToolItems.Add(TmpItem));
			}
			else
			{
				// this makes the toolbar remember your last selection
				AppData.AppConf.SetCustomPeriodIndex(ItemCustomPrd.SelectedItemIndex);
			}

			// save
			try
			{
				sb = new StringBuilder(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
				sb.Append("/Evlavik Software/TimeBiller");
				DirectoryInfo TmpDir = new DirectoryInfo(sb.ToString());
				if (!bDirExist)
					TmpDir.Create();
				sb.Append("/CustPrd.lyt");
				// The recent list exists only inside the toolbar layout, so saving the layout is
				// how it carries over to the next load.
				ToolMgr.SaveAsBinary(sb.ToString(), true);
			}
			catch (Exception ExceptionObj)
			{
				// A save error is only displayed, and OKBtn's DialogResult still closes the dialog
				// with OK and Prd set.
				MessageBox.Show(ExceptionObj.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void CustomPrdForm_Load(object sender, System.EventArgs e)
		{
			StringBuilder sb = null;
			ListTool ItemCustomPrd = null;
			
			ItemCustomPrd = null;
		
			// default
			DateTime DateStart = DateTime.Today;
			StartDate.Value = DateStart;
			DateTime DateEnd = DateTime.Today;
			DateEnd = DateEnd.AddDays(1);
			EndDate.Value = DateEnd;

			// load from file
			try
			{
				sb = new StringBuilder(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
				sb.Append("/Evlavik Software/TimeBiller");
				if (Directory.Exists(sb.ToString()))
				{
					// Recorded so the OK handler can skip creating the folder.
					bDirExist = true;
					sb.Append("/CustPrd.lyt");
					if (File.Exists(sb.ToString()))
					{
						ToolMgr.LoadFromBinary(sb.ToString());
					}
				}
			}
			catch (Exception ExceptionObj)
			{
				MessageBox.Show(ExceptionObj.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			ItemCustomPrd = (ListTool)ToolMgr.Tools["PrdList"];
			// The recent menu is disabled whenever the list is empty, whether the file was missing
			// or held no items.
			ToolMgr.Tools["RecentPrd"].SharedProps.Enabled = (ItemCustomPrd.ListToolItems.Count == 0)? false:true;

			if (AppData.AppConf.GetCustomPeriodIndex() != -1) // exist a stored item
			{
				// The remembered index is applied only when the loaded list has items.
				if (ItemCustomPrd.ListToolItems.Count > 0)
					ItemCustomPrd.SelectedItemIndex = AppData.AppConf.GetCustomPeriodIndex();
			}
		}

		private void ToolMgr_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			ListTool ItemList;
			ListToolItem	Selected;
			UltraToolbarsManager Mgr = ToolMgr;

			// local var init
			Selected = null;
			
			// action
			if (String.CompareOrdinal(e.Tool.Key, "PrdList") == 0)
			{
				ItemList = (Infragistics.Win.UltraWinToolbars.ListTool)e.Tool;
				Selected = ItemList.SelectedItem;
				SetCtrlFromRecent(Selected);
			}

			if (String.CompareOrdinal(e.Tool.Key, "DelAll") == 0)
			{
				// Delete All clears the list only in memory and leaves the remembered index
				// unchanged, so the file keeps the old items until the next OK saves the layout.
				ItemList = (ListTool)Mgr.Tools["PrdList"];
				ItemList.ListToolItems.Clear();
				Mgr.Tools["RecentPrd"].SharedProps.Enabled = false;
			}
		}
	}
}
