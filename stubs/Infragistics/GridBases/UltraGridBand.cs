// Stand-in part of Infragistics.Win.UltraWinGrid.UltraGridBand beside the first commit's part: the band's
// serialization (its key and columns) and the members the first commit's code reads.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	[Serializable]
	public partial class UltraGridBand
	{
		/// <summary>
		/// Only Key, Tag and the columns are restored here and written by GetObjectData, while an
		/// Infragistics band also serializes its many other settings. A column is recognised by the
		/// entry's type, not its name, and any unknown entry is skipped.
		/// </summary>
		protected UltraGridBand( SerializationInfo info, StreamingContext context )
		{
			this.mColumns = new ColumnsCollection();
			this.mFilters = new ColumnFiltersCollection( this );
			List<UltraGridColumn> cols = new List<UltraGridColumn>();
			foreach ( SerializationEntry e in info )
			{
				if ( e.ObjectType == typeof( UltraGridColumn ) )
				{
					UltraGridColumn col = (UltraGridColumn)Utils.DeserializeProperty( e, typeof( UltraGridColumn ), null );
					if ( col != null )
						cols.Add( col );
					continue;
				}
				switch ( e.Name )
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( e, typeof( string ), null );
						break;
					case "Tag":
						this.DeserializeTag( e );
						break;
				}
			}
			this.mColumns.Reset( cols );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( !string.IsNullOrEmpty( this.Key ) )
				Utils.SerializeProperty( info, "Key", this.Key );
			this.SerializeTag( info );
			int i = 0;
			foreach ( UltraGridColumn col in this.mColumns )
				Utils.SerializeProperty( info, "Column" + i++, col );
		}

		internal void InitLayout( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		internal UltraGridLayout Layout { get { return this.layout; } }
	}
}
