// Stand-in for Infragistics.Win.UltraWinSchedule: UltraCalendarInfo holding the appointments, UltraCalendarLook
// holding appearances, and UltraDayView/UltraWeekView/UltraMonthViewSingle as plain controls that list the
// appointments of the days they show (the active day, its week, its month).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class Appointment
	{
		public Appointment(DateTime startDateTime, DateTime endDateTime)
		{
			this.StartDateTime = startDateTime;
			this.EndDateTime = endDateTime;
		}

		public DateTime StartDateTime { get; set; }
		public DateTime EndDateTime { get; set; }
		public string Subject { get; set; }
		public bool AllDayEvent { get; set; }
		public Appearance Appearance { get; set; }
		public object Tag { get; set; }

		/// <summary>Whether the appointment falls on <paramref name="date"/>.</summary>
		public bool IsOnDate(DateTime date)
		{
			date = date.Date;
			return this.StartDateTime.Date <= date && (date < this.EndDateTime || this.StartDateTime.Date == date);
		}
	}
}

namespace Infragistics.Win.UltraWinSchedule.Rules
{
	// Present so that `using Infragistics.Win.UltraWinSchedule.Rules;` compiles; the app uses nothing from it.
	internal static class NamespaceMarker { }
}

namespace Infragistics.Win.UltraWinExplorerBar
{
	// Present so that `using Infragistics.Win.UltraWinExplorerBar;` compiles; the app uses nothing from it.
	internal static class NamespaceMarker { }
}

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class AppointmentsCollection : IEnumerable
	{
		private readonly List<Appointment> list = new List<Appointment>();

		public event EventHandler Changed;

		public int Count { get { return this.list.Count; } }
		public Appointment this[int index] { get { return this.list[index]; } }

		public Appointment Add(DateTime startDateTime, DateTime endDateTime, string subject)
		{
			Appointment appt = new Appointment(startDateTime, endDateTime);
			appt.Subject = subject;
			this.list.Add(appt);
			this.OnChanged();
			return appt;
		}

		/// <summary>Adds an all-day appointment on <paramref name="date"/>.</summary>
		public Appointment Add(DateTime date, string subject)
		{
			Appointment appt = this.Add(date.Date, date.Date.AddDays(1), subject);
			appt.AllDayEvent = true;
			return appt;
		}

		public void Remove(Appointment appt)
		{
			this.list.Remove(appt);
			this.OnChanged();
		}

		public void Clear()
		{
			this.list.Clear();
			this.OnChanged();
		}

		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }

		internal bool Contains(Appointment appt) { return this.list.Contains(appt); }

		internal void OnChanged() { if (this.Changed != null) this.Changed(this, EventArgs.Empty); }
	}

	/// <summary>The appointments selected in the views (a click on one selects it alone).</summary>
	public partial class SelectedAppointmentsCollection : IEnumerable
	{
		private readonly UltraCalendarInfo owner;
		private readonly List<Appointment> list = new List<Appointment>();

		internal SelectedAppointmentsCollection(UltraCalendarInfo owner) { this.owner = owner; }

		public int Count { get { return this.list.Count; } }
		public Appointment this[int index] { get { return this.list[index]; } }

		public void Add(Appointment appt)
		{
			if (this.list.Contains(appt))
				return;
			this.list.Add(appt);
			this.owner.OnSelectedAppointmentsChanged();
		}

		public void Clear()
		{
			if (this.list.Count == 0)
				return;
			this.list.Clear();
			this.owner.OnSelectedAppointmentsChanged();
		}

		internal bool Contains(Appointment appt) { return this.list.Contains(appt); }
		internal void Prune(AppointmentsCollection all)
		{
			if (this.list.RemoveAll(a => !all.Contains(a)) > 0)
				this.owner.OnSelectedAppointmentsChanged();
		}

		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
	}

	public partial class Day
	{
		public Day(DateTime date) { this.Date = date.Date; }
		public DateTime Date { get; private set; }
	}

	public partial class UltraCalendarInfo : Component
	{
		private readonly AppointmentsCollection appointments = new AppointmentsCollection();
		private readonly SelectedAppointmentsCollection selectedAppointments;
		private Day activeDay = new Day(DateTime.Today);

		public UltraCalendarInfo()
		{
			this.selectedAppointments = new SelectedAppointmentsCollection(this);
			this.appointments.Changed += delegate { this.selectedAppointments.Prune(this.appointments); };
		}

		public UltraCalendarInfo(IContainer container) : this() { container.Add(this); }

		public event CalendarInfoChangedEventHandler CalendarInfoChanged;
		public event EventHandler AfterSelectedAppointmentsChange;

		public SelectedAppointmentsCollection SelectedAppointments { get { return this.selectedAppointments; } }

		internal void OnSelectedAppointmentsChanged()
		{
			if (this.AfterSelectedAppointmentsChange != null)
				this.AfterSelectedAppointmentsChange(this, EventArgs.Empty);
			if (this.CalendarInfoChanged != null)
				this.CalendarInfoChanged(this, new CalendarInfoChangedEventArgs());
		}

		public AppointmentsCollection Appointments { get { return this.appointments; } }
		public Day ActiveDay { get { return this.activeDay; } }

		public Day ActivateDay(DateTime date)
		{
			this.activeDay = new Day(date);
			if (this.CalendarInfoChanged != null)
				this.CalendarInfoChanged(this, new CalendarInfoChangedEventArgs());
			return this.activeDay;
		}
	}

	public partial class AppearancesCollection
	{
		private readonly List<Appearance> list = new List<Appearance>();

		public int Count { get { return this.list.Count; } }

		/// <summary>Appearance number <paramref name="index"/>; the list grows to hold it.</summary>
		public Appearance this[int index]
		{
			get
			{
				while (this.list.Count <= index)
					this.list.Add(new Appearance());
				return this.list[index];
			}
		}

		/// <summary>
		/// The key is ignored in this stub, so the new appearance can be reached only through the
		/// returned reference or by its index, whereas Infragistics keeps the key and can find the
		/// appearance by it.
		/// </summary>
		public Appearance Add(string key)
		{
			Appearance app = new Appearance();
			this.list.Add(app);
			return app;
		}
	}

	public partial class UltraCalendarLook : Component
	{
		private readonly AppearancesCollection appearances = new AppearancesCollection();

		public UltraCalendarLook() { }
		public UltraCalendarLook(IContainer container) { container.Add(this); }

		public AppearancesCollection Appearances { get { return this.appearances; } }
	}

	/// <summary>Common part of the three views: a list, day by day, of the appointments on the dates shown.</summary>
	public abstract partial class CalendarViewBase : ScrollableControl
	{
		private UltraCalendarInfo calendarInfo;

		protected CalendarViewBase()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			this.BackColor = SystemColors.Window;
			this.AutoScroll = true;
		}

		/// <summary>
		/// This look is only stored in this stub: painting reads just each appointment's own
		/// Appearance colours and never this look, whereas in Infragistics the calendar look's
		/// appearances style the views.
		/// </summary>
		public UltraCalendarLook CalendarLook { get; set; }

		public UltraCalendarInfo CalendarInfo
		{
			get { return this.calendarInfo; }
			set
			{
				if (this.calendarInfo != null)
				{
					this.calendarInfo.Appointments.Changed -= this.OnDataChanged;
					this.calendarInfo.CalendarInfoChanged -= this.OnDataChanged;
				}
				this.calendarInfo = value;
				if (value != null)
				{
					value.Appointments.Changed += this.OnDataChanged;
					value.CalendarInfoChanged += this.OnDataChanged;
				}
				this.Invalidate();
			}
		}

		/// <summary>The dates this view shows.</summary>
		public abstract IList<DateTime> VisibleDates { get; }

		protected DateTime ActiveDate { get { return this.calendarInfo == null ? DateTime.Today : this.calendarInfo.ActiveDay.Date; } }

		private readonly List<KeyValuePair<Rectangle, Appointment>> shown = new List<KeyValuePair<Rectangle, Appointment>>();

		private void OnDataChanged(object sender, EventArgs e) { this.Invalidate(); }

		/// <summary>A click on an appointment selects it (alone); a click elsewhere clears the selection.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			this.Focus();
			if (this.calendarInfo == null)
				return;
			Appointment hit = null;
			foreach (KeyValuePair<Rectangle, Appointment> pair in this.shown)
				if (pair.Key.Contains(e.Location))
					hit = pair.Value;
			SelectedAppointmentsCollection sel = this.calendarInfo.SelectedAppointments;
			if (hit != null && sel.Count == 1 && sel[0] == hit)
				return;
			sel.Clear();
			if (hit != null)
				sel.Add(hit);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.shown.Clear();
			// the list scrolls when it is longer than the view
			int lineHeight = this.Font.Height + 2, y = 2 + this.AutoScrollPosition.Y;
			using (Font bold = new Font(this.Font, FontStyle.Bold))
			{
				foreach (DateTime date in this.VisibleDates)
				{
					TextRenderer.DrawText(e.Graphics, date.ToLongDateString(), bold, new Point(2, y), this.ForeColor);
					y += lineHeight;
					if (this.calendarInfo == null)
						continue;
					foreach (Appointment appt in this.calendarInfo.Appointments)
					{
						if (!appt.IsOnDate(date))
							continue;
						string line = (appt.AllDayEvent ? string.Empty : appt.StartDateTime.ToShortTimeString() + "-" + appt.EndDateTime.ToShortTimeString() + "  ") + appt.Subject;
						Rectangle rect = new Rectangle(12, y, Math.Max(0, this.Width - 14), lineHeight - 1);
						this.shown.Add(new KeyValuePair<Rectangle, Appointment>(rect, appt));
						Color back = this.calendarInfo.SelectedAppointments.Contains(appt) ? SystemColors.Highlight
							: appt.Appearance != null && !appt.Appearance.BackColor.IsEmpty ? appt.Appearance.BackColor : Color.Empty;
						if (!back.IsEmpty)
							using (Brush brush = new SolidBrush(back))
								e.Graphics.FillRectangle(brush, rect);
						Color fore = this.calendarInfo.SelectedAppointments.Contains(appt) ? SystemColors.HighlightText : appt.Appearance != null && !appt.Appearance.ForeColor.IsEmpty ? appt.Appearance.ForeColor : this.ForeColor;
						TextRenderer.DrawText(e.Graphics, line, this.Font, rect, fore, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
						y += lineHeight;
					}
				}
			}
			this.AutoScrollMinSize = new Size(0, y - this.AutoScrollPosition.Y);
		}
	}

	public partial class UltraDayView : CalendarViewBase
	{
		public override IList<DateTime> VisibleDates { get { return new[] { this.ActiveDate }; } }
	}

	public partial class UltraWeekView : CalendarViewBase
	{
		public override IList<DateTime> VisibleDates
		{
			get
			{
				DateTime date = this.ActiveDate;
				// the week view shows a Monday-to-Sunday week (so the program's week periods start on Monday in calendar style)
				int offset = ((int)date.DayOfWeek + 6) % 7;
				DateTime start = date.AddDays(-offset);
				List<DateTime> dates = new List<DateTime>();
				for (int i = 0; i < 7; i++)
					dates.Add(start.AddDays(i));
				return dates;
			}
		}
	}

	public partial class UltraMonthViewSingle : CalendarViewBase
	{
		public override IList<DateTime> VisibleDates
		{
			get
			{
				DateTime first = new DateTime(this.ActiveDate.Year, this.ActiveDate.Month, 1);
				List<DateTime> dates = new List<DateTime>();
				for (DateTime d = first; d.Month == first.Month; d = d.AddDays(1))
					dates.Add(d);
				return dates;
			}
		}
	}
}
