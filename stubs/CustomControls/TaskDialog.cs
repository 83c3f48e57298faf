// Stand-in for CustomControls.TaskDialog (a wrapper of the Vista comctl32 TaskDialog): the same dialog
// drawn as a small WinForms Form. Show() returns the ButtonId of the button chosen (IDCANCEL = 2 when closed).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls.TaskDialog
{
	public enum TaskDialogIcon
	{
		None = 0,
		Warning = 1,
		Error = 2
	}

	[Flags]
	public enum TaskDialogCommonButtons
	{
		None = 0,
		Yes = 0x2,
		No = 0x4
	}

	public class TaskDialogButton
	{
		public int ButtonId { get; set; }
		public string ButtonText { get; set; }
	}

	public class TaskDialog
	{
		public string WindowTitle { get; set; }
		public string MainInstruction { get; set; }
		public string Content { get; set; }
		public string ExpandedInformation { get; set; }
		public TaskDialogIcon MainIcon { get; set; }
		public TaskDialogCommonButtons CommonButtons { get; set; }
		public TaskDialogButton[] Buttons { get; set; }
		public bool UseCommandLinks { get; set; }

		public int Show()
		{
			// The title bar's close box always works here and leaves the result at Cancel (2); the
			// comctl32 TaskDialog allows that kind of close only when the dialog has a Cancel
			// button or allows cancellation.
			int result = (int)DialogResult.Cancel;
			using (Form dlg = new Form())
			{
				dlg.Text = this.WindowTitle ?? string.Empty;
				dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
				dlg.MinimizeBox = false;
				dlg.MaximizeBox = false;
				dlg.ShowInTaskbar = false;
				dlg.StartPosition = FormStartPosition.CenterScreen;
				dlg.AutoSize = true;
				dlg.AutoSizeMode = AutoSizeMode.GrowAndShrink;

				FlowLayoutPanel body = new FlowLayoutPanel();
				body.FlowDirection = FlowDirection.TopDown;
				body.AutoSize = true;
				body.WrapContents = false;
				body.Padding = new Padding(10);
				body.Location = new Point(0, 0);

				FlowLayoutPanel head = new FlowLayoutPanel();
				head.AutoSize = true;
				head.WrapContents = false;
				Icon icon = this.MainIcon == TaskDialogIcon.Error ? SystemIcons.Error : this.MainIcon == TaskDialogIcon.Warning ? SystemIcons.Warning : null;
				if (icon != null)
					head.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Size = new Size(32, 32) });
				Label main = new Label { Text = this.MainInstruction ?? string.Empty, AutoSize = true, MaximumSize = new Size(420, 0) };
				main.Font = new Font(main.Font.FontFamily, main.Font.Size + 2, FontStyle.Bold);
				head.Controls.Add(main);
				body.Controls.Add(head);

				if (!string.IsNullOrEmpty(this.Content))
					body.Controls.Add(new Label { Text = this.Content, AutoSize = true, MaximumSize = new Size(460, 0) });
				if (!string.IsNullOrEmpty(this.ExpandedInformation))
				{
					TextBox details = new TextBox { Text = this.ExpandedInformation, ReadOnly = true, Multiline = true, Width = 460, Height = 60, Visible = false };
					// In this stub the link keeps one text and only toggles a read-only text box,
					// where comctl32 shows an expando button whose text switches between showing
					// and hiding.
					LinkLabel more = new LinkLabel { Text = "Show details", AutoSize = true };
					more.LinkClicked += (s, e) => { details.Visible = !details.Visible; };
					body.Controls.Add(more);
					body.Controls.Add(details);
				}

				// Command links are ordinary buttons stacked top to bottom here, unlike comctl32,
				// which draws them as command-link buttons with an arrow glyph.
				FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, FlowDirection = this.UseCommandLinks ? FlowDirection.TopDown : FlowDirection.LeftToRight };
				Action<int, string> addButton = (id, text) =>
				{
					Button b = new Button { Text = text, AutoSize = true };
					if (this.UseCommandLinks)
						b.MinimumSize = new Size(300, 32);
					b.Click += (s, e) => { result = id; dlg.Close(); };
					row.Controls.Add(b);
				};
				if (this.Buttons != null)
					foreach (TaskDialogButton b in this.Buttons)
						addButton(b.ButtonId, b.ButtonText);
				if ((this.CommonButtons & TaskDialogCommonButtons.Yes) != 0)
					addButton((int)DialogResult.Yes, "&Yes");
				if ((this.CommonButtons & TaskDialogCommonButtons.No) != 0)
					addButton((int)DialogResult.No, "&No");
				if (row.Controls.Count == 0)
					addButton((int)DialogResult.OK, "OK");
				body.Controls.Add(row);

				dlg.Controls.Add(body);
				dlg.ShowDialog();
			}
			return result;
		}
	}
}
