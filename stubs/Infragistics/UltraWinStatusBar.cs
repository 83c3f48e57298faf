// Stand-in for Infragistics.Win.UltraWinStatusBar: UltraStatusBar on a StatusStrip, its panels on status labels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	public enum PanelSizingMode { Default, Fixed, Automatic, Spring, Adjustable }
	public enum PanelStyle { Default, Text, Time, Date }

	public partial class UltraStatusPanel
	{
		internal readonly ToolStripStatusLabel Label = new ToolStripStatusLabel();
		private Appearance appearance;
		private PanelStyle style;

		public UltraStatusPanel()
		{
			this.Label.AutoSize = true;
		}

		public string Key { get; set; }
		public string Text { get { return this.Label.Text; } set { this.Label.Text = value; } }

		public Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				if (value == null)
					return;
				if (!value.BackColor.IsEmpty) this.Label.BackColor = value.BackColor;
				if (!value.ForeColor.IsEmpty) this.Label.ForeColor = value.ForeColor;
				this.Label.TextAlign = value.GetTextAlign(ContentAlignment.MiddleLeft);
			}
		}

		public Size Padding
		{
			get { return new Size(this.Label.Padding.Left, this.Label.Padding.Top); }
			set { this.Label.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); }
		}

		public PanelSizingMode SizingMode
		{
			get { return this.Label.Spring ? PanelSizingMode.Spring : this.Label.AutoSize ? PanelSizingMode.Automatic : PanelSizingMode.Fixed; }
			set
			{
				this.Label.Spring = value == PanelSizingMode.Spring;
				// Adjustable, like Fixed, gives a label of fixed width here, so the getter reports
				// Fixed for it, whereas Infragistics lets the user drag an Adjustable panel to a
				// new width.
				this.Label.AutoSize = value == PanelSizingMode.Automatic || value == PanelSizingMode.Default;
			}
		}

		/// <summary>A Time or Date panel shows the current time or date, kept up to date by its status bar.</summary>
		public PanelStyle Style
		{
			get { return this.style; }
			set { this.style = value; this.UpdateClock(); }
		}

		public int Width
		{
			get { return this.Label.Width; }
			set { this.Label.AutoSize = false; this.Label.Width = value; }
		}

		internal void UpdateClock()
		{
			if (this.style == PanelStyle.Time)
				this.Label.Text = DateTime.Now.ToShortTimeString();
			else if (this.style == PanelStyle.Date)
				this.Label.Text = DateTime.Now.ToShortDateString();
		}
	}

	public partial class PanelsCollection
	{
		private readonly UltraStatusBar owner;
		private readonly List<UltraStatusPanel> list = new List<UltraStatusPanel>();

		internal PanelsCollection(UltraStatusBar owner) { this.owner = owner; }

		internal IEnumerable<UltraStatusPanel> All { get { return this.list; } }

		public void AddRange(UltraStatusPanel[] panels)
		{
			foreach (UltraStatusPanel panel in panels)
			{
				this.list.Add(panel);
				this.owner.Items.Add(panel.Label);
			}
		}
	}

	public partial class UltraStatusBar : StatusStrip
	{
		private readonly PanelsCollection panels;
		private readonly Timer clock = new Timer();

		public UltraStatusBar()
		{
			this.panels = new PanelsCollection(this);
			this.Dock = DockStyle.Bottom;
			this.clock.Interval = 1000;
			this.clock.Tick += delegate
			{
				foreach (UltraStatusPanel panel in this.panels.All)
					panel.UpdateClock();
			};
			this.clock.Start();
		}

		public PanelsCollection Panels { get { return this.panels; } }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.clock.Dispose();
			base.Dispose(disposing);
		}
	}
}
