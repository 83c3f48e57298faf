/*
 * A modal dialog over the shared Configs object. The Load handler copies each setting into its
 * control, and the OK click handler writes every control back into that same object before the
 * dialog closes with OK. Cancel runs no handler, so the settings are left exactly as they were.
 * The two helpers place check boxes and caption-plus-text-box rows inside the group boxes. Nothing
 * here saves the settings; it only changes them in memory.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TimeBiller
{
	/// <summary>
	/// Options: edits the settings in AppData.AppConf; the caller saves them on OK.
	/// </summary>
	internal class OptionForm : Form
	{
		private GroupBox GeneralGrp;
		private CheckBox StartMonChk;
		private CheckBox WeekNumChk;
		private CheckBox DefBillChk;
		private CheckBox TrayChk;
		private CheckBox MinTrayChk;
		private CheckBox ConfirmDoneChk;
		private GroupBox TimeGrp;
		private CheckBox MinTimeChk;
		private NumericUpDown MinTimeBox;
		private CheckBox ExactMinChk;
		private Label label1;
		private ComboBox BreakList;
		private GroupBox ExportGrp;
		private Label label2;
		private ComboBox EncodingList;
		private Label label3;
		private ComboBox LineBreakList;
		private GroupBox FieldGrp;
		private TextBox CurrBox;
		private TextBox Custom1Box;
		private TextBox Custom2Box;
		private TextBox Custom3Box;
		private TextBox ExpCustom1Box;
		private TextBox ExpCustom2Box;
		private Button OKBtn;
		private Button CancelBtn;
		/// <summary>
		/// The shared application data; only its AppConf member is read or written here.
		/// </summary>
		private CommonData AppData;

		public OptionForm(CommonData AppDataIn)
		{
			AppData = AppDataIn;
			InitializeComponent();
		}

		/// <summary>
		/// Adds an auto-sized check box at x 12 and the given y inside the group and returns it so
		/// the caller can keep it in a field; the callers space rows 24 pixels apart.
		/// </summary>
		private CheckBox NewCheck(GroupBox Grp, string Text, int y)
		{
			CheckBox Chk = new CheckBox();

			Chk.AutoSize = true;
			Chk.Location = new Point(12, y);
			Chk.Text = Text;
			Grp.Controls.Add(Chk);
			return Chk;
		}

		/// <summary>
		/// Adds a caption label at x 12 and a 150-pixel-wide text box at x 150; the label sits 3
		/// pixels below y so its text lines up with the text in the box.
		/// </summary>
		private TextBox NewText(GroupBox Grp, string Caption, int y)
		{
			Label Lbl = new Label();
			TextBox Box = new TextBox();

			Lbl.AutoSize = true;
			Lbl.Location = new Point(12, y + 3);
			Lbl.Text = Caption;
			Box.Location = new Point(150, y);
			Box.Size = new Size(150, 20);
			Grp.Controls.Add(Lbl);
			Grp.Controls.Add(Box);
			return Box;
		}

		private void InitializeComponent()
		{
			this.GeneralGrp = new System.Windows.Forms.GroupBox();
			this.TimeGrp = new System.Windows.Forms.GroupBox();
			this.ExportGrp = new System.Windows.Forms.GroupBox();
			this.FieldGrp = new System.Windows.Forms.GroupBox();
			this.MinTimeBox = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.BreakList = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.EncodingList = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.LineBreakList = new System.Windows.Forms.ComboBox();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// GeneralGrp
			// 
			this.GeneralGrp.Location = new System.Drawing.Point(8, 8);
			this.GeneralGrp.Size = new System.Drawing.Size(312, 170);
			this.GeneralGrp.Text = "General";
			this.StartMonChk = NewCheck(this.GeneralGrp, "Week starts on &Monday", 20);
			this.WeekNumChk = NewCheck(this.GeneralGrp, "Show &week numbers", 44);
			this.DefBillChk = NewCheck(this.GeneralGrp, "New entries are &billable", 68);
			this.TrayChk = NewCheck(this.GeneralGrp, "Show an icon in the system &tray", 92);
			this.MinTrayChk = NewCheck(this.GeneralGrp, "M&inimize to the system tray", 116);
			this.ConfirmDoneChk = NewCheck(this.GeneralGrp, "&Confirm before a timer is done", 140);
			// 
			// TimeGrp
			// 
			this.TimeGrp.Location = new System.Drawing.Point(8, 184);
			this.TimeGrp.Size = new System.Drawing.Size(312, 104);
			this.TimeGrp.Text = "Time";
			this.MinTimeChk = NewCheck(this.TimeGrp, "Minimum time (minutes):", 20);
			this.MinTimeBox.Location = new System.Drawing.Point(200, 18);
			this.MinTimeBox.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
			this.MinTimeBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.MinTimeBox.Size = new System.Drawing.Size(60, 20);
			this.TimeGrp.Controls.Add(this.MinTimeBox);
			this.ExactMinChk = NewCheck(this.TimeGrp, "Bill &exact minutes", 46);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 75);
			this.label1.Text = "Break time:";
			this.BreakList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BreakList.Items.AddRange(new object[] { "Entered by hand", "Counted by the timer", "Always from the timer" });
			this.BreakList.Location = new System.Drawing.Point(150, 72);
			this.BreakList.Size = new System.Drawing.Size(150, 21);
			this.TimeGrp.Controls.Add(this.label1);
			this.TimeGrp.Controls.Add(this.BreakList);
			// 
			// ExportGrp
			// 
			this.ExportGrp.Location = new System.Drawing.Point(328, 8);
			this.ExportGrp.Size = new System.Drawing.Size(312, 80);
			this.ExportGrp.Text = "Export";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 23);
			this.label2.Text = "XML/text &encoding:";
			this.EncodingList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.EncodingList.Items.AddRange(XmlEncoding.Types);
			this.EncodingList.Location = new System.Drawing.Point(150, 20);
			this.EncodingList.Size = new System.Drawing.Size(150, 21);
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 51);
			this.label3.Text = "CSV &line breaks as:";
			this.LineBreakList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LineBreakList.Items.AddRange(new object[] { "Space", "Two spaces", "~`", "|" });
			this.LineBreakList.Location = new System.Drawing.Point(150, 48);
			this.LineBreakList.Size = new System.Drawing.Size(150, 21);
			this.ExportGrp.Controls.Add(this.label2);
			this.ExportGrp.Controls.Add(this.EncodingList);
			this.ExportGrp.Controls.Add(this.label3);
			this.ExportGrp.Controls.Add(this.LineBreakList);
			// 
			// FieldGrp
			// 
			this.FieldGrp.Location = new System.Drawing.Point(328, 94);
			this.FieldGrp.Size = new System.Drawing.Size(312, 194);
			this.FieldGrp.Text = "Fields";
			this.CurrBox = NewText(this.FieldGrp, "Default &currency:", 20);
			this.Custom1Box = NewText(this.FieldGrp, "Custom field &1:", 48);
			this.Custom2Box = NewText(this.FieldGrp, "Custom field &2:", 76);
			this.Custom3Box = NewText(this.FieldGrp, "Custom field &3:", 104);
			this.ExpCustom1Box = NewText(this.FieldGrp, "Expense custom field 1:", 132);
			this.ExpCustom2Box = NewText(this.FieldGrp, "Expense custom field 2:", 160);
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(456, 296);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.Text = "OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(552, 296);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.Text = "Cancel";
			// 
			// OptionForm
			// 
			this.AcceptButton = this.OKBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(648, 328);
			this.Controls.Add(this.GeneralGrp);
			this.Controls.Add(this.TimeGrp);
			this.Controls.Add(this.ExportGrp);
			this.Controls.Add(this.FieldGrp);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.OptionForm_Load);
			this.ResumeLayout(false);
		}

		private void OptionForm_Load(object sender, EventArgs e)
		{
			Configs Conf = AppData.AppConf;

			StartMonChk.Checked = Conf.IsStartMonday();
			WeekNumChk.Checked = Conf.IsShowWeekNum();
			DefBillChk.Checked = Conf.IsBillableDefault();
			TrayChk.Checked = Conf.UseSysTray;
			MinTrayChk.Checked = Conf.MinimizeToTray;
			ConfirmDoneChk.Checked = Conf.ConfirmTimerDone;
			MinTimeChk.Checked = Conf.IsMinTimeSet();
			// The stored value is clamped into the box's 1..60 range, because setting Value
			// outside Minimum..Maximum throws: a stored 90 shows as 60, and a stored 0 shows as 1.
			MinTimeBox.Value = Math.Max(MinTimeBox.Minimum, Math.Min(MinTimeBox.Maximum, Conf.GetMinTime()));
			ExactMinChk.Checked = Conf.IsExactMin();
			// The enum's integer value is used as the list position, so BreakTimeStyle must keep
			// the same order as the three BreakList items; a value outside 0..2 makes
			// SelectedIndex throw.
			BreakList.SelectedIndex = (int)Conf.BreakTimeOption;
			// The encoding and line-break settings are also positions, in XmlEncoding.Types and in
			// the four LineBreakList items, and are written back the same way on OK.
			EncodingList.SelectedIndex = Conf.GetXmlEncoding();
			LineBreakList.SelectedIndex = Conf.GetLineBreakSub();
			CurrBox.Text = Conf.GetDefaultCurrency();
			Custom1Box.Text = Conf.Custom1Desc;
			Custom2Box.Text = Conf.Custom2Desc;
			Custom3Box.Text = Conf.Custom3Desc;
			ExpCustom1Box.Text = Conf.ExpenseCustom1;
			ExpCustom2Box.Text = Conf.ExpenseCustom2;
		}

		private void OKBtn_Click(object sender, EventArgs e)
		{
			Configs Conf = AppData.AppConf;

			Conf.SetStartMonday(StartMonChk.Checked);
			Conf.ShowWeekNum(WeekNumChk.Checked);
			Conf.SetBillableDefault(DefBillChk.Checked);
			Conf.UseSysTray = TrayChk.Checked;
			Conf.MinimizeToTray = MinTrayChk.Checked;
			Conf.ConfirmTimerDone = ConfirmDoneChk.Checked;
			Conf.SetMinTimeFlag(MinTimeChk.Checked);
			// The minimum time is stored even when its check box is off, so the number is kept for
			// when the flag is turned on again.
			Conf.SetMinTime((short)MinTimeBox.Value);
			Conf.SetExactMin(ExactMinChk.Checked);
			Conf.BreakTimeOption = (BreakTimeStyle)BreakList.SelectedIndex;
			Conf.SetXmlEncoding((short)EncodingList.SelectedIndex);
			Conf.SetLineBreakSub(LineBreakList.SelectedIndex);
			// Only the currency is trimmed; the custom field descriptions are stored exactly as
			// typed and become CSV column headers on export.
			Conf.SetDefaultCurrency(CurrBox.Text.Trim());
			Conf.Custom1Desc = Custom1Box.Text;
			Conf.Custom2Desc = Custom2Box.Text;
			Conf.Custom3Desc = Custom3Box.Text;
			Conf.ExpenseCustom1 = ExpCustom1Box.Text;
			Conf.ExpenseCustom2 = ExpCustom2Box.Text;
		}
	}
}
