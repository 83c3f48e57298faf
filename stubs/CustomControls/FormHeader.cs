// Stand-in for System.Windows.Forms.FormHeader.FormHeader (a header banner control drawing a title,
// a message and an image or icon at the top of a dialog).
using System.Drawing;

namespace System.Windows.Forms.FormHeader
{
	public class FormHeader : UserControl
	{
		private string title = string.Empty;
		private string message = string.Empty;
		private Image image;
		private Icon icon;
		private int boundrySize = 15;
		private Point textStartPosition = new Point(15, 15);
		private FontStyle titleFontStyle = FontStyle.Bold;
		private FontStyle messageFontStyle = FontStyle.Regular;

		public FormHeader()
		{
			this.BackColor = SystemColors.Window;
			this.DoubleBuffered = true;
		}

		public string Title { get { return this.title; } set { this.title = value ?? string.Empty; this.Invalidate(); } }
		public string Message { get { return this.message; } set { this.message = value ?? string.Empty; this.Invalidate(); } }
		public Image Image { get { return this.image; } set { this.image = value; this.Invalidate(); } }
		public Icon Icon { get { return this.icon; } set { this.icon = value; this.Invalidate(); } }
		public int BoundrySize { get { return this.boundrySize; } set { this.boundrySize = value; this.Invalidate(); } }
		public Point TextStartPosition { get { return this.textStartPosition; } set { this.textStartPosition = value; this.Invalidate(); } }
		public FontStyle TitleFontStyle { get { return this.titleFontStyle; } set { this.titleFontStyle = value; this.Invalidate(); } }
		public FontStyle MessageFontStyle { get { return this.messageFontStyle; } set { this.messageFontStyle = value; this.Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int right = this.Width - this.boundrySize;
			if (this.image != null)
			{
				g.DrawImage(this.image, right - this.image.Width, (this.Height - this.image.Height) / 2);
				right -= this.image.Width + this.boundrySize;
			}
			else if (this.icon != null)
			{
				g.DrawIcon(this.icon, right - this.icon.Width, (this.Height - this.icon.Height) / 2);
				right -= this.icon.Width + this.boundrySize;
			}
			using (Font tf = new Font(this.Font, this.titleFontStyle))
			using (Font mf = new Font(this.Font, this.messageFontStyle))
			{
				int x = this.textStartPosition.X;
				int y = this.textStartPosition.Y;
				g.DrawString(this.title, tf, SystemBrushes.WindowText, x, y);
				y += (int)tf.GetHeight(g) + 2;
				g.DrawString(this.message, mf, SystemBrushes.WindowText, new RectangleF(x + this.boundrySize, y, System.Math.Max(1, right - x - this.boundrySize), this.Height - y));
			}
			g.DrawLine(SystemPens.ControlDark, 0, this.Height - 1, this.Width, this.Height - 1);
		}
	}
}
