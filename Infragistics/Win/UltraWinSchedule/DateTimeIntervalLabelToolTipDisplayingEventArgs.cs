using Infragistics.Win.UltraWinSchedule.TimelineView;
using System;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Encapsulates the data passed to the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView.DateTimeIntervalLabelToolTipDisplaying"/> event.
    /// </summary>
    public class DateTimeIntervalLabelToolTipDisplayingEventArgs : ToolTipEventArgs
    {
        /// <summary>
        /// Never null after construction, so DateTimeInterval can read through it without a check.
        /// </summary>
        private DateTimeIntervalLabelUIElement uiElement;

        /// <summary>
        /// Initializes a new <see cref="DateTimeIntervalLabelToolTipDisplayingEventArgs"/>.
        /// </summary>
        /// <param name="uiElement">The according ui element.</param>
        /// <param name="toolTipInfo">The tooltip info.</param>
        public DateTimeIntervalLabelToolTipDisplayingEventArgs(DateTimeIntervalLabelUIElement uiElement, ToolTipInfo toolTipInfo)
            : base(toolTipInfo)
        {
            if (uiElement == null)
                throw new ArgumentNullException("uiElement");

            this.uiElement = uiElement;
        }

        /// <summary>
        /// Returns the associated ui element.
        /// </summary>
        public DateTimeIntervalLabelUIElement UIElement
        {
            get { return uiElement; }
        }

        /// <summary>
        /// Returns the associated. <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.DateTimeIntervalLabelUIElement.DateTimeInterval"/>
        /// </summary>
        public DateTimeInterval DateTimeInterval
        {
            get { return this.uiElement.DateTimeInterval; }
        }
    }
}
