/*
 * Shows time entries or expenses for a date range in an Infragistics grid and lets the user delete
 * the selected rows. A flag given to the constructor picks the mode once. The loading, layout and
 * delete code all branch on that flag, so the bound table, the column setup and the ID column used
 * for deletes stay in step. On load, the range is set to the current month, a "RateType" value
 * list is filled, and data is loaded. Each binding raises InitializeLayout, which styles the
 * columns. The month buttons and Delete change the data or the range and then reload.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlServerCe;

using System.Text;

using Infragistics.Win.UltraWinGrid;

namespace TimeBiller
{
	/// <summary>
	/// Constructed with shared application data and a mode flag, and shown as a dialog centred on
	/// its parent.
	/// </summary>
	internal class FixEntriesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DateTimePicker EndDateBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker StartDateBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button NextBtn;
		private System.Windows.Forms.Button PrevBtn;
		private System.Windows.Forms.Button LoadBtn;
		private System.Windows.Forms.Button DelBtn;
		private Infragistics.Win.UltraWinGrid.UltraGrid DataGrid;
		private System.Windows.Forms.ToolTip SharedToolTip;

		/// <summary>
		/// Container for designer components such as the tooltip; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Supplies dbData for the queries and deletes, and AppConf for the captions of the custom
		/// columns.
		/// </summary>
		private CommonData AppData = null;

		/// <summary>
		/// True for expenses, false for time entries; set only in the constructor.
		/// </summary>
		private bool mExpense;
		
		/// <summary>
		/// Rebinds the grid from the two pickers; assigning DataSource makes the grid raise
		/// InitializeLayout again.
		/// </summary>
		private void LoadData()
		{
			DateTime StartDate = StartDateBox.Value;
			DateTime EndDate = EndDateBox.Value;

			if(mExpense)
			{
				DataGrid.DataMember = "Expenses";
				// The start is formatted as a date only, but the end keeps its time, so an end of
				// 23:59:59 includes that whole last day.
				DataGrid.DataSource = AppData.dbData.GetExpenseGridData(StartDate.ToString(DataAccess.GetSqlDateFormat()), EndDate.ToString(DataAccess.GetSqlDateTimeFormat()));				
			}
			else
			{
				DataGrid.DataMember = "Entries";
				DataGrid.DataSource = AppData.dbData.GetUpdatableEntries(StartDate.ToString(DataAccess.GetSqlDateFormat()), EndDate.ToString(DataAccess.GetSqlDateTimeFormat()));			
			}
		}

		/// <summary>
		/// procjedure to init the data grid when expenses are being shown
		/// </summary>
		/// <param name="e"></param>
		private void InitExpensesLayout(Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			// Each column is matched by its key against every test in turn; keys that match
			// nothing keep the grid defaults.
			UltraGridColumn col = null;

			// Long cell text is cut with an ellipsis instead of wrapping.
			this.DataGrid.DisplayLayout.Override.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;

			//grids always have a single band...
			foreach (UltraGridColumn col_loopVariable in e.Layout.Bands[0].Columns)
			{
				col = col_loopVariable;

				// Hidden columns are also kept out of the column chooser, so the user cannot show
				// them again.
				if (string.CompareOrdinal(col.Key, "ExpenseID") == 0)
				{
					col.Hidden = true;
					col.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True; //fix for task 195
				}

				if (string.CompareOrdinal(col.Key, "EntryDate") == 0)
				{
					col.Header.Caption = "Entry Date";
				}

				if (string.CompareOrdinal(col.Key, "Type") == 0)
				{
					col.Hidden = true;
					col.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
				}

				if (string.CompareOrdinal(col.Key, "Currency") == 0)
				{
					col.Width = 55;
				}

				if (string.CompareOrdinal(col.Key, "Status") == 0)
				{
					col.Hidden = true;
					col.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
				}

				if (string.CompareOrdinal(col.Key, "StartOdo") == 0)
				{
					col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					col.Format = "d";
				}

				if (string.CompareOrdinal(col.Key, "Distance") == 0)
				{
					col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					col.Format = "n0";  //0 decimals
				}

				if (string.CompareOrdinal(col.Key, "Notes") == 0)
				{
					col.Hidden = true;
					col.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
					col.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
				}

				if (string.CompareOrdinal(col.Key, "EntryUpdated") == 0)
				{
					col.Hidden = true;
					col.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
				}

				if (string.CompareOrdinal(col.Key, "EntryIcon") == 0)
				{
					col.Header.Caption = string.Empty;
					col.Header.VisiblePosition = 0;
					col.Width = 20;
					// Each icon column gets its own renderer, which draws the cell value as an
					// image without a border shadow.
					Infragistics.Win.EmbeddableImageRenderer imageRenderer = new Infragistics.Win.EmbeddableImageRenderer();				
					imageRenderer.DrawBorderShadow = false;
					col.Editor = imageRenderer;
					col.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
				}

				if (string.CompareOrdinal(col.Key, "Custom1") == 0)
				{
					col.Header.Caption = AppData.AppConf.ExpenseCustom1;
				}

				if (string.CompareOrdinal(col.Key, "Custom2") == 0)
				{
					col.Header.Caption = AppData.AppConf.ExpenseCustom2;
				}

				if (string.CompareOrdinal(col.Key, "RateAmt") == 0)
				{
					col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					col.Header.Caption = "Mileage Rate";
				}

				if (string.CompareOrdinal(col.Key, "Amount") == 0)
				{
					col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					col.Format = "f2";  //2 decimals
					// Placed two slots after RateAmt, using RateAmt's position at the moment this
					// column is reached in the loop.
					col.Header.VisiblePosition = e.Layout.Bands[0].Columns["RateAmt"].Header.VisiblePosition + 2;
				}

				if (string.CompareOrdinal(col.Key, "Category") == 0)
				{
					// Moved to just after Project, read at the moment this column is reached.
					col.Header.VisiblePosition = e.Layout.Bands[0].Columns["Project"].Header.VisiblePosition + 1;
				}
			}

		}

		/// <summary>
		/// Entry version of the layout; unlike the expense version, it makes every column read-only
		/// at the end of each pass.
		/// </summary>
		private void InitEntriesLayout(Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			UltraGridColumn col = null;
			// Holds Start's band index for placing End; it stays 0 if End is reached before Start.
			int cStart = 0; //position of Start column

			this.DataGrid.DisplayLayout.Override.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			
			//grids always have a single band...
			foreach (UltraGridColumn col_loopVariable in e.Layout.Bands[0].Columns)
			{
				col = col_loopVariable;

				if (string.CompareOrdinal(col.Key, "EntryID") == 0)
				{
					col.Hidden = true;
				}
					
				if(string.CompareOrdinal(col.Key, "EntryDate") == 0)
				{					
					col.Hidden = true;
				}	

				if(string.CompareOrdinal(col.Key,"Currency") ==  0)
				{
					col.Width = 55;
				}

				if(string.CompareOrdinal(col.Key, "Status") == 0)
				{
					col.Hidden = true;
				}		
		
				if(string.CompareOrdinal(col.Key, "Notes") == 0)
				{
					col.Hidden = true;
					col.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
				}				
					
				if(string.CompareOrdinal(col.Key, "Start") == 0)
				{					
					col.Format = "t"; //short time
					col.Width = 60;
					cStart = col.Index;
				}	
					
				if(string.CompareOrdinal(col.Key, "End") == 0)
				{					
					col.Format = "t";  //short time
					col.Width = 60;
					// Uses Start's index, not its visible position; for example, Start at index 5
					// puts End at visible position 7.
					col.Header.VisiblePosition = cStart+2;
				}

				if(string.CompareOrdinal(col.Key, "EntryUpdated") == 0)
				{					
					col.Hidden = true;
				}

				if(string.CompareOrdinal(col.Key, "Rate") == 0)
				{					
					col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					col.Format = "f2";  //2 decimals
				}	

				if(string.CompareOrdinal(col.Key, "Duration") == 0)
				{					
					col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					col.Format = "f2";  //2 decimals
				}

				if(string.CompareOrdinal(col.Key, "Amount") == 0)
				{					
					col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					col.Format = "f2";  //2 decimals

					col.Header.VisiblePosition = e.Layout.Bands[0].Columns["RateType"].Header.VisiblePosition + 2;
				}

				if(string.CompareOrdinal(col.Key, "EntryIcon") == 0)
				{
					col.Header.Caption = string.Empty;
					col.Header.VisiblePosition = 0;
					col.Width = 20;
					Infragistics.Win.EmbeddableImageRenderer imageRenderer = new Infragistics.Win.EmbeddableImageRenderer();				
					imageRenderer.DrawBorderShadow = false;
					col.Editor = imageRenderer;					
					col.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;					
				}

				if(string.CompareOrdinal(col.Key, "RateType") == 0)
				{
					col.Header.Caption = "Rate Type";
					// Relies on the list added in the Load handler before the first LoadData;
					// DropDownValidate limits input to the list values.
					col.ValueList = e.Layout.ValueLists["RateType"];
					col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
				}
				
				if(string.CompareOrdinal(col.Key, "Custom1") == 0)
				{
					col.Header.Caption = AppData.AppConf.Custom1Desc;
				}		
		
				if(string.CompareOrdinal(col.Key, "Custom2") == 0)
				{
					col.Header.Caption = AppData.AppConf.Custom2Desc;
				}		
		
				if(string.CompareOrdinal(col.Key, "Custom3") == 0)
				{
					col.Header.Caption = AppData.AppConf.Custom3Desc;
				}

				// Runs for every column, so with AllowUpdate off the grid is only for viewing and
				// selecting rows.
				col.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;	                
			}
		}

		/// <summary>
		/// AppData and the mode are stored before InitializeComponent, although nothing reads them
		/// until Load.
		/// </summary>
		public FixEntriesForm(CommonData AppDataIn, bool bExpense)
		{
			//
			// Required for Windows Form Designer support
			//
			AppData = AppDataIn;
			mExpense = bExpense;			
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from the finalizer.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixEntriesForm));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.panel1 = new System.Windows.Forms.Panel();
			this.DelBtn = new System.Windows.Forms.Button();
			this.NextBtn = new System.Windows.Forms.Button();
			this.PrevBtn = new System.Windows.Forms.Button();
			this.LoadBtn = new System.Windows.Forms.Button();
			this.EndDateBox = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.StartDateBox = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.DataGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.SharedToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.DelBtn);
			this.panel1.Controls.Add(this.NextBtn);
			this.panel1.Controls.Add(this.PrevBtn);
			this.panel1.Controls.Add(this.LoadBtn);
			this.panel1.Controls.Add(this.EndDateBox);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.StartDateBox);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(708, 52);
			this.panel1.TabIndex = 0;
			// 
			// DelBtn
			// 
			this.DelBtn.Location = new System.Drawing.Point(605, 8);
			this.DelBtn.Name = "DelBtn";
			this.DelBtn.Size = new System.Drawing.Size(93, 24);
			this.DelBtn.TabIndex = 7;
			this.DelBtn.Text = "&Delete";
			this.DelBtn.UseVisualStyleBackColor = true;
			this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
			// 
			// NextBtn
			// 
			this.NextBtn.Image = ((System.Drawing.Image)(resources.GetObject("NextBtn.Image")));
			this.NextBtn.Location = new System.Drawing.Point(466, 8);
			this.NextBtn.Name = "NextBtn";
			this.NextBtn.Size = new System.Drawing.Size(34, 24);
			this.NextBtn.TabIndex = 6;
			this.SharedToolTip.SetToolTip(this.NextBtn, "Next Month");
			this.NextBtn.UseVisualStyleBackColor = true;
			this.NextBtn.Click += new System.EventHandler(this.NextBtn_Click);
			// 
			// PrevBtn
			// 
			this.PrevBtn.Image = ((System.Drawing.Image)(resources.GetObject("PrevBtn.Image")));
			this.PrevBtn.Location = new System.Drawing.Point(426, 8);
			this.PrevBtn.Name = "PrevBtn";
			this.PrevBtn.Size = new System.Drawing.Size(34, 24);
			this.PrevBtn.TabIndex = 5;
			this.SharedToolTip.SetToolTip(this.PrevBtn, "Prevous Month");
			this.PrevBtn.UseVisualStyleBackColor = true;
			this.PrevBtn.Click += new System.EventHandler(this.PrevBtn_Click);
			// 
			// LoadBtn
			// 
			this.LoadBtn.Location = new System.Drawing.Point(506, 8);
			this.LoadBtn.Name = "LoadBtn";
			this.LoadBtn.Size = new System.Drawing.Size(93, 24);
			this.LoadBtn.TabIndex = 4;
			this.LoadBtn.Text = "&Load";
			this.SharedToolTip.SetToolTip(this.LoadBtn, "Load Data");
			this.LoadBtn.UseVisualStyleBackColor = true;
			this.LoadBtn.Click += new System.EventHandler(this.LoadBtn_Click);
			// 
			// EndDateBox
			// 
			this.EndDateBox.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.EndDateBox.Location = new System.Drawing.Point(278, 9);
			this.EndDateBox.Name = "EndDateBox";
			this.EndDateBox.Size = new System.Drawing.Size(132, 20);
			this.EndDateBox.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(214, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "&End Date:";
			// 
			// StartDateBox
			// 
			this.StartDateBox.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.StartDateBox.Location = new System.Drawing.Point(76, 9);
			this.StartDateBox.Name = "StartDateBox";
			this.StartDateBox.Size = new System.Drawing.Size(132, 20);
			this.StartDateBox.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Start Date:";
			// 
			// DataGrid
			// 
			appearance1.TextHAlignAsString = "Left";
			this.DataGrid.DisplayLayout.CaptionAppearance = appearance1;
			this.DataGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.True;
			this.DataGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.DataGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.DataGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.DataGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.DataGrid.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			this.DataGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.DataGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.DataGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.DataGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.DataGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.DataGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.DataGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.DataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DataGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DataGrid.Location = new System.Drawing.Point(0, 52);
			this.DataGrid.Name = "DataGrid";
			this.DataGrid.Size = new System.Drawing.Size(708, 384);
			this.DataGrid.TabIndex = 1;
			this.DataGrid.Text = "Select items to delete.";
			this.DataGrid.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.DataGrid_Error);
			this.DataGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.DataGrid_InitializeLayout);
			// 
			// FixEntriesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(708, 436);
			this.Controls.Add(this.DataGrid);
			this.Controls.Add(this.panel1);
			this.MinimizeBox = false;
			this.Name = "FixEntriesForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Manage Entries";
			this.Load += new System.EventHandler(this.FixEntriesForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		private void FixEntriesForm_Load(object sender, System.EventArgs e)
		{
			// First day of the current month: on the 17th, AddDays(-16) gives the 1st at midnight.
			this.StartDateBox.Value = System.DateTime.Today.AddDays(-System.DateTime.Today.Day + 1.0);
			// First of next month minus one second, for example the 31st at 23:59:59 for a 31-day
			// month.
			this.EndDateBox.Value = System.DateTime.Today.AddDays(-System.DateTime.Today.Day + 1.0).AddMonths(1).AddSeconds(-1.0);
			// Created before LoadData so that InitEntriesLayout can find it when the grid is first
			// bound.
			Infragistics.Win.ValueList VL = this.DataGrid.DisplayLayout.ValueLists.Add("RateType");
			this.AppData.dbData.LoadRateTypeValueList(VL);
			this.LoadData();		
		}

		private void DataGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			if(this.mExpense)
			{
				this.InitExpensesLayout(e);
			}
			else
			{
				this.InitEntriesLayout(e);
			}
		}

		private void LoadBtn_Click(object sender, System.EventArgs e)
		{
			LoadData();
		}

		private void PrevBtn_Click(object sender, System.EventArgs e)
		{
			// The end is worked out from the new start rather than moved; a start of 15 March
			// gives an end of 14 April at 23:59:59.
			this.StartDateBox.Value = this.StartDateBox.Value.AddMonths(-1);
			this.EndDateBox.Value = StartDateBox.Value.AddMonths(1).AddSeconds(-1.0);
			LoadData();
		}

		private void NextBtn_Click(object sender, System.EventArgs e)
		{
			// Same as Prev going forward; AddMonths clamps the day, so 31 January becomes the last
			// day of February.
			this.StartDateBox.Value = this.StartDateBox.Value.AddMonths(1);
			this.EndDateBox.Value = StartDateBox.Value.AddMonths(1).AddSeconds(-1.0);
			LoadData();
		}

		private void DelBtn_Click(object sender, System.EventArgs e)
		{	
			StringBuilder sb = null;
			Infragistics.Win.UltraWinGrid.RowEnumerator enumerator= null;
			Infragistics.Win.UltraWinGrid.SelectedRowsCollection srows = null;
			
			// Row clicks select whole rows because CellClickAction is RowSelect.
			srows = DataGrid.Selected.Rows;

			// Returning here also keeps the trailing-character removal below from cutting the
			// opening bracket of an empty list.
			if (srows.Count == 0) //no rows selected
				return;

			AppRes res = new AppRes();
			// The second button, No, is the default, so pressing Enter cancels.
			if (MessageBox.Show(res.GetString("DelEntries"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
				return;

			string Field;
			
			if (mExpense)
				Field = "ExpenseID IN ("; 
			else
				Field = "EntryID IN ("; 

			// Builds a list such as "EntryID IN (3,7,12)" for the data layer.
			sb = new StringBuilder(Field);
			enumerator = srows.GetEnumerator();

			while (enumerator.MoveNext())
			{							
				if(mExpense)
					Field = "ExpenseID";
				else
					Field = "EntryID";

				// Reads the hidden ID column of the current mode for each selected row and appends
				// it with a trailing comma.
				sb.AppendFormat("{0},",enumerator.Current.GetCellValue(DataGrid.DisplayLayout.Bands[0].Columns[Field]));
			}

			
			// Drops the final comma; at least one ID was appended because the selection was not
			// empty.
			sb.Remove(sb.Length -1, 1); //remove last character
			sb.Append(")");

			if(mExpense)
				AppData.dbData.DeleteExpenses(sb.ToString());
			else
				AppData.dbData.DeleteEntries(sb.ToString());
				
			// Reloads so that the deleted rows disappear and the range stays as it was.
			LoadData();
		}



		/// <summary>
		/// Grid errors are shown to the user in a message box.
		/// </summary>
		private void DataGrid_Error(object sender, Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
		{
			MessageBox.Show(e.ErrorText, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

	}
}
