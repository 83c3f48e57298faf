using System;
using System.Windows.Forms;

namespace TimeBiller
{
	/// <summary>
	/// Client import: what the file holds. iType 0..3 = a text list (one per line) of clients,
	/// projects, tasks or contacts for the selected client; 4 = a client structure file (.tbc).
	/// </summary>
	internal class ClientImportForm : Form
	{
		private RadioButton[] TypeBtns;
		private Button OKBtn;
		private Button CancelBtn;

		public int iType;

		public ClientImportForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			string[] Captions = { "Text list of &clients", "Text list of &projects", "Text list of &tasks",
				"Text list of c&ontacts", "Client &structure file (.tbc)" };

			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.TypeBtns = new RadioButton[Captions.Length];
			for (int i = 0; i < Captions.Length; i++)
			{
				this.TypeBtns[i] = new System.Windows.Forms.RadioButton();
				this.TypeBtns[i].AutoSize = true;
				this.TypeBtns[i].Location = new System.Drawing.Point(12, 12 + i * 24);
				this.TypeBtns[i].TabIndex = i;
				this.TypeBtns[i].Text = Captions[i];
				this.Controls.Add(this.TypeBtns[i]);
			}
			this.TypeBtns[0].Checked = true;
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(224, 12);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.Text = "OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(224, 42);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.Text = "Cancel";
			// 
			// ClientImportForm
			// 
			this.AcceptButton = this.OKBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(324, 136);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ClientImportForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// iType is set only on OK. It is the index into Captions, and Cancel leaves the previous
		/// value.
		/// </summary>
		private void OKBtn_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < TypeBtns.Length; i++)
				if (TypeBtns[i].Checked)
					iType = i;
		}
	}

	/// <summary>
	/// Client export: iType 0 = a text list of the names at the selected level; 1 = a client structure file (.tbc).
	/// </summary>
	internal class ClientExportForm : Form
	{
		private RadioButton ListBtn;
		private RadioButton StructBtn;
		private Button OKBtn;
		private Button CancelBtn;

		public int iType;

		public ClientExportForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.ListBtn = new System.Windows.Forms.RadioButton();
			this.StructBtn = new System.Windows.Forms.RadioButton();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ListBtn
			// 
			this.ListBtn.AutoSize = true;
			this.ListBtn.Checked = true;
			this.ListBtn.Location = new System.Drawing.Point(12, 12);
			this.ListBtn.TabIndex = 0;
			this.ListBtn.Text = "&Text list of the selected names";
			// 
			// StructBtn
			// 
			this.StructBtn.AutoSize = true;
			this.StructBtn.Location = new System.Drawing.Point(12, 36);
			this.StructBtn.TabIndex = 1;
			this.StructBtn.Text = "Client &structure file (.tbc)";
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(224, 12);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.Text = "OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(224, 42);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.Text = "Cancel";
			// 
			// ClientExportForm
			// 
			this.AcceptButton = this.OKBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(324, 80);
			this.Controls.Add(this.ListBtn);
			this.Controls.Add(this.StructBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ClientExportForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void OKBtn_Click(object sender, EventArgs e)
		{
			// Any state other than a checked ListBtn yields 1.
			iType = ListBtn.Checked ? 0 : 1;
		}
	}
}
