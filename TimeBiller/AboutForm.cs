using System;
using System.Windows.Forms;

namespace TimeBiller
{
	/// <summary>
	/// Help / About: the program's name, version and copyright.
	/// </summary>
	internal class AboutForm : Form
	{
		private Label NameLabel;
		private Label VerLabel;
		private Label CopyLabel;
		private Button OKBtn;

		public AboutForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			System.Reflection.Assembly Assm = System.Reflection.Assembly.GetExecutingAssembly();
			object[] Copyright = Assm.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);

			this.NameLabel = new System.Windows.Forms.Label();
			this.VerLabel = new System.Windows.Forms.Label();
			this.CopyLabel = new System.Windows.Forms.Label();
			this.OKBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// NameLabel
			// 
			this.NameLabel.AutoSize = true;
			this.NameLabel.Font = new System.Drawing.Font(this.Font.FontFamily, 14F, System.Drawing.FontStyle.Bold);
			this.NameLabel.Location = new System.Drawing.Point(16, 16);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Text = "TimeBiller";
			// 
			// VerLabel
			// 
			this.VerLabel.AutoSize = true;
			this.VerLabel.Location = new System.Drawing.Point(16, 52);
			this.VerLabel.Name = "VerLabel";
			this.VerLabel.Text = "Version " + Assm.GetName().Version.ToString();
			// 
			// CopyLabel
			// 
			this.CopyLabel.AutoSize = true;
			this.CopyLabel.Location = new System.Drawing.Point(16, 74);
			this.CopyLabel.Name = "CopyLabel";
			this.CopyLabel.Text = Copyright.Length > 0 ? ((System.Reflection.AssemblyCopyrightAttribute)Copyright[0]).Copyright : string.Empty;
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(216, 104);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 0;
			this.OKBtn.Text = "OK";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.OKBtn;
			this.CancelButton = this.OKBtn;
			this.ClientSize = new System.Drawing.Size(320, 140);
			this.Controls.Add(this.NameLabel);
			this.Controls.Add(this.VerLabel);
			this.Controls.Add(this.CopyLabel);
			this.Controls.Add(this.OKBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About TimeBiller";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
