using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security;
using System.Globalization;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
	#region class NotesDataBinding
	
	/// <summary>
	/// ExpandableObjectConverter lets a property grid expand the binding so its member properties
	/// can be edited in place.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NotesDataBinding : ActivitiesDataBindingBase
	{
		private NotesAdapter notesAdapter;

		internal NotesDataBinding(UltraCalendarInfo ownerCalendarInfo)
			: base(ownerCalendarInfo, Enum.GetNames(typeof(NotesDataBindingPropertyId)).Length - 4)
		{
			// OwnerCalendarInfo is dereferenced here, so this binding can only be built with a
			// non-null owner. The adapter forwards every list operation to the owner's Notes
			// collection.
			this.notesAdapter = new NotesAdapter(this.OwnerCalendarInfo.Notes);
		}

		/// <summary>
		/// Returns the list of bound items.
		/// </summary>
		internal override DataBoundItemsBase ItemList
		{
			// The same adapter instance is handed out every time; each binding has exactly one.
			get { return this.notesAdapter; }
		}

		#region BASE OVERRIDE: Others
		/// <summary>
		/// This always throws, so binding through per-item property descriptors is never available
		/// for notes.
		/// </summary>
		protected override PropertyDescriptor ItemPropertyDescriptorCreator(Type type, string name)
		{
			// not supported
			throw new Exception(SR.GetString("LE_AppointmentsDataBinding_CannotBind"));
		}
		#endregion // BASE OVERRIDE: Others

		#region DataBoundItemCreator

		/// <summary>
		/// Builds a Note for one row of the data source. The DirtyItem(true) result is reported
		/// through isValidItem, but the note is returned either way, so the caller decides what to
		/// do with an invalid item. The note's own OnThisObjectChanged is hooked to its
		/// SubObjectPropChanged event here.
		/// </summary>
		internal override IDataBoundItem DataBoundItemCreator(int listIndex, object listObject, out bool isValidItem)
		{
			Note item = new Note(this.OwnerCalendarInfo, listIndex, listObject);
			isValidItem = ((IDataBoundItem)item).DirtyItem(true);
			item.SubObjectPropChanged += new SubObjectPropChangeEventHandler(item.OnThisObjectChanged);
			return item;
		}

		#endregion // DataBoundItemCreator

		#region Utilities

		private string GetPropertyName(NotesDataBindingPropertyId currentPropertyId)
		{
			// Returns whatever string is stored in the slot for this id, which may be null or
			// empty.
			return (string)this.PropertyNames[(int)currentPropertyId];
		}

		/// <summary>
		/// Stores the stripped member name for one property id. When the name really changes, it
		/// rebuilds the descriptors, dirties that value on existing notes and fires the mapped
		/// notification. notificationMapping is indexed by the same id, so entry i must be the
		/// notification for the id whose value is i. As listed, AllPropertiesMember fills slot 0
		/// and DataKeyMember fills slot 4. An id of 5 or more would throw IndexOutOfRangeException
		/// when the notification is fired.
		/// </summary>
		private void SetPropertyName(string name, NotesDataBindingPropertyId currentPropertyId)
		{
			// The comparison uses the stripped form, so assigning a name that strips to the stored
			// one does nothing: no descriptor rebuild, no dirtying and no notification. The string
			// operator treats null and empty as different, so replacing a null name with
			// string.Empty still counts as a change.
			string newVal = DataBindingUtils.StripMember(name);
			if (newVal != (string)this.PropertyNames[(int)currentPropertyId])
			{
				string oldPropertyName = (string)this.PropertyNames[(int)currentPropertyId];
				// This must be read before the slot is overwritten. Only replacing a non-empty
				// name runs the per-note loop; the first assignment over a null or empty name
				// skips it but still rebuilds descriptors and notifies.
				bool initialized = null != oldPropertyName && oldPropertyName.Length > 0;

				this.PropertyNames[(int)currentPropertyId] = newVal;

				// Runs after the new name is stored and before any note is dirtied, so the
				// descriptors and the dirtied notes agree on the same member name. Keep this
				// order.
				this.InitializePropertyDescriptors();

				// With a null OwnerCalendarInfo no note is touched, but the notification below
				// still fires.
				if ( initialized && null != this.OwnerCalendarInfo )
				{
					NotesCollection notes = this.OwnerCalendarInfo.Notes;
					
					for ( int i = 0; i < notes.Count; i++ )
					{
						Note note = notes[i];
						note.DirtyBoundPropertyValue( currentPropertyId );
					}
				}

				// Fire notification on an ole object rather than the 'DataBindings' so
				// that if the binding object is exposed as component via the Components'
				// collection editor, it can snap to changes even out of process via ole.
				//
				// Since the notes databinding is part of the OwnerCalendarInfo, firing NotifyPropChange
				// on the DataBindings property is just going to result in CalendarInfo notifying all of
				// it's subscribers, which would be the ones subscribed to its DataBindings property.
				// The CalendarInfo doesn't forward property changes for appropriate sub objects like
				// the following to its subscribers.
				// 
				this.NotifyPropChange( notificationMapping[ (int)currentPropertyId ] );
			}
		}

		/// <summary>
		/// Maps the NotesDataBindingPropertyId to SubObjectPropChanged notification PropertyIds that the sender will fire.
		/// </summary>
		private static PropertyIds[] notificationMapping = new PropertyIds[] {
																 PropertyIds.AllPropertiesMember,
																 PropertyIds.DateMember,
																 PropertyIds.DescriptionMember,
																 PropertyIds.OwnerKeyMember,
																 PropertyIds.DataKeyMember };

		#endregion // Utilities

		#region Properties

		#region DateMember

		/// <summary>
		/// Specifies the name of data member from the DataSource that will provide dates for notes that
		/// will show up in UltraCalendar. </summary>
		[ LocalizedDescription("NotesDataBinding_P_DateMember") ]
		[ LocalizedCategory("LC_Data") ]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[DefaultValue( null )]
		public string DateMember
		{
			get{ return this.GetPropertyName( NotesDataBindingPropertyId.DateMember ); }
			set{ this.SetPropertyName( value, NotesDataBindingPropertyId.DateMember ); }
		}

		#endregion // DateMember

		#region DescriptionMember

		/// <summary>
		/// Specifies the name of data member from the DataSource that will provide values for the Description
		/// property for notes coming from data source.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("NotesDataBinding_P_DescriptionMember")]
		[DefaultValue(null)]
		public string DescriptionMember
		{
			get{ return this.GetPropertyName( NotesDataBindingPropertyId.DescriptionMember ); }
			set{ this.SetPropertyName( value, NotesDataBindingPropertyId.DescriptionMember ); }
		}

		#endregion // DescriptionMember

		#region OwnerKeyMember

		/// <summary>
		/// Specifies the name of data field from data source that will be used to provide OwnerKey
		/// values for notes coming from data source. Owner is one who is responsible for managing
		/// the note/appointment.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("NotesDataBinding_P_OwnerKeyMember")]
		[DefaultValue(null)]
		public string OwnerKeyMember
		{
			get{ return this.GetPropertyName( NotesDataBindingPropertyId.OwnerKeyMember ); }
			set{ this.SetPropertyName( value, NotesDataBindingPropertyId.OwnerKeyMember ); }
		}

		#endregion // OwnerKeyMember

		#region DataKeyMember

		/// <summary>
		/// Specifies the name of data field from data source that will be used to provide DataKey
		/// values for notes coming from data source. DataKey is how your code identifies the note.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design",
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("NotesDataBinding_P_DataKeyMember")]
		[DefaultValue(null)]
		public string DataKeyMember
		{
			get { return this.GetPropertyName( NotesDataBindingPropertyId.DataKeyMember ); }

			set { this.SetPropertyName( value, NotesDataBindingPropertyId.DataKeyMember ); }
		}

		#endregion // DataKeyMember

		#region AllPropertiesMember

		/// <summary>
		/// Specifies the name of data member in data source that will be used to persist/unpersist
		/// every property of every note returned by the data source. This property is handy for
		/// saving state of the UltraCalendar. It is recommended that this member be used in conjunction
		/// with other *member properties so that extra information could be stored that doesn't fit
		/// as note properties.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("NotesDataBinding_P_AllPropertiesMember")]
		[DefaultValue(null)]
		public string AllPropertiesMember
		{
			get { return this.GetPropertyName( NotesDataBindingPropertyId.AllPropertiesMember ); }

			set { this.SetPropertyName( value, NotesDataBindingPropertyId.AllPropertiesMember ); }
		}

		#endregion // AllPropertiesMember

		#region DateTimeFormatString
		
		/// <summary>
		/// Indicates the format provider string based
		/// on a standard DateTime format string. By default this is
		/// null which indicates that no format string is being applied.
		/// </summary>
		[ LocalizedDescription("NotesDataBinding_P_DateTimeFormatString") ]
		[ LocalizedCategory("LC_Data") ]
		[ DefaultValue( null ) ]
		public override string DateTimeFormatString
		{
			// InheritanceDemand means any subclass that overrides this accessor must hold
			// UIPermission for all windows. The override only forwards to the base; its purpose is
			// to carry this class's description, category and DefaultValue attributes.
			[ UIPermission( SecurityAction.InheritanceDemand, Window = UIPermissionWindow.AllWindows ) ]
			get{ return base.DateTimeFormatString; }
			[ UIPermission( SecurityAction.InheritanceDemand, Window = UIPermissionWindow.AllWindows ) ]
			set{ base.DateTimeFormatString = value; }
		}

		#endregion // DateTimeFormatString

		#region DateTimeFormatInfo

		/// <summary>
		/// Indicates the format information string based
		/// on the current locale. The DateTimeFormatString and DateTimeFormatInfo coordinate
		/// in that a string must be defined using either or both to have effect. This property may be set
		/// to reference an IFormatProvider object for a locale
		/// other than the one associated with the current thread.
		/// <seealso cref="DateTimeFormatString"/>
		/// </summary>
		/// 
		[ LocalizedDescription("LD_DataBinding_P_FormatProvider") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ TypeConverter(typeof(FormatProviderTypeConverter)) ]
		[ Editor(typeof(FormatProviderEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)	   ]
		public override IFormatProvider DateTimeFormatInfo
		{
			// Same inheritance demand as on DateTimeFormatString. The override only forwards, and
			// it adds the format-provider converter and editor for the property grid.
			[ UIPermission( SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows ) ]
			get{ return base.DateTimeFormatInfo; }
			[ UIPermission( SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows ) ]
			set{ base.DateTimeFormatInfo = value; }
		}

		#endregion

		#region AllPropertiesMemberSerializationMode
		
		/// <summary>
		/// Specifies the serialization mode for the date values of the appointments collection that are
		/// associated with this Notes binding when using the adapter's Fill method. 
		/// </summary>
		[ LocalizedDescription("NotesDataBinding_P_AllPropertiesMemberSerializationMode") ]
		[ LocalizedCategory("LC_Data") ]
		[ DefaultValue( DateSerializationMode.SerializeDatesAsUniversalTime ) ]
		public override DateSerializationMode AllPropertiesMemberSerializationMode
		{
			// Only forwards to the base. The override carries the SerializeDatesAsUniversalTime
			// default that the designer uses for reset and serialization decisions.
			get { return base.AllPropertiesMemberSerializationMode; }

			set { base.AllPropertiesMemberSerializationMode = value; }
		}

		#endregion // AllPropertiesMemberSerializationMode

		#region DateMembersSerializationMode

		/// <summary>
		/// Specifies the serialization mode for the date values of the appointments collection that are
		/// associated with this Notes binding when explicit date member properties are specified.
		/// </summary>
		[ LocalizedDescription("NotesDataBinding_P_DateMembersSerializationMode") ]
		[ LocalizedCategory("LC_Data") ]
		[ DefaultValue( DateSerializationMode.SerializeDatesAsLocalTime ) ]
		public override DateSerializationMode DateMembersSerializationMode
		{
			// Only forwards to the base. The default here is SerializeDatesAsLocalTime, unlike the
			// all-properties member, which defaults to universal time.
			get	{ return base.DateMembersSerializationMode;	}

			set	{ base.DateMembersSerializationMode = value; }
		}

		#endregion // DateMembersSerializationMode


		#region ShouldSerialize

		/// <summary>
		/// Serializes all the properties.
		/// </summary>
		/// <returns>True if any of the properties have been set to non-default values.</returns>
		public override bool ShouldSerialize( )
		{
			// No logic of its own; the decision rests entirely with the base.
			return base.ShouldSerialize();
		}

		#endregion

		#region Reset

		/// <summary>
		/// Resets properties to their default values.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ UIPermission( SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows ) ]
		public override void Reset( )
		{
			// Reset assigns through the setters, so each member that actually changes fires its
			// own notification. Each member that held a non-empty name also dirties every note.
			// The members become string.Empty rather than the null named in DefaultValue.
			this.AllPropertiesMember = string.Empty;
			this.DataKeyMember = string.Empty;
			this.DescriptionMember = string.Empty;
			this.OwnerKeyMember = string.Empty;
			
			base.Reset();
		}

		#endregion // Reset

		#endregion // Properties

		#region BASE OVERRIDE: OnDataSourceRemoved
		/// <summary>
		/// When the data source goes away, the owner's notes are cleared through ClearHelper. A
		/// null owner leaves nothing to clear.
		/// </summary>
		protected internal override void OnDataSourceRemoved()
		{
			UltraCalendarInfo info = this.OwnerCalendarInfo;
			if ( null != info )
				info.Notes.ClearHelper( false );
		}
		#endregion // BASE OVERRIDE: OnDataSourceRemoved

		#region NotesAdapter

		/// <summary>
		/// Presents the Notes collection in the DataBoundItemsBase list shape the binding works
		/// with. Every member forwards to the collection, so count, indexer and enumeration always
		/// reflect the collection at the moment of the call.
		/// </summary>
		private class NotesAdapter : DataBoundItemsBase
		{

			#region Private Vars

			private NotesCollection notes;

			#endregion // Private Vars

			#region Constructor

			public NotesAdapter(NotesCollection notes)
			{
				this.notes = notes;
			}

			#endregion
			
			#region Methods

			#region DirtyList

			/// <summary>
			/// When dirtying is requested it runs first, before the change and property
			/// notifications, so anything reacting to them reads refreshed notes.
			/// </summary>
			public override void DirtyList(bool dirtyEveryItem)
			{
				if (dirtyEveryItem)
				{
					this.notes.DirtyAllNotes( );
				}

				// We need to notify all the columns that use the databinding as their source
				// to resynchronize as the rows in the grid have changed. 
				// 
				this.notes.CollectionChanged();

				// Notify the grid that it needs to re-synchronize because rows have changed.
				// 
				this.notes.NotifyPropChange( PropertyIds.Note );
			}

			#endregion // DirtyList

			#region Clear

			public override void Clear()
			{
				this.notes.ClearHelper( false );
			}

			#endregion // Clear

			#region Add

			/// <summary>
			/// The `as` cast turns any value that is not a Note into null, and that null is what
			/// AddNoteHelper receives. Its result is returned unchanged as the new index.
			/// </summary>
			public override int Add( object value )
			{
				return this.notes.AddNoteHelper( value as Note );
			}

			#endregion // Add

			#endregion // Methods

			#region Properties

			#region Count

			public override int Count
			{
				get 
				{ 
					return this.notes.Count; 
				}
			}

			#endregion // Count

			#region RemoveAt
			
			/// <summary>
			/// The note is looked up by index first and then removed by reference through
			/// RemoveHelper.
			/// </summary>
			public override void RemoveAt( int index )
			{
				this.notes.RemoveHelper( this.notes[index], false );
			}
			
			#endregion // RemoveAt

			#region this[ int index ]

			public override object this[ int index ]
			{
				get 
				{ 
					return this.notes[index]; 
				}
			}

			#endregion // this[ int index ]

			#endregion // Properties

			#region GetEnumerator

			public override IEnumerator GetEnumerator( )
			{
				return this.notes.GetEnumerator( );
			}

			#endregion
		}

		#endregion // NotesAdapter
	}

	#endregion // class NotesDataBinding

	#region class AppointmentsDataBinding
	
	/// <summary>
	/// ExpandableObjectConverter lets a property grid expand this binding so each member property
	/// can be edited in place.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AppointmentsDataBinding : ActivitiesDataBindingBase
	{
		#region Private Vars

		private AppointmentsAdapter appointmentsAdapter;

		#endregion // Private Vars

		internal AppointmentsDataBinding(UltraCalendarInfo ownerCalendarInfo)
			: base (ownerCalendarInfo, Enum.GetNames(typeof(AppointmentsDataBindingPropertyId)).Length - 4)
		{
			// OwnerCalendarInfo is dereferenced here, so a non-null owner is required. The adapter
			// forwards to the owner's Appointments collection.
			this.appointmentsAdapter = new AppointmentsAdapter(this.OwnerCalendarInfo.Appointments);
		}

		/// <summary>
		/// Returns the list of bound items.
		/// </summary>
		internal override DataBoundItemsBase ItemList
		{
			get { return this.appointmentsAdapter; }
		}
    
		#region BASE OVERRIDE: Others
		/// <summary>
		/// This always throws, so binding through per-item property descriptors is never available
		/// for appointments.
		/// </summary>
		protected override PropertyDescriptor ItemPropertyDescriptorCreator(Type type, string name)
		{
			// not supported
			throw new Exception(SR.GetString("LE_AppointmentsDataBinding_CannotBind"));
		}
		#endregion // BASE OVERRIDE: Others

		#region DataBoundItemCreator

		/// <summary>
		/// Builds an Appointment for one row of the data source. The DirtyItem(true) result is
		/// reported through isValidItem, and the appointment is returned whether or not it is
		/// valid.
		/// </summary>
		internal override IDataBoundItem DataBoundItemCreator(int listIndex, object listObject, out bool isValidItem)
		{
			Appointment item = new Appointment(this.OwnerCalendarInfo, listIndex, listObject);

			isValidItem = ((IDataBoundItem)item).DirtyItem(true);
			return item;
		}
            
		#endregion // DataBoundItemCreator

		#region Utilities

		private string GetPropertyName( AppointmentsDataBindingPropertyId currentPropertyId )
		{
			// Returns the stored slot for this id as is; it may be null or empty.
			return (string)this.PropertyNames[ (int)currentPropertyId ];
		}

		/// <summary>
		/// Same flow as the notes version, over the appointments collection. notificationMapping
		/// holds 14 entries indexed by the property id: StartDateTimeMember is slot 0 and
		/// AllPropertiesMember is slot 13. Any new id needs its notification added at the matching
		/// position, or a higher id will throw when the notification is fired.
		/// </summary>
		private void SetPropertyName( string name, AppointmentsDataBindingPropertyId currentPropertyId )
		{
			// The comparison uses the stripped name, so re-assigning an equivalent name is a
			// no-op. Null and string.Empty are treated as different values.
			string newVal = DataBindingUtils.StripMember(name);
			if (newVal != (string)this.PropertyNames[(int)currentPropertyId])
			{
				string oldPropertyName = (string)this.PropertyNames[(int)currentPropertyId];
				// This must be taken before the overwrite. Only replacing a non-empty name dirties
				// every appointment.
				bool initialized = null != oldPropertyName && oldPropertyName.Length > 0;

                
				PropertyNames[(int)currentPropertyId] = newVal;

				// Keep this step between storing the name and dirtying the appointments.
				this.InitializePropertyDescriptors();

				if ( initialized && null != this.OwnerCalendarInfo )
				{
					AppointmentsCollection appts = this.OwnerCalendarInfo.Appointments;
					
					for ( int i = 0; i < appts.Count; i++ )
					{
						Appointment appt = appts[i];
						appt.DirtyBoundPropertyValue( currentPropertyId );
					}
				}
				
				// Fire notification on an ole object rather than the 'DataBindings' so
				// that if the binding object is exposed as component via the Components'
				// collection editor, it can snap to changes even out of process via ole.
				//
				// Since the appointments databinding is part of the OwnerCalendarInfo, firing NotifyPropChange
				// on the DataBindings property is just going to result in CalendarInfo notifying all of
				// it's subscribers, which would be the ones subscribed to its DataBindings property.
				// The CalendarInfo doesn't forward property changes for appropriate sub objects like
				// the following to its subscribers.
				// 
				this.NotifyPropChange( notificationMapping[ (int)currentPropertyId ] );
			}
		}

		/// <summary>
		/// Maps the AppointmentsDataBindingPropertyId to SubObjectPropChanged notification PropertyIds that the sender will fire.
		/// </summary>
		private static PropertyIds[] notificationMapping = new PropertyIds[] {
																 PropertyIds.StartDateTimeMember,
																 PropertyIds.EndDateTimeMember,
																 PropertyIds.SubjectMember,
																 PropertyIds.DescriptionMember,
																 PropertyIds.AllDayEventMember,
																 PropertyIds.ReminderEnabledMember,
																 PropertyIds.ReminderIntervalMember,
																 PropertyIds.ReminderUnitsMember,
																 PropertyIds.OwnerKeyMember,
																 PropertyIds.DataKeyMember,
																 PropertyIds.RecurrenceMember,
																 PropertyIds.RecurrenceIdMember,
																 PropertyIds.OriginalStartDateTimeMember,
																 PropertyIds.AllPropertiesMember, };
		

		#endregion // Utilities

		#region Properties

		#region StartDateTimeMember

		/// <summary>
		/// Specifies the name of data field from data source that will be used to provide StartDateTime
		/// values for appointments coming from data source.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_StartDateTimeMember")]
		[DefaultValue(null)]
		public string StartDateTimeMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.StartDateTimeMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.StartDateTimeMember ); }
		}

		#endregion // StartDateTimeMember

		#region EndDateTimeMember

		/// <summary>
		/// Specifies the name of data field from data source that will be used to provide EndDateTime
		/// values for appointments coming from data source.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_EndDateTimeMember")]
		[DefaultValue(null)]
		public string EndDateTimeMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.EndDateTimeMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.EndDateTimeMember ); }
		}

		#endregion // EndDateTimeMember

		#region SubjectMember

		/// <summary>
		/// Specifies the name of data member from the DataSource that will be used as the Subject
		/// property of appointments in the Appointments.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_SubjectMember")]
		[DefaultValue(null)]
		public string SubjectMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.SubjectMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.SubjectMember ); }
		}

		#endregion // SubjectMember

		#region DescriptionMember

		/// <summary>
		/// Specifies the name of data member from the DataSource that will be used as the Description
		/// property of appointments in the Appointments.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_DescriptionMember")]
		[DefaultValue(null)]
		public string DescriptionMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.DescriptionMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.DescriptionMember ); }
		}

		#endregion // DescriptionMember

		#region AllDayEventMember

		/// <summary>
		/// Specifies the name of data member from the DataSource that will be used as the AllDayEvent
		/// property of appointments in the Appointments.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_AllDayEventMember")]
		[DefaultValue(null)]
		public string AllDayEventMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.AllDayEventMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.AllDayEventMember ); }
		}

		#endregion // AllDayEventMember

		#region ReminderEnabledMember

		/// <summary>
		/// Specifies the name of data field from data source that will be used to provide ReminderEnabled
		/// values for appointments coming from data source.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderEnabledMember")]
		[DefaultValue(null)]
		public string ReminderEnabledMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.ReminderEnabledMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.ReminderEnabledMember ); }
		}

		#endregion // ReminderEnabledMember

		#region ReminderIntervalMember

		/// <summary>
		/// Specifies the name of data field from data source that will be used to provide ReminderInterval
		/// values for appointments coming from data source.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderIntervalMember")]
		[DefaultValue(null)]
		public string ReminderIntervalMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.ReminderIntervalMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.ReminderIntervalMember ); }
		}

		#endregion // ReminderIntervalMember

		#region ReminderUnitsMember

		/// <summary>
		/// Specifies the name of data field from data source that will be used to provide ReminderUnits
		/// values for appointments coming from data source.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderUnitsMember")]
		[DefaultValue(null)]
		public string ReminderUnitsMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.ReminderUnitsMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.ReminderUnitsMember ); }
		}

		#endregion // ReminderUnitsMember

		#region OwnerKeyMember

		/// <summary>
		/// Specifies the name of data field from data source that will be used to provide OwnerKey
		/// values for appointments coming from data source. Owner is one who is responsible for managing
		/// the note/appointment.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_OwnerKeyMember")]
		[DefaultValue(null)]
		public string OwnerKeyMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.OwnerKeyMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.OwnerKeyMember ); }
		}

		#endregion // OwnerKeyMember

		#region DataKeyMember

		/// <summary>
		/// Specifies the name of data field from data source that will be used to provide DataKey
		/// values for appointments coming from data source. DataKey is how your code identifies
		/// the appointment.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_DataKeyMember")]
		[DefaultValue(null)]
		public string DataKeyMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.DataKeyMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.DataKeyMember ); }
		}

		#endregion // DataKeyMember

		#region RecurrenceMember

		/// <summary>
		/// Specifies the name of data field from data source that will be used to provide Recurrence
		/// values for appointments coming from data source.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_RecurrenceMember")]
		[DefaultValue(null)]
		public string RecurrenceMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.RecurrenceMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.RecurrenceMember ); }
		}

		#endregion // RecurrenceMember

		#region RecurrenceIdMember

		/// <summary>
		/// Specifies the name of data member in the data source that will be used to retrieve/store
		/// recurrence IDs.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_RecurrenceIdMember")]
		[DefaultValue(null)]
		public string RecurrenceIdMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.RecurrenceIdMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.RecurrenceIdMember ); }
		}

		#endregion // RecurrenceIdMember

		#region OriginalStartDateTimeMember

		/// <summary>
		/// Specifies the name of data member in the data source that will be used to retrieve/store
		/// the original start date of the appointment. This means the start date prior to the
		/// appointment being OnDrag/OnResize'ed.
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Appointment.OriginalStartDateTime"/>
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_OriginalStartDateTimeMember")]
		[DefaultValue(null)]
		public string OriginalStartDateTimeMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember ); }
		}

		#endregion // OriginalStartDateTimeMember

		#region AllPropertiesMember

		/// <summary>
		/// Specifies the name of data member in data source that will be used to persist/unpersist
		/// every property of every appointment returned by the data source. This property is handy
		/// for saving state of the UltraCalendar. It is recommended that this member be used in
		/// conjunction with other *member properties so that extra information could be stored
		/// that doesn't fit as appointment properties.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", 
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_AllPropertiesMember")]
		[DefaultValue(null)]
		public string AllPropertiesMember
		{
			get { return this.GetPropertyName( AppointmentsDataBindingPropertyId.AllPropertiesMember ); }

			set { this.SetPropertyName( value, AppointmentsDataBindingPropertyId.AllPropertiesMember ); }
		}

		#endregion // AllPropertiesMember

		#region DateTimeFormatString
		
		/// <summary>
		/// Indicates the format provider string based on a standard DateTime format string. By default
		/// this is null which indicates no format string is being applied.
		/// </summary>
		[ LocalizedDescription("LD_AppointmentsDataBinding_P_DateTimeFormatString") ]
		[ LocalizedCategory("LC_Data") ]
		[ DefaultValue( null ) ]
		public override string DateTimeFormatString
		{
			// Subclasses overriding this accessor must hold UIPermission for all windows; the
			// value itself lives in the base.
			[ UIPermission( SecurityAction.InheritanceDemand, Window = UIPermissionWindow.AllWindows ) ]
			get{ return base.DateTimeFormatString; }
			[ UIPermission( SecurityAction.InheritanceDemand, Window = UIPermissionWindow.AllWindows ) ]
			set{ base.DateTimeFormatString = value; }
		}

		#endregion // DateTimeFormatString

		#region DateTimeFormatInfo

		/// <summary>
		/// Indicates the format information string based
		/// on the current locale. The DateTimeFormatString and DateTimeFormatInfo coordinate
		/// in that a string must be defined using either or both to have effect. This property may be set
		/// to reference an IFormatProvider object for a locale
		/// other than the one associated with the current thread.
		/// <seealso cref="DateTimeFormatString"/>
		/// </summary>
		[ LocalizedDescription("LD_DataBinding_P_FormatProvider") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ TypeConverter(typeof(FormatProviderTypeConverter)) ]
		[ Editor(typeof(FormatProviderEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public override IFormatProvider DateTimeFormatInfo
		{
			// Forwards to the base. DesignerSerializationVisibility.Visible makes the designer
			// write the provider out along with the other settings.
			[ UIPermission( SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows ) ]
			get{ return base.DateTimeFormatInfo; }
			[ UIPermission( SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows ) ]
			set{ base.DateTimeFormatInfo = value; }
		}

		#endregion // DateTimeFormatInfo

		#region AllPropertiesMemberSerializationMode
		
		/// <summary>
		/// Specifies the serialization mode for the date values of the appointments collection that are
		/// associated with this Appointments binding when using the adapter's Fill method.
		/// </summary>
		[ LocalizedDescription("LD_AppointmentsAdapter_P_AllPropertiesMemberSerializationMode") ]
		[ LocalizedCategory("LC_Data") ]
		[ DefaultValue( DateSerializationMode.SerializeDatesAsUniversalTime ) ]
		public override DateSerializationMode AllPropertiesMemberSerializationMode
		{
			// Only forwards to the base; the DefaultValue above must stay equal to the value Reset
			// assigns.
			get { return base.AllPropertiesMemberSerializationMode; }

			set { base.AllPropertiesMemberSerializationMode = value; }
		}

		#endregion // AllPropertiesMemberSerializationMode

		#region DateMembersSerializationMode

		/// <summary>
		/// Specifies the serialization mode for the date values of the appointments collection that are
		/// associated with this Appointments binding when explicit date member properties are specified.
		/// </summary>
		[ LocalizedDescription("LD_AppointmentsAdapter_P_DateMembersSerializationMode") ]
		[ LocalizedCategory("LC_Data") ]
		[ DefaultValue( DateSerializationMode.SerializeDatesAsLocalTime ) ]
		public override DateSerializationMode DateMembersSerializationMode
		{
			// Only forwards to the base; the DefaultValue above must stay equal to the value Reset
			// assigns.
			get	{ return base.DateMembersSerializationMode;	}

			set	{ base.DateMembersSerializationMode = value; }
		}

		#endregion // DateMembersSerializationMode


		#region ShouldSerialize

		/// <summary>
		/// Serializes all the properties.
		/// </summary>
		/// <returns>True if any of the properties have been set to non-default values.</returns>
		public override bool ShouldSerialize( )
		{
			return base.ShouldSerialize();
		}

		#endregion

		#region Reset

		/// <summary>
		/// Resets properties to their default values.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ UIPermission( SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows ) ]
		public override void Reset()
		{
			// NOTE: If you make changes to any of these properties such that they
			// begin to store/generate objects vs. strings then see the DateFormat
			// and DateFormatInfo properties. Both must be reset -- but there may be
			// other places that also reference the property so caution.
			this.AllPropertiesMember = string.Empty;
			// This value and the one two lines below match the DefaultValue attributes on the two
			// serialization-mode properties. Keep them in step so a reset binding reports default
			// values to the designer.
			this.AllPropertiesMemberSerializationMode = DateSerializationMode.SerializeDatesAsUniversalTime;
			this.DataKeyMember = string.Empty;
			this.DateMembersSerializationMode = DateSerializationMode.SerializeDatesAsLocalTime;
			// Both format settings return to null, which matches DefaultValue(null) on
			// DateTimeFormatString.
			this.DateTimeFormatInfo = null;
			this.DateTimeFormatString = null;
			this.DescriptionMember = string.Empty;			
			this.EndDateTimeMember = string.Empty;
			this.OriginalStartDateTimeMember = string.Empty;
			this.OwnerKeyMember = string.Empty;	
			this.RecurrenceIdMember = string.Empty;
			this.RecurrenceMember = string.Empty;
			this.ReminderEnabledMember = string.Empty;
			this.ReminderIntervalMember = string.Empty;
			this.ReminderUnitsMember = string.Empty;
			this.StartDateTimeMember = string.Empty;
			this.SubjectMember = string.Empty;

			base.Reset();
		}
		#endregion // Reset

		#endregion // Properties

		#region BASE OVERRIDE: OnDataSourceRemoved
		/// <summary>
		/// When the data source goes away, the owner's appointments are cleared through
		/// ClearHelper. A null owner leaves nothing to clear.
		/// </summary>
		protected internal override void OnDataSourceRemoved()
		{
			UltraCalendarInfo info = this.OwnerCalendarInfo;
			if ( null != info )
				info.Appointments.ClearHelper( false );
		}
		#endregion // BASE OVERRIDE: OnDataSourceRemoved

		#region AppointmentsAdapter

		/// <summary>
		/// Presents the Appointments collection in the DataBoundItemsBase list shape. Every member
		/// forwards, so count, indexer and enumeration match the collection at the moment of the
		/// call.
		/// </summary>
		private class AppointmentsAdapter : DataBoundItemsBase
		{

			#region Private Vars

			private AppointmentsCollection appointments;

			#endregion // Private Vars

			#region Constructor

			public AppointmentsAdapter( AppointmentsCollection appointments )
			{
				this.appointments = appointments;
			}

			#endregion
			
			#region Methods

			#region DirtyList

			/// <summary>
			/// Dirtying, when requested, comes before the version bump and the notification, so a
			/// listener that resynchronizes on either sees updated appointments.
			/// </summary>
			public override void DirtyList(bool dirtyEveryItem)
			{
				if (dirtyEveryItem)
				{
					this.appointments.DirtyAllAppointments( false );
				}

				// Bump the version number because that is what the grid uses to determine
				// if row synchronization code needs to be called when the list changes.
				// 
				this.appointments.BumpVersionNumber();
                
				// Fire notification on an ole object rather than the 'DataBindings' so
				// that if the binding object is exposed as component via the Components'
				// collection editor, it can snap to changes even out of process via ole.
				//
				this.appointments.NotifyPropChange( PropertyIds.Appointment );
			}

			#endregion // DirtyList
            
			#region Clear

			public override void Clear()
			{
				this.appointments.ClearHelper( false );
			}
            
			#endregion // Clear

			#region Add

			/// <summary>
			/// The `as` cast turns a non-Appointment value into null before it reaches
			/// AddAppointmentHelper. The helper's result is returned as the index.
			/// </summary>
			public override int Add( object value )
			{
				return this.appointments.AddAppointmentHelper( value as Appointment, false );
			}
            
			#endregion // Add

			#endregion // Methods

			#region Properties

			#region Count

			public override int Count
			{
				get 
				{ 
					return this.appointments.Count; 
				}
			}

			#endregion // Count

			#region RemoveAt
			
			/// <summary>
			/// The appointment is resolved by index and then removed by reference through
			/// RemoveHelper.
			/// </summary>
			public override void RemoveAt( int index )
			{
				this.appointments.RemoveHelper( this.appointments[index], false );
			}
			
			#endregion // RemoveAt

			#region this[ int index ]

			public override object this[ int index ]
			{
				get 
				{ 
					return this.appointments[index]; 
				}
			}

			#endregion // this[ int index ]

			#endregion // Properties

			#region GetEnumerator

			public override IEnumerator GetEnumerator( )
			{
				return this.appointments.GetEnumerator();
			}

			#endregion
		}

		#endregion // AppointmentsAdapter
	}

	#endregion // class AppointmentsDataBinding
}
