#region Using
using System;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing;
using Infragistics.Win.AppStyling;
using System.Collections.Generic;
using System.Text.RegularExpressions;

#endregion Using

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    #region ControlMetrics

    /// <summary>
    /// Caches sizes measured for the timeline view and clears them when a change notification
    /// affects them.
    /// </summary>
    internal class ControlMetrics
	{
		#region Member Variables

		private UltraTimelineView				control;
		private ColumnMetricsTable				columnMetricsTable; 
		private Dictionary<Owner,Size>			cachedOwnerHeaderTextSizes;

		private int?							cachedOwnerHeaderHeight	= null;
		private int?							cachedActivityHeight	= null;
		private Size?							cachedActivityDateSize	= null;
		private Size?							cachedActivityTimeSizeSingle	= null;
		private Size?							cachedActivityTimeSizeRange		= null;

		#endregion Member Variables

		#region Constructor

		internal ControlMetrics( UltraTimelineView control )
		{
			this.control		= control;

			this.Initialize();
		}

		#endregion Constructor

		#region Methods

		#region Public

		/// <summary>
		/// The control's own events are hooked here and unhooked in Dispose. The calendar info and
		/// look objects are hooked once here; later replacements are rehooked in the Attached
		/// handlers.
		/// </summary>
		private void Initialize()
		{
			this.control.CalendarInfoAttached				+= new EventHandler<UltraTimelineView.CalendarInfoAttachedEventArgs>( this.OnCalendarInfoAttached );
			this.control.CalendarLookAttached				+= new EventHandler<UltraTimelineView.CalendarLookAttachedEventArgs>( this.OnCalendarLookAttached );
			this.control.PropertyChanged					+= new PropertyChangedEventHandler( this.OnPropertyChanged );
			this.control.FontChanged						+= new EventHandler( this.OnControlFontChanged );

			// Hook the notifications of the control's currently attached calendar info object
			this.control.CalendarInfo.CalendarInfoChanged	+= new CalendarInfoChangedEventHandler( this.OnCalendarInfoChanged );

			// Hook the notifications of the control's currently attached calendar look object
			this.control.CalendarLook.CalendarLookChanged	+= new CalendarLookChangedEventHandler( this.OnCalendarLookChanged );
		}

		public void Dispose()
		{
			this.control.CalendarInfoAttached				-= new EventHandler<UltraTimelineView.CalendarInfoAttachedEventArgs>( this.OnCalendarInfoAttached );
			this.control.CalendarLookAttached				-= new EventHandler<UltraTimelineView.CalendarLookAttachedEventArgs>( this.OnCalendarLookAttached );
			this.control.PropertyChanged					-= new PropertyChangedEventHandler( this.OnPropertyChanged );
			this.control.FontChanged						-= new EventHandler( this.OnControlFontChanged );
		}
		#endregion Public

		#region Internal

		/// <summary>
		/// The font feeds every measured size, so every cache is cleared.
		/// </summary>
		private void OnControlFontChanged( object sender, EventArgs e )
		{
			// (performance)
			this.DirtyAll();

			//(performance); force children to get repositioned using the metrics
			this.DirtyControlElement( true );

		}

		private void OnCalendarInfoAttached( object sender, UltraTimelineView.CalendarInfoAttachedEventArgs e )
		{
			// Unhook notifications from currently attached object
			if ( e.Old != null )
				e.Old.CalendarInfoChanged -= new CalendarInfoChangedEventHandler(this.OnCalendarInfoChanged);

			// Hook the notifications of the new calendar info object
			if ( e.New != null )
			{
				if (this.control.IsDisposedOrDisposing == false || 
					e.New.IsDisposedOrDisposing == false)
				{
					e.New.CalendarInfoChanged += new CalendarInfoChangedEventHandler(this.OnCalendarInfoChanged);

					// Every cached metric may depend on the newly attached calendar info.
					this.DirtyAll();
				}
			}

			//(performance); force children to get repositioned using the metrics
			this.DirtyControlElement( true );
		}

		private void OnCalendarLookAttached( object sender, UltraTimelineView.CalendarLookAttachedEventArgs e )
		{
			// Unhook notifications from currently attached object
			if ( e.Old != null )
				e.Old.CalendarLookChanged -= new CalendarLookChangedEventHandler(this.OnCalendarLookChanged);

			// Hook the notifications of the new calendar look object
			if ( e.New != null && this.control.IsDisposedOrDisposing == false
                && e.New.IsDisposedOrDisposing == false )
			{
				e.New.CalendarLookChanged += new CalendarLookChangedEventHandler(this.OnCalendarLookChanged);

				this.DirtyAll();
			}

			//(performance); force children to get repositioned using the metrics
			this.DirtyControlElement( true );
		}

		/// <summary>
		/// The change is wrapped as a property change, so calendar info notifications take the same
		/// dirtying path as the control's own.
		/// </summary>
		private void OnCalendarInfoChanged(object sender, CalendarInfoChangedEventArgs e)
		{
			// Initialize the relative source of the PropChange object for bubbling purpose
			//
			e.PropChangeInfo.FindTrigger(null);

			// Propagate the notification
			//
			PropertyChangedEventArgs propChange = new PropertyChangedEventArgs(e.PropChangeInfo);

			this.OnPropertyChanged(sender, propChange);
		}

		private void OnCalendarLookChanged(object sender, CalendarLookChangedEventArgs e)
		{
			// Initialize the relative source of the PropChange object for bubbling purpose
			//
			e.PropChangeInfo.FindTrigger(null);

			// Propagate the notification
			//
			PropertyChangedEventArgs propChange = new PropertyChangedEventArgs(e.PropChangeInfo);

			this.OnPropertyChanged(sender, propChange);
		}

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UIElement element					= this.control.UIElement;
			DirtyMetricsContext dirtyContext	= DirtyMetricsContext.None;

			// Walk the PropChangeInfo list once and collect the flags for which properties
			// were modified to help speed up the next logic which uses the collection.
			//
			List<PropChangeInfo> list = new List<PropChangeInfo>( 5 );
			
			PropChangeInfo info		= e.ChangeInfo;

			while ( info != null )
			{
				list.Add( info );
				
				info = info.Trigger;
			}

			Dictionary<TimelineViewPropertyIds, object> tvDict	= null;
			Dictionary<PropertyIds, object> schedDict			= null;
			Dictionary<AppearancePropIds, object> appDict		= null;
			Dictionary<SubObjectBase.NotifyId, object> idDict	= null;

			// The trigger chain is walked from the outermost change inwards. For each property id
			// only its first occurrence is kept, and any later duplicate id in the chain is
			// ignored.
			foreach ( PropChangeInfo subInfo in list )
			{
				

				if ( subInfo.PropId is PropertyIds )
				{
					if ( schedDict == null )
						schedDict = new Dictionary<PropertyIds, object>( );

					if ( ! schedDict.ContainsKey( (PropertyIds)subInfo.PropId ) )
						schedDict.Add( (PropertyIds)subInfo.PropId, subInfo.Trigger );
				}
				else if ( subInfo.PropId is TimelineViewPropertyIds )
				{
					if ( tvDict == null )
						tvDict = new Dictionary<TimelineViewPropertyIds, object>( );

					if ( ! tvDict.ContainsKey( (TimelineViewPropertyIds)subInfo.PropId ) )
						tvDict.Add( (TimelineViewPropertyIds)subInfo.PropId, subInfo.Trigger );
				}
				else if ( subInfo.PropId is AppearancePropIds )
				{
					if ( appDict == null )
						appDict = new Dictionary<AppearancePropIds, object>( );

					if ( ! appDict.ContainsKey( (AppearancePropIds)subInfo.PropId ) )
						appDict.Add( (AppearancePropIds)subInfo.PropId, subInfo.Trigger );
				}
				else if ( subInfo.PropId is SubObjectBase.NotifyId )
				{
					if ( idDict == null )
						idDict = new Dictionary<SubObjectBase.NotifyId, object>( );

					if ( ! idDict.ContainsKey( (SubObjectBase.NotifyId)subInfo.PropId ) )
						idDict.Add( (SubObjectBase.NotifyId)subInfo.PropId, subInfo.Trigger );
				}
			}


			// Only one context is kept. Each later match overwrites dirtyContext, so the order of
			// these checks decides which context is dirtied when several kinds of property change
			// together.
			if ( tvDict != null )
			{
				if ( tvDict.ContainsKey( TimelineViewPropertyIds.MaximumOwnersInView ) || 
					 tvDict.ContainsKey( TimelineViewPropertyIds.OwnerGroupingStyle) )
					dirtyContext = DirtyMetricsContext.OwnerScrollBar;

				if ( tvDict.ContainsKey( TimelineViewPropertyIds.HeaderTextOrientation ) || 
					 tvDict.ContainsKey( TimelineViewPropertyIds.ColumnHeaderImageSize ) || 
					 tvDict.ContainsKey( TimelineViewPropertyIds.ColumnHeaderImageVisible ) || 
					 tvDict.ContainsKey( TimelineViewPropertyIds.HeaderTextFormat ) ||
					 tvDict.ContainsKey( TimelineViewPropertyIds.HeaderTextFormatStyle ) )
					dirtyContext = DirtyMetricsContext.ColumnHeader;

				if (	tvDict.ContainsKey( TimelineViewPropertyIds.OwnerHeaderTextOrientation ) || 
						tvDict.ContainsKey( TimelineViewPropertyIds.OwnerHeaderImageSize )		||
						tvDict.ContainsKey( TimelineViewPropertyIds.OwnerHeaderImageVisible ) )
					dirtyContext = DirtyMetricsContext.AllOwnerMetrics;

				if( tvDict.ContainsKey( TimelineViewPropertyIds.PrimaryInterval )		|| 
					tvDict.ContainsKey( TimelineViewPropertyIds.AdditionalIntervals )	||
					tvDict.ContainsKey( TimelineViewPropertyIds.Visible )				||
					tvDict.ContainsKey( TimelineViewPropertyIds.DateTimeInterval_InitializeFrom ) )
				{
					// The visible intervals are reset before dirtying because
					// ColumnHeaderAreaHeight and the column metrics iterate VisibleIntervals.
					this.control.ResetVisibleIntervals();

					dirtyContext = DirtyMetricsContext.All;
				}

				if ( tvDict.ContainsKey( TimelineViewPropertyIds.AppointmentDisplaySettings ) || 
					 tvDict.ContainsKey( TimelineViewPropertyIds.AlignActivityWithPrimaryInterval ) )
					dirtyContext = DirtyMetricsContext.Activity;

				// Horizontal scroll settings dirty the horizontal scroll metrics directly and
				// leave dirtyContext unchanged.
				if ( tvDict.ContainsKey( TimelineViewPropertyIds.HorizontalScrollSettings ) )
					this.control.ScrollManager.DirtyMetrics( Orientation.Horizontal );
			}

			if ( schedDict != null )
			{
				if ( schedDict.ContainsKey( PropertyIds.ViewStyle ) )
					dirtyContext = DirtyMetricsContext.All;

				if ( schedDict.ContainsKey( PropertyIds.Owners ) || schedDict.ContainsKey( PropertyIds.VisibleOwners ) )
					dirtyContext = DirtyMetricsContext.AllOwnerMetrics;

				if( schedDict.ContainsKey( PropertyIds.LogicalDayOffset ) || schedDict.ContainsKey( PropertyIds.LogicalDayDuration ) )
					dirtyContext = DirtyMetricsContext.LogicalDay;

				// An ActiveDay change scrolls only when the control synchronizes with the active
				// day. A null ActiveDay is skipped.
				if( schedDict.ContainsKey( PropertyIds.ActiveDay ) && this.control.SynchronizeWithActiveDayResolved )
				{
					Day targetDay = this.control.CalendarInfo.ActiveDay;

					if ( targetDay != null )
					{
						this.control.ScrollManager.EnsureDateTimeVisible( targetDay.Date, true );
						this.DirtyControlElement( true );
					}
				}
			}

			// Any appearance change dirties everything and overrides the context chosen above.
			if ( appDict != null )
				dirtyContext = DirtyMetricsContext.All;

			if ( dirtyContext != DirtyMetricsContext.None )
				this.Dirty( dirtyContext );

			// Child elements are re-laid out on every notification, even when no metric was
			// dirtied.
			if ( element != null )
				element.DirtyChildElements( true );
		}

		#endregion Internal

		#endregion Methods

		#region Private

		public static Size MeasureString( UltraTimelineView control, string text, AppearanceData appearanceData, bool adjustFontData )
		{
			return MeasureString( control, text, appearanceData, adjustFontData, null );
		}

		public static Size MeasureString( UltraTimelineView control, string text, AppearanceData appearanceData, bool adjustFontData,
			TextOrientationInfo textOrientation )
		{
			return MeasureString( control, text, appearanceData, adjustFontData, 0, null,
				textOrientation,
				control.IsPrint );
		}

		private static Size MeasureString( UltraTimelineView control, string text, AppearanceData appearanceData, bool adjustFontData,
			int maxWidth, StringFormat sf, 
			TextOrientationInfo textOrientation, 
			bool isPrint )
		{
			GdiDrawStringFlags flags = 0;

            if (isPrint)
            {
                flags |= GdiDrawStringFlags.Printing;
            }

			TextRenderingMode renderingMode = control.TextRenderingMode;

			if ( TextRenderingMode.ClearType == renderingMode )
				flags |= GdiDrawStringFlags.ClearType;
			else if ( TextRenderingMode.AntiAlias == renderingMode )
				flags |= GdiDrawStringFlags.AntiAlias;

			// A maxWidth of 0 passes an empty rectangle, which leaves the width unconstrained.
			RectangleF rect = maxWidth == 0 ? RectangleF.Empty : new RectangleF( 0, 0, maxWidth, 0 );

			Font font	= null;
			bool dispose= false;

			// Bold, underline and italic are forced on before the font is created, so the size is
			// taken with all three styles applied.
			if ( adjustFontData )
			{
				appearanceData.FontData.Bold		= DefaultableBoolean.True;
				appearanceData.FontData.Underline	= DefaultableBoolean.True;
				appearanceData.FontData.Italic		= DefaultableBoolean.True;
			}

			font = appearanceData.CreateFont( control.Font );
			// Only a font created here is disposed. When CreateFont returns null the control's own
			// font is used, and that font must not be disposed.
			dispose = font != null;

			if ( font == null )
				font = control.Font;

			SizeF size = SizeF.Empty;

			// Wrap the creation of the Graphics object in a using block to ensure it's
			// disposed of after it's no longer needed.
            using (Graphics g = control.CreateGraphics())
            {
                // Use text orientation overload.
                DrawStringParameters dsp = new DrawStringParameters(g,
                    text, font, null, rect, sf, flags, textOrientation);
                size = DrawUtility.MeasureString(ref dsp);
            }

			// We need to make the height at least the height of a single line with the specified font since the text drawn will never fit otherwise.
			size.Height = Math.Max( size.Height, font.Height );

			// When printing, extra space is added along the text direction: height for text turned
			// 90 or -90 degrees, width otherwise.
			if ( isPrint )
			{
				// Take into account orientation.
				// 
				bool isVertical = null != textOrientation && ( textOrientation.Degrees == 90 || textOrientation.Degrees == -90 );

                if (isVertical)
                    size.Height += TimelineViewConstants.PRINT_TEXT_HEIGHT_EXTENSION;
                else
				    size.Width += TimelineViewConstants.PRINT_TEXT_WIDTH_EXTENSION;
			}

			if ( dispose )
				font.Dispose();

			// The result is rounded up so text is never clipped by truncation, e.g. 12.2 x 15.01
			// becomes 13 x 16.
			return Size.Ceiling( size );
		}

		private static Size GetOwnerHeaderSize(
			UltraTimelineView control, 
			VisibleOwnersCollection visibleOwners,
			Size textPadding,
			Size imageSize,
			Size imagePadding, 
			TextOrientationInfo textOrientation,
			AppearanceData resolvedAppearance,
			UIElementBorderStyle borderStyle )
		{
			if ( control == null )
				return Size.Empty;

			List<string> strings = new List<string>( visibleOwners.Count );
			foreach ( Owner owner in visibleOwners )
				strings.Add( owner.NameResolved );

			return GetHeaderSizeHelper( control, strings, textPadding, imageSize, imagePadding, textOrientation, resolvedAppearance, borderStyle );
		}

		internal static Size GetHeaderSizeHelper(
			UltraTimelineView control, 
			List<string> strings,
			Size textPadding,
			Size imageSize,
			Size imagePadding, 
			TextOrientationInfo textOrientation,
			AppearanceData resolvedAppearance,
			UIElementBorderStyle borderStyle )
		{
			if ( control == null )
				return Size.Empty;

			Size size = Size.Empty;

			// The header is sized to the largest text in each dimension separately. With no
			// strings it starts at 0 x 0 and gets only padding and borders.
			foreach ( string text in strings )
			{
				Size sz = control.MeasureString( text, resolvedAppearance, true, textOrientation );
				size.Width  = Math.Max( size.Width, sz.Width );
				size.Height = Math.Max( size.Height, sz.Height );
			}

			// Padding is applied on both sides. Example: text 80 x 16 with padding 2 x 1 gives 84
			// x 18.
			size.Width  += textPadding.Width * 2;
			size.Height += textPadding.Height * 2;

			Size returnValue = size;

			if ( !imageSize.IsEmpty )
			{
				imageSize.Width		+= imagePadding.Width * 2;
				imageSize.Height	+= imagePadding.Height * 2;

				HAlign hAlign = resolvedAppearance.ImageHAlign; 
				VAlign vAlign = resolvedAppearance.ImageVAlign; 

				// A centred image overlaps the text, so only the larger width counts. Otherwise
				// the image sits beside the text and its padded width is added. Example: a 16 x 16
				// image with 2 x 2 padding is 20 x 20, so a left-aligned image gives 104, and a
				// middle-aligned one gives a height of max(18, 20) = 20.
				if ( hAlign != HAlign.Center )
					returnValue.Width += imageSize.Width;
				else
					returnValue.Width = Math.Max( returnValue.Width, imageSize.Width );

				if ( vAlign != VAlign.Middle )
					returnValue.Height += imageSize.Height;
				else
					returnValue.Height = Math.Max( returnValue.Height, imageSize.Height );
			}

			UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths( borderStyle );
			returnValue.Width	+= widths.Left + widths.Right;
			returnValue.Height	+= widths.Top + widths.Bottom;

			return returnValue;
		}

		/// <summary>
		/// Calculates the height an activity must be to properly display app07 and prev versions of office.
		/// </summary>
		/// <param name="control">The control in which the appointment will be displayed.</param>
		/// <param name="padding">The object that represents the padding, but just its height is used.</param>
		/// <param name="resolvedAppearance">The resolved appearance in use by the appointments.</param>
		/// <param name="borderStyle">The border style in use with the appointment editor.</param>
		/// <returns>The height needed for an appointment.</returns>
		private static int GetActivityHeight(
			UltraTimelineView control, 
			Size padding,
			AppearanceData resolvedAppearance,
			UIElementBorderStyle borderStyle )
		{
			if ( control == null )
				return 0;

			EmbeddableEditorBase resolvedEditor = control.AppointmentEditorResolved;

			Size size = resolvedEditor.GetSize( 
				control.EmbeddableEditorOwner, 
				UltraTimelineView.AppointmentMeasurementContext.GetInstance(), 
				false, true, false );

			size.Height += padding.Height * 2;

			// The border is counted on both edges. For Rounded3, GetBorderThickness gives 2, which
			// adds 4 pixels.
			if ( borderStyle != UIElementBorderStyle.None )
			{
				int borderWidth = GetBorderThickness( borderStyle );

				// Add padding of the border to the size.y
				size.Height += borderWidth * 2;
			}

			return size.Height;
		}

		#endregion Private

		#region Public

		public void DirtyAll()
		{
			this.Dirty( DirtyMetricsContext.All );
		}

		/// <summary>
		/// All runs every branch below. OwnerHeader clears only the cached owner header sizes,
		/// while AllOwnerMetrics also dirties the vertical scroll metrics.
		/// </summary>
		public void Dirty( DirtyMetricsContext context )
		{
			bool all = context == DirtyMetricsContext.All;

			if ( all || context == DirtyMetricsContext.AllOwnerMetrics ||
				context == DirtyMetricsContext.OwnerHeader )
			{
				this.cachedOwnerHeaderHeight	= null;
				this.cachedOwnerHeaderTextSizes	= null;
			}

			if ( all || context == DirtyMetricsContext.AllOwnerMetrics ||
				context == DirtyMetricsContext.OwnerScrollBar )
			{
				this.control.ScrollManager.DirtyMetrics( Orientation.Vertical );
			}

			if ( all || context == DirtyMetricsContext.ColumnHeader )
			{
				this.control.ScrollManager.DirtyMetrics( Orientation.Horizontal );

				// A null table means no column metrics have been built yet, so there is nothing to
				// dirty.
				if ( this.columnMetricsTable != null )
					this.columnMetricsTable.DirtyMetrics();
			}

			if ( all || context == DirtyMetricsContext.LogicalDay )
			{
				// The logical day is verified before the horizontal metrics are dirtied, so they
				// are rebuilt from the verified state.
				this.control.ScrollManager.VerifyForLogicalDay();
				this.control.ScrollManager.DirtyMetrics( Orientation.Horizontal );
			}

			if ( all || context == DirtyMetricsContext.Activity )
			{
				// Only the activity caches are cleared here. ActivityHeight rebuilds its cache on
				// next access unless the control sets an explicit height.
				this.cachedActivityHeight		= null;
				this.cachedActivityDateSize		= null;
				this.cachedActivityTimeSizeSingle = null;
				this.cachedActivityTimeSizeRange = null;
			}
		}

		public Size GetControlSize( bool includeBorders )
		{
			UIElementBorderWidths borderWidths;
			return this.GetControlSize( includeBorders, out borderWidths );
		}

		public Size GetControlSize( bool includeBorders, out UIElementBorderWidths borderWidths )
		{
			Size size					= this.control.Size;
			UIElementBorderStyle style	= this.control.BorderStyle;
			
			borderWidths				= DrawUtility.CalculateBorderWidths( style );

			if ( !includeBorders )
			{
				size.Width	-= borderWidths.Left + borderWidths.Right;
				size.Height	-= borderWidths.Top	 + borderWidths.Bottom;
			}

			return size;
		}
		
		/// <summary>
		/// The origin is shifted by the left and top borders. The size loses both borders, the
		/// owner scrollbar width and the column scrollbar height.
		/// </summary>
		public Rectangle ClientArea
		{
			get
			{
				UIElementBorderWidths borderWidths;
				Size size = this.GetControlSize( true, out borderWidths );

				size.Width	-= borderWidths.Left + borderWidths.Right;
				size.Height	-= borderWidths.Top  + borderWidths.Bottom;
	
				// Reduce the size.X by the owner scrollbar size.X if it is visible
				int horizontalOffset = this.OwnerScrollBarWidth;
				// This height is subtracted only when column scrollbar visibility is Auto.
				int verticalOffset	 = ColumnScrollBarHeight;

				size.Width   -= horizontalOffset;
				size.Height  -= verticalOffset;

				Point location = new Point( borderWidths.Left, borderWidths.Top );

				Rectangle clientArea = new Rectangle( location, size );

				return clientArea;
			}
		}

		public int TimeSlotAreaWidth
		{
			get
			{
				Size clientSize = this.ClientArea.Size;
				int width		= clientSize.Width;

				width -= this.OwnerHeaderHeight;

				return width;
			}
		}

		public int OwnerHeaderHeight
		{
			get 
			{
				// With owner headers hidden, the header takes no width and nothing is measured or
				// cached.
				if ( ! this.control.OwnerHeadersVisibleResolved )
					return 0;

				if ( this.cachedOwnerHeaderHeight == null )
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags appearanceProps = MeasurementProps;

					control.AppearanceManager.ResolveOwnerHeaderAppearance(null, ref appearance, ref appearanceProps, RoleState.Normal, true);

					Size ownerHeaderSize = GetOwnerHeaderSize( this.control, 
						this.control.CalendarInfo.VisibleOwners,
						UltraTimelineView.OwnerHeaderTextPadding,
						this.control.OwnerHeaderImageSizeResolved,
						UltraTimelineView.HeaderImagePadding,
						this.control.OwnerHeaderTextOrientationResolved, 
						appearance, 
						UIElementBorderStyle.Rounded4
					);

					// The measured width is what is cached. TimeSlotAreaWidth and
					// GetVisibleColumnCount subtract this value from the client width, so it is a
					// horizontal extent.
					this.cachedOwnerHeaderHeight = ownerHeaderSize.Width;
				}

				int largestColumnLabelWidth = this.ColumnMetrics.LargestLabelWidth;

				// The result is never narrower than the widest column label.
				return Math.Max( this.cachedOwnerHeaderHeight.Value, largestColumnLabelWidth );
			}
		}

		public Size GetOwnerHeaderTextSize( Owner owner )
		{
			if ( owner == null )
				return Size.Empty;

			if ( this.cachedOwnerHeaderTextSizes == null )
				this.cachedOwnerHeaderTextSizes = new Dictionary<Owner,Size>( this.control.CalendarInfo.VisibleOwners.Count );

			Size size = Size.Empty;

			// Look in the cache for the owner and use its size if it's there.
			this.cachedOwnerHeaderTextSizes.TryGetValue( owner, out size );

			// An empty size means either no entry or an entry cleared by DirtyOwnerHeaderTextSize.
			// A text that really measures as empty would therefore be measured again on every
			// call.
			if ( size.IsEmpty )
			{
				// If it wasn't in the cache or the entry was empty, resolve the appearance and measure
				// the string.
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags appearanceProps = MeasurementProps;

				control.AppearanceManager.ResolveOwnerHeaderAppearance(null, ref appearance, ref appearanceProps, RoleState.Normal, true);

				size = this.control.MeasureString( owner.ToString(), appearance, true, this.control.OwnerHeaderTextOrientationResolved );

				Size textPadding = UltraTimelineView.OwnerHeaderTextPadding;

				// Unlike GetHeaderSizeHelper, the padding here is added once, not once per side.
				size.Width  += textPadding.Width;
				size.Height += textPadding.Height;

				// The old entry is removed first because Dictionary.Add throws when the key
				// already exists.
				if ( this.cachedOwnerHeaderTextSizes.ContainsKey( owner ) )
					this.cachedOwnerHeaderTextSizes.Remove( owner );

				this.cachedOwnerHeaderTextSizes.Add( owner, size );

			}

			return size;
		}

		private void DirtyOwnerHeaderTextSize( Owner owner )
		{
			if ( this.cachedOwnerHeaderTextSizes != null &&
				this.cachedOwnerHeaderTextSizes.ContainsKey( owner ) )
			{
				// The entry is cleared to Size.Empty rather than removed, and
				// GetOwnerHeaderTextSize treats that value as needing a new measurement.
				this.cachedOwnerHeaderTextSizes[owner] = Size.Empty;
			}
		}

		public int GetOwnerWidth()
		{
			Rectangle ownerArea;
			int ownersInView;

			return this.GetOwnerWidth( out ownerArea, out ownersInView );
		}

		public int GetOwnerWidth( out Rectangle ownerAreaBounds, out int ownersInView )
		{
			int headerHeight	= this.ColumnHeaderAreaHeight;
			ownerAreaBounds     = this.ClientArea;
			ownerAreaBounds.Y      += headerHeight;
			ownerAreaBounds.Height -= headerHeight;

			ownersInView = this.control.OwnersInView;

			// This is the height of one owner row. Example: client height 400 and a 40-pixel
			// column header area leave 360, which with 4 owners in view gives 90.
			return (int)( ( ownerAreaBounds.Height ) / (double) ownersInView );
		}

		/// <summary>
		/// Gets the height of the column header.
		/// </summary>
		/// <returns>The height fo the column header.</returns>
		public int ColumnHeaderAreaHeight
		{
			get 
			{
				DateTimeIntervalsCollectionBase visibleIntervals = this.control.VisibleIntervals;

				int height = 0;

				// Iterate over all the visible intervals resolving the column's header height
				// and return the combined heights.
				foreach ( DateTimeInterval interval in visibleIntervals )
				{
					ColumnMetrics metrics = this.ColumnMetrics[ interval ];
					height += metrics.HeaderHeight;
				}

				return height;
			}
		}

		/// <summary>
		/// Gets the width of a column in function of DateTimeInterval.
		/// </summary>
		/// <param name="interval">The interval as a reference.</param>
		/// <returns>The width of a column.</returns>
		public int GetColumnHeaderWidth( DateTimeInterval interval )
		{
			if ( interval == null )
				return 0;

			// This code does not call GetVisibleColumnCount, as that calls this
			// method, which in turn would cause a StackOverflow.

			DateTimeInterval primaryInterval = control.PrimaryInterval;
			// The primary interval always gets the resolved column width. Other intervals are
			// scaled from it.
			bool isPrimary = interval == primaryInterval;
			int columnWidth = control.ColumnWidthResolved;

			if ( isPrimary )
				return columnWidth;

			int primaryMinutes, minutes;

			// If primary duration Normalspan is 0, its NormalSpan minutes will be 0
			// and will cause divide by 0 errors.  Throughout this function, insert
			// size checks to confirm non-0 size before number is used.

			TimeSpan primaryIntervalLength = primaryInterval.NormalSpan;
			
			primaryMinutes = (int)( primaryIntervalLength.TotalMinutes );
            primaryMinutes = Math.Max(1, primaryMinutes);

			TimeSpan intervalLength = interval.NormalSpan;
			
			minutes = (int)intervalLength.TotalMinutes;
            minutes = Math.Max(1, minutes);

			double pixelsPerMinute = ((double)columnWidth) / (double)primaryMinutes;

			// Example: column width 100, a 60-minute primary interval and a 1440-minute interval
			// give 100 / 60 * 1440 = 2400.
			return (int)( pixelsPerMinute * minutes );
		}

		/// <summary>
		/// Gets the number of columns visible with no day offset.
		/// </summary>
		/// <returns>The number of columns visible from the first interval.</returns>
		public int GetVisibleColumnCount()
		{
			int firstColumnOffset = 0;
			return this.GetVisibleColumnCount(TimeSpan.Zero, out firstColumnOffset);
		}

		/// <summary>
		/// Gets the number of columns visible with a specified day/time offset.
		/// </summary>
		/// <param name="offset">The day/time the first column starts in relation to the primary day.</param>
		/// <returns>The number of visible columns with the specified offset.</returns>
		public int GetVisibleColumnCount( TimeSpan offset )
		{
			int firstColumnOffset = 0;
			return this.GetVisibleColumnCount(offset, out firstColumnOffset);
		}

		public int GetVisibleColumnCount( TimeSpan offset, out int firstColumnOffset )
		{
			int lastColumnRemainder = 0;
			return this.GetVisibleColumnCount(offset, out firstColumnOffset, out lastColumnRemainder);
		}

		public int GetVisibleColumnCount( TimeSpan offset, out int firstColumnOffset, out int lastColumnRemainder )
		{
			double pixelsPerMinute = 0.0;
			return this.GetVisibleColumnCount(offset, out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute);
		}

		/// <summary>
		/// Gets the number of columns visible with a specified day/time offset.
		/// This version also returns the number of pixels the first column is
		/// offset by.
		/// </summary>
		/// <param name="offset">The day/time the first column starts in relation to the primary day.</param>
		/// <param name="firstColumnOffset">The number of pixels the firt column is offset by.</param>
		/// <returns>The number of visible columns with the specified offset.</returns>
		public int GetVisibleColumnCount( TimeSpan offset, out int firstColumnOffset, out int lastColumnRemainder, out double pixelsPerMinute )
		{
			int minutes = (int)(offset.TotalMinutes);
			int width	= this.ClientArea.Size.Width;

			width -= this.OwnerHeaderHeight;

			int columnWidth	= this.control.ColumnWidthResolved;
			int timeSpan	= (int)this.control.PrimaryInterval.NormalSpan.TotalMinutes;

			// A primary interval shorter than a minute truncates to 0. In that case one pixel per
			// minute is used instead of dividing by zero.
			pixelsPerMinute = timeSpan > 0 ? columnWidth / (double)timeSpan : 1;

			firstColumnOffset = (int)(minutes * pixelsPerMinute);

			// If there's a partial column in the beginning, subtract its width from
			// the width.
			if ( firstColumnOffset > 0 )
				width -= columnWidth - firstColumnOffset;

			// Each column is columnWidth pixels wide. Example: width 500, columnWidth 100, primary
			// interval 60 minutes and a 30-minute offset give pixelsPerMinute 1.667 and
			// firstColumnOffset 50. Width drops to 450, rawCount is 4.5 and the ceiling is 5.
			double rawCount = width / (double)columnWidth;
			int visibleColumnsCeiling = (int)Math.Ceiling( rawCount );

			// Calculate the count based from the Floor, then subtract it from the value
			// in the control's column width to get the remainder width of the last column.
			int visibleColumnsFloor	= (int)Math.Floor( rawCount );
			int visibleColumnWidth = visibleColumnsFloor * columnWidth;
			int remainderWidth = width - visibleColumnWidth;
			// This is the part of the last column that lies beyond the visible width, not the part
			// that shows. With the numbers above, floor 4 covers 400 pixels and leaves 50, so the
			// result is 100 - 50 = 50. It is 0 when the width divides evenly.
			lastColumnRemainder = remainderWidth > 0 ? columnWidth - remainderWidth : 0;

			// If there's a firstColumnOffset, increment the column count to compensate
			// for the partial column at the start.
			if ( firstColumnOffset > 0 )
				visibleColumnsCeiling++;

			return visibleColumnsCeiling;
		}

		/// <summary>
		/// Accesses a <see cref="ColumnMetricsTable"/> that contains the metrics for each visible column.
		/// </summary>
		public ColumnMetricsTable ColumnMetrics
		{
			get
			{
				if ( this.columnMetricsTable == null )
					this.columnMetricsTable = new ColumnMetricsTable( this.control );

				return this.columnMetricsTable;
			}
		}

		/// <summary>
		/// Returns a bool indicating if there are non-visible owners in the control
		/// </summary>
		public bool HasNonVisibleOwners
		{
			get
			{
				VisibleOwnersCollection visibleOwners = this.control.CalendarInfo.VisibleOwners;

				return visibleOwners.Count > this.control.OwnersInView;
			}
		}

		/// <summary>
		/// Returns a bool indicating if the Column ScrollBar is visible
		/// </summary>
		public bool HasHorizontalScrollBar
		{
			get
			{
				return this.control.ColumnScrollBarVisibility != TimelineViewColumnScrollBarVisibility.Hide;
			}
		}

		public bool HasVerticalScrollBar()
		{
			bool notUsed = true;
			return this.HasVerticalScrollBar(out notUsed);
		}
		/// <summary>
		/// Returns a bool indicating if the Owner ScrollBar is visible
		/// </summary>
		public bool HasVerticalScrollBar( out bool enabled )
		{
			enabled = false;

			// A merged owner grouping never shows the owner scrollbar, and enabled stays false.
			if ( this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Merged )
				return false;

			enabled = this.HasNonVisibleOwners;

			TimelineViewOwnerScrollBarVisibility visibility = this.control.OwnerScrollBarVisibility;

			// Auto shows the bar only while there are more visible owners than fit in view.
			// Otherwise the bar shows only for ShowAlways, even when it is disabled.
			if ( (!enabled ) || visibility != TimelineViewOwnerScrollBarVisibility.Auto )
				return visibility == TimelineViewOwnerScrollBarVisibility.ShowAlways;

			return true;
		}

		/// <summary>
		/// Returns the width of the Owner ScrollBar if visible
		/// </summary>
		public int OwnerScrollBarWidth
		{
			get
			{
				if ( !this.HasVerticalScrollBar() )

					return 0;

				return SystemInformation.VerticalScrollBarWidth;
			}
		}

		/// <summary>
		/// Returns the height of the Column ScrollBar if visible
		/// </summary>
		public int ColumnScrollBarHeight
		{
			get
			{
				if ( this.control.ColumnScrollBarVisibility != TimelineViewColumnScrollBarVisibility.Auto )
					return 0;

				return SystemInformation.HorizontalScrollBarHeight;
			}
		}

		/// <summary>
		/// Returns the width of the column header area
		/// </summary>
		public int GetColumnHeaderAreaWidth( bool includeLabelArea )
		{
			Size size	= this.GetControlSize( false );
			int width	= size.Width;

			if ( !includeLabelArea )
				width -= this.OwnerHeaderHeight;

			// The owner scrollbar width is always removed. The owner header extent is removed only
			// when the label area is excluded.
			width -= this.OwnerScrollBarWidth;

			return width;
		}

		/// <summary>
		/// Returns the size of the area to the left of the timeslot pane
		/// </summary>
		public Size LabelAreaSize
		{
			get
			{
				int width	= this.ColumnHeaderAreaHeight;
				int height	= this.OwnerHeaderHeight;
				// The width of this size is the owner header extent and its height is the combined
				// column header height.
				return new Size( height, width );
			}
		}

		#region OnAppStyleChanged

		internal void OnApplicationStyleChanged( )
		{
			// Reset all cached objects
			this.Dirty( DirtyMetricsContext.All );
			this.DirtyControlElement( true );
		}

        #endregion OnAppStyleChanged

        #region ActivityHeight

        public int ActivityHeight
		{
			get
			{
				// A positive ActivityHeight set on the control overrides the measured value, and
				// the cache is not consulted.
				int controlResolved = this.control.ActivityHeight;

				if (controlResolved > 0)
					return controlResolved;

				if ( !this.cachedActivityHeight.HasValue )
				{
					// Create a new appearance object and a new AppearancePropFlags using the static MeasurementProps field as
					// the source.
					AppearanceData ad = new AppearanceData();
					AppearancePropFlags appearanceProps = MeasurementProps;

					// Resolve the appointment appearance, using the Appointment as the context, and the static RoleSpecificProps
					// field as the AppearancePropFlags.
					this.control.AppearanceManager.ResolveAppointmentAppearance(
						null,
						RoleState.Normal,
						ref ad,
						ref appearanceProps,
						true );

					// Calculate the minimum size of an activity based on the embeddable editor, our padding and border style.
					this.cachedActivityHeight = GetActivityHeight(
						this.control,
						Size.Empty,
						ad,
						UIElementBorderStyle.Rounded3 );

                    // If BarColorIndicator is visible, need to increase Height.
                    AppointmentDisplaySettings appointmentDisplaySettings = this.control.AppointmentDisplaySettings;
                    // The bar colour indicator is stacked on top of the measured height. The other
                    // indicators only raise the height to at least their own height.
                    if (appointmentDisplaySettings.BarColorIndicatorVisibility != ActivityIndicatorVisibility.Hide)
                        this.cachedActivityHeight += this.BarColorIndicatorHeight;

                    // The height must be at least that of each visible indicator.
                    if (appointmentDisplaySettings.DateTimeContinuationIndicatorVisibility != ActivityIndicatorVisibility.Hide)
                        this.cachedActivityHeight = Math.Max(this.cachedActivityHeight.Value, AppointmentDisplaySettings.DateTimeContinuationIndicatorSize.Height);

                    if (appointmentDisplaySettings.ReminderIndicatorVisibility != ActivityIndicatorVisibility.Hide)
                        this.cachedActivityHeight = Math.Max(this.cachedActivityHeight.Value, AppointmentDisplaySettings.ReminderIndicatorSize.Height);

                    if (appointmentDisplaySettings.RecurrenceIndicatorVisibility != ActivityIndicatorVisibility.Hide)
                        this.cachedActivityHeight = Math.Max(this.cachedActivityHeight.Value, AppointmentDisplaySettings.RecurrenceIndicatorSize.Height);
				}

				return this.cachedActivityHeight.Value;
			}
		}

		public int ActivityPadding
		{
			get
			{
				return 1;
			}
		}

		public int ActivityHeightWithPadding
		{
			get
			{
				return this.ActivityHeight + this.ActivityPadding;
			}
		}

        #endregion ActivityHeight

		public Size ActivityDateSize
		{
			get
			{
				if (this.cachedActivityDateSize == null)
					this.cachedActivityDateSize = GetActivityDateSizeHelper(this.control);

				return (Size)this.cachedActivityDateSize;
			}
		}

		private static Size GetActivityDateSizeHelper(UltraTimelineView control)
		{
			// Create a new appearance object and a new AppearancePropFlags using the static MeasurementProps field as
			// the source.
			AppearanceData ad = new AppearanceData();
			AppearancePropFlags appearanceProps = MeasurementProps;

			// Resolve the appointment appearance, using the Appointment as the context, and the static RoleSpecificProps
			// field as the AppearancePropFlags.
			control.AppearanceManager.ResolveAppointmentAppearance(
				null,
				RoleState.Normal,
				ref ad,
				ref appearanceProps,
				true );

			const string regexMask = "\\d";
			DateTime randomDate = new DateTime(2008, 12, 31, 23, 59, 59); 

			// The date is fixed, so the size depends only on the short date pattern of the current
			// culture and the appearance, not on the appointment shown.
			string dateString = randomDate.ToShortDateString();

			// Remove all the digits, replacing them with 0
			// This is done so this is the baseline for all paintings.  
			// In other words, the this.control.MeasureString(...) will always return an equal value
			// regardless of the inputs.  This in turn will make the text stable and always have an 
			// equal amount of padding on all appointments in the control hence looking better.
			string regexedDate = Regex.Replace(dateString, regexMask, "0");

			// Measure the newly changed text using the resolved appearance.
			Size size = MeasureString(control, regexedDate, ad, true);

			// Return the size of the activity string of this control.
			return size;
		}

		public Size ActivityTimeSizeSingle
		{
			get
			{
				if (this.cachedActivityTimeSizeSingle == null)
					this.cachedActivityTimeSizeSingle = GetActivityTimeSizeHelper(this.control, true);

				return (Size)this.cachedActivityTimeSizeSingle;
			}
		}

		public Size ActivityTimeSizeRange
		{
			get
			{
				if ( this.cachedActivityTimeSizeRange == null )
					this.cachedActivityTimeSizeRange = GetActivityTimeSizeHelper( this.control, false );

				return (Size)this.cachedActivityTimeSizeRange;
			}
		}

		private static Size GetActivityTimeSizeHelper(UltraTimelineView control, bool single)
		{
			// Create a new appearance object and a new AppearancePropFlags using the static MeasurementProps field as
			// the source.
			AppearanceData ad = new AppearanceData();
			AppearancePropFlags appearanceProps = MeasurementProps;

			// Resolve the appointment appearance, using the Appointment as the context, and the static RoleSpecificProps
			// field as the AppearancePropFlags.
			control.AppearanceManager.ResolveAppointmentAppearance(
				null,
				RoleState.Normal,
				ref ad,
				ref appearanceProps,
				true );

			const string regexMask = "\\d";
			DateTime randomDate = new DateTime(2008, 12, 31, 23, 59, 59); 

			string timeString = UltraScheduleControlBase.GetFormattedActivityTime(randomDate);

			// Remove all the digits, replacing them with 0, and append a colon and another time as a range.
			// This is done so this is the baseline for all paintings.  
			// In other words, the this.control.MeasureString(...) will always return an equal value
			// regardless of the inputs.  This in turn will make the text stable and always have an 
			// equal amount of padding on all appointments in the control hence looking better.
			string regexedString = Regex.Replace(timeString, regexMask, "0");
			// A range is measured as the same zeroed time formatted on both sides of the range.
			string resultString = single ? regexedString : ElementUtilities.FormatActivityTimeRange(regexedString, regexedString);

			// Measure the newly changed text using the resolved appearance.
			Size size = MeasureString(control, resultString, ad, true);

			// Return the size of the activity string of this control.
			return size;
		}

        #region ActivityIndicatorsHeight

        public int BarColorIndicatorHeight
        {
            get
            {
                AppointmentDisplaySettings appointmentDisplaySettings = this.control.AppointmentDisplaySettings;
                if (appointmentDisplaySettings.BarColorIndicatorVisibility == ActivityIndicatorVisibility.Hide)
                    return 0;
                int activityResolvedHeight = appointmentDisplaySettings.BarColorIndicatorHeightResolved;
                // The bar is never taller than the resolved activity height.
                activityResolvedHeight = Math.Min(activityResolvedHeight, this.control.ActivityHeightResolved);
                return activityResolvedHeight;
            }
        }

        #endregion ActivityIndicatorsHeight

		public int ActivityGrabHandleWidth
		{
			get
			{
				if (this.control.ViewStyleResolved == ViewStyle.Office2007)
					return 5;
				return 0;
			}
		}

		public int SpaceBetweenActivities
		{
			get
			{
				// Office2007 spaces activities by the grab handle width of 5. Every other style
				// uses 1.
				if (this.control.ViewStyleResolved != ViewStyle.Office2007)
					return 1;
				return this.ActivityGrabHandleWidth;
			}
		}

		public int SpaceBetweenActivitiesShort
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Every style not listed here counts as two pixels.
		/// </summary>
		public static int GetBorderThickness(UIElementBorderStyle borderStyle)
		{
			switch (borderStyle)
			{
				case UIElementBorderStyle.Dotted:
				case UIElementBorderStyle.Dashed:
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded2:
				case UIElementBorderStyle.Rounded4Thick:
				case UIElementBorderStyle.TwoColor:
					{
						return 1;
					}
				case UIElementBorderStyle.None:
					{
						return 0;
					}
				default:
					return 2;
			}
		}

		#region InternalDirtyControlElement

		internal void DirtyControlElement( bool invalidate )
		{
			// Nothing is dirtied before the window handle exists or while the control is being
			// disposed.
			if ( this.control.IsHandleCreated && ! this.control.IsDisposedOrDisposing )
				this.control.UIElement.DirtyChildElements( invalidate );
		}

		#endregion //InternalDirtyControlElement

		#endregion Public

		#region Nested Enum DirtyMetricsContext

		/// <summary>
		/// Dirty clears the caches tied to one context. All covers every context, and None clears
		/// nothing.
		/// </summary>
		internal enum DirtyMetricsContext
		{
			None, 
			AllOwnerMetrics,
			OwnerHeader,
			OwnerScrollBar,
			ColumnHeader,
			LogicalDay,
			Activity,
			All
		}

		#endregion Nested Enum DirtyMetricsContext

		#region Public Static Readonly Fields

		// The appearance properties that are resolved when measuring.
		public static readonly AppearancePropFlags MeasurementProps = ( AppearancePropFlags ) 65011960;

		#endregion Public Static Readonly Fields
	}

	#endregion ControlMetrics
}
