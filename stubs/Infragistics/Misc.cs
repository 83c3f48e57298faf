// Stand-in for Infragistics.Win.Misc: UltraButton on a Button, UltraLabel on a Label.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public partial class UltraButton : Button
	{
		private Appearance appearance;

		public Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				if (value == null)
					return;
				value.ApplyTo(this);
				this.Image = value.GetImage(this.ImageList);
				if (this.Image != null)
				{
					this.ImageAlign = value.ImageHAlign == HAlign.Right ? ContentAlignment.MiddleRight
						: value.ImageHAlign == HAlign.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
					this.TextImageRelation = TextImageRelation.ImageBeforeText;
				}
				this.TextAlign = value.GetTextAlign(this.TextAlign);
			}
		}

		/// <summary>
		/// Stored only: the button never changes its look on hover here, unlike Infragistics, which
		/// hot-tracks when these allow it.
		/// </summary>
		public bool HotTracking { get; set; }
		public DefaultableBoolean UseHotTracking { get; set; }
	}

	public partial class UltraLabel : Label
	{
		private Appearance appearance;
		private UIElementBorderStyle borderStyleOuter;

		public Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				if (value == null)
					return;
				value.ApplyTo(this);
				this.TextAlign = value.GetTextAlign(ContentAlignment.TopLeft);
				this.Invalidate();
			}
		}

		public UIElementBorderStyle BorderStyleOuter
		{
			get { return this.borderStyleOuter; }
			set { this.borderStyleOuter = value; this.Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			AppearanceBase app = this.appearance;
			if (app != null && app.BackGradientStyle == GradientStyle.Vertical && !app.BackColor.IsEmpty && !app.BackColor2.IsEmpty
				&& this.Width > 0 && this.Height > 0)
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, app.BackColor, app.BackColor2, LinearGradientMode.Vertical))
					e.Graphics.FillRectangle(brush, this.ClientRectangle);
			}
			else
				base.OnPaintBackground(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Only Solid draws a border here; other styles draw none, whereas Infragistics draws
			// each style.
			if (this.borderStyleOuter == UIElementBorderStyle.Solid)
			{
				Color color = this.appearance != null && !this.appearance.BorderColor.IsEmpty ? this.appearance.BorderColor : this.ForeColor;
				using (Pen pen = new Pen(color))
					e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
			}
		}
	}
}
