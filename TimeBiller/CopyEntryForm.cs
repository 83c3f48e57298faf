/*
 * Implements a dialog that copies one time entry onto other days, either a single chosen date, the
 * rest of the current week, or every day up to an end date. The constructor takes the shared
 * application data and the source record. The Load handler fills the date pickers, the duration
 * editor and a four-line summary of the record. The three radio buttons enable their own pickers.
 * On OK the edited duration is written to the source record, and copies are added to the database
 * for each target day.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TimeBiller
{
    /// <summary>
    /// The OK button's DialogResult closes the dialog as OK after its Click handler has added the
    /// copies; Cancel adds nothing.
    /// </summary>
    internal class CopyEntryForm : Form
    {
        private GroupBox groupBox1;
        private RadioButton Type2;
        private DateTimePicker ToDate;
        private RadioButton Type1;
        private DateTimePicker EndDate;
        private RadioButton Type3;
        private GroupBox groupBox2;
        private Label label2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor DurBox;
        private Label label1;
        private CheckBox IncWeekend;
        private GroupBox groupBox3;
        private ListView RecSum;
        private ColumnHeader columnHeader1;
        private ImageList ListIm;
        private Button OKBtn;
        private Button CancelBtn;
        private ListBox IntList;
        private IContainer components;

        /// <summary>
        /// Supplies the entry database (dbData) that copies are added to, and the configuration
        /// that decides which weekday starts a week.
        /// </summary>
        private CommonData AppData;
        /// <summary>
        /// The entry being copied, which also serves as the template for every new entry.
        /// </summary>
        private DataRec Rec;

        public CopyEntryForm(CommonData AppDataIn, DataRec RecIn)
        {
            AppData = AppDataIn;
            Rec = RecIn;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinEditors.DropDownEditorButton dropDownEditorButton1 = new Infragistics.Win.UltraWinEditors.DropDownEditorButton();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("", 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("", 1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("", 2);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("", 3);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyEntryForm));
            this.IntList = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.EndDate = new System.Windows.Forms.DateTimePicker();
            this.Type3 = new System.Windows.Forms.RadioButton();
            this.Type2 = new System.Windows.Forms.RadioButton();
            this.ToDate = new System.Windows.Forms.DateTimePicker();
            this.Type1 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.DurBox = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.IncWeekend = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.RecSum = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ListIm = new System.Windows.Forms.ImageList(this.components);
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DurBox)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // IntList
            // 
            this.IntList.FormattingEnabled = true;
            this.IntList.Location = new System.Drawing.Point(384, 139);
            this.IntList.Name = "IntList";
            this.IntList.Size = new System.Drawing.Size(91, 95);
            this.IntList.TabIndex = 5;
            this.IntList.Visible = false;
            this.IntList.SelectedIndexChanged += new System.EventHandler(this.IntList_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.EndDate);
            this.groupBox1.Controls.Add(this.Type3);
            this.groupBox1.Controls.Add(this.Type2);
            this.groupBox1.Controls.Add(this.ToDate);
            this.groupBox1.Controls.Add(this.Type1);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(365, 99);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Copy Entry To";
            // 
            // EndDate
            // 
            this.EndDate.Enabled = false;
            this.EndDate.Location = new System.Drawing.Point(134, 65);
            this.EndDate.Name = "EndDate";
            this.EndDate.Size = new System.Drawing.Size(213, 21);
            this.EndDate.TabIndex = 4;
            // 
            // Type3
            // 
            this.Type3.AutoSize = true;
            this.Type3.Location = new System.Drawing.Point(16, 67);
            this.Type3.Name = "Type3";
            this.Type3.Size = new System.Drawing.Size(111, 17);
            this.Type3.TabIndex = 3;
            this.Type3.Text = "&Specific end date:";
            this.Type3.UseVisualStyleBackColor = true;
            this.Type3.CheckedChanged += new System.EventHandler(this.Type3_CheckedChanged);
            // 
            // Type2
            // 
            this.Type2.AutoSize = true;
            this.Type2.Location = new System.Drawing.Point(16, 44);
            this.Type2.Name = "Type2";
            this.Type2.Size = new System.Drawing.Size(88, 17);
            this.Type2.TabIndex = 2;
            this.Type2.Text = "&Rest of week";
            this.Type2.UseVisualStyleBackColor = true;
            // 
            // ToDate
            // 
            this.ToDate.Location = new System.Drawing.Point(74, 19);
            this.ToDate.Name = "ToDate";
            this.ToDate.Size = new System.Drawing.Size(273, 21);
            this.ToDate.TabIndex = 1;
            // 
            // Type1
            // 
            this.Type1.AutoSize = true;
            this.Type1.Checked = true;
            this.Type1.Location = new System.Drawing.Point(16, 21);
            this.Type1.Name = "Type1";
            this.Type1.Size = new System.Drawing.Size(52, 17);
            this.Type1.TabIndex = 0;
            this.Type1.TabStop = true;
            this.Type1.Text = "&Date:";
            this.Type1.UseVisualStyleBackColor = true;
            this.Type1.CheckedChanged += new System.EventHandler(this.Type1_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.DurBox);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.IncWeekend);
            this.groupBox2.Location = new System.Drawing.Point(13, 118);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(365, 81);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Options";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(198, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "hour(s)";
            // 
            // DurBox
            // 
            dropDownEditorButton1.Control = this.IntList;
            this.DurBox.ButtonsRight.Add(dropDownEditorButton1);
            this.DurBox.Location = new System.Drawing.Point(74, 44);
            this.DurBox.Name = "DurBox";
            this.DurBox.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.DurBox.Size = new System.Drawing.Size(118, 22);
            this.DurBox.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnRight;
            this.DurBox.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "&Duration:";
            // 
            // IncWeekend
            // 
            this.IncWeekend.AutoSize = true;
            this.IncWeekend.Location = new System.Drawing.Point(16, 21);
            this.IncWeekend.Name = "IncWeekend";
            this.IncWeekend.Size = new System.Drawing.Size(120, 17);
            this.IncWeekend.TabIndex = 0;
            this.IncWeekend.Text = "Include &weekend(s)";
            this.IncWeekend.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.RecSum);
            this.groupBox3.Location = new System.Drawing.Point(13, 205);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(365, 102);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Entry Summary";
            // 
            // RecSum
            // 
            this.RecSum.BackColor = System.Drawing.SystemColors.Control;
            this.RecSum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RecSum.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.RecSum.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.RecSum.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4});
            this.RecSum.Location = new System.Drawing.Point(16, 20);
            this.RecSum.MultiSelect = false;
            this.RecSum.Name = "RecSum";
            this.RecSum.Size = new System.Drawing.Size(331, 76);
            this.RecSum.SmallImageList = this.ListIm;
            this.RecSum.TabIndex = 0;
            this.RecSum.UseCompatibleStateImageBehavior = false;
            this.RecSum.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 330;
            // 
            // ListIm
            // 
            this.ListIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ListIm.ImageStream")));
            this.ListIm.TransparentColor = System.Drawing.Color.Transparent;
            this.ListIm.Images.SetKeyName(0, "People.ico");
            this.ListIm.Images.SetKeyName(1, "Folder3.ico");
            this.ListIm.Images.SetKeyName(2, "Phase.ico");
            this.ListIm.Images.SetKeyName(3, "TaskPurple.ico");
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(385, 13);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(88, 24);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(385, 41);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // CopyEntryForm
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(487, 325);
            this.Controls.Add(this.IntList);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopyEntryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy Entry...";
            this.Load += new System.EventHandler(this.CopyEntryForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DurBox)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void CopyEntryForm_Load(object sender, EventArgs e)
        {
            // Limits the duration editor to 0–65535 hours.
            DurBox.MaxValue = 65535;
            DurBox.MinValue = 0;
            // Fills the hidden list that serves as the duration editor's drop-down with preset
            // hour values.
            DurationInterval.LoadIntervals(IntList);

            DateTime nDate, lDate;
            DateTime tDate = Rec.GetDate();
            DateTime cDate = Rec.GetDate();
            lDate = Rec.GetDate();
            // Rebuilds the record's date from its year, month and day, so any time of day is
            // dropped.
            cDate = new DateTime(lDate.Year, cDate.Month, tDate.Day);
            nDate = cDate.AddDays(1);
            // The single-date picker defaults to the day after the record, and the end-date picker
            // defaults to the record's own day.
            ToDate.Value = nDate;
            EndDate.Value = cDate;
            DurBox.Value = Rec.GetDuration();
            // Summary rows 0–3 hold client, project, phase and task, matching the icon order in
            // ListIm.
            RecSum.Items[0].Text = Rec.Client;
            RecSum.Items[1].Text = Rec.Project;
            RecSum.Items[2].Text = Rec.Phase;
            RecSum.Items[3].Text = Rec.Task;
        }

        private void IntList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the chosen preset's text, such as "0.25", into the editor, then hides the
            // drop-down and returns focus to the editor.
            DurBox.Value = IntList.Items[IntList.SelectedIndex];
            IntList.Visible = false;
            DurBox.Focus();
        }

        private void Type1_CheckedChanged(object sender, EventArgs e)
        {
            ToDate.Enabled = Type1.Checked;
        }

        private void Type3_CheckedChanged(object sender, EventArgs e)
        {
            EndDate.Enabled = Type3.Checked;
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            // Writes the edited duration back onto the source record before copying, so every copy
            // carries it.
            Rec.SetDuration(Convert.ToDouble(DurBox.Value));
            if (Type1.Checked)
            {
                DataRec aRec = Rec.Copy();
                aRec.SetDate(ToDate.Value);
                AppData.dbData.AddEntry(aRec);
            }
            if (Type2.Checked)
            {
                DataRec aRec = Rec.Copy();
                // Copies start the day after the record and stop before eDay. If weekends are
                // included, eDay is the configured first day of the week. Otherwise it is
                // Saturday. For example, a Wednesday record with weekends excluded gets copies on
                // Thursday and Friday.
                DayOfWeek sDay = AppData.AppConf.IsStartMonday() ? DayOfWeek.Monday : DayOfWeek.Sunday;
                DayOfWeek eDay = IncWeekend.Checked ? sDay : DayOfWeek.Saturday;
                DateTime tDate = Rec.GetDate();
                DateTime sDate = new DateTime(tDate.Year, tDate.Month, tDate.Day);
                sDate = sDate.AddDays(1);
                while (sDate.DayOfWeek != eDay)
                {
                    aRec.SetDate(sDate);
                    AppData.dbData.AddEntry(aRec);
                    sDate = sDate.AddDays(1);
                }
            }
            if (Type3.Checked)
            {
                DataRec aRec = Rec.Copy();
                DateTime tDate = Rec.GetDate();
                DateTime sDate = new DateTime(tDate.Year, tDate.Month, tDate.Day);
                sDate = sDate.AddDays(1);
                // Compares against the picker's full value, so an end date with a time of day
                // still includes that day. Without IncWeekend, Saturdays and Sundays are skipped.
                while (sDate <= EndDate.Value)
                {
                    if (IncWeekend.Checked || (!IncWeekend.Checked &&
                        (sDate.DayOfWeek != DayOfWeek.Saturday && sDate.DayOfWeek != DayOfWeek.Sunday)))
                    {
                        aRec.SetDate(sDate);
                        AppData.dbData.AddEntry(aRec);
                    }
                    sDate = sDate.AddDays(1);
                }
            }
        }
    }
}
