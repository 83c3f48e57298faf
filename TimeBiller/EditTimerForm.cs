/*
 * Shows a timer's elapsed time and break time, both held in seconds, as hour, minute and second
 * boxes, and turns them back into seconds. The caller sets Dur and iBreak before showing the
 * dialog. Load splits them into the six boxes, and OK writes the box totals back into the same two
 * fields.
 */
using System;
using System.Windows.Forms;

namespace TimeBiller
{
	/// <summary>
	/// Edits a running timer's time and break time (both in seconds).
	/// </summary>
	internal class EditTimerForm : Form
	{
		private Label label1;
		private Label label2;
		private NumericUpDown DurHrs;
		private NumericUpDown DurMin;
		private NumericUpDown DurSec;
		private NumericUpDown BreakHrs;
		private NumericUpDown BreakMin;
		private NumericUpDown BreakSec;
		private Button OKBtn;
		private Button CancelBtn;

		public int Dur;
		public int iBreak;

		public EditTimerForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Adds the box to the form's controls and returns it, so the caller only keeps the
		/// reference. Max is 999 for hours and 59 for minutes and seconds.
		/// </summary>
		private NumericUpDown NewTimeBox(int x, int y, int Max)
		{
			NumericUpDown Box = new NumericUpDown();

			Box.Location = new System.Drawing.Point(x, y);
			Box.Size = new System.Drawing.Size(50, 20);
			Box.Maximum = Max;
			this.Controls.Add(Box);
			return Box;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 17);
			this.label1.Text = "&Time (h:m:s):";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 45);
			this.label2.Text = "&Break (h:m:s):";
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.DurHrs = NewTimeBox(100, 14, 999);
			this.DurMin = NewTimeBox(156, 14, 59);
			this.DurSec = NewTimeBox(212, 14, 59);
			this.BreakHrs = NewTimeBox(100, 42, 999);
			this.BreakMin = NewTimeBox(156, 42, 59);
			this.BreakSec = NewTimeBox(212, 42, 59);
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(80, 78);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.Text = "OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(174, 78);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.Text = "Cancel";
			// 
			// EditTimerForm
			// 
			this.AcceptButton = this.OKBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(274, 112);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditTimerForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Timer";
			this.Load += new System.EventHandler(this.EditTimerForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void EditTimerForm_Load(object sender, EventArgs e)
		{
			// For example, Dur 3725 gives 1 h, 2 min, 5 s. Hours are capped at 999 so the value
			// never exceeds the box's Maximum.
			DurHrs.Value = Math.Min(Dur / 3600, 999);
			DurMin.Value = (Dur / 60) % 60;
			DurSec.Value = Dur % 60;
			BreakHrs.Value = Math.Min(iBreak / 3600, 999);
			BreakMin.Value = (iBreak / 60) % 60;
			BreakSec.Value = iBreak % 60;
		}

		// Mono's NumericUpDown keeps a typed number in its text (not its Value) when focus moves to the next box
		private static decimal Num(NumericUpDown Box)
		{
			decimal Typed;

			if (decimal.TryParse(Box.Text, out Typed))
				Box.Value = Math.Max(Box.Minimum, Math.Min(Box.Maximum, Typed));
			return Box.Value;
		}

		private void OKBtn_Click(object sender, EventArgs e)
		{
			// Each box is read through Num, so a typed but uncommitted number still counts. For
			// example, 1:02:05 gives 3725.
			Dur = (int)(Num(DurHrs) * 3600 + Num(DurMin) * 60 + Num(DurSec));
			iBreak = (int)(Num(BreakHrs) * 3600 + Num(BreakMin) * 60 + Num(BreakSec));
		}
	}
}
