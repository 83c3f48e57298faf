using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.TimelineView.Design;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSchedule.TimelineView.Section508;
using Appearance = Infragistics.Win.Appearance;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraTimelineView

	/// <summary>
	/// A timeline view control.
	/// </summary>
	/// <remarks>
	/// <para class="body"><see cref="UltraTimelineView"/> enables you to create a scheduling application with a timeline view.</para>
	/// </remarks>
	/// <seealso cref="UltraTimelineView.ActiveOwner"/>
	/// <seealso cref="UltraTimelineView.Activities"/>
	/// <seealso cref="UltraTimelineView.Owners"/>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[Designer(typeof(UltraTimelineViewDesigner))]
	[LocalizedDescription("LD_UltraTimelineView")]
	[Infragistics.Shared.UltraLicense("UltraTimelineView")]
	[ToolboxBitmap(typeof(UltraCalendarInfo), "ToolboxBitmaps.CLR2.UltraTimeLineView.bmp")]
	[DefaultEvent("SelectedDateTimeRangeChanging")]
	[DefaultProperty("TimeSlotInterval")]
	public partial class UltraTimelineView : ControlWithActivityBase, Infragistics.Shared.IUltraLicensedComponent, ISelectionManager, System.ComponentModel.ISupportInitialize, Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.IUIActionNotifier, IEmbeddableEditorOwner
	{
		#region Members

		/// <summary>
		/// Slot numbers for the appearance properties. The indices run from 0 to 6 with no gaps,
		/// and the count stays one more than the highest index. To add an appearance, add its index
		/// and raise the count at the same time.
		/// </summary>
		private const int AppearancePropertyCount = 7;
		private const int AppearanceIndex = 0;
		private const int ColumnHeaderAppearanceIndex = 1;
		private const int OwnerHeaderAppearanceIndex = 2;
		private const int NonWorkingHourAppearanceIndex = 3;
		private const int SelectedDateTimeRangeAppearanceIndex = 4;
		private const int WorkingHourAppearanceIndex = 5;
		private const int ActiveOwnerHeaderAppearanceIndex = 6;

		private const TimelineViewColumnScrollBarVisibility defaultColumnScrollBarVisibility = TimelineViewColumnScrollBarVisibility.Show;
		private const TimelineViewOwnerScrollBarVisibility defaultOwnerScrollBarVisibility = TimelineViewOwnerScrollBarVisibility.ShowOnlyWhenNeeded;

		private const TimelineViewColumnSizing defaultColumnSizing = TimelineViewColumnSizing.Header;
		private const TimelineViewColumnAutoSizing defaultColumnAutoSizing = TimelineViewColumnAutoSizing.PrimaryIntervalOnly;
		private const TimelineViewOwnerSizing defaultOwnerSizing = TimelineViewOwnerSizing.HeaderOrRow;
		private const int defaultActualMinimumRowResizeHeight = 20;
		private const int defaultActualMinimumColumnResizeWidth = 20;

		private const TimelineViewActivityScrollButtonVisibility defaultActivityScrollButtonVisibility = TimelineViewActivityScrollButtonVisibility.Show;

		/// <summary>
		/// These defaults seed the field initializers below and are what
		/// ShouldSerializeAutoAppointmentCreate and ShouldSerializeAutoAppointmentDialog compare
		/// against. The matching reset methods assign true directly, and
		/// ShouldSerializeAllowAppointmentResize tests for false, so a new default has to be
		/// carried into those places as well.
		/// </summary>
		private const bool defaultAutoAppointmentCreate = true;
		private const bool defaultAutoAppointmentDialog = true;
		private const bool defaultAllowAppointmentResize = true;

		// License support
		//
		private Infragistics.Win.UltraWinSchedule.TimelineView.Section508.AccessibleObjectManager accessibleObjectManager;
		/// <summary>
		/// Remains null when license validation fails with FileNotFoundException; the License
		/// property then returns null.
		/// </summary>
		private Infragistics.Shared.UltraLicense license = null;
		private Infragistics.Win.UltraWinSchedule.TimelineView.UltraTimelineViewUIElement controlElement;
		private TimelineViewEventManager eventManager;
		private Infragistics.Win.UltraWinSchedule.TimelineView.AppearanceManager appearanceManager;
		private Infragistics.Win.UltraWinSchedule.TimelineView.ControlMetrics metrics;
		private DateTimeIntervalsCollectionBase visibleIntervals;
		private UltraTimelineViewKeyActionMappings keyActionMappings;
		private Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.TimelineViewUIActionNotifier uIActionNotifier;
		private TimelineViewScrollManager scrollManager;

		private Owner activeOwner;
		private DateTimeIntervalsCollection additionalIntervals;
		private AppearanceHolder[] appearanceHolders = null;
		private int activityHeight = 0; // 0 = auto size
		private TimelineViewAppointmentVisibility appointmentVisibility = TimelineViewAppointmentVisibility.Default;
		private TimelineViewActivityToolTipVisibility appointmentToolTipVisibility = TimelineViewActivityToolTipVisibility.Default;
		private TimelineViewColumnScrollBarVisibility columnScrollBarVisibility;
        /// <summary>
        /// Null means not set; ownerHeaderImageSize follows the same rule.
        /// </summary>
        private Size? columnHeaderImageSize = null;
        private Size? ownerHeaderImageSize = null;
		private int columnWidth;
		private TimelineViewActivityToolTipVisibility holidayToolTipVisibility = TimelineViewActivityToolTipVisibility.Default;
		private TimelineViewHolidayVisibility holidayVisibility = TimelineViewHolidayVisibility.ShowForUnassignedOwner;
		private TimelineViewOwnerGroupingStyle ownerGroupingStyle = TimelineViewOwnerGroupingStyle.Default;
		private DefaultableBoolean ownerHeadersVisible = DefaultableBoolean.Default;
		private TextOrientationInfo ownerHeaderTextOrientation = null;
		private TextOrientationInfo defaultOwnerHeaderTextOrientation = null;
		private TimelineViewOwnerScrollBarVisibility ownerScrollBarVisibility;
		private int maximumOwnersInView;
		private int minimumColumnResizeWidth;
		private int minimumRowResizeHeight;
		private DateTimeInterval primaryInterval = null;
		private TimeInterval defaultPrimaryInterval;
		private DateTimeRange selectedDateTimeRange;
		private SelectionStrategyNone ownerSelectionStrategy;
		private Infragistics.Win.UltraWinSchedule.TimelineView.HorizontalScrollSettings hScrollSettings;
		private SelectionStrategyContiguous timeSlotSelectionStrategy;
		private Infragistics.Win.UltraWinSchedule.TimelineView.SelectionManager selectionManager;
		private DefaultableBoolean synchronizeWithActiveDay;
		private Infragistics.Win.UltraWinSchedule.TimelineView.EmbeddableEditorManager embeddableEditorManager;
		private DefaultableBoolean alignActivityWithPrimaryInterval;
		private TimelineViewActivityScrollButtonVisibility activityScrollButtonVisibility;
		private TimeSpan minimumActivityDuration = TimeSpan.Zero;
		private Infragistics.Win.UltraWinSchedule.TimelineView.AppointmentResizingManager appointmentResizingManager;
		private Infragistics.Win.UltraWinSchedule.TimelineView.AppointmentDisplaySettings appointmentDisplaySettings;
		private TimelineViewAppointmentDragMode appointmentDragMode;
		private Infragistics.Win.UltraWinSchedule.TimelineView.AppointmentDragManager appointmentDragManager;

		private TabNavigation tabNavigation;
		private _TabNavigationCache tabNavigationCache = null;

		private EventHandler<CalendarInfoAttachedEventArgs> calendarInfoAttachedHandler;
		private EventHandler<CalendarLookAttachedEventArgs> calendarLookAttachedHandler;

		private bool autoAppointmentCreate = defaultAutoAppointmentCreate;
		private bool autoAppointmentDialog = defaultAutoAppointmentDialog;
		private TimelineViewColumnAutoSizing columnAutoSizing = defaultColumnAutoSizing;
		private bool columnHeaderImageVisible = true;
		private TimelineViewColumnSizing columnSizing = defaultColumnSizing;
		private bool ownerHeaderImageVisible = true;
		private TimelineViewOwnerSizing ownerSizing = defaultOwnerSizing;

        private bool allowAppointmentResize = defaultAllowAppointmentResize;
		private TimeSpan? minimumAppointmentResizeDuration = null;

		#endregion //Members
			
		#region Constructor
			
		/// <summary>
		/// Creates a new instance of the UltraTimelineView.
		/// </summary>
		public UltraTimelineView()
		{
			// Only FileNotFoundException is swallowed, which leaves the license null. Any other
			// exception thrown by validation, including a LicenseException, propagates out of the
			// constructor.
			try
			{
				// Validate the license
				license = System.ComponentModel.LicenseManager.Validate( typeof(UltraTimelineView), this ) as Infragistics.Shared.UltraLicense;
			}
			catch ( System.IO.FileNotFoundException) { }

			// Set the various styles
			//
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			// All painting happens in WM_PAINT through the control's own drawing code, and
			// ResizeRedraw repaints the whole client area whenever the size changes. The
			// framework's optimized double buffering is left off.
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );

			// Set click and double click modes.
			//
			this.SetStyle( ControlStyles.StandardClick, true );
			// These let WinForms raise Click and DoubleClick from mouse input on the control.
			this.SetStyle( ControlStyles.StandardDoubleClick, true );
		}
			
		#endregion //Constructor
			
		#region Properties
			
		#region Public Properties

		#region About

		/// <summary>
		/// Returns information about the control.
		/// </summary>
		/// <remarks>
		/// <para class="body">Right-clicking on the About property in the Visual Studio property browser will cause a modal dialog to be displayed.<br/>
		/// - A localized version of the About box will be displayed based on the thread's CurrentUICulture property and the availability of localized resources.<br/>
		/// - Additionally, if a licensed version of the control is used, the dialog will display information on what namespaces the user is licensed for.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignOnly(true), LocalizedCategory("LC_Design"), LocalizedDescription("LD_UltraDayView_P_About"), ParenthesizePropertyName(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public object About
		{
			// Always returns null; the property exists so the designer can attach the About dialog
			// editor to it.
			get { return null; }
		}
		#endregion //About

		#region License

		/// <summary>
		/// Returns the license of the control.
		/// </summary>
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion //License

		#region ActiveOwner

		/// <summary>
		/// Specifies the owner that in the timeline view that is currently active and would have focus.
		/// </summary>
		/// <seealso cref="Owner"/>
		/// <seealso cref="OwnersCollection"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Owner ActiveOwner
		{
			get { return this.activeOwner; }

			set
			{
                // Assigning from code always clears both the selected activities and the selected
                // date range, and raises the property-change notification. The helper's result is
                // dropped, so a cancelled change leaves ActiveOwner as it was without any error.
                SetActiveOwnerHelper(value, UIAction.Code, DefaultableBoolean.True, true, true);
			}
		}

		/// <summary>
		/// Changes the active owner, raising ActiveOwnerChanging before the change and
		/// ActiveOwnerChanged after it. Returns false only when a handler cancels. Setting the
		/// owner that is already active does nothing, raises no events and returns true. A null
		/// owner is accepted and compared like any other value.
		/// </summary>
		internal bool SetActiveOwnerHelper(Owner owner, UIAction uiAction, DefaultableBoolean clearSelectedActivities, bool clearSelectedDateTimeRange, bool notify)
		{
			if (this.activeOwner != owner)
			{
				// CalendarInfo is read once up front and used only when the selected activities
				// are cleared.
				UltraCalendarInfo calendarInfo = this.CalendarInfo;

				ActiveOwnerChangingEventArgs e = new ActiveOwnerChangingEventArgs( owner, uiAction );
				// Only an explicit DefaultableBoolean.False keeps the selected activities; both
				// True and Default clear them. Handlers of the Changing event can still change
				// this flag before it is read.
				e.ClearSelectedActivities = clearSelectedActivities == DefaultableBoolean.False ? false : true;
				e.ClearSelectedDateTimeRange = clearSelectedDateTimeRange;
				// The Changing event fires before the field is assigned, so handlers still see the
				// old owner through ActiveOwner. They can cancel the change or alter the Clear
				// flags.
				this.EventManager.FireEvent( TimelineViewEventIds.ActiveOwnerChanging, e );

				if ( e.Cancel )
					return false;

				// Assigned before the selections are cleared and before the Changed event, so both
				// of those see the new owner.
				this.activeOwner = owner;

				// If the cancel flag wasn't set by the application, perform the default action.
				if ( e.ClearSelectedActivities )
				{
					calendarInfo.SelectedAppointments.Clear( );
					calendarInfo.SelectedHolidays.Clear( );
				}

				// The flags are read back from the event args after the handlers ran, so a
				// handler's choice overrides the arguments passed in by the caller.
				bool clearSelectedRow = e.ClearSelectedDateTimeRange;
				if ( clearSelectedRow )
					this.ClearSelectedDateTimeRange( true, uiAction );

				// Dirty the metrics since the appearance of the owner determines
				// the header and owner widths for instance.
				//
				this.UIElement.DirtyChildElements( true );

				// Notify the application that the active owner has changed.
				this.EventManager.FireEvent( TimelineViewEventIds.ActiveOwnerChanged, new ActiveOwnerChangedEventArgs( this.activeOwner, uiAction ) );

				// Mark the control as dirty.
				if ( notify )
					this.NotifyPropChange( PropertyIds.ActiveOwner );
			}
			// With notify false the Changed event still fires; only the property-change
			// notification is skipped.
			return true;
		}

		#endregion //ActiveOwner

        #region ActiveOwnerHeaderAppearance

		/// <summary>
		/// Returns or sets the appearance to be used in active owner header.
		/// </summary>
        [LocalizedCategory("LC_Owners")]
        [LocalizedDescription("LD_UltraTimelineView_ActiveOwnerHeaderAppearance")]
        public AppearanceBase ActiveOwnerHeaderAppearance
		{
            get
            {
                return this.GetAppearance(UltraTimelineView.ActiveOwnerHeaderAppearanceIndex);
            }

            set
            {
                // SetAppearance reports whether anything changed, and the notification is raised
                // only then. Assigning the same appearance again is silent.
                bool dirty = this.SetAppearance(UltraTimelineView.ActiveOwnerHeaderAppearanceIndex, value);

                if (dirty)
                    this.NotifyPropChange(TimelineViewPropertyIds.ActiveOwnerHeaderAppearance);
            }
        }

		/// <summary>
		/// Indicates if the <see cref="ActiveOwnerHeaderAppearance"/> is set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasActiveOwnerHeaderAppearance
		{
            get
            {
                return this.GetHasAppearance(UltraTimelineView.ActiveOwnerHeaderAppearanceIndex);
            }
		}

		/// <summary>
		/// Indicates if the <see cref="ActiveOwnerHeaderAppearance"/> proeprty should be serialized on code-gen.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeActiveOwnerHeaderAppearance()
        {
            return this.GetShouldSerializeAppearance(UltraTimelineView.ActiveOwnerHeaderAppearanceIndex);
        }

		/// <summary>
		/// Resets <see cref="ActiveOwnerHeaderAppearance"/> to its default (undefined) state.
		/// </summary>
		/// <see cref="HasActiveOwnerHeaderAppearance"/>
		/// <see cref="ActiveOwnerHeaderAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetActiveOwnerHeaderAppearance()
        {
            this.ResetAppearance(UltraTimelineView.ActiveOwnerHeaderAppearanceIndex);
        }

		#endregion  //ActiveOwnerHeaderAppearance

        #region AdditionalIntervals

		/// <summary>
		/// Returns <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.DateTimeIntervalsCollection"/> which specifies additional intervals to be displayed. 
        /// The additional intervals are displayed along with the primary intervals. This collection has none of the
        /// built-in intervals.
		/// </summary>
		[LocalizedCategory( "LC_DateTimeInterval" )]
		[LocalizedDescription("LD_UltraTimelineView_AdditionalIntervals")]
		[TypeConverter(typeof(AdditionalIntervalsTypeConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(AdditionalIntervalsUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public DateTimeIntervalsCollection AdditionalIntervals
		{
			get
			{
				// Lazy create the AdditionalIntervals collection
				//
				if ( null == this.additionalIntervals )
				{
					// Created on first access and subscribed once, at creation. Edits inside the
					// collection then reach SubObjectPropChangeHandler and surface as property
					// changes of this control.
					this.additionalIntervals = new DateTimeIntervalsCollection( this );

					// Hook into the notifications from the AdditionalIntervals object
					//
					( this.additionalIntervals as Infragistics.Shared.SubObjectBase ).SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.additionalIntervals;
			}
		}

		/// <summary>
		/// Indicates if the AdditionalIntervals should be persisted in the generated code.
		/// </summary>
		protected bool ShouldSerializeAdditionalIntervals()
		{
			// Reading AdditionalIntervals would create the collection, so this checks the field
			// instead. A collection that was never created, or is empty, is not serialized.
			return null != this.additionalIntervals && this.additionalIntervals.Count > 0;
		}

		/// <summary>
		/// Resets AdditionalIntervals to its default state.
		/// </summary>
		public void ResetAdditionalIntervals()
		{
			// Does nothing when the collection was never created, since there is nothing to reset.
			if ( null != this.additionalIntervals )
				this.additionalIntervals.Reset( );
		}

		#endregion //AdditionalIntervals

		#region AlignActivityWithPrimaryInterval

		/// <summary>
		/// Determines whether the activities displayed will snap to interval borders or not. The utility of this
		/// is that you can have activities faintly crossing the borders between the primary intervals.
		/// </summary>
		/// <see cref="AlignActivityWithPrimaryIntervalResolved"/>
		[LocalizedCategory("LC_Activity")]
		[LocalizedDescription("LD_UltraTimelineView_AlignActivityWithPrimaryInterval")]
		public DefaultableBoolean AlignActivityWithPrimaryInterval
		{
			get
			{
				return this.alignActivityWithPrimaryInterval;
			}
			set
			{
				if ( value != this.alignActivityWithPrimaryInterval )
				{
					this.alignActivityWithPrimaryInterval = value;
					this.NotifyPropChange( TimelineViewPropertyIds.AlignActivityWithPrimaryInterval);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="AlignActivityWithPrimaryInterval"/> property should be serialized or not.
		/// </summary>
		/// <returns>True if the <see cref="AlignActivityWithPrimaryInterval"/> property should be serialized, false otherwise.</returns>
		protected bool ShouldSerializeAlignActivityWithPrimaryInterval()
		{
			return this.alignActivityWithPrimaryInterval != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the <see cref="AlignActivityWithPrimaryInterval"/> property to its default state.
		/// </summary>
		public void ResetAlignActivityWithPrimaryInterval()
		{
			// Goes through the property setter, so a real change raises the property-change
			// notification; the other reset methods do the same.
			this.AlignActivityWithPrimaryInterval = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns the resolved value of the <see cref="AlignActivityWithPrimaryInterval"/> property. The value
		/// of the <b>AlignActivityWithPrimaryInterval</b> property resolves to the value of the <see cref="DefaultableBoolean.False" /> 
		/// value if set to <see cref="DefaultableBoolean.Default"/>.
		/// </summary>
		/// <see cref="AlignActivityWithPrimaryInterval"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AlignActivityWithPrimaryIntervalResolved
		{
			get
			{
				DefaultableBoolean dValue = this.AlignActivityWithPrimaryInterval;
				// Default resolves to false; only an explicit True turns alignment on.
				return (  dValue == DefaultableBoolean.True );
			}
		}

		#endregion // AlignActivityWithPrimaryInterval

		#region Appearance
			
		/// <summary>
		/// Returns or sets the object that control the display appearance of the visual elements within the control.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTimelineView_Appearance")]
        public AppearanceBase Appearance
		{
            get
            {
                return this.GetAppearance(UltraTimelineView.AppearanceIndex);
            }

            set
            {
               // As with the other appearance setters, the change notification is raised only when
               // SetAppearance reports a change.
               bool dirty = this.SetAppearance(UltraTimelineView.AppearanceIndex, value);

               if (dirty)
                   this.NotifyPropChange(TimelineViewPropertyIds.Appearance);
            }
        }

		/// <summary>
		/// Indicates if the <see cref="Appearance"/> is set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
		{
            get
            {
                return this.GetHasAppearance(UltraTimelineView.AppearanceIndex);
            }
        }

		/// <summary>
		/// Indicates if the <see cref="Appearance"/> proeprty should be serialized on code-gen.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAppearance()
        {
            return this.GetShouldSerializeAppearance(UltraTimelineView.AppearanceIndex);
        }

		/// <summary>
		/// Resets <see cref="Appearance"/> to its default (undefined) state.
		/// </summary>
		/// <see cref="HasAppearance"/>
		/// <see cref="Appearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            this.ResetAppearance(UltraTimelineView.AppearanceIndex);
        }
			
		#endregion // Appearance

        #region ActivityHeight

		/// <summary>
		/// Specifies the height of the activities.
		/// </summary>
		[LocalizedCategory("LC_Activity")]
		[LocalizedDescription("LD_UltraTimelineView_ActivityHeight")]
		public int ActivityHeight
		{
			get
			{
				return this.activityHeight;
			}

			set
			{
				if ( value != this.activityHeight )
				{
					this.activityHeight = value;
					this.NotifyPropChange( TimelineViewPropertyIds.ActivityHeight );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="UltraTimelineView.ActivityHeight"/> property should be serialized or not.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeActivityHeight()
		{
			// Zero is the auto-size default, so only an explicitly set height is written to
			// generated code.
			return this.activityHeight != 0;
		}

		/// <summary>
		/// Resets the <see cref="UltraTimelineView.ActivityHeight"/> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetActivityHeight()
		{
			this.ActivityHeight = 0;
		}

		/// <summary>
		/// Returns the resolved value of the <see cref="UltraTimelineView.ActivityHeight"/> property. The value
		/// will be autocalculated if the height hasn't been explicitly sent.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ActivityHeightResolved
		{
			// Zero is the only value that falls back to the height computed by Metrics; every
			// other value is returned exactly as set.
			get
			{
				// The user may either set the height explicitly or the height can be 0, indicating
				// that the height is autocalculated to fit the given font size.
				//
				if ( this.activityHeight == 0 )
					return this.Metrics.ActivityHeight;

				return this.activityHeight;
			}
		}

		#endregion //ActivityHeight

		#region AllowAppointmentResize

		/// <summary>
		/// Determines whether the <see cref="TimelineViewAppointment"/> supports resizing.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property determines whether the appointments support resizing or not.
		/// This property doesn't affect resizing support in <see cref="UltraTimelineView"/> in any other
		/// way.
		/// </para>
		/// </remarks>
		/// <seealso cref="MinimumAppointmentResizeDuration"/>
		[LocalizedDescription("LD_UltraTimelineView_AllowAppointmentResize")]
		[LocalizedCategory("LC_UserInteraction")]
		public bool AllowAppointmentResize
		{
			get
			{
				return this.allowAppointmentResize;
			}
			set
			{
				if ( value != this.allowAppointmentResize )
				{
					this.allowAppointmentResize = value;
					this.NotifyPropChange( TimelineViewPropertyIds.AllowAppointmentResize );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="AllowAppointmentResize"/> property should be serialized or not.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAllowAppointmentResize()
		{
			// The default is true, so the value is serialized only when resizing is turned off.
			return !this.allowAppointmentResize;
		}

		/// <summary>Resets the AllowAppointmentResize to its default value. This resets the property to its default value.</summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowAppointmentResize()
		{
			this.AllowAppointmentResize = true;
		}
		#endregion //AllowAppointmentResize

		#region AppointmentDragMode

		/// <summary>
		/// Specifies if and how the <see cref="TimelineViewAppointments"/> can be dragged/dropped.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_AppointmentDragMode")]
		[LocalizedCategory("LC_UserInteraction")]
		public TimelineViewAppointmentDragMode AppointmentDragMode
		{
			get { return this.appointmentDragMode; }
			set
			{
				if ( value != this.appointmentDragMode )
				{
					this.appointmentDragMode = value;
					this.NotifyPropChange( TimelineViewPropertyIds.AppointmentDragMode );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="AppointmentDragMode"/> property should be serialized or not.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppointmentDragMode()
		{
			return this.appointmentDragMode != TimelineViewAppointmentDragMode.Default;
		}

		/// <summary>
		/// Resets the <see cref="AppointmentDragMode"/> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointmentDragMode()
		{
			this.AppointmentDragMode = TimelineViewAppointmentDragMode.Default;
		}

	
		/// <summary>
		/// Returns the resolved value of the <see cref="UltraTimelineView.AppointmentDragMode"/> property. The value
		/// of the property resolves to the <see cref="TimelineViewAppointmentDragMode.AcrossOwners"/> value if set to 
		/// <see cref="TimelineViewAppointmentDragMode.Default"/>.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimelineViewAppointmentDragMode AppointmentDragModeResolved
		{
			get
			{
				// Default resolves to AcrossOwners.
				if ( TimelineViewAppointmentDragMode.Default == this.appointmentDragMode ) 
                    return TimelineViewAppointmentDragMode.AcrossOwners;

				return this.appointmentDragMode;
			}
		}

		internal bool AllowAppointmentDrag
		{
			get
			{
				// Dragging counts as allowed for every resolved mode except NotAllowed. This
				// includes the Default setting, since it resolves to AcrossOwners.
				return this.AppointmentDragModeResolved != TimelineViewAppointmentDragMode.NotAllowed;
			}
		}
		#endregion //AppointmentDragMode

		#region AppointmentDisplaySettings

		/// <summary>
		/// Control the parts of the appointment that are displayed along with the behavior when it doesn't fit.
		/// </summary>
		[LocalizedCategory("LC_Activity")]
		[LocalizedDescription("LD_UltraTimelineView_AppointmentDisplaySettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.Win.UltraWinSchedule.TimelineView.AppointmentDisplaySettings AppointmentDisplaySettings
		{
			get
			{
				// Lazy create the instance
				//
				if (this.appointmentDisplaySettings == null)
				{
					// Created on first access, like AdditionalIntervals, and hooked once so that
					// changes to individual settings propagate to this control.
					this.appointmentDisplaySettings = new Infragistics.Win.UltraWinSchedule.TimelineView.AppointmentDisplaySettings();
					this.appointmentDisplaySettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.appointmentDisplaySettings;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="UltraTimelineView.AppointmentDisplaySettings"/> property should be serialized or not.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppointmentDisplaySettings()
		{
			// Not serialized when never created, or when the settings report nothing to persist.
			return this.appointmentDisplaySettings != null && this.appointmentDisplaySettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="UltraTimelineView.AppointmentDisplaySettings"/> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointmentDisplaySettings()
		{
			// Resets the existing instance in place, so the subscription made at creation stays
			// attached.
			if (this.appointmentDisplaySettings != null)
				this.appointmentDisplaySettings.Reset();
		}
		#endregion //AppointmentDisplaySettings
		
		#region AppointmentToolTipVisibility

		/// <summary>
		/// Specifies whether the <see cref="TimelineViewAppointments"/> subobjects will have applicable tooltips shown.
		/// </summary>
		[LocalizedCategory("LC_Activity")]
		[LocalizedDescription("LD_UltraTimelineView_AppointmentToolTipVisibility")]
		public TimelineViewActivityToolTipVisibility AppointmentToolTipVisibility
		{
			get
			{
				return this.appointmentToolTipVisibility;
			}

			set
			{
				if ( value != this.appointmentToolTipVisibility )
				{
					this.appointmentToolTipVisibility = value;
					this.NotifyPropChange( TimelineViewPropertyIds.AppointmentToolTipVisibility );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="AppointmentToolTipVisibility"/> property should be serialized or not.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppointmentToolTipVisibility()
		{
			return this.appointmentToolTipVisibility != TimelineViewActivityToolTipVisibility.Default;
		}

		/// <summary>
		/// Resets the <see cref="AppointmentToolTipVisibility"/> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointmentToolTipVisibility()
		{
			this.AppointmentToolTipVisibility = TimelineViewActivityToolTipVisibility.Default;
		}
		/// <summary>
		/// Returns the resolved value of the <see cref="AppointmentToolTipVisibility"/> property. If set to 
		/// <see cref="TimelineViewActivityToolTipVisibility.Default"/>, the value resolves to
		/// <see cref="TimelineViewActivityToolTipVisibility.Always"/> for the Office2007 view style and to
		/// <see cref="TimelineViewActivityToolTipVisibility.OnlyWhenNeeded"/> otherwise.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimelineViewActivityToolTipVisibility AppointmentToolTipVisibilityResolved
		{
			get
			{
				TimelineViewActivityToolTipVisibility value = this.appointmentToolTipVisibility;
				
				// An explicit value wins. Only Default falls back to a choice based on the
				// resolved view style.
				if ( value != TimelineViewActivityToolTipVisibility.Default )
					return value;

				if ( ViewStyle.Office2007 == this.ViewStyleResolved )
					return TimelineViewActivityToolTipVisibility.Always;

				return TimelineViewActivityToolTipVisibility.OnlyWhenNeeded;
			}
		}
		#endregion //TimelineViewActivityToolTipVisibility

		#region AppointmentVisibility

		/// <summary>
		/// Determines which appointments are displayed.
		/// </summary>
		[LocalizedCategory("LC_Activity")]
        [LocalizedDescription("LD_UltraTimelineView_AppointmentVisibility")]
		public TimelineViewAppointmentVisibility AppointmentVisibility
		{
			get
			{
				return this.appointmentVisibility;
			}

			set
			{
				if ( value != this.appointmentVisibility )
				{
					this.appointmentVisibility = value;
					this.NotifyPropChange( TimelineViewPropertyIds.AppointmentVisibility );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="AppointmentVisibility"/> property should be serialized or not.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppointmentVisibility()
		{
			return this.appointmentVisibility != TimelineViewAppointmentVisibility.Default;
		}

		/// <summary>
		/// Resets the <see cref="AppointmentVisibility"/> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointmentVisibility()
		{
			this.AppointmentVisibility = TimelineViewAppointmentVisibility.Default;
		}
		/// <summary>
		/// Returns the resolved value of the <see cref="AppointmentVisibility"/> property. If set to 
		/// <see cref="TimelineViewAppointmentVisibility.Default"/>, the value resolves to
		/// <see cref="TimelineViewAppointmentVisibility.HideAllDayEvents"/> when all day events are not allowed
		/// and to <see cref="TimelineViewAppointmentVisibility.Show"/> otherwise.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimelineViewAppointmentVisibility AppointmentVisibilityResolved
		{
			get
			{
				TimelineViewAppointmentVisibility appointmentVis = this.appointmentVisibility;

				// Return the explicitly set value.
				//
				if ( TimelineViewAppointmentVisibility.Default != appointmentVis )
					return appointmentVis;

                // When AppointmentVisibility is Default, this dereferences CalendarInfo, so a
                // calendar info must be attached before the resolved value is read.
                if (!this.CalendarInfo.AllowAllDayEvents)
                {
                    return TimelineViewAppointmentVisibility.HideAllDayEvents;
                }

                return TimelineViewAppointmentVisibility.Show;
			}
		}

		#endregion //AppointmentVisibility

		#region AutoAppointmentCreate

		/// <summary>
		/// Determines if an <see cref="TimelineViewAppointment"/> can be created by the end user's actions.
		/// </summary>
		/// <seealso cref="AutoAppointmentCreateResolved"/>
		[LocalizedCategory("LC_UserInteraction")]
		[LocalizedDescription("LD_UltraTimelineView_AutoAppointmentCreate")]
		public bool AutoAppointmentCreate
		{
			get
			{
				return this.autoAppointmentCreate;
			}

			set
			{
				if ( value != this.autoAppointmentCreate )
				{
					this.autoAppointmentCreate = value;
					this.NotifyPropChange( TimelineViewPropertyIds.AutoAppointmentCreate );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="AutoAppointmentCreate"/> property should be serialized or not.
		/// </summary>
        protected bool ShouldSerializeAutoAppointmentCreate()
		{
			return this.autoAppointmentCreate != UltraTimelineView.defaultAutoAppointmentCreate;
		}

		/// <summary>
		/// Resets the <see cref="AutoAppointmentCreate"/> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoAppointmentCreate()
		{
			this.AutoAppointmentCreate = true;
		}

		internal bool AutoAppointmentCreateResolved
		{
			get
			{
				// In Separate grouping, creating appointments also needs an active owner that is
				// not locked. With no active owner the result is false even when
				// AutoAppointmentCreate is true. In other grouping styles the active owner is not
				// consulted here.
				if ( this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate )
				{
					Owner activeOwner = this.ActiveOwner;

					if ( null == activeOwner || activeOwner.Locked )
						return false;
				}

				return this.AutoAppointmentCreate;
			}
		}

		#endregion //AutoAppointmentCreate

		#region AutoAppointmentDialog

		/// <summary>
		/// Determines if the appointment dialog can be displayed by the end user's actions.
		/// </summary>
		/// <seealso cref="AutoAppointmentDialogResolved"/>
		[LocalizedDescription("LD_UltraTimelineView_AutoAppointmentDialog")]
		[LocalizedCategory("LC_UserInteraction")]
		public bool AutoAppointmentDialog
		{
			get
			{
				return this.autoAppointmentDialog;
			}

			set
			{
				if ( value != this.autoAppointmentDialog )
				{
					this.autoAppointmentDialog = value;
					this.NotifyPropChange( TimelineViewPropertyIds.AutoAppointmentDialog );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="AutoAppointmentDialog"/> property should be serialized or not.
		/// </summary>
        protected bool ShouldSerializeAutoAppointmentDialog()
		{
			return this.autoAppointmentDialog != UltraTimelineView.defaultAutoAppointmentDialog;
		}

		/// <summary>
		/// Resets the <see cref="AutoAppointmentDialog"/> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoAppointmentDialog()
		{
			this.AutoAppointmentDialog = true;
		}

		internal bool AutoAppointmentDialogResolved
		{
			get
			{
				// Same rule as AutoAppointmentCreateResolved: with Separate grouping, a missing or
				// locked active owner disables the dialog regardless of AutoAppointmentDialog.
				if ( this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate )
				{
					Owner activeOwner = this.ActiveOwner;

					if ( null == activeOwner || activeOwner.Locked )
						return false;
				}

				return this.AutoAppointmentDialog;
			}
		}
		#endregion //AutoAppointmentDialog

		#region ColumnAutoSizing

		/// <summary>
		/// Determines how the interval columns in the timeline view are autosized.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_ColumnAutoSizing")]
		[LocalizedCategory("LC_UserInteraction")]
		public TimelineViewColumnAutoSizing ColumnAutoSizing
		{
			get
			{
				return this.columnAutoSizing;
			}

			set
			{
				if ( value != this.columnAutoSizing )
				{
					this.columnAutoSizing = value;
					this.NotifyPropChange( TimelineViewPropertyIds.ColumnAutoSizing );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="ColumnAutoSizing"/> property should be serialized or not.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnAutoSizing()
		{
			return this.columnAutoSizing != UltraTimelineView.defaultColumnAutoSizing;
		}

		/// <summary>
		/// Resets the <see cref="ColumnAutoSizing"/> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnAutoSizing()
		{
			this.ColumnAutoSizing = UltraTimelineView.defaultColumnAutoSizing;
		}
		/// <summary>
		/// Returns the resolved value of the <see cref="ColumnAutoSizing"/> property. The value
		/// of the property resolves to the <see cref="TimelineViewColumnAutoSizing.None"/> if <see cref="ColumnSizing" /> 
		/// is not set to <see cref="TimelineViewColumnSizing.Header"/>.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimelineViewColumnAutoSizing ColumnAutoSizingResolved
		{
			get
			{
				TimelineViewColumnSizing columnSizing = this.ColumnSizing;

				// ColumnSizing is tested as a flag set. Any value that includes the Header bit
				// keeps the configured ColumnAutoSizing. Any value without it resolves to None,
				// whatever ColumnAutoSizing holds.
				if ( ( columnSizing & TimelineViewColumnSizing.Header ) == 0 )
					return TimelineViewColumnAutoSizing.None;

				return this.ColumnAutoSizing;
			}
		}
		#endregion //ColumnAutoSizing

		#region ColumnHeaderAppearance

		/// <summary>
		/// Returns or sets the appearance to be used in the column headers.
		/// </summary>
        [LocalizedCategory("LC_DateTimeInterval")]
        [LocalizedDescription("LD_UltraTimelineView_ColumnHeaderAppearance")]
        public AppearanceBase ColumnHeaderAppearance
		{
			get
			{
                return this.GetAppearance(UltraTimelineView.ColumnHeaderAppearanceIndex);
			}

			set
			{
				bool dirty = this.SetAppearance(UltraTimelineView.ColumnHeaderAppearanceIndex, value);

				if (dirty)
					this.NotifyPropChange(TimelineViewPropertyIds.ColumnHeaderAppearance);
			}
		}

		/// <summary>
		/// Indicates if the <see cref="ColumnHeaderAppearance"/> is set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasColumnHeaderAppearance
		{
            get
            {
                return this.GetHasAppearance(UltraTimelineView.ColumnHeaderAppearanceIndex);
            }
		}

		/// <summary>
		/// Indicates if the <see cref="ColumnHeaderAppearance"/> proeprty should be serialized on code-gen.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderAppearance()
		{
			return this.GetShouldSerializeAppearance(UltraTimelineView.ColumnHeaderAppearanceIndex);
		}

		/// <summary>
		/// Resets <see cref="ColumnHeaderAppearance"/> to its default (undefined) state.
		/// </summary>
		/// <see cref="HasColumnHeaderAppearance"/>
		/// <see cref="ColumnHeaderAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderAppearance()
		{
			this.ResetAppearance(UltraTimelineView.ColumnHeaderAppearanceIndex);
		}

		#endregion //ColumnHeaderAppearance


        #region ColumnHeaderImageSize

		/// <summary>
		/// Specifies the size of the image within the column header element.
		/// </summary>
        [LocalizedCategory("LC_DateTimeInterval")]
        [LocalizedDescription("LD_UltraTimelineView_ColumnHeaderImageSize")]
        public System.Drawing.Size ColumnHeaderImageSize
		{
			get
			{
				// An unset size reads as Size.Empty, so callers cannot tell an unset size from one
				// explicitly set to Size.Empty.
				return !this.columnHeaderImageSize.HasValue ? Size.Empty : this.columnHeaderImageSize.Value;
			}

			set
			{
				// The first assignment always stores the value and notifies, even when it is
				// Size.Empty, because nothing was stored before. Later assignments notify only on
				// a real change.
				if ( ! this.columnHeaderImageSize.HasValue || value != this.columnHeaderImageSize.Value )
				{
					this.columnHeaderImageSize = value;
					this.NotifyPropChange( TimelineViewPropertyIds.ColumnHeaderImageSize );
				}
			}
		}
		#endregion //ColumnHeaderImageSize

		#endregion // Public Properties
			
		#region Internal Properties

        #region AccessibleObjectManager

        /// <summary>
        /// Gets collection of accessibility helpers
        /// </summary>
        internal Infragistics.Win.UltraWinSchedule.TimelineView.Section508.AccessibleObjectManager AccessibleObjectManager
        {
            get
            {
                // Created on first use and reused on every later access.
                if (this.accessibleObjectManager == null)
                {
                    this.accessibleObjectManager = new Infragistics.Win.UltraWinSchedule.TimelineView.Section508.AccessibleObjectManager(this);
                }

                return this.accessibleObjectManager;
            }
        }
        #endregion AccessibleObjectManager

		
		#endregion // Internal Properties
			
		#region Protected Properties

		#region ControlUIElement
		/// <summary>
		/// Returns the UI element that represents the actual contents of this component.
		/// </summary>
		/// <remarks>
		/// <para class="body">The UIElement property gets a reference to a UIElement that is the root UIElement of all UIElements being used by this control.</para>
		/// <para class="note"><b>Note:</b> The UIElement property is useful for inserting a control with an element buffer of its own into the UIElement tree.  This offers a performance enhancement since using a separate element buffer for a control allows a control to do its drawing by invalidating and redrawing only the section of the element tree that it manages, as opposed to having to repaint the entire element tree.</para>
		/// </remarks>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			get 
			{ 
				// The root element is created on first request and reused for every later call.
				if ( null == this.controlElement )
					this.controlElement = new Infragistics.Win.UltraWinSchedule.TimelineView.UltraTimelineViewUIElement( this );

				return this.controlElement; 
			}
		}
		#endregion // ControlUIElement

		#region ControlAreaRole
		/// <summary>
		/// Returns the UIRole for the main area of the control, used to lookup Infragistics.Appearance.AppStyling.Role related to this control. This is required by the StyleManager.
		/// </summary>
		protected internal override UIRole ControlAreaRole
		{
			get
			{
				// Assumes ComponentRole is an UltraTimelineViewRole. With any other type the cast
				// yields null and the next line throws a NullReferenceException.
				UltraTimelineViewRole myRole = this.ComponentRole as UltraTimelineViewRole;
				return myRole.GetRole( TimelineViewApplicationStylingRole.TimelineViewControlArea );
			}
		}
		#endregion //ControlAreaRole

		#endregion //Protected Properties

		#endregion Properties

		#region Methods

		/// <summary>
		/// Creates the accessibility object for this control
		/// </summary>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			// Each call builds a new TimelineViewAccessibleObject. WinForms calls this when an
			// accessibility client first asks for the control's accessible object.
			return new TimelineViewAccessibleObject(this);
		}

		/// <summary>
		/// Notifies the accessibility client applications of the specified System.Windows.Forms.AccessibleEvents.
		/// </summary>
		/// <param name="accEvent">The system-define object.</param>
		/// <param name="childID">Object that raised event.</param>
		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			// Accessibility clients are notified only while the control is alive and has a window
			// handle. Otherwise the event is dropped silently.
			if (this.IsDisposed || this.Disposing || !this.IsHandleCreated)
				return;

			// Focus events are dropped unless this control actually holds the keyboard focus.
			if (accEvent == AccessibleEvents.Focus && !this.Focused)
				return;

			this.AccessibilityNotifyClients(accEvent, childID);
		}
		#endregion Methods
	}
	#endregion // UltraTimelineView
}
