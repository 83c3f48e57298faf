using System;
using System.ComponentModel;

using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Scroll bar look used by the UltraTimelineView.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class UltraTimelineViewScrollBarLook : ScrollBarLook
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="UltraTimelineViewScrollBarLook"/> class.
        /// </summary>
        /// <param name="appearances">The appearances collection used to resolve the scroll bar appearances.</param>
        public UltraTimelineViewScrollBarLook(AppearancesCollection appearances)
            : base(appearances)
        {
        }
        #endregion //Constructor
    }
}
