/*
 * Modal dialog for editing a time entry's start, break and end, seeded with a start time plus
 * duration and break in minutes. On load it fills the break-interval list, sets the start and end
 * masks from the current culture, and shows end as start plus duration plus break. Editor buttons
 * snap a time to the hour, set it to now, or zero the break, and picking a list interval sets the
 * break. On OK the editors are read back into StartT, Dur and iBreak.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.Win.UltraWinEditors;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Edanmo.OleStorage;
using Infragistics.Win.UltraWinGrid;

namespace TimeBiller
{
	/// <summary>
	/// Summary description for SetTimeForm.
	/// </summary>
	public class SetTimeForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor StartTime;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor EndTime;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor BreakTime;
		private System.Windows.Forms.ListBox IntList;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Seeded by the constructor and overwritten by OKBtn_Click; UpdateEndTime also rewrites
		/// StartT, so it can change even if the dialog is then cancelled.
		/// </summary>
		public DateTime StartT;
		public Int32 Dur;
		public Int32 iBreak;
		private System.Windows.Forms.Button UpdateEndBtn;
			
		public SetTimeForm(DateTime StartIn, Int32 iDurMin, Int32 iBreakMin)
		{
			StartT=StartIn;

			Dur=iDurMin;
			iBreak=iBreakMin;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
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
            Infragistics.Win.UltraWinEditors.EditorButton ZeroMinBtn_1;
            Infragistics.Win.UltraWinEditors.EditorButton ZeroMinBtn_2;
            Infragistics.Win.UltraWinEditors.EditorButton Now;
            Infragistics.Win.UltraWinEditors.EditorButton ZeroTime;
            Infragistics.Win.UltraWinEditors.DropDownEditorButton IntChooseBtn;
            this.IntList = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.StartTime = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.EndTime = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.BreakTime = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.UpdateEndBtn = new System.Windows.Forms.Button();
            ZeroMinBtn_1 = new Infragistics.Win.UltraWinEditors.EditorButton("ZeroMin");
            ZeroMinBtn_2 = new Infragistics.Win.UltraWinEditors.EditorButton("ZeroMin");
            Now = new Infragistics.Win.UltraWinEditors.EditorButton("Now");
            ZeroTime = new Infragistics.Win.UltraWinEditors.EditorButton("ZeroTime");
            IntChooseBtn = new Infragistics.Win.UltraWinEditors.DropDownEditorButton();
            ((System.ComponentModel.ISupportInitialize)(this.StartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BreakTime)).BeginInit();
            this.SuspendLayout();
            // 
            // IntList
            // 
            this.IntList.FormattingEnabled = true;
            this.IntList.Location = new System.Drawing.Point(77, 93);
            this.IntList.Name = "IntList";
            this.IntList.Size = new System.Drawing.Size(80, 95);
            this.IntList.TabIndex = 6;
            this.IntList.Visible = false;
            this.IntList.SelectedIndexChanged += new System.EventHandler(this.IntList_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Start time:";
            // 
            // StartTime
            // 
            ZeroMinBtn_1.Key = "ZeroMin";
            ZeroMinBtn_1.Text = ":00";
            this.StartTime.ButtonsRight.Add(ZeroMinBtn_1);
            this.StartTime.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
            this.StartTime.Location = new System.Drawing.Point(77, 9);
            this.StartTime.MaskInput = "hh:mm tt";
            this.StartTime.Name = "StartTime";
            this.StartTime.Size = new System.Drawing.Size(147, 22);
            this.StartTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnRight;
            this.StartTime.TabIndex = 1;
            this.StartTime.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.StartTime_EditorButtonClick);
            // 
            // EndTime
            // 
            ZeroMinBtn_2.Key = "ZeroMin";
            ZeroMinBtn_2.Text = ":00";
            Now.Key = "Now";
            Now.Text = "Now";
            this.EndTime.ButtonsRight.Add(ZeroMinBtn_2);
            this.EndTime.ButtonsRight.Add(Now);
            this.EndTime.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
            this.EndTime.Location = new System.Drawing.Point(77, 65);
            this.EndTime.MaskInput = "hh:mm tt";
            this.EndTime.Name = "EndTime";
            this.EndTime.Size = new System.Drawing.Size(147, 22);
            this.EndTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnRight;
            this.EndTime.TabIndex = 5;
            this.EndTime.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.StartTime_EditorButtonClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "&End time:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "&Break time:";
            // 
            // BreakTime
            // 
            ZeroTime.Key = "ZeroTime";
            ZeroTime.Text = "0:00";
            IntChooseBtn.Control = this.IntList;
            this.BreakTime.ButtonsRight.Add(ZeroTime);
            this.BreakTime.ButtonsRight.Add(IntChooseBtn);
            this.BreakTime.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
            this.BreakTime.Location = new System.Drawing.Point(77, 38);
            this.BreakTime.MaskInput = "hh:mm";
            this.BreakTime.Name = "BreakTime";
            this.BreakTime.Size = new System.Drawing.Size(147, 22);
            this.BreakTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnRight;
            this.BreakTime.TabIndex = 3;
            this.BreakTime.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.SkipTime_EditorButtonClick);
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(231, 9);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(88, 24);
            this.OKBtn.TabIndex = 8;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(231, 36);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 9;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // UpdateEndBtn
            // 
            this.UpdateEndBtn.Location = new System.Drawing.Point(16, 93);
            this.UpdateEndBtn.Name = "UpdateEndBtn";
            this.UpdateEndBtn.Size = new System.Drawing.Size(110, 24);
            this.UpdateEndBtn.TabIndex = 7;
            this.UpdateEndBtn.Text = "Update End Time";
            this.UpdateEndBtn.UseVisualStyleBackColor = true;
            this.UpdateEndBtn.Click += new System.EventHandler(this.UpdateEndBtn_Click);
            // 
            // SetTimeForm
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(331, 158);
            this.Controls.Add(this.UpdateEndBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.IntList);
            this.Controls.Add(this.BreakTime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.EndTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.StartTime);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetTimeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Time...";
            this.Load += new System.EventHandler(this.SetTimeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.StartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BreakTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Recomputes the end editor from the edited start and break plus the unchanged Dur field;
		/// e.g. start 9:00, break 0:30 and Dur 60 give an end of 10:30.
		/// </summary>
		public void UpdateEndTime()
		{
			DateTime dtEnd;

			DateTime StartTemp = Convert.ToDateTime(StartTime.Value);
			StartT = StartTemp;

			TimeSpan tsDur = new TimeSpan(0, Dur, 0);
			DateTime dtBreak = Convert.ToDateTime(BreakTime.Value);
			// The break editor holds the break as a time of day, so only its hour and minute
			// count.
			TimeSpan tsBreak = new TimeSpan(dtBreak.Hour, dtBreak.Minute, 0);

			dtEnd = StartT + tsBreak + tsDur;

			EndTime.Value = dtEnd;
		}

		#region EventHandlers...
		/// <summary>
		/// Shared by StartTime and EndTime; ":00" drops the minutes (9:47 becomes 9:00), while
		/// "Now" keeps the editor's date but takes the current hour and minute.
		/// </summary>
		private void StartTime_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			UltraDateTimeEditor Times = null;

			Times = (UltraDateTimeEditor)sender;

			if(String.CompareOrdinal(e.Button.Key, "ZeroMin")==0)
			{
				DateTime Old = Convert.ToDateTime(Times.Value);
				DateTime New = new DateTime(Old.Year, Old.Month, Old.Day, Old.Hour, 0, 0);
				Times.Value = New;
			}

			if(String.CompareOrdinal(e.Button.Key, "Now")==0)
			{
				DateTime Old = Convert.ToDateTime(Times.Value);
				DateTime Now = DateTime.Now;
				DateTime New = new DateTime(Old.Year, Old.Month, Old.Day, Now.Hour, Now.Minute, 0);
				Times.Value = New;
			}
		}

		private void IntList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataRec rec = new DataRec();

			// The selected list entry is passed through a DataRec to get whole minutes, which are
			// then stored as that many minutes after midnight today.
			rec.SetDuration(Convert.ToDouble(IntList.Items[IntList.SelectedIndex]));

			TimeSpan ts = new TimeSpan(0, rec.GetDurationMinutes(), 0);
			DateTime New = DateTime.Today + ts;
			BreakTime.Value = New;

			// Hides the drop-down list after a pick and returns focus to the break editor.
			IntList.Visible = false;
			BreakTime.Focus();
		}

		private void SkipTime_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			if(String.Compare(e.Button.Key, "ZeroTime")==0)
			{
				DateTime New = DateTime.Today;
				BreakTime.Value = New;
			}
		}

		private void SetTimeForm_Load(object sender, System.EventArgs e)
		{
			//fill list:
			DurationInterval.LoadIntervals(IntList);

			//fill value boxes:
			//Mask determined by current locale.

			#region Masks for 12hr if not already in 24 hr clock.
			StartTime.MaskInput = DateTimeFormatInfo.CurrentInfo.ShortTimePattern.ToLower();
			// The culture's short time pattern, lowercased, replaces the designer's "hh:mm tt"
			// mask.
			EndTime.MaskInput = DateTimeFormatInfo.CurrentInfo.ShortTimePattern.ToLower();
			#endregion

			TimeSpan tsDur = new TimeSpan(0, Dur, 0);	//duration
            TimeSpan tsBreak = new TimeSpan(0, iBreak, 0);

			// Drops seconds so the minute-based editors and arithmetic line up, e.g. 9:15:42
			// becomes 9:15:00.
			if(StartT.Second>0)
			{
				DateTime NewStart = StartT.AddSeconds(-StartT.Second);
				StartT=NewStart;
			}

			// Each of the three assignments is guarded separately; a rejected value shows the
			// BadTime message and falls back to midnight today in that editor only.
			try
			{
				StartTime.Value = StartT;
			}
			catch (System.ArgumentException)
			{
				AppRes res = new AppRes();

				MessageBox.Show
					(
					res.GetString("BadTime"),
					Application.SafeTopLevelCaptionFormat,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation
					);

				DateTime New = DateTime.Today;
				StartTime.Value = New;
				StartTime.Focus();
			}

			try
			{
				DateTime End = StartT + tsDur + tsBreak;
				EndTime.Value = End;
			}
			catch(System.ArgumentException)
			{
				AppRes res = new AppRes();

				MessageBox.Show
					(
					res.GetString("BadTime"),
					Application.SafeTopLevelCaptionFormat,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation
					);

				DateTime New = DateTime.Today;
				EndTime.Value = New;
				EndTime.Focus();
			}

			try
			{
				DateTime New = DateTime.Today;
				// The break is shown as iBreak minutes after midnight, so 45 displays as 0:45.
				New = New.AddMinutes(iBreak);
				BreakTime.Value = New;
			}
			catch(System.ArgumentException)
			{
				AppRes res = new AppRes();

				MessageBox.Show
					(
					res.GetString("BadTime"),
					Application.SafeTopLevelCaptionFormat,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation
					);

				DateTime New = DateTime.Today;
				BreakTime.Value = New;
				BreakTime.Focus();
			}
		}
		#endregion

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			DateTime Start = Convert.ToDateTime(StartTime.Value);
			StartT = Start;
			DateTime End = Convert.ToDateTime(EndTime.Value);

			#region Check for over midnight and set end by one day...
			// An end earlier than the start is taken to cross midnight: start 10:00 PM and end
			// 1:00 AM move the end to the next day, giving three hours.
			if(DateTime.Compare(StartT, End)>0)
				End = End.AddDays(1);
			#endregion			

			DateTime Break = Convert.ToDateTime(BreakTime.Value);
			TimeSpan BreakSpan = new TimeSpan(Break.Hour, Break.Minute, 0);

			TimeSpan Duration = End - StartT - BreakSpan;

			// A minute is 600,000,000 ticks, so 90 minutes (54,000,000,000 ticks) gives 90;
			// integer division drops any partial minute.
			Dur = Convert.ToInt32(Duration.Ticks / 600000000);
			iBreak = Convert.ToInt32(BreakSpan.Ticks / 600000000);
		}

		private void UpdateEndBtn_Click(object sender, System.EventArgs e)
		{
			UpdateEndTime();
		}
	}
}
