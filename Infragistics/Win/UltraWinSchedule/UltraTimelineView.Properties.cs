using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinSchedule.TimelineView.Design;
using Infragistics.Win.UltraWinSchedule.TimelineView.Layout;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule
{
    #region UltraTimelineView

    /// <summary>
    /// Represents the elements that make up a view of time that is charted with absolute increments. 
    /// </summary>
    public partial class UltraTimelineView : ControlWithActivityBase, IUltraLicensedComponent, ISelectionManager, ISupportInitialize, IUIActionNotifier, IEmbeddableEditorOwner
    {
        #region ColumnHeaderImage

        /// <summary>
        /// Gets the size of images displayed in primary interval headers, after combining the specified size with the default size.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size ColumnHeaderImageSizeResolved
        {
            get
            {
                // A hidden image always resolves to Size.Empty, whatever size was set.
                if (false == this.columnHeaderImageVisible)
                    return Size.Empty;

                Size resultSize;

                if (this.columnHeaderImageSize != null)
                {
                    // An explicitly set Size(0, 0) hides the image. This differs from an unset
                    // size, which falls through to DefaultImageSize below.
                    if (this.columnHeaderImageSize.Value.IsEmpty)
                        return Size.Empty;

                    // Only one dimension needs to be positive: the missing one copies the other.
                    // Size(0, 50) resolves to (50, 50) and Size(30, 0) to (30, 30). With neither
                    // dimension positive but the size not empty, such as (-1, -1), both dimensions
                    // come from DefaultImageSize.
                    int heightDefault = columnHeaderImageSize.Value.Height > 0
                                        ? columnHeaderImageSize.Value.Height
                                        : UltraTimelineView.DefaultImageSize.Width;

                    int widthDefault = columnHeaderImageSize.Value.Width > 0
                                        ? columnHeaderImageSize.Value.Width
                                        : UltraTimelineView.DefaultImageSize.Height;

                    // Each result dimension uses its own positive value first and only then the
                    // fallback computed above. So a positive width or height set by the caller is
                    // never replaced.
                    resultSize = new Size(
                        this.columnHeaderImageSize.Value.Width > 0 ? this.columnHeaderImageSize.Value.Width : heightDefault,
                        this.columnHeaderImageSize.Value.Height > 0 ? this.columnHeaderImageSize.Value.Height : widthDefault);
                }
                else
                {
                    // With no size set, the default image size is used unchanged.
                    resultSize = UltraTimelineView.DefaultImageSize;
                }
    
                return resultSize;
            }
        }

        /// <summary>
        /// Resets the ColumnHeaderImageSize
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnHeaderImageSize()
        {
            // Notify only when a size was actually set, so resetting an unset size raises nothing.
            if (this.columnHeaderImageSize != null)
            {
                this.columnHeaderImageSize = null;
                this.NotifyPropChange(TimelineViewPropertyIds.ColumnHeaderImageSize);
            }
        }

        /// <summary>
        /// Returns true if the size should be serialized.
        /// </summary>
        /// <returns>True if a size has been set.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeColumnHeaderImageSize()
        {
            return this.columnHeaderImageSize != null;
        }

        /// <summary>
        /// Gets/sets whether an image for a primary interval is displayed in its header.
        /// </summary>
        /// <remarks>
        /// <p class="body">The default for this property is <b>True</b>.</p>
        /// </remarks>        
        [LocalizedCategory("LC_DateTimeInterval")]
        [LocalizedDescription("LD_UltraTimelineView_ColumnHeaderImageVisible")]
        public bool ColumnHeaderImageVisible
        {
            get { return this.columnHeaderImageVisible; }
            set
            {
                if (value != this.columnHeaderImageVisible)
                {
                    this.columnHeaderImageVisible = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.ColumnHeaderImageVisible);
                }
            }
        }

        /// <summary>
        /// Returns true if the ColumnHeaderImageVisible should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeColumnHeaderImageVisible()
        {
            // True is the default, so only false is persisted.
            return false == this.columnHeaderImageVisible;
        }

        /// <summary>
        /// Resets the ColumnHeaderImageVisible
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnHeaderImageVisible()
        {
            // This goes through the setter, so a change notification is raised only if the value
            // was false.
            this.ColumnHeaderImageVisible = true;
        }

        #endregion ColumnHeaderImage

        #region ColumnScrollBarVisibility

        /// <summary>
        /// Gets or sets whether horizontal scrollbars for moving across primary interval columns should be displayed.
        /// </summary>
        [LocalizedCategory("LC_DateTimeInterval")]
        [LocalizedDescription("LD_UltraTimelineView_ColumnScrollBarVisibility")]
        public TimelineViewColumnScrollBarVisibility ColumnScrollBarVisibility
        {
            get { return this.columnScrollBarVisibility; }
            set
            {
                if (value != this.columnScrollBarVisibility)
                {
                    this.columnScrollBarVisibility = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.ColumnScrollBarVisibility);
                }
            }
        }


        /// <summary>
        /// Returns true if the ColumnScrollBarVisibility should be serialized
        /// </summary>
        /// <returns>True, if the ColumnScrollBarVisibility is not set to Show</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeColumnScrollBarVisibility()
        {
            // Show is the default value. This check and the reset value must stay the same.
            return TimelineViewColumnScrollBarVisibility.Show != this.ColumnScrollBarVisibility;
        }

        /// <summary>
        /// Resets the ColumnScrollBarVisibility
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnScrollBarVisibility()
        {
            this.ColumnScrollBarVisibility = TimelineViewColumnScrollBarVisibility.Show;
        }
        #endregion ColumnScrollBarVisibility

        #region ColumnSizing

        /// <summary>
        /// Gets or sets whether primary interval columns can have their width adjusted by the user.
        /// </summary>
        [LocalizedCategory("LC_UserInteraction")]
        [LocalizedDescription("LD_UltraTimelineView_ColumnSizing")]
        public TimelineViewColumnSizing ColumnSizing
        {
            get { return this.columnSizing; }
            set
            {
                if (value != this.columnSizing)
                {
                    this.columnSizing = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.ColumnSizing);
                }
            }
        }

        /// <summary>
        /// Returns true if the ColumnSizing should be serialized
        /// </summary>
        /// <returns>True, if the ColumnSizing is not set to Header</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeColumnSizing()
        {
            // Header is the default value. This check and the reset value must stay the same.
            return TimelineViewColumnSizing.Header != this.ColumnSizing;
        }

        /// <summary>
        /// Resets the ColumnSizing
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnSizing()
        {
            this.ColumnSizing = TimelineViewColumnSizing.Header;
        }
        #endregion ColumnSizing

        #region ColumnWidth

        /// <summary>
        /// Gets or sets the width of primary interval columns, in pixels.
        /// </summary>
        [LocalizedCategory("LC_DateTimeInterval")]
        [LocalizedDescription("LD_UltraTimelineView_ColumnWidth")]
        public int ColumnWidth
        {
            get { return this.columnWidth; }
            set
            {
                if (value != this.columnWidth)
                {
                    this.columnWidth = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.ColumnWidth);
                }
            }
        }

        /// <summary>
        /// Returns true if the ColumnWidth should be serialized
        /// </summary>
        /// <returns>True, if the ColumnWidth is not 0.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeColumWidth()
        {
            // Zero means the automatic width, so only an explicit width is persisted.
            return 0 != this.ColumnWidth;
        }

        /// <summary>
        /// Resets the ColumnWidth
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumWidth()
        {
            this.ColumnWidth = 0;
        }

        /// <summary>
        /// Gets the width of primary interval columns actually used, in pixels.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ColumnWidthResolved
        {
            get
            {
                // Zero or a negative width means "automatic". The ideal header width measured for
                // the current primary interval is used instead.
                return this.columnWidth <= 0
                        ? this.Metrics.ColumnMetrics[this.PrimaryInterval].IdealHeaderWidth
                        : this.columnWidth;
            }
        }
        #endregion ColumnWidth

        #region CurrentState

        /// <summary>
        /// Gets a value indicating the current state of the timeline view from the perspective of the user interface.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// A timeline view may be considered to be in any number of <see cref="UltraTimelineViewState"/> simultaneously. A custom UI developer can use <b>CurrentState</b> in conjunction with <b>UltraTimelineViewKeyActionMappings</b>, for example, to adjust the view in response to user actions.
        /// </p>
        /// </remarks>
        /// <seealso cref="UltraTimelineViewKeyActionMappings"/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraTimelineViewState CurrentState
        {
            // The state is rebuilt from scratch on every read and is not cached. Each flag is
            // independent, and several are set together.
            get
            {
                UltraCalendarInfo calendarInfo = this.CalendarInfo;

                UltraTimelineViewState currentState = UltraTimelineViewState.None;

                bool hasMultipleOwners = this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;

                // determine whether the view is displaying multiple owners
                //
                if (hasMultipleOwners)
                {
                    currentState |= UltraTimelineViewState.MultipleOwners;
                }

                // determine whether the view has owners which are not displayed
                // in the view
                //
                if ((currentState & UltraTimelineViewState.MultipleOwners) == UltraTimelineViewState.MultipleOwners
                        && this.Metrics.HasNonVisibleOwners)
                {
                    currentState |= UltraTimelineViewState.NonVisibleOwners;
                }

                // determine whether the view has an active owner.
                //
                if (hasMultipleOwners && this.activeOwner != null)
                {
                    currentState |= UltraTimelineViewState.ActiveOwner;

                    // determine whether the view has an owner whose selected items collection
                    // cannot be modified
                    //
                    if (this.activeOwner.Locked)
                    {
                        currentState |= UltraTimelineViewState.ActiveOwnerLocked;
                    }
                }

                // determine whether the view has selected time
                //
                if (this.selectedDateTimeRange != null)
                {
                    currentState |= UltraTimelineViewState.DateTimeRangeSelected;
                }

                // determine whether the view has any selected activities
                //
                if (calendarInfo.SelectedAppointments.Count > 0
                    || calendarInfo.SelectedHolidays.Count > 0)
                {
                    currentState |= UltraTimelineViewState.ActivitySelected;
                }

                // determine whether the view has a single selected appointment
                //
                if (1 == calendarInfo.SelectedAppointments.Count)
                {
                    currentState |= UltraTimelineViewState.SingleAppointmentSelected;
                }

                // determine whether the view only has appointments selected
                //
                if (calendarInfo.SelectedAppointments.Count > 0
                    && 0 == calendarInfo.SelectedNotes.Count
                    && 0 == calendarInfo.SelectedHolidays.Count)
                {
                    currentState |= UltraTimelineViewState.OnlyAppointmentsSelected;
                }

                // determine whether the view has an Appointment in edit mode
                //
                if (null != this.embeddableEditorManager
                    && this.embeddableEditorManager.IsInEditMode())
                {
                    currentState |= UltraTimelineViewState.AppointmentEditing;
                }

                if (this.AutoAppointmentCreateResolved)
                    currentState |= UltraTimelineViewState.AutoAppointmentCreate;

                if (this.AutoAppointmentDialogResolved)
                    currentState |= UltraTimelineViewState.AutoAppointmentDialog;

                // A resize in progress is only reported while resizing is allowed. Turning the
                // option off hides the state even if the manager is still resizing.
                if (this.allowAppointmentResize)
                {
                    if (null != this.appointmentResizingManager && this.appointmentResizingManager.IsResizing)
                    {
                        currentState |= UltraTimelineViewState.AppointmentResizing;
                    }
                }

                TabNavigation tabNav = this.TabNavigationResolved;

                // NextControl never sets either tab flag, so the activity cache is only built for
                // the other navigation modes.
                if (tabNav != TabNavigation.NextControl)
                {
                    UltraTimelineView._TabNavigationCache cache = this.TabNavigationCache;

                    bool hasVisibleActivities = cache.HasVisibleActivity;
                    SelectedAppointmentsCollection selAppts = this.CalendarInfo.SelectedAppointments;

                    switch (tabNav)
                    {
                        case TabNavigation.NextActivity:
                            {
                                // In this mode Tab cycles through activities, so both directions
                                // are flagged whenever at least one visible activity is cached.
                                if (hasVisibleActivities && cache.Activities.Count > 0)
                                {
                                    currentState |= UltraTimelineViewState.TabKeyNavigatesPrevious;
                                    currentState |= UltraTimelineViewState.TabKeyNavigatesNext;
                                }
                                break;
                            }
                        case TabNavigation.NextControlOnLastActivity:
                            {
                                int activityCount = cache.Activities.Count;
                                if (hasVisibleActivities && activityCount > 0)
                                {
                                    Appointment firstSelectedAppt = selAppts.Count > 0 ? selAppts[0] : null;
                                    Appointment lastSelectedAppt = selAppts.Count > 0 ? selAppts[selAppts.Count - 1] : null;

                                    // Previous is allowed when nothing is selected, or when the
                                    // first selected appointment sits past index 0 of the cached
                                    // activity list. Selecting the first activity therefore hands
                                    // Shift+Tab back to the form.
                                    if (null == firstSelectedAppt || cache.Activities.IndexOfActivity(firstSelectedAppt) > 0)
                                    {
                                        currentState |= UltraTimelineViewState.TabKeyNavigatesPrevious;
                                    }
                                    // Next is allowed unless the last selected appointment is the
                                    // final cached activity. "First" and "last" follow the order
                                    // of the selected appointments collection, not their time.
                                    if (null == lastSelectedAppt || cache.Activities.IndexOfActivity(lastSelectedAppt) < activityCount - 1)
                                    {
                                        currentState |= UltraTimelineViewState.TabKeyNavigatesNext;
                                    }
                                }
                                break;
                            }
                    }
                }

                return currentState;
            }
        }
        #endregion CurrentState

        #region DisplayRectangle

        /// <summary>
        /// Gets the display area of the control, in client coordinates.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Rectangle DisplayRectangle
        {
            // The display area comes from the layout metrics, not from the base control. It
            // reflects the client area the view itself computed.
            get { return this.Metrics.ClientArea; }
        }
        #endregion DisplayRectangle

        #region EventManager

        /// <summary>
        /// Gets control object that exposes methods and properties useful for managing event notification within a control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimelineViewEventManager EventManager
        {
            get
            {
                // The event manager is created lazily on first access and kept for the life of the
                // control.
                if (this.eventManager == null)
                    this.eventManager = new TimelineViewEventManager(this);

                return this.eventManager;
            }
        }
        #endregion EventManager

        #region HolidayToolTipVisibility

        /// <summary>
        /// Gets or sets whether holiday tool tips are displayed for all holidays, or only holidays with clipped or overflow text.
        /// </summary>
        [LocalizedCategory("LC_Activity")]
        [LocalizedDescription("LD_UltraTimelineView_HolidayToolTipVisibility")]
        public TimelineViewActivityToolTipVisibility HolidayToolTipVisibility
        {
            get { return this.holidayToolTipVisibility; }
            set
            {
                if (value != this.holidayToolTipVisibility)
                {
                    this.holidayToolTipVisibility = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.HolidayToolTipVisibility);
                }
            }
        }

        /// <summary>
        /// Returns true if the HolidayToolTipVisibility should be serialized
        /// </summary>
        /// <returns>True, if the HolidayToolTipVisibility is not set to Default</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeHolidayToolTipVisibility()
        {
            // Default is persisted as nothing, and the resolved value is computed at run time.
            return TimelineViewActivityToolTipVisibility.Default != this.holidayToolTipVisibility;
        }

        /// <summary>
        /// Resets the HolidayToolTipVisibility
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHolidayToolTipVisibility()
        {
            this.HolidayToolTipVisibility = TimelineViewActivityToolTipVisibility.Default;
        }

        /// <summary>
        /// Gets the holiday tool tip visibility actually used by the control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimelineViewActivityToolTipVisibility HolidayToolTipVisibilityResolved
        {
            get
            {
                TimelineViewActivityToolTipVisibility holidayToolTipVisibility = this.HolidayToolTipVisibility;

                if (TimelineViewActivityToolTipVisibility.Default != holidayToolTipVisibility)
                    return holidayToolTipVisibility;

                // Default is resolved by view style. Office2007 shows holiday tool tips always,
                // every other style only when the text is clipped or overflows.
                return this.ViewStyleResolved == ViewStyle.Office2007
                        ? TimelineViewActivityToolTipVisibility.Always
                        : TimelineViewActivityToolTipVisibility.OnlyWhenNeeded;
            }
        }
        #endregion HolidayToolTipVisibility

        #region HolidayVisibility

        /// <summary>
        /// Gets or sets whether holidays are displayed in the timeline view for all owners, or the unassigned owner only.
        /// </summary>
        [LocalizedCategory("LC_Activity")]
        [LocalizedDescription("LD_UltraTimelineView_HolidayVisibility")]
        public TimelineViewHolidayVisibility HolidayVisibility
        {
            get { return this.holidayVisibility; }
            set
            {
                if (value != this.holidayVisibility)
                {
                    this.holidayVisibility = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.HolidayVisibility);
                }
            }
        }

        /// <summary>
        /// Returns true if the HolidayVisibility should be serialized
        /// </summary>
        /// <returns>True, if the setting was changed</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeHolidayVisibility()
        {
            // ShowForUnassignedOwner is the default. This check and the reset value must stay the
            // same.
            return TimelineViewHolidayVisibility.ShowForUnassignedOwner != this.holidayVisibility;
        }

        /// <summary>
        /// Resets the HolidayVisibility
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHolidayVisibility()
        {
            this.HolidayVisibility = TimelineViewHolidayVisibility.ShowForUnassignedOwner;
        }
        #endregion HolidayVisibility

        #region HorizontalScrollSettings

        /// <summary>
        /// Gets an object used to store horizontal scroll settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_UserInteraction")]
        [LocalizedDescription("LD_UltraTimelineView_HorizontalScrollSettings")]
        public HorizontalScrollSettings HorizontalScrollSettings
        {
            get
            {
                if (this.hScrollSettings == null)
                {
                    this.hScrollSettings = new HorizontalScrollSettings();
                    // The control subscribes once, when the object is lazily created. Changes
                    // inside the settings object are then forwarded as property changes of this
                    // control.
                    this.hScrollSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.hScrollSettings;
            }
        }

        /// <summary>
        /// This reads the field directly so that checking for settings never creates the object.
        /// </summary>
        internal bool HasHorizontalScrollSettings
        {
            get { return this.hScrollSettings != null && this.hScrollSettings.ShouldSerialize(); }
        }

        /// <summary>
        /// Returns true if the HorizontalScrollSettings should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeHorizontalScrollSettings()
        {
            // False until the settings object exists and holds non-default values. A merely
            // accessed but untouched object is not persisted.
            return this.hScrollSettings != null && this.hScrollSettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the HorizontalScrollSettings
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHorizontalScrollSettings()
        {
            // Nothing is created when there is nothing to reset.
            if (this.hScrollSettings != null)
                this.hScrollSettings.Reset();
        }
        #endregion HorizontalScrollSettings

        #region KeyActionMappings

        /// <summary>
        /// Gets the collection of <see cref="UltraTimelineViewKeyActionMapping"/> objects used to determine default actions to take when keyboard input occurs in a UltraTimelineView.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraTimelineViewKeyActionMappings KeyActionMappings
        {
            get
            {
                // The mappings are created lazily. They are hidden from the designer, so they are
                // never persisted with the form.
                if (this.keyActionMappings == null)
                    this.keyActionMappings = new UltraTimelineViewKeyActionMappings();

                return this.keyActionMappings;
            }
        }
        #endregion KeyActionMappings

        #region OwnerGroupingStyle

        /// <summary>
        /// Gets or sets a value indicating whether owners are displayed in separate areas in the timeline view.
        /// </summary>
        [LocalizedCategory("LC_Owners")]
        [LocalizedDescription("LD_UltraTimelineView_OwnerGroupingStyle")]
        public TimelineViewOwnerGroupingStyle OwnerGroupingStyle
        {
            get { return this.ownerGroupingStyle; }
            set
            {
                if (value != this.ownerGroupingStyle)
                {
                    this.ownerGroupingStyle = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.OwnerGroupingStyle);
                }
            }
        }

        /// <summary>
        /// Returns true if the OwnerGroupingStyle should be serialized
        /// </summary>
        /// <returns>True, if the OwnerGroupingStyle is not set to Default</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeOwnerGroupingStyle()
        {
            // Default is not persisted, so the resolved style still adapts to the owners present.
            return TimelineViewOwnerGroupingStyle.Default != this.ownerGroupingStyle;
        }

        /// <summary>
        /// Resets the OwnerGroupingStyle
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOwnerGroupingStyle()
        {
            this.OwnerGroupingStyle = TimelineViewOwnerGroupingStyle.Default;
        }

        /// <summary>
        /// Gets the owner grouping style actually used by the control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimelineViewOwnerGroupingStyle OwnerGroupingStyleResolved
        {
            get
            {
                // The owner count comes from the calendar info's visible owners. The unassigned
                // check reads the view's own VisibleOwners.
                VisibleOwnersCollection owners = this.CalendarInfo.VisibleOwners;
                TimelineViewOwnerGroupingStyle ownerGroupingStyle = this.OwnerGroupingStyle;

                int ownerCount = owners.Count;
                // A single visible owner that is the unassigned owner counts as having no owners.
                // With zero visible owners the result is also Merged.
                bool workWithOwners = (ownerCount > 1 || (ownerCount == 1 && !this.VisibleOwners[0].IsUnassigned));

                // if we are working with owners, then the style is separate unless merged was requested
                //
                if (workWithOwners && ownerGroupingStyle != TimelineViewOwnerGroupingStyle.Merged)
                    return TimelineViewOwnerGroupingStyle.Separate;

                return TimelineViewOwnerGroupingStyle.Merged;
            }
        }
        #endregion OwnerGroupingStyle

        #region OwnerHeaderAppearance

        /// <summary>
        /// Returns or sets the object that determines the visual formatting of owner headers.
        /// </summary>        
        [LocalizedCategory("LC_Owners")]
        [LocalizedDescription("LD_UltraTimelineView_OwnerHeaderAppearance")]
        public AppearanceBase OwnerHeaderAppearance
        {
            get { return this.GetAppearance(Appearances.OwnerHeader); }
            set
            {
                // A property change is raised only when the appearance actually changed.
                bool appearanceChanged = this.SetAppearance(Appearances.OwnerHeader, value);

                if (appearanceChanged)
                    this.NotifyPropChange(TimelineViewPropertyIds.OwnerHeaderAppearance);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="OwnerHeaderAppearance"/> property contains application state.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasOwnerHeaderAppearance { get { return this.GetHasAppearance(Appearances.OwnerHeader); } }

        /// <summary>
        /// Indicates whether the OwnerHeaderAppearance property should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeOwnerHeaderAppearance()
        {
            return this.GetShouldSerializeAppearance(Appearances.OwnerHeader);
        }

        /// <summary>
        /// Resets the object that determines the visual formatting of owner headers to default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOwnerHeaderAppearance()
        {
            this.ResetAppearance(Appearances.OwnerHeader);
        }
        #endregion OwnerHeaderAppearance

        #region OwnerHeaderImage

        /// <summary>
        /// Gets the size of the image displayed in the owner header area, after combining the specified size with the default size.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size OwnerHeaderImageSizeResolved
        {
            get
            {
                if (false == this.ownerHeaderImageVisible)
                    return Size.Empty;

                Size resultSize;

                if (null != this.ownerHeaderImageSize)
                {
                    // An explicit Size(0, 0) hides the image. Resetting to no value restores
                    // DefaultImageSize instead.
                    if (this.ownerHeaderImageSize.Value.IsEmpty)
                        return Size.Empty;

                    // Same resolution as the column header image size. A positive dimension fills
                    // in a missing one, so Size(0, 50) becomes (50, 50). When neither dimension is
                    // positive, both come from DefaultImageSize.
                    int heightDefault = ownerHeaderImageSize.Value.Height > 0
                                        ? ownerHeaderImageSize.Value.Height
                                        : UltraTimelineView.DefaultImageSize.Width;

                    int widthDefault = ownerHeaderImageSize.Value.Width > 0
                                        ? ownerHeaderImageSize.Value.Width
                                        : UltraTimelineView.DefaultImageSize.Height;

                    resultSize = new Size(
                        this.ownerHeaderImageSize.Value.Width > 0 ? this.ownerHeaderImageSize.Value.Width : heightDefault,
                        this.ownerHeaderImageSize.Value.Height > 0 ? this.ownerHeaderImageSize.Value.Height : widthDefault);
                }
                else
                {
                    resultSize = UltraTimelineView.DefaultImageSize;
                }


                return resultSize;
            }
        }

        /// <summary>
        /// Gets or sets the size of the image displayed in the owner header area.
        /// </summary>
        /// <remarks>
        /// <p class="body">UltraCalendar uses the <b>OwnerHeaderImageSize</b> to determine the size the image displayed in the owner header area in the timeline views.</p>
        /// <p class="body">When no size is set, the <see cref="UltraTimelineView.DefaultImageSize"/> is used. A size of 0, 0 hides the image.</p>
        /// <p class="body">If only one dimension is greater than 0, its value is used for the other dimension as well; a dimension that cannot be taken from the other one is taken from the DefaultImageSize.</p>
        /// <p class="body">For example, the Size(0,50) is converted to Size(50, 50).</p></remarks>
        [LocalizedCategory("LC_Owners")]
        [LocalizedDescription("LD_UltraTimelineView_OwnerHeaderImageSize")]
        public Size OwnerHeaderImageSize
        {
            // An unset size and an explicit Size(0, 0) both read back as Size.Empty. Only the
            // nullable field tells the difference between showing the default image and hiding it.
            get { return this.ownerHeaderImageSize.HasValue ? this.ownerHeaderImageSize.Value : Size.Empty; }

            set
            {
                // The null test makes the first assignment always store a value and notify, even
                // when it is Size.Empty. This turns "use the default" into "hide the image".
                if (null == this.ownerHeaderImageSize || value != this.ownerHeaderImageSize.Value)
                {
                    this.ownerHeaderImageSize = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.OwnerHeaderImageSize);
                }
            }
        }

        /// <summary>
        /// Returns true if the OwnerHeaderImageSize should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeOwnerHeaderImageSize()
        {
            return null != this.ownerHeaderImageSize;
        }

        /// <summary>
        /// Resets the OwnerHeaderImageSize
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOwnerHeaderImageSize()
        {
            // Notify only when a size was actually set. Clearing restores DefaultImageSize rather
            // than hiding the image.
            if (null != this.ownerHeaderImageSize)
            {
                this.ownerHeaderImageSize = null;
                this.NotifyPropChange(TimelineViewPropertyIds.OwnerHeaderImageSize);
            }
        }

        /// <summary>
        /// Gets/sets whether an image for an owner is shown in its header
        /// </summary>
        /// <remarks>        
        /// <p class="body">The default for this property is <i>True</i>.</p>
        /// </remarks>        
        [LocalizedCategory("LC_Owners")]
        [LocalizedDescription("LD_UltraTimelineView_OwnerHeaderImageVisible")]
        public bool OwnerHeaderImageVisible
        {
            get { return this.ownerHeaderImageVisible; }
            set
            {
                if (value != this.ownerHeaderImageVisible)
                {
                    this.ownerHeaderImageVisible = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.OwnerHeaderImageVisible);
                }
            }
        }

        /// <summary>
        /// Returns true if the OwnerHeaderImageVisible should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeOwnerHeaderImageVisible()
        {
            // True is the default, so only false is persisted.
            return false == this.ownerHeaderImageVisible;
        }

        /// <summary>
        /// Resets the OwnerHeaderImageVisible
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOwnerHeaderImageVisible()
        {
            this.OwnerHeaderImageVisible = true;
        }
        #endregion OwnerHeaderImage

        #region OwnerHeadersVisible

        /// <summary>
        /// Gets or sets whether headers for specific owners are displayed when multiple owners are shown in the timeline view.
        /// </summary>
        [LocalizedCategory("LC_Owners")]
        [LocalizedDescription("LD_UltraTimelineView_OwnerHeadersVisible")]
        public DefaultableBoolean OwnerHeadersVisible
        {
            get { return this.ownerHeadersVisible; }
            set
            {
                if (value != this.ownerHeadersVisible)
                {
                    this.ownerHeadersVisible = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.OwnerHeadersVisible);
                }
            }
        }

        /// <summary>
        /// Returns true if the OwnerHeadersVisible should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeOwnerHeadersVisible()
        {
            // Default is not persisted, so visibility keeps following the resolved grouping style.
            return DefaultableBoolean.Default != this.ownerHeadersVisible;
        }

        /// <summary>
        /// Resets the OwnerHeadersVisible
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOwnerHeadersVisible()
        {
            this.OwnerHeadersVisible = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets whether owner headers are actually displayed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OwnerHeadersVisibleResolved
        {
            get
            {
                switch (this.OwnerHeadersVisible)
                {
                    case DefaultableBoolean.True:
                        return true;

                    case DefaultableBoolean.Default:
                        {
                            // With Default, headers appear only when owners are actually shown in
                            // separate areas.
                            if (this.OwnerGroupingStyleResolved != TimelineViewOwnerGroupingStyle.Separate)
                                return false;
                            return true;
                        }
                    // DefaultableBoolean.False, and any other value, hides the headers.
                    default:
                        return false;
                }
            }
        }
        #endregion OwnerHeadersVisible

        #region OwnerHeaderTextOrientation

        /// <summary>
        /// Gets or sets a value indicating the orientation for owner header text
        /// </summary>
        [LocalizedCategory("LC_Owners")]
        [LocalizedDescription("LD_UltraTimelineView_OwnerHeaderTextOrientation")]
        public TextOrientationInfo OwnerHeaderTextOrientation
        {
            get { return this.ownerHeaderTextOrientation; }
            set
            {
                // References are compared, not values. Assigning a different instance with the
                // same settings still stores it and notifies.
                if ((object)value != (object)this.ownerHeaderTextOrientation)
                {
                    this.ownerHeaderTextOrientation = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.OwnerHeaderTextOrientation);
                }
            }
        }

        /// <summary>
        /// Returns true if the OwnerHeaderTextOrientation should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeOwnerHeaderTextOrientation()
        {
            // Null means "use the 90 degree default". Only an explicit orientation is persisted.
            return null != this.ownerHeaderTextOrientation;
        }

        /// <summary>
        /// Resets the OwnerHeaderTextOrientation
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOwnerHeaderTextOrientation()
        {
            this.OwnerHeaderTextOrientation = null;
        }

        /// <summary>
        /// Gets the orientation actually used for owner header text.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextOrientationInfo OwnerHeaderTextOrientationResolved
        {
            get
            {
                TextOrientationInfo result = this.OwnerHeaderTextOrientation;

                // The 90 degree default is created once and cached. Every read without an explicit
                // orientation returns that same instance.
                if (null == result && null == this.defaultOwnerHeaderTextOrientation)
                    this.defaultOwnerHeaderTextOrientation = new TextOrientationInfo(90, TextFlowDirection.Horizontal);

                if (null == result)
                    return this.defaultOwnerHeaderTextOrientation;

                return result;
            }
        }
        #endregion OwnerHeaderTextOrientation

        #region MaximumOwnersInView

        /// <summary>
        /// Gets or sets the total and maximum number of owner rows or collumns that appear when the view has its <see cref="OwnerGroupingStyle"/> property set to Separate.
        /// </summary>
        [LocalizedCategory("LC_Owners")]
        [LocalizedDescription("LD_UltraTimelineView_MaximumOwnersInView")]
        public int MaximumOwnersInView
        {
            get { return this.maximumOwnersInView; }
            set
            {
                if (value != maximumOwnersInView)
                {
                    // Zero is the default and is allowed. Only negative values are rejected. The
                    // check comes after the equality test, so reassigning the current value never
                    // throws.
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("value");

                    maximumOwnersInView = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.MaximumOwnersInView);
                }
            }
        }

        /// <summary>
        /// Returns true if the MaximumOwnersInView should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeMaximumOwnersInView()
        {
            // Zero is the default and is not persisted.
            return 0 != this.maximumOwnersInView;
        }

        /// <summary>
        /// Resets the MaximumOwnersInView
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaximumOwnersInView()
        {
            this.MaximumOwnersInView = 0;
        }
        #endregion MaximumOwnersInView

        #region MinimumActivityDuration

        /// <summary>
        /// Specifies the minimum duration for any given activity.
        /// </summary>
        [TypeConverter(typeof(TimeSpanTypeConverter))]
        [LocalizedCategory("LC_Activity")]
        [LocalizedDescription("LD_UltraTimelineView_MinimumActivityDuration")]
        [Editor(typeof(TimeSpanTypeEditor), typeof(UITypeEditor))]
        public TimeSpan MinimumActivityDuration
        {
            get { return this.minimumActivityDuration; }
            set
            {
                // The equality test runs before flooring. Assigning a value that floors to the
                // stored duration therefore still stores it and raises a change notification.
                if (value != this.minimumActivityDuration)
                {
                    // Negative durations are rejected before any flooring takes place, so nothing
                    // negative is ever stored.
                    if (value < TimeSpan.Zero)
                        throw new ArgumentOutOfRangeException(SR.GetString("UltraTimelineView_Exception_MinimumActivityDuration"));

                    // if the value is not a whole number of minutes
                    // then we need Floor it back to a whole number
                    //
                    if (value.Seconds > 0 || value.Milliseconds > 0)
                        value = ActivityBase.Floor(value);

                    this.minimumActivityDuration = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.MinimumActivityDuration);
                }
            }
        }

        /// <summary>
        /// Returns true if the MinimumActivityDuration should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeMinimumActivityDuration()
        {
            // Zero means no minimum, so only a positive duration is persisted.
            return minimumActivityDuration != TimeSpan.Zero;
        }
        /// <summary>
        /// Resets the MinimumActivityDuration
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinimumActivityDuration()
        {
            this.MinimumActivityDuration = TimeSpan.Zero;
        }

        /// <summary>
        /// Gets the minimum activity duration actually used by the control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeSpan MinimumActivityDurationResolved
        {
            get
            {
                TimeSpan minimumDuration = this.MinimumActivityDuration;

                // if we have the default zero, return it now
                //
                if (minimumDuration == TimeSpan.Zero)
                    return TimeSpan.Zero;

                // otherwise, reduce the minimum duration by a second to prevent it from expanding
                // from the clientRectangle, since appointment duration is updated on drags, by adding 
                // the minimum activity duration always
                //
                ActivityBase.SubtractOneSecond(ref minimumDuration);
                return minimumDuration;
            }
        }
        #endregion MinimumActivityDuration
    }
    #endregion UltraTimelineView
}
