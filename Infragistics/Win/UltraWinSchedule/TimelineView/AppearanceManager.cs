/*
 * Resolves the drawing appearance of each part of the timeline view: owner activity areas, owner
 * headers, column headers, interval labels, date navigation buttons, time slots, appointments,
 * holidays, owner scroll buttons and the control area. Most public Resolve methods look up the
 * component role, its resolution order and the styling role for their element. They then loop over
 * every AppearanceResolutionPhase value and call a private ByPhase method, passing the same ref
 * appearance and ref requestedProps each time, so each phase fills only what earlier phases left
 * requested. Each phase layers application-style role settings, appearances set on the control,
 * owner, interval or calendar look, and built-in defaults that depend on whether the Office2007
 * view style is in effect. All state is the control reference plus the navigation button bitmaps
 * and streams, which GetNavigationButtonImage loads lazily and Dispose releases.
 */
using System;
using System.IO;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabs;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	/// <summary>
	/// Utility class for resolving Appearances on an Ultra Calendar Info object.
	/// </summary>
	internal class AppearanceManager
	{
		#region AppearancePropertiesThatShouldBeInheritedHelper property

		/// <summary>
		/// Returns an AppearancePropFlags value representing those properties which can be inherited 
		/// from a parent to a child appearance. For example, a parent's FontData is carried down to
		/// the child because the FontData property can be inherited. BackColor can only be inherited
		/// by an element UI element from the control UI element if the element's BackColor property 
		/// is not set (i.e. the property inherits).
		/// In some cases (the control element), the BackColor is provided
		/// by a custom drawfilter so we must create an appearance copy and set the default ones 
		/// to specify and return only those props that should not be overridden by the property
		/// provided by the owner.
		/// </summary>
		internal static AppearancePropFlags InheritableControlProperties
		{
			// The mask is rebuilt from six flags on every read. It covers font, fore color,
			// disabled fore color, gradient style, text trimming and themed alpha, but leaves out
			// BackColor and every border color. The Control phases below intersect requestedProps
			// with this mask, so an element borrows only these settings from the control area and
			// never the control's own back or border colors.
			get
			{
				// Starts from no flags; each following line ORs exactly one property in, so the
				// order of the lines does not matter.
				AppearancePropFlags flags = (AppearancePropFlags)0;

				// ForeColor
				flags |= AppearancePropFlags.ForeColor;

				// ForeColorDisabled
				flags |= AppearancePropFlags.ForeColorDisabled;

				// GradientStyle
				flags |= AppearancePropFlags.BackGradientStyle;

				// FontData
				flags |= AppearancePropFlags.FontData;

				// TextTrimming
				flags |= AppearancePropFlags.TextTrimming;

                // Added support for themes. 
                flags |= AppearancePropFlags.ThemedElementAlpha;

                return flags;
			}
		}

		/// <summary>
		/// Returns an AppearancePropFlags value representing those properties that directly
		/// affect the visual appearance of an control UI element.
		/// </summary>
		internal static AppearancePropFlags ControlElementProperties
		{
			// Six flags that describe the control element's own background and border: back color,
			// border color, 3D border base, gradient alignment, second border color and alpha
			// level. No flag here also appears in InheritableControlProperties; gradient style is
			// inheritable but gradient alignment is not.
			get
			{
				AppearancePropFlags flags = (AppearancePropFlags)0;

				// BackColor
				flags |= AppearancePropFlags.BackColor;

				// BorderColor
				flags |= AppearancePropFlags.BorderColor;

				// BorderColor3DBase
				//
				flags |= AppearancePropFlags.BorderColor3DBase;

				// Added the BackGradientAlignment property
				flags |= AppearancePropFlags.BackGradientAlignment;

				// Added BorderColor2 property
				//
				flags |= AppearancePropFlags.BorderColor2;

                // AlphaLevel is included, so the control element's transparency counts as one of
                // its own visual properties rather than one its children inherit.
                flags |= AppearancePropFlags.AlphaLevel;
                
                return flags;
			}
		}

	    /// <summary>
		/// Returns an AppearancePropFlags value representing those properties which can affect 
		/// the positioning of text or image within the element associated to this appearance.
		/// </summary>
		/// 
		internal static AppearancePropFlags TextAndImagePositioningProperties
		{
			// Five flags: image and text alignment on both axes, plus Image itself, because
			// whether an image is present changes where the text can sit as well as where the
			// image goes.
			get
			{
				AppearancePropFlags flags = (AppearancePropFlags)0;

				// ImageHAlign
				flags |= AppearancePropFlags.ImageHAlign;

				// ImageVAlign
				flags |= AppearancePropFlags.ImageVAlign;

				// Image
				flags |= AppearancePropFlags.Image;

				// TextHAlign
				flags |= AppearancePropFlags.TextHAlign;

				// TextVAlign
				flags |= AppearancePropFlags.TextVAlign;

				return flags;
			}
		}
		#endregion //AppearancePropertiesThatShouldBeInheritedHelper

		/// <summary>
		/// Slot numbers into the two three-element caches below. GetNavigationButtonImage uses the
		/// Down slot for any direction other than Backward and Forward.
		/// </summary>
		private const int NavigationButtonDownIndex = 0;
		private const int NavigationButtonLeftIndex = 1;
		private const int NavigationButtonRightIndex = 2;

        /// <summary>
        /// The view whose properties, calendar look, component role, primary interval and resolved
        /// view style every resolve method reads. It is set once by the constructor.
        /// </summary>
        private UltraTimelineView     control = null;
		// Fields that hold on to the prepared navigation button images across resolve calls.
		//
		private Bitmap[] navigationButtonImages = null;
		/// <summary>
		/// Each bitmap is created with Image.FromStream, and GDI+ needs that stream to stay open
		/// for as long as the bitmap is in use. The stream is therefore kept in the slot matching
		/// its bitmap and closed only in Dispose, after the bitmap has been disposed.
		/// </summary>
		private System.IO.Stream[] navigationButtonImageStreams = null;		


		/// <summary>
		/// Stores the view only; no images or streams are created until GetNavigationButtonImage is
		/// first called.
		/// </summary>
		internal AppearanceManager( UltraTimelineView control)
		{
			this.control = control;
		}

		#region Private/Internal Methods

		#region ResolveOwnerActivityAreaAppearance

		/// <summary>
		/// Every phase value is run, but ResolveOwnerActivityAreaAppearanceByPhase acts only on
		/// Active, General and Final. All other phases fall through its switch without changing
		/// appearance or requestedProps. The state parameter decides whether the Active phase does
		/// anything.
		/// </summary>
		public void ResolveOwnerActivityAreaAppearance( Owner owner, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.RoleState state )
        {
			// The next line dereferences cRole, so the control's ComponentRole must be an
			// UltraTimelineViewRole whenever this method is called.
			UltraTimelineViewRole cRole = control.ComponentRole as UltraTimelineViewRole;
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = cRole.GetResolutionOrderInfo();
			// The owner role comes from the shared schedule role set, not a timeline-specific
			// role. The same role is resolved in both the default and the active state.
			Infragistics.Win.AppStyling.UIRole ownerRole = cRole.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleOwner );
			
			// Enum.GetValues returns the values sorted by their underlying numbers, so the phases
			// always run in that numeric order. Each phase can fill only the properties that the
			// phases before it left requested.
			System.Array phaseValues = System.Enum.GetValues(typeof(AppearanceResolutionPhase));

			foreach (object o in phaseValues)
			{
				AppearanceResolutionPhase phase = (AppearanceResolutionPhase)o;

				ResolveOwnerActivityAreaAppearanceByPhase(owner, cRole, resolutionOrder, ownerRole, ref appearance, ref requestedProps, phase, state);
			}
		}

		#endregion //ResolveOwnerActivityAreaAppearance

		#region ResolveOwnerActivityAreaAppearanceByPhase

		/// <summary>
		/// Runs one phase for an owner's activity area. Only style roles and built-in defaults take
		/// part; the control-info part of the resolution order is read but no control, owner or
		/// look appearance is merged for this element.
		/// </summary>
		private void ResolveOwnerActivityAreaAppearanceByPhase(Owner owner, UltraTimelineViewRole componentRole, Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder, Infragistics.Win.AppStyling.UIRole ownerRole, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, Infragistics.Win.AppStyling.RoleState state )
		{
			bool bUseStyleBefore = resolutionOrder.UseStyleBefore;
			bool bUseControlInfo = resolutionOrder.UseControlInfo;
			bool bUseStyleAfter = resolutionOrder.UseStyleAfter;

			// The test masks for the Active bit, so a state that combines Active with other bits,
			// such as HotTracking, still counts as active.
			bool isActive = ( RoleState.Active & state ) == RoleState.Active;

			RoleState state2 = RoleState.Default;

			bool bOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;

			UltraCalendarLook calendarLook = control.CalendarLook;
			
			Outlook2007ColorScheme defaultSheme = null;
			// In Office2007 each owner can resolve its own color scheme from the look's scheme
			// collection; without an owner the look's default scheme is used. Outside Office2007
			// the scheme stays null, and the phases fall back to system colors.
			if (bOffice2007)
			{
				defaultSheme = (null != owner) ?
									owner.GetResolvedOutlook2007ColorScheme(calendarLook.Outlook2007ColorSchemes) :
									calendarLook.Outlook2007ColorSchemes.DefaultScheme;
			}


			// Holds only this phase's built-in defaults. It is merged after the style role has
			// been resolved, and Merge is handed requestedProps, so the defaults reach only
			// properties that are still requested at that point.
			AppearanceData appData = new AppearanceData();

			switch (phase)
			{
				case AppearanceResolutionPhase.Active:

					#region AppearanceResolutionPhase.Active

					// An owner that is not active gets nothing from this phase, not even the
					// Office2007 active border color.
					if (isActive == false)
						return;

					state2 = RoleState.Active;

					// The role is resolved at most once here, whether styling is ordered before or
					// after control settings. Since no control-level source is merged for this
					// element, the position of the styling pass makes no difference.
					if (bUseStyleBefore || bUseStyleAfter)
					{
						if (ownerRole != null)
							ApplicationStylingUtilities.ResolveAppearance(ownerRole, state2, ref appearance, ref requestedProps);
					}

					if (bOffice2007 && defaultSheme != null)
					{
                        // An active owner's activity area takes the scheme's current-day border
                        // color, so in Office2007 its border matches the current-day highlight.
                        appData.BorderColor = defaultSheme.CurrentDayBorderColor;
					}

					AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

					#endregion // AppearanceResolutionPhase.Active

					break;

				case AppearanceResolutionPhase.General:

					#region AppearanceResolutionPhase.General

					// Used when resolving selected phase which has has the lowest priority--basically what we offer
					// before settings appearance. We use this state because it is the base for Active, Selected and Hightlight
					// resolution.

					state2 = RoleState.Default;

					// The General phase applies only the owner role in its default state. No
					// appData is merged here, so built-in defaults arrive only in the Final phase.
					if (bUseStyleBefore || bUseStyleAfter)
					{
						if (ownerRole != null)
							ApplicationStylingUtilities.ResolveAppearance(ownerRole, state2, ref appearance, ref requestedProps);
					}


					#endregion // AppearanceResolutionPhase.General

					break;

				case AppearanceResolutionPhase.Final:

					#region AppearanceResolutionPhase.Final

					// Final defaults: a white back color under Office2007, otherwise the system
					// Window color. The border is the scheme's owner border color or
					// ControlDarkDark, and BorderColor2 is transparent in both styles.
					appData.BackColor = bOffice2007 
						? System.Drawing.Color.White 
						: SystemColors.Window;

					appData.BorderColor = bOffice2007 ? 
						defaultSheme.OwnerBorderColor : 
						SystemColors.ControlDarkDark;
					appData.BorderColor2 = System.Drawing.Color.Transparent;

					AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

					#endregion // AppearanceResolutionPhase.Final

					break;

			}
		}

		#endregion //ResolveOwnerActivityAreaAppearanceByPhase

		#region ResolveOwnerHeaderAppearance

		/// <summary>
		/// For measurement, bold, italic and underline are forced before the phases run.
		/// Hot-tracking and active settings are then skipped, so a header's measured size does not
		/// depend on the mouse or on which owner is active.
		/// </summary>
		public void ResolveOwnerHeaderAppearance( Owner owner, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.RoleState headerState, bool isMeasurement )
		{
			UltraTimelineViewRole componentRole = control.ComponentRole as UltraTimelineViewRole;
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = componentRole.GetResolutionOrderInfo();
			// This uses the schedule-wide owner header role. The Control phase separately resolves
			// the timeline control-area role for inheritable properties.
			Infragistics.Win.AppStyling.UIRole ownerRole = componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleOwnerHeader);

			System.Array phaseValues = System.Enum.GetValues(typeof(AppearanceResolutionPhase));

			#region AppearancePropFlags for isMeasurement = true semantics

			// When resolving appearances for measurement, make sure text measurement properties
			// are set. Otherwise we may be measuring the wrong string.
			//
			if (isMeasurement)
			{
				// All three font styles are forced on, and their flags are ORed into
				// requestedProps, so the measured string covers header text drawn with any
				// combination of them, whatever state the header is later painted in.
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontBold;
				appearance.FontData.Italic = DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontItalic;
				appearance.FontData.Underline = DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontUnderline;				
			}

			#endregion // AppearancePropFlags for isMeasurement = true semantics

			// Every phase value is visited; the ByPhase method handles HotTracking, Active,
			// General, Control and Final and ignores the rest.
			foreach (object o in phaseValues)
			{
				AppearanceResolutionPhase phase = (AppearanceResolutionPhase)o;

				ResolveOwnerHeaderAppearanceByPhase(owner, componentRole, resolutionOrder, ownerRole, ref appearance, ref requestedProps, phase, headerState, isMeasurement);
			}
		}




		#endregion //ResolveOwnerHeaderAppearance

		#region ResolveOwnerHeaderAppearanceByPhase



		/// <summary>
		/// Applies one phase to an owner header. The state phases (HotTracking, Active) apply only
		/// when the header is in that state and not being measured. General merges styling and
		/// control/look appearances with orientation-aware alignment. Control borrows inheritable
		/// control-area properties, and Final supplies colors by view style.
		/// </summary>
		private void ResolveOwnerHeaderAppearanceByPhase( Owner owner, UltraTimelineViewRole componentRole, Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder, Infragistics.Win.AppStyling.UIRole ownerRole, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, Infragistics.Win.AppStyling.RoleState headerState, bool isMeasurement )
		{
			// Once we've merged the TextSize of an Appearance, this AppearanceData will represent
			// invalid data for the font appearance. This means the current appearance must be propogated
			// to the rest of the 
			bool propagateAppearance = ( AppearancePropFlags.FontSize == ( requestedProps & AppearancePropFlags.FontSize ) );

			bool bUseStyleBefore = resolutionOrder.UseStyleBefore;
			bool bUseControlInfo = resolutionOrder.UseControlInfo;
			bool bUseStyleAfter = resolutionOrder.UseStyleAfter;

			bool isActive = (RoleState.Active == (RoleState.Active & headerState));
			bool isHighlight = (RoleState.HotTracking == (RoleState.HotTracking & headerState));

			RoleState state = RoleState.Default;

			bool bOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;

			UltraCalendarLook calendarLook = control.CalendarLook;
			
			Outlook2007ColorScheme defaultSheme = null;
			if (bOffice2007)
			{
				defaultSheme = (null != owner) ?
					owner.GetResolvedOutlook2007ColorScheme(calendarLook.Outlook2007ColorSchemes) :
					calendarLook.Outlook2007ColorSchemes.DefaultScheme;
			}


			#region Orientation

			// The header text orientation affects only the General phase's image alignment. Worked
			// cases: 90 degrees gives image Center/Bottom, -90 gives Center/Top, vertical flow at
			// any other angle gives Center/Middle, and plain horizontal text gives Left/Middle.
			TextOrientationInfo orientationInfo = control.OwnerHeaderTextOrientationResolved;
			int orientationDegrees = orientationInfo.Degrees;
			bool isVertical = orientationInfo.FlowDirection == TextFlowDirection.Vertical;
			bool rotated90CCW = orientationDegrees == 90;
			bool rotated90CW = orientationDegrees == -90;

			#endregion // Orientation

			AppearanceData appData = new AppearanceData();

			switch (phase)
			{
				case AppearanceResolutionPhase.HotTracking:

					#region AppearanceResolutionPhase.HotTracking

					// Skipped while measuring so that a measured header never reflects the
					// hot-tracked look.
					if (isHighlight && isMeasurement == false)
					{
						state = RoleState.HotTracking;

						// The same role and state are resolved in the before pass and the after
						// pass; the resolution order decides which of the two runs. No
						// control-level hot-tracking appearance exists for owner headers.
						if (bUseStyleBefore)
						{
							if (ownerRole != null)
								ApplicationStylingUtilities.ResolveAppearance(ownerRole, state, ref appearance, ref requestedProps);
						}

                        
						if (bUseStyleAfter)
						{
							if (ownerRole != null)
								ApplicationStylingUtilities.ResolveAppearance(ownerRole, state, ref appearance, ref requestedProps);
						}


						if (bOffice2007 && defaultSheme != null)
						{
							// Only a header that is not active gets these colors. They are the
							// Final phase's owner header colors swapped, so the gradient runs the
							// other way under the mouse. An active header that is also hot-tracked
							// gets its hot-tracking colors in the Active phase instead.
							if (!isActive)
							{
								appData.BackColor = defaultSheme.OwnerHeaderBackColor2; 
								appData.BackColor2 = defaultSheme.OwnerHeaderBackColor;
							}

							AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);
						}
					}

					#endregion // AppearanceResolutionPhase.HotTracking

					break;

				case AppearanceResolutionPhase.Active:

					#region AppearanceResolutionPhase.Active

					if (isActive && isMeasurement == false)
					{
						state = RoleState.Active;

						if (bUseStyleBefore)
						{
							if (ownerRole != null)
								ApplicationStylingUtilities.ResolveAppearance(ownerRole, state, ref appearance, ref requestedProps);
						}


						// The control's ActiveOwnerHeaderAppearance is merged only here, between
						// the two styling passes, and only when control settings are part of the
						// resolution order.
						if (bUseControlInfo && control.HasActiveOwnerHeaderAppearance)
							control.ActiveOwnerHeaderAppearance.MergeData(ref appearance, ref requestedProps);


						if (bUseStyleAfter)
						{
							if (ownerRole != null)
								ApplicationStylingUtilities.ResolveAppearance(ownerRole, state, ref appearance, ref requestedProps);
						}

						if (bOffice2007 && defaultSheme != null)
						{
							// Picks from four current-day scheme colors, depending on hot
							// tracking. For example, an active header under the mouse gets
							// CurrentDayHotTrackingHeaderBackColor and
							// CurrentDayHotTrackingHeaderBackColor2.
							appData.BackColor = isHighlight
								? defaultSheme.CurrentDayHotTrackingHeaderBackColor 
								: defaultSheme.CurrentDayHeaderBackColor;

							appData.BackColor2 = isHighlight
								? defaultSheme.CurrentDayHotTrackingHeaderBackColor2 
								: defaultSheme.CurrentDayHeaderBackColor2;
							
							appData.ForeColor = Color.Black;
							appData.BorderColor = defaultSheme.CurrentDayBorderColor;
						}

						// Bold is set outside the Office2007 test, so an active owner header is
						// bold in every view style unless an earlier source already supplied the
						// bold setting.
						appData.FontData.Bold = DefaultableBoolean.True;
						AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);
					}

					#endregion // AppearanceResolutionPhase.Active

					break;

				case AppearanceResolutionPhase.General:

					#region AppearanceResolutionPhase.General

					// Used when resolving general phase which has has the lowest priority--basically what we offer
					// before settings appearance. We use this state because it is the base for Active, Selected and Hightlight
					// resolution.

					state = RoleState.Default;

					if (bUseStyleBefore)
					{
						if (ownerRole != null)
							ApplicationStylingUtilities.ResolveAppearance(ownerRole, state, ref appearance, ref requestedProps);
					}


					// Three appearances are merged in order: the owner's header appearance
					// (skipped when measuring, so the measured size is not tied to one owner), the
					// control's owner header appearance, then the calendar look's. Each merge
					// receives the requestedProps left by the one before.
					if (bUseControlInfo)
					{
				
						// Merge calendar look appearances from both the Owner
						//
						if (!isMeasurement && owner != null && owner.HasHeaderAppearance)
							owner.HeaderAppearance.MergeData(ref appearance, ref requestedProps);

						// From the control.
						//
						if (control.HasOwnerHeaderAppearance)
							control.OwnerHeaderAppearance.MergeData(ref appearance, ref requestedProps);

						// From the Scheduling look.
						//
						if (calendarLook.HasOwnerHeaderAppearance)
							calendarLook.OwnerHeaderAppearance.MergeData(ref appearance, ref requestedProps);
					}


					if (bUseStyleAfter)
					{
						if (ownerRole != null)
							ApplicationStylingUtilities.ResolveAppearance(ownerRole, state, ref appearance, ref requestedProps);
					}

					// Text is always centered both ways; only the image placement depends on
					// orientation, as traced at the orientation block.
					appData.TextHAlign = HAlign.Center;
					appData.TextVAlign = VAlign.Middle;

					appData.ImageHAlign = isVertical || rotated90CCW || rotated90CW  ? HAlign.Center : HAlign.Left;
						appData.ImageVAlign = rotated90CCW ? VAlign.Bottom : rotated90CW ? VAlign.Top : VAlign.Middle;
					AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

					#endregion // AppearanceResolutionPhase.General

					break;

				case AppearanceResolutionPhase.Control:

					#region AppearanceResolutionPhase.Control

					// Only the inheritable properties that are still requested move into flags and
					// are removed from requestedProps. For example, if ForeColor and BackColor are
					// requested, flags gets ForeColor and requestedProps keeps only BackColor. The
					// control area then resolves the ForeColor, and the back color is left for
					// Final.
					AppearancePropFlags flags = AppearanceManager.InheritableControlProperties;
					flags &= requestedProps;
					requestedProps = requestedProps & ~flags;

					// Properties come from the timeline's control-area role and the control's own
					// Appearance, not from the owner header role.
					UIRole role = componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);

					state = RoleState.Default;


					if (bUseStyleBefore)
						ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref flags);


					if (bUseControlInfo)
					{
						if (this.control.HasAppearance == true)
							control.Appearance.MergeData(ref appearance, ref flags);
					}


					if (bUseStyleAfter)
						ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref flags);

					// Whatever flags remain unresolved are put back into requestedProps so that
					// Final can still supply them.
					requestedProps |= flags;

					#endregion // AppearanceResolutionPhase.Control
					
					break;

				case AppearanceResolutionPhase.Final:

					#region AppearanceResolutionPhase.Final

					if (bOffice2007 && defaultSheme != null)
					{
						// The Office2007 header is a horizontal gradient between the two scheme
						// header colors, with the scheme's owner fore color and owner border color
						// and a transparent second border.
						appData.BackColor = defaultSheme.OwnerHeaderBackColor;
						appData.BackColor2 = defaultSheme.OwnerHeaderBackColor2;
						appData.BackGradientStyle = GradientStyle.Horizontal;
						appData.ForeColor = defaultSheme.OwnerForeColor;
						appData.BorderColor = defaultSheme.OwnerBorderColor;
						appData.BorderColor2 = Color.Transparent; 
					}
					else
					{
						appData.BackColor = SystemColors.Control;
						appData.ForeColor = SystemColors.ControlText;
					}
					// Set in both view styles, so a themed header is drawn fully opaque.
					appData.ThemedElementAlpha = Alpha.Opaque;

					AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

					#endregion // AppearanceResolutionPhase.Final

					break;
			}

			// Runs only after a state phase (HotTracking, Active, or any other phase apart from
			// General, Control and Final) when FontSize was requested on entry. Any size that
			// phase merged is reset to 0 and FontSize is requested again. So if an active
			// appearance sets 14pt, that size is dropped and the General, Control or Final sources
			// decide the size.
			if (	propagateAppearance &&
				//the control upto this phase doesn't have any font properties specified 
				( phase != AppearanceResolutionPhase.General && phase != AppearanceResolutionPhase.Control && phase != AppearanceResolutionPhase.Final ) )
			{
				appearance.FontData.SizeInPoints = 0;
				requestedProps |= AppearancePropFlags.FontSize;
			}
		}
        
		#endregion //ResolveOwnerHeaderAppearanceByPhase

		#region ResolveColumnHeaderAppearance

		/// <summary>
		/// Overload without a date, so the calendar look merge can never pick date-specific day,
		/// week or month header settings.
		/// </summary>
		public void ResolveColumnHeaderAppearance( UltraWinSchedule.DateTimeInterval interval, ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.RoleState headerState, bool isMeasurement )
		{
			ResolveColumnHeaderAppearance(interval, null, ref appearance, ref requestedProps, headerState, isMeasurement);
		}

		/// <summary>
		/// Two roles are chosen once and shared by every phase: an extra role for the primary
		/// interval and a role based on the interval's units. During measurement the primary role
		/// is dropped and the base column header role is used, so every interval measures alike.
		/// </summary>
		public void ResolveColumnHeaderAppearance( UltraWinSchedule.DateTimeInterval interval, DateTime? dateTime, ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.RoleState headerState, bool isMeasurement )
		{
			UltraTimelineViewRole componentRole = control.ComponentRole as UltraTimelineViewRole;
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = componentRole.GetResolutionOrderInfo();

			// The primary-interval role applies only when the passed interval is the same instance
			// as control.PrimaryInterval (reference equality). Another interval with the same
			// units and value gets null.
			Infragistics.Win.AppStyling.UIRole primaryIntervalRole = isMeasurement
				? null
				: null != interval  && null != control.PrimaryInterval && object.ReferenceEquals(interval, control.PrimaryInterval) 
				? componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewColumnHeaderPrimaryInterval)
				: null;

			// When not measuring, the role follows the interval's units, through
			// RoleIdFromDateTimeInterval. For example, a days interval maps to
			// TimelineViewColumnHeaderDays.
			Infragistics.Win.AppStyling.UIRole intervalRole = isMeasurement
				? componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase)
				: componentRole.GetRole(AppearanceManager.RoleIdFromDateTimeInterval(control, interval));

			System.Array phaseValues = System.Enum.GetValues(typeof(AppearanceResolutionPhase));

			#region AppearancePropFlags for isMeasurement = true semantics

			// When resolving appearances for measurement, make sure text measurement properties
			// are set. Otherwise we may be measuring the wrong string.
			//
			if (isMeasurement)
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontBold;
				appearance.FontData.Italic = DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontItalic;
				appearance.FontData.Underline = DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontUnderline;
			}

			#endregion // AppearancePropFlags for isMeasurement = true semantics

			foreach (object o in phaseValues)
			{
				AppearanceResolutionPhase phase = (AppearanceResolutionPhase)o;

				// Both roles go to every phase; within each styling pass the primary-interval role
				// is resolved before the unit role, so it takes precedence for the properties it
				// sets.
				ResolveColumnHeaderAppearanceByPhase(interval, dateTime, componentRole, resolutionOrder, primaryIntervalRole, intervalRole, ref appearance, ref requestedProps, phase, headerState, isMeasurement);
			}
		}



		#endregion //ResolveColumnHeaderAppearance

		#region ResolveColumnHeaderAppearanceByPhase

		/// <summary>
		/// Applies one phase to a column header. HotTracking applies only when the header is
		/// hot-tracked and not being measured. General merges the interval's, the control's and the
		/// calendar look's header appearances. Control borrows inheritable control-area properties,
		/// and Final supplies Office2007 glass colors or system colors.
		/// </summary>
		private void ResolveColumnHeaderAppearanceByPhase( UltraWinSchedule.DateTimeInterval interval, DateTime? dateTime, UltraTimelineViewRole componentRole, Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder, Infragistics.Win.AppStyling.UIRole primaryIntervalRole, Infragistics.Win.AppStyling.UIRole intervalRole, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, Infragistics.Win.AppStyling.RoleState headerState, bool isMeasurement )
		{
			UltraWinSchedule.DateTimeInterval primaryInterval = control.PrimaryInterval;

			// Once we've merged the TextSize of an Appearance, this AppearanceData will represent
			// invalid data for the font appearance. This means the current appearance must be propogated
			// to the rest of the 
			bool propagateAppearance = ( AppearancePropFlags.FontSize == ( requestedProps & AppearancePropFlags.FontSize ) );

			bool bUseStyleBefore = resolutionOrder.UseStyleBefore;
			bool bUseControlInfo = resolutionOrder.UseControlInfo;
			bool bUseStyleAfter = resolutionOrder.UseStyleAfter;

			// Column headers can get a highlight appearance.
			//
			bool bHeaderIsHighlight = 0 != ( RoleState.HotTracking & headerState );

			RoleState state = RoleState.Default;

			bool bOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;

			UltraCalendarLook calendarLook = control.CalendarLook;			
			// Column headers take no owner, so in Office2007 their colors always come from the
			// look's default scheme.
			Outlook2007ColorScheme defaultSheme = bOffice2007 ? calendarLook.Outlook2007ColorSchemes.DefaultScheme : null;

			AppearanceData appData = new AppearanceData();

			switch (phase)
			{
				case AppearanceResolutionPhase.HotTracking:

					#region AppearanceResolutionPhase.HotTracking
					if (bHeaderIsHighlight && isMeasurement == false)
					{
						state = RoleState.HotTracking;

						if (bUseStyleBefore)
						{
							// Resolves the primary role first and the unit role second, in both
							// passes. Either role may be null: the primary role is null for
							// non-primary intervals and during measurement.
							if (primaryIntervalRole != null)
								ApplicationStylingUtilities.ResolveAppearance(primaryIntervalRole, state, ref appearance, ref requestedProps);

							if (intervalRole != null)
								ApplicationStylingUtilities.ResolveAppearance(intervalRole, state, ref appearance, ref requestedProps);
						}


						// The interval's own hot-tracking header appearance is merged between the
						// two styling passes, and only when control settings are part of the
						// resolution order.
						if (bUseControlInfo && interval != null && interval.HasHeaderHotTrackingAppearance)
							interval.HeaderHotTrackingAppearance.MergeData(ref appearance, ref requestedProps);


						if (bUseStyleAfter)
						{
							if (primaryIntervalRole != null)
								ApplicationStylingUtilities.ResolveAppearance(primaryIntervalRole, state, ref appearance, ref requestedProps);

							if (intervalRole != null)
								ApplicationStylingUtilities.ResolveAppearance(intervalRole, state, ref appearance, ref requestedProps);
						}


						// These scheme colors are merged only when the header is hot-tracked, so
						// the Final phase's header colors remain the fallback for everything else.
						if (bOffice2007 && defaultSheme != null)
						{
							appData.BackColor = defaultSheme.HotTrackingHeaderBackColor;
							appData.BackColor2 = defaultSheme.HotTrackingHeaderBackColor2;
							AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);
						}
					}

					#endregion // AppearanceResolutionPhase.HotTracking

					break;

				case AppearanceResolutionPhase.General:

					#region AppearanceResolutionPhase.General

					// Used when resolving selected phase which has has the lowest priority--basically what we offer
					// before settings appearance. We use this state because it is the base for Active, Selected and Hightlight
					// resolution.

					state = RoleState.Default;

					if (bUseStyleBefore)
					{
						if (primaryIntervalRole != null)
							ApplicationStylingUtilities.ResolveAppearance(primaryIntervalRole, state, ref appearance, ref requestedProps);

						if (intervalRole != null)
							ApplicationStylingUtilities.ResolveAppearance(intervalRole, state, ref appearance, ref requestedProps);
					}


					// The control-level sources run in order: the interval's HeaderAppearance, the
					// control's ColumnHeaderAppearance, then the calendar look's appearance chosen
					// by the interval's units.
					if (bUseControlInfo)
					{
						if (interval != null && interval.HasHeaderAppearance)
							interval.HeaderAppearance.MergeData(ref appearance, ref requestedProps);

						// From the control.
						//
						if (control.HasColumnHeaderAppearance)
							control.ColumnHeaderAppearance.MergeData(ref appearance, ref requestedProps);

						// Now we will merge the Calendar Look Appearance based on the precedence of the interval. 
						// So, for example, we will use the MonthHeaderAppearance if the current interval is Months.
						//
						bool isSpecific = !isMeasurement && dateTime.HasValue;

						// Hands over the look merge, which is chosen by interval units. The date
						// passed here can make it pick the look's settings for that specific day,
						// week or month.
						MergeCalendarLookAppearances_ColumnHeader(componentRole, calendarLook, interval, dateTime, isSpecific,
							ref appearance, ref requestedProps);
					}


					if (bUseStyleAfter)
					{
						if (primaryIntervalRole != null)
							ApplicationStylingUtilities.ResolveAppearance(primaryIntervalRole, state, ref appearance, ref requestedProps);

						if (intervalRole != null)
							ApplicationStylingUtilities.ResolveAppearance(intervalRole, state, ref appearance, ref requestedProps);
					}


					// Unlike owner headers, column headers ignore text orientation: text is
					// centered and the image sits left and vertically centered.
					appData.TextHAlign = HAlign.Center;
					appData.TextVAlign = VAlign.Middle;
					appData.ImageHAlign = HAlign.Left;
					appData.ImageVAlign = VAlign.Middle;
					AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

					#endregion // AppearanceResolutionPhase.General

					break;

				case AppearanceResolutionPhase.Control:

					#region AppearanceResolutionPhase.Control

					// Same borrowing rule as the other Control phases: only still-requested
					// inheritable properties are taken from the control area, and unresolved ones
					// go back for Final.
					AppearancePropFlags flags = AppearanceManager.InheritableControlProperties;
					flags &= requestedProps;
					requestedProps = requestedProps & ~flags;

                    UIRole role = componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);

					state = RoleState.Default;


					if (bUseStyleBefore)
						ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref flags);


					if (bUseControlInfo)
					{
						if (this.control.HasAppearance == true)
							control.Appearance.MergeData(ref appearance, ref flags);
					}


					if (bUseStyleAfter)
						ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref flags);

					requestedProps |= flags;

					#endregion AppearanceResolutionPhase.Control
					
					break;

				case AppearanceResolutionPhase.Final:

					#region AppearanceResolutionPhase.Final

					if (bOffice2007 && defaultSheme != null)
					{
						// Office2007 headers get a GlassTop37 gradient between the scheme's header
						// colors, with control fore and border colors and opaque theming. Other
						// styles get only Control and ControlText.
						appData.BackColor = defaultSheme.HeaderBackColor;
						appData.BackColor2 = defaultSheme.HeaderBackColor2;
						appData.BackGradientStyle = GradientStyle.GlassTop37;
						appData.ForeColor = defaultSheme.ControlForeColor;
						appData.BorderColor = defaultSheme.ControlBorderColor;
						appData.BorderColor2 = Color.Transparent;
						appData.ThemedElementAlpha = Alpha.Opaque;
					}
					else
					{
						appData.BackColor = SystemColors.Control;
						appData.ForeColor = SystemColors.ControlText;
					}

					AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

					#endregion // AppearanceResolutionPhase.Final

					break;
			}

			// As for owner headers: after HotTracking or any other state phase, a merged font size
			// is reset to 0 and FontSize is requested again, so hot tracking cannot change the
			// header's font size.
			if (	propagateAppearance &&
				//the control upto this phase doesn't have any font properties specified 
				( phase != AppearanceResolutionPhase.General && phase != AppearanceResolutionPhase.Control && phase != AppearanceResolutionPhase.Final ) )
			{
				appearance.FontData.SizeInPoints = 0;
				requestedProps |= AppearancePropFlags.FontSize;
			}
		}

		#endregion //ResolveColumnHeaderAppearanceByPhase

		#region ResolveDateTimeIntervalLabelAppearance

		/// <summary>
		/// Resolves in a fixed order. First come the label role and the interval's LabelAppearance.
		/// Then a transparent, non-gradient, centered default, then a full column header resolution
		/// for the same interval, and last a fore color. requestedProps stays narrowed to
		/// inheritable properties when the method returns.
		/// </summary>
		public void ResolveDateTimeIntervalLabelAppearance( UltraWinSchedule.DateTimeInterval interval,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraTimelineViewRole cRole = control.ComponentRole as UltraTimelineViewRole;

            // The cast to the base ComponentRole only selects its GetResolutionOrderInfo; the role
            // object is the same.
            Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo = ((Infragistics.Win.AppStyling.ComponentRole)cRole).GetResolutionOrderInfo();

            bool bUseStyleBefore = orderInfo.UseStyleBefore;
            bool bUseControlInfo = orderInfo.UseControlInfo;
            bool bUseStyleAfter = orderInfo.UseStyleAfter;

            Infragistics.Win.AppStyling.RoleState state = RoleState.Default;

			// Now resolve the information in UltraCalendarInfo
			//
			Infragistics.Win.AppStyling.UIRole role = cRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewDateTimeIntervalLabel);


			if (bUseStyleBefore && null != role)
				ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);


            if (bUseControlInfo)
            {
                if (interval != null && interval.HasLabelAppearance)
					interval.LabelAppearance.MergeData(ref appearance, ref requestedProps);
            }


			if (bUseStyleAfter && null != role)
				ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);
			


			// Office2007 style
			//
			bool bOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;

			UltraCalendarLook calendarLook = control.CalendarLook;			
			Outlook2007ColorScheme defaultSheme = bOffice2007 ? calendarLook.Outlook2007ColorSchemes.DefaultScheme : null;


            AppearanceData appData = new AppearanceData();
            // The transparent back color with no gradient is merged before the column header
            // resolution, so a label does not pick up the header's back color or gradient for
            // properties this merge fills.
            appData.BackColor = System.Drawing.Color.Transparent;
            appData.BackGradientStyle = GradientStyle.None;
			appData.TextHAlign = HAlign.Center;
			appData.TextVAlign = VAlign.Middle;
			AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

			// Fills the remaining properties from the column header chain in the default state,
			// not measuring and with no date. For example, a font left unset by the label sources
			// comes from the header appearances.
			this.ResolveColumnHeaderAppearance(interval, ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Default, false);

			// After this only inheritable bits stay requested, and the caller sees that narrowed
			// mask. appData still holds the earlier back color and alignment, but the merge below
			// can only supply ForeColor and, if still requested, BackGradientStyle.
			requestedProps = requestedProps & AppearanceManager.InheritableControlProperties;
			
			// Office2007 style
			//
			if( bOffice2007 && defaultSheme != null)
			{
				// In Office2007 the label text uses the scheme's control fore color; otherwise
				// ControlText.
				appData.ForeColor = defaultSheme.ControlForeColor;
				appData.BorderColor2 = Color.Transparent;
			}
			else
			{
				appData.ForeColor = SystemColors.ControlText;
			}
			
			AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);        
        }

		#endregion //ResolveDateTimeIntervalLabelAppearance

		#region ResolveNavigationButtonAppearance

		/// <summary>
		/// Navigation buttons use one role, the column header date navigation button role. The
		/// enabled flag decides whether the pressed and hot-tracking phases run at all and which
		/// border color Final uses.
		/// </summary>
		public void ResolveNavigationButtonAppearance(UltraWinSchedule.DateTimeInterval interval, DateTime? dateTime, ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.RoleState buttonState, bool enabled)
		{
			UltraTimelineViewRole componentRole = control.ComponentRole as UltraTimelineViewRole;
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = componentRole.GetResolutionOrderInfo();

			Infragistics.Win.AppStyling.UIRole role = componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewColumnHeaderDateNavigationButton);

			System.Array phaseValues = System.Enum.GetValues(typeof(AppearanceResolutionPhase));

			foreach (object o in phaseValues)
			{
				AppearanceResolutionPhase phase = (AppearanceResolutionPhase)o;

				ResolveNavigationButtonAppearanceByPhase(interval, dateTime, componentRole, resolutionOrder, role, ref appearance, ref requestedProps, phase, buttonState, enabled);
			}
		}



		#endregion //ResolveNavigationButtonAppearance

		#region ResolveNavigationButtonAppearanceByPhase

		/// <summary>
		/// Applies one phase to a date navigation button. The dateTime parameter is passed in, but
		/// only the interval is used, in General, to merge its DateNavigationButtonAppearance.
		/// </summary>
		private void ResolveNavigationButtonAppearanceByPhase( UltraWinSchedule.DateTimeInterval interval, DateTime? dateTime, UltraTimelineViewRole componentRole, Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder, Infragistics.Win.AppStyling.UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, Infragistics.Win.AppStyling.RoleState buttonState, bool enabled )
		{

			bool bUseStyleBefore = resolutionOrder.UseStyleBefore;
			bool bUseControlInfo = resolutionOrder.UseControlInfo;
			bool bUseStyleAfter = resolutionOrder.UseStyleAfter;

			bool bButtonIsPressed = ( RoleState.Pressed & buttonState ) == RoleState.Pressed;
			bool bButtonIsHighlight = ( RoleState.HotTracking	 & buttonState ) == RoleState.HotTracking;

			RoleState state = RoleState.Default;

			bool bOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;

			UltraCalendarLook calendarLook = control.CalendarLook;
			
			Outlook2007ColorScheme defaultSheme = bOffice2007 ? calendarLook.Outlook2007ColorSchemes.DefaultScheme : null;
			
			AppearanceData appData = new AppearanceData();


			switch (phase)
			{
				case AppearanceResolutionPhase.Pressed:

					#region AppearanceResolutionPhase.Pressed

					// A disabled button that is pressed or hot-tracked returns at once, so it is
					// drawn only with its general, control and final settings.
					if (bButtonIsPressed)
					{
						if (!enabled)
							return;

						state = RoleState.Pressed;

						if (bUseStyleBefore || bUseStyleAfter)
						{
							if (role != null)
								ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);
						}
					}

					#endregion // AppearanceResolutionPhase.Pressed

					break;

				case AppearanceResolutionPhase.HotTracking:

					#region AppearanceResolutionPhase.HotTracking

					if (bButtonIsHighlight)
					{
						if (!enabled)
							return;

						state = RoleState.HotTracking;

						if (bUseStyleBefore || bUseStyleAfter)
						{
							if (role != null)
								ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);
						}

						// Under Office2007 the hot-tracked arrow takes the hot-tracking back color
						// of Office2007MoreItemsIndicatorUIElement as its fore color, with a white
						// border.
						if (bOffice2007 && defaultSheme != null)
						{
							// color the symbol bold 
							appData.ForeColor = Office2007MoreItemsIndicatorUIElement.defaultBackColorHotTracking;
							appData.BorderColor = Color.White;
							AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);
						}
					}

					#endregion // AppearanceResolutionPhase.HotTracking

					break;

				case AppearanceResolutionPhase.General:

					#region AppearanceResolutionPhase.General

					// Used when resolving general phase which has has the lowest priority--basically what we offer
					// before settings appearance. We use this state because it is the base for Active, Selected and Hightlight
					// resolution.

					state = RoleState.Default;

					if (bUseStyleBefore)
					{
						if (role != null)
							ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);
					}


					if (bUseControlInfo)
					{
						// The interval's DateNavigationButtonAppearance is the only control-level
						// source for navigation buttons.
						if (interval != null && interval.HasDateNavigationButtonAppearance)
							interval.DateNavigationButtonAppearance.MergeData(ref appearance, ref requestedProps);			
					}


					if (bUseStyleAfter)
					{
						if (role != null)
							ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);
					}

					// The image is centered because the button shows its arrow bitmap as the
					// image.
					appData.ImageHAlign = HAlign.Center;
					appData.ImageVAlign = VAlign.Middle;
					AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

					#endregion // AppearanceResolutionPhase.General

					break;

				case AppearanceResolutionPhase.Control:

					#region AppearanceResolutionPhase.Control

					AppearancePropFlags flags = AppearanceManager.InheritableControlProperties;
					flags &= requestedProps;
					requestedProps = requestedProps & ~flags;


                    UIRole role2 = componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);

					state = RoleState.Default;

					if (bUseStyleBefore)
						ApplicationStylingUtilities.ResolveAppearance(role2, state, ref appearance, ref flags);


					if (bUseControlInfo)
					{
						if (this.control.HasAppearance == true)
							control.Appearance.MergeData(ref appearance, ref flags);
					}


					if (bUseStyleAfter)
						ApplicationStylingUtilities.ResolveAppearance(role2, state, ref appearance, ref flags);

					requestedProps |= flags;

					#endregion AppearanceResolutionPhase.Control
					
					break;

				case AppearanceResolutionPhase.Final:

					#region AppearanceResolutionPhase.Final

					if (bOffice2007 && defaultSheme != null)
					{
						appData.ForeColor = defaultSheme.MonthHeaderScrollButtonForeColor;
						// When enabled the border uses the scheme's scroll button fore color; when
						// disabled it uses ControlDark. For example, a disabled forward button
						// gets a ControlDark outline around the scheme-colored arrow.
						appData.BorderColor = enabled ? appData.ForeColor : SystemColors.ControlDark;
						appData.ThemedElementAlpha = Alpha.Opaque;
					}
					else
					{
						appData.ForeColor = SystemColors.ControlText;
						appData.BorderColor = Color.Transparent;
					}

					// Both back colors are transparent in every style, so the button shows the
					// header behind it. ForeColorDisabled is GrayText for disabled buttons.
					appData.BackColor = System.Drawing.Color.Transparent; 
					appData.BackColor2 = System.Drawing.Color.Transparent; 
					appData.ImageHAlign = HAlign.Center;
					appData.ImageVAlign = VAlign.Middle;
					appData.ThemedElementAlpha = Alpha.Opaque;
					appData.ForeColorDisabled = SystemColors.GrayText;

					AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

					#endregion // AppearanceResolutionPhase.Final

					break;
			}
		}

		#endregion //ResolveNavigationButtonAppearanceByPhase

		#region ResolveTimeSlotAppearance

		/// <summary>
		/// The time slot's context comes from the primary interval, the owner and the slot range.
		/// The context picks the styling role and decides which control-level appearances apply.
		/// Only the Selected, General, Control and Final phases are run.
		/// </summary>
		public void ResolveTimeSlotAppearance( Owner owner, DateTime startDateTime, DateTime endDateTime, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.RoleState state )
		{
			// PrimaryInterval is dereferenced right away, so the control must have one whenever a
			// time slot is resolved.
			DateTimeInterval primaryInterval = control.PrimaryInterval;
			TimeSlotAppearanceResolutionContext context = primaryInterval.GetTimeSlotAppearanceResolutionContext( owner,
				startDateTime, endDateTime );

			UltraTimelineViewRole componentRole = control.ComponentRole as UltraTimelineViewRole;
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = componentRole.GetResolutionOrderInfo();

			DateInterval dateInterval = primaryInterval as DateInterval;
			// True only for a one-day DateInterval slot that starts today, in a WorkDay or
			// NonWorkDay context. For example, an interval of 1 Days starting today is true; a
			// 2-day interval, an hours interval (not a DateInterval) or tomorrow's slot is false.
			bool isCurrentDay = null != dateInterval
				&& 1 == dateInterval.Interval
				&& DateIntervalUnits.Days == dateInterval.IntervalUnits
				&& DateTime.Today == startDateTime.Date
				&& ( TimeSlotAppearanceResolutionContext.WorkDay == context || TimeSlotAppearanceResolutionContext.NonWorkDay == context );

			// Added a separate item in the style sheet for work days, so give precedence
			// to work and non-workday roles over workinghour and nonworkinghour roles.
			//
			UIRole timeSlotRole = null;
			// Today's one-day slot uses the current-day role instead of the work-day role.
			// Contexts with no case here, such as Year, leave the role null, so only control
			// settings and defaults apply.
			switch ( context )
			{
				case TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour:
					timeSlotRole = componentRole.GetRole( TimelineViewApplicationStylingRole.TimelineViewTimeSlotWorkingHour );
					break;
				case TimeSlotAppearanceResolutionContext.TimeSlotNonWorkingHour:
					timeSlotRole = componentRole.GetRole( TimelineViewApplicationStylingRole.TimelineViewTimeSlotNonWorkingHour );
					break;
				case TimeSlotAppearanceResolutionContext.WorkDay:
				case TimeSlotAppearanceResolutionContext.NonWorkDay:
					timeSlotRole = componentRole.GetRole( isCurrentDay
						? ScheduleControlBaseApplicationStylingRole.ScheduleCurrentDay
						: ScheduleControlBaseApplicationStylingRole.ScheduleWorkDayTimeSlot );
					break;
				case TimeSlotAppearanceResolutionContext.Week:
					timeSlotRole = componentRole.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleWeek );
					break;
				case TimeSlotAppearanceResolutionContext.Month:
					timeSlotRole = componentRole.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleMonth );
					break;
			}

			System.Array phaseValues = System.Enum.GetValues( typeof( AppearanceResolutionPhase ) );

			foreach ( object o in phaseValues )
			{
				AppearanceResolutionPhase phase = (AppearanceResolutionPhase)o;

				// Active, HotTracking and the other phases are skipped even if state carries those
				// bits. A time slot reacts only to selection.
				if ( phase == AppearanceResolutionPhase.Selected || phase == AppearanceResolutionPhase.General || phase == AppearanceResolutionPhase.Control || phase == AppearanceResolutionPhase.Final )
					ResolveTimeSlotAppearanceByPhase( owner, startDateTime, endDateTime, isCurrentDay,
						componentRole, resolutionOrder, timeSlotRole, 
						ref appearance, ref requestedProps, phase, context, state );
			}
		}



		#endregion //ResolveTimeSlotAppearance

		#region ResolveTimeSlotAppearanceByPhase

		/// <summary>
		/// Applies one phase to a time slot. The isCurrentDay value is passed in but used only by
		/// the caller's role choice. Selected applies only to selected slots. General merges owner,
		/// control or calendar look appearances by context, and Final picks working-hour,
		/// non-working-hour or plain colors.
		/// </summary>
		private void ResolveTimeSlotAppearanceByPhase( Owner owner, DateTime startDateTime, DateTime endDateTime, bool isCurrentDay, UltraTimelineViewRole componentRole, Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder, Infragistics.Win.AppStyling.UIRole timeSlotRole, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, TimeSlotAppearanceResolutionContext context, Infragistics.Win.AppStyling.RoleState state )
		{
			bool bUseStyleBefore = resolutionOrder.UseStyleBefore;
			bool bUseControlInfo = resolutionOrder.UseControlInfo;
			bool bUseStyleAfter = resolutionOrder.UseStyleAfter;


			bool forceWorkingHour = context == TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour;
			bool forceNonWorkinghour = context == TimeSlotAppearanceResolutionContext.TimeSlotNonWorkingHour;

			// Added support for selected time slot ranges in a UltraTimelineView.
			//
			bool bTimeSlotIsSelected = ( RoleState.Selected & state ) == RoleState.Selected;

			bool bIsCurrentDay = isCurrentDay;

			RoleState roleState = RoleState.Default;

			bool bOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;

			UltraCalendarLook calendarLook = control.CalendarLook;
			// With an owner, the scheme is resolved through the owner from the calendar look
			// itself; the other methods here pass the look's scheme collection. Outside Office2007
			// the scheme is null.
			Outlook2007ColorScheme defaultSheme = bOffice2007 ?
				null != owner
				? owner.GetResolvedOutlook2007ColorScheme( calendarLook )
				: calendarLook.Outlook2007ColorSchemes.DefaultScheme :
				null;

			AppearanceData appData = new AppearanceData(); 

			switch (phase)
			{
				case AppearanceResolutionPhase.Selected:

					#region AppearanceResolutionPhase.Selected

					// If the time slot is not selected then there is no point in goin forward from here.
					//
					if ( false == bTimeSlotIsSelected )
						return;
					
					roleState = RoleState.Selected;
					
                    // The selected back color is chosen before any styling: Highlight without a
                    // scheme, otherwise the scheme's SelectedTimeSlotBackColor. It is merged last
                    // in this phase, behind the role and the control's selected-range appearance.
                    System.Drawing.Color selectedTimeSlotBackColor = null == defaultSheme ? System.Drawing.SystemColors.Highlight : defaultSheme.SelectedTimeSlotBackColor;
					
					if ( bUseStyleBefore )
					{
						if ( null != timeSlotRole )
							ApplicationStylingUtilities.ResolveAppearance( timeSlotRole, roleState, ref appearance, ref requestedProps );
					}


					// The control's SelectedDateTimeRangeAppearance sits between the two styling
					// passes and applies to every selected slot, whatever its context.
					if ( bUseControlInfo && control.HasSelectedDateTimeRangeAppearance )
						control.SelectedDateTimeRangeAppearance.MergeData( ref appearance, ref requestedProps );

					
					if ( bUseStyleAfter )
					{
						if ( null != timeSlotRole )
							ApplicationStylingUtilities.ResolveAppearance( timeSlotRole, roleState, ref appearance, ref requestedProps );
					}

					appData.BackColor = selectedTimeSlotBackColor;					
					
					AppearanceData.Merge( ref appearance, ref appData, ref requestedProps );

					#endregion // AppearanceResolutionPhase.Selected

					break;

				case AppearanceResolutionPhase.General:

					#region AppearanceResolutionPhase.General

					roleState = RoleState.Default;

					if ( bUseStyleBefore )
					{
						if ( null != timeSlotRole )
							ApplicationStylingUtilities.ResolveAppearance( timeSlotRole, roleState, ref appearance, ref requestedProps );
					}


					if ( bUseControlInfo )
					{
						// The owner is consulted first, then the control. Hour slots and day slots
						// both use the control's WorkingHourAppearance or
						// NonWorkingHourAppearance. Week, month, year and other contexts go to the
						// calendar look instead.
						switch ( context )
						{
							case TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour:
							case TimeSlotAppearanceResolutionContext.TimeSlotNonWorkingHour:
								if ( null != owner )
								{
									// Hour slots pass the time-of-day portions of the range. For
									// example, 09:00–09:30 gives 9:00 and 9:30, plus the start
									// date and forceWorkingHour, so the owner can apply its own
									// working-hour settings.
									owner.ResolveTimeSlotAppearance( startDateTime.TimeOfDay, endDateTime.TimeOfDay,
										startDateTime, null, forceWorkingHour, ref appearance, ref requestedProps );
								}

								if ( forceWorkingHour && control.HasWorkingHourAppearance )
								{
									control.WorkingHourAppearance.MergeData( ref appearance, ref requestedProps );
								}
								else if ( forceNonWorkinghour && control.HasNonWorkingHourAppearance )
								{
									control.NonWorkingHourAppearance.MergeData( ref appearance, ref requestedProps );
								}
								break;
							case TimeSlotAppearanceResolutionContext.WorkDay:
							case TimeSlotAppearanceResolutionContext.NonWorkDay:
								bool forceWorkingDay = context == TimeSlotAppearanceResolutionContext.WorkDay;
								if ( null != owner )
								{
									// Day slots pass zero times, the start date and
									// forceWorkingDay, which is true only for WorkDay. The
									// trailing false is an extra argument the hour case does not
									// pass.
									owner.ResolveTimeSlotAppearance( TimeSpan.Zero, TimeSpan.Zero,
										startDateTime, null, forceWorkingDay, ref appearance, ref requestedProps, false );
								}

								if ( forceWorkingDay && control.HasWorkingHourAppearance )
								{
									control.WorkingHourAppearance.MergeData( ref appearance, ref requestedProps );
								}
								else if ( !forceWorkingDay && control.HasNonWorkingHourAppearance )
								{
									control.NonWorkingHourAppearance.MergeData( ref appearance, ref requestedProps );
								}
								break;
							default:
								// Week, month and year slots, and any other context, take the
								// calendar look's day, week, month or year appearance. That
								// appearance is specific to the date only when the primary
								// interval is one unit long.
								MergeCalendarLookAppearances_TimeSlot(componentRole, calendarLook, startDateTime, timeSlotRole,
									context, ref appearance, ref requestedProps);
								break;
						}
					}


					if ( bUseStyleAfter )
					{
						if ( null != timeSlotRole )
							ApplicationStylingUtilities.ResolveAppearance( timeSlotRole, roleState, ref appearance, ref requestedProps );
					}

					#endregion // AppearanceResolutionPhase.General

					break;

				case AppearanceResolutionPhase.Final:

					#region AppearanceResolutionPhase.Final

					Color color;
					switch (context)
					{
						// All four hour and day contexts share this branch. A day slot (WorkDay or
						// NonWorkDay) always gets the hour border. An hour slot gets it only when
						// it starts on the hour: a 09:00 slot does, a 09:30 slot gets the minute
						// border.
						case TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour:
						case TimeSlotAppearanceResolutionContext.TimeSlotNonWorkingHour:
						case TimeSlotAppearanceResolutionContext.WorkDay:
						case TimeSlotAppearanceResolutionContext.NonWorkDay:

							// Time slot is a working day if this instance represents a WorkDay or NonWorkDay.
							//
							bool isWorkDay = ( TimeSlotAppearanceResolutionContext.WorkDay == context )
								|| ( TimeSlotAppearanceResolutionContext.NonWorkDay == context );

							// If this time slot instance is a work day, then treat it as a working hour time slot.
							// Otherwise only time slots starting an hour get the hour border.
							//
							bool isHour = isWorkDay || 0 == startDateTime.Minute;
							
							// Time slots that represent a work day are colored based on work or non-work
							// day preference.
							//
							context = isWorkDay
								? ( TimeSlotAppearanceResolutionContext.WorkDay == context
								? TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour
								: TimeSlotAppearanceResolutionContext.TimeSlotNonWorkingHour )
								: context;

							// Before this line a WorkDay context is remapped to
							// TimeSlotWorkingHour and NonWorkDay to TimeSlotNonWorkingHour, so day
							// slots use the working-hour colors. context is a by-value parameter,
							// so the remap is not seen by the caller.
							bool isWorkingHour = TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour == context;

							// Without a scheme, the day view's default back and border colors for
							// the view style are used. With a scheme, the back color is the
							// working or non-working hour color. The border is
							// TimeSlotHourBorderColor on hour starts, otherwise the matching
							// minute border color.
							color = isWorkingHour
							? ( null == defaultSheme ? UltraDayView.GetDefaultTimeSlotBackColor( control.ViewStyleResolved, true ) : defaultSheme.WorkingHourTimeSlotBackColor )
							: ( null == defaultSheme ? UltraDayView.GetDefaultTimeSlotBackColor( control.ViewStyleResolved, false ) : defaultSheme.NonWorkingHourTimeSlotBackColor );

							// Time slot's border depends upon whether the time slot is the start of
							// an hour or not.
							//
							Color borderColor = null == defaultSheme ? UltraDayView.GetDefaultTimeSlotBorderColor( control.ViewStyleResolved, isWorkingHour )
								: ( isHour ? defaultSheme.TimeSlotHourBorderColor
								: ( isWorkingHour ? defaultSheme.WorkingHourTimeSlotMinuteBorderColor : defaultSheme.NonWorkingHourTimeSlotMinuteBorderColor ) );

							appData.BackColor = isWorkingHour ? color : color;
							appData.BorderColor = isWorkingHour ? borderColor : borderColor;
							break;
						default:
							// Contexts such as Week and Month get Window on WindowText without a
							// scheme, or white with the scheme's owner border color under
							// Office2007.
							appData.BackColor = null == defaultSheme ? SystemColors.Window : System.Drawing.Color.White; 
							appData.BorderColor = null == defaultSheme ? SystemColors.WindowText : defaultSheme.OwnerBorderColor; 
							break;
					}
					AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

					#endregion // AppearanceResolutionPhase.Final

					break;
			}
		}

		#endregion //ResolveTimeSlotAppearanceByPhase

		#region ResolveAppointmentAppearance



		/// <summary>
		/// Shorthand for a whole appointment (the Appointment context), not measured.
		/// </summary>
		public void ResolveAppointmentAppearance( Appointment appointment, Infragistics.Win.AppStyling.RoleState appointmentState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppointmentAppearance( appointment, appointmentState, ref appearance, ref requestedProps, AppointmentAppearanceResolutionContext.Appointment, false );
		}



		/// <summary>
		/// Shorthand for one part of an appointment, given by context, not measured.
		/// </summary>
		public void ResolveAppointmentAppearance( Appointment appointment, Infragistics.Win.AppStyling.RoleState appointmentState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppointmentAppearanceResolutionContext context )
		{
			this.ResolveAppointmentAppearance( appointment, appointmentState, ref appearance, ref requestedProps, context, false );
		}



		/// <summary>
		/// Shorthand for measuring or drawing a whole appointment.
		/// </summary>
		public void ResolveAppointmentAppearance( Appointment appointment, Infragistics.Win.AppStyling.RoleState appointmentState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isMeasurement )
		{
			this.ResolveAppointmentAppearance( appointment, appointmentState, ref appearance, ref requestedProps, AppointmentAppearanceResolutionContext.Appointment, isMeasurement );
		}




		/// <summary>
		/// The roles are chosen once for all phases. When measuring, both roles are null and bold,
		/// italic and underline are forced, so the measured size does not depend on styling. The
		/// all-day role is added only for an all-day appointment, and null appointments are
		/// allowed.
		/// </summary>
		public void ResolveAppointmentAppearance( Appointment appointment, Infragistics.Win.AppStyling.RoleState appointmentState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppointmentAppearanceResolutionContext context, bool isMeasurement )
		{
			UltraTimelineViewRole componentRole = control.ComponentRole as UltraTimelineViewRole;
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = componentRole.GetResolutionOrderInfo();

			// A null appointment counts as not all-day, so holiday measurement, which passes null,
			// never uses the all-day role.
			bool isAllDayEvent = appointment != null && appointment.AllDayEvent;
			UIRole allDayEventRole = isMeasurement || !isAllDayEvent ? null : componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleAllDayEvent);
			UIRole appointmentRole = isMeasurement ? null : componentRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleAppointment);

			System.Array phaseValues = System.Enum.GetValues( typeof( AppearanceResolutionPhase ) );

			#region AppearancePropFlags for isMeasurement = true semantics

			// When resolving appearances for measurement, make sure text measurement properties
			// are set. Otherwise we may be measuring the wrong string.
			//
			if ( isMeasurement )
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontBold;
				appearance.FontData.Italic = DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontItalic;
				appearance.FontData.Underline = DefaultableBoolean.True;
				requestedProps |= AppearancePropFlags.FontUnderline;
			}

			#endregion // AppearancePropFlags for isMeasurement = true semantics

			foreach ( object o in phaseValues )
			{
				AppearanceResolutionPhase phase = (AppearanceResolutionPhase)o;

				this.ResolveAppointmentAppearanceByPhase( appointment, appointmentState, componentRole, resolutionOrder, appointmentRole, allDayEventRole, ref appearance, ref requestedProps, phase, context, isMeasurement );
			}
		}



		#endregion // ResolveAppointmentAppearance

		#region ResolveAppointmentAppearanceByPhase



		/// <summary>
		/// Applies one phase to an appointment. EditMode and Selected apply only in those states
		/// and merge the appointment's own and the look's settings. General merges only the look,
		/// and Control borrows inheritable control-area properties. Final supplies colors,
		/// alignment and bold by context and view style.
		/// </summary>
		private void ResolveAppointmentAppearanceByPhase(
			Appointment appointment, Infragistics.Win.AppStyling.RoleState appointmentState, UltraTimelineViewRole componentRole,
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder,
			Infragistics.Win.AppStyling.UIRole appointmentRole, Infragistics.Win.AppStyling.UIRole allDayEventRole, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, AppointmentAppearanceResolutionContext context, bool isMeasurement )
		{
			AppointmentDisplaySettings settings = control.AppointmentDisplaySettings;

			// Once we've merged the TextSize of an Appearance, this AppearanceData will represent
			// invalid data for the font appearance. This means the current appearance must be propogated
			// to the rest of the 
			bool propagateAppearance = ( AppearancePropFlags.FontSize == ( requestedProps & AppearancePropFlags.FontSize ) );

			bool bUseStyleBefore = resolutionOrder.UseStyleBefore;
			bool bUseControlInfo = resolutionOrder.UseControlInfo;
			bool bUseStyleAfter = resolutionOrder.UseStyleAfter;

			bool bAppointmentIsAllDay = null != appointment && appointment.AllDayEvent;
			bool bAppointmentIsSelected = (RoleState.Selected == (RoleState.Selected & appointmentState));
			bool bAppointmentIsEditMode = (RoleState.DataEntryMode == (RoleState.DataEntryMode & appointmentState));

			// A null appointment counts as unlocked, and Final then uses the normal fore color.
			bool bAppointmentIsLocked = appointment != null && appointment.LockedResolved;

			// Check for LocationResolved instead of Location because setting of text only
			// depends on the resolved LocationTextVisibility.
			//
			bool bAppointmentHasLocation = null != appointment && !string.IsNullOrEmpty(appointment.Location) && settings.DisplayLocationResolved;

			RoleState state = RoleState.Default;


			Owner owner = null != appointment ? appointment.Owner : null;

			bool bOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;
			
			UltraCalendarLook calendarLook = control.CalendarLook;
			
			// In Office2007 the scheme follows the appointment's owner, so each owner's
			// appointments can be colored differently; without an owner the look's default scheme
			// is used.
			Outlook2007ColorScheme defaultSheme = bOffice2007 ? 
									(null != owner)
											? owner.GetResolvedOutlook2007ColorScheme(calendarLook.Outlook2007ColorSchemes) 
											: calendarLook.Outlook2007ColorSchemes.DefaultScheme  
									: null;

			AppearanceData appData = new AppearanceData();

			switch (phase)
			{
				case AppearanceResolutionPhase.EditMode:

					#region AppearanceResolutionPhase.EditMode

					// The state is set before the test, but it is used only when the appointment
					// is in edit mode.
					state = RoleState.DataEntryMode;

					if ( bAppointmentIsEditMode )
					{
						// There is an all day event role as well as a general appointment role available.
						//
						if ( bUseStyleBefore )
						{
							// An all-day appointment resolves the all-day role before the general
							// appointment role in each pass, so the all-day settings take
							// precedence.
							if ( allDayEventRole != null )
								ApplicationStylingUtilities.ResolveAppearance( allDayEventRole, state, ref appearance, ref requestedProps );

							if ( null != appointmentRole )
								ApplicationStylingUtilities.ResolveAppearance( appointmentRole, state, ref appearance, ref requestedProps );
						}


						if ( bUseControlInfo )
						{
							// The appointment's own appearance comes before the calendar look's
							// and is skipped when measuring, so the measured size does not depend
							// on one appointment.
							if ( !isMeasurement && appointment != null )
								appointment.ResolveAppearance( ref appearance, ref requestedProps );

							// The look gets the component role and the edit-mode state, so it can
							// apply state-specific settings; the General phase passes no role.
							calendarLook.internalResolveAppointmentAppearance( componentRole, appointment, ref appearance,
								ref requestedProps, state );
						}


						if ( bUseStyleAfter )
						{
							if ( null != allDayEventRole )
								ApplicationStylingUtilities.ResolveAppearance( allDayEventRole, state, ref appearance, ref requestedProps );

							if ( null != appointmentRole )
								ApplicationStylingUtilities.ResolveAppearance( appointmentRole, state, ref appearance, ref requestedProps );
						}

						// Text in edit mode is left-aligned so the caret and typed text start at
						// the edge; Final also keeps edit mode left-aligned.
						appData.TextHAlign = HAlign.Left;
						AppearanceData.Merge( ref appearance, ref appData, ref requestedProps );
					}

					#endregion // AppearanceResolutionPhase.EditMode

					break;

				case AppearanceResolutionPhase.Selected:

					#region AppearanceResolutionPhase.Selected

					state = RoleState.Selected;

					if ( bAppointmentIsSelected )
					{
						if ( bUseStyleBefore )
						{
							if ( allDayEventRole != null )
								ApplicationStylingUtilities.ResolveAppearance( allDayEventRole, state, ref appearance, ref requestedProps );

							if ( null != appointmentRole )
								ApplicationStylingUtilities.ResolveAppearance( appointmentRole, state, ref appearance, ref requestedProps );
						}


						if ( bUseControlInfo )
						{
							if ( !isMeasurement && appointment != null )
								appointment.ResolveAppearance( ref appearance, ref requestedProps );

							calendarLook.internalResolveAppointmentAppearance( componentRole, appointment, ref appearance,
								ref requestedProps, state );
						}


						if ( bUseStyleAfter )
						{
							if ( null != allDayEventRole )
								ApplicationStylingUtilities.ResolveAppearance( allDayEventRole, state, ref appearance, ref requestedProps );

							if ( null != appointmentRole )
								ApplicationStylingUtilities.ResolveAppearance( appointmentRole, state, ref appearance, ref requestedProps );
						}

						// A selected appointment gets a black border under Office2007, otherwise
						// ControlText.
						appData.BorderColor = bOffice2007 ? System.Drawing.Color.Black: SystemColors.ControlText;
						AppearanceData.Merge( ref appearance, ref appData, ref requestedProps );
					}

					#endregion // AppearanceResolutionPhase.Selected

					break;				

				case AppearanceResolutionPhase.General:

					#region AppearanceResolutionPhase.General

					// Used when resolving general phase which has has the lowest priority--basically what we offer
					// before state appearance. We use this state because it is the base for Active, Selected and Hightlight
					// resolution.

					state = RoleState.Default;


					if ( bUseStyleBefore )
					{
						if ( allDayEventRole != null )
							ApplicationStylingUtilities.ResolveAppearance( allDayEventRole, state, ref appearance, ref requestedProps );

						if ( null != appointmentRole )
							ApplicationStylingUtilities.ResolveAppearance( appointmentRole, state, ref appearance, ref requestedProps );
					}


					// General passes no role and, when measuring, no appointment, so the look
					// supplies only its default appointment settings.
					if ( bUseControlInfo )
						calendarLook.internalResolveAppointmentAppearance( null, isMeasurement ? null : appointment, ref appearance, ref requestedProps, state );


					if ( bUseStyleAfter )
					{
						if ( null != allDayEventRole )
							ApplicationStylingUtilities.ResolveAppearance( allDayEventRole, state, ref appearance, ref requestedProps );

						if ( null != appointmentRole )
							ApplicationStylingUtilities.ResolveAppearance( appointmentRole, state, ref appearance, ref requestedProps );
					}

					#endregion // AppearanceResolutionPhase.General

					break;

				case AppearanceResolutionPhase.Control:
					
					#region AppearanceResolutionPhase.Control

					// Same borrowing rule as the other Control phases; appointments take font and
					// fore color from the control area only for properties nothing earlier set.
					AppearancePropFlags flags = AppearanceManager.InheritableControlProperties;
					flags &= requestedProps;
					requestedProps = requestedProps & ~flags;

					UIRole role = componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);

					state = RoleState.Default;


					if (bUseStyleBefore)
						ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref flags);


					if (bUseControlInfo)
					{
						if (this.control.HasAppearance == true)
							control.Appearance.MergeData(ref appearance, ref flags);

					}


					if (bUseStyleAfter)
						ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref flags);

					// Only use the flags from Inheritable Properties of the Control
					requestedProps |= flags;

					#endregion // AppearanceResolutionPhase.Control

					break;

				case AppearanceResolutionPhase.Final:

					#region AppearanceResolutionPhase.Final

					if ( bOffice2007 && null != defaultSheme )
					{
						// In Office2007, edit mode is a flat white background with no second
						// color. An all-day appointment keeps the scheme colors but with no
						// gradient, and any other appointment gets a vertical gradient between the
						// two scheme colors.
						appData.BackColor = bAppointmentIsEditMode ? System.Drawing.Color.White : defaultSheme.AppointmentBackColor;
						appData.BackColor2 = bAppointmentIsEditMode ? System.Drawing.Color.Empty : defaultSheme.AppointmentBackColor2;
						appData.BackGradientStyle = bAppointmentIsEditMode || bAppointmentIsAllDay ? GradientStyle.None : GradientStyle.Vertical;
						appData.BorderColor = defaultSheme.AppointmentBorderColor;
						appData.BorderColor2 = Color.Transparent;

						// The start and end time parts use the scheme's SelectedTimeSlotBackColor
						// as their text color; every other part is gray when locked and black
						// otherwise.
						switch (context)
						{
							case AppointmentAppearanceResolutionContext.StartAndEndTime:
							case AppointmentAppearanceResolutionContext.StartTime:
							case AppointmentAppearanceResolutionContext.EndTime:
								appData.ForeColor = defaultSheme.SelectedTimeSlotBackColor;
								break;
							default:
								// ForeColor depends on whether the appointment is locked.
								//
								appData.ForeColor = bAppointmentIsLocked ? SystemColors.GrayText : Color.Black;
								break;
						}
					}
					else
					{
						// Outside Office2007, a selected or editing appointment uses the Window
						// back color and others use Control; a locked appointment's text is
						// GrayText.
						appData.BackColor = bAppointmentIsSelected || bAppointmentIsEditMode ? SystemColors.Window : SystemColors.Control;
						appData.ForeColor = bAppointmentIsLocked ? SystemColors.GrayText : SystemColors.ControlText;
					}

					appData.ImageVAlign = VAlign.Middle;
					appData.TextVAlign = VAlign.Middle;
					// End times align right and start times left. Everything else is centered,
					// except in edit mode, where it is left-aligned.
					switch ( context )
					{
						case AppointmentAppearanceResolutionContext.EndTime:
							appData.TextHAlign = HAlign.Right;
							break;
						case AppointmentAppearanceResolutionContext.StartTime:
							appData.TextHAlign = HAlign.Left;
							break;
						default:
							appData.TextHAlign = bAppointmentIsEditMode ? HAlign.Left : HAlign.Center;
							break;
					}

					// A centered subject moves to the left when a location is shown. For example,
					// a subject with a non-empty location and DisplayLocationResolved true is
					// left-aligned.
					if ( appData.TextHAlign == HAlign.Center )
					{
						if ( bAppointmentHasLocation )
						{
							// override the center alignemnt for subject since there isn't enough room to display both
							appData.TextHAlign = HAlign.Left;
						}
					}

					// the subject is only made bold when the appointment is not in edit mode
					if ( isMeasurement == false )
					{
						// Bold is set only when not measuring, so the bold forced for measurement
						// stays. Edit mode and every part other than Subject are not bold. Subject
						// is bold under Office2007 and falls back to the default elsewhere.
						if (bAppointmentIsEditMode || context != AppointmentAppearanceResolutionContext.Subject)
						{
							appData.FontData.Bold = DefaultableBoolean.False;
						}
						else if (context == AppointmentAppearanceResolutionContext.Subject)
						{
							appData.FontData.Bold = bOffice2007 ? DefaultableBoolean.True : DefaultableBoolean.Default;
						}
					}

					AppearanceData.Merge( ref appearance, ref appData, ref requestedProps );

					#endregion // AppearanceResolutionPhase.Final

					break;
			}

			// For appointments this applies after EditMode, Selected or any other state phase. A
			// font size merged from a selected or editing appearance is discarded and requested
			// again.
			if (	propagateAppearance &&
				//the control upto this phase doesn't have any font properties specified 
				( phase != AppearanceResolutionPhase.General && phase != AppearanceResolutionPhase.Control && phase != AppearanceResolutionPhase.Final ) )
            {
                appearance.FontData.SizeInPoints = 0;
                requestedProps |= AppearancePropFlags.FontSize;
            }
        }


		#endregion // ResolveAppointmentAppearanceByPhase

		#region ResolveHolidayAppearance

		/// <summary>
		/// Forwards to the main overload with isMeasurement false.
		/// </summary>
		public void ResolveHolidayAppearance( Holiday holiday, Infragistics.Win.AppStyling.RoleState holidayState, HolidayAppearanceResolutionContext context, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveHolidayAppearance( holiday, holidayState, ref appearance, ref requestedProps, context, false );
		}


		/// <summary>
		/// Same as the main overload with the parameters in another order.
		/// </summary>
		public void ResolveHolidayAppearance( Holiday holiday, Infragistics.Win.AppStyling.RoleState holidayState, HolidayAppearanceResolutionContext context, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isMeasurement )
		{
			this.ResolveHolidayAppearance( holiday, holidayState, ref appearance, ref requestedProps, context, isMeasurement );
		}




		/// <summary>
		/// Measurement is handed straight to appointment measurement with no appointment, so
		/// holiday text measures exactly like appointment text. Otherwise the holiday role is
		/// resolved through every phase.
		/// </summary>
		public void ResolveHolidayAppearance( Holiday holiday, Infragistics.Win.AppStyling.RoleState holidayState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, HolidayAppearanceResolutionContext context, bool isMeasurement )
		{
            if (isMeasurement)
            {
                // resolve the appointment appearnce
                // 
                this.ResolveAppointmentAppearance( null, RoleState.Default, ref appearance, ref requestedProps, isMeasurement );
				return;
            }

			UltraTimelineViewRole componentRole = control.ComponentRole as UltraTimelineViewRole;
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = componentRole.GetResolutionOrderInfo();

			Infragistics.Win.AppStyling.UIRole holidayRole = componentRole.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleHoliday );


			System.Array phaseValues = System.Enum.GetValues(typeof(AppearanceResolutionPhase));


			foreach (object o in phaseValues)
			{
				AppearanceResolutionPhase phase = (AppearanceResolutionPhase)o;

				ResolveHolidayAppearanceByPhase(holiday, holidayState, componentRole, resolutionOrder, holidayRole, ref appearance, ref requestedProps, phase, context);
			}
		}



		#endregion // ResolveHolidayAppearance

		#region ResolveHolidayAppearanceByPhase



		private void ResolveHolidayAppearanceByPhase(
			Holiday holiday, Infragistics.Win.AppStyling.RoleState holidayState, UltraTimelineViewRole componentRole, Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder,
			Infragistics.Win.AppStyling.UIRole holidayRole, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, HolidayAppearanceResolutionContext context )
		{
			// Runs at the start of each phase. While FontSize is requested, the size is resolved
			// through appointment resolution with only FontSize in a local mask, and FontSize is
			// then dropped. The first phase does this, so holidays always use the general
			// appointment font size, and later phases skip it.
			if ( AppearancePropFlags.FontSize == ( requestedProps & AppearancePropFlags.FontSize ) )
			{
				AppearancePropFlags flags = AppearancePropFlags.FontSize;

                this.ResolveAppointmentAppearance( null, RoleState.Default, ref appearance, ref flags, AppointmentAppearanceResolutionContext.Appointment );

				requestedProps &= ~AppearancePropFlags.FontSize;
			}

			bool bUseStyleBefore = resolutionOrder.UseStyleBefore;
			bool bUseControlInfo = resolutionOrder.UseControlInfo;
			bool bUseStyleAfter = resolutionOrder.UseStyleAfter;

			bool bHolidayIsSelected = ( RoleState.Selected & holidayState ) == RoleState.Selected;

			RoleState state = RoleState.Default;

			bool bOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;

			UltraCalendarLook calendarLook = control.CalendarLook;
			
			Outlook2007ColorScheme defaultSheme = bOffice2007 ? calendarLook.Outlook2007ColorSchemes.DefaultScheme : null;

			AppearanceData appData = new AppearanceData();

			switch (phase)
			{
				case AppearanceResolutionPhase.Selected:

					#region AppearanceResolutionPhase.Selected

					state = RoleState.Selected;

					// An unselected holiday returns here, so the Selected phase adds nothing.
					if (bHolidayIsSelected == false)
						return;

					if ( bUseStyleBefore )
					{
						if ( null != holidayRole )
							ApplicationStylingUtilities.ResolveAppearance( holidayRole, state, ref appearance, ref requestedProps );
					}


					// For a selected holiday, the look gets the component role and the selected
					// flag; General passes no role and false.
					if ( bUseControlInfo )
						calendarLook.ResolveHolidayAppearance( componentRole, holiday, ref appearance, ref requestedProps, bHolidayIsSelected, false );
					
					if ( bUseStyleAfter )
					{
						if ( null != holidayRole )
							ApplicationStylingUtilities.ResolveAppearance( holidayRole, state, ref appearance, ref requestedProps );
					}


					// A selected holiday gets a black border under Office2007, otherwise
					// ControlText, as appointments do.
					appData.BorderColor = bOffice2007 ? Color.Black : SystemColors.ControlText;
					AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

					#endregion // AppearanceResolutionPhase.Selected

					break;

				case AppearanceResolutionPhase.General:

					#region AppearanceResolutionPhase.General

					state = RoleState.Default;

					if ( bUseStyleBefore )
					{
						if ( null != holidayRole )
							ApplicationStylingUtilities.ResolveAppearance( holidayRole, state, ref appearance, ref requestedProps );
					}


					if ( bUseControlInfo )
						calendarLook.ResolveHolidayAppearance( null, holiday, ref appearance, ref requestedProps, false, false );


					if ( bUseStyleAfter )
					{
						if ( null != holidayRole )
							ApplicationStylingUtilities.ResolveAppearance( holidayRole, state, ref appearance, ref requestedProps );
					}


					#endregion // AppearanceResolutionPhase.General

					break;

				case AppearanceResolutionPhase.Control:

					#region AppearanceResolutionPhase.Control

					// Same borrowing rule as the other Control phases: only still-requested
					// inheritable properties come from the control area.
					AppearancePropFlags flags = AppearanceManager.InheritableControlProperties;
					flags &= requestedProps;
					requestedProps = requestedProps & ~flags;

					UIRole role = componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);

					state = RoleState.Default; 


					if (bUseStyleBefore)
						ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref flags);


					if (bUseControlInfo)
					{
						if (this.control.HasAppearance == true)
							control.Appearance.MergeData(ref appearance, ref flags);

					}


					if (bUseStyleAfter)
						ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref flags);

					// Only use the flags from Inheritable Properties of the Control
					requestedProps |= flags;

					#endregion // AppearanceResolutionPhase.Control

					break;

				case AppearanceResolutionPhase.Final:

					#region AppearanceResolutionPhase.Final

					if (bOffice2007 && defaultSheme != null)
					{
						// Office2007 holidays get a vertical gradient between the scheme's holiday
						// colors, the holiday border color and black text.
						appData.BackColor = defaultSheme.HolidayBackColor;
						appData.BackColor2 = defaultSheme.HolidayBackColor2;
						appData.BackGradientStyle = GradientStyle.Vertical;
						appData.BorderColor = defaultSheme.HolidayBorderColor;
						appData.BorderColor2 = Color.Transparent;
						appData.ForeColor = Color.Black;
					}
					else
					{
						// Outside Office2007, a selected holiday uses the Window back color and
						// others use Control.
						appData.BackColor = bHolidayIsSelected ? SystemColors.Window : SystemColors.Control;
						appData.ForeColor = SystemColors.ControlText;
					}

					appData.ImageVAlign = VAlign.Middle;
					appData.TextVAlign = VAlign.Middle;
					// An end date aligns right, a start date left, and any other part is centered.
					switch ( context )
					{
						case HolidayAppearanceResolutionContext.EndDate:
							appData.TextHAlign = HAlign.Right;
							break;
						case HolidayAppearanceResolutionContext.StartDate:
							appData.TextHAlign = HAlign.Left;
							break;
						default:
							appData.TextHAlign = HAlign.Center;
							break;
					}
					AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

					#endregion // AppearanceResolutionPhase.Final

					break;
			}
		}



		#endregion // ResolveHolidayAppearanceByPhase

		#region ResolveActivityScrollButtonAppearance

		/// <summary>
		/// The role follows the direction: Down gets the down-button role, and any other
		/// ScrollButton value gets the up-button role.
		/// </summary>
		public void ResolveActivityScrollButtonAppearance( Owner owner, System.Windows.Forms.ScrollButton direction, ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.RoleState buttonState )
		{
			UltraTimelineViewRole componentRole = control.ComponentRole as UltraTimelineViewRole;
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = componentRole.GetResolutionOrderInfo();

			TimelineViewApplicationStylingRole roleName = direction == System.Windows.Forms.ScrollButton.Down ? TimelineViewApplicationStylingRole.TimelineViewOwnerScrollButtonDown : TimelineViewApplicationStylingRole.TimelineViewOwnerScrollButtonUp;
			Infragistics.Win.AppStyling.UIRole role = componentRole.GetRole(roleName);

			System.Array phaseValues = System.Enum.GetValues( typeof( AppearanceResolutionPhase ) );

			foreach (object o in phaseValues)
			{
				AppearanceResolutionPhase phase = (AppearanceResolutionPhase)o;

				ResolveActivityScrollButtonAppearanceByPhase(owner, direction, componentRole, resolutionOrder, role, ref appearance, ref requestedProps, phase, buttonState);
			}
		}



		#endregion //ResolveActivityScrollButtonAppearance

		#region ResolveActivityScrollButtonAppearanceByPhase

		/// <summary>
		/// Applies one phase to an owner scroll button. Only style roles, the control's inheritable
		/// settings and defaults take part; there is no control-level scroll button appearance.
		/// </summary>
		private void ResolveActivityScrollButtonAppearanceByPhase( Owner owner, System.Windows.Forms.ScrollButton direction, UltraTimelineViewRole componentRole,
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder, Infragistics.Win.AppStyling.UIRole role, ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, Infragistics.Win.AppStyling.RoleState buttonState)
		{
			bool bUseStyleBefore = resolutionOrder.UseStyleBefore;
			bool bUseControlInfo = resolutionOrder.UseControlInfo;
			bool bUseStyleAfter = resolutionOrder.UseStyleAfter;

			bool bButtonIsPressed = ( RoleState.Pressed & buttonState ) == RoleState.Pressed;
			bool bButtonIsHighlight = ( RoleState.HotTracking	 & buttonState ) == RoleState.HotTracking;

			RoleState state = RoleState.Default;

			bool bOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;

			UltraCalendarLook calendarLook = control.CalendarLook;
			
			Outlook2007ColorScheme defaultSheme = bOffice2007 ? 
								(owner != null)
								? owner.GetResolvedOutlook2007ColorScheme(calendarLook.Outlook2007ColorSchemes)
								: calendarLook.Outlook2007ColorSchemes.DefaultScheme
								: null;
			
			AppearanceData appData = new AppearanceData();

			switch (phase)
			{
				case AppearanceResolutionPhase.HotTracking:

					#region AppearanceResolutionPhase.HotTracking

					// A button that is not hot-tracked gets nothing from this phase. Unlike
					// navigation buttons, there is no enabled test.
					if (bButtonIsHighlight == false)
						return;

					state = RoleState.HotTracking;

					if (bUseStyleBefore || bUseStyleAfter)
					{
						if (role != null)
							ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);
					}


					if (bOffice2007 && defaultSheme != null)
					{
						// Under Office2007 the hot-tracked arrow uses the same fore color and
						// white border as the hot-tracked navigation button.
						appData.ForeColor = Office2007MoreItemsIndicatorUIElement.defaultBackColorHotTracking;
						appData.BorderColor = Color.White;
						AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);
					}

					#endregion // AppearanceResolutionPhase.HotTracking

					break;

				case AppearanceResolutionPhase.Pressed:

					#region AppearanceResolutionPhase.Pressed

					if (bButtonIsPressed == false)
						return;

					state = RoleState.Pressed;

					if (bUseStyleBefore || bUseStyleAfter)
					{
						if (role != null)
							ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);
					}

					#endregion // AppearanceResolutionPhase.Pressed

					break;


				case AppearanceResolutionPhase.General:

					#region AppearanceResolutionPhase.General

					// Used when resolving general phase which has has the lowest priority--basically what we offer
					// before state appearance. We use this state because it is the base for Active, Selected and Hightlight
					// resolution.

					state = RoleState.Default;

					// The role is resolved at most once, whether styling comes before or after
					// control settings.
					if (bUseStyleBefore || bUseStyleAfter)
					{
						if (role !=   null)
							ApplicationStylingUtilities.ResolveAppearance(role, state, ref appearance, ref requestedProps);
					}

					#endregion // AppearanceResolutionPhase.General

					break;

				case AppearanceResolutionPhase.Control:

					#region AppearanceResolutionPhase.Control

					// Same borrowing rule as the other Control phases.
					AppearancePropFlags flags = AppearanceManager.InheritableControlProperties;
					flags &= requestedProps;
					requestedProps = requestedProps & ~flags;

					UIRole role2 = componentRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);

					state = RoleState.Default;


					if (bUseStyleBefore)
						ApplicationStylingUtilities.ResolveAppearance(role2, state, ref appearance, ref flags);


					if (bUseControlInfo)
					{
						if (this.control.HasAppearance == true)
							control.Appearance.MergeData(ref appearance, ref flags);

					}


					if (bUseStyleAfter)
						ApplicationStylingUtilities.ResolveAppearance(role2, state, ref appearance, ref flags);

					requestedProps |= flags;

					#endregion AppearanceResolutionPhase.Control
					
					break;


				case AppearanceResolutionPhase.Final:

					#region AppearanceResolutionPhase.Final

					if (bOffice2007 && defaultSheme != null)
					{
						// Under Office2007 the border matches the fore color; elsewhere it is
						// transparent. In both styles the back colors are transparent.
						appData.ForeColor = defaultSheme.MonthHeaderScrollButtonForeColor;
						appData.BorderColor = appData.ForeColor;
						appData.ThemedElementAlpha = Alpha.Opaque;
					}
					else
					{
						appData.ForeColor = System.Drawing.SystemColors.ControlText;
						appData.BorderColor = Color.Transparent;
					}
					appData.BackColor = System.Drawing.Color.Transparent; 
					appData.BackColor2 = System.Drawing.Color.Transparent; 
					appData.ImageHAlign = HAlign.Center;
					appData.ImageVAlign = VAlign.Middle;
					appData.ThemedElementAlpha = Alpha.Opaque;
					
					AppearanceData.Merge(ref appearance, ref appData, ref requestedProps);

					#endregion // AppearanceResolutionPhase.Final

					break;
			}
		}

		#endregion //ResolveActivityScrollButtonAppearanceByPhase	

		#region MergeCalendarLookAppearances_TimeSlot

		/// <summary>
		/// Look-level fallback for time slots that are not hour or day slots with owner or control
		/// settings. It does nothing unless the primary interval is a DateInterval. A one-unit
		/// interval resolves the look's settings for the specific date; a longer one merges the
		/// look's generic appearance.
		/// </summary>
		private void MergeCalendarLookAppearances_TimeSlot( UltraTimelineViewRole componentRole, UltraCalendarLook calendarLook, DateTime date,
			UIRole uiRole, TimeSlotAppearanceResolutionContext context, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			DateInterval dateInterval = control.PrimaryInterval as DateInterval;
			if ( null == dateInterval )
				return;

			UltraCalendarInfo calendarInfo = control.CalendarInfo;
			bool isActiveDate = calendarInfo.IsDateActive( date );
			// Whether the month is alternate is worked out from the month number alone, and it is
			// passed on to the day and month lookups.
			bool isAlternateMonth = VisibleMonth.IsMonthAlternate( date.Month );
			int interval = dateInterval.Interval;
			bool isSpecific = 1 == interval;

			switch ( context )
			{
				case TimeSlotAppearanceResolutionContext.WorkDay:
				case TimeSlotAppearanceResolutionContext.NonWorkDay:
                    // For example, a one-day interval resolves the look's appearance for that
                    // exact date. A three-day interval merges only DayAppearance, if set.
                    if (isSpecific)
                        calendarLook.ResolveDayAppearance( componentRole, date, ref appearance, ref requestedProps, false, isActiveDate, false, isAlternateMonth, calendarInfo, false );
                    else if (calendarLook.HasDayAppearance)
						calendarLook.DayAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				case TimeSlotAppearanceResolutionContext.Week:
					if ( isSpecific )
					{
						int noOfDays = 0;
						// Week resolution needs the week number together with the count of days
						// reported for that week, both taken from the calendar info.
						int weekNumber = calendarInfo.GetWeekNumberForDate(date, out noOfDays);
						calendarLook.ResolveWeekAppearance( componentRole, weekNumber, noOfDays, ref appearance, ref requestedProps, false );
					}
					else if ( calendarLook.HasWeekAppearance )
						calendarLook.WeekAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				case TimeSlotAppearanceResolutionContext.Month:
					if ( isSpecific )
						calendarLook.ResolveMonthAppearance( componentRole, (YearMonthEnum)date.Month, date.Year,
							ref appearance, ref requestedProps, isAlternateMonth, false );
					else if ( calendarLook.HasMonthAppearance )
						calendarLook.MonthAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				case TimeSlotAppearanceResolutionContext.Year :
					// Only support year look if interval is 1 year.
					//
					if ( isSpecific )
					{
						// A year look is used only for a one-year interval and only if the look
						// has one for that year; then its DayAppearance is merged, if set.
						int year = date.Year;
						YearLook yearLook = calendarLook.HasYearLook(year) ? calendarLook.GetYearLook(year) : null;
						if ( null != yearLook && yearLook.HasDayAppearance )
							yearLook.DayAppearance.MergeData( ref appearance, ref requestedProps );
					}
					break;
				default:
					break;
			}
		}

		#endregion // MergeCalendarLookAppearances_TimeSlot

		#region ResolveControlAppearanceHelper

		/// <summary>
		/// Uses the control's own component role; the other overload also accepts a null role.
		/// </summary>
		public void ResolveControlAppearanceHelper( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			UltraTimelineViewRole cRole = control.ComponentRole as UltraTimelineViewRole;
			this.ResolveControlAppearanceHelper( ref appData, ref requestedProps, cRole );
		}



		#endregion // ResolveControlAppearanceHelper

		#region ResolveControlAppearanceHelper

		/// <summary>
		/// Resolves the control area in three steps: the control-area role, the control's
		/// Appearance, then back and border defaults. With a null role no styling is applied, and
		/// the order is StyleThenControl, so only the control's Appearance and the defaults take
		/// part.
		/// </summary>
		public void ResolveControlAppearanceHelper( ref AppearanceData appData, ref AppearancePropFlags requestedProps, UltraTimelineViewRole componentRole )
		{
			UltraCalendarLook calendarLook = control.CalendarLook;

			UIRole role = null != componentRole ? componentRole.GetRole( TimelineViewApplicationStylingRole.TimelineViewControlArea ) : null;
			RoleState state = RoleState.Default;

			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = null != componentRole
				? componentRole.GetResolutionOrderInfo()
				: new Infragistics.Win.AppStyling.ResolutionOrderInfo( Infragistics.Win.AppStyling.ResolutionOrder.StyleThenControl );

			if ( null != role && resolutionOrder.UseStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( role, state, ref appData, ref requestedProps );


			if ( resolutionOrder.UseControlInfo && control.HasAppearance )
				control.Appearance.MergeData( ref appData, ref requestedProps );


			if ( null != role && resolutionOrder.UseStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( role, state, ref appData, ref requestedProps );

			// Office2007 style
			//
			bool bOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;

			Outlook2007ColorSchemeCollection schemes = bOffice2007 ? calendarLook.Outlook2007ColorSchemes : null;
			Outlook2007ColorScheme defaultScheme = bOffice2007 ? schemes.DefaultScheme : null;
				
			// Office2007 takes the control back and border colors from the default scheme;
			// otherwise Control and ControlDark.
			Color color = null != defaultScheme ? defaultScheme.ControlBackColor : SystemColors.Control;
			Color borderColor = null != defaultScheme ? defaultScheme.ControlBorderColor : SystemColors.ControlDark;

			AppearanceData ad = new AppearanceData();
			// In high-contrast mode the scheme is ignored for these two colors: Window for the
			// back and ControlDark for the border.
			ad.BackColor = Utilities.IsHighContrast ? SystemColors.Window : color;
			ad.BorderColor = Utilities.IsHighContrast ? SystemColors.ControlDark : borderColor;
			AppearanceData.Merge(ref appData, ref ad, ref requestedProps);
		}


		#endregion // ResolveControlAppearanceHelper

		#region RoleIdFromDateTimeInterval

		// Translates DateTimeInterval objects into role ids.
		//
		public static TimelineViewApplicationStylingRole RoleIdFromDateTimeInterval( UltraTimelineView control, UltraWinSchedule.DateTimeInterval interval )
		{
			// TimeInterval is checked first, then DateInterval. For example, a TimeInterval in
			// hours maps to the hours role and a DateInterval in weeks to the weeks role. A null
			// interval, another interval type or any other unit gets the base column header role.
			TimeInterval ti = interval as TimeInterval;
			DateInterval di = ti == null ? interval as DateInterval : null;
			
			if ( null != ti )
			{
				switch ( ti.IntervalUnits )
				{
					case TimeIntervalUnits.Minutes:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderMinutes;

					case TimeIntervalUnits.Hours:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderHours;
				}
			}
			else if ( null != di )
			{
				switch ( di.IntervalUnits )
				{
					case DateIntervalUnits.Days:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderDays;

					case DateIntervalUnits.Weeks:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderWeeks;

					case DateIntervalUnits.Months:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderMonths;

					case DateIntervalUnits.Years:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderYears;
				}
			}

            return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase;

		}


		#endregion //RoleIdFromDateTimeInterval

		#region GetNavigationButtonImage

		/// <summary>
		/// Returns a bitmap that can be used as the image for the specified dropdown direction.
		/// </summary>
		/// <param name="navigationDirection">Specifies the direction in which the daynavigationbuttons should be pointing</param>
		/// <param name="foreColor">Specifies the forecolor of the image. i.e. black portions of the image will be replaced with this color.</param>
		/// <param name="colorMaps">If an ImageAttributes object is created with this array of color maps then translation into the foreColor
		/// happens properly.</param>
		/// <returns>Returns a bitmap that can be used as the image for the specified dropdown direction.</returns>
		public System.Drawing.Image GetNavigationButtonImage( DateNavigationDirection navigationDirection, System.Drawing.Color foreColor,
			out System.Drawing.Imaging.ColorMap[] colorMaps )
		{
			// Cleared first so the out parameter is always assigned.
			colorMaps = null;

			// Both caches are created on first use, or again after Dispose, with three empty slots
			// indexed by the constants above.
			if ( null == this.navigationButtonImages )
				this.navigationButtonImages = new Bitmap[] { null, null, null };

			if ( null == this.navigationButtonImageStreams )
				this.navigationButtonImageStreams = new Stream[] { null, null, null };

			int index = -1;
			string name = string.Empty;
			// Backward uses the left arrow and Forward the right arrow; any other direction uses
			// the down arrow.
			switch ( navigationDirection )
			{
				case DateNavigationDirection.Backward:
					index = NavigationButtonLeftIndex;
					name = "NavigationButtonLeft";
					break;
				case DateNavigationDirection.Forward:
					index = NavigationButtonRightIndex;
					name = "NavigationButtonRight";
					break;
				default:
					index = NavigationButtonDownIndex;
					name = "NavigationButtonDown";
					break;
			}

			if ( index < 0 )
				return null;

			// Each arrow is loaded once and then returned from the cache. The bitmap stays owned
			// by this manager and is disposed in Dispose, so callers must not dispose it.
			if ( null == this.navigationButtonImages[index] )
			{
				// For example, Backward gives the resource name
				// "UltraTimelineView.NavigationButtonLeft.bmp". GetManifestResourceStream(Type,
				// string) adds the namespace of UltraTimelineView in front of that name.
				string resName = string.Format( "{0}.{1}.bmp", imageFolderName, name );

				Type thisType = typeof( UltraTimelineView );
				this.navigationButtonImageStreams[index] = thisType.Module.Assembly.GetManifestResourceStream( thisType, resName );

				this.navigationButtonImages[index] = System.Drawing.Image.FromStream(
					this.navigationButtonImageStreams[index] ) as Bitmap;
			}

			// Create colormaps array.
			//
			System.Drawing.Imaging.ColorMap colorMap1 = new System.Drawing.Imaging.ColorMap();
			// New color maps are built on every call. White becomes transparent, red becomes black
			// at alpha 16 of 255 (about 6% opaque), and black becomes the requested fore color, so
			// one bitmap serves every color.
			colorMap1.OldColor = System.Drawing.Color.White;
			colorMap1.NewColor = System.Drawing.Color.Transparent;

			System.Drawing.Imaging.ColorMap colorMap2 = new System.Drawing.Imaging.ColorMap();
			colorMap2.OldColor = System.Drawing.Color.Red;
			colorMap2.NewColor = System.Drawing.Color.FromArgb( 16, System.Drawing.Color.Black );

			System.Drawing.Imaging.ColorMap colorMap3 = new System.Drawing.Imaging.ColorMap();
			colorMap3.OldColor = System.Drawing.Color.Black;
			colorMap3.NewColor = foreColor;

			// The maps are meant for an ImageAttributes remap table when the cached bitmap is
			// drawn; the bitmap itself is never recolored.
			colorMaps = new System.Drawing.Imaging.ColorMap[] { colorMap1, colorMap2, colorMap3 };

			return this.navigationButtonImages[index];
		}



		#endregion // GetNavigationButtonImage

		// Disposes any resources we have created.
		//
		#region Dispose

		public void Dispose( )
		{
			// All bitmaps are disposed before any stream is closed, because each bitmap read from
			// its stream needs that stream to stay open.
			if ( null != this.navigationButtonImages )
			{
				for ( int i = 0; i < this.navigationButtonImages.Length; i++ )
				{
					if ( null != this.navigationButtonImages[i] )
					{
						this.navigationButtonImages[i].Dispose( );
						this.navigationButtonImages[i] = null;
					}
				}

				this.navigationButtonImages = null;
			}

			// Each stream is closed and cleared, then both arrays are set to null. A later
			// GetNavigationButtonImage call builds new caches and reloads the resources.
			if ( null != this.navigationButtonImageStreams )
			{
				for ( int i = 0; i < this.navigationButtonImageStreams.Length; i++ )
				{
					if ( null != this.navigationButtonImageStreams[i] )
					{
						this.navigationButtonImageStreams[i].Close( );
						this.navigationButtonImageStreams[i] = null;
					}
				}

				this.navigationButtonImages = null;
                this.navigationButtonImageStreams = null;
			}
		}


		#endregion // Dispose

		#endregion //Private/Internal Methods

		#region Constants

		/// <summary>
		/// First part of every navigation button resource name.
		/// </summary>
		private static readonly string imageFolderName = "UltraTimelineView";

		#endregion

		#region MergeCalendarLookAppearances_ColumnHeader

		/// <summary>
		/// Look-level fallback for column headers. It merges the look's day, week or month header
		/// appearance for date intervals. It does nothing for time intervals, for a missing look or
		/// interval, or for years.
		/// </summary>
		private void MergeCalendarLookAppearances_ColumnHeader( UltraTimelineViewRole componentRole,
			UltraCalendarLook calendarLook, DateTimeInterval dateTimeInterval, DateTime? dateTime, bool isSpecific,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null == calendarLook || null == dateTimeInterval )
				return;

			// Don't use month look properties for time intervals. For example for Hours the interval might
			// be 12 or 24 so it will actually end up modifing appearance for day interval header.
			//
			if ( dateTimeInterval is TimeInterval )
				return;

			DateInterval di = dateTimeInterval as DateInterval;
			if ( null == di )
				return;

			int interval = dateTimeInterval.Interval;
			// The passed isSpecific is replaced here: date-specific resolution needs a one-unit
			// interval and a date. For example, Days with interval 1 and a date resolves that
			// day's header, while Weeks with interval 2 merges only WeekHeaderAppearance.
			isSpecific = 1 == interval && null != dateTime;

			DateIntervalUnits intervalUnits = di.IntervalUnits;

			UltraCalendarInfo calendarInfo = control.CalendarInfo;

			// Without a date, the active-date, active-header and alternate-month flags are all
			// false. The active header test checks whether the date lies in the calendar's
			// selected date ranges.
			bool isActiveDate = null != dateTime ? calendarInfo.IsDateActive( dateTime.Value ) : false;
			bool isActiveHeader = null != dateTime ? calendarInfo.SelectedDateRanges.Exists( dateTime.Value ) : false;

			bool isAlternateMonth = null != dateTime ? VisibleMonth.IsMonthAlternate( dateTime.Value.Month ) : false;
			switch ( intervalUnits )
			{
				case DateIntervalUnits.Days:
					if ( isSpecific )
						calendarLook.ResolveDayHeaderAppearance( componentRole, dateTime.Value, ref appearance, ref requestedProps, isActiveHeader, isActiveDate, isAlternateMonth, calendarInfo, false );
					else if ( calendarLook.HasDayHeaderAppearance )
						calendarLook.DayHeaderAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				case DateIntervalUnits.Weeks:
					if ( isSpecific )
					{
						int noOfDays = 0;
						int weekNumber = calendarInfo.GetWeekNumberForDate( dateTime.Value, out noOfDays );
						calendarLook.ResolveWeekHeaderAppearance( componentRole, weekNumber, noOfDays, 
						    ref appearance, ref requestedProps, false );
					}
					else if ( calendarLook.HasWeekHeaderAppearance )
						calendarLook.WeekHeaderAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				case DateIntervalUnits.Months:
					if ( isSpecific )
						calendarLook.ResolveMonthHeaderAppearance( componentRole, (YearMonthEnum)dateTime.Value.Month, dateTime.Value.Year,
							ref appearance, ref requestedProps, isAlternateMonth, false );
					else if ( calendarLook.HasMonthHeaderAppearance )
						calendarLook.MonthHeaderAppearance.MergeData( ref appearance, ref requestedProps );
					break;
				// Year intervals get no look-level header appearance; only the interval's, the
				// control's and the style roles' settings apply.
				case DateIntervalUnits.Years:
					break;
			}
		}



		#endregion // MergeCalendarLookAppearances_ColumnHeader

	}
}
