using System;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Encapsulates the data passed to the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView.ColumnHeaderToolTipDisplaying"/> event.
    /// </summary>
    public class ColumnHeaderToolTipDisplayingEventArgs : ToolTipEventArgs
    {
        private DateNavigationButtonUIElement buttonElement;
        /// <summary>
        /// Always non-null. buttonElement is null when the two-argument constructor is used.
        /// </summary>
        private ColumnHeaderUIElement headerElement;

        /// <summary>
        /// Initializes a new <see cref="ColumnHeaderToolTipDisplayingEventArgs"/>.
        /// </summary>
        /// <param name="headerElement"><see cref="ColumnHeaderUIElement"/>header element.</param>
        /// <param name="toolTipInfo"><see cref="ToolTipInfo"/>tooltip info.</param>
        public ColumnHeaderToolTipDisplayingEventArgs(ColumnHeaderUIElement headerElement, ToolTipInfo toolTipInfo)
            : base(toolTipInfo)
        {
            if (headerElement == null)
                throw new System.ArgumentNullException("headerElement");

            this.headerElement = headerElement;
        }

        /// <summary>
        /// Initializes a new <see cref="ColumnHeaderToolTipDisplayingEventArgs"/>.
        /// </summary>
        /// <param name="headerElement"><see cref="ColumnHeaderUIElement"/>header element.</param>
        /// <param name="buttonElement"><see cref="DateNavigationButtonUIElement"/>navigation button element.</param>
        /// <param name="toolTipInfo"><see cref="ToolTipInfo"/>tooltip info.</param>
        public ColumnHeaderToolTipDisplayingEventArgs(ColumnHeaderUIElement headerElement, DateNavigationButtonUIElement buttonElement, ToolTipInfo toolTipInfo)
            : this(headerElement, toolTipInfo)
        {
            this.buttonElement = buttonElement;
        }

        /// <summary>
        /// Returns the associated <see cref="DateNavigationButtonUIElement"/>.
        /// </summary>
        public DateNavigationButtonUIElement ButtonElement
        {
            get { return buttonElement; }
        }

        /// <summary>
        /// Returns the associated <see cref="ColumnHeaderUIElement"/>.
        /// </summary>
        public ColumnHeaderUIElement HeaderElement
        {
            get { return headerElement; }
        }
    }
}
