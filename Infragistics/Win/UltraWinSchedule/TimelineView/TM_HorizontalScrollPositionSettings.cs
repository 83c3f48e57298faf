using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    #region HorizontalScrollSettings Class
    /// <summary>
    /// An object which encapsulates the horizontal scrollbar settings
    /// </summary>
	[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
    [Serializable]
    public class HorizontalScrollSettings : SubObjectBase
    {
		#region Fields

		/// <summary>
		/// TimeSpan.Zero is the default, and the ShouldSerialize and Reset members below rely on
		/// it.
		/// </summary>
		TimeSpan smallChange = TimeSpan.Zero;
        TimeSpan largeChange = TimeSpan.Zero;

		#endregion Fields

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		internal HorizontalScrollSettings()
		{
		}
		#endregion Constructors

		#region Properties

		#region Public Properties

		#region SmallChange
        /// <summary>
        /// Gets or sets the amount that is scrolled when pressing the left or right button on the horizontal scrollbar
        /// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[TypeConverter( typeof( Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter ) )]
		[Editor( typeof( Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[LocalizedDescription( "LD_HorizontalScrollSettings_SmallChange" )]
        public TimeSpan SmallChange
        {
            get { return this.smallChange; }
            set 
            {
				// Assigning the current value raises no notification, so repeated assignments are
				// free.
				if ( value != this.smallChange )
				{
					this.smallChange = value;
					this.NotifyPropChange( TimelineViewPropertyIds.SmallChange );
				}
            }
        }

        /// <summary>
        /// Returns true if SmallChange has a non-default vaue
        /// </summary>
        protected bool ShouldSerializeSmallChange()
        {
            // Only nonzero values are written out, so an explicit zero is indistinguishable from
            // unset.
            return this.smallChange != TimeSpan.Zero;
        }

        /// <summary>
        /// Resets SmallChange to its default value
        /// </summary>
        protected void ResetSmallChange()
        {
            // Goes through the property, so a notification is raised only if the value was
            // nonzero.
            this.SmallChange = TimeSpan.Zero;
        }
		#endregion // SmallChange

		#region LargeChange
        /// <summary>
        /// Gets or sets the amount that is scrolled when pressing the previous and next page buttons on the horizontal scrollbar
        /// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[TypeConverter( typeof( Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter ) )]
		[Editor( typeof( Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[LocalizedDescription( "LD_HorizontalScrollSettings_LargeChange" )]
        public TimeSpan LargeChange
        {
            get { return this.largeChange; }
            set 
            {
				if ( value != this.largeChange )
				{
					this.largeChange = value;
					this.NotifyPropChange( TimelineViewPropertyIds.LargeChange );
				}
            }
        }

        /// <summary>
        /// Returns true if LargeChange has a non-default vaue
        /// </summary>
        protected bool ShouldSerializeLargeChange()
        {
            return this.largeChange != TimeSpan.Zero;
        }

        /// <summary>
        /// Resets LargeChange to its default value
        /// </summary>
        protected void ResetLargeChange()
        {
            this.LargeChange = TimeSpan.Zero;
        } 
		#endregion // LargeChange

		#endregion // Public Properties

		#endregion // Properties

		#region Methods

		#region Public Methods

		#region ShouldSerialize
		/// <summary>
		/// Returns true if any property contains a non-default value
		/// </summary>        
		public bool ShouldSerialize()
		{
			// Tag counts too, so an object with only a Tag set is still serialized.
			return this.ShouldSerializeSmallChange() ||
				this.ShouldSerializeLargeChange() ||
				this.ShouldSerializeTag();
		} 
		#endregion // ShouldSerialize

		#region Reset
		/// <summary>
		/// Resets all properties to their default values
		/// </summary>		
		public void Reset()
		{
			// Fields are written directly, so no per-property notifications fire. A single
			// HorizontalScrollSettings notification is raised instead, even if nothing changed.
			this.smallChange = TimeSpan.Zero;
			this.largeChange = TimeSpan.Zero;
			this.tagValue = null;

			this.NotifyPropChange( TimelineViewPropertyIds.HorizontalScrollSettings );
		} 
		#endregion // Reset

		#endregion // Public Methods

		#endregion // Methods
	}
    #endregion HorizontalScrollSettings Class
}
