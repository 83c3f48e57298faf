// Stand-in for the Infragistics.Win classes that the first commit's grid classes name and the app does not:
// the appearance holder its appearances live in, text orientation, drag-drop indicator settings and the
// embeddable editor's UI element.
using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// Holds an appearance for an object that may not have one yet.
	[Serializable]
	public partial class AppearanceHolder : SubObjectBase
	{
		private AppearanceBase appearance;

		public bool HasAppearance { get { return this.appearance != null; } }

		public AppearanceBase Appearance
		{
			get { return this.appearance ?? ( this.appearance = new Appearance() ); }
			set { this.appearance = value; }
		}

		public List<AppearanceBase> Collection { get; set; }

		public override bool ShouldSerialize()
		{
			return this.HasAppearance;
		}

		public override void Reset()
		{
			this.appearance = null;
		}
	}

	[Serializable]
	public partial class TextOrientationInfo
	{
		public TextOrientationInfo( int degrees )
		{
			this.Degrees = degrees;
		}

		public int Degrees { get; }
	}

	[Serializable]
	public partial class DragDropIndicatorSettings : SubObjectBase
	{
		public Color Color { get; set; }
	}

	/// The element an embeddable editor draws itself in.
	public abstract partial class EmbeddableUIElementBase : UIElement
	{
		protected EmbeddableUIElementBase( UIElement parent ) : base( parent, Rectangle.Empty, null )
		{
		}
	}

	public partial class UIElement
	{
		/// This element or the nearest parent of the given type, or null.
		public UIElement GetAncestor( Type type )
		{
			for ( UIElement elem = this; elem != null; elem = elem.Parent )
				if ( type.IsInstanceOfType( elem ) )
					return elem;
			return null;
		}
	}
}
