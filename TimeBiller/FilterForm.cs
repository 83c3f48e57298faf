/*
 * Lets the user edit a DataFilter's criteria in a modal dialog: a date range, client, project,
 * phase, task, bill-to contact, payment status, currency, rate type and three custom lists. On
 * Load it fills each list from AppData.dbData with a localized "All" row added, then copies any
 * existing Filter into the controls. Choosing a client reloads the project, task and bill-to
 * lists, and choosing a project reloads the tasks. OK writes the choices back into Filter, storing
 * null wherever "All" is selected. The All field must be set before any list is bound, because
 * binding raises the change handlers that compare against it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Resources;
using System.Data;

namespace TimeBiller
{
    internal class FilterForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ComboBox PhaseList;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox PrjList;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox ClientList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker EndDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker StartDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox TaskList;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox NonBill;
        private System.Windows.Forms.ComboBox BillToList;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox Paid;
        private System.Windows.Forms.CheckBox Billed;
        private System.Windows.Forms.CheckBox Unpaid;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor RateTypeList;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox CurrList;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox Custom1List;
        private System.Windows.Forms.Label Cust1P;
        private System.Windows.Forms.ComboBox Custom3List;
        private System.Windows.Forms.Label Cust3P;
        private System.Windows.Forms.ComboBox Custom2List;
        private System.Windows.Forms.Label Cust2P;
        private System.Windows.Forms.ImageList RateIm;
        private System.Windows.Forms.Button ClearBtn;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Read in Load to preset the controls, and created if null then overwritten in
        /// OKBtn_Click.
        /// </summary>
        public DataFilter Filter;
        /// <summary>
        /// Supplies the dbData queries used to fill the lists and the AppConf labels for the custom
        /// fields.
        /// </summary>
        private CommonData AppData;
        /// <summary>
        /// Localized text of the "All" entry, fetched in Load. IsFieldAll and SetField match list
        /// entries against this text, so it acts as the "no restriction" marker.
        /// </summary>
        private String All;

        /// <summary>
        /// Only stores the shared data here; every database access is deferred to FilterForm_Load.
        /// </summary>
        public FilterForm(CommonData AppDataIn)
        {
            AppData = AppDataIn;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resManager = new System.ComponentModel.ComponentResourceManager(typeof(FilterForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.NonBill = new System.Windows.Forms.CheckBox();
            this.BillToList = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.Paid = new System.Windows.Forms.CheckBox();
            this.Billed = new System.Windows.Forms.CheckBox();
            this.Unpaid = new System.Windows.Forms.CheckBox();
            this.TaskList = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.PhaseList = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.PrjList = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ClientList = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.EndDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.StartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.Custom3List = new System.Windows.Forms.ComboBox();
            this.Cust3P = new System.Windows.Forms.Label();
            this.Custom2List = new System.Windows.Forms.ComboBox();
            this.Cust2P = new System.Windows.Forms.Label();
            this.Custom1List = new System.Windows.Forms.ComboBox();
            this.Cust1P = new System.Windows.Forms.Label();
            this.RateTypeList = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label9 = new System.Windows.Forms.Label();
            this.CurrList = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.RateIm = new System.Windows.Forms.ImageList(this.components);
            this.ClearBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RateTypeList)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(13, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(392, 298);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.NonBill);
            this.tabPage1.Controls.Add(this.BillToList);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.Paid);
            this.tabPage1.Controls.Add(this.Billed);
            this.tabPage1.Controls.Add(this.Unpaid);
            this.tabPage1.Controls.Add(this.TaskList);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.PhaseList);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.PrjList);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.ClientList);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.EndDate);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.StartDate);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(384, 272);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Criteria";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // NonBill
            // 
            this.NonBill.AutoSize = true;
            this.NonBill.Location = new System.Drawing.Point(237, 214);
            this.NonBill.Name = "NonBill";
            this.NonBill.Size = new System.Drawing.Size(80, 17);
            this.NonBill.TabIndex = 16;
            this.NonBill.Text = "&Non billable";
            this.NonBill.UseVisualStyleBackColor = true;
            // 
            // BillToList
            // 
            this.BillToList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BillToList.FormattingEnabled = true;
            this.BillToList.Location = new System.Drawing.Point(80, 180);
            this.BillToList.Name = "BillToList";
            this.BillToList.Size = new System.Drawing.Size(284, 21);
            this.BillToList.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 183);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "&Bill to:";
            // 
            // Paid
            // 
            this.Paid.AutoSize = true;
            this.Paid.Location = new System.Drawing.Point(171, 214);
            this.Paid.Name = "Paid";
            this.Paid.Size = new System.Drawing.Size(46, 17);
            this.Paid.TabIndex = 15;
            this.Paid.Text = "P&aid";
            this.Paid.UseVisualStyleBackColor = true;
            // 
            // Billed
            // 
            this.Billed.AutoSize = true;
            this.Billed.Location = new System.Drawing.Point(98, 214);
            this.Billed.Name = "Billed";
            this.Billed.Size = new System.Drawing.Size(50, 17);
            this.Billed.TabIndex = 14;
            this.Billed.Text = "B&illed";
            this.Billed.UseVisualStyleBackColor = true;
            // 
            // Unpaid
            // 
            this.Unpaid.AutoSize = true;
            this.Unpaid.Location = new System.Drawing.Point(18, 214);
            this.Unpaid.Name = "Unpaid";
            this.Unpaid.Size = new System.Drawing.Size(59, 17);
            this.Unpaid.TabIndex = 13;
            this.Unpaid.Text = "&Unpaid";
            this.Unpaid.UseVisualStyleBackColor = true;
            // 
            // TaskList
            // 
            this.TaskList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TaskList.FormattingEnabled = true;
            this.TaskList.Location = new System.Drawing.Point(80, 153);
            this.TaskList.Name = "TaskList";
            this.TaskList.Size = new System.Drawing.Size(284, 21);
            this.TaskList.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 156);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "&Task:";
            // 
            // PhaseList
            // 
            this.PhaseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PhaseList.FormattingEnabled = true;
            this.PhaseList.Location = new System.Drawing.Point(80, 126);
            this.PhaseList.Name = "PhaseList";
            this.PhaseList.Size = new System.Drawing.Size(284, 21);
            this.PhaseList.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 129);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "P&hase:";
            // 
            // PrjList
            // 
            this.PrjList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PrjList.FormattingEnabled = true;
            this.PrjList.Location = new System.Drawing.Point(80, 99);
            this.PrjList.Name = "PrjList";
            this.PrjList.Size = new System.Drawing.Size(284, 21);
            this.PrjList.TabIndex = 7;
            this.PrjList.SelectedIndexChanged += new System.EventHandler(this.PrjList_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "&Project:";
            // 
            // ClientList
            // 
            this.ClientList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ClientList.FormattingEnabled = true;
            this.ClientList.Location = new System.Drawing.Point(80, 72);
            this.ClientList.Name = "ClientList";
            this.ClientList.Size = new System.Drawing.Size(284, 21);
            this.ClientList.TabIndex = 5;
            this.ClientList.SelectedIndexChanged += new System.EventHandler(this.ClientList_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "&Client:";
            // 
            // EndDate
            // 
            this.EndDate.Location = new System.Drawing.Point(80, 37);
            this.EndDate.Name = "EndDate";
            this.EndDate.Size = new System.Drawing.Size(200, 21);
            this.EndDate.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "&End:";
            // 
            // StartDate
            // 
            this.StartDate.Location = new System.Drawing.Point(80, 10);
            this.StartDate.Name = "StartDate";
            this.StartDate.Size = new System.Drawing.Size(200, 21);
            this.StartDate.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Start:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.Custom3List);
            this.tabPage2.Controls.Add(this.Cust3P);
            this.tabPage2.Controls.Add(this.Custom2List);
            this.tabPage2.Controls.Add(this.Cust2P);
            this.tabPage2.Controls.Add(this.Custom1List);
            this.tabPage2.Controls.Add(this.Cust1P);
            this.tabPage2.Controls.Add(this.RateTypeList);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.CurrList);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(384, 272);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "More Choices";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // Custom3List
            // 
            this.Custom3List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Custom3List.FormattingEnabled = true;
            this.Custom3List.Location = new System.Drawing.Point(21, 183);
            this.Custom3List.Name = "Custom3List";
            this.Custom3List.Size = new System.Drawing.Size(284, 21);
            this.Custom3List.TabIndex = 10;
            // 
            // Cust3P
            // 
            this.Cust3P.Location = new System.Drawing.Point(18, 164);
            this.Cust3P.Name = "Cust3P";
            this.Cust3P.Size = new System.Drawing.Size(290, 16);
            this.Cust3P.TabIndex = 9;
            this.Cust3P.Text = "Custom";
            // 
            // Custom2List
            // 
            this.Custom2List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Custom2List.FormattingEnabled = true;
            this.Custom2List.Location = new System.Drawing.Point(21, 140);
            this.Custom2List.Name = "Custom2List";
            this.Custom2List.Size = new System.Drawing.Size(284, 21);
            this.Custom2List.TabIndex = 8;
            // 
            // Cust2P
            // 
            this.Cust2P.Location = new System.Drawing.Point(18, 121);
            this.Cust2P.Name = "Cust2P";
            this.Cust2P.Size = new System.Drawing.Size(290, 16);
            this.Cust2P.TabIndex = 7;
            this.Cust2P.Text = "Custom";
            // 
            // Custom1List
            // 
            this.Custom1List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Custom1List.FormattingEnabled = true;
            this.Custom1List.Location = new System.Drawing.Point(21, 97);
            this.Custom1List.Name = "Custom1List";
            this.Custom1List.Size = new System.Drawing.Size(284, 21);
            this.Custom1List.TabIndex = 6;
            // 
            // Cust1P
            // 
            this.Cust1P.Location = new System.Drawing.Point(18, 78);
            this.Cust1P.Name = "Cust1P";
            this.Cust1P.Size = new System.Drawing.Size(290, 16);
            this.Cust1P.TabIndex = 4;
            this.Cust1P.Text = "Custom";
            // 
            // RateTypeList
            // 
            this.RateTypeList.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.RateTypeList.ImageList = this.RateIm;
            this.RateTypeList.Location = new System.Drawing.Point(95, 39);
            this.RateTypeList.Name = "RateTypeList";
            this.RateTypeList.Size = new System.Drawing.Size(144, 22);
            this.RateTypeList.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 42);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "&Rate type:";
            // 
            // CurrList
            // 
            this.CurrList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CurrList.FormattingEnabled = true;
            this.CurrList.Location = new System.Drawing.Point(95, 13);
            this.CurrList.Name = "CurrList";
            this.CurrList.Size = new System.Drawing.Size(78, 21);
            this.CurrList.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "&Currency:";
            // 
            // RateIm
            // 
            this.RateIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resManager.GetObject("RateIm.ImageStream")));
            this.RateIm.TransparentColor = System.Drawing.Color.Transparent;
            this.RateIm.Images.SetKeyName(0, "NormRate.ico");
            this.RateIm.Images.SetKeyName(1, "OverRate.ico");
            this.RateIm.Images.SetKeyName(2, "WeekendRate.ico");
            this.RateIm.Images.SetKeyName(3, "FixedRate.ico");
            this.RateIm.Images.SetKeyName(4, "DiscountRate.ico");
            // 
            // ClearBtn
            // 
            this.ClearBtn.Location = new System.Drawing.Point(13, 313);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.Size = new System.Drawing.Size(88, 24);
            this.ClearBtn.TabIndex = 1;
            this.ClearBtn.Text = "Clear";
            this.ClearBtn.UseVisualStyleBackColor = true;
            this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(224, 313);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(88, 24);
            this.OKBtn.TabIndex = 2;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(317, 313);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // FilterForm
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(418, 349);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.ClearBtn);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filter...";
            this.Load += new System.EventHandler(this.FilterForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RateTypeList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Compares the position of the exact "All" entry with the current selection. For example,
        /// with "All" at index 0 and index 0 selected, this returns true. If "All" is missing and
        /// nothing is selected, both values are -1, so this also returns true.
        /// </summary>
        private bool IsFieldAll(ComboBox Combo)
        {
            bool rtn = (Combo.FindStringExact(All) == Combo.SelectedIndex);
            return rtn;
        }

        /// <summary>
        /// Selects the entry whose text matches Value exactly. When nothing matches, the current
        /// selection is kept unchanged.
        /// </summary>
        private void SetField(ComboBox Combo, String Value)
        {
            int index = Combo.FindStringExact(Value);
            if(index != -1)
            {
                Combo.SelectedIndex = index;
            }
            // No message for default
        }

        /// <summary>
        /// Binds a combo to a filtered list view, using ListText as both the shown text and the
        /// value.
        /// </summary>
        private void SetComboListDataSrc(ComboBox Ctrl, DataView ASet)
        {
            Ctrl.DisplayMember = "ListText";
            Ctrl.ValueMember = "ListText";
            Ctrl.DataSource = ASet;
            // Binding selects a row, so the selection is cleared afterward. The combo then shows
            // nothing until SetField or the user picks an entry.
            Ctrl.SelectedIndex = -1;
        }

        /// <summary>
        /// Fills the rate type editor with six items in a fixed order. Item 0 is "All" with
        /// DataValue -1, and items 1 to 5 carry DataValue 0 to 4 with the matching RateIm image.
        /// OKBtn_Click and FilterForm_Load convert between a rate type and a list position by this
        /// order, so adding or reordering items breaks that mapping.
        /// </summary>
        private void LoadRateTypes()
        {
            AppRes Res;
            Infragistics.Win.ValueListItem Allv, NormalRateV, OverRateV,  WeekEndV, 
                FixedV, DisV;
            Infragistics.Win.Appearance NormApp, OverApp, WkEndApp,  FixedApp,  DisApp;
            // A local copy of the "All" text, read here because this method may run before the
            // field is used.
            String All;

            Res = null;
            Allv = null;
            NormalRateV = null;
            WeekEndV = null;
            OverRateV = null;
            FixedV = null;
            DisV = null;
            NormApp = null;
            OverApp = null;
            WkEndApp = null;
            FixedApp = null;
            DisApp = null;

            // EndInit sits in finally, so the BeginInit call is always balanced even if a resource
            // lookup throws.
            try
            {
                ((System.ComponentModel.ISupportInitialize)RateTypeList).BeginInit(); 
                Res = new AppRes();
                All = Res.GetString("All");

                Allv = new Infragistics.Win.ValueListItem(); 
                NormalRateV = new Infragistics.Win.ValueListItem(); 
                NormApp = new Infragistics.Win.Appearance();
                OverRateV = new Infragistics.Win.ValueListItem();
                OverApp = new Infragistics.Win.Appearance();
                WeekEndV = new Infragistics.Win.ValueListItem();
                WkEndApp = new Infragistics.Win.Appearance();
                FixedV = new Infragistics.Win.ValueListItem();
                FixedApp = new Infragistics.Win.Appearance();
                DisV = new Infragistics.Win.ValueListItem();
                DisApp = new Infragistics.Win.Appearance();

                Allv.DataValue = -1;
                Allv.DisplayText = All;

                NormApp.Image = 0;
                NormalRateV.Appearance = NormApp;
                NormalRateV.DataValue = 0;
                NormalRateV.DisplayText = Res.GetString("NormRate");

                OverApp.Image = 1;
                OverRateV.Appearance = OverApp;
                OverRateV.DataValue = 1;
                OverRateV.DisplayText = Res.GetString("OverRate");

                WkEndApp.Image = 2;
                WeekEndV.Appearance = WkEndApp;
                WeekEndV.DataValue = 2;
                WeekEndV.DisplayText = Res.GetString("WkEndRate");

                FixedApp.Image = 3;
                FixedV.Appearance = FixedApp;
                FixedV.DataValue = 3;
                FixedV.DisplayText = Res.GetString("FixedRate");

                DisApp.Image = 4;
                DisV.Appearance = DisApp;
                DisV.DataValue = 4;
                DisV.DisplayText = Res.GetString("DisRate");

                RateTypeList.Items.Add(Allv);
                RateTypeList.Items.Add(NormalRateV);
                RateTypeList.Items.Add(OverRateV);
                RateTypeList.Items.Add(WeekEndV);
                RateTypeList.Items.Add(FixedV);
                RateTypeList.Items.Add(DisV);
            }
            finally
            {
                ((System.ComponentModel.ISupportInitialize)RateTypeList).EndInit(); 
            }
        }

        /// <summary>
        /// Resets every list to "All", checks all four status boxes and selects the "All" rate
        /// type. The dates are left unchanged.
        /// </summary>
        private void ClearBtn_Click(object sender, System.EventArgs e)
        {
            // The client is reset first, because changing it rebinds the project, task and bill-to
            // lists. The later SetField calls then act on the reloaded lists.
            SetField(ClientList, All);
            SetField(PrjList, All);
            SetField(PhaseList, All);
            SetField(TaskList, All);
            SetField(BillToList, All);
            Unpaid.Checked = true;
            Billed.Checked = true;
            Paid.Checked = true;
            NonBill.Checked = true;
            SetField(CurrList, All);
            RateTypeList.SelectedIndex = 0;
            SetField(Custom1List, All);
            SetField(Custom2List, All);
            SetField(Custom3List, All);
        }

        /// <summary>
        /// Reloads the task list for the chosen project within the current client. This also runs
        /// while ClientList_SelectedIndexChanged rebinds PrjList.
        /// </summary>
        private void PrjList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DataSet tasks;
            DataRow allrow;
            String prj;

            tasks = null;
            allrow = null;
            
            // When the project is "All", the current task list is kept as it is.
            if(IsFieldAll(PrjList))
            {
                return;
            }

            // Unbinds the old task table before a new one is attached.
            TaskList.DataSource = null;

            prj = PrjList.SelectedValue.ToString();
            try
            {
                TaskList.BeginUpdate();
                // The client ID comes from the ClientID value member. The "All" client row holds
                // 0, so 0 is passed when no client is chosen.
                int i = Convert.ToInt32(ClientList.SelectedValue);
                // An empty project text falls back to the client's full task list.
                if(prj.Length > 0)
                {
                    tasks = AppData.dbData.GetProjectTaskData(true, i, prj);
                    TaskList.DisplayMember = "Task";
                }
				// Show all tasks
                else
                {
                    tasks = AppData.dbData.GetTaskData(true, i);
                    TaskList.DisplayMember = "Task";
                }
                // Add a <All> row
                allrow = tasks.Tables[0].NewRow();
                allrow["Task"] = All;
                // The "All" row is inserted at position 0, so it comes first in the list. SetField
                // then selects it.
                tasks.Tables[0].Rows.InsertAt(allrow, 0);
                TaskList.ValueMember = TaskList.DisplayMember;
                TaskList.DataSource = tasks.Tables[0];
                SetField(TaskList, All);
            }
            finally
            {
                TaskList.EndUpdate();
            }
        }

        /// <summary>
        /// Rebuilds the project, task and bill-to lists whenever the client changes, and resets
        /// each of them to "All". The phase, currency and custom lists do not depend on the client.
        /// </summary>
        private void ClientList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DataSet prjs = null, 
                tasks = null, 
                contacts = null;
            DataRow allrow = null;

            try
            {
                // Redraw is suspended on all three lists, and the finally block always resumes it.
                PrjList.BeginUpdate();
                TaskList.BeginUpdate();
                BillToList.BeginUpdate();
                if(IsFieldAll(ClientList))
                {
                    // Passing -1 fetches rows for every client.
                    prjs = AppData.dbData.GetProjectData(true, -1);
                    tasks = AppData.dbData.GetTaskData(true, -1);
                    contacts = AppData.dbData.GetContactData(true, -1);
                }
                else
                {
                    // Uses the ClientID bound as the value member.
                    int i = Convert.ToInt32(ClientList.SelectedValue);
                    prjs = AppData.dbData.GetProjectData(true, i);
                    tasks = AppData.dbData.GetTaskData(true, i);
                    contacts = AppData.dbData.GetContactData(true, i);
                }

                // Each table gets an "All" row inserted at position 0 before it is bound.
                allrow = prjs.Tables[0].NewRow();
                allrow["Project"] = All;
                prjs.Tables[0].Rows.InsertAt(allrow, 0);
                PrjList.DisplayMember = "Project";
                PrjList.ValueMember = "Project";
                // Binding PrjList can raise PrjList_SelectedIndexChanged. Because "All" is the
                // first row, that handler returns early.
                PrjList.DataSource = prjs.Tables[0];

                // Include All in list
                allrow = tasks.Tables[0].NewRow();
                allrow["Task"] = All;
                tasks.Tables[0].Rows.InsertAt(allrow, 0);
                TaskList.DisplayMember = "Task";
                TaskList.ValueMember = "Task";
                TaskList.DataSource = tasks.Tables[0];

                allrow = contacts.Tables[0].NewRow();
                allrow["Contact"] = All;
                contacts.Tables[0].Rows.InsertAt(allrow, 0);
                BillToList.DisplayMember = "Contact";
                BillToList.ValueMember = "Contact";
                BillToList.DataSource = contacts.Tables[0];
                // These calls run after all three bindings, so each list is reset to "All"
                // whatever row binding left selected.
                SetField(PrjList, All);
                SetField(TaskList, All);
                SetField(BillToList, All);
            }
            finally
            {
                PrjList.EndUpdate();
                TaskList.EndUpdate();
                BillToList.EndUpdate();
            }
        }

        /*
         * Function: OKBtn_Click()
         * 
         * Description:
         *      Sets the filter fields
         */
        private void OKBtn_Click(object sender, System.EventArgs e)
        {
            // Creates a new filter on first use; otherwise the existing object is overwritten in
            // place.
            if(Filter == null)
            {
                Filter = new DataFilter();
            }

            System.DateTime value = StartDate.Value;
            Filter.StartDate = value;
            value = EndDate.Value;
            Filter.EndDate = value;
            String Str;
            // Each list stores null when "All" is selected and otherwise its shown text. For the
            // client, that text is the name, not the ClientID.
            if(IsFieldAll(ClientList))
            {
                Str = null;
            }
            else
            {
                Str = ClientList.Text;
            }
            Filter.Client = Str;
            if(IsFieldAll(PrjList))
            {
                Str = null;
            }
            else
            {
                Str = PrjList.Text;
            }
            Filter.Project = Str;
            if(IsFieldAll(PhaseList))
            {
                Str = null;
            }
            else
            {
                Str = PhaseList.Text;
            }
            Filter.Phase = Str;
            if(IsFieldAll(TaskList))
            {
                Str = null;
            }
            else
            {
                Str = TaskList.Text;
            }
            Filter.Task = Str;
            if(IsFieldAll(BillToList))
            {
                Str = null;
            }
            else
            {
                Str = BillToList.Text;
            }
            Filter.BillTo = Str;
            if(IsFieldAll(CurrList))
            {
                Str = null;
            }
            else
            {
                Str = CurrList.Text;
            }
            Filter.Currency = Str;
            if(IsFieldAll(Custom1List))
            {
                Str = null;
            }
            else
            {
                Str = Custom1List.Text;
            }
            Filter.Custom1 = Str;
            if(IsFieldAll(Custom2List))
            {
                Str = null;
            }
            else
            {
                Str = Custom2List.Text;
            }
            Filter.Custom2 = Str;
            if(IsFieldAll(Custom3List))
            {
                Str = null;
            }
            else
            {
                Str = Custom3List.Text;
            }
            Filter.Custom3 = Str;
            Filter.Unpaid = Unpaid.Checked;
            Filter.Billed = Billed.Checked;
            Filter.Paid = Paid.Checked;
            Filter.NonBillable = NonBill.Checked;
            // Converts the list position back to a rate type, reversing the +1 offset from
            // LoadRateTypes. For example, index 0 ("All") gives -1, and index 2 (OverRate) gives
            // 1, which matches that item's DataValue.
            int index;
            if(RateTypeList.SelectedIndex == 0)
            {
                index = -1;
            }
            else
                index = RateTypeList.SelectedIndex - 1;
            Filter.RateType = (short)(index);
        }

        /// <summary>
        /// Populates every list, labels the custom fields, then restores any existing Filter. The
        /// order of steps matters because each binding and SetField call can raise the change
        /// handlers.
        /// </summary>
        private void FilterForm_Load(object sender, System.EventArgs e)
        {
            DataSet ds, list;
            DataRow allrow;
            // The list-type IDs that get their own "All" row. They match the five DataView filters
            // below: 3 for phase, 7 to 9 for the custom lists, and 5 for currency.
            int [] cmbMap = {3, 7, 8, 9, 5};
            AppRes res;
            res = null;
            ds = null;
            allrow = null;
            list = null;

            Cursor.Current = Cursors.WaitCursor;

            res = new AppRes();
            // Must be set before ClientList is bound, since binding raises
            // ClientList_SelectedIndexChanged, which relies on All.
            All = res.GetString("All");

            // Populate the combos
            try
            {

                ClientList.DisplayMember = "Name";
                ClientList.ValueMember = "ClientID";
                ds = AppData.dbData.GetClientData();
                allrow = ds.Tables[0].NewRow();
                // The "All" client carries ClientID 0 so the ID column has a value.
                allrow["ClientID"] = 0;
                allrow["Name"] = All;
                ds.Tables[0].Rows.InsertAt(allrow, 0);
                ClientList.DataSource = ds.Tables[0];
                SetField(ClientList, All);
            }
            catch(SqlCeException ex)
            {
                MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat, 
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            try
            {
                list = AppData.dbData.GetListData(ListDataType.AllText);
                // Inserts one "All" row per type ID, so each filtered view below contains its own
                // "All" entry.
                foreach(int type in cmbMap)
                {
                    allrow = list.Tables[0].NewRow();
                    allrow["TypeID"] = type;
                    allrow["ListText"] = All;
                    list.Tables[0].Rows.InsertAt(allrow, 0);
                }
                // Each view is sorted by ListText, so "All" appears at its sorted position rather
                // than necessarily first.
                SetComboListDataSrc(PhaseList, new DataView(list.Tables["ListData"], 
                    "TypeID = " + 3, 
                    "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(Custom1List, new DataView(list.Tables["ListData"], 
                    "TypeID = " + 7, 
                    "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(Custom2List, new DataView(list.Tables["ListData"], 
                    "TypeID = " + 8, 
                    "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(Custom3List, new DataView(list.Tables["ListData"], 
                    "TypeID = " + 9, 
                    "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(CurrList, new DataView(list.Tables["ListData"],
                    "TypeID = " + 5, 
                    "ListText", DataViewRowState.CurrentRows));
            }
            catch(SqlCeException ex)
            {
                MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat, 
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            LoadRateTypes();
            // Position 0 is the "All" rate type.
            RateTypeList.SelectedIndex = 0;

            // The custom list captions come from configuration text with a colon added.
            Cust1P.Text = AppData.AppConf.Custom1Desc + ":";
            Cust2P.Text = AppData.AppConf.Custom2Desc + ":";
            Cust3P.Text = AppData.AppConf.Custom3Desc + ":";
            if(Filter != null)
            {
                System.DateTime value = Filter.StartDate;
                StartDate.Value = value;
                value = Filter.EndDate;
                EndDate.Value = value;
                // The client is restored first, because that rebinds the project, task and bill-to
                // lists that the following calls match against. A null or missing value leaves the
                // current selection unchanged.
                SetField(ClientList, Filter.Client);
                // Setting the project reloads the task list through PrjList_SelectedIndexChanged,
                // so the task must be restored after it.
                SetField(PrjList, Filter.Project);
                SetField(PhaseList, Filter.Phase);
                SetField(TaskList, Filter.Task);
                SetField(BillToList, Filter.BillTo);
                SetField(CurrList, Filter.Currency);
                SetField(Custom1List, Filter.Custom1);
                SetField(Custom2List, Filter.Custom2);
                SetField(Custom3List, Filter.Custom3);
                Unpaid.Checked = Filter.Unpaid;
                Billed.Checked = Filter.Billed;
                Paid.Checked = Filter.Paid;
                NonBill.Checked = Filter.NonBillable;
                int index;
                // Reverses the mapping in OKBtn_Click. For example, a rate type of -1 selects
                // index 0 ("All"), and a rate type of 3 selects index 4 (FixedRate).
                if(Filter.RateType == -1)
                {
                    index = 0;
                }
                else
                    index = Filter.RateType + 1;
                RateTypeList.SelectedIndex = index;
            }
            StartDate.Focus();
            Cursor.Current = Cursors.Default; 
        }
    }
}
