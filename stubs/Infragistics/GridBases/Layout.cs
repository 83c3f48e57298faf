// Stand-in for Infragistics.Win.Layout and Infragistics.Win.CalcEngine as far as the first commit's UltraWinGrid parts (the UltraWinGrid
// layout classes) names them: the row-layout item interfaces and the grid-bag layout manager with its item dimensions.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	public enum GridBagLayoutAllowMoving { Default, None, AllowAll, AllowWithinGroup }
	public enum GridBagLayoutAllowSpanSizing { Default, None, AllowAll }

	public interface ILayoutItem
	{
		Size PreferredSize { get; }
		Size MinimumSize { get; }
		bool IsVisible { get; }
	}

	public interface ILayoutGroup
	{
	}

	public interface ILayoutChildItem
	{
		ILayoutGroup AssociatedGroup { get; }
		ILayoutGroup ParentGroup { get; }
		ILayoutGroup GetDropGroup( GridBagLayoutDragStrategy.DropLocation dropLocation );
	}

	public interface IGridBagConstraint
	{
	}

	public interface ILayoutContainer
	{
	}

	public class GridBagLayoutDragStrategy
	{
		public enum DropLocation { None, Left, Right, Above, Below }
	}

	public class LayoutItemsCollection : List<ILayoutItem>
	{
	}

	public abstract class LayoutManagerBase
	{
		private readonly LayoutItemsCollection layoutItems = new LayoutItemsCollection();

		public LayoutItemsCollection LayoutItems { get { return this.layoutItems; } }

		public virtual void InvalidateLayout()
		{
		}

		/// The size the items ask for together: the union of their preferred sizes laid side by side.
		public virtual Size CalculatePreferredSize( ILayoutContainer container, object containerContext )
		{
			int width = 0, height = 0;
			foreach ( ILayoutItem item in this.layoutItems )
			{
				if ( item == null || !item.IsVisible )
					continue;
				width += item.PreferredSize.Width;
				height = Math.Max( height, item.PreferredSize.Height );
			}
			return new Size( width, height );
		}
	}

	/// <summary>
	/// Unlike the Infragistics grid-bag manager, which places each item by its grid-bag origin,
	/// span and constraints, this one adds no layout of its own. ExpandToFitWidth,
	/// ExpandToFitHeight and LayoutMode are stored but never read, and CalculatePreferredSize is
	/// the base's side-by-side sum: items with preferred sizes 50x20 and 30x40 give 80x40.
	/// </summary>
	public class GridBagLayoutManager : LayoutManagerBase
	{
		public enum GridBagLayoutMode { Standard, LeftToRightTopToBottom }

		public bool ExpandToFitWidth { get; set; }
		public bool ExpandToFitHeight { get; set; }
		public GridBagLayoutMode LayoutMode { get; set; }
	}

	public class GridBagLayoutItemDimensions
	{
		public GridBagLayoutItemDimensions( int originX, int originY, int spanX, int spanY, Rectangle bounds )
		{
			this.OriginX = originX;
			this.OriginY = originY;
			this.SpanX = spanX;
			this.SpanY = spanY;
			this.Bounds = bounds;
		}

		public int OriginX { get; }
		public int OriginY { get; }
		public int SpanX { get; }
		public int SpanY { get; }
		public Rectangle Bounds { get; }
	}

	public class GridBagLayoutItemDimensionsCollection
	{
		private readonly Dictionary<ILayoutItem, GridBagLayoutItemDimensions> dims = new Dictionary<ILayoutItem, GridBagLayoutItemDimensions>();

		public bool Exists( ILayoutItem item )
		{
			return item != null && this.dims.ContainsKey( item );
		}

		public GridBagLayoutItemDimensions this[ILayoutItem item]
		{
			get { return this.dims[item]; }
			set { this.dims[item] = value; }
		}
	}
}

namespace Infragistics.Win.CalcEngine
{
	public interface IFormulaProvider
	{
	}

	public interface IFormulaProviderEx : IFormulaProvider
	{
	}

	public static class RefParser
	{
		public static string EscapeString( string s, bool escapeSpaces )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach ( char c in s )
			{
				if ( c == '\\' || c == '/' || c == '(' || c == ')' || c == '[' || c == ']' || ( escapeSpaces && c == ' ' ) )
					sb.Append( '\\' );
				sb.Append( c );
			}
			return sb.ToString();
		}
	}

	public static class RefUtils
	{
		public static readonly System.Globalization.CultureInfo UltraCalcCulture = System.Globalization.CultureInfo.InvariantCulture;
	}
}
