/*
 * A modal dialog that edits an ExpenseFilter. On Load it binds the client, currency, category and
 * two custom-field combos, each with an extra "All" row, and then copies any existing Filter back
 * into the controls. Choosing a client rebinds the project and bill-to lists to that client's
 * rows. OK writes the control state into Filter, and an "All" choice becomes null. Clear puts
 * every control back to "All" or checked. The localized All text is set in Load before any combo
 * is bound, because the binding can raise the client handler, which reads it.
 */
#nullable disable

using System;
using System.Data;
using System.Windows.Forms;

namespace TimeBiller
{
	/// <summary>
	/// The caller shows the dialog and reads Filter afterwards. The OK and Cancel buttons set
	/// DialogResult through their designer properties.
	/// </summary>
	internal class FilterExpenseForm : System.Windows.Forms.Form
	{

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox NonBill;
        private System.Windows.Forms.ComboBox BillToList;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox Paid;
        private System.Windows.Forms.CheckBox Billed;
        private System.Windows.Forms.CheckBox Unpaid;
        private System.Windows.Forms.ComboBox PrjList;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox ClientList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker EndDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker StartDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox Custom2List;
        private System.Windows.Forms.Label Cust2P;
        private System.Windows.Forms.ComboBox Custom1List;
        private System.Windows.Forms.Label Cust1P;
        private System.Windows.Forms.ComboBox CurrList;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox ReceiptBox;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button ClearBtn;
		private System.Windows.Forms.ComboBox CategoryList;
		private System.Windows.Forms.Label CateLabel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The caller can set this before showing the form to prefill the controls. OK creates one
		/// of type mType when it is null, and otherwise updates the existing object in place.
		/// </summary>
		public ExpenseFilter Filter;
		private CommonData AppData;
		/// <summary>
		/// Localized text of the sentinel row placed at the top of each list combo. It is assigned
		/// in FilterExpenseForm_Load.
		/// </summary>
		private string All;
		/// <summary>
		/// Passed to a newly created ExpenseFilter, and used in Load to hide the category controls
		/// for Mileage.
		/// </summary>
		private ExpenseType mType;

        public FilterExpenseForm(CommonData AppDataIn, ExpenseType TypeIn)
        {
            AppData = AppDataIn;
            mType = TypeIn;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        //---------------------------------------------------------------------------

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

        //---------------------------------------------------------------------------

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.ReceiptBox = new System.Windows.Forms.CheckBox();
			this.NonBill = new System.Windows.Forms.CheckBox();
			this.BillToList = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.Paid = new System.Windows.Forms.CheckBox();
			this.Billed = new System.Windows.Forms.CheckBox();
			this.Unpaid = new System.Windows.Forms.CheckBox();
			this.PrjList = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ClientList = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.EndDate = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.StartDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.CategoryList = new System.Windows.Forms.ComboBox();
			this.CateLabel = new System.Windows.Forms.Label();
			this.Custom2List = new System.Windows.Forms.ComboBox();
			this.Cust2P = new System.Windows.Forms.Label();
			this.Custom1List = new System.Windows.Forms.ComboBox();
			this.Cust1P = new System.Windows.Forms.Label();
			this.CurrList = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			this.ClearBtn = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(392, 298);
			this.tabControl1.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.ReceiptBox);
			this.tabPage1.Controls.Add(this.NonBill);
			this.tabPage1.Controls.Add(this.BillToList);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.Paid);
			this.tabPage1.Controls.Add(this.Billed);
			this.tabPage1.Controls.Add(this.Unpaid);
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
			// ReceiptBox
			// 
			this.ReceiptBox.AutoSize = true;
			this.ReceiptBox.Checked = true;
			this.ReceiptBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.ReceiptBox.Location = new System.Drawing.Point(18, 184);
			this.ReceiptBox.Name = "ReceiptBox";
			this.ReceiptBox.Size = new System.Drawing.Size(62, 17);
			this.ReceiptBox.TabIndex = 17;
			this.ReceiptBox.Text = "Receipt";
			this.ReceiptBox.ThreeState = true;
			this.ReceiptBox.UseVisualStyleBackColor = true;
			// 
			// NonBill
			// 
			this.NonBill.AutoSize = true;
			this.NonBill.Location = new System.Drawing.Point(237, 160);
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
			this.BillToList.Location = new System.Drawing.Point(80, 126);
			this.BillToList.Name = "BillToList";
			this.BillToList.Size = new System.Drawing.Size(284, 21);
			this.BillToList.TabIndex = 12;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(15, 129);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(36, 13);
			this.label7.TabIndex = 11;
			this.label7.Text = "&Bill to:";
			// 
			// Paid
			// 
			this.Paid.AutoSize = true;
			this.Paid.Location = new System.Drawing.Point(171, 160);
			this.Paid.Name = "Paid";
			this.Paid.Size = new System.Drawing.Size(46, 17);
			this.Paid.TabIndex = 15;
			this.Paid.Text = "P&aid";
			this.Paid.UseVisualStyleBackColor = true;
			// 
			// Billed
			// 
			this.Billed.AutoSize = true;
			this.Billed.Location = new System.Drawing.Point(98, 160);
			this.Billed.Name = "Billed";
			this.Billed.Size = new System.Drawing.Size(50, 17);
			this.Billed.TabIndex = 14;
			this.Billed.Text = "B&illed";
			this.Billed.UseVisualStyleBackColor = true;
			// 
			// Unpaid
			// 
			this.Unpaid.AutoSize = true;
			this.Unpaid.Location = new System.Drawing.Point(18, 160);
			this.Unpaid.Name = "Unpaid";
			this.Unpaid.Size = new System.Drawing.Size(59, 17);
			this.Unpaid.TabIndex = 13;
			this.Unpaid.Text = "&Unpaid";
			this.Unpaid.UseVisualStyleBackColor = true;
			// 
			// PrjList
			// 
			this.PrjList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PrjList.FormattingEnabled = true;
			this.PrjList.Location = new System.Drawing.Point(80, 99);
			this.PrjList.Name = "PrjList";
			this.PrjList.Size = new System.Drawing.Size(284, 21);
			this.PrjList.TabIndex = 7;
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
			this.tabPage2.Controls.Add(this.CategoryList);
			this.tabPage2.Controls.Add(this.CateLabel);
			this.tabPage2.Controls.Add(this.Custom2List);
			this.tabPage2.Controls.Add(this.Cust2P);
			this.tabPage2.Controls.Add(this.Custom1List);
			this.tabPage2.Controls.Add(this.Cust1P);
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
			// CategoryList
			// 
			this.CategoryList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CategoryList.FormattingEnabled = true;
			this.CategoryList.Location = new System.Drawing.Point(83, 40);
			this.CategoryList.Name = "CategoryList";
			this.CategoryList.Size = new System.Drawing.Size(284, 21);
			this.CategoryList.TabIndex = 14;
			// 
			// CateLabel
			// 
			this.CateLabel.AutoSize = true;
			this.CateLabel.Location = new System.Drawing.Point(18, 43);
			this.CateLabel.Name = "CateLabel";
			this.CateLabel.Size = new System.Drawing.Size(56, 13);
			this.CateLabel.TabIndex = 13;
			this.CateLabel.Text = "C&ategory:";
			// 
			// Custom2List
			// 
			this.Custom2List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Custom2List.FormattingEnabled = true;
			this.Custom2List.Location = new System.Drawing.Point(21, 139);
			this.Custom2List.Name = "Custom2List";
			this.Custom2List.Size = new System.Drawing.Size(284, 21);
			this.Custom2List.TabIndex = 8;
			// 
			// Cust2P
			// 
			this.Cust2P.Location = new System.Drawing.Point(18, 120);
			this.Cust2P.Name = "Cust2P";
			this.Cust2P.Size = new System.Drawing.Size(290, 16);
			this.Cust2P.TabIndex = 7;
			this.Cust2P.Text = "Custom";
			// 
			// Custom1List
			// 
			this.Custom1List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Custom1List.FormattingEnabled = true;
			this.Custom1List.Location = new System.Drawing.Point(21, 96);
			this.Custom1List.Name = "Custom1List";
			this.Custom1List.Size = new System.Drawing.Size(284, 21);
			this.Custom1List.TabIndex = 6;
			// 
			// Cust1P
			// 
			this.Cust1P.Location = new System.Drawing.Point(18, 77);
			this.Cust1P.Name = "Cust1P";
			this.Cust1P.Size = new System.Drawing.Size(290, 16);
			this.Cust1P.TabIndex = 4;
			this.Cust1P.Text = "Custom";
			// 
			// CurrList
			// 
			this.CurrList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CurrList.FormattingEnabled = true;
			this.CurrList.Location = new System.Drawing.Point(83, 13);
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
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(316, 316);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 6;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(223, 316);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 5;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// ClearBtn
			// 
			this.ClearBtn.Location = new System.Drawing.Point(12, 316);
			this.ClearBtn.Name = "ClearBtn";
			this.ClearBtn.Size = new System.Drawing.Size(88, 24);
			this.ClearBtn.TabIndex = 4;
			this.ClearBtn.Text = "Clear";
			this.ClearBtn.UseVisualStyleBackColor = true;
			this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
			// 
			// FilterExpenseForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(418, 349);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.ClearBtn);
			this.Controls.Add(this.tabControl1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FilterExpenseForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Filter...";
			this.Load += new System.EventHandler(this.FilterExpenseForm_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		//---------------------------------------------------------------------------

		private Boolean IsFieldAll(System.Windows.Forms.ComboBox Combo)
		{
			// FindStringExact gives -1 when no row matches, and SelectedIndex is -1 when nothing
			// is selected. An empty, unselected combo therefore counts as "All": for example,
			// PrjList before it is bound gives -1 == -1, which is true, so Project becomes null.
			int Index = Combo.FindStringExact(All);
			var result = ((Index) == Combo.SelectedIndex);
			return result;
		}

		//---------------------------------------------------------------------------

		private void SetField(System.Windows.Forms.ComboBox Combo, string Value)
		{
			// A value with no exact match leaves the current selection unchanged, so restoring a
			// filter field that is not in the list keeps the combo's earlier choice.
			int Index = Combo.FindStringExact(Value);
			if (Index != -1) Combo.SelectedIndex = Index;
		}

		//---------------------------------------------------------------------------

		private void SetComboListDataSrc(System.Windows.Forms.ComboBox Ctrl, System.Data.DataView ASet)
		{
			// Display and value both use ListText, so Text and SelectedValue agree. Binding
			// auto-selects a row; setting the index to -1 undoes that.
			Ctrl.DisplayMember = "ListText";
			Ctrl.ValueMember = "ListText";
			Ctrl.DataSource = ASet;
			Ctrl.SelectedIndex = -1;
		}

		//---------------------------------------------------------------------------

		private void ClearBtn_Click(object sender, System.EventArgs e)
		{
			// Setting ClientList can raise its change handler, which rebinds the project and
			// bill-to lists. The next two calls select "All" in them again either way.
			SetField(ClientList, All);
			SetField(PrjList, All);
			SetField(BillToList, All);
			Unpaid.Checked = true;
			Billed.Checked = true;
			Paid.Checked = true;
			NonBill.Checked = true;

			SetField(CurrList, All);
			// Indeterminate is the three-state box's designer default.
			ReceiptBox.CheckState = CheckState.Indeterminate;
			SetField(Custom1List, All);
			SetField(Custom2List, All);
			SetField(CategoryList, All);
		}

		//---------------------------------------------------------------------------

        private void OKBtn_Click(object sender, System.EventArgs e)
        {
            // This runs before the dialog closes, because the button's DialogResult closes the
            // form only after Click has been handled.
            if (Filter == null) Filter = new ExpenseFilter(mType);
            Filter.StartDate = StartDate.Value;
            Filter.EndDate = EndDate.Value;

			// A combo left on "All" clears that criterion to null. Otherwise the visible Text is
			// stored: for ClientList that is the Name column, not ClientID.
			if (IsFieldAll(ClientList)) Filter.Client = null;
			else Filter.Client = ClientList.Text;

			if (IsFieldAll(PrjList)) Filter.Project = null;
			else Filter.Project = PrjList.Text;

			if (IsFieldAll(BillToList)) Filter.BillTo = null;
			else Filter.BillTo = BillToList.Text;

			if (IsFieldAll(CurrList)) Filter.Currency = null;
			else Filter.Currency = CurrList.Text;

			if (IsFieldAll(Custom1List)) Filter.Custom1 = null;
			else Filter.Custom1 = Custom1List.Text;

			if (IsFieldAll(Custom2List)) Filter.Custom2 = null;
			else Filter.Custom2 = Custom2List.Text;

            if (IsFieldAll(CategoryList)) Filter.Category = null;
            else Filter.Category = CategoryList.Text;

            Filter.Unpaid = Unpaid.Checked;
			Filter.Billed = Billed.Checked;
			Filter.Paid = Paid.Checked;
			Filter.NonBillable = NonBill.Checked;
			// The full CheckState is kept, so the filter holds three receipt states rather than a
			// bool.
			Filter.Receipt = ReceiptBox.CheckState;
		}

        //---------------------------------------------------------------------------

        private void FilterExpenseForm_Load(object sender, System.EventArgs e)
        {
            System.Data.DataSet Data = null;
            DataRow NewRow = null;
            System.Data.SqlServerCe.SqlCeException SQLErr = null;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Only Mileage changes the layout; every other type keeps the category controls
            // visible.
            switch(mType)
            {
                case ExpenseType.Mileage:
                    CategoryList.Enabled = false;
                    CategoryList.Visible = false;
                    CateLabel.Visible = false;
                    break; // Leave as Visible = true by Default
            }

            // Must be set before ClientList.DataSource below, since binding can fire
            // ClientList_SelectedIndexChanged, which compares against All.
            AppRes SR = new AppRes();
            All = SR.GetString("All");

            try
            {
                ClientList.DisplayMember = "Name";
                ClientList.ValueMember = "ClientID";

				Data = AppData.dbData.GetClientData();

				// A ClientID 0 row inserted at position 0 puts "All" first in the unsorted client
				// table.
				NewRow = Data.Tables[0].NewRow();
				NewRow["ClientID"] = 0;
				NewRow["Name"] = All;
				Data.Tables[0].Rows.InsertAt(NewRow, 0);

				ClientList.DataSource = Data.Tables[0];
				// Selecting "All" leads the change handler to load projects and contacts for every
				// client.
				SetField(ClientList, All);
            }
           catch (System.Data.SqlServerCe.SqlCeException E)
           {
				// The error is shown and loading goes on, so the list-data combos below are still
				// filled.
				SQLErr= E;
				System.Windows.Forms.MessageBox.Show(SQLErr.Message, System.Windows.Forms.Application.SafeTopLevelCaptionFormat,
							System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
           }
                
			try
			{
				// One table holds the rows of all list types, each tagged by TypeID. The loop adds
				// one "All" row per type. Its order does not matter because each DataView below
				// sorts by ListText.
				Data = AppData.dbData.GetListData(ListDataType.AllText);

				int[] Cat = new int[] { (int)ListDataType.Custom1, 
                       (int)ListDataType.Custom2, 
                       (int)ListDataType.Category,
                       (int)ListDataType.Currency };

                for(int i = 0; i < 4; i++)
                {
                    NewRow = Data.Tables[0].NewRow();
                    NewRow["TypeID"] = Cat[i];
                    NewRow["ListText"] = All;
                    Data.Tables[0].Rows.InsertAt(NewRow, 0);
                }

                // Each view shows one TypeID, sorted by text, so every combo sees only its own
                // values plus its own "All" row.
                SetComboListDataSrc(Custom1List, new DataView(Data.Tables["ListData"], "TypeID = " + (int)ListDataType.Custom1, "ListText", System.Data.DataViewRowState.CurrentRows));
                SetComboListDataSrc(Custom2List, new DataView(Data.Tables["ListData"], "TypeID = " + (int)ListDataType.Custom2, "ListText", System.Data.DataViewRowState.CurrentRows));
                SetComboListDataSrc(CategoryList, new DataView(Data.Tables["ListData"], "TypeID = " + (int)ListDataType.Category, "ListText", System.Data.DataViewRowState.CurrentRows));
                SetComboListDataSrc(CurrList, new DataView(Data.Tables["ListData"], "TypeID = " + (int)ListDataType.Currency, "ListText", System.Data.DataViewRowState.CurrentRows));
            }
            catch (System.Data.SqlServerCe.SqlCeException E)
            {
                SQLErr = E;
                System.Windows.Forms.MessageBox.Show(SQLErr.Message, System.Windows.Forms.Application.SafeTopLevelCaptionFormat,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }

            // The captions of the two custom lists come from the configured field names.
            Cust1P.Text = AppData.AppConf.ExpenseCustom1 + ":";
            Cust2P.Text = AppData.AppConf.ExpenseCustom2 + ":";

            // ClientList is restored before PrjList and BillToList because selecting a client
            // rebinds those two lists. In the other order, their restored values would be replaced
            // by "All".
            if (Filter != null)
            {
                StartDate.Value = Filter.StartDate;
                EndDate.Value = Filter.EndDate;
				SetField(ClientList, Filter.Client);
				SetField(PrjList, Filter.Project);
				SetField(BillToList, Filter.BillTo);
				SetField(CurrList, Filter.Currency);
				SetField(Custom1List, Filter.Custom1);
				SetField(Custom2List, Filter.Custom2);
                SetField(CategoryList, Filter.Category);
                Unpaid.Checked = Filter.Unpaid;
				Billed.Checked = Filter.Billed;
				Paid.Checked = Filter.Paid;
				NonBill.Checked = Filter.NonBillable;
				ReceiptBox.CheckState = Filter.Receipt;
            }

			StartDate.Focus();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

		//---------------------------------------------------------------------------

		private void ClientList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			System.Data.DataSet Data = null, CData = null;
			DataRow NewRow = null;

			try
			{
				// BeginUpdate stops redrawing while both lists are rebound. The finally block
				// calls EndUpdate even if a query throws.
				PrjList.BeginUpdate();
				BillToList.BeginUpdate();

				if (IsFieldAll(ClientList)) 
				{
					// -1 asks for rows of all clients. The else branch reads ClientID through
					// SelectedValue because ValueMember is ClientID.
					Data = AppData.dbData.GetProjectData(true, -1);
					CData = AppData.dbData.GetContactData(true, -1);
				}
				else
				{
					int ClientID = Convert.ToInt32(ClientList.SelectedValue);
					Data = AppData.dbData.GetProjectData(true, ClientID);
						CData = AppData.dbData.GetContactData(true, ClientID);
				}
				// Only the display column is filled in the sentinel row. InsertAt 0 places "All"
				// first.
				NewRow = Data.Tables[0].NewRow();
				NewRow["Project"] = All;
				Data.Tables[0].Rows.InsertAt(NewRow, 0);
				PrjList.DisplayMember = "Project";
				PrjList.ValueMember = "Project";
				PrjList.DataSource = Data.Tables[0];

				NewRow = CData.Tables[0].NewRow();
				NewRow["Contact"] = All;
				CData.Tables[0].Rows.InsertAt(NewRow, 0);
				BillToList.DisplayMember = "Contact";
				BillToList.ValueMember = "Contact";
				BillToList.DataSource = CData.Tables[0];

				// Any client change resets the project and bill-to choices to "All".
				SetField(PrjList, All);
				SetField(BillToList, All);
			}
			finally
			{
				PrjList.EndUpdate();
				BillToList.EndUpdate();
			}
		}

		//---------------------------------------------------------------------------

	}
}
