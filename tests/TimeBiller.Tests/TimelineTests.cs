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
			Assert.Throws<LicenseException>( () => new UltraTimelineView() );
		}

		[Fact]
		public void TimeIntervalStepsByItsSpanAndRoundsOddStarts()
		{
			TimeInterval hours = new TimeInterval( 2, TimeIntervalUnits.Hours );
			DateTime eight = new DateTime( 2024, 3, 4, 8, 0, 0 );
			Assert.Equal( TimeSpan.FromHours( 2 ), hours.NormalSpan );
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
			TimeInterval back = (TimeInterval)formatter.Deserialize( stream );
			Assert.Equal( 3, back.Interval );
			Assert.Equal( TimeIntervalUnits.Hours, back.IntervalUnits );
			TimeInterval clone = (TimeInterval)interval.Clone();
			Assert.Equal( interval.ToString(), clone.ToString() );
			Assert.NotSame( interval, clone );
		}

		[Fact]
		public void BindingsTurnRowsIntoAppointmentsAndNotes()
		{
			UltraCalendarInfo info = new UltraCalendarInfo();
			info.Owners.Add( "ann", "Ann" );
			DataTable appts = new DataTable();
			appts.Columns.Add( "Start", typeof( DateTime ) );
			appts.Columns.Add( "End", typeof( DateTime ) );
			appts.Columns.Add( "Subject" );
			appts.Columns.Add( "Owner" );
			DateTime day = new DateTime( 2024, 3, 4 );
			appts.Rows.Add( day.AddHours( 11 ), day.AddHours( 12 ), "Visit", "ann" );
			appts.Rows.Add( DBNull.Value, day, "No start", "ann" );
			AppointmentsDataBinding ab = info.DataBindingsForAppointments;
			ab.StartDateTimeMember = "Start";
			ab.EndDateTimeMember = "End";
			ab.SubjectMember = "Subject";
			ab.OwnerKeyMember = "Owner";
			ab.DataSource = appts;
			Assert.Equal( 1, info.Appointments.Count );
			Assert.Equal( "Visit", info.Appointments[0].Subject );
			Assert.Equal( "ann", info.Appointments[0].Owner.Key );

			DataTable notes = new DataTable();
			notes.Columns.Add( "Date", typeof( DateTime ) );
			notes.Columns.Add( "Text" );
			notes.Rows.Add( day, "Quarter closes" );
			NotesDataBinding nb = info.DataBindingsForNotes;
			nb.DateMember = "Date";
			nb.DescriptionMember = "Text";
			nb.DataSource = notes;
			notes.Rows.Add( day.AddDays( 1 ), "Audit" );
			Assert.Equal( 2, info.Notes.Count );
			Assert.Equal( "Audit", info.Notes[1].Description );
		}
	}
}
