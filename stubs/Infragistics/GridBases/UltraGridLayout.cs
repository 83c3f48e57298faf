// Stand-in part of Infragistics.Win.UltraWinGrid.UltraGridLayout beside the first commit's part: the layout's
// serialization (ISerializable: its override and bands, each band its columns) and Save/Load of a layout file
// through it, so that the column and override deserialization constructors of the first commit read the file back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Only All is declared here, unlike Infragistics, whose PropertyCategories is a flags enum
	/// that also names narrower categories. InitializeFrom below ignores the categories passed and
	/// always copies the override and the columns it can match.
	/// </summary>
	public enum PropertyCategories { All }

	[Serializable]
	public partial class UltraGridLayout
	{
		private UltraGridLayout pending;

		public UltraGridLayout() : this( (UltraGrid)null )
		{
		}

		public UltraGridLayout( string key ) : this()
		{
			this.Key = key;
		}

		/// Reads the layout GetObjectData wrote: a detached layout whose bands hold the columns read back.
		protected UltraGridLayout( SerializationInfo info, StreamingContext context ) : this()
		{
			List<UltraGridBand> bands = new List<UltraGridBand>();
			foreach ( SerializationEntry e in info )
			{
				if ( e.ObjectType == typeof( UltraGridBand ) )
				{
					bands.Add( (UltraGridBand)Utils.DeserializeProperty( e, typeof( UltraGridBand ), null ) );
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
					case "Override":
						UltraGridOverride ov = (UltraGridOverride)Utils.DeserializeProperty( e, typeof( UltraGridOverride ), null );
						if ( ov != null )
						{
							ov.InitLayout( this );
							this.overrideObj = ov;
						}
						break;
				}
			}
			if ( bands.Count > 0 )
				this.mBands.Replace( this, bands );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( !string.IsNullOrEmpty( this.Key ) )
				Utils.SerializeProperty( info, "Key", this.Key );
			this.SerializeTag( info );
			Utils.SerializeProperty( info, "Override", this.overrideObj );
			for ( int i = 0; i < this.mBands.Count; i++ )
				Utils.SerializeProperty( info, "Band" + i, this.mBands[i] );
		}

		object ICloneable.Clone()
		{
			UltraGridLayout clone = new UltraGridLayout();
			clone.InitializeFrom( this, PropertyCategories.All );
			return clone;
		}

		internal UltraGrid Grid { get { return this.grid; } }

		internal bool HasOverride { get { return this.overrideObj != null; } }

		internal bool IsDisplayLayout { get { return this.grid != null && this.grid.DisplayLayout == this; } }

		internal void InitGrid( UltraGridBase grid )
		{
			this.grid = grid as UltraGrid;
		}

		/// Writes the layout (override, bands, columns with their headers) to a file.
		public void Save( string filename )
		{
			using ( FileStream fs = File.Create( filename ) )
				new BinaryFormatter().Serialize( fs, this );
		}

		/// Reads a layout file written by Save and takes over its settings, now and when the grid binds again.
		public void Load( string filename )
		{
			using ( FileStream fs = File.OpenRead( filename ) )
				this.pending = (UltraGridLayout)new BinaryFormatter().Deserialize( fs );
			this.ApplyPending();
			if ( this.grid != null )
				this.grid.ApplyLayout();
		}

		internal void ApplyPending()
		{
			if ( this.pending != null )
				this.InitializeFrom( this.pending, PropertyCategories.All );
		}

		/// Takes over the override's settings and, column by column (matched by key), the settings of the columns.
		internal void InitializeFrom( UltraGridLayout source, PropertyCategories categories )
		{
			this.overrideObj.InitializeFrom( source.overrideObj );
			for ( int b = 0; b < source.mBands.Count && b < this.mBands.Count; b++ )
			{
				UltraGridBand band = this.mBands[b];
				List<UltraGridColumn> order = new List<UltraGridColumn>();
				foreach ( UltraGridColumn col in source.mBands[b].Columns )
					order.Add( col );
				order.Sort( ( x, y ) => x.PositionValue.CompareTo( y.PositionValue ) );
				foreach ( UltraGridColumn col in order )
				{
					UltraGridColumn target = band.Columns.Find( col.Key );
					if ( target != null )
						target.InitializeFrom( col );
				}
			}
		}
	}

	public partial class BandsCollection
	{
		internal void Replace( UltraGridLayout layout, List<UltraGridBand> bands )
		{
			foreach ( UltraGridBand band in bands )
				band.InitLayout( layout );
			this.mList = bands;
		}
	}
}
