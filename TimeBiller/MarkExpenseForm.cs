/*
 * A modal dialog that lists expense rows from a DataSet supplied by the caller and lets the user
 * mark the selected rows billed or paid, or delete them. The constructor stores the DataSet and
 * the shared CommonData; Load binds the grid and filters it on Status, and InitializeLayout hides,
 * captions and reorders columns. Selecting rows enables the three buttons. Each button handler
 * builds an "ExpenseID IN (...)" clause from the hidden ExpenseID cells of the selected rows and
 * hands it to AppData.dbData. Every button has DialogResult OK, so a click also closes the dialog
 * with OK when it is shown modally.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Infragistics.Win.UltraWinGrid;

namespace TimeBiller
{
	internal class MarkExpenseForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DateTimePicker PaidDate;
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.Misc.UltraButton DelBtn;
		private Infragistics.Win.Misc.UltraButton PaidBtn;
		private Infragistics.Win.Misc.UltraButton BilledBtn;
		private Infragistics.Win.UltraWinGrid.UltraGrid SelGrid;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Bound as the grid's data source in Load; its table must have the Status, ExpenseID,
		/// RateAmt and Project columns that the code looks up by key.
		/// </summary>
		DataSet			DataFromMain = null;
		/// <summary>
		/// Supplies dbData for the database updates and AppConf for the captions of the two custom
		/// columns.
		/// </summary>
		CommonData		AppData = null;


		/// <summary>
		/// Both fields are set here, but the grid is not bound until the Load event.
		/// </summary>
		public MarkExpenseForm(CommonData AppDataIn, DataSet DataIn)
		{
			DataFromMain = DataIn;
			AppData = AppDataIn;
			InitializeComponent();
		}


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
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkExpenseForm));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			this.PaidDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.DelBtn = new Infragistics.Win.Misc.UltraButton();
			this.PaidBtn = new Infragistics.Win.Misc.UltraButton();
			this.BilledBtn = new Infragistics.Win.Misc.UltraButton();
			this.SelGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			((System.ComponentModel.ISupportInitialize)(this.SelGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// PaidDate
			// 
			this.PaidDate.Checked = false;
			this.PaidDate.Location = new System.Drawing.Point(367, 420);
			this.PaidDate.Name = "PaidDate";
			this.PaidDate.ShowCheckBox = true;
			this.PaidDate.Size = new System.Drawing.Size(223, 21);
			this.PaidDate.TabIndex = 11;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(267, 424);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(95, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = "&Custom paid date:";
			// 
			// DelBtn
			// 
			appearance1.Image = resources.GetObject("appearance1.Image");
			this.DelBtn.Appearance = appearance1;
			this.DelBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.DelBtn.Enabled = false;
			this.DelBtn.Location = new System.Drawing.Point(644, 418);
			this.DelBtn.Name = "DelBtn";
			this.DelBtn.Size = new System.Drawing.Size(118, 28);
			this.DelBtn.TabIndex = 9;
			this.DelBtn.Text = "&Delete";
			this.DelBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
			// 
			// PaidBtn
			// 
			this.PaidBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			appearance2.Image = resources.GetObject("appearance2.Image");
			this.PaidBtn.Appearance = appearance2;
			this.PaidBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.PaidBtn.Enabled = false;
			this.PaidBtn.Location = new System.Drawing.Point(130, 418);
			this.PaidBtn.Name = "PaidBtn";
			this.PaidBtn.Size = new System.Drawing.Size(118, 28);
			this.PaidBtn.TabIndex = 8;
			this.PaidBtn.Text = "Mark &Paid";
			this.PaidBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.PaidBtn.Click += new System.EventHandler(this.PaidBtn_Click);
			// 
			// BilledBtn
			// 
			this.BilledBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			appearance3.Image = resources.GetObject("appearance3.Image");
			this.BilledBtn.Appearance = appearance3;
			this.BilledBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BilledBtn.Enabled = false;
			this.BilledBtn.Location = new System.Drawing.Point(6, 418);
			this.BilledBtn.Name = "BilledBtn";
			this.BilledBtn.Size = new System.Drawing.Size(118, 28);
			this.BilledBtn.TabIndex = 7;
			this.BilledBtn.Text = "Mark &Billed";
			this.BilledBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.BilledBtn.Click += new System.EventHandler(this.BilledBtn_Click);
			// 
			// SelGrid
			// 
			this.SelGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			appearance4.TextHAlignAsString = "Left";
			this.SelGrid.DisplayLayout.CaptionAppearance = appearance4;
			this.SelGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.True;
			this.SelGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.SelGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.SelGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.SelGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.SelGrid.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			this.SelGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.SelGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.SelGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.SelGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.SelGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.SelGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.SelGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.SelGrid.Location = new System.Drawing.Point(7, 14);
			this.SelGrid.Name = "SelGrid";
			this.SelGrid.Size = new System.Drawing.Size(755, 398);
			this.SelGrid.TabIndex = 6;
			this.SelGrid.Text = "Select entries to be marked";
			this.SelGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.SelGrid_AfterSelectChange);
			this.SelGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.SelGrid_InitializeLayout);
			// 
			// MarkExpenseForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(769, 459);
			this.Controls.Add(this.PaidDate);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.DelBtn);
			this.Controls.Add(this.PaidBtn);
			this.Controls.Add(this.BilledBtn);
			this.Controls.Add(this.SelGrid);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MarkExpenseForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mark Expense...";
			this.Load += new System.EventHandler(this.MarkExpenseForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.SelGrid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		//---------------------------- SetEntriesStatus --------------------------
		//
		// Change status of selected entries to EntryBilled or EntryPaid
		//------------------------------------------------------------------------
		private void SetEntriesStatus(EntryStatus eValue, string DatePaid)
		{
			StringBuilder	ExpenseList = null;


			SelectedRowsCollection srcRows =  SelGrid.Selected.Rows;

			// With no rows selected, nothing is sent to the database.
			if (srcRows.Count == 0)
				return;
			
			// Create list of Expense IDs
			ExpenseList = new StringBuilder("ExpenseID IN (");
			// For selected rows with ExpenseID 4 and 9 this gives "ExpenseID IN (4,9," and the
			// next two steps turn it into "ExpenseID IN (4,9)". The value is read from band 0's
			// ExpenseID column even though that column is hidden.
			foreach(UltraGridRow Row in srcRows)
				ExpenseList.AppendFormat("{0},", Row.GetCellValue(SelGrid.DisplayLayout.Bands[0].Columns["ExpenseID"]));

			// The count check above ensures at least one comma was appended, so this removes a
			// comma and never the opening parenthesis.
			ExpenseList.Remove(ExpenseList.Length-1, 1);	// Remove trailing ','
			ExpenseList.Append(")");

			// DatePaid is passed on as SQL expression text, not as a date value.
			AppData.dbData.UpdateExpenseStatus(eValue, ExpenseList.ToString(), DatePaid);
		}


		//--------------------------- BilledBtn_Click ----------------------------
		// 
		// Mark selected entries to be billed
		//------------------------------------------------------------------------
		private void BilledBtn_Click(object sender, System.EventArgs e)
		{
			// The string "NULL" is passed as the paid-date expression for billed entries.
			SetEntriesStatus(EntryStatus.Billed, "NULL");
		}


		//---------------------------- PaidBtn_Click -----------------------------
		//
		// Mark selected entries to be paid
		//------------------------------------------------------------------------
		private void PaidBtn_Click(object sender, System.EventArgs e)
		{
			string	DatePaid = null;


			// GETDATE() is evaluated by SQL Server, so the server's clock sets the date. If the
			// picker's checkbox is ticked, the chosen date is formatted with
			// DataAccess.GetSqlDateTimeFormat and wrapped in CONVERT(datetime,'...') instead.
			DatePaid = "GETDATE()";			// Default to current date

			// Later date for paid bills?
			if (PaidDate.Checked == true)
				DatePaid = string.Format("CONVERT(datetime,'{0}')", ((DateTime)PaidDate.Value).ToString(DataAccess.GetSqlDateTimeFormat()));

			SetEntriesStatus(EntryStatus.Paid, DatePaid);
		}


		//----------------------------- DelBtn_Click -----------------------------
		//
		// Delete selected entries
		//------------------------------------------------------------------------
		private void DelBtn_Click(object sender, System.EventArgs e)
		{
			AppRes			RC = null;
			StringBuilder	ExpenseList = null;


			SelectedRowsCollection srcRows =  SelGrid.Selected.Rows;

			if (srcRows.Count == 0)
				return;

			// AppRes supplies the confirmation text stored under the key "DelEntries".
			RC = new AppRes();

		// Button2 (No) is the default button, so pressing Enter does not delete anything;
		// answering No returns without a database call.
		if (MessageBox.Show(RC.GetString("DelEntries"), Application.SafeTopLevelCaptionFormat, 
			MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
			return;

			// Create list of Expense IDs
			ExpenseList = new StringBuilder("ExpenseID IN (");
			// Builds the same ID list as SetEntriesStatus, for example "ExpenseID IN (4,9)".
			foreach(UltraGridRow Row in srcRows)
				ExpenseList.AppendFormat("{0},", Row.GetCellValue(SelGrid.DisplayLayout.Bands[0].Columns["ExpenseID"]));

			ExpenseList.Remove(ExpenseList.Length-1, 1);	// Remove trailing ','
			ExpenseList.Append(")");

			AppData.dbData.DeleteExpenses(ExpenseList.ToString());
		}


		//------------------------- MarkExpenseForm_Load -------------------------
		//
		// Bind data to grid
		//------------------------------------------------------------------------
		private void MarkExpenseForm_Load(object sender, System.EventArgs e)
		{
			// Bind grid to data
			SelGrid.DataSource = DataFromMain;

			// Base grid shows only expenses whose status is still to be marked
			SelGrid.DisplayLayout.Bands[0].ColumnFilters["Status"].FilterConditions.Add(
				Infragistics.Win.UltraWinGrid.FilterComparisionOperator.GreaterThanOrEqualTo, (byte)1);

			// Adds the upper bound, Status below 3, next to the lower bound added above; both
			// bounds are passed as byte values.
			SelGrid.DisplayLayout.Bands[0].ColumnFilters["Status"].FilterConditions.Add(
 				Infragistics.Win.UltraWinGrid.FilterComparisionOperator.LessThan, (byte)3);
		}


		//------------------------ SelGrid_InitializeLayout ----------------------
		//
		// Set grid appearance
		//------------------------------------------------------------------------
		private void SelGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			// Default trimming for cells
			SelGrid.DisplayLayout.Override.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.Word;

			// Column sizes and display options
			foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn CurCol in e.Layout.Bands[0].Columns)
			{
				// Keys are compared ordinally, so a match must be exact and case-sensitive. Each
				// column is tested against every key, not through else-if.
				if (string.CompareOrdinal(CurCol.Key, "ExpenseID") == 0)
				{
					// The column is hidden from view but is still read by the button handlers to
					// build the ID list.
					CurCol.Hidden = true;
					CurCol.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
				}

				if (string.CompareOrdinal(CurCol.Key, "EntryDate") == 0)
				{
					CurCol.Header.Caption = "Entry Date";
				}

				if (string.CompareOrdinal(CurCol.Key, "Type") == 0)
				{
					CurCol.Hidden = true;
					CurCol.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
				}

				if (string.CompareOrdinal(CurCol.Key, "Currency") == 0)
				{
					CurCol.Width = 55;
				}

				if (string.CompareOrdinal(CurCol.Key, "Status") == 0)
				{
					// The column is hidden but is still used by the filter added in Load.
					CurCol.Hidden = true;
					CurCol.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
				}

				if (string.CompareOrdinal(CurCol.Key, "StartOdo") == 0)
				{
					CurCol.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					CurCol.Format = "d";
				}

				if (string.CompareOrdinal(CurCol.Key, "Distance") == 0)
				{
					CurCol.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					CurCol.Format = "n0";
				}

				if (string.CompareOrdinal(CurCol.Key, "Notes") == 0)
				{
					CurCol.Hidden = true;
					CurCol.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
					CurCol.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
				}
	
				if (string.CompareOrdinal(CurCol.Key, "EntryUpdated") == 0)
				{
					CurCol.Hidden = true;
					CurCol.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
				}

				if (string.CompareOrdinal(CurCol.Key, "EntryIcon") == 0)
				{
					// Moves the icon column to the first position with an empty caption and a
					// 20-pixel width, and draws its cells through an image renderer without a
					// border shadow.
					CurCol.Header.Caption = string.Empty;
					CurCol.Header.VisiblePosition = 0;
					CurCol.Width = 20;
					Infragistics.Win.EmbeddableImageRenderer	imageRenderer = new Infragistics.Win.EmbeddableImageRenderer();

					imageRenderer.DrawBorderShadow = false;
					CurCol.Editor = imageRenderer;
					CurCol.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
				}

				if (string.CompareOrdinal(CurCol.Key, "Custom1") == 0)
				{
					// Both custom column captions are taken from the application configuration.
					CurCol.Header.Caption = AppData.AppConf.ExpenseCustom1;
				}

				if (string.CompareOrdinal(CurCol.Key, "Custom2") == 0)
				{
					CurCol.Header.Caption = AppData.AppConf.ExpenseCustom2;
				}

				if (string.CompareOrdinal(CurCol.Key, "RateAmt") == 0)
				{
					CurCol.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					CurCol.Header.Caption = "Mileage Rate";
				}

				if (string.CompareOrdinal(CurCol.Key, "Amount") == 0)
				{
					CurCol.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					CurCol.Format = "f2";
					// Places Amount two positions after RateAmt, which is looked up by key, so
					// that column must be present in the band.
					CurCol.Header.VisiblePosition = e.Layout.Bands[0].Columns["RateAmt"].Header.VisiblePosition + 2;
				}

				if (string.CompareOrdinal(CurCol.Key, "Category") == 0)
				{
					// Places Category directly after Project, which is also looked up by key.
					CurCol.Header.VisiblePosition = e.Layout.Bands[0].Columns["Project"].Header.VisiblePosition + 1;
				}
			}
		}


		//---------------------- SelGrid_AfterSelectChange -----------------------
		//
		// Enable buttons depeding if any rows have been selected
		//------------------------------------------------------------------------
		private void SelGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			Infragistics.Win.UltraWinGrid.SelectedRowsCollection	ExpRows = null;


			ExpRows = SelGrid.Selected.Rows;
			// All three buttons share one rule: they are enabled exactly when at least one row is
			// selected.
			BilledBtn.Enabled = (ExpRows.Count!=0);
			PaidBtn.Enabled = (ExpRows.Count!=0);
			DelBtn.Enabled = (ExpRows.Count!=0);
		}
	}
}
