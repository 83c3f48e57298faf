/*
 * A small dialog that prompts for one line of text. The caller calls Initialize before ShowDialog
 * and reads InputText after OK; OK stays disabled while the text is blank.
 */
using System;
using System.Windows.Forms;

namespace TimeBiller
{
	/// <summary>
	/// Asks for one line of text (ReportForm's "Save As..." report name).
	/// </summary>
	internal class LineEntryForm : Form
	{
		private Label PromptLabel;
		private TextBox InputBox;
		private Button OKBtn;
		private Button CancelBtn;

		public LineEntryForm()
		{
			InitializeComponent();
		}

		public string InputText
		{
			// Leading and trailing spaces are removed, so the result matches the check that
			// enables OK.
			get { return InputBox.Text.Trim(); }
		}

		public void Initialize(string Title, string Prompt, string Text, int MaxLength)
		{
			this.Text = Title;
			PromptLabel.Text = Prompt;
			InputBox.MaxLength = MaxLength;
			// Setting Text raises TextChanged, so nonblank starting text enables OK right away.
			InputBox.Text = Text;
		}

		private void InitializeComponent()
		{
			this.PromptLabel = new System.Windows.Forms.Label();
			this.InputBox = new System.Windows.Forms.TextBox();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// PromptLabel
			// 
			this.PromptLabel.AutoSize = true;
			this.PromptLabel.Location = new System.Drawing.Point(12, 12);
			this.PromptLabel.Name = "PromptLabel";
			// 
			// InputBox
			// 
			this.InputBox.Location = new System.Drawing.Point(12, 32);
			this.InputBox.Name = "InputBox";
			this.InputBox.Size = new System.Drawing.Size(292, 20);
			this.InputBox.TabIndex = 0;
			this.InputBox.TextChanged += new System.EventHandler(this.InputBox_TextChanged);
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Enabled = false;
			this.OKBtn.Location = new System.Drawing.Point(122, 64);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 1;
			this.OKBtn.Text = "OK";
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(216, 64);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 2;
			this.CancelBtn.Text = "Cancel";
			// 
			// LineEntryForm
			// 
			this.AcceptButton = this.OKBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(316, 100);
			this.Controls.Add(this.PromptLabel);
			this.Controls.Add(this.InputBox);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LineEntryForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void InputBox_TextChanged(object sender, EventArgs e)
		{
			OKBtn.Enabled = InputBox.Text.Trim().Length > 0;
		}
	}
}
