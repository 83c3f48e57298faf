/*
 * Shows a dialog where billing rates are edited in a two-level tree. The root node holds the
 * default rates and each client has its own node, with that client's rates as child nodes.
 * LoadData rebuilds the tree through two callbacks: GetClient adds the client nodes, then
 * PopulateRate adds rate nodes under whichever node CurClient holds. The Add, Update and Delete
 * buttons turn the Type, Description and Rate editors into RateRec objects and write them to
 * AppData.dbData. The tree node is changed only after the database call, and for Delete and Update
 * only when that call returns true. When the window message given to the constructor arrives, the
 * whole tree is reloaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Drawing;

namespace TimeBiller
{
	/// <summary>
	/// This form gets billing rate information.
	/// </summary>
	internal class SetRateForm : Form
	{
		#region Members

		/// <summary>
		/// Top-level nodes use image 0 and carry an int client ID in Tag; child nodes carry their
		/// RateRec in Tag.
		/// </summary>
		private System.Windows.Forms.TreeView TreeList;
		/// <summary>
		/// Image 0 marks client nodes; rate nodes and combo items use the rate type value plus one.
		/// </summary>
		private System.Windows.Forms.ImageList TreeIm;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox DescBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox TypeList;
		private System.Windows.Forms.Button UpdateBtn;
		private System.Windows.Forms.Button AddBtn;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor RateBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button CloseBtn;
		private System.Windows.Forms.Button DelBtn;
		private System.Windows.Forms.ErrorProvider ErrPr;
		private System.ComponentModel.IContainer components;
		private CommonData AppData;
		/// <summary>
		/// Cached brush for combo item text, rebuilt only when the item's fore colour changes, and
		/// disposed in Dispose.
		/// </summary>
		private SolidBrush ComboBrush;
		/// <summary>
		/// The node that AddRateToTree adds rates under; it must be set by the LoadData loop or by
		/// GetClientID before each add.
		/// </summary>
		private TreeNode CurClient;
		private int iMsgDataChg;
		#endregion
		#region Implementation

		/// <summary>
		/// The container and the cached brush are released only when disposing; the finally block
		/// makes sure the base still disposes if either of them throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if(disposing)
            {
                try
                {
                    if(components != null)
                    {
                        components.Dispose();
                    }
                    if(ComboBrush != null)
                    {
                        ComboBrush.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }	
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(SetRateForm));
			this.TreeList = new System.Windows.Forms.TreeView();
			this.TreeIm = new System.Windows.Forms.ImageList(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.UpdateBtn = new System.Windows.Forms.Button();
			this.AddBtn = new System.Windows.Forms.Button();
			this.RateBox = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.label3 = new System.Windows.Forms.Label();
			this.DescBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.TypeList = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.CloseBtn = new System.Windows.Forms.Button();
			this.DelBtn = new System.Windows.Forms.Button();
			this.ErrPr = new System.Windows.Forms.ErrorProvider(this.components);
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RateBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrPr)).BeginInit();
			this.SuspendLayout();
			// 
			// TreeList
			// 
			this.TreeList.HideSelection = false;
			this.TreeList.ImageIndex = 0;
			this.TreeList.ImageList = this.TreeIm;
			this.TreeList.Location = new System.Drawing.Point(13, 13);
			this.TreeList.Name = "TreeList";
			this.TreeList.SelectedImageIndex = 0;
			this.TreeList.Size = new System.Drawing.Size(402, 354);
			this.TreeList.TabIndex = 0;
			this.TreeList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeList_AfterSelect);
			// 
			// TreeIm
			// 
			this.TreeIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeIm.ImageStream")));
			this.TreeIm.TransparentColor = System.Drawing.Color.Transparent;
			this.TreeIm.Images.SetKeyName(0, "People.ico");
			this.TreeIm.Images.SetKeyName(1, "NormRate.ico");
			this.TreeIm.Images.SetKeyName(2, "OverRate.ico");
			this.TreeIm.Images.SetKeyName(3, "WeekendRate.ico");
			this.TreeIm.Images.SetKeyName(4, "FixedRate.ico");
			this.TreeIm.Images.SetKeyName(5, "DiscountRate.ico");
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.UpdateBtn);
			this.groupBox1.Controls.Add(this.AddBtn);
			this.groupBox1.Controls.Add(this.RateBox);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.DescBox);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.TypeList);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(13, 372);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(402, 109);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Rate";
			// 
			// UpdateBtn
			// 
			this.UpdateBtn.Location = new System.Drawing.Point(294, 45);
			this.UpdateBtn.Name = "UpdateBtn";
			this.UpdateBtn.Size = new System.Drawing.Size(88, 24);
			this.UpdateBtn.TabIndex = 7;
			this.UpdateBtn.Text = "&Update";
			this.UpdateBtn.UseVisualStyleBackColor = true;
			this.UpdateBtn.Click += new System.EventHandler(this.UpdateBtn_Click);
			// 
			// AddBtn
			// 
			this.AddBtn.Location = new System.Drawing.Point(294, 18);
			this.AddBtn.Name = "AddBtn";
			this.AddBtn.Size = new System.Drawing.Size(88, 24);
			this.AddBtn.TabIndex = 6;
			this.AddBtn.Text = "&Add";
			this.AddBtn.UseVisualStyleBackColor = true;
			this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
			// 
			// RateBox
			// 
			this.RateBox.Location = new System.Drawing.Point(77, 77);
			this.RateBox.Name = "RateBox";
			this.RateBox.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.RateBox.Size = new System.Drawing.Size(109, 22);
			this.RateBox.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
			this.RateBox.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 81);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(34, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "&Rate:";
			// 
			// DescBox
			// 
			this.DescBox.Location = new System.Drawing.Point(77, 50);
			this.DescBox.MaxLength = 128;
			this.DescBox.Name = "DescBox";
			this.DescBox.Size = new System.Drawing.Size(198, 21);
			this.DescBox.TabIndex = 3;
			this.DescBox.Validating += new System.ComponentModel.CancelEventHandler(this.DescBox_Validating);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 53);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "&Description:";
			// 
			// TypeList
			// 
			this.TypeList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.TypeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TypeList.FormattingEnabled = true;
			this.TypeList.ItemHeight = 20;
			this.TypeList.Location = new System.Drawing.Point(77, 18);
			this.TypeList.Name = "TypeList";
			this.TypeList.Size = new System.Drawing.Size(143, 26);
			this.TypeList.TabIndex = 1;
			this.TypeList.Validating += new System.ComponentModel.CancelEventHandler(this.TypeList_Validating);
			this.TypeList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.TypeList_MeasureItem);
			this.TypeList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TypeList_DrawItem);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Type:";
			// 
			// CloseBtn
			// 
			this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseBtn.Location = new System.Drawing.Point(420, 13);
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.Size = new System.Drawing.Size(88, 24);
			this.CloseBtn.TabIndex = 7;
			this.CloseBtn.Text = "&Close";
			this.CloseBtn.UseVisualStyleBackColor = true;
			// 
			// DelBtn
			// 
			this.DelBtn.Enabled = false;
			this.DelBtn.Location = new System.Drawing.Point(420, 58);
			this.DelBtn.Name = "DelBtn";
			this.DelBtn.Size = new System.Drawing.Size(88, 24);
			this.DelBtn.TabIndex = 8;
			this.DelBtn.Text = "&Delete";
			this.DelBtn.UseVisualStyleBackColor = true;
			this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
			// 
			// ErrPr
			// 
			this.ErrPr.ContainerControl = this;
			// 
			// SetRateForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CloseBtn;
			this.ClientSize = new System.Drawing.Size(520, 495);
			this.Controls.Add(this.DelBtn);
			this.Controls.Add(this.CloseBtn);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.TreeList);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetRateForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Setup Rates...";
			this.Load += new System.EventHandler(this.SetRateForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RateBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrPr)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Reloads the tree first and then still passes the message on, so default processing is
		/// not lost.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if(m.Msg == iMsgDataChg)
			{
				LoadData();
			}
			base.WndProc(ref m);
		}
		/// <summary>
		/// This function adds a client to the tree view
		/// </summary>
		/// <param name="iID"></param>
		/// <param name="Name"></param>
		private void GetClient(int iID, string Name)
		{
			TreeNode Child = null;
			// Image index 0 is the marker that GetClientID and TreeList_AfterSelect use to tell
			// client nodes from rate nodes.
			Child = new TreeNode(Name, 0, 0);
			Child.Tag = iID;
			TreeList.Nodes.Add(Child);
		}
		/// <summary>
		/// This function populates all rate information
		/// </summary>
		/// <param name="Rec"></param>
		private void PopulateRate(RateRec Rec)
		{
			AddRateToTree(Rec);
		}
		/// <summary>
		/// This function adds rate information to a treeview
		/// </summary>
		/// <param name="Rec"></param>
		/// <returns></returns>
		private TreeNode AddRateToTree(RateRec Rec)
		{
			TreeNode Child = null;
			StringBuilder Str = null;

			Child = null;
			Str = new StringBuilder();
			Str.AppendFormat("{0} ({1:f2})", Rec.Description, Rec.GetRate());
			// The rate type plus one is used as the icon, so type 0 gets image 1 and no rate node
			// ever looks like a client. For example, a description "Std" with rate 45.5 is
			// labelled "Std (45.50)".
			Child = new TreeNode(Str.ToString(), (int)Rec.Type + 1, (int)Rec.Type + 1);
			Child.Tag = Rec;
			CurClient.Nodes.Add(Child);
			return Child;
		}
		/// <summary>
		/// This function loads the edit controls
		/// </summary>
		/// <param name="Node"></param>
		private void LoadEditCtrls(TreeNode Node)
		{
			RateRec Rec = null;

			Rec = (RateRec)Node.Tag;
			// The combo index is the rate type value, which relies on the order of the items added
			// in SetRateForm_Load.
			TypeList.SelectedIndex = (int)Rec.Type;
			DescBox.Text = Rec.Description;
			RateBox.Value = Rec.GetRate();
		}
		/// <summary>
		/// This function gets the client ID from the selected node or they parent
		/// </summary>
		/// <returns></returns>
		private int GetClientID()
		{
			TreeNode SelectedNode = null;
			int iID;

			// Expects a node to be selected; LoadData selects the root after every reload.
			SelectedNode = TreeList.SelectedNode;
			// Because the tree is two levels deep, a selected rate node's parent is always its
			// client node.
			if(SelectedNode.ImageIndex == 0)
			{
				CurClient = SelectedNode;
				iID = Convert.ToInt32(SelectedNode.Tag);
			}
			else
			{
				CurClient = SelectedNode.Parent;
				iID = Convert.ToInt32(SelectedNode.Parent.Tag);
			}
			return iID;
		}
		/// <summary>
		/// This function loads information into the tree view
		/// </summary>
		private void LoadData()
		{
			AppRes Res = null;
			TreeNode Root = null;
			DataAccess.GetClientItem DataItem = null;
			DataAccess.GetRateItem RateItem = null;

			Res = null;
			Root = null;
			DataItem = null;
			RateItem = null;
			Res = new AppRes();
			// Clearing first makes a reload replace the tree instead of adding to it.
			TreeList.Nodes.Clear();
			Root = new TreeNode(Res.GetString("DefRate"), 0, 0);
			// The root's Tag of 0 is passed as the client ID when loading its rates and when
			// adding rates under it.
			Root.Tag = 0;
			TreeList.Nodes.Add(Root);

			DataItem = new DataAccess.GetClientItem(this.GetClient);
			AppData.dbData.LoadClients(DataItem);

			RateItem = new DataAccess.GetRateItem(this.PopulateRate);
			// CurClient must be set before each Load1ClientRates call, because PopulateRate adds
			// under it. The root is included in this loop.
			foreach(TreeNode Item in TreeList.Nodes)
			{
				CurClient = Item;
				AppData.dbData.Load1ClientRates(RateItem, Convert.ToInt32(CurClient.Tag));
				CurClient.Expand();
			}

			if(TreeList.Nodes.Count > 0)
			{
				// Selecting the root raises AfterSelect, which disables Update and Delete because
				// the root has image 0.
				TreeList.SelectedNode = TreeList.Nodes[0];
			}
		}
		/// <summary>
		/// This function updates a rate record
		/// </summary>
		/// <param name="Rec"></param>
		/// <returns></returns>
		private bool UpdateRateRec(RateRec Rec)
		{
			// Also sets CurClient for AddRateToTree. On failure it focuses the first empty
			// required field, type before description, and returns false. The rate value is not
			// checked here; its lower bound comes from MinValue.
			Rec.ClientID = GetClientID();
			if(TypeList.SelectedIndex == -1)
			{
				TypeList.Focus();
			}
			else
			{
				Rec.Type = (RateRec.RateType)TypeList.SelectedIndex;
				if(DescBox.TextLength == 0)
				{
					DescBox.Focus();
				}
				else
				{
					Rec.Description = DescBox.Text;
					Rec.SetRate(Convert.ToDouble(RateBox.Value));
					return true;
				}
			}
			return false;
		}		
		#endregion
		#region Initialization

		/// <summary>
		/// Constructor
		/// </summary>
		public SetRateForm(CommonData AppDataIn, int iDataMsgIn)
		{
			iMsgDataChg = iDataMsgIn;
			AppData = AppDataIn;
			InitializeComponent();
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// This function handles loading the form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetRateForm_Load(object sender, EventArgs e)
		{
			AppRes Res = null;

			// Items are added in rate-type order because the selected index is cast to RateType
			// and used to pick an icon.
			RateBox.MinValue = 0;
			Res = new AppRes();
			TypeList.Items.Add(Res.GetString("NormRate"));
			TypeList.Items.Add(Res.GetString("OverRate"));
			TypeList.Items.Add(Res.GetString("WkEndRate"));
			TypeList.Items.Add(Res.GetString("FixedRate"));
			TypeList.Items.Add(Res.GetString("DisRate"));
			LoadData();
		}
		/// <summary>
		/// This function deletes a rate
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DelBtn_Click(object sender, EventArgs e)
		{
			TreeNode Node = null;
			TreeNode ClientNode = null;
			RateRec Rec = null;

			ClientNode = null;
			Node = TreeList.SelectedNode;
			// Delete is enabled only for rate nodes, so Tag is a RateRec. The node is removed only
			// if the database reports success.
			Rec = (RateRec)Node.Tag;
			if(AppData.dbData.DeleteRate(Rec.RecID))
			{
				ClientNode = Node.Parent;
				ClientNode.Nodes.Remove(Node);
			}
		}
		/// <summary>
		/// This function adds a rate
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AddBtn_Click(object sender, EventArgs e)
		{
			RateRec Rec = null;
			TreeNode Node = null;
		
			Rec = new RateRec();
			if(UpdateRateRec(Rec) == false)
			{
				return;
			}
			// The database assigns the record ID, which is stored before the record becomes the
			// node's Tag.
			Rec.RecID = AppData.dbData.AddRate(Rec);
			Node = AddRateToTree(Rec);
			// Selecting the new node raises AfterSelect, which reloads the editors from it.
			Node.EnsureVisible();
			TreeList.SelectedNode = Node;
		}
		/// <summary>
		/// This function updates a rate
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UpdateBtn_Click(object sender, EventArgs e)
		{
			RateRec Rec = null;
			TreeNode Node = null;
			StringBuilder Str = null;
			RateRec OldRate = null;

			Rec = null;
			Node = TreeList.SelectedNode;
			// Builds a new record but keeps the old RecID, so the existing row is replaced. The
			// node's Tag and label change only if UpdateRate returns true.
			Rec = new RateRec();
			Str = null;
			OldRate = (RateRec)(Node.Tag);
			if(UpdateRateRec(Rec) == false)
			{
				return;
			}
			Rec.RecID = OldRate.RecID;
			if(AppData.dbData.UpdateRate(Rec) == true)
			{
				Node.Tag = Rec;
				Str = new StringBuilder();
				Str.AppendFormat("{0} ({1:f2})", Rec.Description, Rec.GetRate());
				Node.Text = Str.ToString();
			}
		}
		/// <summary>
		/// This function processes a selected node has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeList_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Only rate nodes can be edited or deleted and loaded into the editors.
			if(e.Node.ImageIndex != 0)
			{
				UpdateBtn.Enabled = true;
				DelBtn.Enabled = true;
				LoadEditCtrls(e.Node);
			}
			else
			{
				UpdateBtn.Enabled = false;
				DelBtn.Enabled = false;
			}
			
		}
		/// <summary>
		/// This function draws the combo box control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TypeList_DrawItem(object sender, DrawItemEventArgs e)
		{
			string Txt = null;
			Brush TxtBrush = null;
			StringFormat TxtFormat = null;

			TxtBrush = null;
			TxtFormat = null;
			// Index -1 means there is no item to draw, so only the background and focus are
			// painted.
			if(e.Index == -1)
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				return;
			}
			Txt = (string)TypeList.Items[e.Index];
			e.DrawBackground();
			Rectangle R = e.Bounds;
			R.Inflate(-2, -2);
			// Uses the same plus-one image offset as the tree. The bounds are inset by 2 pixels
			// and the text starts 18 pixels right of the 16-pixel icon.
			e.Graphics.DrawImage(TreeIm.Images[e.Index + 1], R.Left, R.Top, 16, 16);
			R.X = R.X + 18;
			// The brush is reused across draws and replaced only when the colour changes.
			if(ComboBrush == null)
			{
				ComboBrush = new SolidBrush(e.ForeColor);
			}
			else
			{
				if(ComboBrush.Color != e.ForeColor)
				{
					if(ComboBrush != null) 
						((IDisposable)ComboBrush).Dispose();

					ComboBrush = new SolidBrush(e.ForeColor);
				}
			}
			// Selected items use the system highlight text colour against the highlighted
			// background.
			if((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				TxtBrush = SystemBrushes.HighlightText;
			}
			else
			{
				TxtBrush = ComboBrush;
			}
			TxtFormat = new StringFormat();
			TxtFormat.LineAlignment = StringAlignment.Center;
			RectangleF Bounds = R;
			e.Graphics.DrawString(Txt, TypeList.Font, TxtBrush, Bounds, TxtFormat);
			e.DrawFocusRectangle();
		}
		/// <summary>
		/// This function measures the combo box item
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TypeList_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			int iHt;
			string Str = null;

			Str = (string)TypeList.Items[e.Index];
			SizeF Size = e.Graphics.MeasureString(Str, TypeList.Font);
			// The height is at least 20, matching ItemHeight; the width leaves 20 pixels for the
			// icon.
			if((int)Size.Height > 20)
			{
				iHt = (int)Size.Height;
			}
			else
			{
				iHt = 20;
			}
			e.ItemHeight = iHt;
			e.ItemWidth = (int)Size.Width + 20;
		}
		/// <summary>
		/// This function processes validating the typelist combo box
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TypeList_Validating(object sender, CancelEventArgs e)
		{
			AppRes Res = null;

			// Only shows or clears the error icon; e.Cancel is never set, so focus can still leave
			// and UpdateRateRec does the real check.
			if(TypeList.SelectedIndex == -1)
			{
				Res = new AppRes();
				ErrPr.SetError(TypeList, Res.GetString("NeedType"));
			}
			else
			{
				ErrPr.SetError(TypeList, string.Empty);
			}
		}
		/// <summary>
		/// This function processes validating the desc box
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DescBox_Validating(object sender, CancelEventArgs e)
		{
			AppRes Res = null;

			// Same pattern as the type check: it flags an empty description but does not block
			// focus changes.
			if(DescBox.TextLength == 0)
			{
				Res = new AppRes();
				ErrPr.SetError(DescBox, Res.GetString("NeedDesc"));
			}
			else
			{
				ErrPr.SetError(DescBox, string.Empty);
			}
		}
		#endregion
	}
}
