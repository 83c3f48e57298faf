// Stand-in for Infragistics.Win.UltraWinEditors: the editors on their WinForms counterparts (UltraTextEditor on a
// TextBox, UltraNumericEditor on a NumericUpDown, UltraDateTimeEditor on a DateTimePicker, UltraComboEditor on a
// ComboBox, UltraOptionSet on a FlowLayoutPanel of radio buttons), with editor buttons shown at their right edge.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public enum NumericType { Integer, Double, Decimal }

	public partial class EditorButtonBase
	{
		public string Key { get; set; }
		internal virtual string Caption { get { return this.Key; } }
	}

	public partial class EditorButton : EditorButtonBase
	{
		public EditorButton() { }
		public EditorButton(string key) { this.Key = key; }
		public string Text { get; set; }
		internal override string Caption { get { return this.Text ?? this.Key ?? string.Empty; } }
	}

	/// <summary>A button that drops <see cref="Control"/> down below the editor.</summary>
	public partial class DropDownEditorButton : EditorButtonBase
	{
		public DropDownEditorButton() { }
		public DropDownEditorButton(string key) { this.Key = key; }
		public Control Control { get; set; }
		internal override string Caption { get { return "\u25BC"; } }
	}

	public partial class EditorButtonEventArgs : EventArgs
	{
		public EditorButtonEventArgs(EditorButtonBase button) { this.Button = button; }
		public EditorButtonBase Button { get; private set; }
	}

	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

	/// <summary>The buttons at an editor's right edge: each becomes a small Button docked right inside the editor.</summary>
	public partial class EditorButtonsCollection
	{
		private readonly Control editor;
		private readonly Action<EditorButtonBase> onClick;
		private readonly List<EditorButtonBase> list = new List<EditorButtonBase>();

		internal EditorButtonsCollection(Control editor, Action<EditorButtonBase> onClick)
		{
			this.editor = editor;
			this.onClick = onClick;
		}

		public int Count { get { return this.list.Count; } }
		public EditorButtonBase this[int index] { get { return this.list[index]; } }

		public void Add(EditorButtonBase button)
		{
			this.list.Add(button);
			Button btn = new Button();
			btn.Dock = DockStyle.Right;
			btn.FlatStyle = FlatStyle.Flat;
			btn.FlatAppearance.BorderSize = 0;
			btn.TabStop = false;
			btn.Cursor = Cursors.Default;
			btn.Text = button.Caption;
			btn.Width = Math.Max(18, TextRenderer.MeasureText(btn.Text, this.editor.Font).Width + 6);
			btn.Click += delegate
			{
				DropDownEditorButton drop = button as DropDownEditorButton;
				if (drop != null && drop.Control != null)
					ShowDropDown(this.editor, drop.Control);
				this.onClick(button);
			};
			this.editor.Controls.Add(btn);
		}

		private static void ShowDropDown(Control editor, Control content)
		{
			if (content.Parent != null && !(content.Parent is ToolStripDropDown))
				content.Parent.Controls.Remove(content);
			content.Visible = true;
			if (content.Width < editor.Width)
				content.Width = editor.Width;
			ToolStripControlHost host = new ToolStripControlHost(content);
			host.Margin = Padding.Empty;
			host.Padding = Padding.Empty;
			ToolStripDropDown dropDown = new ToolStripDropDown();
			dropDown.Padding = Padding.Empty;
			dropDown.Items.Add(host);
			EventHandler close = null;
			close = delegate { dropDown.Close(); };
			content.Click += close;
			dropDown.Closed += delegate
			{
				content.Click -= close;
				dropDown.Items.Remove(host);
				host.Control.Parent = null;
			};
			dropDown.Show(editor, new Point(0, editor.Height));
		}
	}

	public partial class UltraTextEditor : TextBox, ISupportInitialize
	{
		private readonly EditorButtonsCollection buttonsRight;

		public UltraTextEditor()
		{
			this.buttonsRight = new EditorButtonsCollection(this, this.OnEditorButtonClick);
		}

		public event EditorButtonEventHandler EditorButtonClick;

		public EditorButtonsCollection ButtonsRight { get { return this.buttonsRight; } }

		protected virtual void OnEditorButtonClick(EditorButtonBase button)
		{
			if (this.EditorButtonClick != null)
				this.EditorButtonClick(this, new EditorButtonEventArgs(button));
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public partial class UltraNumericEditor : NumericUpDown, ISupportInitialize
	{
		private readonly EditorButtonsCollection buttonsRight;
		private NumericType numericType = NumericType.Integer;

		public UltraNumericEditor()
		{
			// Button clicks go nowhere: this numeric editor has no EditorButtonClick event, which
			// the Infragistics one raises.
			this.buttonsRight = new EditorButtonsCollection(this, delegate { });
			this.Minimum = int.MinValue;
			this.Maximum = int.MaxValue;
		}

		public EditorButtonsCollection ButtonsRight { get { return this.buttonsRight; } }
		public char PromptChar { get; set; }
		/// <summary>
		/// Stored only: the NumericUpDown always shows its spin buttons, whereas Infragistics shows
		/// them as this style says.
		/// </summary>
		public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }

		/// <summary>Integer values show no decimals; Double and Decimal show two.</summary>
		public NumericType NumericType
		{
			get { return this.numericType; }
			set
			{
				this.numericType = value;
				this.DecimalPlaces = value == NumericType.Integer ? 0 : 2;
			}
		}

		public object MinValue
		{
			get { return this.Minimum; }
			set { this.Minimum = Convert.ToDecimal(value); }
		}

		public object MaxValue
		{
			get { return this.Maximum; }
			set { this.Maximum = Convert.ToDecimal(value); }
		}

		/// <summary>The value as the NumericType says (int, double or decimal); set from any number or numeric text,
		/// kept within MinValue..MaxValue.</summary>
		public new object Value
		{
			get
			{
				decimal value = base.Value;
				switch (this.numericType)
				{
					case NumericType.Double: return (double)value;
					case NumericType.Decimal: return value;
					default: return (int)value;
				}
			}
			set
			{
				decimal d = value == null || value is DBNull ? 0m : Convert.ToDecimal(value);
				base.Value = Math.Max(this.Minimum, Math.Min(this.Maximum, d));
			}
		}

		public void SelectAll() { this.Select(0, this.Text.Length); }

		public void BeginInit() { }
		public void EndInit() { }
	}

	public partial class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
	{
		private readonly EditorButtonsCollection buttonsRight;
		private string maskInput;
		private ButtonDisplayStyle spinButtonDisplayStyle;

		public UltraDateTimeEditor()
		{
			this.buttonsRight = new EditorButtonsCollection(this, this.OnEditorButtonClick);
		}

		public event EditorButtonEventHandler EditorButtonClick;

		public EditorButtonsCollection ButtonsRight { get { return this.buttonsRight; } }
		/// <summary>
		/// Stored only, unlike Infragistics; the calendar button's display follows
		/// SpinButtonDisplayStyle instead.
		/// </summary>
		public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }

		/// <summary>Spin buttons instead of the drop-down calendar unless Never.</summary>
		public ButtonDisplayStyle SpinButtonDisplayStyle
		{
			get { return this.spinButtonDisplayStyle; }
			set
			{
				this.spinButtonDisplayStyle = value;
				// The DateTimePicker shows either spin buttons or the calendar button, never both,
				// whereas Infragistics can show both at once.
				this.ShowUpDown = value != ButtonDisplayStyle.Never && value != ButtonDisplayStyle.Default;
			}
		}

		/// <summary>An input mask such as "mm/dd/yyyy", "hh:mm tt" or "hh:mm" (hours are 24-hour without "tt").</summary>
		public string MaskInput
		{
			get { return this.maskInput; }
			set
			{
				this.maskInput = value;
				if (string.IsNullOrEmpty(value))
				{
					this.Format = DateTimePickerFormat.Long;
					return;
				}
				bool ampm = value.IndexOf("tt", StringComparison.OrdinalIgnoreCase) >= 0;
				System.Text.StringBuilder fmt = new System.Text.StringBuilder();
				foreach (char c in value)
				{
					if (c == 'h' || c == 'H') fmt.Append(ampm ? 'h' : 'H');
					else if (c == 'D') fmt.Append('d');
					else if (c == 'Y') fmt.Append('y');
					else if (c == 'T') fmt.Append('t');
					else fmt.Append(c);
				}
				this.CustomFormat = fmt.ToString();
				this.Format = DateTimePickerFormat.Custom;
			}
		}

		public new object Value
		{
			get { return base.Value; }
			set
			{
				// A null or DBNull becomes the current time and the getter never returns null,
				// unlike Infragistics, which can hold and show an empty value.
				DateTime date = value == null || value is DBNull ? DateTime.Now : Convert.ToDateTime(value);
				if (date < this.MinDate) date = this.MinDate;
				if (date > this.MaxDate) date = this.MaxDate;
				base.Value = date;
			}
		}

		protected virtual void OnEditorButtonClick(EditorButtonBase button)
		{
			if (this.EditorButtonClick != null)
				this.EditorButtonClick(this, new EditorButtonEventArgs(button));
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A combo box listing ValueListItems (their DisplayText, with the item's image when an ImageList is set).</summary>
	public partial class UltraComboEditor : ComboBox, ISupportInitialize
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();
		private DropDownStyle dropDownStyle;
		private ImageList imageList;

		public UltraComboEditor()
		{
			this.items.Changed += delegate
			{
				object selected = this.SelectedItem;
				this.BeginUpdate();
				base.Items.Clear();
				foreach (ValueListItem item in this.items)
					base.Items.Add(item);
				this.EndUpdate();
				if (selected != null && base.Items.Contains(selected))
					this.SelectedItem = selected;
			};
			this.SelectedIndexChanged += delegate
			{
				if (this.SelectionChanged != null)
					this.SelectionChanged(this, EventArgs.Empty);
			};
		}

		public event EventHandler SelectionChanged;

		public new ValueListItemsCollection Items { get { return this.items; } }
		public Appearance ItemAppearance { get; set; }

		public int DropDownListWidth
		{
			get { return this.DropDownWidth; }
			set { if (value > 0) this.DropDownWidth = value; }
		}

		public new DropDownStyle DropDownStyle
		{
			get { return this.dropDownStyle; }
			set
			{
				this.dropDownStyle = value;
				base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			}
		}

		public ImageList ImageList
		{
			get { return this.imageList; }
			set
			{
				this.imageList = value;
				this.DrawMode = value == null ? DrawMode.Normal : DrawMode.OwnerDrawFixed;
			}
		}

		/// <summary>The DataValue of the selected item, else the text typed in.</summary>
		public object Value
		{
			get
			{
				ValueListItem item = this.SelectedItem as ValueListItem;
				if (item != null)
					return item.DataValue;
				return this.dropDownStyle == DropDownStyle.DropDownList ? null : this.Text;
			}
			set
			{
				ValueListItem item = this.items.FindByDataValue(value);
				if (item != null)
					this.SelectedItem = item;
				else if (this.dropDownStyle == DropDownStyle.DropDownList)
					this.SelectedIndex = -1;
				else
					this.Text = value == null ? string.Empty : value.ToString();
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < this.items.Count)
			{
				ValueListItem item = this.items[e.Index];
				Appearance app = item.Appearance ?? this.ItemAppearance;
				Image image = app == null ? null : app.GetImage(this.imageList);
				int x = e.Bounds.Left + 1;
				if (image != null)
				{
					int size = Math.Min(e.Bounds.Height - 2, 16);
					e.Graphics.DrawImage(image, new Rectangle(x, e.Bounds.Top + 1, size, size));
					x += size + 3;
				}
				TextRenderer.DrawText(e.Graphics, item.DisplayText, e.Font, new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height),
					e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
			}
			e.DrawFocusRectangle();
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A set of radio buttons, one per item, laid out left to right and wrapping.</summary>
	public partial class UltraOptionSet : FlowLayoutPanel, ISupportInitialize
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();
		private readonly List<RadioButton> radios = new List<RadioButton>();
		private int checkedIndex = -1;
		private UIElementBorderStyle borderStyle;

		public UltraOptionSet()
		{
			this.items.Changed += delegate { this.BuildButtons(); };
		}

		public event EventHandler ValueChanged;

		public ValueListItemsCollection Items { get { return this.items; } }
		public int ItemSpacingHorizontal { get; set; }
		public int ItemSpacingVertical { get; set; }
		public bool UseMnemonics { get; set; } = true;

		public new UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				this.borderStyle = value;
				base.BorderStyle = value == UIElementBorderStyle.Solid ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None;
			}
		}

		public int CheckedIndex
		{
			get { return this.checkedIndex; }
			set
			{
				if (value < -1 || value >= this.items.Count)
					throw new ArgumentOutOfRangeException("value");
				if (value == this.checkedIndex)
					return;
				this.checkedIndex = value;
				for (int i = 0; i < this.radios.Count; i++)
					this.radios[i].Checked = i == value;
				if (this.ValueChanged != null)
					this.ValueChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Read-only here; in Infragistics, Value can also be set, checking the item with that data
		/// value.
		/// </summary>
		public object Value { get { return this.checkedIndex < 0 ? null : this.items[this.checkedIndex].DataValue; } }

		private void BuildButtons()
		{
			foreach (RadioButton rb in this.radios)
				this.Controls.Remove(rb);
			this.radios.Clear();
			for (int i = 0; i < this.items.Count; i++)
			{
				ValueListItem item = this.items[i];
				RadioButton rb = new RadioButton();
				rb.AutoSize = true;
				rb.UseMnemonic = this.UseMnemonics;
				rb.Text = item.DisplayText;
				// Spacing and mnemonics are read only when the buttons are built, so changing them
				// later has no effect until Items changes, unlike Infragistics, which applies them
				// at once.
				rb.Margin = new Padding(0, 0, this.ItemSpacingHorizontal, this.ItemSpacingVertical);
				Image image = item.Appearance == null ? null : item.Appearance.GetImage(null);
				if (image != null)
				{
					rb.Image = image;
					rb.TextImageRelation = TextImageRelation.ImageBeforeText;
				}
				rb.Checked = i == this.checkedIndex;
				int index = i;
				rb.CheckedChanged += delegate
				{
					if (rb.Checked)
						this.CheckedIndex = index;
				};
				this.radios.Add(rb);
				this.Controls.Add(rb);
			}
			if (this.checkedIndex >= this.items.Count)
				this.CheckedIndex = -1;
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
