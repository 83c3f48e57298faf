/*
 * Runs a three-page report wizard: on page 0 the user picks one of five report types and edits its
 * options in a tree, on page 1 a filter dialog selects the records, and on page 2 the report is
 * written to a file, previewed or saved as a stored definition. The shared fields Filter,
 * RptTypeItem, iReportType and iReportID carry the choices between pages. The option tree is also
 * the data store: its nodes are read back by key ("Title", "Date", "Invoice", "DateDisplay",
 * "GroupBy", "Fields") when a report is generated or saved. Each Generate method fetches a DataSet
 * through RptGen2, fills an XhtmlReport from the tree and the filter, writes the file and displays
 * it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using FileDlgSupport;

namespace TimeBiller
{
	/// <summary>
	/// Tab 0 holds the report list and option tree, tab 1 has no controls and only serves as the
	/// point where the filter dialog opens, and tab 2 holds the output file box, Preview and the
	/// Save buttons.
	/// </summary>
	internal class ReportForm : System.Windows.Forms.Form
	{
		#region Globals

		private System.Windows.Forms.FormHeader.FormHeader HeaderCtrl;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl TabCtrl;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		/// <summary>
		/// Its five items have keys "0" to "4", added in that order, so an item's Index equals its
		/// key and equals the report type number kept in iReportType.
		/// </summary>
		private Infragistics.Win.UltraWinListView.UltraListView RptList;
		private System.Windows.Forms.ImageList RptIm;
		/// <summary>
		/// Holds a "Header" branch of editable values and a "Fields" branch of check-box field
		/// nodes; nodes are looked up by key when reports are generated or saved.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTree TreeSet;
		private System.Windows.Forms.ImageList TreeIm;
		/// <summary>
		/// Hidden date editor that date nodes use as their EditorControl; the chosen date ends up
		/// as node text.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor InvDate;
		/// <summary>
		/// Hidden drop-down used as the editor of the "GroupBy" node; LoadGroupByOptions fills its
		/// items.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor GrpFields;
		/// <summary>
		/// Hidden drop-down with "None", "Date Range" and "Start Date Only" in that order;
		/// GetDateDisplayXHtml relies on these positions.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor DateDisp;
		private System.Windows.Forms.Button LoadBtn;
		private System.Windows.Forms.Button PrevBtn;
		private System.Windows.Forms.Button NextBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.GroupBox groupBox1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor FileBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button SaveAsBtn;
		private System.Windows.Forms.Button SaveBtn;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button PreviewBtn;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button DownBtn;
		private System.Windows.Forms.Button UpBtn;
		private System.ComponentModel.IContainer components;

		private CommonData		AppData;

		/// <summary>
		/// Supplies the default start and end dates when a new filter is created in OnFilter.
		/// </summary>
		private IDateAction		CurPrd;
		/// <summary>
		/// -1 until a type is chosen, then 0 to 4 matching the RptList keys; NextBtn_Click and
		/// PreviewBtn_Click pick the Generate method from it, and -1 makes both generate nothing.
		/// </summary>
		private int				iReportType;
		/// <summary>
		/// -1 while the current definition has no stored copy; LoadBtn_Click and SaveAsBtn_Click
		/// set it, RptList_Click resets it, and SaveBtn is enabled on tab 2 only when it is not -1.
		/// </summary>
		private int				iReportID;
		/// <summary>
		/// Null until OnFilter first runs; it is a DataFilter for types 0 to 2 and an ExpenseFilter
		/// for types 3 and 4, and it is reset to null whenever the report type changes or a
		/// definition is loaded.
		/// </summary>
		private FilterIntf		Filter;
		/// <summary>
		/// Definition object whose options are shown in the tree; GenerateGroupBy2 casts it to
		/// RptGroupBy to look up the grouping field.
		/// </summary>
		private IRptIntf		RptTypeItem;
		/// <summary>
		/// Created in ReportForm_Load; gives each field node a key of "Field" plus a random number,
		/// so field nodes are reached through the "Fields" parent and their Tag rather than by key.
		/// </summary>
		private Random			KeyGen;
		#endregion

		/// <summary>
		/// Both ids start at -1, which the rest of the form reads as no type chosen and no stored
		/// definition.
		/// </summary>
		public ReportForm(CommonData AppDataIn, IDateAction PrdIn)
		{
			AppData		= AppDataIn;
			CurPrd		= PrdIn;
			iReportType	= -1;
			iReportID	= -1;

			InitializeComponent();
		}

		#region Dispose

		/// <summary>
		/// The components container owns the two image lists; base.Dispose runs in finally so the
		/// form is torn down even if disposing them throws.
		/// </summary>
		protected override void Dispose(Boolean bDisp)
		{
			if(bDisp)
			{
				try
				{
					if(components != null)
						components.Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
		#endregion

		#region Methods
		#region Misc Methods

		/// <summary>
		/// Called whenever the wizard lands on tab 1, from either Next or Back. It opens the filter
		/// dialog that fits the selected report, then moves on to tab 2 on OK or back to tab 0 on
		/// any other result, so tab 1 is never left showing. An existing Filter is passed back into
		/// the dialog so earlier choices are kept; the casts hold because Filter is cleared each
		/// time the report type changes.
		/// </summary>
		private void OnFilter()
		{
			DialogResult	Result = DialogResult.None;
			FilterForm		FrmFilter = null;
			FilterExpenseForm	ExForm = null;

			// Index equals the report type, so 0 to 2 are entry reports and 3 to 4 expense
			// reports; any other index leaves Result as None and falls into the go-back branch.
			switch(RptList.SelectedItems[0].Index)
			{
				case 0:
				case 1:
				case 2:
					FrmFilter = new FilterForm(AppData);

					// First visit: the filter is seeded with the start and end of the current
					// period.
					if(Filter == null)
					{
						Filter				= new DataFilter();
						Filter.StartDate	= CurPrd.GetStart();
						Filter.EndDate		= CurPrd.GetEnd();
					}
					FrmFilter.Filter = (DataFilter)Filter;
					Result = FrmFilter.ShowDialog(this);
					if(Result == DialogResult.OK)
						Filter = FrmFilter.Filter;

					break;
				// Example: the Mileage item has index 3, so a new
				// ExpenseFilter(ExpenseType.Mileage) is built and the expense dialog opens limited
				// to mileage.
				case 3:
				case 4:
					ExpenseType	TypeFilter;
					if(RptList.SelectedItems[0].Index == 3)
						TypeFilter = ExpenseType.Mileage;
					else
						TypeFilter = ExpenseType.General;

					ExForm = new FilterExpenseForm(AppData, TypeFilter);

					if(Filter == null)
					{
						Filter				= new ExpenseFilter(TypeFilter);
						Filter.StartDate	= CurPrd.GetStart();
						Filter.EndDate		= CurPrd.GetEnd();
					}
					ExForm.Filter = (ExpenseFilter)Filter;
					Result = ExForm.ShowDialog(this);
					if(Result == DialogResult.OK)
						Filter = ExForm.Filter;

					break;
			}
			// OK moves forward to the output page; Finish starts disabled there and is enabled by
			// typing in FileBox or choosing a file with Browse.
			if(Result == DialogResult.OK)
			{
				TabCtrl.SelectedTab = TabCtrl.Tabs[TabCtrl.SelectedTab.Index + 1];
				AppRes		S		= new AppRes();
				NextBtn.Text		= S.GetString("FinishBtn");
				NextBtn.Enabled		= false;
				PrevBtn.Enabled		= true;
			}
			else
			{
                // Cancelling the filter returns to the type page with the Next label restored and
                // Back disabled.
                TabCtrl.SelectedTab	= TabCtrl.Tabs[TabCtrl.SelectedTab.Index - 1];
                AppRes S = new AppRes();
                NextBtn.Text = S.GetString("NextBtn");
				NextBtn.Enabled		= true;
				PrevBtn.Enabled		= false;
			}
		}

		#region Invoice Reporting

		/// <summary>
		/// Fetches entries for the current Filter. When no row matches it shows a message and
		/// returns without writing the file, but NextBtn_Click still closes the form afterwards.
		/// </summary>
		private void GenerateInvoice2(string Filename)
		{
			XhtmlReport	MyReport = null;
			DataSet		EntrySet = null;
			AppRes		S = null;
			
			S			= new AppRes();
			EntrySet	= RptGen2.GetData(AppData, Filter);

			if(EntrySet.Tables[0].Rows.Count == 0)
			{
				MessageBox.Show(S.GetString("NoDataFound"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			MyReport					= new XhtmlReport();
			// No title line; the invoice header built below identifies the document.
			MyReport.ReportTitle		= string.Empty;
			MyReport.ShowTotals			= true;
			MyReport.ShowReportDate		= true;
			MyReport.TextEncoding		= RptGen2.GetTextEncoding(AppData);
			MyReport.DataSource			= EntrySet;
			// Passing true adds the invoice number row, read from the tree's "Invoice" node.
			MyReport.HeaderXhtml		= GetInvoiceHeaderXHtml(EntrySet, true);

			SetupRptFields(MyReport);

			// Writes the XHTML file first, then RptGen2 displays that same file.
			MyReport.Generate(Filename);
			RptGen2.DisplayReport(Filename);
		}
		#endregion

		#region Tabular Reporting

		/// <summary>
		/// Same steps as the invoice, but the title comes from the tree's "Title" node, the header
		/// is the date-range line and a grand-totals footer is added.
		/// </summary>
		private void GenerateTabular2(string Filename)
		{
			XhtmlReport		MyReport		= null;
			DataSet			EntrySet		= null;
			AppRes			S				= null;
			
			S				= new AppRes();
			EntrySet		= RptGen2.GetData(AppData, Filter);
			if(EntrySet.Tables[0].Rows.Count == 0)
			{
				MessageBox.Show(S.GetString("NoDataFound"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			MyReport					= new XhtmlReport();
			MyReport.ReportTitle		= TreeSet.GetNodeByKey("Title").Text;
			MyReport.ShowTotals			= true;
			MyReport.ShowReportDate		= true;
			MyReport.TextEncoding		= RptGen2.GetTextEncoding(AppData);
			MyReport.DataSource			= EntrySet;
			MyReport.HeaderXhtml		= GetDateDisplayXHtml();

			SetupRptFields(MyReport);

			// Footer totals are worked out by RptGen2 from the filter, apart from the column
			// totals.
			MyReport.FooterXhtml		= RptGen2.SetupGrandTotals(AppData, Filter);

			MyReport.Generate(Filename);
			RptGen2.DisplayReport(Filename);
		}
		#endregion

		#region Load Report Options

		/// <summary>
		/// Clears the tree and rebuilds it for an invoice: a Header branch with the invoice number
		/// and date as editable child nodes, then a Fields branch with one check-box node per
		/// field. Tree images come from TreeIm: 0 folder, 1 go, 2 green box for optional fields, 3
		/// gray box for required fields.
		/// </summary>
		private void LoadInvoiceOptions(RptInvoice ARpt)
		{
			UltraTreeNode	HeaderNode	= null;
			UltraTreeNode	MainNode	= null;
			UltraTreeNode	SubNode		= null;
			IRptField		Field;

			TreeSet.Nodes.Clear();
			HeaderNode							= TreeSet.Nodes.Add("Header", "Header");
			HeaderNode.Override.NodeAppearance.Image		= 0;
			HeaderNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;
			HeaderNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			// Label nodes like this one are not editable; their single child holds the value the
			// user edits.
			MainNode							= HeaderNode.Nodes.Add("InvNum", "Invoice Number:");
			MainNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			// Key "Invoice" is read back by GetInvoiceHeaderXHtml for the invoice number row.
			SubNode								= MainNode.Nodes.Add("Invoice", ARpt.InvoiceNum);
			SubNode.Override.NodeAppearance.Image			= 1;
			SubNode.Override.LabelEdit			= Infragistics.Win.DefaultableBoolean.True;

			MainNode							= HeaderNode.Nodes.Add("InvDate", "Invoice Date:");
			MainNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			SubNode								= MainNode.Nodes.Add("Date", ARpt.InvoiceDate.ToShortDateString());
			SubNode.Override.NodeAppearance.Image			= 1;
			SubNode.Override.LabelEdit			= Infragistics.Win.DefaultableBoolean.True;
			// Editing this node opens the hidden InvDate editor; the result is stored as text and
			// read back through the "Date" key.
			SubNode.Override.EditorControl		= InvDate;
			HeaderNode.ExpandAll();

			HeaderNode							= TreeSet.Nodes.Add("Fields", "Report Fields");
			HeaderNode.Override.NodeAppearance.Image		= 0;
			HeaderNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;
			HeaderNode.Override.ShowExpansionIndicator	= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
			
			// Nodes are added in the definition's field order; SetupRptFields and GetFieldSettings
			// walk them in tree order, so moving nodes with Up and Down reorders the report
			// columns.
			foreach(IRptField FieldItem in ARpt)
			{
				Field = FieldItem;
				int keyNum;
				keyNum = KeyGen.Next();

				MainNode						= HeaderNode.Nodes.Add("Field" + keyNum.ToString(), Field.GetDisplayName());
				// Required fields get the gray image, and TreeSet_BeforeCheck refuses to change
				// their check box.
				if(Field.IsRequired())
					MainNode.Override.NodeAppearance.Image	= 3;
				else
					MainNode.Override.NodeAppearance.Image	= 2;
				MainNode.Override.NodeStyle		= Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;

				MainNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;

				if(Field.IsShown())
					MainNode.CheckedState = CheckState.Checked;
				else
					MainNode.CheckedState = CheckState.Unchecked;

				// The Tag links the node to its field object; every consumer of the Fields branch
				// casts it back to IRptField.
				MainNode.Tag					= Field;
			}
			HeaderNode.ExpandAll();
		}

		/// <summary>
		/// Builds the same tree shape as the invoice, but the header holds an editable report title
		/// and a date display choice instead of invoice number and date.
		/// </summary>
		private void LoadTabularOptions(RptTabular ARpt)
		{
			UltraTreeNode	HeaderNode	= null;
			UltraTreeNode	MainNode	= null;
			UltraTreeNode	SubNode		= null;
			IRptField		Field;
			string			DateType = null;

			TreeSet.Nodes.Clear();
			HeaderNode							= TreeSet.Nodes.Add("Header", "Header");
			HeaderNode.Override.NodeAppearance.Image		= 0;
			HeaderNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;
			HeaderNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			MainNode							= HeaderNode.Nodes.Add("RptTitle", "Report Title:");
			MainNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			SubNode								= MainNode.Nodes.Add("Title", ARpt.RptTitle);
			SubNode.Override.NodeAppearance.Image			= 1;
			SubNode.Override.LabelEdit			= Infragistics.Win.DefaultableBoolean.True;

			MainNode							= HeaderNode.Nodes.Add("DateDisp", "Date Display:");
			MainNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
			// A definition with no date setting shows "Date Range", item 1 of DateDisp.
			if(ARpt.DateType == null)
				DateType						= DateDisp.Items[1].DataValue.ToString();
			else
				DateType						= ARpt.DateType;

			SubNode								= MainNode.Nodes.Add("DateDisplay", DateType);
			SubNode.Override.NodeAppearance.Image			= 1;
			SubNode.Override.LabelEdit			= Infragistics.Win.DefaultableBoolean.True;
			SubNode.Override.EditorControl		= DateDisp;
			HeaderNode.ExpandAll();

			HeaderNode							= TreeSet.Nodes.Add("Fields", "Report Fields");
			HeaderNode.Override.NodeAppearance.Image		= 0;
			HeaderNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;
			HeaderNode.Override.ShowExpansionIndicator	= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
			
			foreach(IRptField FieldItem in ARpt)
			{
				Field = FieldItem;
				int keyNum;
				keyNum = KeyGen.Next();

				MainNode						= HeaderNode.Nodes.Add("Field" + keyNum.ToString(), Field.GetDisplayName());
				if(Field.IsRequired())
					MainNode.Override.NodeAppearance.Image	= 3;
				else
					MainNode.Override.NodeAppearance.Image	= 2;
				MainNode.Override.NodeStyle		= Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;

				MainNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;

				if(Field.IsShown())
					MainNode.CheckedState = CheckState.Checked;
				else
					MainNode.CheckedState = CheckState.Unchecked;

				MainNode.Tag					= Field;
			}
			HeaderNode.ExpandAll();
		}

		/// <summary>
		/// Builds the tabular tree plus a "Group By" entry whose editor lists the fields a report
		/// can be grouped on.
		/// </summary>
		private void LoadGroupByOptions(RptGroupBy ARpt)
		{
			UltraTreeNode	HeaderNode	= null;
			UltraTreeNode	MainNode	= null;
			UltraTreeNode	SubNode		= null;
			IRptField		Field;
			IRptField		FieldLoop;
			String			DateType = null;

			TreeSet.Nodes.Clear();
			HeaderNode							= TreeSet.Nodes.Add("Header", "Header");
			HeaderNode.Override.NodeAppearance.Image		= 0;
			HeaderNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;
			HeaderNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			MainNode							= HeaderNode.Nodes.Add("RptTitle", "Report Title:");
			MainNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			SubNode								= MainNode.Nodes.Add("Title", ARpt.RptTitle);
			SubNode.Override.NodeAppearance.Image			= 1;
			SubNode.Override.LabelEdit			= Infragistics.Win.DefaultableBoolean.True;

			MainNode							= HeaderNode.Nodes.Add("DateDisp", "Date Display:");
			MainNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
			if(ARpt.DateType == null)
				DateType						= DateDisp.Items[1].DataValue.ToString();
			else
				DateType						= ARpt.DateType;

			SubNode								= MainNode.Nodes.Add("DateDisplay", DateType);
			SubNode.Override.NodeAppearance.Image			= 1;
			SubNode.Override.LabelEdit			= Infragistics.Win.DefaultableBoolean.True;
			SubNode.Override.EditorControl		= DateDisp;
			HeaderNode.ExpandAll();

			MainNode							= HeaderNode.Nodes.Add("GrpBy", "Group By:");
			MainNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			// Only plain descriptive fields are offered for grouping: start and end times, type,
			// status, rate, notes, amount and any field that can be totalled are skipped. Example:
			// a field whose db name is "Start" is left out, and so is any field whose CanTotal
			// returns true.
			AppRes S = new AppRes();
			foreach(IRptField FieldLoopItem in ARpt)
			{
				FieldLoop = FieldLoopItem;
				if(String.CompareOrdinal(FieldLoop.GetDbFieldName(), "Start") == 0 ||
					String.CompareOrdinal(FieldLoop.GetDbFieldName(), "End") == 0 ||
					String.CompareOrdinal(FieldLoop.GetFieldName(), "@Type") == 0 ||
					String.CompareOrdinal(FieldLoop.GetFieldName(), "@Status") == 0 ||
					String.CompareOrdinal(FieldLoop.GetFieldName(), "RATE") == 0 ||
					String.CompareOrdinal(FieldLoop.GetFieldName(), "NOTES") == 0 ||
					String.CompareOrdinal(FieldLoop.GetFieldName(), "AMOUNT") == 0 ||
					FieldLoop.CanTotal())
					continue;

				GrpFields.Items.Add(FieldLoop.GetDisplayName());
			}

			// Node text is the field's display name; GenerateGroupBy2 matches it against display
			// names to find the grouping field.
			SubNode								= MainNode.Nodes.Add("GroupBy", ARpt.GroupByField);
			SubNode.Override.NodeAppearance.Image			= 1;
			SubNode.Override.LabelEdit			= Infragistics.Win.DefaultableBoolean.True;
			SubNode.Override.EditorControl		= GrpFields;
			MainNode.ExpandAll();

			HeaderNode							= TreeSet.Nodes.Add("Fields", "Report Fields");
			HeaderNode.Override.NodeAppearance.Image		= 0;
			HeaderNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;
			HeaderNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
			
			foreach(IRptField FieldItem in ARpt)
			{
				Field = FieldItem;
				int keyNum;
				keyNum = KeyGen.Next();

				MainNode						= HeaderNode.Nodes.Add("Field" + keyNum.ToString(), Field.GetDisplayName());
				if(Field.IsRequired())
					MainNode.Override.NodeAppearance.Image	= 3;
				else
					MainNode.Override.NodeAppearance.Image	= 2;
				MainNode.Override.NodeStyle		= Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;

				MainNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;

				if(Field.IsShown())
					MainNode.CheckedState = CheckState.Checked;
				else
					MainNode.CheckedState = CheckState.Unchecked;

				MainNode.Tag					= Field;
			}
			HeaderNode.ExpandAll();
		}

		/// <summary>
		/// Mileage tree: title and a report date edited through InvDate. The date node reuses the
		/// "Date" key, so GetInvoiceHeaderXHtml reads it as the header date.
		/// </summary>
		private void LoadMileageOptions(RptMileage ARpt)
		{
			UltraTreeNode	HeaderNode	= null;
			UltraTreeNode	MainNode	= null;
			UltraTreeNode	SubNode		= null;
			IRptField		Field;

			TreeSet.Nodes.Clear();
			HeaderNode							= TreeSet.Nodes.Add("Header", "Header");
			HeaderNode.Override.NodeAppearance.Image		= 0;
			HeaderNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;
			HeaderNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			MainNode							= HeaderNode.Nodes.Add("RptTitle", "Report Title:");
			MainNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			SubNode								= MainNode.Nodes.Add("Title", ARpt.RptTitle);
			SubNode.Override.NodeAppearance.Image			= 1;
			SubNode.Override.LabelEdit			= Infragistics.Win.DefaultableBoolean.True;

			MainNode							= HeaderNode.Nodes.Add("RptDate", "Report Date:");
			MainNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			SubNode								= MainNode.Nodes.Add("Date", ARpt.ReportDate.ToShortDateString());
			SubNode.Override.NodeAppearance.Image			= 1;
			SubNode.Override.LabelEdit			= Infragistics.Win.DefaultableBoolean.True;
			SubNode.Override.EditorControl		= InvDate;
			HeaderNode.ExpandAll();

			HeaderNode							= TreeSet.Nodes.Add("Fields", "Report Fields");
			HeaderNode.Override.NodeAppearance.Image		= 0;
			HeaderNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;
			HeaderNode.Override.ShowExpansionIndicator	= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
			
			foreach(IRptField FieldItem in ARpt)
			{
				Field = FieldItem;
				int keyNum;
				keyNum = KeyGen.Next();

				MainNode						= HeaderNode.Nodes.Add("Field" + keyNum.ToString(), Field.GetDisplayName());
				if(Field.IsRequired())
					MainNode.Override.NodeAppearance.Image	= 3;
				else
					MainNode.Override.NodeAppearance.Image	= 2;
				MainNode.Override.NodeStyle		= Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;

				MainNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;

				if(Field.IsShown())
					MainNode.CheckedState = CheckState.Checked;
				else
					MainNode.CheckedState = CheckState.Unchecked;

				MainNode.Tag					= Field;
			}
			HeaderNode.ExpandAll();
		}

		/// <summary>
		/// Same shape as the mileage tree; mileage and general expense differ only in their
		/// definition's fields and in the ExpenseType chosen in OnFilter.
		/// </summary>
		private void LoadExpenseOptions(RptExpense ARpt)
		{
			UltraTreeNode	HeaderNode	= null;
			UltraTreeNode	MainNode	= null;
			UltraTreeNode	SubNode		= null;
			IRptField		Field;

			TreeSet.Nodes.Clear();
			HeaderNode							= TreeSet.Nodes.Add("Header", "Header");
			HeaderNode.Override.NodeAppearance.Image		= 0;
			HeaderNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;
			HeaderNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			MainNode							= HeaderNode.Nodes.Add("RptTitle", "Report Title:");
			MainNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			SubNode								= MainNode.Nodes.Add("Title", ARpt.RptTitle);
			SubNode.Override.NodeAppearance.Image			= 1;
			SubNode.Override.LabelEdit			= Infragistics.Win.DefaultableBoolean.True;

			MainNode							= HeaderNode.Nodes.Add("RptDate", "Report Date:");
			MainNode.Override.ShowExpansionIndicator		= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;

			SubNode								= MainNode.Nodes.Add("Date", ARpt.ReportDate.ToShortDateString());
			SubNode.Override.NodeAppearance.Image			= 1;
			SubNode.Override.LabelEdit			= Infragistics.Win.DefaultableBoolean.True;
			SubNode.Override.EditorControl		= InvDate;
			HeaderNode.ExpandAll();

			HeaderNode							= TreeSet.Nodes.Add("Fields", "Report Fields");
			HeaderNode.Override.NodeAppearance.Image		= 0;
			HeaderNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;
			HeaderNode.Override.ShowExpansionIndicator	= Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
			
			foreach(IRptField FieldItem in ARpt)
			{
				Field = FieldItem;
				int keyNum;
				keyNum = KeyGen.Next();

				MainNode						= HeaderNode.Nodes.Add("Field" + keyNum.ToString(), Field.GetDisplayName());
				if(Field.IsRequired())
					MainNode.Override.NodeAppearance.Image	= 3;
				else
					MainNode.Override.NodeAppearance.Image	= 2;
				MainNode.Override.NodeStyle		= Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;

				MainNode.Override.LabelEdit		= Infragistics.Win.DefaultableBoolean.False;

				if(Field.IsShown())
					MainNode.CheckedState = CheckState.Checked;
				else
					MainNode.CheckedState = CheckState.Unchecked;

				MainNode.Tag					= Field;
			}
			HeaderNode.ExpandAll();
		}
		#endregion

		#region Group By Reporting

		/// <summary>
		/// Produces a report split into sections by one field, with a subtotal per section and
		/// grand totals in the footer.
		/// </summary>
		private void GenerateGroupBy2(string Filename)
		{
			XhtmlReport		MyReport		= null;
			DataSet			EntrySet		= null;
			RptSection		RSec			= null;
			IRptField		RField			= null;
			IRptField		GrpRptField		= null;
			string			GrpField		= null;
			IEnumerator		EnumFld			= null;
			AppRes			S;

			S				= new AppRes();
			EntrySet		= RptGen2.GetData(AppData, Filter);
			if(EntrySet.Tables[0].Rows.Count == 0)
			{
				MessageBox.Show(S.GetString("NoDataFound"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			MyReport					= new XhtmlReport();
			MyReport.ReportTitle		= TreeSet.GetNodeByKey("Title").Text;
			// Report-wide totals are off; the section's HasTotal and the grand-totals footer
			// supply the totals.
			MyReport.ShowTotals			= false;
			MyReport.ShowReportDate		= true;
			MyReport.TextEncoding		= RptGen2.GetTextEncoding(AppData);
			MyReport.DataSource			= EntrySet;
			MyReport.HeaderXhtml		= GetDateDisplayXHtml();

			// The GroupBy node text is a display name, so the loop below finds the field whose
			// GetDisplayName matches it, compared case-sensitively.
			GrpField					= TreeSet.GetNodeByKey("GroupBy").Text;
			EnumFld						= ((RptGroupBy)RptTypeItem).GetEnumerator();
			while(EnumFld.MoveNext())
			{
				RField = (IRptField)EnumFld.Current;
				if(string.Compare(RField.GetDisplayName(), GrpField) == 0)
				{
					GrpRptField = RField;
					break;
				}
			}

			// The section is keyed by the database column name, which is what the DataSet rows
			// carry; for example, display name "Client" gives the db name of that same field.
			RSec						= new RptSection(GrpRptField.GetDbFieldName());
			RSec.HasTotal				= true;
			MyReport.Sections.Add(RSec);

			SetupRptFields(MyReport);
			MyReport.FooterXhtml		= RptGen2.SetupGrandTotals(AppData, Filter);

			MyReport.Generate(Filename);
			RptGen2.DisplayReport(Filename);
		}
		#endregion

		#region Mileage Reporting

		/// <summary>
		/// Uses expense data rather than entry data, the invoice-style header without an invoice
		/// number, and the expense field formats; no footer is added.
		/// </summary>
		private void GenerateMileage(string Filename)
		{
			XhtmlReport		MyReport		= null;
			DataSet			EntrySet		= null;
			AppRes			S = null;
			
			S			= new AppRes();
			EntrySet	= RptGen2.GetExpenseData(AppData, Filter);
			if(EntrySet.Tables[0].Rows.Count == 0)
			{
				MessageBox.Show(S.GetString("NoDataFound"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			MyReport					= new XhtmlReport();
			MyReport.ReportTitle		= TreeSet.GetNodeByKey("Title").Text;
			MyReport.ShowTotals			= true;
			MyReport.ShowReportDate		= true;
			MyReport.TextEncoding		= RptGen2.GetTextEncoding(AppData);
			MyReport.DataSource			= EntrySet;
			MyReport.HeaderXhtml		= GetInvoiceHeaderXHtml(EntrySet, false);

			SetupExpenseRptFields(MyReport);

			MyReport.Generate(Filename);
			RptGen2.DisplayReport(Filename);
		}
		#endregion

		#region Expense Reporting

		/// <summary>
		/// Same body as GenerateMileage; which expenses appear depends on the ExpenseType held in
		/// Filter.
		/// </summary>
		private void GenerateExpense(string Filename)
		{
			XhtmlReport		MyReport		= null;
			DataSet			EntrySet		= null;
			AppRes			S = null;
			
			S			= new AppRes();
			EntrySet	= RptGen2.GetExpenseData(AppData, Filter);
			if(EntrySet.Tables[0].Rows.Count == 0)
			{
				MessageBox.Show(S.GetString("NoDataFound"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			MyReport					= new XhtmlReport();
			MyReport.ReportTitle		= TreeSet.GetNodeByKey("Title").Text;
			MyReport.ShowTotals			= true;
			MyReport.ShowReportDate		= true;
			MyReport.TextEncoding		= RptGen2.GetTextEncoding(AppData);
			MyReport.DataSource			= EntrySet;
			MyReport.HeaderXhtml		= GetInvoiceHeaderXHtml(EntrySet, false);

			SetupExpenseRptFields(MyReport);

			MyReport.Generate(Filename);
			RptGen2.DisplayReport(Filename);
		}
		#endregion

		#region Common Reporting

		//**********************************************************
		// This method returns an XHTML table for Report Date info.
		//**********************************************************
		private string GetDateDisplayXHtml()
		{
			StringBuilder	sb;
			int				dateIndex;
			AppRes			S;
			string			DateType;

			// Finds the position of the "DateDisplay" node text among the DateDisp items: 0
			// "None", 1 "Date Range", 2 "Start Date Only". Text matching none leaves dateIndex at
			// 3.
			DateType		= Convert.ToString(TreeSet.GetNodeByKey("DateDisplay").Text);
			Infragistics.Win.ValueListItemEnumerator	DispList;
			DispList		= DateDisp.Items.GetEnumerator();
			dateIndex		= 0;
			while(DispList.MoveNext())
			{
				if(string.CompareOrdinal(DispList.Current.DataValue.ToString(), DateType) == 0)
					break;
				dateIndex++;
			}

			S				= new AppRes();
			sb				= new StringBuilder();
			// Index 0 and any unmatched text give an empty string. Example: "Start Date Only" is
			// found at index 2, so only the filter start date is formatted into the StartOnly
			// resource.
			switch(dateIndex)
			{
				case 1:
					sb.AppendFormat(S.GetString("DateRange"),
						Filter.StartDate.ToShortDateString(),
						Filter.EndDate.ToShortDateString());
					break;
				case 2:
					sb.AppendFormat(S.GetString("StartOnly"),
						Filter.StartDate.ToShortDateString());
					break;
			}
			return sb.ToString();
		}

		//*******************************************************************
		// This method sets up the report entry fields, formatting, etc.
		//*******************************************************************
		private void SetupRptFields(XhtmlReport Rpt)
		{
			// Walks the Fields branch in tree order and adds a report column only for checked
			// nodes, so the tree order sets column order and unchecked fields are left out.
			RptField		RFld;
			NodeEnumerator	RgfEnum		= null;
			IRptField		RFile		= null;
			UltraTreeNode	CurNode		= null;

			RFile	= null;
			RFld	= null;
			RgfEnum = TreeSet.GetNodeByKey("Fields").Nodes.GetEnumerator();
			while(RgfEnum.MoveNext())
			{
				CurNode = RgfEnum.Current;
				if(CurNode.CheckedState == CheckState.Checked)
				{
					RFile				= (IRptField)CurNode.Tag;
					RFld				= new RptField(RFile.GetDbFieldName(), RFile.GetDisplayName());
					// Time and money columns are summed, right-aligned and shown with two
					// decimals; for example 7.5 is shown as "7.50".
					if(String.CompareOrdinal(RFld.FieldName, "Duration") == 0 ||
						String.CompareOrdinal(RFld.FieldName, "Amount") == 0 ||
						String.CompareOrdinal(RFld.FieldName, "BreakTime") == 0)
					{
						RFld.IsTotal	= true;
						RFld.Alignment	= FieldAlign.Right;
						RFld.FieldFormat= "n2";
						RFld.FieldType	= typeof(Double);
					}
					// Rate is formatted like money but not summed.
					if(String.CompareOrdinal(RFld.FieldName, "Rate") == 0)
					{
						RFld.Alignment		= FieldAlign.Right;
						RFld.FieldFormat	= "n2";
						RFld.FieldType		= typeof(Double);
					}

					// "d" on a DateTime gives the short date.
					if(String.CompareOrdinal(RFld.FieldName, "DateOfEntry") == 0)
					{
						RFld.FieldFormat	= "d";
						RFld.FieldType		= typeof(DateTime);
					}
					// "t" gives the short time, so start and end show only the time of day.
					if(String.CompareOrdinal(RFld.FieldName, "Start") == 0 ||
						String.CompareOrdinal(RFld.FieldName, "End") == 0)
					{
						RFld.FieldFormat	= "t";
						RFld.FieldType		= typeof(DateTime);
					}
					Rpt.RptFields.Add(RFld);
				}
			}
		}

		//*******************************************************************
		// This method sets up the expense entry fields, formatting, etc.
		//*******************************************************************
		private void SetupExpenseRptFields(XhtmlReport Rpt)
		{
			// Same walk as SetupRptFields, with formats for expense columns.
			RptField		RFld;
			NodeEnumerator	RgfEnum		= null;
			IRptField		RFile		= null;
			UltraTreeNode	CurNode		= null;

			RFile	= null;
			RFld	= null;
			RgfEnum = TreeSet.GetNodeByKey("Fields").Nodes.GetEnumerator();
			while(RgfEnum.MoveNext())
			{
				CurNode = RgfEnum.Current;
				if(CurNode.CheckedState == CheckState.Checked)
				{
					RFile					= (IRptField)CurNode.Tag;
					RFld					= new RptField(RFile.GetDbFieldName(), RFile.GetDisplayName());
					if(String.CompareOrdinal(RFld.FieldName, "Amount") == 0)
					{
						RFld.IsTotal		= true;
						RFld.Alignment		= FieldAlign.Right;
						RFld.FieldFormat	= "n2";
						RFld.FieldType		= typeof(Double);
					}
					// On an int, "d" means plain decimal digits, so a distance of 42 prints as
					// "42", unlike "d" on DateOfEntry below, which is a short date.
					if(String.CompareOrdinal(RFld.FieldName, "Distance") == 0)
					{
						RFld.IsTotal		= true;
						RFld.Alignment		= FieldAlign.Right;
						RFld.FieldFormat	= "d";
						RFld.FieldType		= typeof(int);
					}
					if(String.CompareOrdinal(RFld.FieldName, "RateAmt") == 0)
					{
						RFld.Alignment		= FieldAlign.Right;
						RFld.FieldFormat	= "n2";
						RFld.FieldType		= typeof(Double);
					}

					if(String.CompareOrdinal(RFld.FieldName, "DateOfEntry") == 0)
					{
						RFld.FieldFormat	= "d";
						RFld.FieldType		= typeof(DateTime);
					}
					if(String.CompareOrdinal(RFld.FieldName, "StartOdo") == 0 ||
						String.CompareOrdinal(RFld.FieldName, "EndOdo") == 0)
					{
						RFld.Alignment		= FieldAlign.Right;
						RFld.FieldFormat	= "d";
						RFld.FieldType		= typeof(int);
					}
					// Marked Boolean so the report treats the receipt column as a true/false
					// value.
					if(String.CompareOrdinal(RFld.FieldName, "Receipt") == 0)
					{
						RFld.FieldType		= typeof(Boolean);
					}
					Rpt.RptFields.Add(RFld);
				}
			}
		}

		//********************************************************************
		// GetInvoiceHeaderXHtml()
		//
		// This method returns the header XHTML for an invoice.
		//********************************************************************
		private string GetInvoiceHeaderXHtml(DataSet EntrySet,
			bool bShowInvoiceNumber)
		{
			// Builds the invoice-style header: the owner's name and address block, the report
			// date, an optional invoice number and a Bill To block taken from the first data row.
			SqlCeDataReader	rdOwner			= null;
			StringBuilder	sbAddress1;
			StringBuilder	sbAddress2;
			StringBuilder	sbAddress3;
			int				iLen;
			DataRow			EntryRow;
			string			ClientName		= null;
			string			ClientBillTo	= null;
			string			OutStr			= null;

			ClientName		= null;
			EntryRow		= null;
			object[]		Args = null;
			string			FinalInvoiceXhtml = null;

			rdOwner			= AppData.dbData.GetOwnerInfo();
			sbAddress1		= new StringBuilder();
			sbAddress2		= new StringBuilder();
			sbAddress3		= new StringBuilder();

			// Reads only the first owner row; columns are read by position 0 to 9 and any DBNull
			// column is skipped.
			rdOwner.Read();

			//
			// Build name and address section of header
			//
			if(!rdOwner.IsDBNull(0))
			{
				// Owner text passes through FixReservedChars before it is placed in XHTML.
				sbAddress1.Append(RptGen2.FixReservedChars(rdOwner.GetString(0)));
				sbAddress1.Append("<br />\r\n");
			}
			if(!rdOwner.IsDBNull(1))
			{
				sbAddress1.Append(RptGen2.FixReservedChars(rdOwner.GetString(1)));
			}

			if(!rdOwner.IsDBNull(2))
				sbAddress2.AppendFormat("{0}<br />\r\n",
					RptGen2.FixReservedChars(rdOwner.GetString(2)));
			if(!rdOwner.IsDBNull(3))
				sbAddress2.AppendFormat("{0}<br />\r\n",
					RptGen2.FixReservedChars(rdOwner.GetString(3)));
			// Remembers the length so a line break is added only if column 4 or 5 was written.
			// Example: 4 present and 5 null gives the column 4 text followed by "<br />"; both
			// null adds nothing.
			iLen			= sbAddress2.Length;
			if(!rdOwner.IsDBNull(4))
				sbAddress2.AppendFormat("{0}",
					RptGen2.FixReservedChars(rdOwner.GetString(4)));
			if(!rdOwner.IsDBNull(5))
				sbAddress2.AppendFormat(", {0}",
					RptGen2.FixReservedChars(rdOwner.GetString(5)));
			if(sbAddress2.Length > iLen)
				sbAddress2.Append("<br />\r\n");
			// Column 6 ends the second block with a newline but no "<br />".
			if(!rdOwner.IsDBNull(6))
				sbAddress2.AppendFormat("{0}\r\n",
					RptGen2.FixReservedChars(rdOwner.GetString(6)));
			// Phone, fax and email each get their own labelled line in the third block.
			if(!rdOwner.IsDBNull(7))
				sbAddress3.AppendFormat("Phone: {0}<br />\r\n",
					RptGen2.FixReservedChars(rdOwner.GetString(7)));
			if(!rdOwner.IsDBNull(8))
				sbAddress3.AppendFormat("Fax: {0}<br />\r\n",
					RptGen2.FixReservedChars(rdOwner.GetString(8)));
			if(!rdOwner.IsDBNull(9))
				sbAddress3.AppendFormat("Email: {0}<br />\r\n",
					RptGen2.FixReservedChars(rdOwner.GetString(9)));
			rdOwner.Close();

			// Bill To values default to empty; the client name and optional BillTo come from the
			// first row only.
			ClientBillTo	= string.Empty;
			ClientName		= string.Empty;
			if(EntrySet.Tables[0].Rows.Count > 0)
			{
				EntryRow	= EntrySet.Tables[0].Rows[0];

				if(!Convert.IsDBNull(EntryRow["BillTo"]))
					ClientBillTo	= EntryRow["BillTo"].ToString();
				ClientName		= EntryRow["Client"].ToString();
			}

			// Two templates differ only in the invoice number cell: 7 arguments with it, 6
			// without. Values are passed as format arguments, so braces in them are printed as
			// they are; the templates themselves may hold no braces except placeholders.
			if(bShowInvoiceNumber)
			{
				Args		= new object[7];
				Args[0]		= sbAddress1.ToString();
				// The "Date" node exists in invoice, mileage and expense trees, the only reports
				// that build this header.
				Args[1]		= TreeSet.GetNodeByKey("Date").Text;
				Args[2]		= sbAddress2.ToString();
				Args[3]		= RptGen2.FixReservedChars(TreeSet.GetNodeByKey("Invoice").Text);
				Args[4]		= sbAddress3.ToString();
				Args[5]		= ClientBillTo;
				Args[6]		= ClientName;

				OutStr =
					"<table id=\"table1\" cellspacing=\"0\" cellpadding=\"0\" width=\"100%\" border=\"0\">" +
					" <tr>" +
					" <td valign=\"top\">{0}</td>" +
					" <td valign=\"top\">Date: {1}</td>" +
					" </tr>" +
					" <tr>" +
					" <td valign=\"top\">{2}</td>" +
					" <td valign=\"top\">Invoice Number: {3}</td>" +
					" </tr>" +
					" <tr>" +
					" <td valign=\"top\">{4}</td>" +
					" <td valign=\"top\"></td>" +
					" </tr>" +
					" </table>" +
					" <p>" +
					" <b>Bill To:</b><br />" +
					" {5}<br />" +
					" {6}" +
					" </p>";

				FinalInvoiceXhtml = String.Format(OutStr, Args);
			}
			else
			{
				Args		= new object[6];
				Args[0]		= sbAddress1.ToString();
				Args[1]		= TreeSet.GetNodeByKey("Date").Text;
				Args[2]		= sbAddress2.ToString();
				Args[3]		= sbAddress3.ToString();
				Args[4]		= ClientBillTo;
				Args[5]		= ClientName;

				OutStr =
					"<table id=\"table1\" cellspacing=\"0\" cellpadding=\"0\" width=\"100%\" border=\"0\">" +
					" <tr>" +
					" <td valign=\"top\">{0}</td>" +
					" <td valign=\"top\">Date: {1}</td>" +
					" </tr>" +
					" <tr>" +
					" <td valign=\"top\">{2}</td>" +
					" <td valign=\"top\"></td>" +
					" </tr>" +
					" <tr>" +
					" <td valign=\"top\">{3}</td>" +
					" <td valign=\"top\"></td>" +
					" </tr>" +
					" </table>" +
					" <p>" +
					" <b>Bill To:</b><br />" +
					" {4}<br />" +
					" {5}" +
					" </p>";

                FinalInvoiceXhtml = String.Format(OutStr, Args);
			}

			return FinalInvoiceXhtml;
		}
		#endregion
		#endregion
		#region Get Field Options

		/// <summary>
		/// Writes each node's check state back into its field object and returns every field,
		/// checked or not, in tree order; the Save buttons store this list so order and visibility
		/// persist.
		/// </summary>
		public ArrayList GetFieldSettings()
		{
			NodeEnumerator	ndList;
			ArrayList		OutList		= null;
			IRptField		RFile		= null;
			UltraTreeNode	Node		= null;

			OutList						= new ArrayList();
			ndList						= TreeSet.GetNodeByKey("Fields").Nodes.GetEnumerator();
			while(ndList.MoveNext())
			{
				Node					= ndList.Current;
				RFile					= (IRptField)Node.Tag;
				RFile.ShowField(((Node.CheckedState == CheckState.Checked)?true:false));
				OutList.Add(RFile);
			}
			return OutList;
		}
		#endregion
		#endregion

		#region Events
		#region UI Events

		// *********************************************************
		// Handles clicking the Browse ... button in the FileBox
		// *********************************************************
		private void FileBox_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			// Opens a save dialog in the user's Documents folder with an html default extension;
			// on OK the chosen path fills FileBox and Finish is enabled.
			FileDlgSupport.SaveFileDialog	FileDlg;
			AppRes			S		= null;

			S			= new AppRes();
			FileDlg		= new FileDlgSupport.SaveFileDialog();

			FileDlg.InitialDirectory	= Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			FileDlg.DefaultExt			= "html";
			FileDlg.Filter				= S.GetString("HtmlFilter");

			// Show the modal save file dialog.
			if(FileDlg.ShowDialog(this) == DialogResult.Cancel)
				return;

			FileBox.Text				= FileDlg.FileName;
			NextBtn.Enabled				= true;
		}

		// *********************************************************
		// Handles clicking the Next > button.
		// *********************************************************
		private void NextBtn_Click(object sender, System.EventArgs e)
		{
			AppRes			S		= null;

			// On the last tab Next acts as Finish: it writes the chosen report type to the file in
			// FileBox and closes the form, whether or not data was found.
			if(TabCtrl.SelectedTab.Index == TabCtrl.Tabs.Count -1)
			{
				switch(iReportType)
				{
					case 0:
						GenerateInvoice2(FileBox.Text);
						break;
					case 1:
						GenerateGroupBy2(FileBox.Text);
						break;
					case 2:
						GenerateTabular2(FileBox.Text);
						break;
					case 3:
						GenerateMileage(FileBox.Text);
						break;
					case 4:
						GenerateExpense(FileBox.Text);
						break;
				}
				Close();
				return;
			}

			// Otherwise moves one tab forward and allows Back.
			if(TabCtrl.SelectedTab.Index < TabCtrl.Tabs.Count -1)
			{
				TabCtrl.SelectedTab	= TabCtrl.Tabs[TabCtrl.SelectedTab.Index + 1];
				PrevBtn.Enabled		= true;
			}
			if(TabCtrl.SelectedTab.Index == TabCtrl.Tabs.Count -1)
			{
				S			= new AppRes();
				NextBtn.Text = S.GetString("FinishBtn");
			}

			// Check to see if they finished the record selection
			// screens
			if(TabCtrl.SelectedTab.Index == 1)
				OnFilter();
		}

		// *********************************************************
		// Handles clicking the Back button.
		// *********************************************************
		private void PrevBtn_Click(object sender, System.EventArgs e)
		{
			AppRes			S		= null;

			// Moves one tab back; from tab 2 this lands on tab 1, so the filter dialog reopens and
			// decides whether the wizard returns to tab 2 or tab 0.
			if(TabCtrl.SelectedTab.Index > 0)
			{
				TabCtrl.SelectedTab	= TabCtrl.Tabs[TabCtrl.SelectedTab.Index - 1];
				NextBtn.Enabled		= true;
			}
			if(TabCtrl.SelectedTab.Index == 1)
				PrevBtn.Enabled		= false;

			if(TabCtrl.SelectedTab.Index < TabCtrl.Tabs.Count -1)
			{
				S				= new AppRes();
				NextBtn.Text	= S.GetString("NextBtn");
			}
			// Check to see if they finished the record selection
			// screens
			if(TabCtrl.SelectedTab.Index == 1)
				OnFilter();
		}

		// *********************************************************
		// Handles clicking the Load... button.
		// *********************************************************
		private void LoadBtn_Click(object sender, System.EventArgs e)
		{
			// Lets the user pick a stored definition, loads it, selects the matching list item and
			// builds its tree.
			IRptIntf			RptTmp;
			RptListForm			FrmList = null;

			FrmList				= new RptListForm(AppData);
			if(FrmList.ShowDialog(this) == DialogResult.Cancel)
				return;

			RptTmp				= AppData.dbData.LoadReport(FrmList.iReportID);
			RptTypeItem			= RptTmp;
			// The loaded definition needs a new filter, so OnFilter will start again from the
			// current period.
			Filter				= null;

			RptList.SelectedItems.Clear();
			// Selection is set in code, so RptList_Click, which would replace the Tag with a blank
			// definition and reset iReportID, is not run. The Tag holds the loaded definition that
			// Save and Save As later update.
			switch(RptTmp.GetReportType())
			{
				case IRptIntf.RptType.Invoice:
					RptList.SelectedItems.Add(RptList.Items[0]);
					LoadInvoiceOptions((RptInvoice)RptTmp);
					RptList.Items[0].Tag		= RptTmp;
					iReportType					= 0;
					break;
				case IRptIntf.RptType.GroupBy:
					RptList.SelectedItems.Add(RptList.Items[1]);
					LoadGroupByOptions((RptGroupBy)RptTmp);
					RptList.Items[1].Tag		= RptTmp;
					iReportType					= 1;
					break;
				case IRptIntf.RptType.Tabular:
					RptList.SelectedItems.Add(RptList.Items[2]);
					LoadTabularOptions((RptTabular)RptTmp);
					RptList.Items[2].Tag		= RptTmp;
					iReportType					= 2;
					break;
				case IRptIntf.RptType.MileageExpense:
					RptList.SelectedItems.Add(RptList.Items[3]);
					LoadMileageOptions((RptMileage)RptTmp);
					RptList.Items[3].Tag		= RptTmp;
					iReportType					= 3;
					break;
				case IRptIntf.RptType.GeneralExpense:
					RptList.SelectedItems.Add(RptList.Items[4]);
					LoadExpenseOptions((RptExpense)RptTmp);
					RptList.Items[4].Tag		= RptTmp;
					iReportType					= 4;

					break;
			}

			// Keeping the stored id lets Save overwrite this definition.
			iReportID											= FrmList.iReportID;
			NextBtn.Enabled										= true;
			// No tree node is selected after the rebuild, so the move buttons start disabled.
			UpBtn.Enabled = false;
			DownBtn.Enabled = false;
		}

		// *********************************************************
		// Handles clicking the Preview button.
		// *********************************************************
		private void PreviewBtn_Click(object sender, System.EventArgs e)
		{
			string			TempFile		= null;

			// GetTempFileName creates an empty file and returns its name; the report is written to
			// that name plus ".html", for example "tmp1A.tmp" becomes "tmp1A.tmp.html", so it
			// opens as HTML.
			TempFile						= Path.GetTempFileName();

			switch(iReportType)
			{
				case 0:
					GenerateInvoice2(TempFile + ".html");
					break;
				case 1:
					GenerateGroupBy2(TempFile + ".html");
					break;
				case 2:
					GenerateTabular2(TempFile + ".html");
					break;
				case 3:
					GenerateMileage(TempFile + ".html");
					break;
				case 4:
					GenerateExpense(TempFile + ".html");
					break;
			}
		}

		// *********************************************************
		// Handles clicking the Save button.
		// *********************************************************
		private void SaveBtn_Click(object sender, System.EventArgs e)
		{
			IRptIntf RptRep				= null;

			// The selected list item's Tag holds the definition being edited; UpdateSettings reads
			// the header values from the tree and SetFields stores field order and visibility
			// before the definition is written over the stored id.
			RptRep						= (IRptIntf)RptList.SelectedItems[0].Tag;
			RptRep.UpdateSettings(TreeSet);
			RptRep.SetFields(GetFieldSettings());
			AppData.dbData.UpdateReport(iReportID, RptRep);
		}

		// *********************************************************
		// Handles clicking the Save As... button.
		// *********************************************************
		private void SaveAsBtn_Click(object sender, System.EventArgs e)
		{
			IRptIntf		RptRep;
			LineEntryForm	FrmEntry		= null;
			AppRes			S				= null;

			S								= new AppRes();

			FrmEntry						= new LineEntryForm();
			// Asks for a name of at most 64 characters; Cancel stores nothing.
			FrmEntry.Initialize(S.GetString("SaveAs"), S.GetString("RptName"), string.Empty, 64);
			if(FrmEntry.ShowDialog(this) == DialogResult.Cancel)
				return;

			RptRep			= (IRptIntf)RptList.SelectedItems[0].Tag;
			RptRep.UpdateSettings(TreeSet);
			RptRep.SetFields(GetFieldSettings());
			// The new id is kept, so a later Save overwrites this new copy rather than the one
			// loaded earlier.
			iReportID		= AppData.dbData.AddReport(FrmEntry.InputText, RptRep);
		}

		// *********************************************************
		// Handles changing the tab pages.
		// *********************************************************
		private void TabCtrl_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			int				iTabIndex;

			// Load is available only on tab 0; on tab 1 Next needs a filter, and on tab 2 Finish
			// needs a file name and Save needs a stored definition.
			iTabIndex					= TabCtrl.SelectedTab.Index;
			switch(iTabIndex)
			{
				case 0:
					LoadBtn.Enabled		= true;
					break;
				case 1:
					LoadBtn.Enabled		= false;
					NextBtn.Enabled		= (Filter != null)?true:false;
					break;
				case 2:
					LoadBtn.Enabled		= false;
					NextBtn.Enabled		= (FileBox.TextLength > 0)?true:false;
					SaveBtn.Enabled		= (iReportID != -1)?true:false;
					break;
			}
		}

		// *********************************************************
		// Handles clicking on different report types
		// *********************************************************
		private void RptList_Click(object sender, System.EventArgs e)
		{
			// Clicking a report type starts a new, blank definition of that type, even if the same
			// item was already chosen, and drops any filter and stored id.
			RptExpense		REx				= null;
			RptMileage		RMil			= null;
			RptTabular		RTab			= null;
			RptGroupBy		RGroup			= null;
			RptInvoice		RInv			= null;
			int				iRepType;

			// A click that lands on empty space leaves the selection empty.
			if(RptList.SelectedItems.Count == 0)
			{
				return;
			}
			
			// The item key is the report type number, 0 to 4.
			iRepType						= Convert.ToInt32(RptList.SelectedItems[0].Key);
			switch(iRepType)
			{
				case 0:
					RInv						= new RptInvoice();
					RptList.SelectedItems[0].Tag = RInv;
					LoadInvoiceOptions(RInv);
					break;
				case 1:
					RGroup						= new RptGroupBy();
					RptList.SelectedItems[0].Tag = RGroup;
					LoadGroupByOptions(RGroup);
					break;
				case 2:
					RTab						= new RptTabular();
					RptList.SelectedItems[0].Tag = RTab;
					LoadTabularOptions(RTab);
					break;
				case 3:
					RMil						= new RptMileage();
					RptList.SelectedItems[0].Tag = RMil;
					LoadMileageOptions(RMil);
					break;
				case 4:
					REx							= new RptExpense();
					RptList.SelectedItems[0].Tag = REx;
					LoadExpenseOptions(REx);
					break;
				// An unexpected key leaves the wizard unable to go on.
				default:
					NextBtn.Enabled				= false;
					return;
			}

			iReportType							= iRepType;
			// Read back from the Tag just set, so RptTypeItem and the list item refer to the same
			// definition.
			RptTypeItem							= (IRptIntf)RptList.SelectedItems[0].Tag;
			NextBtn.Enabled						= true;
			UpBtn.Enabled = false;
			DownBtn.Enabled = false;
			iReportID							= -1;
			Filter								= null;
		}

		// *********************************************************
		// Handles selectnig a filed
		// *********************************************************
		private void TreeSet_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			// Starts label editing as soon as an editable value node is selected, and sets Up/Down
			// from the node's place in the Fields branch.
			UltraTreeNode	ThisNode;
			UltraTreeNode	ParentNode		= null;

			if(e.NewSelections.Count == 0)
				return;

			ThisNode						= e.NewSelections[0];
			ParentNode						= e.NewSelections[0].Parent;
			// Only value nodes have LabelEdit set to true, so headers and field nodes are never
			// edited.
			if(ThisNode.LabelEditResolved)
				ThisNode.BeginEdit();

			if(ParentNode == null)
				return;

			// Check to see if the selected items parent is
			// field list that we need to move the item
			if(string.Compare(ParentNode.Key, "Fields") == 0)
			{
				// Example with fields A, B, C: selecting A allows only Down, C only Up, and B
				// both.
				if(ThisNode == ParentNode.Nodes[0])
				{
					UpBtn.Enabled = false;
					DownBtn.Enabled = true;
				}
				else
					if(ThisNode == ParentNode.Nodes[ParentNode.Nodes.Count - 1])
					{
						UpBtn.Enabled = true;
						DownBtn.Enabled = false;
					}
					else
					{
						UpBtn.Enabled = true;
						DownBtn.Enabled = true;
					}
			}
			else
			{
				UpBtn.Enabled = false;
				DownBtn.Enabled = false;
			}

		}


		// *********************************************************
		// Handles clicking on the Check box to show/hide fields.
		// *********************************************************
		private void TreeSet_BeforeCheck(object sender, Infragistics.Win.UltraWinTree.BeforeCheckEventArgs e)
		{
			// Header nodes have no Tag and pass through; a required field's box cannot be toggled,
			// so required fields always stay in the report.
			IRptField		Fld = null;

			Fld				= (IRptField)e.TreeNode.Tag;
			if(Fld != null)
				if(Fld.IsRequired())
					e.Cancel= true;
		}

		// *********************************************************
		// Handles clicking the Up button.
		// *********************************************************
		private void UpBtn_Click(object sender, System.EventArgs e)
		{
			UltraTreeNode	CurNode = null;
			UltraTreeNode	ParentNode = null;

			// Moves the selected field one place up by removing it and inserting it at its old
			// index minus one; Up is enabled only for field nodes below the first.
			CurNode						= TreeSet.SelectedNodes[0];
			ParentNode					= TreeSet.SelectedNodes[0].Parent;
			int iIndex					= CurNode.Index;
			ParentNode.Nodes.Remove(CurNode);
			ParentNode.Nodes.Insert(iIndex - 1, CurNode);
			// Reselects the moved node so it stays the target of the next Up or Down click.
			CurNode.Selected			= true;
		}

		// *********************************************************
		// Handles clicking the Down button.
		// *********************************************************
		private void DownBtn_Click(object sender, System.EventArgs e)
		{
			UltraTreeNode	CurNode = null;
			UltraTreeNode	ParentNode = null;

			// After removal the later nodes shift up by one, so inserting at the old index plus
			// one puts the node just after its former next neighbour. Example: A, B, C with A
			// selected becomes B, C, then B, A, C.
			CurNode						= TreeSet.SelectedNodes[0];
			ParentNode					= TreeSet.SelectedNodes[0].Parent;
			int iIndex					= CurNode.Index;
			ParentNode.Nodes.Remove(CurNode);
			ParentNode.Nodes.Insert(iIndex + 1, CurNode);
			CurNode.Selected			= true;
		}

		// *********************************************************
		// Handles changing the report FileBox text
		// *********************************************************
		private void FileBox_TextChanged(object sender, System.EventArgs e)
		{
			// Finish depends only on the box being non-empty; the path itself is not checked here.
			NextBtn.Enabled = (FileBox.TextLength > 0)?true:false;
		}

		// *********************************************************
		// Handles before collapsing the tree nodes
		// *********************************************************
		private void TreeSet_BeforeCollapse(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
		{
			// Every collapse is cancelled, so the header and field branches stay open.
			e.Cancel = true;
		}

		// *********************************************************
		// Handles loading the reprot form to the list of available
		// reports.
		// *********************************************************
		private void ReportForm_Load(object sender, EventArgs e)
		{
			// Creates the generator for field node keys; this must happen before any Load*Options
			// call, which only click handlers make.
			DateTime dt = DateTime.Now;
			// unchecked keeps the cast from throwing when the 64-bit tick count is cut to 32 bits.
			KeyGen = new Random(unchecked((int)(dt.Ticks)));

			Size itemSize = RptList.ItemSizeResolved;
			// Widens each icon cell by 10 pixels.
			itemSize.Width = itemSize.Width + 10;
			RptList.ViewSettingsIcons.ItemSize = itemSize;

			foreach(UltraListViewItem Item in RptList.Items)
			{
				string				strType;
				int iIndOut;

				strType			= Item.SubItems[0].Text;
				// Keys 0 to 4 are also the image indexes in RptIm.
				Item.Appearance.Image = Convert.ToInt32(Item.Key);

				// The "Type" sub-item decides the group: "0" puts Invoice, Group By List and
				// Tabular under Entry Reports, "1" puts Mileage and General under Expense Reports.
				iIndOut = Convert.ToInt32(strType);
				switch(iIndOut)
				{
                    case 0:
						Item.Group				= RptList.Groups[0];
						break;
					case 1:
						Item.Group				= RptList.Groups[1];
						break;
				}
			}
		}
		#endregion
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinListView.UltraListViewGroup ultraListViewGroup1 = new Infragistics.Win.UltraWinListView.UltraListViewGroup();
			Infragistics.Win.UltraWinListView.UltraListViewGroup ultraListViewGroup2 = new Infragistics.Win.UltraWinListView.UltraListViewGroup();
			Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem1 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Invoice", new Infragistics.Win.UltraWinListView.UltraListViewSubItem[] {
																																												  new Infragistics.Win.UltraWinListView.UltraListViewSubItem("0", null)}, null);
			Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem2 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Group By List", new Infragistics.Win.UltraWinListView.UltraListViewSubItem[] {
																																													   new Infragistics.Win.UltraWinListView.UltraListViewSubItem("0", null)}, null);
			Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem3 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Tabular", new Infragistics.Win.UltraWinListView.UltraListViewSubItem[] {
																																												new Infragistics.Win.UltraWinListView.UltraListViewSubItem("0", null)}, null);
			Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem4 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Mileage", new Infragistics.Win.UltraWinListView.UltraListViewSubItem[] {
																																												 new Infragistics.Win.UltraWinListView.UltraListViewSubItem("1", null)}, null);
			Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem5 = new Infragistics.Win.UltraWinListView.UltraListViewItem("General", new Infragistics.Win.UltraWinListView.UltraListViewSubItem[] {
																																												new Infragistics.Win.UltraWinListView.UltraListViewSubItem("1", null)}, null);
			Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Type");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportForm));
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton("Browse");
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.RptList = new Infragistics.Win.UltraWinListView.UltraListView();
			this.RptIm = new System.Windows.Forms.ImageList(this.components);
			this.DownBtn = new System.Windows.Forms.Button();
			this.UpBtn = new System.Windows.Forms.Button();
			this.GrpFields = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.DateDisp = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.InvDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.TreeSet = new Infragistics.Win.UltraWinTree.UltraTree();
			this.TreeIm = new System.Windows.Forms.ImageList(this.components);
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.SaveAsBtn = new System.Windows.Forms.Button();
			this.SaveBtn = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.PreviewBtn = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.FileBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.HeaderCtrl = new System.Windows.Forms.FormHeader.FormHeader();
			this.TabCtrl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.LoadBtn = new System.Windows.Forms.Button();
			this.PrevBtn = new System.Windows.Forms.Button();
			this.NextBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RptList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GrpFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DateDisp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InvDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TreeSet)).BeginInit();
			this.ultraTabPageControl3.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.FileBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TabCtrl)).BeginInit();
			this.TabCtrl.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.RptList);
			this.ultraTabPageControl1.Controls.Add(this.DownBtn);
			this.ultraTabPageControl1.Controls.Add(this.UpBtn);
			this.ultraTabPageControl1.Controls.Add(this.GrpFields);
			this.ultraTabPageControl1.Controls.Add(this.DateDisp);
			this.ultraTabPageControl1.Controls.Add(this.InvDate);
			this.ultraTabPageControl1.Controls.Add(this.TreeSet);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(506, 267);
			// 
			// RptList
			// 
			ultraListViewGroup1.Text = "Entry Reports";
			ultraListViewGroup2.Text = "Expense Reports";
			this.RptList.Groups.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewGroup[] {
																										 ultraListViewGroup1,
																										 ultraListViewGroup2});
			ultraListViewItem1.Key = "0";
			ultraListViewItem2.Key = "1";
			ultraListViewItem3.Key = "2";
			ultraListViewItem4.Key = "3";
			ultraListViewItem5.Key = "4";
			this.RptList.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
																									 ultraListViewItem1,
																									 ultraListViewItem2,
																									 ultraListViewItem3,
																									 ultraListViewItem4,
																									 ultraListViewItem5});
			this.RptList.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
			this.RptList.ItemSettings.HideSelection = false;
			this.RptList.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
			this.RptList.Location = new System.Drawing.Point(12, 0);
			this.RptList.Name = "RptList";
			this.RptList.Size = new System.Drawing.Size(153, 264);
			ultraListViewSubItemColumn1.Key = "Type";
			this.RptList.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
																														ultraListViewSubItemColumn1});
			this.RptList.TabIndex = 0;
			this.RptList.ViewSettingsIcons.Alignment = Infragistics.Win.UltraWinListView.ItemAlignment.Default;
			this.RptList.ViewSettingsIcons.ImageList = this.RptIm;
			this.RptList.Click += new System.EventHandler(this.RptList_Click);
			// 
			// RptIm
			// 
			this.RptIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("RptIm.ImageStream")));
			this.RptIm.TransparentColor = System.Drawing.Color.Transparent;
			this.RptIm.Images.SetKeyName(0, "InvoiceLarge.ico");
			this.RptIm.Images.SetKeyName(1, "ReportLarge.ico");
			this.RptIm.Images.SetKeyName(2, "TabularLarge.ico");
			this.RptIm.Images.SetKeyName(3, "MileageLarge.ico");
			this.RptIm.Images.SetKeyName(4, "ExpenseIcon.ico");
			// 
			// DownBtn
			// 
			this.DownBtn.Enabled = false;
			this.DownBtn.Image = ((System.Drawing.Image)(resources.GetObject("DownBtn.Image")));
			this.DownBtn.Location = new System.Drawing.Point(464, 85);
			this.DownBtn.Name = "DownBtn";
			this.DownBtn.Size = new System.Drawing.Size(28, 28);
			this.DownBtn.TabIndex = 7;
			this.DownBtn.UseVisualStyleBackColor = true;
			this.DownBtn.Click += new System.EventHandler(this.DownBtn_Click);
			// 
			// UpBtn
			// 
			this.UpBtn.Enabled = false;
			this.UpBtn.Image = ((System.Drawing.Image)(resources.GetObject("UpBtn.Image")));
			this.UpBtn.Location = new System.Drawing.Point(464, 53);
			this.UpBtn.Name = "UpBtn";
			this.UpBtn.Size = new System.Drawing.Size(28, 28);
			this.UpBtn.TabIndex = 6;
			this.UpBtn.UseVisualStyleBackColor = true;
			this.UpBtn.Click += new System.EventHandler(this.UpBtn_Click);
			// 
			// GrpFields
			// 
			this.GrpFields.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.GrpFields.Location = new System.Drawing.Point(330, 195);
			this.GrpFields.Name = "GrpFields";
			this.GrpFields.Size = new System.Drawing.Size(144, 22);
			this.GrpFields.TabIndex = 5;
			this.GrpFields.Visible = false;
			// 
			// DateDisp
			// 
			this.DateDisp.DropDownListWidth = 150;
			this.DateDisp.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem1.DataValue = "None";
			valueListItem2.DataValue = "Date Range";
			valueListItem3.DataValue = "Start Date Only";
			this.DateDisp.Items.AddRange(new Infragistics.Win.ValueListItem[] {
																				  valueListItem1,
																				  valueListItem2,
																				  valueListItem3});
			this.DateDisp.Location = new System.Drawing.Point(330, 167);
			this.DateDisp.Name = "DateDisp";
			this.DateDisp.Size = new System.Drawing.Size(144, 22);
			this.DateDisp.TabIndex = 4;
			this.DateDisp.Visible = false;
			// 
			// InvDate
			// 
			this.InvDate.Location = new System.Drawing.Point(330, 139);
			this.InvDate.Name = "InvDate";
			this.InvDate.Size = new System.Drawing.Size(144, 22);
			this.InvDate.TabIndex = 3;
			this.InvDate.Visible = false;
			// 
			// TreeSet
			// 
			this.TreeSet.ImageList = this.TreeIm;
			this.TreeSet.Location = new System.Drawing.Point(171, 0);
			this.TreeSet.Name = "TreeSet";
			this.TreeSet.Size = new System.Drawing.Size(287, 264);
			this.TreeSet.TabIndex = 1;
			this.TreeSet.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.TreeSet_AfterSelect);
			this.TreeSet.BeforeCollapse += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.TreeSet_BeforeCollapse);
			this.TreeSet.BeforeCheck += new Infragistics.Win.UltraWinTree.BeforeCheckEventHandler(this.TreeSet_BeforeCheck);
			// 
			// TreeIm
			// 
			this.TreeIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeIm.ImageStream")));
			this.TreeIm.TransparentColor = System.Drawing.Color.Transparent;
			this.TreeIm.Images.SetKeyName(0, "Folder1.ico");
			this.TreeIm.Images.SetKeyName(1, "Go.ico");
			this.TreeIm.Images.SetKeyName(2, "SmallGreenBox.ico");
			this.TreeIm.Images.SetKeyName(3, "SmallGrayBox.ico");
			this.TreeIm.Images.SetKeyName(4, "CheckedDisabled1.ico");
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(506, 267);
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.groupBox3);
			this.ultraTabPageControl3.Controls.Add(this.groupBox2);
			this.ultraTabPageControl3.Controls.Add(this.groupBox1);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(506, 267);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.SaveAsBtn);
			this.groupBox3.Controls.Add(this.SaveBtn);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Location = new System.Drawing.Point(12, 156);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(443, 74);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Save Report Definition";
			// 
			// SaveAsBtn
			// 
			this.SaveAsBtn.Location = new System.Drawing.Point(342, 26);
			this.SaveAsBtn.Name = "SaveAsBtn";
			this.SaveAsBtn.Size = new System.Drawing.Size(88, 24);
			this.SaveAsBtn.TabIndex = 2;
			this.SaveAsBtn.Text = "Save &As...";
			this.SaveAsBtn.UseVisualStyleBackColor = true;
			this.SaveAsBtn.Click += new System.EventHandler(this.SaveAsBtn_Click);
			// 
			// SaveBtn
			// 
			this.SaveBtn.Location = new System.Drawing.Point(248, 26);
			this.SaveBtn.Name = "SaveBtn";
			this.SaveBtn.Size = new System.Drawing.Size(88, 24);
			this.SaveBtn.TabIndex = 1;
			this.SaveBtn.Text = "&Save";
			this.SaveBtn.UseVisualStyleBackColor = true;
			this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(226, 33);
			this.label4.TabIndex = 0;
			this.label4.Text = "Click Save to save the loaded report. Click Save As to save the report with a new" +
				" name.";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.PreviewBtn);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Location = new System.Drawing.Point(12, 88);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(443, 62);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Preview";
			// 
			// PreviewBtn
			// 
			this.PreviewBtn.Location = new System.Drawing.Point(342, 20);
			this.PreviewBtn.Name = "PreviewBtn";
			this.PreviewBtn.Size = new System.Drawing.Size(88, 24);
			this.PreviewBtn.TabIndex = 1;
			this.PreviewBtn.Text = "Pre&view";
			this.PreviewBtn.UseVisualStyleBackColor = true;
			this.PreviewBtn.Click += new System.EventHandler(this.PreviewBtn_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(312, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Click Preview button to preview the port before saving to a file.";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.FileBox);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(12, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(443, 79);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Report Output";
			// 
			// FileBox
			// 
			editorButton1.Key = "Browse";
			editorButton1.Text = "...";
			this.FileBox.ButtonsRight.Add(editorButton1);
			this.FileBox.Location = new System.Drawing.Point(75, 41);
			this.FileBox.Name = "FileBox";
			this.FileBox.Size = new System.Drawing.Size(336, 22);
			this.FileBox.TabIndex = 2;
			this.FileBox.TextChanged += new System.EventHandler(this.FileBox_TextChanged);
			this.FileBox.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.FileBox_EditorButtonClick);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "&Filename:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(274, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter a filename and click Finish to generate the report.";
			// 
			// HeaderCtrl
			// 
			this.HeaderCtrl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.HeaderCtrl.BoundrySize = 15;
			this.HeaderCtrl.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderCtrl.Icon = null;
			this.HeaderCtrl.Image = null;
			this.HeaderCtrl.Location = new System.Drawing.Point(0, 0);
			this.HeaderCtrl.Message = "";
			this.HeaderCtrl.MessageFontStyle = System.Drawing.FontStyle.Regular;
			this.HeaderCtrl.Name = "HeaderCtrl";
			this.HeaderCtrl.Size = new System.Drawing.Size(518, 65);
			this.HeaderCtrl.TabIndex = 0;
			this.HeaderCtrl.TextStartPosition = new System.Drawing.Point(15, 15);
			this.HeaderCtrl.Title = "Report Wizard";
			this.HeaderCtrl.TitleFontStyle = System.Drawing.FontStyle.Bold;
			// 
			// TabCtrl
			// 
			this.TabCtrl.Controls.Add(this.ultraTabSharedControlsPage1);
			this.TabCtrl.Controls.Add(this.ultraTabPageControl1);
			this.TabCtrl.Controls.Add(this.ultraTabPageControl2);
			this.TabCtrl.Controls.Add(this.ultraTabPageControl3);
			this.TabCtrl.Location = new System.Drawing.Point(0, 71);
			this.TabCtrl.Name = "TabCtrl";
			this.TabCtrl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.TabCtrl.Size = new System.Drawing.Size(506, 267);
			this.TabCtrl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2003;
			this.TabCtrl.TabIndex = 1;
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Page1";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "Page2";
			ultraTab3.TabPage = this.ultraTabPageControl3;
			ultraTab3.Text = "Page3";
			this.TabCtrl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
																							  ultraTab1,
																							  ultraTab2,
																							  ultraTab3});
			this.TabCtrl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.TabCtrl_SelectedTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(506, 267);
			// 
			// LoadBtn
			// 
			this.LoadBtn.Location = new System.Drawing.Point(12, 345);
			this.LoadBtn.Name = "LoadBtn";
			this.LoadBtn.Size = new System.Drawing.Size(88, 24);
			this.LoadBtn.TabIndex = 2;
			this.LoadBtn.Text = "Load...";
			this.LoadBtn.UseVisualStyleBackColor = true;
			this.LoadBtn.Click += new System.EventHandler(this.LoadBtn_Click);
			// 
			// PrevBtn
			// 
			this.PrevBtn.Enabled = false;
			this.PrevBtn.Location = new System.Drawing.Point(221, 345);
			this.PrevBtn.Name = "PrevBtn";
			this.PrevBtn.Size = new System.Drawing.Size(88, 24);
			this.PrevBtn.TabIndex = 3;
			this.PrevBtn.Text = "< &Back";
			this.PrevBtn.UseVisualStyleBackColor = true;
			this.PrevBtn.Click += new System.EventHandler(this.PrevBtn_Click);
			// 
			// NextBtn
			// 
			this.NextBtn.Enabled = false;
			this.NextBtn.Location = new System.Drawing.Point(315, 345);
			this.NextBtn.Name = "NextBtn";
			this.NextBtn.Size = new System.Drawing.Size(88, 24);
			this.NextBtn.TabIndex = 4;
			this.NextBtn.Text = "&Next >";
			this.NextBtn.UseVisualStyleBackColor = true;
			this.NextBtn.Click += new System.EventHandler(this.NextBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(418, 345);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 5;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// ReportForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(518, 379);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.NextBtn);
			this.Controls.Add(this.PrevBtn);
			this.Controls.Add(this.LoadBtn);
			this.Controls.Add(this.TabCtrl);
			this.Controls.Add(this.HeaderCtrl);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReportForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Report...";
			this.Load += new System.EventHandler(this.ReportForm_Load);
			this.ultraTabPageControl1.ResumeLayout(false);
			this.ultraTabPageControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RptList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GrpFields)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DateDisp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InvDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TreeSet)).EndInit();
			this.ultraTabPageControl3.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.FileBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TabCtrl)).EndInit();
			this.TabCtrl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
