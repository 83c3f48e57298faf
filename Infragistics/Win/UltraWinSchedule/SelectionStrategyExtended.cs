#region using

using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Win.UIActionNotification;
#endregion // using

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Class SelectionStrategyExtended.
    /// </summary>
    public class SelectionStrategyExtended : Win.SelectionStrategyExtended
    {
        #region SelectionStrategyExtended
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionStrategyExtended" /> class.
        /// </summary>
        /// <param name="selectionManager">The selection manager.</param>
        public SelectionStrategyExtended(ISelectionManager selectionManager)
            : base(selectionManager)
        {
        }
        #endregion //SelectionStrategyExtended

        #region SetPivotItemOnMouseUp
        /// <summary>
        /// Gets a value indicating whether [set pivot item on mouse up].
        /// </summary>
        /// <value>
        ///         <c>true</c> if [will perform action on mouse down]; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// 	<para class="body">This property is provided to control whether the current item should be treated as a Pivot Item. If true the 
        /// <see cref="UIActionNotification.PivotSelectionNotification"/> notification will be sent when <b>MouseUp</b> is called on the element.</para>
        /// </remarks>
        protected override bool SetPivotItemOnMouseUp { get { return false; } }
        #endregion // SetPivotItemOnMouseUp

        #region CallMouseUpAfterDragEnd
        /// <summary>
        /// Gets a value indicating whether [call mouse up after drag end].
        /// </summary>
        /// <value>
        ///         <c>true</c> if [call mouse up after drag end]; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// 	<para class="body">This property is provided to control whether we need to a '<b>Click</b>' after a drag. <b>MouseDown</b> followed by 
        /// <b>MouseUp</b> (without any <b>MouseMove</b>) is considered a <b>Click</b>, same is true followed by <b>MouseDown</b>-->
        /// <b>MouseUp</b> followed by <b>MouseDown</b> -->
        /// <b>MouseMove</b> --> <b>MouseUp</b> is also considered a <b>Click</b>.</para>
        /// 	<para class="note"><b>Note: </b>A <b>Click</b> by default selects any elements that can be selected for example any elements 
        /// which inherit from 'ISelectableItem' are told to select. This interface has a 'IsSelected' property whose value will remain 
        /// false when it receives a 'Click' if this property is false.</para>
        /// 	<para class="body">Also a click on a barren area (white space) results in clearing all the selections.</para>
        /// </remarks>
        protected override bool CallMouseUpAfterDragEnd { get { return false; } }
        #endregion // CallMouseUpAfterDragEnd
    }
}
