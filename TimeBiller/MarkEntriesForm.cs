/*
 * Two classes back the time-entry screens. MarkEntriesForm shows the caller's DataSet in a
 * read-only grid filtered to Status 1 and 2. When rows are selected, it turns their EntryID values
 * into an "EntryID IN (...)" clause and passes it to AppData.dbData to set a status or to delete.
 * XmlImport checks an XML file against Entry.xsd, collecting validation messages through
 * OnValidationError. It then stores each ITEM as an entry, along with its client, project or task,
 * contact and list values, reporting failures by message box and a false result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TimeBiller
{
	/// <summary>
	/// Dialog whose three action buttons carry DialogResult.OK, so a click runs its handler and
	/// then closes the form.
	/// </summary>
	class MarkEntriesForm : Form
	{
		private Infragistics.Win.UltraWinGrid.UltraGrid SelGrid;
		private Infragistics.Win.Misc.UltraButton BilledBtn;
		private Infragistics.Win.Misc.UltraButton PaidBtn;
		private Infragistics.Win.Misc.UltraButton DelBtn;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker PaidDate;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Bound as the grid's DataSource in the Load handler; the grid filters what it shows from
		/// this set.
		/// </summary>
		private DataSet DataFromMain;
		private CommonData AppData;

		/// <summary>
		/// References are stored before InitializeComponent so the Load handler can use them.
		/// </summary>
		public MarkEntriesForm(CommonData AppDataIn,DataSet DataIn)
		{
			DataFromMain = DataIn;
			AppData = AppDataIn;

			InitializeComponent();
		}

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

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkEntriesForm));
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			this.SelGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.BilledBtn = new Infragistics.Win.Misc.UltraButton();
			this.PaidBtn = new Infragistics.Win.Misc.UltraButton();
			this.DelBtn = new Infragistics.Win.Misc.UltraButton();
			this.label1 = new System.Windows.Forms.Label();
			this.PaidDate = new System.Windows.Forms.DateTimePicker();
			((System.ComponentModel.ISupportInitialize)(this.SelGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// SelGrid
			// 
			this.SelGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance1.TextHAlignAsString = "Left";
			this.SelGrid.DisplayLayout.CaptionAppearance = appearance1;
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
			this.SelGrid.Location = new System.Drawing.Point(13, 13);
			this.SelGrid.Name = "SelGrid";
			this.SelGrid.Size = new System.Drawing.Size(734, 393);
			this.SelGrid.TabIndex = 0;
			this.SelGrid.Text = "Select entries to be marked";
			this.SelGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.SelGrid_AfterSelectChange);
			this.SelGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.SelGrid_InitializeLayout);
			// 
			// BilledBtn
			// 
			this.BilledBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance2.Image = resources.GetObject("appearance2.Image");
			this.BilledBtn.Appearance = appearance2;
			this.BilledBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BilledBtn.Enabled = false;
			this.BilledBtn.Location = new System.Drawing.Point(13, 411);
			this.BilledBtn.Name = "BilledBtn";
			this.BilledBtn.Size = new System.Drawing.Size(118, 28);
			this.BilledBtn.TabIndex = 1;
			this.BilledBtn.Text = "Mark &Billed";
			this.BilledBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.BilledBtn.Click += new System.EventHandler(this.BilledBtn_Click);
			// 
			// PaidBtn
			// 
			this.PaidBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance3.Image = resources.GetObject("appearance3.Image");
			this.PaidBtn.Appearance = appearance3;
			this.PaidBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.PaidBtn.Enabled = false;
			this.PaidBtn.Location = new System.Drawing.Point(137, 411);
			this.PaidBtn.Name = "PaidBtn";
			this.PaidBtn.Size = new System.Drawing.Size(118, 28);
			this.PaidBtn.TabIndex = 2;
			this.PaidBtn.Text = "Mark &Paid";
			this.PaidBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.PaidBtn.Click += new System.EventHandler(this.PaidBtn_Click);
			// 
			// DelBtn
			// 
			appearance4.Image = resources.GetObject("appearance4.Image");
			this.DelBtn.Appearance = appearance4;
			this.DelBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.DelBtn.Enabled = false;
			this.DelBtn.Location = new System.Drawing.Point(629, 411);
			this.DelBtn.Name = "DelBtn";
			this.DelBtn.Size = new System.Drawing.Size(118, 28);
			this.DelBtn.TabIndex = 3;
			this.DelBtn.Text = "&Delete";
			this.DelBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(273, 418);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(95, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "&Custom paid date:";
			// 
			// PaidDate
			// 
			this.PaidDate.Checked = false;
			this.PaidDate.Location = new System.Drawing.Point(374, 413);
			this.PaidDate.Name = "PaidDate";
			this.PaidDate.ShowCheckBox = true;
			this.PaidDate.Size = new System.Drawing.Size(223, 21);
			this.PaidDate.TabIndex = 5;
			// 
			// MarkEntriesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(759, 451);
			this.Controls.Add(this.PaidDate);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.DelBtn);
			this.Controls.Add(this.PaidBtn);
			this.Controls.Add(this.BilledBtn);
			this.Controls.Add(this.SelGrid);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MarkEntriesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mark Entries...";
			this.Load += new System.EventHandler(this.MarkEntriesForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.SelGrid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Builds the clause from each selected row, e.g. rows with EntryID 4, 7 and 9 give
		/// "EntryID IN (4,7,9)". DatePaid is a SQL expression passed through as text. The early
		/// return matters, since with no rows the comma removal would delete the "(" instead.
		/// </summary>
		private void SetEntriesStatus(EntryStatus eValue, string DatePaid)
		{
			StringBuilder sb;
			SelectedRowsCollection Cells = SelGrid.Selected.Rows;
            UltraGridRow dr;

            if (Cells.Count == 0)			// no rows select
				return;

			sb = new StringBuilder("EntryID IN (");
			
			foreach (UltraGridRow dr2 in Cells) 
			{				
				dr = dr2;
				// EntryID is hidden in the grid by SelGrid_InitializeLayout, but its cell value is
				// still readable.
				sb.AppendFormat("{0},", dr.GetCellValue(SelGrid.DisplayLayout.Bands[0].Columns["EntryID"]));
			}
			
			sb.Remove(sb.Length - 1,1);		// remove trailing comma
			sb.Append(")");

			AppData.dbData.UpdateStatus(eValue,sb.ToString(),DatePaid);
		}

		/// <summary>
		/// The default text GETDATE() leaves the date to the database server's clock. Only when the
		/// picker's checkbox is ticked is the chosen value formatted with
		/// DataAccess.GetSqlDateTimeFormat and wrapped in CONVERT.
		/// </summary>
		private void PaidBtn_Click(object sender, EventArgs e)
		{
			string value = null;
			value = "GETDATE()";

			if(this.PaidDate.Checked)
			{
				DateTime dt = this.PaidDate.Value;
				value = string.Format("CONVERT(datetime,'{0}')", dt.ToString(DataAccess.GetSqlDateTimeFormat()));
			}

			SetEntriesStatus(EntryStatus.Paid,value);
		}

		private void BilledBtn_Click(object sender, EventArgs e)
		{
			// Billing passes the literal text NULL as the date expression.
			SetEntriesStatus(EntryStatus.Billed,"NULL");
		}

		/// <summary>
		/// All three buttons start disabled and are enabled together only while at least one row is
		/// selected.
		/// </summary>
		private void SelGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			SelectedRowsCollection Cells = SelGrid.Selected.Rows;

			this.BilledBtn.Enabled = (Cells.Count != 0);
			this.PaidBtn.Enabled = (Cells.Count != 0);
			this.DelBtn.Enabled = (Cells.Count != 0);
		}

		private void MarkEntriesForm_Load(object sender, EventArgs e)
		{
			// Set value list
			ValueList VList;
			// Added before DataSource is set, because binding raises InitializeLayout, which looks
			// this list up by the "RateType" key.
			VList = this.SelGrid.DisplayLayout.ValueLists.Add("RateType");
			AppData.dbData.LoadRateTypeValueList(VList);
			SelGrid.DataSource = DataFromMain;

			// Setup row filters
			this.SelGrid.DisplayLayout.Bands[0].ColumnFilters["Status"].FilterConditions.Add(FilterComparisionOperator.GreaterThanOrEqualTo, (byte)1);
			// Together with the previous condition this keeps rows where 1 ≤ Status < 3, i.e.
			// Status 1 or 2.
			this.SelGrid.DisplayLayout.Bands[0].ColumnFilters["Status"].FilterConditions.Add(FilterComparisionOperator.LessThan, (byte)3);
		}

		/// <summary>
		/// Runs when the grid binds; it hides, sizes, formats and reorders columns by key, and
		/// disables cells in every column.
		/// </summary>
		private void SelGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			UltraGridColumn Column = null;
			int StartIndex = 0;

			SelGrid.DisplayLayout.Override.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;

			// Any column changes depending on work that needs to be done like custom
			// order, etc.  This function is fired only once.

			foreach (UltraGridColumn currColumn in e.Layout.Bands[0].Columns) 
			{
				Column = currColumn;

				if(string.CompareOrdinal(Column.Key, "EntryID")==0)
					Column.Hidden = true;
				if(string.CompareOrdinal(Column.Key, "EntryDate")==0)
					Column.Hidden = true;
				if(string.CompareOrdinal(Column.Key, "Currency")==0)
					Column.Width = 55;
				if(string.CompareOrdinal(Column.Key, "Status")==0)
					Column.Hidden = true;
				if(string.CompareOrdinal(Column.Key, "Notes")==0)
				{
					Column.Hidden = true;
					Column.AllowRowFiltering = DefaultableBoolean.False;
				}

				// Time
				if(string.CompareOrdinal(Column.Key, "Start")==0)
				{
					Column.Format = "t";
					Column.Width = 60;
					// Remembered so End can be placed two positions after Start. This depends on
					// Start being enumerated before End; otherwise StartIndex is still 0 and End
					// goes to position 2.
					StartIndex = Column.Index;
				}
				if(string.CompareOrdinal(Column.Key, "End")==0)
				{
					Column.Format = "t";
					Column.Width = 60;
					Column.Header.VisiblePosition = StartIndex + 2;
				}
				if(string.CompareOrdinal(Column.Key, "EntryUpdated")==0)
					Column.Hidden = true;

				// Decimal points.  Right align.
				if(string.CompareOrdinal(Column.Key, "Rate")==0)
				{
					Column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					Column.Format = "f2";
				}
				if(string.CompareOrdinal(Column.Key, "Duration")==0)
				{
					Column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					Column.Format = "f2";
				}

				if(string.CompareOrdinal(Column.Key, "Amount")==0)
				{
					Column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					Column.Format = "f2";
					// Positioned two after RateType by looking that column up directly, so
					// enumeration order does not matter here; a missing RateType column would
					// throw.
					Column.Header.VisiblePosition = e.Layout.Bands[0].Columns["RateType"].Header.VisiblePosition+2;
				}
				if(string.CompareOrdinal(Column.Key, "EntryIcon")==0)
				{
					Column.Header.Caption = string.Empty;
					Column.Header.VisiblePosition = 0;
					Column.Width = 20;
					// Draws the cell value as an image without a border shadow.
					Column.Editor = new Infragistics.Win.EmbeddableImageRenderer();
					((Infragistics.Win.EmbeddableImageRenderer) Column.Editor).DrawBorderShadow = false;
					Column.AllowRowFiltering = DefaultableBoolean.False;
				}
				if(string.CompareOrdinal(Column.Key, "RateType")==0)
				{
					Column.Header.Caption = "Rate Type";
					// Uses the list created and filled in MarkEntriesForm_Load.
					Column.ValueList = e.Layout.ValueLists["RateType"];
					Column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
				}
				if(string.CompareOrdinal(Column.Key, "Custom1")==0)
				{
					Column.Header.Caption = AppData.AppConf.Custom1Desc;
				}
				if(string.CompareOrdinal(Column.Key, "Custom2")==0)
				{
					Column.Header.Caption = AppData.AppConf.Custom2Desc;
				}
				if(string.CompareOrdinal(Column.Key, "Custom3")==0)
				{
					Column.Header.Caption = AppData.AppConf.Custom3Desc;
				}

				// Set activation.
				Column.CellActivation = Activation.Disabled;
			}
		}

		/// <summary>
		/// Asks for confirmation first, with No as the default button, then builds the same EntryID
		/// IN clause as SetEntriesStatus and deletes.
		/// </summary>
		private void DelBtn_Click(object sender, EventArgs e)
		{
			StringBuilder sb;
			SelectedRowsCollection Cells = SelGrid.Selected.Rows;
			AppRes Resources;

            if (Cells.Count == 0)			// no rows select
				return;

			Resources = new AppRes();
			if(MessageBox.Show(Resources.GetString("DelEntries"),Application.SafeTopLevelCaptionFormat,MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2)==DialogResult.No)
				return;

			sb = new StringBuilder("EntryID IN (");

			foreach (UltraGridRow dr in Cells) 
			{
				sb.AppendFormat("{0},", dr.GetCellValue(SelGrid.DisplayLayout.Bands[0].Columns["EntryID"]));
			}
			
			sb.Remove(sb.Length - 1,1);		// remove trailing comma
			sb.Append(")");

			AppData.dbData.DeleteEntries(sb.ToString());
		}
	}

	/// <summary>
	/// Imports entries from an XML file; one instance can be reused since ImportData resets the
	/// error buffer.
	/// </summary>
	class XmlImport
	{
		/// <summary>
		/// Filled by OnValidationError during load and reset at the start of each ImportData call.
		/// </summary>
		private StringBuilder ValidateErr;

		public class InvalidFormatException : Exception
		{
			public InvalidFormatException() {}
		}

		public XmlImport()
		{
		}

		/// <summary>
		/// Returns false after showing a message on any schema, validation, format or other error.
		/// It returns true otherwise, including when the root is not ITEMS and nothing is imported.
		/// </summary>
		public bool ImportData(CommonData AppData,string Filename)
		{
			System.Xml.XmlReaderSettings settings = null;
			System.Xml.XmlDocument doc=null;
            AppRes Resources = null;
            System.Xml.XmlReader reader = null;
            MsgForm msgform = null;
            RtfConverter RtfConv = null;
            System.Xml.XmlElement root = null;
            System.Xml.XmlNodeList items = null;
			System.Collections.IEnumerator ienum = null;
			System.Xml.XmlNode curItem=null;
			DataRec NewRec = null;
			string NoteText = null;
			System.IO.MemoryStream Stream = null;
			int ClientID;

			byte[] Bytes=null;

			// Attempt to open and read an XML file.
			ValidateErr = new StringBuilder();
			System.Xml.Schema.XmlSchemaSet sc = new System.Xml.Schema.XmlSchemaSet();

			// Load schema
			try
			{
				StringBuilder filepath = new StringBuilder(System.Windows.Forms.Application.StartupPath);
				filepath.Append("\\Entry.xsd");
				// Loads the schema from the application's startup folder under the "entry-schema"
				// namespace; only XmlSchemaException is caught here.
				sc.Add("entry-schema", new System.Xml.XmlTextReader(filepath.ToString()));
			}
			catch(System.Xml.Schema.XmlSchemaException exc)
			{
				MessageBox.Show(exc.Message,Application.SafeTopLevelCaptionFormat,MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return false;
			}

			settings = new System.Xml.XmlReaderSettings();
			settings.ValidationType = System.Xml.ValidationType.Schema;
			settings.Schemas = sc;
			// With a handler attached, validation problems do not throw during Load; they are
			// collected and checked afterwards.
			settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(this.OnValidationError);

			try
			{
				doc = new System.Xml.XmlDocument();
				Resources = new AppRes();
				reader = System.Xml.XmlReader.Create(Filename,settings);
				doc.PreserveWhitespace = false;
				doc.Load(reader);

				// Validation errors appended to StrBuilder.
				if(ValidateErr.Length > 0)
				{
					msgform = new MsgForm();
					msgform.DisplayMsg(ValidateErr.ToString(),Resources.GetString("XmlErr"));
					return false;
				}
				
				RtfConv = new RtfConverter();

				// XML OK, now check root element
				root = doc.DocumentElement;
				if(string.CompareOrdinal(root.Name,"ITEMS")==0)
				{
					// Check version of file
					if(doc.DocumentElement.Attributes["Version"] == null)
						throw new InvalidFormatException();
					// A non-numeric Version throws FormatException, which the general catch
					// reports.
					Int32 Version = System.Convert.ToInt32(doc.DocumentElement.Attributes["Version"].Value);

					// Process entry records	
					items = doc.GetElementsByTagName("ITEM");
					ienum = items.GetEnumerator();
					while(ienum.MoveNext())
					{
						curItem = (System.Xml.XmlNode)ienum.Current;
						NewRec = new DataRec(curItem);

						// Get text and transform it for storage in DB.
						NoteText = curItem["NOTES"].InnerText;
						Stream = RtfConv.TextToStream(NoteText);
						Bytes = AppData.mInkCtrl.ConvertNoteForSave(InkSupport.InkNoteTypes.RtfRawText, Stream);
						NewRec.SetNote(Bytes.Length, Bytes);

						// Store DB data
						AppData.dbData.AddEntry(NewRec);
						// -2 marks an existing client, so its ID is looked up. Only a positive ID
						// leads to adding the project or task and the contact, while the entry
						// itself is already added.
						ClientID = AppData.dbData.AddClient(NewRec.Client);
                        if (ClientID == -2)		// Exists
							ClientID = AppData.dbData.GetClientID(NewRec.Client);
						if(ClientID > 0)
						{
							// A non-empty Project selects AddProjectTask; otherwise the task is
							// added to the client directly.
							if(NewRec.Project.Length > 0)
								AppData.dbData.AddProjectTask(ClientID, NewRec.Project, NewRec.Task);
							else
								AppData.dbData.AddTask(ClientID, NewRec.Task);
							AppData.dbData.AddContact(ClientID, NewRec.BillTo);
						}
						AppData.dbData.AddListData(ListDataType.Phase, NewRec.Phase);
						AppData.dbData.AddListData(ListDataType.Currency, NewRec.Currency);
						AppData.dbData.AddListData(ListDataType.Custom1, NewRec.Custom1);
						AppData.dbData.AddListData(ListDataType.Custom2, NewRec.Custom2);
						AppData.dbData.AddListData(ListDataType.Custom3, NewRec.Custom3);
					}
				}
			}
			catch(InvalidFormatException)
			{
				MessageBox.Show(Resources.GetString("InvalidFmtMsg"),Application.SafeTopLevelCaptionFormat,MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
                return false;
			}
			catch(Exception exc)
			{
				MessageBox.Show(exc.Message,Application.SafeTopLevelCaptionFormat,MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				// Runs on every path, including the returns inside try, so the file is released.
				if(reader != null)
					reader.Close();
			}

			return true;
		}

		public void OnValidationError(object sender, System.Xml.Schema.ValidationEventArgs args)
		{
			// One message per line, so several schema errors appear as a list in MsgForm.
			ValidateErr.AppendFormat("{0}\r\n", args.Message);
		}
	}
}
