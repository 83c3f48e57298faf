// Stand-in for the Infragistics.Win.UltraWinSchedule classes that the first commit's UltraTimelineView, TimeInterval and
// calendar data bindings build on: DateTimeInterval (the interval base with its arithmetic and serialization),
// owners, activities, holidays, notes, interval collections and the data-binding bases that turn rows into
// appointments and notes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule
{
	/// A span of time the timeline shows per column: Interval units of NormalSpan each.
	[Serializable]
	public abstract partial class DateTimeInterval : SubObjectBase, ISerializable
	{
		private int interval;
		private UltraTimelineView control;
		private string headerTextFormat;

		protected DateTimeInterval() { this.interval = this.DefaultInterval; }
		protected DateTimeInterval( int interval ) { this.interval = interval; }

		protected DateTimeInterval( SerializationInfo info, StreamingContext context )
		{
			this.interval = this.DefaultInterval;
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Name == "Interval" )
					this.interval = (int)Utils.DeserializeProperty( entry, typeof( int ), this.DefaultInterval );
				else if ( entry.Name == "Tag" )
					this.DeserializeTag( entry );
			}
		}

		protected internal virtual int DefaultInterval { get { return 1; } }

		public int Interval
		{
			get { return this.interval; }
			set
			{
				if ( value < 1 )
					throw new ArgumentOutOfRangeException( "value" );
				if ( value != this.interval )
				{
					this.interval = value;
					this.NotifyPropChange( TimelineViewPropertyIds.Interval );
				}
			}
		}

		public abstract TimeSpan NormalSpan { get; }
		protected internal virtual TimeSpan HorizontalScrollRange { get { return this.NormalSpan; } }
		protected internal abstract TimeScaleResolution TimeScaleResolution { get; }
		protected internal virtual bool HasFixedDuration { get { return false; } }
		internal virtual bool HasUtcOffset { get { return false; } }
		internal virtual TimelineViewApplicationStylingRole ColumnHeaderAppStylingRole { get { return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase; } }

		public UltraTimelineView Control { get { return this.control; } }
		internal void SetControl( UltraTimelineView control ) { this.control = control; }
		public bool IsPrimaryInterval { get { return this.control != null && this.control.PrimaryInterval == this; } }
		internal bool SupportsLogicalDay { get { return this.control != null && this.TimeScaleResolution <= TimeScaleResolution.Hour; } }

		public string HeaderTextFormat
		{
			get { return this.headerTextFormat ?? this.GetDefaultHeaderTextFormat(); }
			set { this.headerTextFormat = value; this.NotifyPropChange( TimelineViewPropertyIds.HeaderTextFormat ); }
		}

		protected virtual string GetDefaultHeaderTextFormat() { return "g"; }
		protected void ResetDefaultHeaderTextFormat() { this.headerTextFormat = null; }

		internal virtual TimeSlotAppearanceResolutionContext GetTimeSlotAppearanceResolutionContext( Owner owner, DateTime startTime, DateTime endTime )
		{
			return TimeSlotAppearanceResolutionContext.None;
		}

		/// The start of the interval holding dateTime, and how long it lasts (less a second).
		protected virtual DateTime Floor( DateTime dateTime, out TimeSpan duration )
		{
			duration = this.NormalSpan - TimeSpan.FromSeconds( 1 );
			return dateTime.Date;
		}

		public DateTime Floor( DateTime dateTime )
		{
			TimeSpan duration;
			return this.Floor( dateTime, out duration );
		}

		/// The start of the interval holding dateTime, how long the interval lasts and how far into it dateTime lies.
		public DateTime Floor( DateTime dateTime, out TimeSpan duration, out TimeSpan offset )
		{
			DateTime start = this.Floor( dateTime, out duration );
			offset = dateTime - start;
			return start;
		}

		public new event SubObjectPropChangeEventHandler SubObjectPropChanged;

		protected override void NotifyPropChange( object propId, PropChangeInfo trigger )
		{
			base.NotifyPropChange( propId, trigger );
			if ( this.SubObjectPropChanged != null )
				this.SubObjectPropChanged( new PropChangeInfo( this, propId, trigger ) );
		}

		/// The next (or previous) interval start: one NormalSpan on.
		public virtual DateTime GetNextDate( DateTime date, bool forward )
		{
			return forward ? date.Add( this.NormalSpan ) : date.Subtract( this.NormalSpan );
		}

		protected internal virtual void TranslateRangeForTimeZone( ref DateTime start, ref DateTime end ) { }

		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || this.interval != this.DefaultInterval || this.headerTextFormat != null;
		}

		public override void Reset()
		{
			this.interval = this.DefaultInterval;
			this.headerTextFormat = null;
		}

		public abstract DateTimeInterval Clone();

		public void InitializeFrom( DateTimeInterval source, bool notify )
		{
			this.interval = source.interval;
			this.headerTextFormat = source.headerTextFormat;
			this.Tag = source.Tag;
			if ( notify )
				this.NotifyPropChange( TimelineViewPropertyIds.DateTimeInterval_InitializeFrom );
		}

		protected void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.interval != this.DefaultInterval )
				Utils.SerializeProperty( info, "Interval", this.interval );
			this.SerializeTag( info );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context ) { this.GetObjectData( info, context ); }
	}

	/// Whole days.
	[Serializable]
	public partial class DateInterval : DateTimeInterval
	{
		public DateInterval() { }
		public DateInterval( int interval ) : base( interval ) { }
		protected DateInterval( SerializationInfo info, StreamingContext context ) : base( info, context ) { }
		public override TimeSpan NormalSpan { get { return TimeSpan.FromDays( this.Interval ); } }
		protected internal override TimeScaleResolution TimeScaleResolution { get { return TimeScaleResolution.Day; } }
		public override DateTimeInterval Clone()
		{
			DateInterval clone = new DateInterval();
			clone.InitializeFrom( this, false );
			return clone;
		}
	}

	/// Base of the schedule's activities (appointments, holidays, notes).
	public abstract partial class ActivityBase : SubObjectBase
	{
		public static DateTime Floor( DateTime value ) { return new DateTime( value.Ticks - value.Ticks % TimeSpan.TicksPerMinute, value.Kind ); }
		public static TimeSpan Ceiling( TimeSpan value ) { return TimeSpan.FromMinutes( Math.Ceiling( value.TotalMinutes ) ); }
		public Owner Owner { get; set; }
		public string OwnerKey { get { return this.Owner == null ? null : this.Owner.Key; } }
		public object DataKey { get; set; }
		public object BindingListObject { get; internal set; }
		public int BindingListIndex { get; internal set; } = -1;
	}

	/// Somebody appointments belong to, with the hours they work.
	public partial class Owner : KeyedSubObjectBase
	{
		public Owner( string key, string name ) : base( key ) { this.Name = name; }
		public string Name { get; set; }
		public bool Visible { get; set; } = true;
		public TimeSpan WorkDayStartTime { get; set; } = TimeSpan.FromHours( 8 );
		public TimeSpan WorkDayEndTime { get; set; } = TimeSpan.FromHours( 17 );
		public bool IsUnassigned { get { return this.Key == UltraCalendarInfo.UnassignedOwnerKey; } }

		public bool IsInWorkingHours( DateTime date, TimeSpan startTime, TimeSpan endTime, bool includeEnd )
		{
			// In this stub, any Saturday or Sunday counts as non-working, and only the owner's
			// single start and end time are compared. The library takes work days and hours from
			// the calendar's and owner's per-day-of-week settings.
			if ( date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday )
				return false;
			return startTime >= this.WorkDayStartTime && ( includeEnd ? endTime <= this.WorkDayEndTime : endTime < this.WorkDayEndTime );
		}

		public override string ToString() { return this.Name ?? this.Key; }
	}

	public partial class OwnersCollection : IEnumerable<Owner>
	{
		private readonly List<Owner> list = new List<Owner>();
		public int Count { get { return this.list.Count; } }
		public Owner this[int index] { get { return this.list[index]; } }
		public Owner this[string key] { get { return this.list.Find( o => o.Key == key ); } }
		public Owner Add( string key, string name ) { Owner owner = new Owner( key, name ); this.list.Add( owner ); return owner; }
		public bool Exists( string key ) { return this[key] != null; }
		public IEnumerator<Owner> GetEnumerator() { return this.list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.list.GetEnumerator(); }
	}

	/// The owners shown: the visible ones of the calendar.
	public partial class VisibleOwnersCollection : IEnumerable<Owner>
	{
		private readonly OwnersCollection owners;
		internal VisibleOwnersCollection( OwnersCollection owners ) { this.owners = owners; }
		private List<Owner> Items { get { List<Owner> l = new List<Owner>(); foreach ( Owner o in this.owners ) if ( o.Visible ) l.Add( o ); return l; } }
		public int Count { get { return this.Items.Count; } }
		public Owner this[int index] { get { return this.Items[index]; } }
		public int IndexOf( Owner owner ) { return this.Items.IndexOf( owner ); }
		public IEnumerator<Owner> GetEnumerator() { return this.Items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	}

	public partial class Holiday : ActivityBase
	{
		public Holiday( DateTime startDate, DateTime endDate, string name ) { this.StartDate = startDate; this.EndDate = endDate; this.Name = name; }
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		public string Name { get; set; }
	}

	/// A note on a date, for an owner.
	public partial class Note : ActivityBase, IDataBoundItem
	{
		private readonly UltraCalendarInfo calendarInfo;

		public new event SubObjectPropChangeEventHandler SubObjectPropChanged;

		public Note( DateTime date, string description ) { this.Date = date; this.Description = description; }

		internal Note( UltraCalendarInfo calendarInfo, int listIndex, object listObject )
		{
			this.calendarInfo = calendarInfo;
			this.BindingListIndex = listIndex;
			this.BindingListObject = listObject;
		}

		public DateTime Date { get; set; }
		public string Description { get; set; }

		internal void OnThisObjectChanged( PropChangeInfo propChange ) { }

		/// Reads the bound fields of the row again; false if it has no usable date.
		bool IDataBoundItem.DirtyItem( bool all )
		{
			NotesDataBinding binding = this.calendarInfo.DataBindingsForNotes;
			DateTime? date = binding.GetBoundDate( this.BindingListObject, (int)NotesDataBindingPropertyId.DateMember );
			if ( date == null )
				return false;
			this.Date = date.Value.Date;
			this.Description = Convert.ToString( binding.GetBoundValue( this.BindingListObject, (int)NotesDataBindingPropertyId.DescriptionMember ) );
			this.DataKey = binding.GetBoundValue( this.BindingListObject, (int)NotesDataBindingPropertyId.DataKeyMember );
			this.Owner = this.calendarInfo.OwnerFromKey( binding.GetBoundValue( this.BindingListObject, (int)NotesDataBindingPropertyId.OwnerKeyMember ) );
			return true;
		}

		internal void DirtyBoundPropertyValue( NotesDataBindingPropertyId id ) { ( (IDataBoundItem)this ).DirtyItem( false ); }

		public override string ToString() { return this.Date.ToShortDateString() + " " + this.Description; }
	}

	public partial class NotesCollection : IEnumerable
	{
		private readonly List<Note> list = new List<Note>();
		public int Count { get { return this.list.Count; } }
		public Note this[int index] { get { return this.list[index]; } }
		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
		public Note Add( DateTime date, string description ) { Note note = new Note( date, description ); this.list.Add( note ); return note; }
		internal int AddNoteHelper( Note note ) { this.list.Add( note ); return this.list.Count - 1; }
		internal void RemoveHelper( Note note, bool notify ) { this.list.Remove( note ); }
		internal void ClearHelper( bool notify ) { this.list.Clear(); }
		internal void DirtyAllNotes() { foreach ( Note note in this.list ) if ( note.BindingListObject != null ) ( (IDataBoundItem)note ).DirtyItem( true ); }
		internal void CollectionChanged() { }
		internal void NotifyPropChange( PropertyIds id ) { }
	}

	public partial class AppointmentsCollection
	{
		private int version;
		internal int AddAppointmentHelper( Appointment appointment, bool notify ) { this.list.Add( appointment ); if ( notify ) this.OnChanged(); return this.list.Count - 1; }
		internal void RemoveHelper( Appointment appointment, bool notify ) { this.list.Remove( appointment ); if ( notify ) this.OnChanged(); }
		internal void ClearHelper( bool notify ) { this.list.Clear(); if ( notify ) this.OnChanged(); }
		internal void DirtyAllAppointments( bool notify ) { foreach ( Appointment a in this.list ) if ( a.BindingListObject != null ) ( (IDataBoundItem)a ).DirtyItem( true ); }
		internal void BumpVersionNumber() { this.version++; }
		internal void NotifyPropChange( PropertyIds id ) { this.OnChanged(); }
	}

	public partial class Appointment : ActivityBase, IDataBoundItem
	{
		private readonly UltraCalendarInfo calendarInfo;

		internal Appointment( UltraCalendarInfo calendarInfo, int listIndex, object listObject )
		{
			this.calendarInfo = calendarInfo;
			this.BindingListIndex = listIndex;
			this.BindingListObject = listObject;
		}

		public string Description { get; set; }

		/// Reads the bound fields of the row again; false if the row has no start and end.
		bool IDataBoundItem.DirtyItem( bool all )
		{
			AppointmentsDataBinding binding = this.calendarInfo.DataBindingsForAppointments;
			DateTime? start = binding.GetBoundDate( this.BindingListObject, (int)AppointmentsDataBindingPropertyId.StartDateTimeMember );
			DateTime? end = binding.GetBoundDate( this.BindingListObject, (int)AppointmentsDataBindingPropertyId.EndDateTimeMember );
			if ( start == null || end == null )
				return false;
			this.StartDateTime = start.Value;
			this.EndDateTime = end.Value < start.Value ? start.Value : end.Value;
			this.Subject = Convert.ToString( binding.GetBoundValue( this.BindingListObject, (int)AppointmentsDataBindingPropertyId.SubjectMember ) );
			this.Description = Convert.ToString( binding.GetBoundValue( this.BindingListObject, (int)AppointmentsDataBindingPropertyId.DescriptionMember ) );
			object allDay = binding.GetBoundValue( this.BindingListObject, (int)AppointmentsDataBindingPropertyId.AllDayEventMember );
			this.AllDayEvent = allDay is bool && (bool)allDay;
			this.DataKey = binding.GetBoundValue( this.BindingListObject, (int)AppointmentsDataBindingPropertyId.DataKeyMember );
			this.Owner = this.calendarInfo.OwnerFromKey( binding.GetBoundValue( this.BindingListObject, (int)AppointmentsDataBindingPropertyId.OwnerKeyMember ) );
			return true;
		}

		internal void DirtyBoundPropertyValue( AppointmentsDataBindingPropertyId id ) { ( (IDataBoundItem)this ).DirtyItem( false ); }
	}

	public partial class UltraCalendarInfo
	{
		internal const string UnassignedOwnerKey = "";
		internal static readonly TimeSpan defaultLogicalDayDuration = TimeSpan.FromDays( 1 );
		private OwnersCollection owners;
		private NotesCollection notes;
		private AppointmentsDataBinding appointmentBindings;
		private NotesDataBinding noteBindings;

		public OwnersCollection Owners { get { return this.owners ?? ( this.owners = new OwnersCollection() ); } }
		public VisibleOwnersCollection VisibleOwners { get { return new VisibleOwnersCollection( this.Owners ); } }
		public NotesCollection Notes { get { return this.notes ?? ( this.notes = new NotesCollection() ); } }
		public AppointmentsDataBinding DataBindingsForAppointments { get { return this.appointmentBindings ?? ( this.appointmentBindings = new AppointmentsDataBinding( this ) ); } }
		public NotesDataBinding DataBindingsForNotes { get { return this.noteBindings ?? ( this.noteBindings = new NotesDataBinding( this ) ); } }

		internal Owner OwnerFromKey( object key )
		{
			string k = key == null || key is DBNull ? null : Convert.ToString( key );
			return string.IsNullOrEmpty( k ) ? null : this.Owners[k];
		}

		public static DateTime ForceLatestTimeOfDay( DateTime date ) { return date.Date.AddDays( 1 ).AddSeconds( -1 ); }

		/// Whether [start, end] lies within a working day's hours (Monday to Friday, 8 to 17).
		public bool IsInWorkingHours( DateTime start, DateTime end, bool includeEnd )
		{
			// This stub fixes the working week at Monday to Friday and the day at 8 to 17. The
			// library reads the work days and times set on the calendar's days of the week.
			if ( start.DayOfWeek == DayOfWeek.Saturday || start.DayOfWeek == DayOfWeek.Sunday )
				return false;
			return start.TimeOfDay >= TimeSpan.FromHours( 8 ) && ( includeEnd ? end.TimeOfDay <= TimeSpan.FromHours( 17 ) : end.TimeOfDay < TimeSpan.FromHours( 17 ) );
		}
	}

	/// An object made from a row of a bound list.
	internal interface IDataBoundItem
	{
		bool DirtyItem( bool all );
	}

	/// The list the bound items go to.
	internal abstract partial class DataBoundItemsBase : IEnumerable
	{
		public abstract void DirtyList( bool dirtyEveryItem );
		public abstract void Clear();
		public abstract int Add( object value );
		public abstract int Count { get; }
		public abstract void RemoveAt( int index );
		public abstract object this[int index] { get; }
		public abstract IEnumerator GetEnumerator();
	}

	internal static partial class DataBindingUtils
	{
		public static string StripMember( string name ) { return name == null ? string.Empty : name.Trim(); }
	}

	/// Binds a list (DataSource, DataMember) to a calendar: each row becomes an item (appointment, note) whose
	/// fields are read from the row's columns named by PropertyNames.
	public abstract partial class ActivitiesDataBindingBase : SubObjectBase
	{
		private readonly UltraCalendarInfo ownerCalendarInfo;
		private readonly string[] propertyNames;
		private object dataSource;
		private string dataMember = string.Empty;
		private IList boundList;

		internal ActivitiesDataBindingBase( UltraCalendarInfo ownerCalendarInfo, int propertyCount )
		{
			this.ownerCalendarInfo = ownerCalendarInfo;
			this.propertyNames = new string[propertyCount];
			for ( int i = 0; i < propertyCount; i++ )
				this.propertyNames[i] = string.Empty;
		}

		protected UltraCalendarInfo OwnerCalendarInfo { get { return this.ownerCalendarInfo; } }
		protected string[] PropertyNames { get { return this.propertyNames; } }
		internal abstract DataBoundItemsBase ItemList { get; }
		protected abstract PropertyDescriptor ItemPropertyDescriptorCreator( Type type, string name );
		internal abstract IDataBoundItem DataBoundItemCreator( int listIndex, object listObject, out bool isValidItem );
		protected internal virtual void OnDataSourceRemoved() { }

		public virtual string DateTimeFormatString { get; set; }
		public virtual IFormatProvider DateTimeFormatInfo { get; set; }
		public virtual DateSerializationMode AllPropertiesMemberSerializationMode { get; set; } = DateSerializationMode.SerializeDatesAsUniversalTime;
		public virtual DateSerializationMode DateMembersSerializationMode { get; set; } = DateSerializationMode.SerializeDatesAsLocalTime;

		public object DataSource
		{
			get { return this.dataSource; }
			set { this.SetDataBinding( value, this.dataMember ); }
		}

		public string DataMember
		{
			get { return this.dataMember; }
			set { this.SetDataBinding( this.dataSource, value ); }
		}

		public void SetDataBinding( object dataSource, string dataMember )
		{
			IBindingList old = this.boundList as IBindingList;
			if ( old != null )
				old.ListChanged -= this.OnListChanged;
			if ( this.dataSource != null && dataSource == null )
				this.OnDataSourceRemoved();
			this.dataSource = dataSource;
			this.dataMember = dataMember ?? string.Empty;
			this.boundList = dataSource == null ? null : ListBindingHelper.GetList( dataSource, this.dataMember ) as IList;
			if ( this.boundList is IBindingList bl )
				bl.ListChanged += this.OnListChanged;
			this.InitializePropertyDescriptors();
		}

		private void OnListChanged( object sender, ListChangedEventArgs e ) { this.InitializePropertyDescriptors(); }

		/// Makes the items again from every row of the bound list.
		protected void InitializePropertyDescriptors()
		{
			DataBoundItemsBase items = this.ItemList;
			if ( items == null || this.boundList == null )
				return;
			items.Clear();
			for ( int i = 0; i < this.boundList.Count; i++ )
			{
				bool valid;
				IDataBoundItem item = this.DataBoundItemCreator( i, this.boundList[i], out valid );
				if ( valid )
					items.Add( item );
			}
			items.DirtyList( false );
		}

		/// The value of the row's field bound to property number id, or null when unbound/empty.
		internal object GetBoundValue( object listObject, int id )
		{
			string name = this.propertyNames[id];
			if ( string.IsNullOrEmpty( name ) || listObject == null )
				return null;
			PropertyDescriptor prop = TypeDescriptor.GetProperties( listObject ).Find( name, true );
			object value = prop == null ? null : prop.GetValue( listObject );
			if ( value is DBNull )
				return null;
			return value;
		}

		/// The bound date of the row (a DateTime, or text read with DateTimeFormatString), or null.
		internal DateTime? GetBoundDate( object listObject, int id )
		{
			object value = this.GetBoundValue( listObject, id );
			IFormatProvider provider = this.DateTimeFormatInfo ?? System.Globalization.CultureInfo.CurrentCulture;
			if ( value is string s && s.Length > 0 )
				return string.IsNullOrEmpty( this.DateTimeFormatString ) ? DateTime.Parse( s, provider ) : DateTime.ParseExact( s, this.DateTimeFormatString, provider );
			return value is DateTime ? (DateTime?)value : null;
		}

		public override bool ShouldSerialize() { return base.ShouldSerialize() || this.dataSource != null; }
		public override void Reset() { this.DateTimeFormatString = null; this.DateTimeFormatInfo = null; }
	}
}
