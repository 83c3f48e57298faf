/*
 * Runs a dialog that edits one mileage expense record. The constructor stores the record, the
 * shared application data and whether the record is new. On load, the form fills its lists from
 * the database and copies the record into the controls. While editing, the Leave handlers keep
 * odometer start, odometer end and distance consistent, and the status choice turns the billing
 * controls on or off. OK checks that a description and client are present, writes the controls
 * back into the record, adds or updates the expense, then stores the client, project, contact and
 * list texts so later lists offer them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;

namespace TimeBiller
{
    class ExpenseMilageForm : Form
    {
        /// <summary>
        /// The caller passes this record in and can read it afterwards; OK and Calculate both write
        /// into it, and after a new record is added OK sets its ExpenseID.
        /// </summary>
        public ExpenseRec EntryRec;

        private CommonData AppData;
        /// <summary>
        /// Chooses between AddExpense and UpdateExpense when OK is pressed.
        /// </summary>
        private bool bNewRec;
        private GroupBox groupBox2;
        private ComboBox Custom2List;
        private Label Custom2Desc;
        private ComboBox Custom1List;
        private Label Custom1Desc;
        private GroupBox groupBox1;
        private ComboBox PrjList;
        private Label label3;
        private ComboBox ClientList;
        private Label label2;
        private DateTimePicker DateBox;
        private Label label1;
        private ComboBox DescBox;
        private Label label4;
        private GroupBox groupBox3;
        private Label label8;
        private Label label7;
        private Label label6;
        private CheckBox ReceiptBox;
        private TextBox AmtBox;
        private Label label12;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor RateBox;
        private Label label11;
        private ComboBox CurrList;
        private Label label10;
        private DateTimePicker PaidDate;
        private Label label13;
        private ComboBox BillToList;
        private Label label14;
        private Button CancelBtn;
        private Button OKBtn;
        private ErrorProvider ErrPr;
        private Button CalcBtn;
        private Label label5;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor StatusBox;
        private ImageList StatusIm;
        private GroupBox groupBox4;
        private TextBox NoteBox;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor OdoStartBox;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor DistanceBox;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor OdoEndBox;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Fields are set before InitializeComponent, but nothing reads the record until the Load
        /// handler runs.
        /// </summary>
        public ExpenseMilageForm(CommonData AppDataIn, ExpenseRec RecIn, bool bNewIn)
        {
            EntryRec = RecIn;
            AppData = AppDataIn;
            bNewRec = bNewIn;
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designerコードで生成されるコード

        /// <summary>
        /// Cancel has CausesValidation off, so it closes the dialog without running the Validating
        /// handlers. AmtBox is read-only and only Calculate fills it. The three odometer editors
        /// accept 0 to 10000000.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpenseMilageForm));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Custom2List = new System.Windows.Forms.ComboBox();
            this.Custom2Desc = new System.Windows.Forms.Label();
            this.Custom1List = new System.Windows.Forms.ComboBox();
            this.Custom1Desc = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DescBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.PrjList = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ClientList = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.DateBox = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.DistanceBox = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.OdoEndBox = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.OdoStartBox = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.StatusBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.StatusIm = new System.Windows.Forms.ImageList(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.CalcBtn = new System.Windows.Forms.Button();
            this.PaidDate = new System.Windows.Forms.DateTimePicker();
            this.label13 = new System.Windows.Forms.Label();
            this.BillToList = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ReceiptBox = new System.Windows.Forms.CheckBox();
            this.AmtBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.RateBox = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label11 = new System.Windows.Forms.Label();
            this.CurrList = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.ErrPr = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.NoteBox = new System.Windows.Forms.TextBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DistanceBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OdoEndBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OdoStartBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RateBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrPr)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Custom2List);
            this.groupBox2.Controls.Add(this.Custom2Desc);
            this.groupBox2.Controls.Add(this.Custom1List);
            this.groupBox2.Controls.Add(this.Custom1Desc);
            this.groupBox2.Location = new System.Drawing.Point(12, 146);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(316, 148);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Custom Fields";
            // 
            // Custom2List
            // 
            this.Custom2List.FormattingEnabled = true;
            this.Custom2List.Location = new System.Drawing.Point(78, 79);
            this.Custom2List.MaxLength = 128;
            this.Custom2List.Name = "Custom2List";
            this.Custom2List.Size = new System.Drawing.Size(230, 21);
            this.Custom2List.TabIndex = 3;
            // 
            // Custom2Desc
            // 
            this.Custom2Desc.Location = new System.Drawing.Point(47, 60);
            this.Custom2Desc.Name = "Custom2Desc";
            this.Custom2Desc.Size = new System.Drawing.Size(261, 16);
            this.Custom2Desc.TabIndex = 2;
            this.Custom2Desc.Text = "&2: (Custom)";
            // 
            // Custom1List
            // 
            this.Custom1List.FormattingEnabled = true;
            this.Custom1List.Location = new System.Drawing.Point(78, 36);
            this.Custom1List.MaxLength = 128;
            this.Custom1List.Name = "Custom1List";
            this.Custom1List.Size = new System.Drawing.Size(230, 21);
            this.Custom1List.TabIndex = 1;
            // 
            // Custom1Desc
            // 
            this.Custom1Desc.Location = new System.Drawing.Point(47, 17);
            this.Custom1Desc.Name = "Custom1Desc";
            this.Custom1Desc.Size = new System.Drawing.Size(261, 16);
            this.Custom1Desc.TabIndex = 0;
            this.Custom1Desc.Text = "&1: (Custom)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.DescBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.PrjList);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ClientList);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.DateBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(316, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "General";
            // 
            // DescBox
            // 
            this.DescBox.FormattingEnabled = true;
            this.ErrPr.SetIconAlignment(this.DescBox, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.DescBox.Location = new System.Drawing.Point(78, 44);
            this.DescBox.MaxLength = 128;
            this.DescBox.Name = "DescBox";
            this.DescBox.Size = new System.Drawing.Size(230, 21);
            this.DescBox.TabIndex = 3;
            this.DescBox.Validating += new System.ComponentModel.CancelEventHandler(this.DescBox_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "&Description:";
            // 
            // PrjList
            // 
            this.PrjList.FormattingEnabled = true;
            this.PrjList.Location = new System.Drawing.Point(78, 96);
            this.PrjList.MaxLength = 128;
            this.PrjList.Name = "PrjList";
            this.PrjList.Size = new System.Drawing.Size(230, 21);
            this.PrjList.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "&Project:";
            // 
            // ClientList
            // 
            this.ClientList.FormattingEnabled = true;
            this.ClientList.Location = new System.Drawing.Point(78, 71);
            this.ClientList.MaxLength = 128;
            this.ClientList.Name = "ClientList";
            this.ClientList.Size = new System.Drawing.Size(230, 21);
            this.ClientList.TabIndex = 5;
            this.ClientList.Validating += new System.ComponentModel.CancelEventHandler(this.ClientList_Validating);
            this.ClientList.SelectedIndexChanged += new System.EventHandler(this.ClientList_SelectedIndexChanged);
            this.ClientList.Leave += new System.EventHandler(this.ClientList_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 4;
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.DistanceBox);
            this.groupBox3.Controls.Add(this.OdoEndBox);
            this.groupBox3.Controls.Add(this.OdoStartBox);
            this.groupBox3.Controls.Add(this.StatusBox);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.CalcBtn);
            this.groupBox3.Controls.Add(this.PaidDate);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.BillToList);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.ReceiptBox);
            this.groupBox3.Controls.Add(this.AmtBox);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.RateBox);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.CurrList);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(334, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(288, 282);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Expense";
            // 
            // DistanceBox
            // 
            this.DistanceBox.Location = new System.Drawing.Point(97, 95);
            this.DistanceBox.MaxValue = 10000000;
            this.DistanceBox.MinValue = 0;
            this.DistanceBox.Name = "DistanceBox";
            this.DistanceBox.PromptChar = ' ';
            this.DistanceBox.Size = new System.Drawing.Size(120, 22);
            this.DistanceBox.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.DistanceBox.TabIndex = 7;
            this.DistanceBox.Leave += new System.EventHandler(this.DistanceBox_Leave);
            // 
            // OdoEndBox
            // 
            this.OdoEndBox.Location = new System.Drawing.Point(97, 70);
            this.OdoEndBox.MaxValue = 10000000;
            this.OdoEndBox.MinValue = 0;
            this.OdoEndBox.Name = "OdoEndBox";
            this.OdoEndBox.PromptChar = ' ';
            this.OdoEndBox.Size = new System.Drawing.Size(120, 22);
            this.OdoEndBox.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.OdoEndBox.TabIndex = 5;
            this.OdoEndBox.Leave += new System.EventHandler(this.OdoEndBox_Leave);
            // 
            // OdoStartBox
            // 
            this.OdoStartBox.Location = new System.Drawing.Point(97, 43);
            this.OdoStartBox.MaxValue = 10000000;
            this.OdoStartBox.MinValue = 0;
            this.OdoStartBox.Name = "OdoStartBox";
            this.OdoStartBox.PromptChar = ' ';
            this.OdoStartBox.Size = new System.Drawing.Size(120, 22);
            this.OdoStartBox.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.OdoStartBox.TabIndex = 3;
            // 
            // StatusBox
            // 
            this.StatusBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.StatusBox.ImageList = this.StatusIm;
            appearance23.FontData.SizeInPoints = 9F;
            this.StatusBox.ItemAppearance = appearance23;
            this.StatusBox.Location = new System.Drawing.Point(97, 17);
            this.StatusBox.Name = "StatusBox";
            this.StatusBox.Size = new System.Drawing.Size(120, 22);
            this.StatusBox.TabIndex = 1;
            this.StatusBox.SelectionChangeCommitted += new System.EventHandler(this.StatusBox_SelectionChangeCommitted);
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
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Stat&us:";
            // 
            // CalcBtn
            // 
            this.CalcBtn.Location = new System.Drawing.Point(193, 166);
            this.CalcBtn.Name = "CalcBtn";
            this.CalcBtn.Size = new System.Drawing.Size(75, 23);
            this.CalcBtn.TabIndex = 14;
            this.CalcBtn.Text = "Calc&ulate";
            this.CalcBtn.UseVisualStyleBackColor = true;
            this.CalcBtn.Click += new System.EventHandler(this.CalcBtn_Click);
            // 
            // PaidDate
            // 
            this.PaidDate.Checked = false;
            this.PaidDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.PaidDate.Location = new System.Drawing.Point(111, 243);
            this.PaidDate.Name = "PaidDate";
            this.PaidDate.ShowCheckBox = true;
            this.PaidDate.Size = new System.Drawing.Size(161, 21);
            this.PaidDate.TabIndex = 19;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 247);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(95, 13);
            this.label13.TabIndex = 18;
            this.label13.Text = "Custom paid d&ate:";
            // 
            // BillToList
            // 
            this.BillToList.FormattingEnabled = true;
            this.BillToList.Location = new System.Drawing.Point(50, 218);
            this.BillToList.MaxLength = 128;
            this.BillToList.Name = "BillToList";
            this.BillToList.Size = new System.Drawing.Size(222, 21);
            this.BillToList.TabIndex = 17;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 221);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(36, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "Bill t&o:";
            // 
            // ReceiptBox
            // 
            this.ReceiptBox.AutoSize = true;
            this.ReceiptBox.Location = new System.Drawing.Point(8, 195);
            this.ReceiptBox.Name = "ReceiptBox";
            this.ReceiptBox.Size = new System.Drawing.Size(104, 17);
            this.ReceiptBox.TabIndex = 15;
            this.ReceiptBox.Text = "Receip&t supplied";
            this.ReceiptBox.UseVisualStyleBackColor = true;
            // 
            // AmtBox
            // 
            this.AmtBox.Location = new System.Drawing.Point(62, 168);
            this.AmtBox.Name = "AmtBox";
            this.AmtBox.ReadOnly = true;
            this.AmtBox.Size = new System.Drawing.Size(125, 21);
            this.AmtBox.TabIndex = 13;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(5, 171);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 13);
            this.label12.TabIndex = 12;
            this.label12.Text = "Amount:";
            // 
            // RateBox
            // 
            this.RateBox.Location = new System.Drawing.Point(87, 142);
            this.RateBox.Name = "RateBox";
            this.RateBox.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.RateBox.Size = new System.Drawing.Size(100, 22);
            this.RateBox.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.RateBox.TabIndex = 11;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(84, 126);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(34, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "&Rate:";
            // 
            // CurrList
            // 
            this.CurrList.FormattingEnabled = true;
            this.CurrList.Location = new System.Drawing.Point(8, 143);
            this.CurrList.MaxLength = 16;
            this.CurrList.Name = "CurrList";
            this.CurrList.Size = new System.Drawing.Size(71, 21);
            this.CurrList.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 126);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Currenc&y:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 101);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Di&stance:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Odometer &End:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Odometer &Start:";
            // 
            // CancelBtn
            // 
            this.CancelBtn.CausesValidation = false;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(534, 436);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 5;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new System.Drawing.Point(442, 436);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(88, 24);
            this.OKBtn.TabIndex = 4;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // ErrPr
            // 
            this.ErrPr.ContainerControl = this;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.NoteBox);
            this.groupBox4.Location = new System.Drawing.Point(12, 300);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(610, 130);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Note";
            // 
            // NoteBox
            // 
            this.NoteBox.AcceptsReturn = true;
            this.NoteBox.AcceptsTab = true;
            this.NoteBox.Location = new System.Drawing.Point(7, 21);
            this.NoteBox.MaxLength = 512;
            this.NoteBox.Multiline = true;
            this.NoteBox.Name = "NoteBox";
            this.NoteBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.NoteBox.Size = new System.Drawing.Size(597, 94);
            this.NoteBox.TabIndex = 0;
            // 
            // ExpenseMilageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(637, 473);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ExpenseMilageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mileage Expense...";
            this.Load += new System.EventHandler(this.ExpenseMilageForm_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DistanceBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OdoEndBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OdoStartBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RateBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrPr)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Adds the four status items with images 0 to 3 of StatusIm. The rest of the form uses
        /// SelectedIndex rather than DataValue, casting it to and from EntryStatus. The order of
        /// the Items.Add calls must therefore match the EntryStatus numbering, with Paid last.
        /// </summary>
        private void LoadStatusCombo()
        {
            AppRes resMgr = new AppRes();

            Infragistics.Win.ValueListItem StatusAll = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance StatusAllIm = new Infragistics.Win.Appearance();
            StatusAllIm.Image = 0; StatusAll.Appearance = StatusAllIm;
            StatusAll.DataValue = 3; StatusAll.DisplayText = resMgr.GetString("NonBillable");

            Infragistics.Win.ValueListItem StatusBillable = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance StatusBillableIm = new Infragistics.Win.Appearance();
            StatusBillableIm.Image = 1; StatusBillable.Appearance = StatusBillableIm;
            StatusBillable.DataValue = 5; StatusBillable.DisplayText = resMgr.GetString("Billable");

            Infragistics.Win.ValueListItem StatusBilled = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance StatusBilledIm = new Infragistics.Win.Appearance();
            StatusBilledIm.Image = 2; StatusBilled.Appearance = StatusBilledIm;
            StatusBilled.DataValue = 7; StatusBilled.DisplayText = resMgr.GetString("Billed");

            Infragistics.Win.ValueListItem StatusPaid = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance StatusPaidIm = new Infragistics.Win.Appearance();
            StatusPaidIm.Image = 3; StatusPaid.Appearance = StatusPaidIm;
            StatusPaid.DataValue = 8; StatusPaid.DisplayText = resMgr.GetString("Paid");

            StatusBox.Items.Add(StatusAll);
            StatusBox.Items.Add(StatusBillable);
            StatusBox.Items.Add(StatusBilled);
            StatusBox.Items.Add(StatusPaid);
        }

        /// <summary>
        /// Adds the project name only when the list has no exact match for it, so repeated calls do
        /// not create duplicates.
        /// </summary>
        private void GetProject(int iID, string Prj, string Task)	// (From project list)
        {
            // Make sure we don't have it already
            if (PrjList.FindStringExact(Prj) == -1)
            {
                PrjList.Items.Add(Prj);
            }
        }

        /// <summary>
        /// The text column is used for both display and value. Binding a DataSource selects the
        /// first row, so the index is reset to -1 afterwards to leave nothing chosen.
        /// </summary>
        private void SetComboListDataSrc(ComboBox Ctrl, DataView ASet)
        {
            Ctrl.DisplayMember = "ListText";
            Ctrl.ValueMember = "ListText";
            Ctrl.DataSource = ASet;
            Ctrl.SelectedIndex = -1;	// Default to none selected
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Derives the odometer end as start plus distance, for example 12000 + 35 = 12035. Load
        /// also calls this, because the record stores only the start and the distance.
        /// </summary>
        private void DistanceBox_Leave(object sender, EventArgs e)
        {
            OdoEndBox.Value = (Convert.ToInt32(OdoStartBox.Value) + Convert.ToInt32(DistanceBox.Value));
        }

        /// <summary>
        /// Derives the distance as end minus start. A negative result, such as end 11990 with start
        /// 12000 giving -10, leaves the distance as it was.
        /// </summary>
        private void OdoEndBox_Leave(object sender, EventArgs e)
        {
            int Dis = Convert.ToInt32(OdoEndBox.Value) - Convert.ToInt32(OdoStartBox.Value);
            if (Dis >= 0)
            {
                DistanceBox.Value = Dis;
            }
        }

        /// <summary>
        /// The order of steps matters here. Status items must exist before SelectedIndex is set
        /// from the record, and the combos must be bound before their texts are set.
        /// </summary>
        private void ExpenseMilageForm_Load(object sender, EventArgs e)
        {
            DataSet List = null;

            Cursor.Current = Cursors.WaitCursor;

            LoadStatusCombo();

            ErrPr.SetIconAlignment(RateBox, ErrorIconAlignment.MiddleRight);
            ErrPr.SetIconPadding(RateBox, 2);
            ErrPr.SetIconAlignment(ClientList, ErrorIconAlignment.MiddleLeft);
            // The custom field labels take their captions from the application configuration,
            // keeping the "&1" and "&2" access keys.
            Custom1Desc.Text = "&1: (" + AppData.AppConf.ExpenseCustom1 + ")";
            Custom2Desc.Text = "&2: (" + AppData.AppConf.ExpenseCustom2 + ")";

            // Only SQL Server Compact errors are caught and shown; the form then opens with an
            // empty client list, and any other exception propagates.
            try
            {
                ClientList.DisplayMember = "Name";
                ClientList.ValueMember = "ClientID";
                ClientList.DataSource = AppData.dbData.GetClientData().Tables[0];
                ClientList.SelectedIndex = -1;
            }
            catch (System.Data.SqlServerCe.SqlCeException Err)
            {
                MessageBox.Show(Err.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ClientList.SelectedIndexChanged += new System.EventHandler(this.ClientList_SelectedIndexChanged);
            RateBox.MinValue = 0;
            try
            {
                List = AppData.dbData.GetListData(ListDataType.AllText);
                // Each DataView filters the one list table by TypeID for its kind of entry and
                // sorts it by ListText.
                SetComboListDataSrc(Custom1List, new DataView(List.Tables["ListData"], "TypeID = " + (int)ListDataType.Custom1, "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(Custom2List, new DataView(List.Tables["ListData"], "TypeID = " + ((int)ListDataType.Custom2).ToString(), "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(CurrList, new DataView(List.Tables["ListData"], "TypeID = " + ((int)ListDataType.Currency).ToString(), "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(DescBox, new DataView(List.Tables["ListData"], "TypeID = " + ((int)ListDataType.Description).ToString(), "ListText", DataViewRowState.CurrentRows));
            }
            catch (System.Data.SqlServerCe.SqlCeException Err)
            {
                MessageBox.Show(Err.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            DateTime Dt = EntryRec.EntryDate;
            DateBox.Value = Dt;
            DescBox.Text = EntryRec.Description;
            PrjList.Text = EntryRec.Project;
            // Setting SelectedIndex triggers ClientList_SelectedIndexChanged, which rebinds the
            // project and bill-to lists for that client. That is why the project is looked up only
            // after this call.
            ClientList.Text = EntryRec.Client;
            int ItemIdx = ClientList.FindStringExact(EntryRec.Client);	// Never work out why normal set does not work
            CurrList.Text = EntryRec.Currency;
            ClientList.SelectedIndex = ItemIdx;
            ItemIdx = PrjList.FindStringExact(EntryRec.Project);
            PrjList.SelectedIndex = ItemIdx;
            OdoStartBox.Value = EntryRec.StartOdo;
            DistanceBox.Value = EntryRec.Distance;
            // Fills the odometer end from the start and distance just loaded.
            DistanceBox_Leave(null, null);
            Custom1List.Text = EntryRec.Custom1;
            Custom2List.Text = EntryRec.Custom2;
            BillToList.Text = EntryRec.BillTo;
            RateBox.Value = EntryRec.GetRate();
            ReceiptBox.Checked = EntryRec.Receipt;
            NoteBox.Text = EntryRec.Note;
            // The handler is called directly so the billing controls are enabled to match the
            // loaded status.
            StatusBox.SelectedIndex = (int)EntryRec.Status;
            StatusBox_SelectionChangeCommitted(null, null);
            // The paid date is ticked only for Paid records; otherwise it stays unticked as set in
            // the designer.
            if (EntryRec.Status == EntryStatus.Paid)
            {
                PaidDate.Checked = true;
                DateTime PaidOnDt = EntryRec.GetPaidOn();
                PaidDate.Value = PaidOnDt;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Reselects the item whose text exactly matches what was typed. With no match the index
        /// becomes -1, and the project and contact lists reload for all clients.
        /// </summary>
        private void ClientList_Leave(object sender, EventArgs e)
        {
            int ItemIdx = ClientList.FindStringExact(ClientList.Text);	// Never work out why normal set does not work
            ClientList.SelectedIndex = ItemIdx;
        }

        /// <summary>
        /// Keeps the typed project and bill-to texts and rebinds both lists, using the selected
        /// ClientID or -1 when no client is chosen. It then clears the selection and restores the
        /// saved texts so rebinding does not lose the user's input. EndUpdate runs in finally so
        /// the lists redraw even if a query throws.
        /// </summary>
        private void ClientList_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet Prjs, BillTo;
            int NewIdx;
            string SavePrj = null;
            string SaveBillTo = null;

            SavePrj = PrjList.Text;
            SaveBillTo = BillToList.Text;
            try
            {
                PrjList.BeginUpdate();
                BillToList.BeginUpdate();
                BillTo = null;
                Prjs = null;
                if (ClientList.SelectedIndex == -1)
                {
                    Prjs = AppData.dbData.GetProjectData(true, -1);
                    BillTo = AppData.dbData.GetContactData(true, -1);
                }
                else
                {
                    NewIdx = Convert.ToInt32(ClientList.SelectedValue);
                    Prjs = AppData.dbData.GetProjectData(true, NewIdx);
                    BillTo = AppData.dbData.GetContactData(true, NewIdx);
                }
                PrjList.DisplayMember = "Project";
                PrjList.ValueMember = "Project";
                PrjList.DataSource = Prjs.Tables[0];
                BillToList.DisplayMember = "Contact";
                BillToList.ValueMember = "Contact";
                BillToList.DataSource = BillTo.Tables[0];
                PrjList.SelectedIndex = -1;
                PrjList.Text = SavePrj;
                BillToList.SelectedIndex = -1;
                BillToList.Text = SaveBillTo;
            }
            finally
            {
                PrjList.EndUpdate();
                BillToList.EndUpdate();
            }
        }

        /// <summary>
        /// Date and description are written into EntryRec before the checks, so an early return
        /// leaves those two already assigned while the dialog stays open with focus on the empty
        /// field.
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            DateTime NewDt = DateBox.Value;
            EntryRec.EntryDate = NewDt;
            EntryRec.Description = DescBox.Text;
            if (DescBox.Text.Length == 0)
            {
                DescBox.Focus();
                return;
            }
            EntryRec.Client = ClientList.Text;
            if (ClientList.Text.Length == 0)
            {
                ClientList.Focus();
                return;
            }
            EntryRec.Project = PrjList.Text;
            EntryRec.Custom1 = Custom1List.Text;
            EntryRec.Custom2 = Custom2List.Text;
            // Relies on the status item order set up in LoadStatusCombo.
            EntryRec.Status = (EntryStatus)StatusBox.SelectedIndex;
            EntryRec.StartOdo = Convert.ToInt32(OdoStartBox.Value);
            EntryRec.Distance = Convert.ToInt32(DistanceBox.Value);
            EntryRec.Note = NoteBox.Text;
            // Billing fields are saved only for Billable or later statuses. For Non-billable the
            // rate is forced to "0", and BillTo, Currency and Receipt keep their earlier values.
            if (EntryRec.Status >= EntryStatus.Billable)
            {
                EntryRec.BillTo = BillToList.Text;
                EntryRec.Currency = CurrList.Text;
                EntryRec.Receipt = ReceiptBox.Checked;
                EntryRec.SetRate(Convert.ToDouble(RateBox.Value));
                // A ticked paid date is stored as chosen; otherwise SetPaidOn is called with no
                // argument.
                if (EntryRec.Status == EntryStatus.Paid)
                {
                    if (PaidDate.Checked)
                    {
                        DateTime PaidDt = PaidDate.Value;
                        EntryRec.SetPaidOn(PaidDt);
                    }
                    else
                    {
                        EntryRec.SetPaidOn();
                    }
                }
            }
            else	// Non-billable
            {
                EntryRec.SetRate("0");
            }
            if(bNewRec)
            {
                // The ID returned by AddExpense is kept so the record now refers to the stored
                // row.
                EntryRec.ExpenseID = AppData.dbData.AddExpense(EntryRec);
            }
            else
            {
                AppData.dbData.UpdateExpense(EntryRec, EntryRec.ExpenseID);
            }

            // When the client already exists, its ID is looked up instead. Only a result above
            // NoErr counts as a client ID; a project is added only if one was typed, while the
            // contact is added even when empty.
            int AddID = AppData.dbData.AddClient(ClientList.Text.Trim());
            if (AddID == (int)DBErrs.AddFail_Exists)
                AddID = AppData.dbData.GetClientID(ClientList.Text.Trim());
            if (AddID > (int)DBErrs.NoErr)
            {
                // Got a valid client
                if (PrjList.Text.Length > 0)
                    AppData.dbData.AddProject(AddID, PrjList.Text.Trim());
                AppData.dbData.AddContact(AddID, BillToList.Text.Trim());
            }
            // These texts are stored as list entries so the next Load can offer them in the
            // matching dropdowns.
            AppData.dbData.AddListData(ListDataType.Currency, CurrList.Text.Trim());
            AppData.dbData.AddListData(ListDataType.Custom1, Custom1List.Text.Trim());
            AppData.dbData.AddListData(ListDataType.Custom2, Custom2List.Text.Trim());
            AppData.dbData.AddListData(ListDataType.Description, DescBox.Text.Trim());

            Cursor.Current = Cursors.Default;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Writes the rate and distance into EntryRec before computing, so these values reach the
        /// caller's record even if the dialog is later cancelled.
        /// </summary>
        private void CalcBtn_Click(object sender, EventArgs e)
        {
            EntryRec.SetRate(Convert.ToDouble(RateBox.Value));
            EntryRec.Distance = Convert.ToInt32(DistanceBox.Value);

            double Amt = EntryRec.GetMilageAmount();
            // The currency text is prefixed to the amount with two decimals, for example "GBP" and
            // 17.5 give "GBP17.50".
            AmtBox.Text = string.Format("{0}{1:f2}", CurrList.Text, Amt);
        }

        /// <summary>
        /// Index 0 turns off the currency, bill-to, calculate, rate and receipt controls. Any other
        /// index turns them back on, checking BillToList as the marker, and enables the paid date
        /// only for Paid. Index 0 leaves the paid date's enabled state unchanged.
        /// </summary>
        private void StatusBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (StatusBox.SelectedIndex == 0)
            {
                CurrList.Enabled = false;
                BillToList.Enabled = false;
                CalcBtn.Enabled = false;
                RateBox.Enabled = false;
                ReceiptBox.Enabled = false;
            }
            else
            {
                if (!BillToList.Enabled)
                {
                    CurrList.Enabled = true;
                    BillToList.Enabled = true;
                    CalcBtn.Enabled = true;
                    RateBox.Enabled = true;
                    ReceiptBox.Enabled = true;
                }
                PaidDate.Enabled = (StatusBox.SelectedIndex == (int)EntryStatus.Paid) ? true : false;
            }
        }

        /// <summary>
        /// Shows or clears the error icon but never sets e.Cancel, so focus can still move on; OK
        /// checks for an empty client separately.
        /// </summary>
        private void ClientList_Validating(object sender, CancelEventArgs e)
        {
            if (ClientList.Text.Length == 0)
            {
                AppRes resMgr = new AppRes();
                ErrPr.SetError(ClientList, resMgr.GetString("NoClient"));
            }
            else
                ErrPr.SetError(ClientList, String.Empty);
        }

        /// <summary>
        /// Like the client check, this only marks an empty description and does not stop focus
        /// leaving the box.
        /// </summary>
        private void DescBox_Validating(object sender, CancelEventArgs e)
        {
            if (DescBox.Text.Length == 0)
            {
                AppRes resMgr = new AppRes();
                ErrPr.SetError(DescBox, resMgr.GetString("NeedDesc"));
            }
            else
                ErrPr.SetError(DescBox, String.Empty);
        }

        #endregion
    }
}
