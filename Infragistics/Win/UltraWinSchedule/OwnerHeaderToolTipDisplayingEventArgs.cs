using System;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Encapsulates the data passed to the <see cref="Infragistics.Win.UltraWinSchedule.UltraTimelineView.OwnerHeaderToolTipDisplaying"/> event.
    /// </summary>
    public class OwnerHeaderToolTipDisplayingEventArgs : ToolTipEventArgs
    {
        private OwnerHeaderUIElement headerElement;
        
        /// <summary>
        /// Initializes a new <see cref="OwnerHeaderToolTipDisplayingEventArgs"/>.
        /// </summary>
        public OwnerHeaderToolTipDisplayingEventArgs(OwnerHeaderUIElement headerElement, ToolTipInfo toolTipInfo)
            : base(toolTipInfo)
        {
            // Rejecting null here is what lets HeaderElement and Owner be read without a check.
            if (headerElement == null)
                throw new System.ArgumentNullException("headerElement");

            this.headerElement = headerElement;
        }

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.OwnerHeaderUIElement"/>.
        /// </summary>
        public OwnerHeaderUIElement HeaderElement
        {
            get { return this.headerElement; }
        }

        /// <summary>
        /// Returns the owner associated with the current entry.
        /// </summary>
        public Owner Owner
        {
            get
            {
                if (this.HeaderElement == null)
                    return null;

                // Owner comes from the element each time, so a null owner on the element is passed
                // on as null.
                return this.HeaderElement.Owner;
            }
        }
    }
}
