// Stand-in for the core of Infragistics.Win (Appearance, FontData, ValueList, UIElement, the shared enums):
// only the members TimeBiller and the first commit's Infragistics parts call, written from their callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }
	public enum HAlign { Default, Left, Center, Right }
	public enum VAlign { Default, Top, Middle, Bottom }
	public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
	public enum GradientStyle { Default, None, Vertical, Horizontal, GlassTop37 }
	public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
	public enum UIElementBorderStyle { Default, None, Solid, RaisedSoft, Dotted, Dashed, Inset, TwoColor, Rounded1, Rounded2, Rounded3, Rounded4, Rounded4Thick }
	public enum DropDownStyle { Default, DropDown, DropDownList }
	public enum ButtonDisplayStyle { Default, Always, Never, OnMouseEnter, OnRight }

	/// <summary>Font settings of an appearance; unset values leave the control's font as it is.</summary>
	public partial class FontData
	{
		public string Name { get; set; }
		public float SizeInPoints { get; set; }
		public DefaultableBoolean Bold { get; set; }

		public string BoldAsString
		{
			get { return this.Bold.ToString(); }
			set { this.Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); }
		}

		/// <summary>The font these settings make out of <paramref name="baseFont"/>.</summary>
		public Font ToFont(Font baseFont)
		{
			if (string.IsNullOrEmpty(this.Name) && this.SizeInPoints <= 0 && this.Bold == DefaultableBoolean.Default)
				return baseFont;
			FontStyle style = baseFont.Style;
			if (this.Bold == DefaultableBoolean.True) style |= FontStyle.Bold;
			if (this.Bold == DefaultableBoolean.False) style &= ~FontStyle.Bold;
			return new Font(string.IsNullOrEmpty(this.Name) ? baseFont.FontFamily.Name : this.Name,
				this.SizeInPoints > 0 ? this.SizeInPoints : baseFont.SizeInPoints, style);
		}
	}

	public partial class AppearanceBase
	{
		private FontData fontData = new FontData();

		public Color BackColor { get; set; } = Color.Empty;
		public Color BackColor2 { get; set; } = Color.Empty;
		public GradientStyle BackGradientStyle { get; set; }
		public Color BorderColor { get; set; } = Color.Empty;
		public Color ForeColor { get; set; } = Color.Empty;
		public FontData FontData { get { return this.fontData; } }
		/// <summary>An Image, or an int index into the owning control's image list.</summary>
		public object Image { get; set; }
		public HAlign ImageHAlign { get; set; }
		public HAlign TextHAlign { get; set; }
		public VAlign TextVAlign { get; set; }
		public TextTrimming TextTrimming { get; set; }
		public Alpha ThemedElementAlpha { get; set; }

		public string TextHAlignAsString
		{
			get { return this.TextHAlign.ToString(); }
			set { this.TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
		}

		public string TextVAlignAsString
		{
			get { return this.TextVAlign.ToString(); }
			set { this.TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); }
		}

		/// <summary>The image itself: an Image, or entry <c>(int)Image</c> of <paramref name="images"/>.</summary>
		public Image GetImage(ImageList images)
		{
			if (this.Image is Image img)
				return img;
			if (this.Image is int index && images != null && index >= 0 && index < images.Images.Count)
				return images.Images[index];
			return null;
		}

		/// <summary>Where text aligned so sits in a WinForms control.</summary>
		public ContentAlignment GetTextAlign(ContentAlignment dflt)
		{
			int col = this.TextHAlign == HAlign.Left ? 0 : this.TextHAlign == HAlign.Center ? 1 : this.TextHAlign == HAlign.Right ? 2 : -1;
			int row = this.TextVAlign == VAlign.Top ? 0 : this.TextVAlign == VAlign.Middle ? 1 : this.TextVAlign == VAlign.Bottom ? 2 : -1;
			if (col < 0 && row < 0)
				return dflt;
			int dfltBits = (int)dflt, dfltRow = dfltBits >= 0x100 ? 2 : dfltBits >= 0x10 ? 1 : 0;
			int dfltCol = (dfltBits >> (4 * dfltRow)) == 4 ? 2 : (dfltBits >> (4 * dfltRow)) == 2 ? 1 : 0;
			if (col < 0) col = dfltCol;
			if (row < 0) row = dfltRow;
			return (ContentAlignment)(1 << (col + 4 * row));
		}

		/// <summary>Puts the colours, font and text alignment of this appearance on a control.</summary>
		public void ApplyTo(Control control)
		{
			if (!this.BackColor.IsEmpty) control.BackColor = this.BackColor;
			if (!this.ForeColor.IsEmpty) control.ForeColor = this.ForeColor;
			control.Font = this.fontData.ToFont(control.Font);
		}
	}

	public partial class Appearance : AppearanceBase
	{
	}

	/// <summary>Base of the editors a grid column can show its cells with.</summary>
	public partial class EmbeddableEditorBase
	{
	}

	/// <summary>Shows a cell's value (an Image, or image bytes) as a picture.</summary>
	public partial class EmbeddableImageRenderer : EmbeddableEditorBase
	{
		public bool DrawBorderShadow { get; set; } = true;
	}

	public partial class ValueListItem
	{
		public ValueListItem() { }
		public ValueListItem(object dataValue, string displayText) { this.DataValue = dataValue; this.DisplayText = displayText; }

		public object DataValue { get; set; }
		private string displayText;
		public string DisplayText
		{
			get { return this.displayText ?? (this.DataValue == null ? string.Empty : this.DataValue.ToString()); }
			set { this.displayText = value; }
		}
		public Appearance Appearance { get; set; }
		public object Tag { get; set; }

		public override string ToString() { return this.DisplayText; }
	}

	public partial class ValueListItemEnumerator : IEnumerator
	{
		private readonly ValueListItemsCollection items;
		private int pos = -1;

		public ValueListItemEnumerator(ValueListItemsCollection items) { this.items = items; }

		public ValueListItem Current { get { return this.items[this.pos]; } }
		object IEnumerator.Current { get { return this.Current; } }
		public bool MoveNext() { return ++this.pos < this.items.Count; }
		public void Reset() { this.pos = -1; }
	}

	/// <summary>The items of a value list, an editor or an option set; <see cref="Changed"/> tells the owner.</summary>
	public partial class ValueListItemsCollection : IEnumerable
	{
		private readonly List<ValueListItem> list = new List<ValueListItem>();

		public event EventHandler Changed;

		public int Count { get { return this.list.Count; } }
		public ValueListItem this[int index] { get { return this.list[index]; } }

		public ValueListItem Add(ValueListItem item)
		{
			this.list.Add(item);
			this.OnChanged();
			return item;
		}

		public ValueListItem Add(string displayText) { return this.Add(new ValueListItem(displayText, displayText)); }

		public ValueListItem Add(object dataValue, string displayText) { return this.Add(new ValueListItem(dataValue, displayText)); }

		public void AddRange(ValueListItem[] items)
		{
			this.list.AddRange(items);
			this.OnChanged();
		}

		public void Clear()
		{
			this.list.Clear();
			this.OnChanged();
		}

		public int IndexOf(ValueListItem item) { return this.list.IndexOf(item); }

		/// <summary>The first item whose DataValue equals <paramref name="dataValue"/>, or null.</summary>
		public ValueListItem FindByDataValue(object dataValue)
		{
			foreach (ValueListItem item in this.list)
				if (object.Equals(item.DataValue, dataValue)
					|| (item.DataValue != null && dataValue != null && item.DataValue.ToString() == dataValue.ToString()))
					return item;
			return null;
		}

		public ValueListItemEnumerator GetEnumerator() { return new ValueListItemEnumerator(this); }
		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

		private void OnChanged() { if (this.Changed != null) this.Changed(this, EventArgs.Empty); }
	}

	/// <summary>A named list of values a grid column offers in its drop down.</summary>
	public partial class ValueList
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();

		public ValueList() { }
		public ValueList(string key) { this.Key = key; }

		public string Key { get; set; }
		public ValueListItemsCollection ValueListItems { get { return this.items; } }
	}

	/// <summary>A rectangle of a control's display, with the object it shows (its context) and its child elements.</summary>
	public partial class UIElement
	{
		private readonly UIElementsCollection childElements = new UIElementsCollection();

		public UIElement(UIElement parent, Rectangle rect, object context)
		{
			this.Parent = parent;
			this.Rect = rect;
			this.Context = context;
			if (parent != null)
				parent.childElements.Add(this);
		}

		public UIElement Parent { get; private set; }
		public Rectangle Rect { get; set; }
		public object Context { get; set; }
		public UIElementsCollection ChildElements { get { return this.childElements; } }

		/// <summary>The innermost element under <paramref name="point"/> (this one if no child holds it), or null.</summary>
		public UIElement ElementFromPoint(Point point)
		{
			if (!this.Rect.Contains(point))
				return null;
			foreach (UIElement child in this.childElements)
			{
				UIElement hit = child.ElementFromPoint(point);
				if (hit != null)
					return hit;
			}
			return this;
		}

		/// <summary>The context of the given type of this element or of the nearest parent that has one, or null.</summary>
		public object GetContext(Type type)
		{
			for (UIElement elem = this; elem != null; elem = elem.Parent)
				if (elem.Context != null && type.IsInstanceOfType(elem.Context))
					return elem.Context;
			return null;
		}
	}
}
