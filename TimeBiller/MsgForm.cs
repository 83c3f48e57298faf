/*
 * A modal dialog that shows a read-only, scrollable block of text under a caption, with an OK
 * button that closes it; DisplayMsg fills both and blocks until the user closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TimeBiller
{
	/// <summary>
	/// Shows a long message (such as the XML validation errors) in a scrolling box.
	/// Written from its callers (Archive.Load, MarkEntriesForm.ImportData).
	/// </summary>
	internal class MsgForm : Form
	{
		private TextBox MsgBox;
		private Button BtnOK;

		public MsgForm()
		{
			this.MsgBox = new TextBox();
			this.BtnOK = new Button();
			this.SuspendLayout();
			this.MsgBox.Multiline = true;
			this.MsgBox.ReadOnly = true;
			this.MsgBox.ScrollBars = ScrollBars.Both;
			this.MsgBox.Location = new Point(8, 8);
			this.MsgBox.Size = new Size(424, 200);
			// Anchored on all four sides, the text area grows with the form when it is resized,
			// while the OK button, anchored bottom-right, keeps to its corner.
			this.MsgBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.BtnOK.Text = "OK";
			// Giving the button a DialogResult makes a click end ShowDialog with OK without any
			// click handler, and AcceptButton lets Enter do the same.
			this.BtnOK.DialogResult = DialogResult.OK;
			this.BtnOK.Location = new Point(357, 216);
			this.BtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.AcceptButton = this.BtnOK;
			this.ClientSize = new Size(440, 248);
			this.Controls.Add(this.MsgBox);
			this.Controls.Add(this.BtnOK);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		public DialogResult DisplayMsg(string Msg, string Title)
		{
			this.Text = Title;
			this.MsgBox.Text = Msg;
			return this.ShowDialog();
		}
	}
}
