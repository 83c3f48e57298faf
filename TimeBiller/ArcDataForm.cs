using System;
using System.Windows.Forms;

namespace TimeBiller
{
	/// <summary>
	/// Archive entries: the date range to archive and whether to delete the archived entries and expenses.
	/// </summary>
	internal class ArcDataForm : Form
	{
		private Label label1;
		private Label label2;
		private DateTimePicker StartPick;
		private DateTimePicker EndPick;
		private CheckBox DeleteChk;
		private Button OKBtn;
		private Button CancelBtn;

		public ArcDataForm(DateTime StartIn, DateTime EndIn)
		{
			InitializeComponent();
			// Only the date part is kept, so StartDate is midnight of the picked day.
			StartPick.Value = StartIn.Date;
			EndPick.Value = EndIn.Date;
		}

		public DateTime StartDate
		{
			get { return StartPick.Value.Date; }
		}

		// through the end of the last day
		public DateTime EndDate
		{
			// An end date of 5 March gives 5 March 23:59:59.
			get { return EndPick.Value.Date.AddDays(1).AddSeconds(-1); }
		}

		public bool DeleteAfter
		{
			get { return DeleteChk.Checked; }
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.StartPick = new System.Windows.Forms.DateTimePicker();
			this.EndPick = new System.Windows.Forms.DateTimePicker();
			this.DeleteChk = new System.Windows.Forms.CheckBox();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 21);
			this.label1.Text = "&Start:";
			// 
			// StartPick
			// 
			this.StartPick.Location = new System.Drawing.Point(64, 17);
			this.StartPick.Name = "StartPick";
			this.StartPick.Size = new System.Drawing.Size(200, 21);
			this.StartPick.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 48);
			this.label2.Text = "&End:";
			// 
			// EndPick
			// 
			this.EndPick.Location = new System.Drawing.Point(64, 44);
			this.EndPick.Name = "EndPick";
			this.EndPick.Size = new System.Drawing.Size(200, 21);
			this.EndPick.TabIndex = 3;
			// 
			// DeleteChk
			// 
			this.DeleteChk.AutoSize = true;
			this.DeleteChk.Location = new System.Drawing.Point(12, 76);
			this.DeleteChk.Name = "DeleteChk";
			this.DeleteChk.TabIndex = 4;
			this.DeleteChk.Text = "&Delete the entries and expenses after archiving";
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(276, 17);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 5;
			this.OKBtn.Text = "OK";
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(276, 44);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 6;
			this.CancelBtn.Text = "Cancel";
			// 
			// ArcDataForm
			// 
			this.AcceptButton = this.OKBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(376, 108);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.StartPick);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.EndPick);
			this.Controls.Add(this.DeleteChk);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ArcDataForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Archive Entries";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
