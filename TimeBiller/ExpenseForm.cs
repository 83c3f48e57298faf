/*
 * Shows a modal dialog that edits one expense record and writes it back to the database. On load
 * it fills the pick lists from the database, copies the passed record's fields into the controls
 * and enables the billing controls that match the record's status. Choosing or typing a client
 * reloads the project and bill-to lists for that client. OK copies the controls back into the same
 * record object, then adds or updates it depending on the flag given to the constructor. It also
 * stores the client, project, contact and list texts so they show up as choices the next time the
 * form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data;

namespace TimeBiller
{
    /// <summary>
    /// Edits the ExpenseRec passed to the constructor in place; the caller reads EntryRec after
    /// ShowDialog returns OK.
    /// </summary>
    internal class ExpenseForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox Custom2List;
        private System.Windows.Forms.Label Custom2Desc;
        private System.Windows.Forms.ComboBox Custom1List;
        private System.Windows.Forms.Label Custom1Desc;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox DescBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox PrjList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ClientList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DateBox;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Image order here matters: LoadStatusCombo refers to these images by index 0 to 3, one
        /// per status item.
        /// </summary>
        private System.Windows.Forms.ImageList StatusIm;
        private System.Windows.Forms.ErrorProvider ErrPr;
        private System.Windows.Forms.GroupBox groupBox3;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor StatusBox;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Shows a check box; when it is unchecked on OK for a Paid record, SetPaidOn is called
        /// without a date.
        /// </summary>
        private System.Windows.Forms.DateTimePicker PaidDate;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox BillToList;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox ReceiptBox;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor AmtBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox CurrList;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox CategoryBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox NoteBox;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OKBtn;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Written by OKBtn_Click field by field, including the ExpenseID returned by AddExpense
        /// for a new record.
        /// </summary>
        public ExpenseRec EntryRec;

        private CommonData AppData;
        /// <summary>
        /// Chooses AddExpense (true) or UpdateExpense with the existing ExpenseID (false) when OK
        /// is pressed.
        /// </summary>
        private bool bNewRec;

        /// <summary>
        /// The fields are set before InitializeComponent, so they are already in place when the
        /// Load handler runs and reads them.
        /// </summary>
        public ExpenseForm(CommonData AppDataIn, ExpenseRec RecIn, bool bNewIn)
        {
            EntryRec = RecIn;
            AppData = AppDataIn;
            bNewRec = bNewIn;

            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpenseForm));
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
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
            this.StatusIm = new System.Windows.Forms.ImageList(this.components);
            this.ErrPr = new System.Windows.Forms.ErrorProvider(this.components);
            this.PaidDate = new System.Windows.Forms.DateTimePicker();
            this.label13 = new System.Windows.Forms.Label();
            this.BillToList = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ReceiptBox = new System.Windows.Forms.CheckBox();
            this.StatusBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.CategoryBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.AmtBox = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label11 = new System.Windows.Forms.Label();
            this.CurrList = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.NoteBox = new System.Windows.Forms.TextBox();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrPr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusBox)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AmtBox)).BeginInit();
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
            this.groupBox2.Size = new System.Drawing.Size(316, 126);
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
            this.ErrPr.SetIconAlignment(this.ClientList, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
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
            // StatusIm
            // 
            this.StatusIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StatusIm.ImageStream")));
            this.StatusIm.TransparentColor = System.Drawing.Color.Transparent;
            this.StatusIm.Images.SetKeyName(0, "EmptyFile4.ico");
            this.StatusIm.Images.SetKeyName(1, "SmallBillable.ico");
            this.StatusIm.Images.SetKeyName(2, "SmallBilled.ico");
            this.StatusIm.Images.SetKeyName(3, "paid.ico");
            // 
            // ErrPr
            // 
            this.ErrPr.ContainerControl = this;
            // 
            // PaidDate
            // 
            this.PaidDate.Checked = false;
            this.PaidDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.PaidDate.Location = new System.Drawing.Point(111, 191);
            this.PaidDate.Name = "PaidDate";
            this.PaidDate.ShowCheckBox = true;
            this.PaidDate.Size = new System.Drawing.Size(161, 21);
            this.PaidDate.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 195);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(95, 13);
            this.label13.TabIndex = 11;
            this.label13.Text = "Custom paid d&ate:";
            // 
            // BillToList
            // 
            this.BillToList.FormattingEnabled = true;
            this.BillToList.Location = new System.Drawing.Point(50, 166);
            this.BillToList.MaxLength = 128;
            this.BillToList.Name = "BillToList";
            this.BillToList.Size = new System.Drawing.Size(222, 21);
            this.BillToList.TabIndex = 10;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 169);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(36, 13);
            this.label14.TabIndex = 9;
            this.label14.Text = "Bill t&o:";
            // 
            // ReceiptBox
            // 
            this.ReceiptBox.AutoSize = true;
            this.ReceiptBox.Location = new System.Drawing.Point(8, 143);
            this.ReceiptBox.Name = "ReceiptBox";
            this.ReceiptBox.Size = new System.Drawing.Size(104, 17);
            this.ReceiptBox.TabIndex = 8;
            this.ReceiptBox.Text = "Receip&t supplied";
            this.ReceiptBox.UseVisualStyleBackColor = true;
            // 
            // StatusBox
            // 
            this.StatusBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.StatusBox.ImageList = this.StatusIm;
            appearance18.FontData.SizeInPoints = 9F;
            this.StatusBox.ItemAppearance = appearance18;
            this.StatusBox.Location = new System.Drawing.Point(75, 17);
            this.StatusBox.Name = "StatusBox";
            this.StatusBox.Size = new System.Drawing.Size(120, 22);
            this.StatusBox.TabIndex = 1;
            this.StatusBox.SelectionChangeCommitted += new System.EventHandler(this.StatusBox_SelectionChangeCommitted);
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.CategoryBox);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.StatusBox);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.PaidDate);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.BillToList);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.ReceiptBox);
            this.groupBox3.Controls.Add(this.AmtBox);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.CurrList);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Location = new System.Drawing.Point(334, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(288, 260);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Expense";
            // 
            // CategoryBox
            // 
            this.CategoryBox.FormattingEnabled = true;
            this.CategoryBox.Location = new System.Drawing.Point(75, 44);
            this.CategoryBox.MaxLength = 128;
            this.CategoryBox.Name = "CategoryBox";
            this.CategoryBox.Size = new System.Drawing.Size(197, 21);
            this.CategoryBox.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Cate&gory:";
            // 
            // AmtBox
            // 
            this.AmtBox.Location = new System.Drawing.Point(87, 90);
            this.AmtBox.Name = "AmtBox";
            this.AmtBox.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.AmtBox.Size = new System.Drawing.Size(100, 22);
            this.AmtBox.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.AmtBox.TabIndex = 7;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(84, 74);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "&Amount:";
            // 
            // CurrList
            // 
            this.CurrList.FormattingEnabled = true;
            this.CurrList.Location = new System.Drawing.Point(8, 91);
            this.CurrList.MaxLength = 16;
            this.CurrList.Name = "CurrList";
            this.CurrList.Size = new System.Drawing.Size(71, 21);
            this.CurrList.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 74);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Currenc&y:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.NoteBox);
            this.groupBox4.Location = new System.Drawing.Point(12, 278);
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
            // CancelBtn
            // 
            this.CancelBtn.CausesValidation = false;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(534, 414);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 5;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new System.Drawing.Point(442, 414);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(88, 24);
            this.OKBtn.TabIndex = 4;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // ExpenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 450);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExpenseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "General Expense...";
            this.Load += new System.EventHandler(this.ExpenseForm_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrPr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusBox)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AmtBox)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Adds the four status items in a fixed order; the rest of the form reads and writes
        /// StatusBox.SelectedIndex rather than DataValue, so this order is what maps an index to an
        /// EntryStatus.
        /// </summary>
        private void LoadStatusCombo()
        {
            AppRes RH = null;
            Infragistics.Win.ValueListItem valueListItem28 = null;
            Infragistics.Win.Appearance appearance24 = null;
            Infragistics.Win.ValueListItem valueListItem29 = null;
            Infragistics.Win.Appearance appearance25 = null;
            Infragistics.Win.ValueListItem valueListItem30 = null;
            Infragistics.Win.Appearance appearance26 = null;
            Infragistics.Win.ValueListItem valueListItem31 = null;
            Infragistics.Win.Appearance appearance27 = null;

            valueListItem28 = null;
            valueListItem29 = null;
            valueListItem30 = null;
            valueListItem31 = null;
            appearance24 = null;
            appearance25 = null;
            appearance26 = null;
            appearance27 = null;

            RH = new AppRes();
            valueListItem28 = new Infragistics.Win.ValueListItem();
            appearance24 = new Infragistics.Win.Appearance();
            valueListItem29 = new Infragistics.Win.ValueListItem();
            appearance25 = new Infragistics.Win.Appearance();
            valueListItem30 = new Infragistics.Win.ValueListItem();
            appearance26 = new Infragistics.Win.Appearance();
            valueListItem31 = new Infragistics.Win.ValueListItem();
            appearance27 = new Infragistics.Win.Appearance();

            // Each Image number indexes StatusIm, so the first item gets the first image, and so
            // on through index 3.
            appearance24.Image = 0;
            valueListItem28.Appearance = appearance24;
            valueListItem28.DataValue = 3;
            valueListItem28.DisplayText = RH.GetString("NonBillable");
            appearance25.Image = 1;
            valueListItem29.Appearance = appearance25;
            valueListItem29.DataValue = 5;
            valueListItem29.DisplayText = RH.GetString("Billable");
            appearance26.Image = 2;
            valueListItem30.Appearance = appearance26;
            valueListItem30.DataValue = 7;
            valueListItem30.DisplayText = RH.GetString("Billed");
            appearance27.Image = 3;
            valueListItem31.Appearance = appearance27;
            valueListItem31.DataValue = 8;
            valueListItem31.DisplayText = RH.GetString("Paid");
            StatusBox.Items.Add(valueListItem28);
            StatusBox.Items.Add(valueListItem29);
            StatusBox.Items.Add(valueListItem30);
            StatusBox.Items.Add(valueListItem31);
        }

        /// <summary>
        /// Adds the project text only when no item matches it exactly, so repeated calls never
        /// duplicate an entry.
        /// </summary>
        private void GetProject(int iID, string Prj, string Task)
        {
            if (PrjList.FindStringExact(Prj) == -1)
                PrjList.Items.Add(Prj);
        }

        /// <summary>
        /// Binds a combo to one filtered view of list data, where the column is both shown and
        /// returned as the value.
        /// </summary>
        private void SetComboListDataSrc(ComboBox Ctrl, DataView ASet)
        {
            Ctrl.DisplayMember = "ListText";
            Ctrl.ValueMember = "ListText";
            Ctrl.DataSource = ASet;
            // Clears the selection that binding makes, so the field starts empty until the
            // record's text is put in.
            Ctrl.SelectedIndex = -1;
        }

        /// <summary>
        /// Rebinds the project and bill-to lists to the rows for the chosen client, keeping
        /// whatever text the user had typed in them.
        /// </summary>
        private void ClientList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DataSet PSet;
            DataSet CSet;

            int iID;
            string PrevPrj;
            string PrevContact;

            CSet = null;
            PSet = null;
            // The texts are saved first because setting DataSource below replaces the contents of
            // both lists.
            PrevPrj = PrjList.Text;
            PrevContact = BillToList.Text;
            try
            {
                PrjList.BeginUpdate();
                BillToList.BeginUpdate();
                // With no client selected, -1 is passed in place of a client ID.
                if (ClientList.SelectedIndex == -1)
                {
                    PSet = AppData.dbData.GetProjectData(true, -1);
                    CSet = AppData.dbData.GetContactData(true, -1);
                }
                else
                {
                    // SelectedValue is the ClientID column, because ExpenseForm_Load set
                    // ValueMember to "ClientID".
                    iID = Convert.ToInt32(ClientList.SelectedValue);
                    PSet = AppData.dbData.GetProjectData(true, iID);
                    CSet = AppData.dbData.GetContactData(true, iID);
                }

                PrjList.DisplayMember = "Project";
                PrjList.ValueMember = "Project";
                PrjList.DataSource = PSet.Tables[0];

                BillToList.DisplayMember = "Contact";
                BillToList.ValueMember = "Contact";
                BillToList.DataSource = CSet.Tables[0];

                // Clears the selection that the new binding picks, then puts back the saved text,
                // so a project typed before the client changed survives.
                PrjList.SelectedIndex = -1;
                PrjList.Text = PrevPrj;
                BillToList.SelectedIndex = -1;
                BillToList.Text = PrevContact;
            }
            finally
            {
                // Runs in finally so that both lists repaint even when a query throws.
                PrjList.EndUpdate();
                BillToList.EndUpdate();
            }
        }

        /// <summary>
        /// The order of steps here matters: the status items must exist before a status index is
        /// set, and the clients must be bound before the record's client is selected.
        /// </summary>
        private void ExpenseForm_Load(object sender, System.EventArgs e)
        {
            DataSet Ds;
            int iPos;
            SqlCeException sqlDbX;

            Ds = null;
            sqlDbX = null;

            Cursor.Current = Cursors.WaitCursor;

            LoadStatusCombo();

            ErrPr.SetIconAlignment(AmtBox, ErrorIconAlignment.MiddleRight);
            ErrPr.SetIconPadding(AmtBox, 2);
            ErrPr.SetIconAlignment(ClientList, ErrorIconAlignment.MiddleLeft);

            // The headings of the two custom fields come from the configured names, keeping the &
            // so Alt+1 and Alt+2 still work.
            Custom1Desc.Text = "&1: (" + AppData.AppConf.ExpenseCustom1 + ")";
            Custom2Desc.Text = "&2: (" + AppData.AppConf.ExpenseCustom2 + ")";

            try
            {
                ClientList.DisplayMember = "Name";
                ClientList.ValueMember = "ClientID";
                ClientList.DataSource = AppData.dbData.GetClientData().Tables[0];
                ClientList.SelectedIndex = -1;
            }
            catch (SqlCeException sqlDb)
            {
                sqlDbX = sqlDb;
                MessageBox.Show(sqlDbX.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ClientList.SelectedIndexChanged += new EventHandler(ClientList_SelectedIndexChanged);

            AmtBox.MinValue = 0;

            try
            {
                // One query returns every list; each combo below gets its own view filtered by
                // TypeID and sorted by ListText.
                Ds = AppData.dbData.GetListData(ListDataType.AllText);

                SetComboListDataSrc(Custom1List, new DataView(Ds.Tables["ListData"], "TypeID = 7", "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(Custom2List, new DataView(Ds.Tables["ListData"], "TypeID = 8", "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(CurrList, new DataView(Ds.Tables["ListData"], "TypeID = 5", "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(CategoryBox, new DataView(Ds.Tables["ListData"], "TypeID = 11", "ListText", DataViewRowState.CurrentRows));
                SetComboListDataSrc(DescBox, new DataView(Ds.Tables["ListData"], "TypeID = 12", "ListText", DataViewRowState.CurrentRows));
            }
            catch (SqlCeException sqlDb)
            {
                sqlDbX = sqlDb;
                MessageBox.Show(sqlDbX.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            DateTime Dt = EntryRec.EntryDate;
            DateBox.Value = Dt;
            DescBox.Text = EntryRec.Description;
            PrjList.Text = EntryRec.Project;
            ClientList.Text = EntryRec.Client;
            iPos = ClientList.FindStringExact(EntryRec.Client);
            CurrList.Text = EntryRec.Currency;
            // Selecting the client raises SelectedIndexChanged, which rebinds PrjList for that
            // client; that is why the project is searched for only after this line.
            ClientList.SelectedIndex = iPos;
            // FindStringExact gives -1 when there is no exact match, which leaves no project
            // selected.
            iPos = PrjList.FindStringExact(EntryRec.Project);
            PrjList.SelectedIndex = iPos;
            CategoryBox.Text = EntryRec.Category;
            Custom1List.Text = EntryRec.Custom1;
            Custom2List.Text = EntryRec.Custom2;
            BillToList.Text = EntryRec.BillTo;
            AmtBox.Value = EntryRec.Amount;
            ReceiptBox.Checked = EntryRec.Receipt;
            NoteBox.Text = EntryRec.Note;
            // The stored status is used directly as an item index, which relies on the item order
            // set up in LoadStatusCombo.
            StatusBox.SelectedIndex = (int)EntryRec.Status;
            // Called directly so the billing controls start enabled or disabled to match the
            // loaded status; the handler never uses its sender or args.
            StatusBox_SelectionChangeCommitted(null, null);

            // Only a Paid record fills in and checks the paid date; for any other record the
            // picker keeps its unchecked design-time state.
            if (EntryRec.Status == EntryStatus.Paid)
            {
                PaidDate.Checked = true;
                Dt = EntryRec.GetPaidOn();
                PaidDate.Value = Dt;
            }

            Cursor.Current = Cursors.Default;

            return;
        }

        /// <summary>
        /// Copies the controls into EntryRec, requires a description and a client, saves the record
        /// and then records the entered values as future choices.
        /// </summary>
        private void OKBtn_Click(object sender, System.EventArgs e)
        {
            int iID;
            DateTime Dt;

            Cursor.Current = Cursors.WaitCursor;

            Dt = DateBox.Value;
            EntryRec.EntryDate = Dt;
            EntryRec.Description = DescBox.Text;

            // An empty description puts focus back on the box and returns, so the dialog stays
            // open and nothing is saved.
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
            // The selected index becomes the status; for example, the fourth item (index 3) yields
            // (EntryStatus)3.
            EntryRec.Status = (EntryStatus)StatusBox.SelectedIndex;
            EntryRec.Category = CategoryBox.Text;
            EntryRec.Note = NoteBox.Text;

            // Bill-to and receipt are copied only for statuses past the first item; with the first
            // item selected, EntryRec keeps its earlier values for them.
            if ((int)EntryRec.Status >= 1)
            {
                EntryRec.BillTo = BillToList.Text;
                EntryRec.Receipt = ReceiptBox.Checked;
                if (EntryRec.Status == EntryStatus.Paid)
                {
                    if (PaidDate.Checked)
                    {
                        Dt = PaidDate.Value;
                        EntryRec.SetPaidOn(Dt);
                    }
                    else
                        EntryRec.SetPaidOn();
                }
            }

            EntryRec.Currency = CurrList.Text;
            EntryRec.Amount = Convert.ToDouble(AmtBox.Value);

            // A new record stores the ID returned by AddExpense in EntryRec; an existing one is
            // updated under its current ExpenseID.
            if (bNewRec)
                EntryRec.ExpenseID = AppData.dbData.AddExpense(EntryRec);
            else
                AppData.dbData.UpdateExpense(EntryRec, EntryRec.ExpenseID);

            // A return of -2 leads to a lookup of the ID by the trimmed name; only a positive ID
            // goes on to add a project and a contact.
            iID = AppData.dbData.AddClient(ClientList.Text.Trim());
            if (iID == -2)
                iID = AppData.dbData.GetClientID(ClientList.Text.Trim());

            if (iID > 0)
            {
                // The project is added only when text was entered, but the contact is added even
                // when its text is empty.
                if (PrjList.Text.Length > 0)
                    AppData.dbData.AddProject(iID, PrjList.Text.Trim());

                AppData.dbData.AddContact(iID, BillToList.Text.Trim());
            }

            // Trimmed texts are stored so the next load's list query can offer them as choices.
            AppData.dbData.AddListData(ListDataType.Currency, CurrList.Text.Trim());
            AppData.dbData.AddListData(ListDataType.Custom1, Custom1List.Text.Trim());
            AppData.dbData.AddListData(ListDataType.Custom2, Custom2List.Text.Trim());
            AppData.dbData.AddListData(ListDataType.Category, CategoryBox.Text.Trim());
            AppData.dbData.AddListData(ListDataType.Description, DescBox.Text.Trim());

            Cursor.Current = Cursors.Default;
            // Setting DialogResult before Close is what lets the caller see OK.
            DialogResult = DialogResult.OK;
            this.Close();

            return;
        }

        /// <summary>
        /// Matches the typed client to a list item exactly; the resulting index, or -1, raises
        /// SelectedIndexChanged so the project and contact lists follow what was typed.
        /// </summary>
        private void ClientList_Leave(object sender, System.EventArgs e)
        {
            int pos = ClientList.FindStringExact(ClientList.Text);
            ClientList.SelectedIndex = pos;
        }

        /// <summary>
        /// Index 0 disables bill-to and receipt; any other index enables them again, and the paid
        /// date is enabled only for index 3, the Paid item.
        /// </summary>
        private void StatusBox_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (StatusBox.SelectedIndex == 0)
            {
                BillToList.Enabled = false;
                ReceiptBox.Enabled = false;
            }
            else
            {
                // The group is enabled only when BillToList is off, so repeated changes between
                // billing statuses do nothing here.
                if (!BillToList.Enabled)
                {
                    CurrList.Enabled = true;
                    BillToList.Enabled = true;
                    AmtBox.Enabled = true;
                    ReceiptBox.Enabled = true;
                }
                PaidDate.Enabled = (StatusBox.SelectedIndex == 3) ? true : false;
            }
        }

        /// <summary>
        /// Shows or clears the error icon only; e.Cancel is never set, so focus can still leave,
        /// and OKBtn_Click does the blocking check itself.
        /// </summary>
        private void DescBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AppRes RH;

            RH = null;
            if (DescBox.Text.Length == 0)
            {
                RH = new AppRes();
                ErrPr.SetError(DescBox, RH.GetString("NeedDesc"));
            }
            else
            {
                ErrPr.SetError(DescBox, string.Empty);
            }
        }

        /// <summary>
        /// Same pattern as the description check: it marks an empty client with the resource text
        /// and never cancels the focus change.
        /// </summary>
        private void ClientList_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AppRes RH;

            RH = null;
            if (ClientList.Text.Length == 0)
            {
                RH = new AppRes();
                ErrPr.SetError(ClientList, RH.GetString("NoClient"));
            }
            else
            {
                ErrPr.SetError(ClientList, string.Empty);
            }
        }
    }
}
