// A host's part: an UltraTimelineView on a form over an UltraCalendarInfo (stopped by the licence check), then what a
// host reaches without the control: TimeInterval and the calendar data bindings fed from a DataTable.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;

static class Program
{
	[STAThread]
	static void Main()
	{
		// The calendar info holds the owners, appointments and notes that the timeline view and
		// both data bindings below work on.
		UltraCalendarInfo info = new UltraCalendarInfo();
		// The keys "ann" and "bob" are the same strings the Owner column of the appointments table
		// carries further down.
		info.Owners.Add( "ann", "Ann" );
		info.Owners.Add( "bob", "Bob" );
		DateTime day = new DateTime( 2024, 3, 4 );
		info.Appointments.Add( day.AddHours( 9 ), day.AddHours( 10 ), "Review" );
		info.Appointments.Add( day.AddHours( 14 ), day.AddHours( 15 ), "Call" );
		// The form is disposed at the end of the using block and is never shown, so the view is
		// only built and attached, never displayed.
		using ( Form form = new Form() )
		{
			try
			{
				// Building the control can throw LicenseException, and the catch prints its
				// message so the rest of the program still runs.
				UltraTimelineView view = new UltraTimelineView();
				view.CalendarInfo = info;
				form.Controls.Add( view );
				Console.WriteLine( "UltraTimelineView created" );
			}
			catch ( LicenseException ex )
			{
				Console.WriteLine( "UltraTimelineView: " + ex.Message );
			}
		}

		TimeInterval interval = new TimeInterval( 30, TimeIntervalUnits.Minutes );
		// The line prints the interval's own text, its NormalSpan and the time GetNextDate gives
		// when started from 09:00 on the same day.
		Console.WriteLine( interval + ", span " + interval.NormalSpan + ", after 09:00 comes " + interval.GetNextDate( day.AddHours( 9 ), true ).ToShortTimeString() );
		// Clone returns object, so the cast gives back a TimeInterval.
		TimeInterval copy = (TimeInterval)interval.Clone();
		Console.WriteLine( "clone: " + copy );

		DataTable appts = new DataTable();
		appts.Columns.Add( "Start", typeof( DateTime ) );
		appts.Columns.Add( "End", typeof( DateTime ) );
		appts.Columns.Add( "Subject" );
		appts.Columns.Add( "Owner" );
		appts.Rows.Add( day.AddHours( 11 ), day.AddHours( 12 ), "Client visit", "ann" );
		appts.Rows.Add( day.AddHours( 16 ), day.AddHours( 17 ), "Invoice run", "bob" );
		// Each member string set below must name a column of the appts table, and the table is
		// attached only after all four are set.
		AppointmentsDataBinding ab = info.DataBindingsForAppointments;
		ab.StartDateTimeMember = "Start";
		ab.EndDateTimeMember = "End";
		ab.SubjectMember = "Subject";
		ab.OwnerKeyMember = "Owner";
		ab.DataSource = appts;
		// The loop lists whatever the Appointments collection holds once the table is bound; the
		// owner text is whatever the Owner object's ToString gives.
		foreach ( Appointment a in info.Appointments )
			Console.WriteLine( "appointment: " + a.StartDateTime.ToString( "yyyy-MM-dd HH:mm" ) + "-" + a.EndDateTime.ToString( "HH:mm" ) + " " + a.Subject + " (" + a.Owner + ")" );

		DataTable notes = new DataTable();
		notes.Columns.Add( "Date", typeof( DateTime ) );
		notes.Columns.Add( "Text" );
		// The note's date is day itself, so it falls at midnight of that day.
		notes.Rows.Add( day, "Quarter closes" );
		NotesDataBinding nb = info.DataBindingsForNotes;
		nb.DateMember = "Date";
		nb.DescriptionMember = "Text";
		nb.DataSource = notes;
		foreach ( Note n in info.Notes )
			Console.WriteLine( "note: " + n.Date.ToString( "yyyy-MM-dd" ) + " " + n.Description );
	}
}
