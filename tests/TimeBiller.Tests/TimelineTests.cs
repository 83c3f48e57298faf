/*
 * Exercises UltraWinSchedule types directly: the timeline view's constructor, how TimeInterval
 * steps, serializes and clones, and how calendar data bindings turn DataTable rows into
 * appointments and notes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace TimeBiller.Tests
{
	public class TimelineTests
	{
		[Fact]
		public void CreatingTheTimelineViewIsRefusedALicence()
		{
			// Only the constructor is called, and the test passes only if it throws
			// LicenseException.
			Assert.Throws<LicenseException>( () => new UltraTimelineView() );
		}

		[Fact]
		public void TimeIntervalStepsByItsSpanAndRoundsOddStarts()
		{
			TimeInterval hours = new TimeInterval( 2, TimeIntervalUnits.Hours );
			DateTime eight = new DateTime( 2024, 3, 4, 8, 0, 0 );
			Assert.Equal( TimeSpan.FromHours( 2 ), hours.NormalSpan );
			// From 8:00 the next date is 10:00; from the odd start 9:10, true rounds forward to
			// 10:00 while false rounds back to the 8:00 slot.
			Assert.Equal( eight.AddHours( 2 ), hours.GetNextDate( eight, true ) );
			Assert.Equal( eight.AddHours( 2 ), hours.GetNextDate( eight.AddMinutes( 70 ), true ) );
			Assert.Equal( eight, hours.GetNextDate( eight.AddMinutes( 70 ), false ) );
		}

		[Fact]
		public void TimeIntervalSurvivesSerializationAndClone()
		{
			TimeInterval interval = new TimeInterval( 3, TimeIntervalUnits.Hours );
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream stream = new MemoryStream();
			formatter.Serialize( stream, interval );
			stream.Position = 0;
			// A BinaryFormatter round trip must keep Interval and IntervalUnits, and Clone must
			// give a separate object with the same text form.
			TimeInterval back = (TimeInterval)formatter.Deserialize( stream );
			Assert.Equal( 3, back.Interval );
			Assert.Equal( TimeIntervalUnits.Hours, back.IntervalUnits );
			TimeInterval clone = (TimeInterval)interval.Clone();
			Assert.Equal( interval.ToString(), clone.ToString() );
			Assert.NotSame( interval, clone );
		}

		// AppointmentsDataBinding and NotesDataBinding: the members named go to their fields, each row made an item
		// is kept only when valid (an appointment needs a start)
		[Fact]
		public void BindingsTurnRowsIntoAppointmentsAndNotes()
		{
			UltraCalendarInfo info = new UltraCalendarInfo();
			DataTable rows = new DataTable();
			rows.Columns.Add( "Start", typeof( DateTime ) );
			rows.Columns.Add( "End", typeof( DateTime ) );
			rows.Columns.Add( "Text" );
			DateTime day = new DateTime( 2024, 3, 4 );
			rows.Rows.Add( day.AddHours( 11 ), day.AddHours( 12 ), "Visit" );
			rows.Rows.Add( DBNull.Value, day, "No start" );
			AppointmentsDataBinding ab = info.DataBindingsForAppointments;
			ab.StartDateTimeMember = "Start";
			ab.EndDateTimeMember = "End";
			ab.SubjectMember = "Text";
			ab.DataSource = rows;
			// The second row has no start, so only the first row becomes an appointment, with its
			// end taken from the End column.
			Assert.Equal( 1, info.Appointments.Count );
			Assert.Equal( "Visit", info.Appointments[0].Subject );
			Assert.Equal( day.AddHours( 12 ), info.Appointments[0].EndDateTime );

			NotesDataBinding nb = info.DataBindingsForNotes;
			nb.DateMember = "End";
			nb.DescriptionMember = "Text";
			nb.DataSource = rows;
			// Notes are keyed on End, which both rows have, so both become notes, with the second
			// row's note at index 1.
			Assert.Equal( 2, info.Notes.Count );
			Assert.Equal( "No start", info.Notes[1].Description );
		}
	}
}
