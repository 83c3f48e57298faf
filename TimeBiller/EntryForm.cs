/*
 * Implements the dialog for adding or editing one time entry (a DataRec), with general,
 * custom-field and billing sections. The constructor stores the record and a new-record flag, and
 * EntryForm_Load fills the controls from the record and the database. Choosing a client reloads
 * the project, task, contact and rate lists, and LoadRates rebuilds the rate tree and then picks
 * the node that matches the record's rate. CalcBtn and OKBtn write the control values back into
 * the shared EntryRec. OK validates client, task and duration in that order, then adds or updates
 * the entry and stores any new client, project, task, contact and list values.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace TimeBiller
{
	internal class EntryForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox PrjList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DateBox;
        private System.Windows.Forms.ComboBox DurList;
		private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button TimeBtn;
        private System.Windows.Forms.DateTimePicker StartBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox TaskList;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox PhaseList;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label Custom1Desc;
        private System.Windows.Forms.ComboBox Custom1List;
        private System.Windows.Forms.ComboBox Custom3List;
        private System.Windows.Forms.Label Custom3Desc;
        private System.Windows.Forms.ComboBox Custom2List;
        private System.Windows.Forms.Label Custom2Desc;
        private System.Windows.Forms.GroupBox BillGrp;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet Status;
        private System.Windows.Forms.TreeView RateTree;
        private System.Windows.Forms.DateTimePicker PaidDate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox BillToList;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ImageList StatusIm;
        private System.Windows.Forms.ComboBox ClientList;
        private System.Windows.Forms.ComboBox CurrList;
        private System.Windows.Forms.Label label10;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor RateBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox Fixed;
        private System.Windows.Forms.Button CalcBtn;
        private System.Windows.Forms.TextBox AmtBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.ErrorProvider ErrPr;
        private System.Windows.Forms.ImageList TreeIm;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only stores its arguments before building the controls; every database read happens
		/// later in EntryForm_Load. bNewIn decides whether OKBtn_Click adds a new entry or updates
		/// the existing one.
		/// </summary>
		public EntryForm(CommonData AppDataIn, DataRec RecIn, bool bNewIn)
		{
			EntryRec = RecIn;
			AppData = AppDataIn;
			bNewRec = bNewIn;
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
			// Only a disposing call releases the container, which owns the image lists and the
			// error provider; a finalizer call skips it and goes straight to the base class.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Edited in place: CalcBtn_Click and OKBtn_Click write into this object, so the caller
        /// sees the changes through this field after the dialog closes.
        /// </summary>
        public DataRec EntryRec;
        /// <summary>
        /// Supplies the database access object (dbData) and the configuration (AppConf) that the
        /// form reads from and writes to.
        /// </summary>
        private CommonData AppData;
        /// <summary>
        /// True sends OKBtn_Click down the AddEntry path; false sends it to UpdateEntry with the
        /// record's existing RecID.
        /// </summary>
        private bool bNewRec;
        private ComboBox LoadCombo;
        /// <summary>
        /// The tree node that AddRateToTree appends rate nodes to. LoadRates points it at the right
        /// group before each rate load, so the callback always fills the intended group.
        /// </summary>
        private TreeNode CurClient;
        /// <summary>
        /// Holds the ID that AddEntry returns for a new record, which is then copied into
        /// EntryRec.RecID.
        /// </summary>
        private long iRecID;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DurList = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TimeBtn = new System.Windows.Forms.Button();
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
            this.DateBox = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Custom3List = new System.Windows.Forms.ComboBox();
            this.Custom3Desc = new System.Windows.Forms.Label();
            this.Custom2List = new System.Windows.Forms.ComboBox();
            this.Custom2Desc = new System.Windows.Forms.Label();
            this.Custom1List = new System.Windows.Forms.ComboBox();
            this.Custom1Desc = new System.Windows.Forms.Label();
            this.BillGrp = new System.Windows.Forms.GroupBox();
            this.CalcBtn = new System.Windows.Forms.Button();
            this.AmtBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.Fixed = new System.Windows.Forms.CheckBox();
            this.RateBox = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label11 = new System.Windows.Forms.Label();
            this.CurrList = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.RateTree = new System.Windows.Forms.TreeView();
            this.TreeIm = new System.Windows.Forms.ImageList(this.components);
            this.PaidDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.BillToList = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.Status = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.StatusIm = new System.Windows.Forms.ImageList(this.components);
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ErrPr = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.BillGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RateBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrPr)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.DurList);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.TimeBtn);
            this.groupBox1.Controls.Add(this.StartBox);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.TaskList);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.PhaseList);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.PrjList);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ClientList);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.DateBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(316, 202);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "General";
            // 
            // DurList
            // 
            this.DurList.FormattingEnabled = true;
            this.DurList.Location = new System.Drawing.Point(78, 142);
            this.DurList.Name = "DurList";
            this.DurList.Size = new System.Drawing.Size(85, 21);
            this.DurList.TabIndex = 11;
            this.DurList.Validating += new System.ComponentModel.CancelEventHandler(this.DurList_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 145);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "D&uration:";
            // 
            // TimeBtn
            // 
            this.TimeBtn.Location = new System.Drawing.Point(169, 140);
            this.TimeBtn.Name = "TimeBtn";
            this.TimeBtn.Size = new System.Drawing.Size(75, 23);
            this.TimeBtn.TabIndex = 12;
            this.TimeBtn.Text = "&Set...";
            this.TimeBtn.UseVisualStyleBackColor = true;
            this.TimeBtn.Click += new System.EventHandler(this.TimeBtn_Click);
            // 
            // StartBox
            // 
            this.StartBox.Checked = false;
            this.StartBox.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.StartBox.Location = new System.Drawing.Point(78, 167);
            this.StartBox.Name = "StartBox";
            this.StartBox.ShowCheckBox = true;
            this.StartBox.ShowUpDown = true;
            this.StartBox.Size = new System.Drawing.Size(103, 21);
            this.StartBox.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 171);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "&Start time:";
            // 
            // TaskList
            // 
            this.TaskList.FormattingEnabled = true;
            this.TaskList.Location = new System.Drawing.Point(78, 117);
            this.TaskList.MaxLength = 128;
            this.TaskList.Name = "TaskList";
            this.TaskList.Size = new System.Drawing.Size(230, 21);
            this.TaskList.TabIndex = 9;
            this.TaskList.Validating += new System.ComponentModel.CancelEventHandler(this.TaskList_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "&Task:";
            // 
            // PhaseList
            // 
            this.PhaseList.FormattingEnabled = true;
            this.PhaseList.Location = new System.Drawing.Point(78, 92);
            this.PhaseList.MaxLength = 128;
            this.PhaseList.Name = "PhaseList";
            this.PhaseList.Size = new System.Drawing.Size(230, 21);
            this.PhaseList.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "P&hase:";
            // 
            // PrjList
            // 
            this.PrjList.FormattingEnabled = true;
            this.PrjList.Location = new System.Drawing.Point(78, 67);
            this.PrjList.MaxLength = 128;
            this.PrjList.Name = "PrjList";
            this.PrjList.Size = new System.Drawing.Size(230, 21);
            this.PrjList.TabIndex = 5;
            this.PrjList.SelectedIndexChanged += new System.EventHandler(this.PrjList_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "&Project:";
            // 
            // ClientList
            // 
            this.ClientList.FormattingEnabled = true;
            this.ClientList.Location = new System.Drawing.Point(78, 42);
            this.ClientList.MaxLength = 128;
            this.ClientList.Name = "ClientList";
            this.ClientList.Size = new System.Drawing.Size(230, 21);
            this.ClientList.TabIndex = 3;
            this.ClientList.Leave += new System.EventHandler(this.ClientList_Leave);
            this.ClientList.Validating += new System.ComponentModel.CancelEventHandler(this.ClientList_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "&Client:";
            // 
            // DateBox
            // 
            this.DateBox.Location = new System.Drawing.Point(78, 17);
            this.DateBox.Name = "DateBox";
            this.DateBox.Size = new System.Drawing.Size(230, 21);
            this.DateBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Date:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Custom3List);
            this.groupBox2.Controls.Add(this.Custom3Desc);
            this.groupBox2.Controls.Add(this.Custom2List);
            this.groupBox2.Controls.Add(this.Custom2Desc);
            this.groupBox2.Controls.Add(this.Custom1List);
            this.groupBox2.Controls.Add(this.Custom1Desc);
            this.groupBox2.Location = new System.Drawing.Point(13, 222);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(316, 199);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Custom Fields";
            // 
            // Custom3List
            // 
            this.Custom3List.FormattingEnabled = true;
            this.Custom3List.Location = new System.Drawing.Point(78, 121);
            this.Custom3List.MaxLength = 128;
            this.Custom3List.Name = "Custom3List";
            this.Custom3List.Size = new System.Drawing.Size(230, 21);
            this.Custom3List.TabIndex = 14;
            // 
            // Custom3Desc
            // 
            this.Custom3Desc.Location = new System.Drawing.Point(47, 102);
            this.Custom3Desc.Name = "Custom3Desc";
            this.Custom3Desc.Size = new System.Drawing.Size(261, 16);
            this.Custom3Desc.TabIndex = 13;
            this.Custom3Desc.Text = "&3: (Custom)";
            // 
            // Custom2List
            // 
            this.Custom2List.FormattingEnabled = true;
            this.Custom2List.Location = new System.Drawing.Point(78, 79);
            this.Custom2List.MaxLength = 128;
            this.Custom2List.Name = "Custom2List";
            this.Custom2List.Size = new System.Drawing.Size(230, 21);
            this.Custom2List.TabIndex = 12;
            // 
            // Custom2Desc
            // 
            this.Custom2Desc.Location = new System.Drawing.Point(47, 60);
            this.Custom2Desc.Name = "Custom2Desc";
            this.Custom2Desc.Size = new System.Drawing.Size(261, 16);
            this.Custom2Desc.TabIndex = 11;
            this.Custom2Desc.Text = "&2: (Custom)";
            // 
            // Custom1List
            // 
            this.Custom1List.FormattingEnabled = true;
            this.Custom1List.Location = new System.Drawing.Point(78, 36);
            this.Custom1List.MaxLength = 128;
            this.Custom1List.Name = "Custom1List";
            this.Custom1List.Size = new System.Drawing.Size(230, 21);
            this.Custom1List.TabIndex = 10;
            // 
            // Custom1Desc
            // 
            this.Custom1Desc.Location = new System.Drawing.Point(47, 17);
            this.Custom1Desc.Name = "Custom1Desc";
            this.Custom1Desc.Size = new System.Drawing.Size(261, 16);
            this.Custom1Desc.TabIndex = 0;
            this.Custom1Desc.Text = "&1: (Custom)";
            // 
            // BillGrp
            // 
            this.BillGrp.Controls.Add(this.CalcBtn);
            this.BillGrp.Controls.Add(this.AmtBox);
            this.BillGrp.Controls.Add(this.label12);
            this.BillGrp.Controls.Add(this.Fixed);
            this.BillGrp.Controls.Add(this.RateBox);
            this.BillGrp.Controls.Add(this.label11);
            this.BillGrp.Controls.Add(this.CurrList);
            this.BillGrp.Controls.Add(this.label10);
            this.BillGrp.Controls.Add(this.RateTree);
            this.BillGrp.Controls.Add(this.PaidDate);
            this.BillGrp.Controls.Add(this.label9);
            this.BillGrp.Controls.Add(this.BillToList);
            this.BillGrp.Controls.Add(this.label8);
            this.BillGrp.Controls.Add(this.Status);
            this.BillGrp.Location = new System.Drawing.Point(336, 13);
            this.BillGrp.Name = "BillGrp";
            this.BillGrp.Size = new System.Drawing.Size(278, 408);
            this.BillGrp.TabIndex = 2;
            this.BillGrp.TabStop = false;
            this.BillGrp.Text = "Billing";
            // 
            // CalcBtn
            // 
            this.CalcBtn.Location = new System.Drawing.Point(194, 372);
            this.CalcBtn.Name = "CalcBtn";
            this.CalcBtn.Size = new System.Drawing.Size(75, 23);
            this.CalcBtn.TabIndex = 22;
            this.CalcBtn.Text = "Calc&ulate";
            this.CalcBtn.UseVisualStyleBackColor = true;
            this.CalcBtn.Click += new System.EventHandler(this.CalcBtn_Click);
            // 
            // AmtBox
            // 
            this.AmtBox.Location = new System.Drawing.Point(63, 372);
            this.AmtBox.Name = "AmtBox";
            this.AmtBox.ReadOnly = true;
            this.AmtBox.Size = new System.Drawing.Size(125, 21);
            this.AmtBox.TabIndex = 21;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 375);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 13);
            this.label12.TabIndex = 20;
            this.label12.Text = "Amount:";
            // 
            // Fixed
            // 
            this.Fixed.AutoSize = true;
            this.Fixed.Location = new System.Drawing.Point(195, 349);
            this.Fixed.Name = "Fixed";
            this.Fixed.Size = new System.Drawing.Size(52, 17);
            this.Fixed.TabIndex = 19;
            this.Fixed.Text = "&Fixed";
            this.Fixed.UseVisualStyleBackColor = true;
            // 
            // RateBox
            // 
            this.RateBox.Location = new System.Drawing.Point(88, 346);
            this.RateBox.Name = "RateBox";
            this.RateBox.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.RateBox.Size = new System.Drawing.Size(100, 22);
            this.RateBox.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.RateBox.TabIndex = 18;
            this.RateBox.Enter += new System.EventHandler(this.RateBox_Enter);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(85, 330);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(34, 13);
            this.label11.TabIndex = 17;
            this.label11.Text = "&Rate:";
            // 
            // CurrList
            // 
            this.CurrList.FormattingEnabled = true;
            this.CurrList.Location = new System.Drawing.Point(9, 347);
            this.CurrList.MaxLength = 16;
            this.CurrList.Name = "CurrList";
            this.CurrList.Size = new System.Drawing.Size(71, 21);
            this.CurrList.TabIndex = 16;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 330);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 15;
            this.label10.Text = "Currenc&y:";
            // 
            // RateTree
            // 
            this.RateTree.FullRowSelect = true;
            this.RateTree.HideSelection = false;
            this.RateTree.ImageIndex = 0;
            this.RateTree.ImageList = this.TreeIm;
            this.RateTree.Location = new System.Drawing.Point(9, 117);
            this.RateTree.Name = "RateTree";
            this.RateTree.SelectedImageIndex = 0;
            this.RateTree.ShowPlusMinus = false;
            this.RateTree.ShowRootLines = false;
            this.RateTree.Size = new System.Drawing.Size(263, 208);
            this.RateTree.TabIndex = 14;
            this.RateTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.RateTree_AfterSelect);
            // 
            // TreeIm
            // 
            this.TreeIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeIm.ImageStream")));
            this.TreeIm.TransparentColor = System.Drawing.Color.Transparent;
            this.TreeIm.Images.SetKeyName(0, "People.ico");
            this.TreeIm.Images.SetKeyName(1, "NormRate.ico");
            this.TreeIm.Images.SetKeyName(2, "OverRate.ico");
            this.TreeIm.Images.SetKeyName(3, "WeekendRate.ico");
            this.TreeIm.Images.SetKeyName(4, "FixedRate.ico");
            this.TreeIm.Images.SetKeyName(5, "DiscountRate.ico");
            // 
            // PaidDate
            // 
            this.PaidDate.Checked = false;
            this.PaidDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.PaidDate.Location = new System.Drawing.Point(111, 92);
            this.PaidDate.Name = "PaidDate";
            this.PaidDate.ShowCheckBox = true;
            this.PaidDate.Size = new System.Drawing.Size(161, 21);
            this.PaidDate.TabIndex = 13;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 96);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(95, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Custom paid d&ate:";
            // 
            // BillToList
            // 
            this.BillToList.FormattingEnabled = true;
            this.BillToList.Location = new System.Drawing.Point(50, 67);
            this.BillToList.MaxLength = 128;
            this.BillToList.Name = "BillToList";
            this.BillToList.Size = new System.Drawing.Size(222, 21);
            this.BillToList.TabIndex = 11;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Bill t&o:";
            // 
            // Status
            // 
            this.Status.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.Status.ItemSpacingHorizontal = 20;
            this.Status.ItemSpacingVertical = 6;
            this.Status.Location = new System.Drawing.Point(6, 17);
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(266, 44);
            this.Status.TabIndex = 0;
            this.Status.UseMnemonics = true;
            this.Status.ValueChanged += new System.EventHandler(this.Status_ValueChanged);
            // 
            // StatusIm
            // 
            this.StatusIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StatusIm.ImageStream")));
            this.StatusIm.TransparentColor = System.Drawing.Color.Transparent;
            this.StatusIm.Images.SetKeyName(0, "EmptyFile4.ico");
            this.StatusIm.Images.SetKeyName(1, "SmallBillable.ico");
            this.StatusIm.Images.SetKeyName(2, "SmallBilled.ico");
            this.StatusIm.Images.SetKeyName(3, "paid.ico");
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new System.Drawing.Point(434, 427);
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
            this.CancelBtn.Location = new System.Drawing.Point(526, 427);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // ErrPr
            // 
            this.ErrPr.ContainerControl = this;
            // 
            // EntryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(626, 460);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.BillGrp);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Entry...";
            this.Load += new System.EventHandler(this.EntryForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.BillGrp.ResumeLayout(false);
            this.BillGrp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RateBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrPr)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Turns the billing controls on or off as a group. Fixed is enabled only when billing is
        /// on and the first tree node (the custom rate group) is selected. PaidDate follows the
        /// Paid option (index 3) whatever bSet is.
        /// </summary>
        private void SetBillUI(bool bSet)
        {
            bool Ok = false;

            // On an empty tree (for example, no client was ever selected) Ok stays false, so Fixed
            // stays disabled.
            if (RateTree.Nodes.Count > 0)
                Ok = (RateTree.SelectedNode == RateTree.Nodes[0]);

            CurrList.Enabled = bSet;
            BillToList.Enabled = bSet;
            CalcBtn.Enabled = bSet;
            Fixed.Enabled = (bSet && Ok);
            RateTree.Enabled = bSet;
            RateBox.Enabled = bSet;
            PaidDate.Enabled = (Status.CheckedIndex == 3);
        }

        /// <summary>
        /// Chooses the rate tree node that fits EntryRec. It expects the three group nodes that
        /// LoadRates builds: custom rates at index 0, default rates at 1 and the current client's
        /// rates at 2.
        /// </summary>
        private void SelectRateFromRec()
        {
            TreeNode NoBill = null;
            TreeNode Client = null;
            TreeNode Now = null;
            TreeNode Curr = null;
            Curr = null;
            NoBill = null;
            NoBill = RateTree.Nodes[0];
            Client = RateTree.Nodes[1];
            Now = RateTree.Nodes[2];

            // A non-billable entry always shows the custom group, and the fixed-rate box stays
            // locked.
            if (EntryRec.Status == EntryStatus.NonBillable)
            {
                NoBill.EnsureVisible();
                RateTree.SelectedNode = NoBill;
                Fixed.Enabled = false;
            }
            else
            {
                // A new record with no rate takes the first client rate, otherwise the first
                // default rate, otherwise the custom group, where the user types a rate.
                if (EntryRec.GetRate() == 0 && EntryRec.RecID == 0)
                {
                    Curr = Now.FirstNode;
                    if (Curr == null)
                        Curr = Client.FirstNode;
                    if (Curr == null)
                    {
                        Curr = NoBill;
                        Fixed.Enabled = true;
                        if (EntryRec.RateType == RateRec.RateType.FixedRate)
                            Fixed.Checked = true;
                    }
                }
                else
                {
                    // An existing or already-priced record looks for a tree rate with the same
                    // value and type, first among the client's rates and then among the defaults.
                    // With no match it falls back to the custom group, so the stored rate remains
                    // in RateBox.
                    Curr = FindRate(Now);
                    if (Curr == null)
                        Curr = FindRate(Client);
                    if (Curr == null)
                    {
                        Curr = NoBill;
                        Fixed.Enabled = true;
                        if (EntryRec.RateType == RateRec.RateType.FixedRate)
                            Fixed.Checked = true;
                    }
                    else
                    {
                        Fixed.Enabled = false;
                    }
                }

                Curr.EnsureVisible();
                // Setting SelectedNode raises RateTree_AfterSelect, which copies the node's rate
                // into RateBox and sets Fixed before the code below runs.
                RateTree.SelectedNode = Curr;

                // For a real rate node, Fixed is read-only and shows the record's type. The
                // simulated Calculate click then writes the rate into EntryRec and fills the
                // amount box.
                if (Curr != NoBill)
                {
                    Fixed.Enabled = false;
                    Fixed.Checked = (EntryRec.RateType == RateRec.RateType.FixedRate);
                    CalcBtn.PerformClick();
                }
            }
        }

        /// <summary>
        /// Returns the first child of Parent whose RateRec matches EntryRec on rate value, rounded
        /// to two decimals, and on rate type, or null if none matches. For example, 45.004 and
        /// 45.00 both round to 45.00 and match. Every child's Tag must hold a RateRec, as
        /// AddRateToTree sets it.
        /// </summary>
        private TreeNode FindRate(TreeNode Parent)
        {
            RateRec Rate = null;
            TreeNode Now = null;
            Rate = null;

            foreach (TreeNode Node in Parent.Nodes)
            {
                Now = Node;
                Rate = (RateRec)Now.Tag;
                if (Math.Round(Rate.GetRate(), 2) == Math.Round(EntryRec.GetRate(), 2) &&
                    Rate.Type == EntryRec.RateType)
                    return Now;
            }

            return null;
        }

        /// <summary>
        /// Builds the four status options with icons from StatusIm. Their DataValue 0 to 3 and
        /// their position match, so CheckedIndex, Status.Value and the (int)EntryStatus casts
        /// elsewhere all use the same numbering. The &amp; in each text is an access key, shown
        /// because UseMnemonics is set.
        /// </summary>
        private void LoadStatusUI()
        {
            Infragistics.Win.ValueListItem NonBill = null;
            Infragistics.Win.ValueListItem Bill = null;
            Infragistics.Win.ValueListItem Billed = null;
            Infragistics.Win.ValueListItem Paid = null;
            Infragistics.Win.Appearance Empty;
            Infragistics.Win.Appearance BillIcon;
            Infragistics.Win.Appearance BilledIcon;
            Infragistics.Win.Appearance PaidIcon;
            Empty = null;
            Bill = null;
            Billed = null;
            Empty = null;

            NonBill = new Infragistics.Win.ValueListItem();
            Empty = new Infragistics.Win.Appearance();
            NonBill.Appearance = Empty;
            NonBill.DataValue = 0;
            NonBill.DisplayText = "&Non Billable";
            Empty.Image = StatusIm.Images[0];

            BillIcon = new Infragistics.Win.Appearance();
            Bill = new Infragistics.Win.ValueListItem();
            Bill.Appearance = BillIcon;
            Bill.DataValue = 1;
            Bill.DisplayText = "&Billable";
            BillIcon.Image = StatusIm.Images[1];

            BilledIcon = new Infragistics.Win.Appearance();
            Billed = new Infragistics.Win.ValueListItem();
            Billed.Appearance = BilledIcon;
            Billed.DataValue = 2;
            Billed.DisplayText = "Bille&d";
            BilledIcon.Image = StatusIm.Images[2];

            PaidIcon = new Infragistics.Win.Appearance();
            Paid = new Infragistics.Win.ValueListItem();
            Paid.Appearance = PaidIcon;
            Paid.DataValue = 3;
            Paid.DisplayText = "&Paid";
            PaidIcon.Image = StatusIm.Images[3];

            Status.Items.Add(NonBill);
            Status.Items.Add(Bill);
            Status.Items.Add(Billed);
            Status.Items.Add(Paid);
        }

        /// <summary>
        /// Rebuilds the rate tree from scratch: the custom group, the default group filled from
        /// client ID 0, and a group named after the typed client text. Rates are loaded through the
        /// PopulateRate callback.
        /// </summary>
        private void LoadRates(int iClientID)
        {
            DataAccess.GetRateItem Callback = null;
            AppRes Str = null;
            Callback = null;
            Str = null;
            TreeNode Group = null;

            Str = new AppRes();
            Callback = new DataAccess.GetRateItem(PopulateRate);
            RateTree.Nodes.Clear();

            Group = new TreeNode(Str.GetString("CustRate"), 0, 0);
            RateTree.Nodes.Add(Group);

            // CurClient must point at the default group before Load1ClientRates runs, because
            // every callback row is added under CurClient.
            CurClient = new TreeNode(Str.GetString("DefRate"), 0, 0);
            RateTree.Nodes.Add(CurClient);

            AppData.dbData.Load1ClientRates(Callback, 0);
            CurClient.Expand();

            // The client group is always added, even for -1 (no known client), so the tree always
            // has the three nodes that SelectRateFromRec indexes. It is only filled when a real
            // client ID is given.
            CurClient = new TreeNode(ClientList.Text, 0, 0);
            RateTree.Nodes.Add(CurClient);

            if (iClientID != -1)
            {
                AppData.dbData.Load1ClientRates(Callback, iClientID);
                CurClient.Expand();
            }

            // The record's rate is picked only after both groups are filled, so FindRate can
            // search them.
            SelectRateFromRec();
        }

        /// <summary>
        /// Adds a project name to PrjList unless an item with exactly that text already exists. iID
        /// and Task are not used.
        /// </summary>
        private void GetProject(int iID, string Prj, string Task)
        {
            if (PrjList.FindStringExact(Prj) == -1)
                PrjList.Items.Add(Prj);
        }

        /// <summary>
        /// Adds a non-empty task name unless TaskList already holds exactly that text.
        /// </summary>
        private void GetProjectTask(int iID, string Prj, string Task)
        {
            if (TaskList.FindStringExact(Task) == -1 && Task.Length > 0)
                TaskList.Items.Add(Task);
        }

        /// <summary>
        /// Adds any non-empty name, with no duplicate check.
        /// </summary>
        private void GetTask(int iID, string Name)
        {
            if (Name.Length > 0)
                TaskList.Items.Add(Name);
        }

        /// <summary>
        /// Adds any non-empty contact name to the bill-to list, with no duplicate check.
        /// </summary>
        private void GetContact(int iID, string Name)
        {
            if (Name.Length > 0)
                BillToList.Items.Add(Name);
        }

        /// <summary>
        /// Shows the rate as "description (rate)" with two decimals, for example "Standard
        /// (45.00)". The icon index is the rate type plus one, because icon 0 is the group icon.
        /// OKBtn_Click reverses this by subtracting one from ImageIndex. The RateRec is kept in Tag
        /// for FindRate and RateTree_AfterSelect.
        /// </summary>
        private TreeNode AddRateToTree(RateRec Rec)
        {
            System.Text.StringBuilder TipStr = null;
            TreeNode Curr = null;
            Curr = null;
            TipStr = new System.Text.StringBuilder();

            TipStr.AppendFormat("{0} ({1:f2})", Rec.Description, Rec.GetRate());
            Curr = new TreeNode(TipStr.ToString(), (int)Rec.Type + 1, (int)Rec.Type + 1);

            Curr.Tag = Rec;
            CurClient.Nodes.Add(Curr);

            return Curr;
        }

        private void PopulateRate(RateRec Rec)
        {
            AddRateToTree(Rec);
        }

        /// <summary>
        /// Binds a combo to a list-data view, using the ListText column both as display text and as
        /// value. SelectedIndex is set to -1 after binding so that the first row is not
        /// auto-selected, and the record's text can be set afterwards.
        /// </summary>
        private void SetComboListDataSrc(ComboBox Ctrl, System.Data.DataView ASet)
        {
            Ctrl.DisplayMember = "ListText";
            Ctrl.ValueMember = "ListText";
            Ctrl.DataSource = ASet;
            Ctrl.SelectedIndex = -1;
        }

        /// <summary>
        /// Fills the form in a fixed order: status options and labels, the client source, other
        /// list sources, then the record's values. Events raised by setting those values reload the
        /// dependent lists and the rate tree.
        /// </summary>
        private void EntryForm_Load(object sender, System.EventArgs e)
        {
            int iNdx = 0;

            DataSet AppSet;
            AppSet = null;
            SqlCeException SqlErr = null;
            SqlErr = null;
            Cursor.Current = Cursors.WaitCursor;
            ErrPr.SetIconAlignment(DurList, ErrorIconAlignment.MiddleRight);
            ErrPr.SetIconAlignment(RateBox, ErrorIconAlignment.MiddleRight);
            ErrPr.SetIconPadding(RateBox, 2);
            ErrPr.SetIconAlignment(TaskList, ErrorIconAlignment.MiddleLeft);
            ErrPr.SetIconAlignment(ClientList, ErrorIconAlignment.MiddleLeft);

            LoadStatusUI();

            // The custom field captions come from configuration, keeping &1 to &3 as access keys.
            Custom1Desc.Text = "&1: (" + AppData.AppConf.Custom1Desc + ")";
            Custom2Desc.Text = "&2: (" + AppData.AppConf.Custom2Desc + ")";
            Custom3Desc.Text = "&3: (" + AppData.AppConf.Custom3Desc + ")";

            try
            {
                ClientList.DisplayMember = "Name";
                ClientList.ValueMember = "ClientID";
                // A SqlCeException here or in the list loads below is shown in a message box, and
                // the form keeps loading with that list empty.
                ClientList.DataSource = AppData.dbData.GetClientData().Tables[0];
                ClientList.SelectedIndex = -1;
            }
            catch (SqlCeException SqlErr2)
            {
                SqlErr = SqlErr2;
                MessageBox.Show(SqlErr.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Attached only after the binding and the reset to -1, so that binding does not reload
            // the dependent lists. The later ClientList.SelectedIndex assignment in this method is
            // what first triggers the reload and LoadRates.
            ClientList.SelectedIndexChanged += new EventHandler(ClientList_SelectedIndexChanged);
            // RateBox cannot go below zero.
            RateBox.MinValue = 0;
            DurationInterval.LoadIntervals(DurList);

            // General fields
            try
            {
                AppSet = AppData.dbData.GetListData(ListDataType.AllText);
                // Each combo gets a view of the same ListData table filtered by TypeID and sorted
                // by ListText. The numbers 3, 5, 7, 8 and 9 pick phase, currency and the three
                // custom lists.
                SetComboListDataSrc(PhaseList,
                    new DataView(AppSet.Tables["ListData"], "TypeID = 3", "ListText", DataViewRowState.CurrentRows));

                // Custom fields
                SetComboListDataSrc(Custom1List,
                    new DataView(AppSet.Tables["ListData"], "TypeID = 7", "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(Custom2List,
                    new DataView(AppSet.Tables["ListData"], "TypeID = 8", "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(Custom3List,
                    new DataView(AppSet.Tables["ListData"], "TypeID = 9", "ListText", DataViewRowState.CurrentRows));

                // Currency
                SetComboListDataSrc(CurrList,
                    new DataView(AppSet.Tables["ListData"], "TypeID = 5", "ListText", DataViewRowState.CurrentRows));

            }
            catch (SqlCeException SqlErr2)
            {
                SqlErr = SqlErr2;
                MessageBox.Show(SqlErr.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Select data for this record
            StartBox.Format = DateTimePickerFormat.Custom;
            // Shows the start time in the user's short time pattern in place of the default long
            // time format.
            StartBox.CustomFormat = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortTimePattern;

            DateTime DateTemp;
            DateTime StartTemp;
            DateTemp = EntryRec.GetDate();
            DateBox.Value = DateTemp;

            // The start box's check mark records whether the entry has a start time; OKBtn_Click
            // clears the time when it is unchecked.
            if (EntryRec.IsStartTimeSet())
            {
                StartTemp = EntryRec.GetStartTime();
                StartBox.Value = StartTemp;
                StartBox.Checked = true;
            }

            PrjList.Text = EntryRec.Project;
            PhaseList.Text = EntryRec.Phase;
            TaskList.Text = EntryRec.Task;
            double Temp4;
            Temp4 = EntryRec.GetDuration();
            DurList.Text = Temp4.ToString("f2");
            // The typed client text is set first, then the exact-match index is selected. If that
            // index differs from the current one, ClientList_SelectedIndexChanged reloads the
            // projects, tasks, contacts and rates, and SelectRateFromRec picks the rate.
            ClientList.Text = EntryRec.Client;
            iNdx = ClientList.FindStringExact(EntryRec.Client);
            CurrList.Text = EntryRec.Currency;
            ClientList.SelectedIndex = iNdx;
            iNdx = PrjList.FindStringExact(EntryRec.Project);
            PrjList.SelectedIndex = iNdx;
            // Called directly so the task list is narrowed to the record's project. It returns at
            // once when the project is not in the list.
            PrjList_SelectedIndexChanged(this, new System.EventArgs());
            Custom1List.Text = EntryRec.Custom1;
            Custom2List.Text = EntryRec.Custom2;
            Custom3List.Text = EntryRec.Custom3;

            BillToList.Text = EntryRec.BillTo;
            // Relies on the EntryStatus values matching the option order set up in LoadStatusUI;
            // the assignment raises Status_ValueChanged.
            Status.CheckedIndex = (int)EntryRec.Status;
            RateBox.Value = EntryRec.GetRate();

            // The paid date is only loaded for paid entries; otherwise the box stays unchecked.
            if (EntryRec.Status == EntryStatus.Paid)
            {
                PaidDate.Checked = true;
                DateTime PaidTemp;
                PaidTemp = EntryRec.GetPaidOn();
                PaidDate.Value = PaidTemp;
            }

            // Any status above NonBillable (0) enables the billing section.
            SetBillUI((int)EntryRec.Status > 0 ? true : false);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Opens SetTimeForm with the current start time (or now, if none is set) and the duration
        /// and break from the record. The results are written back to the start box, the duration
        /// text and EntryRec.BreakTime.
        /// </summary>
        private void TimeBtn_Click(object sender, System.EventArgs e)
        {
            double DurMins = 0;
            SetTimeForm Setter = null;
            Setter = null;
            DateTime StartTime = DateTime.Now;

            // Save current value
            if (StartBox.Checked)
                StartTime = StartBox.Value;

            // A duration that fails the number check only moves the focus back to DurList; no
            // dialog opens.
            if (!InputCheck.IsNumberValid(DurList.Text))
                DurList.Focus();
            else
            {
                // The typed duration is stored first, so the time dialog opens with it.
                EntryRec.SetDuration(DurList.Text);
                Setter = new SetTimeForm(StartTime,
                    EntryRec.GetDurationMinutes(), EntryRec.GetBreakTimeMinutes());

                // Show
                if (Setter.ShowDialog(this) != DialogResult.Cancel)
                {
                    StartBox.Checked = true;
                    StartBox.Value = Setter.StartT;
                    // Setter.Dur is divided by 60, so despite its name DurMins holds hours, for
                    // example 90 gives 1.5.
                    DurMins = Convert.ToDouble(Setter.Dur) / 60.0;

                    // With the exact-minute option, some fractional parts are pushed up before
                    // formatting. For example, 80 minutes is 1.3333 hours; adding 0.007 gives
                    // 1.3403, shown as "1.34" in place of "1.33". Likewise 50 minutes (0.8333)
                    // becomes "0.84".
                    if (AppData.AppConf.IsExactMin())
                    {
                        double Inc;
                        Inc = DurMins - Math.Floor(DurMins);

                        if (Inc >= 0.1666666 && Inc < 0.17)
                            DurMins += 0.004;
                        else if (Inc >= 0.3333333 && Inc < 0.34)
                            DurMins += 0.007;
                        else if (Inc >= 0.6666666 && Inc < 0.67)
                            DurMins += 0.004;
                        else if (Inc >= 0.8333333 && Inc < 0.84)
                            DurMins += 0.007;
                    }

                    double Temp;
                    Temp = DurMins;
                    DurList.Text = Temp.ToString("f2");
                    // The break from the dialog is also divided by 60 to give hours.
                    EntryRec.BreakTime = Convert.ToDouble(Setter.iBreak) / 60.0;
                }
            }
        }

        /// <summary>
        /// Writes the duration, rate and rate type into EntryRec and shows its amount. The currency
        /// text comes straight before the number, so "USD" and 120 give "USD120.00". This changes
        /// EntryRec even if the dialog is later cancelled.
        /// </summary>
        private void CalcBtn_Click(object sender, System.EventArgs e)
        {
            System.Text.StringBuilder Str = null;
            Str = null;

            EntryRec.SetDuration(DurList.Text);
            EntryRec.SetRate(Convert.ToDouble(RateBox.Value));
            EntryRec.RateType = Fixed.Checked ? RateRec.RateType.FixedRate : RateRec.RateType.NormalRate;
            Str = new System.Text.StringBuilder();
            Str.AppendFormat("{0}{1:f2}", CurrList.Text, EntryRec.GetAmount());
            AmtBox.Text = Str.ToString();

            double Temp;
            Temp = EntryRec.GetDuration();
            // Shows the duration read back from the record, in two-decimal form.
            DurList.Text = Temp.ToString("f2");
        }

        /// <summary>
        /// Turns free-typed client text into a list selection. With no exact match the index
        /// becomes -1, and any change of index reloads the dependent lists.
        /// </summary>
        private void ClientList_Leave(object sender, System.EventArgs e)
        {
            int iNdx = ClientList.FindStringExact(ClientList.Text);
            ClientList.SelectedIndex = iNdx;
        }

        /// <summary>
        /// Rebinds the project, task and contact lists to the selected client, or to -1 when none
        /// is selected, and rebuilds the rate tree. The texts typed into those three boxes are
        /// saved first and put back after rebinding, because changing DataSource replaces them.
        /// </summary>
        private void ClientList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int iClientID;
            DataSet Set1;
            DataSet Set2;
            DataSet Set3;
            string Prj = null;
            string Task = null;
            string Temp = null;
            Temp = null;
            Prj = null;
            Set3 = null;
            Set2 = null;
            Set1 = null;
            Prj = PrjList.Text;
            Task = TaskList.Text;
            Temp = BillToList.Text;

            try
            {
                PrjList.BeginUpdate();
                TaskList.BeginUpdate();
                BillToList.BeginUpdate();
                TaskList.DataSource = null;

                // The project handler is detached while PrjList is rebound, so binding does not
                // fire a second task reload. It is attached again only if the code gets through to
                // the reattach line below.
                PrjList.SelectedIndexChanged -= new EventHandler(PrjList_SelectedIndexChanged);
                if (ClientList.SelectedIndex != -1)
                {
                    // Reload lists
                    iClientID = Convert.ToInt32(ClientList.SelectedValue);
                    Set1 = AppData.dbData.GetProjectData(true, iClientID);
                    Set2 = AppData.dbData.GetTaskData(true, iClientID);
                    Set3 = AppData.dbData.GetContactData(true, iClientID);
                    LoadRates(iClientID);
                }
                else
                {
                    Set1 = AppData.dbData.GetProjectData(true, -1);
                    Set2 = AppData.dbData.GetTaskData(true, -1);
                    Set3 = AppData.dbData.GetContactData(true, -1);
                    LoadRates(-1);
                }

                PrjList.DisplayMember = "Project";
                PrjList.ValueMember = "Project";
                PrjList.DataSource = Set1.Tables[0];

                TaskList.DisplayMember = "Task";
                TaskList.ValueMember = "Task";
                TaskList.DataSource = Set2.Tables[0];

                BillToList.DisplayMember = "Contact";
                BillToList.ValueMember = "Contact";
                BillToList.DataSource = Set3.Tables[0];

                // Clearing the selection before restoring the text stops the first bound row from
                // replacing what the user had typed.
                PrjList.SelectedIndex = -1;
                PrjList.Text = Prj;
                TaskList.SelectedIndex = -1;
                TaskList.Text = Task;
                BillToList.SelectedIndex = -1;
                BillToList.Text = Temp;

                PrjList.SelectedIndexChanged += new EventHandler(PrjList_SelectedIndexChanged);
            }
            finally
            {
                // EndUpdate sits in finally, so the three combos repaint even when a database call
                // throws.
                PrjList.EndUpdate();
                TaskList.EndUpdate();
                BillToList.EndUpdate();
            }
        }

        /// <summary>
        /// Shows or clears an error icon for an empty client. Cancel is never set, so the focus can
        /// still leave the box; OKBtn_Click enforces the rule.
        /// </summary>
        private void ClientList_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AppRes Str = null;
            if (ClientList.Text.Length == 0)
            {
                Str = new AppRes();
                ErrPr.SetError(ClientList, Str.GetString("NoClient"));
            }
            else
            {
                ErrPr.SetError(ClientList, String.Empty);
            }
        }

        /// <summary>
        /// Flags a duration that fails the number check. Cancel is not set, so focus can still
        /// move.
        /// </summary>
        private void DurList_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AppRes Str = null;
            if (!InputCheck.IsNumberValid(DurList.Text))
            {
                Str = new AppRes();
                ErrPr.SetError(DurList, Str.GetString("BadDur"));
            }
            else
            {
                ErrPr.SetError(DurList, String.Empty);
            }
        }

        /// <summary>
        /// Copies the controls into EntryRec and saves it. An empty client, an empty task or a bad
        /// duration each focuses that control and leaves the dialog open. The date and start time
        /// are written into the record before these checks, so they are already stored even if a
        /// check fails.
        /// </summary>
        private void OKBtn_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            int iTemp;
            RateRec.RateType TempRate;
            DateTime PaidTemp;
            DateTime TempDate = DateBox.Value;
            EntryRec.SetDate(TempDate);

            if (StartBox.Checked)
            {
                DateTime StartTemp;
                StartTemp = StartBox.Value;
                EntryRec.SetStartTime(StartTemp);
            }
            else
            {
                EntryRec.ClearStartTime();
            }

            if (ClientList.Text.Length == 0)
                ClientList.Focus();
            else
            {
                EntryRec.Client = ClientList.Text;
                EntryRec.Project = PrjList.Text;
                EntryRec.Phase = PhaseList.Text;

                if (TaskList.Text.Length == 0)
                    TaskList.Focus();
                else
                {
                    EntryRec.Task = TaskList.Text;
                    if (!InputCheck.IsNumberValid(DurList.Text))
                        DurList.Focus();
                    else
                    {
                        EntryRec.SetDuration(DurList.Text);
                        EntryRec.Custom1 = Custom1List.Text;
                        EntryRec.Custom2 = Custom2List.Text;
                        EntryRec.Custom3 = Custom3List.Text;
                        // Status.Value is the DataValue (0 to 3) set in LoadStatusUI.
                        EntryRec.Status = (EntryStatus)Convert.ToInt16(Status.Value);

                        // Billing fields are saved only for Billable and above; a non-billable
                        // entry gets a rate of "0" instead.
                        if (EntryRec.Status >= EntryStatus.Billable)
                        {
                            if (EntryRec.Status == EntryStatus.Paid)
                            {
                                if (PaidDate.Checked)
                                {
                                    PaidTemp = PaidDate.Value;
                                    EntryRec.SetPaidOn(PaidTemp);
                                }
                                else
                                {
                                    // An unchecked paid-date box calls the overload with no
                                    // argument instead of passing a date.
                                    EntryRec.SetPaidOn();
                                }
                            }

                            EntryRec.BillTo = BillToList.Text;
                            EntryRec.Currency = CurrList.Text;
                            EntryRec.SetRate(Convert.ToDouble(RateBox.Value));

                            // If the selected node is a group node (icon 0), the type comes from
                            // the Fixed box. If it is a rate node, the type is recovered from its
                            // icon: the icon is the type plus one, so icon 2 gives type 1.
                            if (RateTree.Nodes.Count == 0 || RateTree.SelectedNode.ImageIndex == 0)
                            {
                                TempRate = Fixed.Checked ? RateRec.RateType.FixedRate : RateRec.RateType.NormalRate;
                                EntryRec.RateType = TempRate;
                            }
                            else
                            {
                                EntryRec.RateType = (RateRec.RateType)(RateTree.SelectedNode.ImageIndex - 1);
                            }
                        }
                        else
                            EntryRec.SetRate("0");

                        if (bNewRec)
                        {
                            iRecID = AppData.dbData.AddEntry(EntryRec);
                            EntryRec.RecID = iRecID;
                        }
                        else
                        {
                            AppData.dbData.UpdateEntry(EntryRec, EntryRec.RecID);
                        }

                        // The client name is saved after the entry. A -2 result is followed by a
                        // lookup of the ID by name, and projects, tasks and contacts are stored
                        // only when a positive ID comes back.
                        iTemp = AppData.dbData.AddClient(ClientList.Text.Trim());

                        if (iTemp == -2)
                            iTemp = AppData.dbData.GetClientID(ClientList.Text.Trim());

                        if (iTemp > 0)
                        {
                            // With no project, the task is stored on its own under the client.
                            if (PrjList.Text.Length > 0)
                                AppData.dbData.AddProjectTask(iTemp, PrjList.Text.Trim(), TaskList.Text.Trim());
                            else
                                AppData.dbData.AddTask(iTemp, TaskList.Text.Trim());

                            AppData.dbData.AddContact(iTemp, BillToList.Text.Trim());
                        }

                        // Phase, currency and custom values are added to their pick lists,
                        // trimmed, whether or not they already appear there.
                        AppData.dbData.AddListData(ListDataType.Phase, PhaseList.Text.Trim());
                        AppData.dbData.AddListData(ListDataType.Currency, CurrList.Text.Trim());
                        AppData.dbData.AddListData(ListDataType.Custom1, Custom1List.Text.Trim());
                        AppData.dbData.AddListData(ListDataType.Custom2, Custom2List.Text.Trim());
                        AppData.dbData.AddListData(ListDataType.Custom3, Custom3List.Text.Trim());

                        Cursor.Current = Cursors.Default;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the task list for the selected project: all of the client's tasks when the
        /// project text is empty, otherwise that project's tasks. The typed task text is kept
        /// across the rebind.
        /// </summary>
        private void PrjList_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet Set1;
            string Prj = null;
            string Task = null;
            int iClientID;
            Set1 = null;
            Prj = PrjList.Text;
            Task = TaskList.Text;

            // Typed text that matches no project does nothing, so the current task list stays.
            if (PrjList.SelectedIndex == -1)
                return;

            try
            {
                TaskList.BeginUpdate();
                TaskList.DataSource = null;
                // With no client selected, SelectedValue is null, and Convert.ToInt32 turns null
                // into 0.
                iClientID = Convert.ToInt32(ClientList.SelectedValue);

                if (Prj.Length == 0)
                {
                    Set1 = AppData.dbData.GetTaskData(true, iClientID);
                    TaskList.DisplayMember = "Task";
                }
                else
                {
                    Set1 = AppData.dbData.GetProjectTaskData(true, iClientID, Prj);
                    TaskList.DisplayMember = "Task";
                }

                TaskList.ValueMember = TaskList.DisplayMember;
                TaskList.DataSource = Set1.Tables[0];
                TaskList.SelectedIndex = -1;
                TaskList.Text = Task;
            }
            finally
            {
                TaskList.EndUpdate();
            }
        }

        /// <summary>
        /// Selects the whole value on entry, so a new rate replaces the old one.
        /// </summary>
        private void RateBox_Enter(object sender, System.EventArgs e)
        {
            RateBox.SelectAll();
        }

        /// <summary>
        /// Fixed is enabled only for the custom group (node 0). Group nodes carry icon 0 and no
        /// RateRec, so they return before the Tag cast. A rate node copies its rate and fixed flag
        /// into the controls.
        /// </summary>
        private void RateTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RateRec Rec = null;
            Rec = null;
            Fixed.Enabled = (e.Node == RateTree.Nodes[0]);

            if (e.Node.ImageIndex == 0)
                return;

            Rec = (RateRec)e.Node.Tag;
            RateBox.Value = Rec.GetRate();
            Fixed.Checked = (Rec.Type == RateRec.RateType.FixedRate);
        }

        /// <summary>
        /// Option 0 (Non Billable) disables the billing controls. Any other option enables them if
        /// they are off, and enables the paid date only for Paid (index 3).
        /// </summary>
        private void Status_ValueChanged(object sender, System.EventArgs e)
        {
            if (Status.CheckedIndex == 0)
                SetBillUI(false);
            else
            {
                if (!BillToList.Enabled)
                    SetBillUI(true);

                PaidDate.Enabled = (Status.CheckedIndex == 3);
            }

        }

        /// <summary>
        /// Flags an empty task with an error icon without cancelling; OKBtn_Click is what blocks
        /// saving.
        /// </summary>
        private void TaskList_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AppRes Str = null;
            if (TaskList.Text.Length == 0)
            {
                Str = new AppRes();
                ErrPr.SetError(TaskList, Str.GetString("NoTask"));
            }
            else
            {
                ErrPr.SetError(TaskList, String.Empty);
            }
        }
    }
}
