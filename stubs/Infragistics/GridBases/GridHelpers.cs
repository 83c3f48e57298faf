// Stand-in for the UltraWinGrid and Infragistics.Win helper classes that the first commit's UltraWinGrid code names (grid base,
// drop-down, row-layout info, layout containers, appearance data, calc reference, editors): only what its code calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// Base of the grids: the DataGridView the stand-in UltraGrid is built on, with the flags the layout classes read.
	public class UltraGridBase : DataGridView
	{
		internal bool DesignerChangeNotificationsDisabled { get; set; }

		internal bool Initializing { get; set; }

		internal AccessibleObject CreateAccessibilityInstance( AccessibleObject accessibleObject )
		{
			return accessibleObject;
		}
	}

	public abstract class UltraDropDownBase : UltraGridBase
	{
	}

	/// <summary>
	/// Empty here, while the Infragistics UltraDropDown has its own members such as DisplayMember
	/// and ValueMember; this one offers only what UltraGridBase gives.
	/// </summary>
	public class UltraDropDown : UltraDropDownBase
	{
	}

	internal class LogicalPageLayoutInfo
	{
		internal int FirstVisibleColumn;
		internal int LastVisibleColumn;

		internal LogicalPageLayoutInfo Copy()
		{
			return (LogicalPageLayoutInfo)this.MemberwiseClone();
		}
	}

	/// Where a column sits in a band's row layout and the sizes it asks for there.
	[Serializable]
	public class RowLayoutColumnInfo
	{
		public Size PreferredCellSize { get; set; }
		public Size PreferredLabelSize { get; set; }
		internal bool ShouldPositionCellElement { get { return true; } }
		internal bool ShouldPositionLabelElement { get { return true; } }
	}

	public class RowSelectorImageInfo : SubObjectBase
	{
		private readonly UltraGridLayout layout;

		internal RowSelectorImageInfo( UltraGridLayout layout )
		{
			this.layout = layout;
		}
	}

	internal class LayoutContainerCellArea : Infragistics.Win.Layout.ILayoutContainer
	{
		internal static LayoutContainerCellArea CreateEmpty() { return new LayoutContainerCellArea(); }
	}

	internal class LayoutContainerHeaderArea : Infragistics.Win.Layout.ILayoutContainer
	{
		internal static LayoutContainerHeaderArea CreateEmpty() { return new LayoutContainerHeaderArea(); }
	}

	internal class LayoutContainerCardCellArea : Infragistics.Win.Layout.ILayoutContainer
	{
		internal static LayoutContainerCardCellArea CreateEmpty() { return new LayoutContainerCardCellArea(); }
	}

	internal class LayoutContainerCardLabelArea : Infragistics.Win.Layout.ILayoutContainer
	{
		internal static LayoutContainerCardLabelArea CreateEmpty() { return new LayoutContainerCardLabelArea(); }
	}

	internal class LayoutContainerCalcSize : Infragistics.Win.Layout.ILayoutContainer
	{
	}

	/// The name by which a band is known to formulas.
	internal class BandReference
	{
		internal BandReference( UltraGridBand band )
		{
			this.Band = band;
		}

		internal UltraGridBand Band { get; }
	}
}

namespace Infragistics.Win
{
	[Flags]
	public enum AppearancePropFlags : long { None = 0, BackColor = 1, ForeColor = 2, BorderColor = 4, FontData = 8, Image = 16, TextHAlign = 32, TextVAlign = 64, AllRender = 127,
		BackColor2 = 0x80, BackGradientStyle = 0x100, BackGradientAlignment = 0x200, BorderColor2 = 0x400, BorderColor3DBase = 0x800, ForeColorDisabled = 0x1000, ImageHAlign = 0x2000,
		ImageVAlign = 0x4000, TextTrimming = 0x8000, ThemedElementAlpha = 0x10000, AlphaLevel = 0x20000, FontBold = 0x40000, FontItalic = 0x80000, FontSize = 0x100000, FontUnderline = 0x200000 }

	public partial struct AppearanceData
	{
		public Color BackColor;
		public Color ForeColor;
		public Color BorderColor;
	}

	public class DefaultableFlagsEnumUITypeEditor : System.Drawing.Design.UITypeEditor
	{
	}

	public partial class EmbeddableEditorBase
	{
		public class EmbeddableEditorComponentConverter : ComponentConverter
		{
			public EmbeddableEditorComponentConverter() : base( typeof( Component ) ) { }
		}
	}

	/// An editor with a text box and a drop-down list.
	public class EditorWithCombo : EmbeddableEditorBase
	{
		public bool IsInEditMode { get { return this.ElementBeingEdited != null; } }

		public EmbeddableUIElementBase ElementBeingEdited { get; protected set; }

		protected virtual void OnTextBoxMouseWheel( MouseEventArgs e )
		{
		}
	}
}
