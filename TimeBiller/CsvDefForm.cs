using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace TimeBiller
{
	/// <summary>
	/// Chooses the CSV export definition: the fields (in TxtExport.CsvFields order) a CSV export writes.
	/// Definitions are kept by name in the CsvDefs table; the last one used is AppConf.CsvDefName.
	/// </summary>
	internal class CsvDefForm : Form
	{
		private Label label1;
		private ComboBox DefList;
		private CheckedListBox FieldList;
		private Button SaveBtn;
		private Button DeleteBtn;
		private Button OKBtn;
		private Button CancelBtn;
		private CommonData AppData;

		public string CurDef;

		public CsvDefForm(CommonData AppDataIn)
		{
			AppData = AppDataIn;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.DefList = new System.Windows.Forms.ComboBox();
			this.FieldList = new System.Windows.Forms.CheckedListBox();
			this.SaveBtn = new System.Windows.Forms.Button();
			this.DeleteBtn = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "&Definition:";
			// 
			// DefList
			// 
			this.DefList.Location = new System.Drawing.Point(80, 12);
			this.DefList.Name = "DefList";
			this.DefList.Size = new System.Drawing.Size(180, 21);
			this.DefList.TabIndex = 1;
			this.DefList.SelectedIndexChanged += new System.EventHandler(this.DefList_SelectedIndexChanged);
			// 
			// FieldList
			// 
			this.FieldList.CheckOnClick = true;
			this.FieldList.Location = new System.Drawing.Point(12, 44);
			this.FieldList.Name = "FieldList";
			this.FieldList.Size = new System.Drawing.Size(248, 244);
			this.FieldList.TabIndex = 2;
			// 
			// SaveBtn
			// 
			this.SaveBtn.Location = new System.Drawing.Point(272, 44);
			this.SaveBtn.Name = "SaveBtn";
			this.SaveBtn.Size = new System.Drawing.Size(88, 24);
			this.SaveBtn.TabIndex = 3;
			this.SaveBtn.Text = "&Save";
			this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
			// 
			// DeleteBtn
			// 
			this.DeleteBtn.Location = new System.Drawing.Point(272, 74);
			this.DeleteBtn.Name = "DeleteBtn";
			this.DeleteBtn.Size = new System.Drawing.Size(88, 24);
			this.DeleteBtn.TabIndex = 4;
			this.DeleteBtn.Text = "&Delete";
			this.DeleteBtn.Click += new System.EventHandler(this.DeleteBtn_Click);
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(272, 234);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 5;
			this.OKBtn.Text = "OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(272, 264);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 6;
			this.CancelBtn.Text = "Cancel";
			// 
			// CsvDefForm
			// 
			this.AcceptButton = this.OKBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(372, 300);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.DefList);
			this.Controls.Add(this.FieldList);
			this.Controls.Add(this.SaveBtn);
			this.Controls.Add(this.DeleteBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CsvDefForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CSV Export Definition";
			this.Load += new System.EventHandler(this.CsvDefForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void CsvDefForm_Load(object sender, EventArgs e)
		{
			foreach (string Field in TxtExport.CsvFields)
				FieldList.Items.Add(Field, true);
			LoadNames();
			DefList.Text = AppData.AppConf.CsvDefName;
			ShowDef(AppData.AppConf.CsvDefName);
		}

		private void LoadNames()
		{
			DataSet Ds = AppData.dbData.GetCsvDefData();

			DefList.Items.Clear();
			foreach (DataRow Row in Ds.Tables["CsvDefs"].Rows)
				DefList.Items.Add(Convert.ToString(Row["Name"]));
		}

		private void ShowDef(string Name)
		{
			string Def = null;

			if (Name != null && Name.Length > 0)
				Def = AppData.dbData.LoadCsvDef(Name);
			if (Def == null)
				return;
			Def = "," + Def + ",";
			for (int i = 0; i < FieldList.Items.Count; i++)
				FieldList.SetItemChecked(i, Def.IndexOf("," + FieldList.Items[i] + ",") >= 0);
		}

		private string GetDef()
		{
			StringBuilder Def = new StringBuilder();

			foreach (object Item in FieldList.CheckedItems)
			{
				if (Def.Length > 0)
					Def.Append(',');
				Def.Append(Item);
			}
			return Def.ToString();
		}

		private void DefList_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowDef(DefList.Text);
		}

		private void SaveBtn_Click(object sender, EventArgs e)
		{
			string Name = DefList.Text.Trim();

			if (Name.Length == 0)
				return;
			AppData.dbData.SaveCsvDef(Name, GetDef());
			LoadNames();
			DefList.Text = Name;
		}

		private void DeleteBtn_Click(object sender, EventArgs e)
		{
			string Name = DefList.Text.Trim();

			if (Name.Length == 0 || !AppData.dbData.IsCsvDefExists(Name))
				return;
			AppData.dbData.DeleteCsvDef(Name);
			LoadNames();
			DefList.Text = string.Empty;
		}

		private void OKBtn_Click(object sender, EventArgs e)
		{
			CurDef = GetDef();
			if (DefList.Text.Trim().Length > 0)
			{
				AppData.AppConf.CsvDefName = DefList.Text.Trim();
				AppData.dbData.SaveCsvDef(AppData.AppConf.CsvDefName, CurDef);
			}
		}
	}
}
