// Stand-in for the parts of Infragistics.Shared that the first commit's UltraWinGrid layout classes call:
// the sub-object bases with their key, tag and change notification, the localized attributes, string lookup and
// the serialization helpers the layout's Save/Load runs through.
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo( "TimeBiller.Tests" )]

namespace Infragistics.Shared
{
	public delegate void PropChangeEventHandler( object sender, PropChangeInfo propChange );

	public partial class PropChangeInfo
	{
		public PropChangeInfo( object source, object propId, PropChangeInfo trigger )
		{
			this.Source = source;
			this.PropId = propId;
			this.Trigger = trigger;
		}

		public object Source { get; }
		public object PropId { get; }
		public PropChangeInfo Trigger { get; }
	}

	public abstract partial class DisposableObject : IDisposable
	{
		private bool disposed;

		public bool Disposed { get { return this.disposed; } }

		public void Dispose()
		{
			if ( this.disposed )
				return;
			this.disposed = true;
			this.OnDispose();
		}

		protected virtual void OnDispose() { }

		public static object ConvertValue( object value, Type type )
		{
			if ( value == null || type.IsInstanceOfType( value ) )
				return value;
			if ( type.IsEnum )
				return value is string s ? Enum.Parse( type, s ) : Enum.ToObject( type, value );
			TypeConverter converter = TypeDescriptor.GetConverter( type );
			if ( value is string str && converter.CanConvertFrom( typeof( string ) ) )
				return converter.ConvertFromInvariantString( str );
			return Convert.ChangeType( value, type, System.Globalization.CultureInfo.InvariantCulture );
		}
	}

	public abstract partial class SubObjectBase : DisposableObject
	{
		private object tag;

		public event PropChangeEventHandler SubObjectPropChanged;

		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		public virtual bool ShouldSerialize()
		{
			return this.tag != null;
		}

		public virtual void Reset()
		{
		}

		protected void NotifyPropChange( object propId )
		{
			this.NotifyPropChange( propId, null );
		}

		protected virtual void NotifyPropChange( object propId, PropChangeInfo trigger )
		{
			PropChangeEventHandler handler = this.SubObjectPropChanged;
			if ( handler != null )
				handler( this, new PropChangeInfo( this, propId, trigger ) );
		}

		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}

		protected PropChangeEventHandler SubObjectPropChangeHandler
		{
			get { return new PropChangeEventHandler( ( sender, info ) => this.OnSubObjectPropChanged( info ) ); }
		}

		protected void SerializeTag( SerializationInfo info )
		{
			if ( this.tag != null && this.tag.GetType().IsSerializable )
				info.AddValue( "Tag", this.tag );
		}

		protected void DeserializeTag( SerializationEntry entry )
		{
			this.tag = entry.Value;
		}
	}

	public abstract partial class KeyedSubObjectBase : SubObjectBase, IKeyedSubObject
	{
		private string key;
		private KeyedSubObjectsCollectionBase primaryCollection;

		protected KeyedSubObjectBase()
		{
		}

		protected KeyedSubObjectBase( string key )
		{
			this.key = key;
		}

		public virtual string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		internal KeyedSubObjectsCollectionBase PrimaryCollection
		{
			get { return this.primaryCollection; }
			set { this.primaryCollection = value; }
		}

		public override string ToString()
		{
			return this.key ?? base.ToString();
		}
	}

	public interface IKeyedSubObject
	{
		string Key { get; set; }
	}

	/// Keyed collection base: a list looked up by index or by key (case-insensitive, as the grid's keys are).
	public abstract partial class KeyedSubObjectsCollectionBase : SubObjectBase, ICollection, IEnumerable
	{
		private ArrayList list;

		protected virtual int InitialCapacity { get { return 10; } }

		public abstract bool IsReadOnly { get; }

		protected ArrayList List
		{
			get
			{
				if ( this.list == null )
					this.list = new ArrayList( this.InitialCapacity );
				return this.list;
			}
		}

		public int Count { get { return this.list == null ? 0 : this.list.Count; } }

		public bool IsSynchronized { get { return false; } }

		public object SyncRoot { get { return this; } }

		public void CopyTo( Array array, int index )
		{
			this.List.CopyTo( array, index );
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.List.GetEnumerator();
		}

		public int IndexOf( object obj )
		{
			return this.List.IndexOf( obj );
		}

		public bool Contains( object obj )
		{
			return this.List.Contains( obj );
		}

		public bool Exists( string key )
		{
			return this.IndexOf( key ) >= 0;
		}

		public int IndexOf( string key )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				IKeyedSubObject item = this.List[i] as IKeyedSubObject;
				if ( item != null && string.Equals( item.Key, key, StringComparison.OrdinalIgnoreCase ) )
					return i;
			}
			return -1;
		}

		protected object GetItem( int index )
		{
			return this.List[index];
		}

		protected object GetItem( string key )
		{
			int index = this.IndexOf( key );
			if ( index < 0 )
				throw new ArgumentException( "Key not found: " + key, "key" );
			return this.List[index];
		}

		protected void ValidateKeyDoesNotExist( string key )
		{
			if ( key != null && this.Exists( key ) )
				throw new ArgumentException( "Key already exists: " + key, "key" );
		}

		protected int InternalAdd( object item )
		{
			return this.List.Add( item );
		}

		protected void InternalInsert( int index, object item )
		{
			this.List.Insert( index, item );
		}

		protected void InternalRemove( object item )
		{
			this.List.Remove( item );
		}

		protected void InternalRemoveAt( int index )
		{
			this.List.RemoveAt( index );
		}

		protected void InternalClear()
		{
			this.List.Clear();
		}
	}

	public abstract partial class DisposableObjectEnumeratorBase : IEnumerator
	{
		private readonly IEnumerable source;
		private IEnumerator inner;

		protected DisposableObjectEnumeratorBase( IEnumerable source )
		{
			this.source = source;
			this.inner = source.GetEnumerator();
		}

		public object Current { get { return this.inner.Current; } }

		public bool MoveNext()
		{
			return this.inner.MoveNext();
		}

		public void Reset()
		{
			this.inner = this.source.GetEnumerator();
		}
	}

	[AttributeUsage( AttributeTargets.All )]
	public partial class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// The category string is passed to CategoryAttribute as it stands, with no resource
		/// lookup, whereas the Infragistics localized attributes resolve it through the library's
		/// resources; the description attribute below works the same way.
		/// </summary>
		public LocalizedCategoryAttribute( string category ) : base( category ) { }
	}

	[AttributeUsage( AttributeTargets.All )]
	public partial class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute( string description ) : base( description ) { }
	}

	/// String lookup: the texts the first commit's grid code shows; any other key (with its arguments) is its own text.
	public static class SR
	{
		private static readonly System.Collections.Generic.Dictionary<string, string> texts = new System.Collections.Generic.Dictionary<string, string>
		{
			{ "DataErrorCellUpdateEmptyValueNotAllowed", "Column '{0}' does not allow empty values." },
		};

		public static string GetString( string name, params object[] args )
		{
			string text;
			if ( texts.TryGetValue( name, out text ) )
				return string.Format( text, args );
			if ( args == null || args.Length == 0 )
				return name;
			return name + ": " + string.Join( ", ", Array.ConvertAll( args, a => Convert.ToString( a ) ) );
		}
	}
}

namespace Infragistics.Shared.Serialization
{
	public static class Utils
	{
		public static void SerializeProperty( SerializationInfo info, string name, object value )
		{
			info.AddValue( name, value );
		}

		public static object DeserializeProperty( SerializationEntry entry, Type type, object defaultValue )
		{
			try
			{
				object value = Infragistics.Shared.DisposableObject.ConvertValue( entry.Value, type );
				return value ?? defaultValue;
			}
			catch ( Exception ex ) when ( ex is FormatException || ex is InvalidCastException || ex is ArgumentException )
			{
				return defaultValue;
			}
		}

		public static object DeserializeObjectProperty( SerializationEntry entry )
		{
			return entry.Value;
		}
	}
}
