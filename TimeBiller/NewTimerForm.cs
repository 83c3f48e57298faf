/*
 * Dialog that collects a client, project, phase, task and an optional start time, then builds a
 * ListViewItem for a new running timer, which the caller reads from AItem after the dialog closes
 * with OK. On load it binds the client combo to client rows and the phase combo to a filtered,
 * sorted view of list text, then copies EntryFrom's fields into the combos when EntryFrom was set
 * beforehand. Picking a client rebinds the project and task lists, and picking a project narrows
 * the task list again. Start fills AItem, attaches a TimerData as its Tag, and stores any typed
 * client and project in the database.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;

namespace TimeBiller {
	internal class NewTimerForm : System.Windows.Forms.Form {
		#region Variable Declarations
		private System.Windows.Forms.DateTimePicker StartBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox TaskList;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox PhaseList;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox PrjList;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox ClientList;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button StartBtn;
		private System.Windows.Forms.Button CancelBtn;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Result of the dialog, built only by StartBtn_Click; it stays null when the user cancels.
		/// </summary>
		public ListViewItem AItem;
		/// <summary>
		/// Optional record that must be assigned before the form loads; its client, project, phase
		/// and task prefill the combos and it is passed into the new TimerData.
		/// </summary>
		public DataRec EntryFrom;

		private CommonData AppData;
		#endregion

		public NewTimerForm(CommonData AppDataIn) {
			AppData = AppDataIn;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region " Windows Form Designer generated code "

		//Required by the Windows Form Designer
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.StartBox = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.TaskList = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.PhaseList = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.PrjList = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ClientList = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.StartBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.StartBox.Checked = false;
			this.StartBox.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			//
			//StartBox
			//
			this.StartBox.Location = new System.Drawing.Point(83, 114);
			this.StartBox.Name = "StartBox";
			this.StartBox.ShowUpDown = true;
			this.StartBox.ShowCheckBox = true;
			this.StartBox.Size = new System.Drawing.Size(103, 21);
			this.StartBox.TabIndex = 24;
			//
			//label6
			//
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 118);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(58, 13);
			this.label6.TabIndex = 23;
			this.label6.Text = "&Start time:";
			//
			//TaskList
			//
			this.TaskList.FormattingEnabled = true;
			this.TaskList.Location = new System.Drawing.Point(83, 87);
			this.TaskList.MaxLength = 128;
			this.TaskList.Name = "TaskList";
			this.TaskList.Size = new System.Drawing.Size(230, 21);
			this.TaskList.TabIndex = 22;
			//
			//label5
			//
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 90);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(33, 13);
			this.label5.TabIndex = 21;
			this.label5.Text = "&Task:";
			//
			//PhaseList
			//
			this.PhaseList.FormattingEnabled = true;
			this.PhaseList.Location = new System.Drawing.Point(83, 62);
			this.PhaseList.MaxLength = 128;
			this.PhaseList.Name = "PhaseList";
			this.PhaseList.Size = new System.Drawing.Size(230, 21);
			this.PhaseList.TabIndex = 20;
			//
			//label4
			//
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 65);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 13);
			this.label4.TabIndex = 19;
			this.label4.Text = "P&hase:";
			//
			//PrjList
			//
			this.PrjList.FormattingEnabled = true;
			this.PrjList.Location = new System.Drawing.Point(83, 37);
			this.PrjList.MaxLength = 128;
			this.PrjList.Name = "PrjList";
			this.PrjList.Size = new System.Drawing.Size(230, 21);
			this.PrjList.TabIndex = 18;
			this.PrjList.SelectedIndexChanged += new System.EventHandler(this.PrjList_SelectedIndexChanged);
             //
             //label3
             //
             this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 13);
			this.label3.TabIndex = 17;
			this.label3.Text = "&Project:";
			//
			//ClientList
			//
			this.ClientList.FormattingEnabled = true;
			this.ClientList.Location = new System.Drawing.Point(83, 12);
			this.ClientList.MaxLength = 128;
			this.ClientList.Name = "ClientList";
			this.ClientList.Size = new System.Drawing.Size(230, 21);
			this.ClientList.TabIndex = 16;
			//
			//label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 15;
			this.label2.Text = "&Client:";
			//
			//StartBtn
			//
			this.StartBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.StartBtn.Location = new System.Drawing.Point(320, 12);
			this.StartBtn.Name = "StartBtn";
			this.StartBtn.Size = new System.Drawing.Size(88, 24);
			this.StartBtn.TabIndex = 25;
			this.StartBtn.Text = "Start";
			this.StartBtn.UseVisualStyleBackColor = true;
			this.StartBtn.Click += new System.EventHandler(this.StartBtn_Click);
			//
			//CancelBtn
			//
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(320, 40);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 26;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			//
			//NewTimerForm
			//
			this.AcceptButton = this.StartBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(421, 155);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.StartBtn);
			this.Controls.Add(this.StartBox);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.TaskList);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.PhaseList);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.PrjList);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ClientList);
			this.Controls.Add(this.label2);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewTimerForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Timer...";
			this.Load += new System.EventHandler(this.NewTimerForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Binds a combo to a view so it both shows and returns the ListText column. SelectedIndex
		/// is set to -1 after binding because binding otherwise selects the first row, so the box
		/// starts empty.
		/// </summary>
		private void SetComboListDataSrc(ComboBox Ctrl, DataView ASet) {
			Ctrl.DisplayMember = "ListText";
			Ctrl.ValueMember = "ListText";
			Ctrl.DataSource = ASet;
			Ctrl.SelectedIndex = -1;
		}
		#region Event Handlers
		private void NewTimerForm_Load(object sender, System.EventArgs e) {
			SqlCeException AppException = null;
			DataSet ALDataSet = null;
			try {
				ClientList.DisplayMember = "Name";
				ClientList.ValueMember = "ClientID";
				ClientList.DataSource = AppData.dbData.GetClientData().Tables[0];
				ClientList.SelectedIndex = -1;
			}
			catch (SqlCeException CAppException) {
				AppException = CAppException;
				MessageBox.Show(AppException.Message, Application.SafeTopLevelCaptionFormat,
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			// The handler is attached only after the client list is bound and cleared, so the
			// binding itself does not reload projects and tasks. Setting ClientList.Text from
			// EntryFrom later in this method can still raise it.
			ClientList.SelectedIndexChanged += new System.EventHandler(ClientList_SelectedIndexChanged);

			try {
				ALDataSet = AppData.dbData.GetListData(ListDataType.AllText);
				// Only rows whose TypeID is 3 go into the phase list, sorted by ListText.
				SetComboListDataSrc(PhaseList, new DataView(ALDataSet.Tables["ListData"],"TypeID = " + 3,"ListText",DataViewRowState.CurrentRows));
			}
			catch (SqlCeException CAppException) {
				AppException = CAppException;
				MessageBox.Show(AppException.Message, Application.SafeTopLevelCaptionFormat,
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			// Replaces the designer's Time format with the culture's short time pattern, which is
			// the same pattern ToShortTimeString uses when StartBtn_Click shows the start time.
			StartBox.Format = DateTimePickerFormat.Custom;
			StartBox.CustomFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
			if (EntryFrom != null) {
				// When the text matches a bound client, that client becomes selected and the
				// project and task lists are rebound before the next lines fill in their text.
				ClientList.Text = EntryFrom.Client;
				PrjList.Text = EntryFrom.Project;
				PhaseList.Text = EntryFrom.Phase;
				TaskList.Text = EntryFrom.Task;
			}
		}
		/// <summary>
		/// Rebinds projects and tasks to the selected client, or passes -1 when none is selected.
		/// The text typed in both boxes is saved first and restored afterwards, because replacing a
		/// DataSource replaces the text.
		/// </summary>
		private void ClientList_SelectedIndexChanged(object sender, System.EventArgs e) {
			DataSet PData = null, TData = null;
			string SPrj = null, STask = null;
			int iClient = -1;

			SPrj = PrjList.Text;
			STask = TaskList.Text;
			try {
				// Redraw is suspended while both lists are rebound; the finally block ends the
				// update even if a query throws.
				PrjList.BeginUpdate();
				TaskList.BeginUpdate();

				TaskList.DataSource = null;
				// Detached so that rebinding and clearing the project list does not run the
				// project handler; it is attached again once both lists are rebound.
				PrjList.SelectedIndexChanged -= new System.EventHandler(PrjList_SelectedIndexChanged);

				if (ClientList.SelectedIndex == -1) {
					PData = AppData.dbData.GetProjectData(true, -1);
					TData = AppData.dbData.GetTaskData(true, -1);
				}
				else {
					// SelectedValue is the ClientID column because ValueMember is set in the load
					// handler.
					iClient = Convert.ToInt32(ClientList.SelectedValue);
					PData = AppData.dbData.GetProjectData(true, iClient);
					TData = AppData.dbData.GetTaskData(true, iClient);
				}
				PrjList.DisplayMember = "Project";
				PrjList.ValueMember = "Project";
				PrjList.DataSource = PData.Tables[0];

				TaskList.DisplayMember = "Task";
				TaskList.ValueMember = TaskList.DisplayMember;
				TaskList.DataSource = TData.Tables[0];

				// Clears the row that binding auto-selects, then puts back what the user had
				// typed.
				PrjList.SelectedIndex = -1;
				PrjList.Text = SPrj;
				TaskList.SelectedIndex = -1;
				TaskList.Text = STask;
				PrjList.SelectedIndexChanged += new System.EventHandler(PrjList_SelectedIndexChanged);

			}
			finally {
				PrjList.EndUpdate();
				TaskList.EndUpdate();
			}
		}

		/// <summary>
		/// Narrows the task list to the current client and the selected project. It returns at once
		/// when no project row is selected, for example after the -1 reset or when typed text
		/// matches no row.
		/// </summary>
		private void PrjList_SelectedIndexChanged(object sender, System.EventArgs e) {
			DataSet ATm = null;
			string SPrj = null;
			int iClient = -1;
			string STask = null;

			SPrj = PrjList.Text;
			STask = TaskList.Text;
			if (PrjList.SelectedIndex == -1)
				return;
			try {
				TaskList.BeginUpdate();
				TaskList.DataSource = null;
				// With no client selected, SelectedValue is null and Convert.ToInt32 yields 0.
				iClient = Convert.ToInt32(ClientList.SelectedValue);
				// An empty project name falls back to every task of the client.
				if (SPrj.Length > 0) {
					ATm = AppData.dbData.GetProjectTaskData(true, iClient, SPrj);
					TaskList.DisplayMember = "Task";
				}
				else {
					ATm = AppData.dbData.GetTaskData(true, iClient);
					TaskList.DisplayMember = "Task";
				}
				TaskList.ValueMember = TaskList.DisplayMember;
				TaskList.DataSource = ATm.Tables[0];
				TaskList.SelectedIndex = -1;
				TaskList.Text = STask;
			}
			finally {
				TaskList.EndUpdate();
			}
		}
		/// <summary>
		/// Builds AItem with these columns in order: elapsed time "00:00:00" twice, the start time
		/// in blue, then client, project, phase and task, with the task set to black.
		/// </summary>
		private void StartBtn_Click(object sender, System.EventArgs e) {
			ListViewItem.ListViewSubItem NewSubItem;
			TimerData TmpData;
			DateTime UseDT, dtNow, dtAdj;
			TimeSpan SpanDiff;
			Color ACol;

			AItem = new ListViewItem();
			AItem.ImageIndex = 0;
			AItem.Text = "00:00:00";
			AItem.SubItems.Add(AItem.Text);

			// For example, 14:37:52.4 becomes 14:37:00, and the picker value replaces it only when
			// its box is checked.
			dtNow = DateTime.Now;
			dtAdj = new DateTime(dtNow.Year, dtNow.Month,
					dtNow.Day, dtNow.Hour, dtNow.Minute, 0, 0);
			UseDT = dtAdj;
			//Truncate to the whole minute.
			if (StartBox.Checked)
				UseDT = StartBox.Value;

			NewSubItem = AItem.SubItems.Add(UseDT.ToShortTimeString());
			ACol = Color.Blue;
			NewSubItem.ForeColor = ACol;
			NewSubItem = AItem.SubItems.Add(ClientList.Text);
			NewSubItem = AItem.SubItems.Add(PrjList.Text);
			NewSubItem = AItem.SubItems.Add(PhaseList.Text);
			NewSubItem = AItem.SubItems.Add(TaskList.Text);

			ACol = Color.Black;
			NewSubItem.ForeColor = ACol;
			// The selected ClientID always goes into TimerData, and the source record is passed as
			// well when one was given.
			if (EntryFrom != null) 
				TmpData = new TimerData(
					Convert.ToInt32(ClientList.SelectedValue),
					EntryFrom);
			else 
				TmpData = new TimerData(Convert.ToInt32(ClientList.SelectedValue));
			//If  starting time set, compute duration based on time span from
			//entry to now.
			if (StartBox.Checked) {
				// A start of 9:00:00 with the clock at 9:45:30 gives 2730 seconds. Convert.ToInt32
				// rounds the fractional seconds instead of cutting them off.
				SpanDiff = DateTime.Now - UseDT;
				TmpData.iDurSec = Convert.ToInt32(SpanDiff.TotalSeconds);
			}
			TmpData.StartT = UseDT;
			AItem.Tag = TmpData;
			//Add the client and project to the database, if entered.
			if (ClientList.Text.Length > 0) {
				// A return of -2 leads to a lookup of the ID by name, and the project is added
				// only for a positive ID and a non-empty project name.
				int iRet = AppData.dbData.AddClient(ClientList.Text);
				if (iRet == -2)
					iRet = AppData.dbData.GetClientID(ClientList.Text);
				if ((iRet > 0) && (PrjList.Text.Length > 0))
					AppData.dbData.AddProject(iRet, PrjList.Text);
			}
		}
		#endregion
	}
}
