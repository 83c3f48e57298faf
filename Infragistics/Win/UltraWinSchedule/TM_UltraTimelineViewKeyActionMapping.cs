using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents an association between a keystroke and an action in the UltraTimelineView.
	/// </summary>
	public class UltraTimelineViewKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTimelineViewKeyActionMapping"/> class.
		/// </summary>
		/// <param name="keyCode">The key associated with this key action mapping</param>
		/// <param name="actionCode">The action associated with the key action mapping</param>
		/// <param name="stateDisallowed">The state disallowed in addition to the base implementation</param>
		/// <param name="stateRequired">The state required in addition to the base implementation</param>
		/// <param name="specialKeysDisallowed">The special keys disallowed in addition to the base implementation</param>
		/// <param name="specialKeysRequired">The special keys required in addition to the base implementation</param>
		public UltraTimelineViewKeyActionMapping(Keys keyCode, UltraTimelineViewAction actionCode, UltraTimelineViewState stateDisallowed, UltraTimelineViewState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
			: base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
		{
		}

		/// <summary>
		/// Returns or sets the UltraTimelineViewAction for this KeyActionMapping
		/// </summary>
		public new UltraTimelineViewAction ActionCode
		{
			get
			{
				return (UltraTimelineViewAction)base.ActionCode;
			}
			// Through these typed properties the mapping cannot be changed after construction.
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Returns or sets the UltraTimelineViewState disallowed for this UltraTimelineViewKeyActionMapping
		/// </summary>
		public new UltraTimelineViewState StateDisallowed
		{
			get
			{
				return (UltraTimelineViewState)base.StateDisallowed;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Returns or sets the UltraTimelineViewState required for this UltraTimelineViewKeyActionMapping
		/// </summary>
		public new UltraTimelineViewState StateRequired
		{
			get
			{
				return (UltraTimelineViewState)base.StateRequired;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{
			// Prints the action enum name followed by the key in parentheses, for example "...
			// (Delete)".
			return string.Format("{0} ({1})", this.ActionCode, this.KeyCode);
		}
	}
}
