/*
 * Manages the drop-down lists kept in AppData.dbData. The user picks a list type in TypeCombo, and
 * the form clears ItemList and refills it through a per-item callback from the data layer. The
 * user can then delete the selected entries, delete the whole list, or import lines from a text
 * file. TextList reads the file line by line into ImportLine, which stores each line under the
 * current type and shows it only if the store accepts it. The delete, import and reload paths all
 * read TypeCombo.Value, so InitTypeList must fill the combo before any selection is set, which the
 * Load handler does.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;

namespace TimeBiller
{
	class DropListForm : Form
	{
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor TypeCombo;
		private System.Windows.Forms.ListView ItemList;
		private System.Windows.Forms.Button CloseBtn;
		private System.Windows.Forms.Button DelBtn;
		private System.Windows.Forms.Button DelAllBtn;
		private System.Windows.Forms.Button ImpBtn;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ImageList TypeIm;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Supplied by the caller; its dbData member is the only store this form reads from or
		/// writes to.
		/// </summary>
		private CommonData AppData;

		public DropListForm(CommonData AppDataIn)
		{
			AppData = AppDataIn;

			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DropListForm));
			this.label1 = new System.Windows.Forms.Label();
			this.TypeCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.TypeIm = new System.Windows.Forms.ImageList(this.components);
			this.ItemList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.CloseBtn = new System.Windows.Forms.Button();
			this.DelBtn = new System.Windows.Forms.Button();
			this.DelAllBtn = new System.Windows.Forms.Button();
			this.ImpBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.TypeCombo)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Type:";
			// 
			// TypeCombo
			// 
			this.TypeCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.TypeCombo.ImageList = this.TypeIm;
			this.TypeCombo.Location = new System.Drawing.Point(54, 10);
			this.TypeCombo.Name = "TypeCombo";
			this.TypeCombo.Size = new System.Drawing.Size(163, 22);
			this.TypeCombo.TabIndex = 1;
			this.TypeCombo.SelectionChanged += new System.EventHandler(this.TypeCombo_SelectionChanged);
			// 
			// TypeIm
			// 
			this.TypeIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TypeIm.ImageStream")));
			this.TypeIm.TransparentColor = System.Drawing.Color.Transparent;
			this.TypeIm.Images.SetKeyName(0, "Phase.ico");
			this.TypeIm.Images.SetKeyName(1, "Currency.ico");
			this.TypeIm.Images.SetKeyName(2, "Custom1.ico");
			this.TypeIm.Images.SetKeyName(3, "Custom2.ico");
			this.TypeIm.Images.SetKeyName(4, "Custom3.ico");
			this.TypeIm.Images.SetKeyName(5, "Invoice 16 n i8.ico");
			this.TypeIm.Images.SetKeyName(6, "CategoryView.ico");
			// 
			// ItemList
			// 
			this.ItemList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.ItemList.FullRowSelect = true;
			this.ItemList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.ItemList.HideSelection = false;
			this.ItemList.Location = new System.Drawing.Point(12, 38);
			this.ItemList.Name = "ItemList";
			this.ItemList.Size = new System.Drawing.Size(286, 461);
			this.ItemList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.ItemList.TabIndex = 2;
			this.ItemList.UseCompatibleStateImageBehavior = false;
			this.ItemList.View = System.Windows.Forms.View.Details;
			this.ItemList.SelectedIndexChanged += new System.EventHandler(this.ItemList_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 260;
			// 
			// CloseBtn
			// 
			this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.CloseBtn.Location = new System.Drawing.Point(306, 10);
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.Size = new System.Drawing.Size(88, 24);
			this.CloseBtn.TabIndex = 3;
			this.CloseBtn.Text = "Close";
			this.CloseBtn.UseVisualStyleBackColor = true;
			// 
			// DelBtn
			// 
			this.DelBtn.Location = new System.Drawing.Point(306, 50);
			this.DelBtn.Name = "DelBtn";
			this.DelBtn.Size = new System.Drawing.Size(88, 24);
			this.DelBtn.TabIndex = 4;
			this.DelBtn.Text = "&Delete";
			this.DelBtn.UseVisualStyleBackColor = true;
			this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
			// 
			// DelAllBtn
			// 
			this.DelAllBtn.Location = new System.Drawing.Point(306, 80);
			this.DelAllBtn.Name = "DelAllBtn";
			this.DelAllBtn.Size = new System.Drawing.Size(88, 24);
			this.DelAllBtn.TabIndex = 5;
			this.DelAllBtn.Text = "Delete &All";
			this.DelAllBtn.UseVisualStyleBackColor = true;
			this.DelAllBtn.Click += new System.EventHandler(this.DelAllBtn_Click);
			// 
			// ImpBtn
			// 
			this.ImpBtn.Location = new System.Drawing.Point(306, 120);
			this.ImpBtn.Name = "ImpBtn";
			this.ImpBtn.Size = new System.Drawing.Size(88, 24);
			this.ImpBtn.TabIndex = 6;
			this.ImpBtn.Text = "I&mport...";
			this.ImpBtn.UseVisualStyleBackColor = true;
			this.ImpBtn.Click += new System.EventHandler(this.ImpBtn_Click);
			// 
			// DropListForm
			// 
			this.AcceptButton = this.CloseBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CloseBtn;
			this.ClientSize = new System.Drawing.Size(406, 511);
			this.Controls.Add(this.ImpBtn);
			this.Controls.Add(this.DelAllBtn);
			this.Controls.Add(this.DelBtn);
			this.Controls.Add(this.CloseBtn);
			this.Controls.Add(this.ItemList);
			this.Controls.Add(this.TypeCombo);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DropListForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Manage Drop Lists...";
			this.Load += new System.EventHandler(this.DropListForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.TypeCombo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Each entry's Appearance.Image index matches the TypeIm key order set in
		/// InitializeComponent, from 0 for Phase to 6 for Category. DataValue holds the
		/// ListDataType that the other handlers cast back from TypeCombo.Value. Calling this twice
		/// would add every entry again.
		/// </summary>
		private void InitTypeList()
		{
			Infragistics.Win.ValueListItem vl;

			vl = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance apr1 = new Infragistics.Win.Appearance();
			apr1.Image = 0;
			vl.Appearance = apr1;
			vl.DataValue = ListDataType.Phase;
			vl.DisplayText = "Phase";
			TypeCombo.Items.Add(vl);

            Infragistics.Win.ValueListItem vl1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance apr2 = new Infragistics.Win.Appearance();
			apr2.Image = 1;
			vl1.Appearance = apr2;
			vl1.DataValue = ListDataType.Currency;
			vl1.DisplayText = "Currency";
			TypeCombo.Items.Add(vl1);

            Infragistics.Win.ValueListItem vl2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance apr3 = new Infragistics.Win.Appearance();
			apr3.Image = 2;
			vl2.Appearance = apr3;
			vl2.DataValue = ListDataType.Custom1;
			vl2.DisplayText = "Custom 1";
			TypeCombo.Items.Add(vl2);

            Infragistics.Win.ValueListItem vl3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance apr4 = new Infragistics.Win.Appearance();
			apr4.Image = 3;
			vl3.Appearance = apr4;
			vl3.DataValue = ListDataType.Custom2;
			vl3.DisplayText = "Custom 2";
			TypeCombo.Items.Add(vl3);

            Infragistics.Win.ValueListItem vl4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance apr5 = new Infragistics.Win.Appearance();
			apr5.Image = 4;
			vl4.Appearance = apr5;
			vl4.DataValue = ListDataType.Custom3;
			vl4.DisplayText = "Custom 3";
			TypeCombo.Items.Add(vl4);

            Infragistics.Win.ValueListItem vl5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance apr6 = new Infragistics.Win.Appearance();
			apr6.Image = 5;
			vl5.Appearance = apr6;
			vl5.DataValue = ListDataType.Description;
			vl5.DisplayText = "Description";
			TypeCombo.Items.Add(vl5);

            Infragistics.Win.ValueListItem vl6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance apr7 = new Infragistics.Win.Appearance();
			apr7.Image = 6;
			vl6.Appearance = apr7;
			vl6.DataValue = ListDataType.Category;
			vl6.DisplayText = "Category";
			TypeCombo.Items.Add(vl6);
		}

		/// <summary>
		/// Callback for LoadListData; iTypeID is not used. Empty names are skipped, so blank stored
		/// values never show as rows.
		/// </summary>
		void GetListData(int iTypeID, string Name)
		{
			ListViewItem li = null;

			if (Name.Length == 0) return;

			li = new ListViewItem();
			li.Text = Name;
			ItemList.Items.Add(li);
		}

		void ImportLine(string ALine)
		{
			ListViewItem li = null;

			if (ALine.Length == 0) return;
			// Only a zero result from AddListData puts the line in the view, so the list shows
			// only lines the store accepted.
			if (AppData.dbData.AddListData((ListDataType)TypeCombo.Value, ALine) != 0) return;

			li = new ListViewItem();
			li.Text = ALine;
			ItemList.Items.Add(li);
		}

		#region Event Handlers
		private void DelBtn_Click(object sender, System.EventArgs e)
		{
			ArrayList sl;

			Cursor.Current = Cursors.WaitCursor;

			IEnumerator ie;
			int type = System.Convert.ToInt32(TypeCombo.Value);
			// The selection is copied first because removing rows changes SelectedItems. The first
			// pass only deletes from the store, and the second pass removes rows using this
			// snapshot.
			sl = new ArrayList(ItemList.SelectedItems);
			ie = ItemList.SelectedItems.GetEnumerator();
			try
			{
				while (ie.MoveNext())
				{
					ListViewItem li = (ListViewItem)ie.Current;
					// On the first failed delete the method returns before the removal pass, so
					// rows already deleted from the store stay visible until the type is reloaded.
					if (!AppData.dbData.DeleteListData(type, li.Text)) return;
				}
			}
			finally
			{
				IDisposable disposable1 = ie as IDisposable;
				disposable1?.Dispose();
			}
			ie = sl.GetEnumerator();
			try
			{
				while (ie.MoveNext())
				{
					ListViewItem li = (ListViewItem)ie.Current;
					ItemList.Items.Remove(li);
				}
			}
			finally
			{
				IDisposable disposable1 = ie as IDisposable;
				disposable1?.Dispose();
			}

			Cursor.Current = Cursors.Default;
		}

		private void DelAllBtn_Click(object sender, System.EventArgs e)
		{
			// ItemList is cleared only when the store reports success, so a failed delete leaves
			// the view as it was.
			if (AppData.dbData.DeleteListData(Convert.ToInt32(TypeCombo.Value)))
			{
				ItemList.Items.Clear();
			}
		}

		private void ImpBtn_Click(object sender, System.EventArgs e)
		{
			FileDlgSupport.OpenFileDialog ofd = null;
			TextList tl = null;
			AppRes ap = null;

			TextList.OnReadLine pyonreadline = null;

			ap = new AppRes();

			ofd = new FileDlgSupport.OpenFileDialog();

			ofd.CheckFileExists = true;
			ofd.DefaultExt = "txt";
			ofd.Filter = ap.GetString("TxtFilter");
			ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			// Cancelling the file dialog returns before the wait cursor is set, so no cursor reset
			// is needed.
			if (DialogResult.Cancel == ofd.ShowDialog(this)) return;

			Cursor.Current = Cursors.WaitCursor;

			tl = new TextList();
			// ImportLine reads TypeCombo.Value for every line, so the whole file goes into
			// whichever type is selected when Import is clicked.
			pyonreadline = new TextList.OnReadLine(ImportLine);

			tl.LoadTextFile(ofd.FileName, pyonreadline);

			Cursor.Current = Cursors.Default;
		}

		private void DropListForm_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			InitTypeList();

			//Triggers a list data update
			TypeCombo.SelectedIndex = 0;
			// Setting SelectedIndex may already have run the selection handler and enabled DelBtn.
			// It is disabled again because no row is selected yet.
			DelBtn.Enabled = false;

			Cursor.Current = Cursors.Default;
		}

		private void TypeCombo_SelectionChanged(object sender, System.EventArgs e)
		{
			DataAccess.GetListItem GetItem = null;

			ItemList.Items.Clear();

			GetItem = new DataAccess.GetListItem(GetListData);
			AppData.dbData.LoadListData(GetItem, (ListDataType)TypeCombo.Value);

			// ItemList_SelectedIndexChanged later makes DelBtn depend on whether a row is actually
			// selected.
			DelAllBtn.Enabled = ItemList.Items.Count > 0 ? true : false;
			DelBtn.Enabled = ItemList.Items.Count > 0 ? true : false;
		}

		private void ItemList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DelBtn.Enabled = ItemList.SelectedItems.Count > 0 ? true : false;
		}
		#endregion
	}
}

/// <summary>
/// Reads a text file into a per-line callback, or writes a list of strings to a file. It holds no
/// state between calls.
/// </summary>
class TextList
{
	//Delegates
	public delegate void OnReadLine(string ALine);

	public TextList()
	{
	
	}

	/// <summary>
	/// Reads until ReadLine returns null and passes only non-empty lines to pCall. An IOException
	/// is shown in a message box and gives false, but lines already passed to pCall stay processed.
	/// Other exception types propagate after the finally block closes the reader and stream.
	/// </summary>
	public bool LoadTextFile(string Filename, TextList.OnReadLine pCall)
	{
		FileStream file = null;
		StreamReader reader = null;
		string sLine = null;
		bool bRes = true;

		try
		{
			file = new FileStream(Filename, FileMode.Open, FileAccess.Read);
			reader = new StreamReader(file);

			sLine = reader.ReadLine();
			while (sLine != null)
			{
				if (sLine.Length > 0) pCall(sLine);
				sLine = reader.ReadLine();
			}
		}
		catch (IOException ex)
		{
			MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat,
			MessageBoxButtons.OK, MessageBoxIcon.Error);
			bRes = false;
		}
		finally
		{
			if (reader != null) reader.Close();
			if (file != null) file.Close();
		}

		return bRes;
	}

	/// <summary>
	/// FileMode.Create makes a new file or truncates an existing one, then writes each string
	/// followed by a line break. An IOException is shown in a message box and gives false, and the
	/// file may be left partly written.
	/// </summary>
	public bool WriteTextList(string Filename, List<string> TextList)
	{
		FileStream file = null;
		StreamWriter writer = null;
		string sLine = null;
		bool bRes = true;

		try
		{
			file = new FileStream(Filename, FileMode.Create, FileAccess.Write);
			writer = new StreamWriter(file);

			foreach (string line in TextList)
			{
				sLine = line;
				writer.WriteLine(sLine);
			}
		}
		catch (IOException ex)
		{
			MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat,
			MessageBoxButtons.OK, MessageBoxIcon.Error);
			bRes = false;
		}
		finally
		{
			if (writer != null) writer.Close();
			if (file != null) file.Close();
		}

		return bRes;
	}

}
