/*
 * Measures and caches the pixel size of the column header and of the label for one date-time
 * interval of a timeline control. The header size comes from resolving the interval's column
 * header appearance for measurement properties and measuring a sample formatted date range with
 * padding, image and border. The label size is measured from the interval's label text and then
 * given the header's height, so reading the label can trigger a header measurement first. Both
 * sizes stay cached until Dirty clears them, so a change that affects measuring is only seen after
 * Dirty runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	/// <summary>
	/// One instance exists per interval; ColumnMetricsTable creates it on first request and keeps
	/// it for later lookups.
	/// </summary>
	internal class ColumnMetrics
	{
		#region Private Variables

		private UltraTimelineView control;
		private DateTimeInterval interval;
	    /// <summary>
	    /// Size.Empty marks a cache as not yet computed, so a measured size of exactly zero by zero
	    /// would be measured again on every read.
	    /// </summary>
	    private Size cachedHeaderSize = Size.Empty;
        private Size cachedLabelSize = Size.Empty;
		#endregion // Private Variables

		#region Constructor
		internal ColumnMetrics(UltraTimelineView control, DateTimeInterval interval)
		{
			this.control = control;
			this.interval = interval;
		}
		#endregion // Constructor

        /// <summary>
        /// Clears both caches together, so the next read of HeaderSize or LabelSize measures again;
        /// the label must be cleared with the header because its height is copied from the header.
        /// </summary>
        public void Dirty()
        {
            this.cachedHeaderSize = Size.Empty;
            this.cachedLabelSize = Size.Empty;
        }

        public int HeaderHeight
        {
            get
            {
                return this.HeaderSize.Height;
            }
        }

        /// <summary>
        /// Zero when the interval has no label text, because LabelSize then returns a zero-width
        /// size.
        /// </summary>
        public int LabelWidth
        {
            get
            {
                return this.LabelSize.Width;
            }
        }

        /// <summary>
        /// The width the sample header text needs; PrintMetrics.GetColumnWidth uses it as the
        /// smallest column width when splitting a page into columns.
        /// </summary>
        public int IdealHeaderWidth
        {
            get
            {
                return this.HeaderSize.Width;
            }
        }

        #region DefaultDecoration

        private Size HeaderSize
        {
            get
            {
                // Appearance is resolved only for the properties in
                // ControlMetrics.MeasurementProps, and the work is done only while the cache is
                // empty.
                if (this.cachedHeaderSize.IsEmpty)
                {
                    AppearanceData resolvedAppearance = new AppearanceData();
                    AppearancePropFlags propFlags = ControlMetrics.MeasurementProps;
                    this.control.AppearanceManager.ResolveColumnHeaderAppearance(
						this.interval, 
                        ref resolvedAppearance,
                        ref propFlags,
                        RoleState.Normal,
                        true);
                    this.cachedHeaderSize = GetColumnHeaderSize(this.control,
						this.interval,
                        UltraTimelineView.ColumnHeaderTextPadding,
                        this.control.ColumnHeaderImageSizeResolved,
                        UltraTimelineView.HeaderImagePadding,
						this.interval.HeaderTextOrientation,
                        resolvedAppearance,
						UIElementBorderStyle.TwoColor);
                }
                return this.cachedHeaderSize;
            }
        }

        /// <summary>
        /// Measures arbitrary text with the same resolved header appearance and text orientation as
        /// the header, but the result is not cached and no image, image padding or border space is
        /// added.
        /// </summary>
        internal Size GetHeaderTextSize(string text)
        {
            AppearanceData resolvedAppearance = new AppearanceData();
            AppearancePropFlags propFlags = ControlMetrics.MeasurementProps;
            this.control.AppearanceManager.ResolveColumnHeaderAppearance(
                this.interval,
                ref resolvedAppearance,
                ref propFlags,
                RoleState.Normal,
                true);

            Size textPadding = UltraTimelineView.ColumnHeaderTextPadding;
            Size size = ControlMetrics.MeasureString(this.control, text, resolvedAppearance, false, this.interval.HeaderTextOrientation);
                        
            // Padding is counted once per side, so a padding width of 3 adds 6 pixels; the height
            // is left unpadded here.
            size.Width += textPadding.Width * 2;

            return size;
        }

        private static Size GetColumnHeaderSize(UltraTimelineView control, DateTimeInterval interval, Size textPadding, Size imageSize, Size imagePadding, TextOrientationInfo textOrientation, AppearanceData resolvedAppearance, UIElementBorderStyle borderStyle)
		{
			if (control == null)
				return Size.Empty;

			// The text formats returned from the precision tags may contain numeric placeholders.
			// Replace those with 0s and there won't be any consequences as 0 has the widest glyph
			// in preparation for measurement.
			string regexMatchDigits = @"\d";
			// A fixed sample date-time is formatted as a range that starts and ends at the same
			// instant, giving the header text whose digits are then zeroed.
			DateTime d = new DateTime(2008, 12, 31, 23, 59, 59);

			string formattedDateRange = interval.FormatDateRange(d, d);
			// Each digit matched by \d becomes 0, so the text keeps its length and layout while
			// every numeral is measured with the same glyph.
			string formattedDateRangeWith0s = Regex.Replace(formattedDateRange, regexMatchDigits, "0");

			List<string> preViewLabelText = new List<string>(1);
			preViewLabelText.Add(formattedDateRangeWith0s);
			
			// The single sample string is measured together with text padding, the resolved header
			// image size, image padding, orientation and border style.
			return ControlMetrics.GetHeaderSizeHelper(control, preViewLabelText, textPadding, imageSize, imagePadding, textOrientation, resolvedAppearance, borderStyle);
		}
        #endregion // DefaultDecoration

		#region DateTimeLabel

        private Size LabelSize
        {
            get
            {
                // With no label text the label takes no width but still spans the header height,
                // and nothing is cached in that case.
                if (String.IsNullOrEmpty(this.interval.LabelText))
                    return new Size(0, this.HeaderHeight);

                if (this.cachedLabelSize.IsEmpty)
                {
                    AppearanceData resolvedAppearance = new AppearanceData();
                    
                    AppearancePropFlags propFlags = (AppearancePropFlags)65011720;
                    
                    this.control.AppearanceManager.ResolveDateTimeIntervalLabelAppearance(
                        this.interval, 
                        ref resolvedAppearance, 
                        ref propFlags);

                    this.cachedLabelSize = GetColumnLabelSize(
                        this.control, 
                        this.interval, 
                        this.interval.LabelText, 
                        UltraTimelineView.ColumnHeaderTextPadding, 
                        resolvedAppearance,
                        UIElementBorderStyle.Solid);

                    // We need to make the header labels the same height as
                    // the headers themselves so the labels are only as wide
                    // as the current text (plus the left/right padding).
                    //
                    this.cachedLabelSize.Height = this.HeaderHeight;
                }
                return this.cachedLabelSize;
            }
        }

        /// <summary>
        /// Unlike the header, label text is measured without the interval's header orientation and
        /// is padded on all four sides; padding 3 by 2 adds 6 to the width and 4 to the height,
        /// although LabelSize then replaces the height.
        /// </summary>
        private static Size GetColumnLabelSize(UltraTimelineView control, DateTimeInterval interval, string text, Size textPadding, AppearanceData resolvedAppearance, UIElementBorderStyle borderStyle)
        {

            if (control == null)
                return Size.Empty;

            Size size = ControlMetrics.MeasureString(control, text, resolvedAppearance, false);

            size.Width += textPadding.Width * 2;
            size.Height += textPadding.Height * 2;
            return size;
        } 

        #endregion
    }
}
