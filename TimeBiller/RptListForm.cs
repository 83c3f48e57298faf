/*
 * Dialog that lists saved reports with their type names so the user can open one or delete it. On
 * load it builds a table of type names and asks the data layer to call GetReportNames back for
 * each report, which adds a row holding the ReportID in its Tag. OK and Delete are enabled only
 * while a row is selected, and OK leaves the chosen ID in iReportID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace TimeBiller {
	internal class RptListForm : System.Windows.Forms.Form {
		#region Variable Declarations
		private System.Windows.Forms.ListView RptList;
		private System.Windows.Forms.ImageList ListIm;
		private System.Windows.Forms.ColumnHeader NameCol;
		private System.Windows.Forms.ColumnHeader TypeCol;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button DelBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private CommonData AppData;
		/// <summary>
		/// Type names indexed by report type code 0 to 4, filled in the load handler; a code
		/// outside that range throws in GetReportNames.
		/// </summary>
		private string[] Types;
		/// <summary>
		/// Set only by OK, so the caller reads it after the dialog returns OK.
		/// </summary>
		public int iReportID;
		#endregion
		public RptListForm(CommonData AppDataIn) {
			AppData = AppDataIn;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) {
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
		private void InitializeComponent() {
			ColumnHeader[] AllColHeads = null;
			System.ComponentModel.ComponentResourceManager resources = null;
			this.components = new System.ComponentModel.Container();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(RptListForm));
			this.RptList = new System.Windows.Forms.ListView();
			this.NameCol = new System.Windows.Forms.ColumnHeader();
			this.TypeCol = new System.Windows.Forms.ColumnHeader();
			this.ListIm = new System.Windows.Forms.ImageList(this.components);
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.DelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//RptList
			AllColHeads = new ColumnHeader[2];
			AllColHeads[0] = this.NameCol;
			AllColHeads[1] = this.TypeCol;
			this.RptList.Columns.AddRange(AllColHeads);
			this.RptList.FullRowSelect = true;
			this.RptList.Location = new System.Drawing.Point(12, 12);
			this.RptList.Name = "RptList";
			this.RptList.Size = new System.Drawing.Size(418, 323);
			this.RptList.SmallImageList = this.ListIm;
			this.RptList.TabIndex = 0;
			this.RptList.UseCompatibleStateImageBehavior = false;
			this.RptList.View = System.Windows.Forms.View.Details;
			this.RptList.SelectedIndexChanged += new System.EventHandler(this.RptList_Click);
			//NameCol
			this.NameCol.Text = "Name";
			this.NameCol.Width = 257;
			//TypeCol
			this.TypeCol.Text = "Type";
			this.TypeCol.Width = 130;
			//ListIm
			this.ListIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ListIm.ImageStream")));
			this.ListIm.TransparentColor = System.Drawing.Color.Transparent;
			this.ListIm.Images.SetKeyName(0, "Report.ico");
			//OKBtn
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Enabled = false;
			this.OKBtn.Location = new System.Drawing.Point(436, 12);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 1;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			//CancelBtn
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(436, 42);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 2;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			//DelBtn
			this.DelBtn.Enabled = false;
			this.DelBtn.Location = new System.Drawing.Point(436, 90);
			this.DelBtn.Name = "DelBtn";
			this.DelBtn.Size = new System.Drawing.Size(88, 24);
			this.DelBtn.TabIndex = 3;
			this.DelBtn.Text = "Delete";
			this.DelBtn.UseVisualStyleBackColor = true;
			this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
			//RptListForm
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(537, 347);
			this.Controls.Add(this.DelBtn);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.RptList);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RptListForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Report...";
			this.Load += new System.EventHandler(this.RptListForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Callback invoked by the data layer for each stored report; the Tag keeps the ReportID as
		/// a boxed int for OK and Delete.
		/// </summary>
		public void GetReportNames(int iRptID, string Name, int iType) {
			ListViewItem NewItem = null;

			NewItem = RptList.Items.Add(Name, 0);
			NewItem.SubItems.Add(Types[iType]);
			NewItem.Tag = iRptID;
		}
		private void OKBtn_Click(object sender, System.EventArgs e) {
			iReportID = Convert.ToInt32(RptList.SelectedItems[0].Tag);
		}
		private void DelBtn_Click(object sender, System.EventArgs e) {
			// The list row is removed only when the database delete returns true. The buttons are
			// then re-evaluated, since removing the row usually leaves nothing selected.
			if (AppData.dbData.DeleteByRecID("Reports", "ReportID", Convert.ToInt64(RptList.SelectedItems[0].Tag))) {
				RptList.Items.Remove(RptList.SelectedItems[0]);
				OKBtn.Enabled = RptList.SelectedIndices.Count > 0;
				DelBtn.Enabled = OKBtn.Enabled;
			}
		}
		private void RptList_Click(object sender, System.EventArgs e) {
			DelBtn.Enabled = RptList.SelectedIndices.Count > 0;
			OKBtn.Enabled = RptList.SelectedIndices.Count > 0;
		}
		private void RptListForm_Load(object sender, System.EventArgs e) {
			AppRes ARes = null;
			string[] SNames = null;
			DataAccess.FetchReportName RptCB = null;

			ARes = new AppRes();
			SNames = new string[5];
			SNames[0] = ARes.GetString("Invoice");
			SNames[1] = ARes.GetString("GroupBy");
			SNames[2] = ARes.GetString("Tabular");
			SNames[3] = ARes.GetString("MileageExpense");
			SNames[4] = ARes.GetString("GeneralExpense");
			// Must be filled before the data layer is asked for names, because each callback
			// indexes this array.
			Types = SNames;

			RptCB = new DataAccess.FetchReportName(GetReportNames);
			AppData.dbData.GetReportNames(RptCB);

		}
	}
}
