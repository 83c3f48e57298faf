using System;
using System.Collections;
using System.Windows.Forms;

namespace TimeBiller
{
	/// <summary>
	/// Archive clients: the clients (their IDs in Clients) to export, and whether to delete them after.
	/// </summary>
	internal class ArcClientForm : Form
	{
		private CheckedListBox ClientList;
		private CheckBox DeleteChk;
		private Button OKBtn;
		private Button CancelBtn;
		private CommonData AppData;
		/// <summary>
		/// Holds the client IDs in the same order as the list items; GetClient adds to both so that
		/// an index into one matches the other.
		/// </summary>
		private ArrayList ClientIDs;

		public ArrayList Clients;

		public ArcClientForm(CommonData AppDataIn)
		{
			AppData = AppDataIn;
			ClientIDs = new ArrayList();
			InitializeComponent();
		}

		public bool DeleteAfter
		{
			get { return DeleteChk.Checked; }
		}

		private void InitializeComponent()
		{
			this.ClientList = new System.Windows.Forms.CheckedListBox();
			this.DeleteChk = new System.Windows.Forms.CheckBox();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ClientList
			// 
			this.ClientList.CheckOnClick = true;
			this.ClientList.Location = new System.Drawing.Point(12, 12);
			this.ClientList.Name = "ClientList";
			this.ClientList.Size = new System.Drawing.Size(250, 214);
			this.ClientList.TabIndex = 0;
			this.ClientList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ClientList_ItemCheck);
			// 
			// DeleteChk
			// 
			this.DeleteChk.AutoSize = true;
			this.DeleteChk.Location = new System.Drawing.Point(12, 234);
			this.DeleteChk.Name = "DeleteChk";
			this.DeleteChk.TabIndex = 1;
			this.DeleteChk.Text = "&Delete the clients after archiving";
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Enabled = false;
			this.OKBtn.Location = new System.Drawing.Point(274, 12);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 2;
			this.OKBtn.Text = "OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(274, 42);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 3;
			this.CancelBtn.Text = "Cancel";
			// 
			// ArcClientForm
			// 
			this.AcceptButton = this.OKBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(374, 262);
			this.Controls.Add(this.ClientList);
			this.Controls.Add(this.DeleteChk);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ArcClientForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Archive Clients";
			this.Load += new System.EventHandler(this.ArcClientForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void GetClient(int iID, string Name)
		{
			ClientIDs.Add(iID);
			ClientList.Items.Add(Name);
		}

		private void ArcClientForm_Load(object sender, EventArgs e)
		{
			AppData.dbData.LoadClients(new DataAccess.GetClientItem(GetClient));
		}

		private void ClientList_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck fires before the state changes, so CheckedIndices still has the old count
			// and the pending change is added to it.
			OKBtn.Enabled = ClientList.CheckedIndices.Count + (e.NewValue == CheckState.Checked ? 1 : -1) > 0;
		}

		private void OKBtn_Click(object sender, EventArgs e)
		{
			Clients = new ArrayList();
			foreach (int i in ClientList.CheckedIndices)
				Clients.Add(ClientIDs[i]);
		}
	}
}
