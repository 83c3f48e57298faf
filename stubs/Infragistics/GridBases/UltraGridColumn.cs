// Stand-in part of Infragistics.Win.UltraWinGrid.UltraGridColumn beside the first commit's two parts (its deserialization
// constructor, null-value handling, header check box and layout-item members): the column's settings that the
// deserialization constructor reads, one field each, GetObjectData that writes them, and the column's header
// (ColumnHeader) with its caption and position.
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	[Serializable]
	public partial class UltraGridColumn : IDeserializationCallback
	{
		internal SortIndicator sortIndicator = default(SortIndicator);
		internal AppearanceHolder cellAppearanceHolder = null;
		internal AppearanceHolder cellButtonAppearanceHolder = null;
		internal string format = null;
		internal AutoCompleteMode autoCompleteMode = default(AutoCompleteMode);
		internal DefaultableBoolean autoSizeEdit = default(DefaultableBoolean);
		internal ButtonDisplayStyle buttonDisplayStyle = default(ButtonDisplayStyle);
		internal System.Windows.Forms.CharacterCasing characterCasing = System.Windows.Forms.CharacterCasing.Normal;
		internal DefaultableBoolean cellMultiLine = default(DefaultableBoolean);
		internal short colSpan = 1;
		internal int maxLength = 0;
		internal DefaultableBoolean hiddenWhenGroupBy = default(DefaultableBoolean);
		internal System.Windows.Forms.ImeMode imeMode = System.Windows.Forms.ImeMode.Inherit;
		internal int level = 0;
		internal bool lockedWidth = false;
		internal Infragistics.Win.UltraWinMaskedEdit.MaskMode maskClipMode = default(Infragistics.Win.UltraWinMaskedEdit.MaskMode);
		internal Infragistics.Win.UltraWinMaskedEdit.MaskMode maskDataMode = default(Infragistics.Win.UltraWinMaskedEdit.MaskMode);
		internal Infragistics.Win.UltraWinMaskedEdit.MaskMode maskDisplayMode = default(Infragistics.Win.UltraWinMaskedEdit.MaskMode);
		internal string maskInput = null;
		internal object maxValue = null;
		internal int minWidth = 0;
		internal int maxWidth = 0;
		internal object minValue = null;
		internal Nullable nullable = default(Nullable);
		internal char promptChar = '_';
		internal char padChar = ' ';
		internal bool proportionalResize = false;
		internal bool tabStop = true;
		internal string valueListControlName = null;
		internal int valueListId = 0;
		internal bool vertScrollBar = false;
		internal DefaultableBoolean allowGroupBy = default(DefaultableBoolean);
		internal int unboundRelativePosition = -1;
		internal bool bound = false;
		internal AppearanceHolder maskLiteralsAppearanceHolder = null;
		internal DefaultableBoolean allowRowFiltering = default(DefaultableBoolean);
		internal AllowRowSummaries allowRowSummaries = default(AllowRowSummaries);
		internal string editorControlName = null;
		internal string editorComponentName = null;
		internal RowLayoutColumnInfo rowLayoutColumnInfo = null;
		internal ColumnAutoSizeMode autoSizeMode = default(ColumnAutoSizeMode);
		internal string nullText = null;
		internal CellDisplayStyle cellDisplayStyle = default(CellDisplayStyle);
		internal object defaultAddRowCellValue = null;
		internal bool useEditorMaskSettings = false;
		internal ShowInkButton showInkButton = default(ShowInkButton);
		internal DefaultableBoolean showCalculatingText = default(DefaultableBoolean);
		internal AppearanceHolder formulaErrorAppearanceHolder = null;
		internal string formula = null;
		internal object formulaErrorValue = null;
		internal MergedCellContentArea mergedCellContentArea = default(MergedCellContentArea);
		internal MergedCellStyle mergedCellStyle = default(MergedCellStyle);
		internal MergedCellEvaluationType mergedCellEvaluationType = default(MergedCellEvaluationType);
		internal AppearanceHolder mergedCellAppearanceHolder = null;
		internal DefaultableBoolean supportDataErrorInfo = default(DefaultableBoolean);
		internal FilterEvaluationTrigger filterEvaluationTrigger = default(FilterEvaluationTrigger);
		internal FilterOperandStyle filterOperandStyle = default(FilterOperandStyle);
		internal FilterOperatorDefaultValue filterOperatorDefaultValue = default(FilterOperatorDefaultValue);
		internal FilterOperatorDropDownItems filterOperatorDropDownItems = default(FilterOperatorDropDownItems);
		internal FilterOperatorLocation filterOperatorLocation = default(FilterOperatorLocation);
		internal AppearanceHolder filterCellAppearanceHolder = null;
		internal AppearanceHolder filterOperatorAppearanceHolder = null;
		internal FilterComparisonType filterComparisonType = default(FilterComparisonType);
		internal DefaultableBoolean filterClearButtonVisible = default(DefaultableBoolean);
		internal int minLength = -1;
		internal object maxValueExclusive = null;
		internal object minValueExclusive = null;
		internal string regexPattern = null;
		internal XsdConstraintFlags xsdSuppliedConstraints = default(XsdConstraintFlags);
		internal GroupByMode groupByMode = default(GroupByMode);
		internal SortComparisonType sortComparisonType = default(SortComparisonType);
		internal string columnChooserCaption = null;
		internal ExcludeFromColumnChooser excludeFromColumnChooser = default(ExcludeFromColumnChooser);
		internal DefaultableBoolean hiddenWhenGroupByOverride = default(DefaultableBoolean);
		internal CellClickAction cellClickAction = default(CellClickAction);
		internal int tabIndex = -1;
		internal InvalidValueBehavior invalidValueBehavior = default(InvalidValueBehavior);
		internal DefaultableBoolean ignoreMultiCellOperation = default(DefaultableBoolean);
		internal Infragistics.Win.IValueAppearance valueBasedAppearance = null;
		internal ReserveSortIndicatorSpaceWhenAutoSizing reserveSortIndicatorSpaceWhenAutoSizing = default(ReserveSortIndicatorSpaceWhenAutoSizing);
		internal AppearanceHolder groupByRowConnectorAppearanceHolder = null;
		internal AppearanceHolder groupByRowAppearanceHolder = null;
		internal FilterOperandDropDownItems filterOperandDropDownItems = default(FilterOperandDropDownItems);
		internal System.Collections.IComparer comparer = null;
		internal System.Collections.IComparer groupByComparer = null;
		internal IGroupByEvaluator groupByEvaluator = null;
		internal System.Collections.IComparer rowFilterComparer = null;
		internal IMergedCellEvaluator mergedCellEvaluator = null;

		/// <summary>
		/// Each setter in this stub only stores the value, unlike UltraWinGrid, where setting a
		/// column property also raises a property-change notification that lets the grid update its
		/// display and layout.
		/// </summary>
		public AutoCompleteMode AutoCompleteMode { get { return this.autoCompleteMode; } set { this.autoCompleteMode = value; } }
		public DefaultableBoolean AutoSizeEdit { get { return this.autoSizeEdit; } set { this.autoSizeEdit = value; } }
		public ButtonDisplayStyle ButtonDisplayStyle { get { return this.buttonDisplayStyle; } set { this.buttonDisplayStyle = value; } }
		public DefaultableBoolean CellMultiLine { get { return this.cellMultiLine; } set { this.cellMultiLine = value; } }
		public short ColSpan { get { return this.colSpan; } set { this.colSpan = value; } }
		public int MaxLength { get { return this.maxLength; } set { this.maxLength = value; } }
		public DefaultableBoolean HiddenWhenGroupBy { get { return this.hiddenWhenGroupBy; } set { this.hiddenWhenGroupBy = value; } }
		public bool LockedWidth { get { return this.lockedWidth; } set { this.lockedWidth = value; } }
		public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskClipMode { get { return this.maskClipMode; } set { this.maskClipMode = value; } }
		public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDataMode { get { return this.maskDataMode; } set { this.maskDataMode = value; } }
		public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode { get { return this.maskDisplayMode; } set { this.maskDisplayMode = value; } }
		public string MaskInput { get { return this.maskInput; } set { this.maskInput = value; } }
		public object MaxValue { get { return this.maxValue; } set { this.maxValue = value; } }
		public int MinWidth { get { return this.minWidth; } set { this.minWidth = value; } }
		public int MaxWidth { get { return this.maxWidth; } set { this.maxWidth = value; } }
		public object MinValue { get { return this.minValue; } set { this.minValue = value; } }
		public Nullable Nullable { get { return this.nullable; } set { this.nullable = value; } }
		public char PromptChar { get { return this.promptChar; } set { this.promptChar = value; } }
		public char PadChar { get { return this.padChar; } set { this.padChar = value; } }
		public bool ProportionalResize { get { return this.proportionalResize; } set { this.proportionalResize = value; } }
		public bool VertScrollBar { get { return this.vertScrollBar; } set { this.vertScrollBar = value; } }
		public ShowInkButton ShowInkButton { get { return this.showInkButton; } set { this.showInkButton = value; } }
		public DefaultableBoolean ShowCalculatingText { get { return this.showCalculatingText; } set { this.showCalculatingText = value; } }
		public string Formula { get { return this.formula; } set { this.formula = value; } }
		public int MinLength { get { return this.minLength; } set { this.minLength = value; } }
		public object MaxValueExclusive { get { return this.maxValueExclusive; } set { this.maxValueExclusive = value; } }
		public object MinValueExclusive { get { return this.minValueExclusive; } set { this.minValueExclusive = value; } }
		public string RegexPattern { get { return this.regexPattern; } set { this.regexPattern = value; } }
		public XsdConstraintFlags XsdSuppliedConstraints { get { return this.xsdSuppliedConstraints; } set { this.xsdSuppliedConstraints = value; } }
		public GroupByMode GroupByMode { get { return this.groupByMode; } set { this.groupByMode = value; } }
		public SortComparisonType SortComparisonType { get { return this.sortComparisonType; } set { this.sortComparisonType = value; } }
		public CellClickAction CellClickAction { get { return this.cellClickAction; } set { this.cellClickAction = value; } }
		public DefaultableBoolean IgnoreMultiCellOperation { get { return this.ignoreMultiCellOperation; } set { this.ignoreMultiCellOperation = value; } }
		public Infragistics.Win.IValueAppearance ValueBasedAppearance { get { return this.valueBasedAppearance; } set { this.valueBasedAppearance = value; } }

		internal Size PreferredSize { get { return new Size( this.Width, this.cachedCellSizeDefault.Height ); } }

		internal Size MinimumSize { get { return new Size( this.MinWidth, 0 ); } }

		internal Size CardLabelSize { get { return this.cachedCardLabelSize; } }

		Size Infragistics.Win.Layout.ILayoutItem.PreferredSize { get { return this.PreferredSize; } }

		Size Infragistics.Win.Layout.ILayoutItem.MinimumSize { get { return this.MinimumSize; } }

		bool Infragistics.Win.Layout.ILayoutItem.IsVisible { get { return !this.Hidden; } }

		internal DataGridViewColumn GridColumn()
		{
			UltraGrid grid = this.band == null || this.band.OwnerLayout == null ? null : this.band.OwnerLayout.OwnerGrid;
			return grid == null ? null : grid.GridColumn( this.Key );
		}

		internal void ApplyLayout()
		{
			UltraGrid grid = this.band == null || this.band.OwnerLayout == null ? null : this.band.OwnerLayout.OwnerGrid;
			if ( grid != null )
				grid.ApplyLayout();
		}

		/// Writes the key, tag, header and settings under the names the deserialization constructor reads.
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "Key", this.Key );
			this.SerializeTag( info );
			Utils.SerializeProperty( info, "Header", this.header );
			Utils.SerializeProperty( info, "SortIndicator", this.sortIndicator );
			if ( this.format != null )
				Utils.SerializeProperty( info, "Format", this.format );
			Utils.SerializeProperty( info, "CellActivation", this.CellActivation );
			Utils.SerializeProperty( info, "AutoCompleteMode", this.autoCompleteMode );
			Utils.SerializeProperty( info, "AutoSizeEdit", this.autoSizeEdit );
			Utils.SerializeProperty( info, "ButtonDisplayStyle", this.buttonDisplayStyle );
			Utils.SerializeProperty( info, "CharacterCasing", this.characterCasing );
			Utils.SerializeProperty( info, "CellMultiLine", this.cellMultiLine );
			Utils.SerializeProperty( info, "ColSpan", this.colSpan );
			Utils.SerializeProperty( info, "Hidden", this.Hidden );
			Utils.SerializeProperty( info, "HiddenWhenGroupBy", this.hiddenWhenGroupBy );
			Utils.SerializeProperty( info, "ImeMode", this.imeMode );
			Utils.SerializeProperty( info, "Level", this.level );
			Utils.SerializeProperty( info, "LockedWidth", this.lockedWidth );
			Utils.SerializeProperty( info, "MaskClipMode", this.maskClipMode );
			Utils.SerializeProperty( info, "MaskDataMode", this.maskDataMode );
			Utils.SerializeProperty( info, "MaskDisplayMode", this.maskDisplayMode );
			if ( this.maskInput != null )
				Utils.SerializeProperty( info, "MaskInput", this.maskInput );
			Utils.SerializeProperty( info, "MinWidth", this.minWidth );
			Utils.SerializeProperty( info, "MaxWidth", this.maxWidth );
			Utils.SerializeProperty( info, "Nullable", this.nullable );
			Utils.SerializeProperty( info, "PromptChar", this.promptChar );
			Utils.SerializeProperty( info, "PadChar", this.padChar );
			Utils.SerializeProperty( info, "ProportionalResize", this.proportionalResize );
			Utils.SerializeProperty( info, "Style", this.Style );
			Utils.SerializeProperty( info, "TabStop", this.tabStop );
			Utils.SerializeProperty( info, "VertScrollBar", this.vertScrollBar );
			Utils.SerializeProperty( info, "Width", this.Width );
			Utils.SerializeProperty( info, "AllowGroupBy", this.allowGroupBy );
			Utils.SerializeProperty( info, "UnboundRelativePosition", this.unboundRelativePosition );
			Utils.SerializeProperty( info, "AllowRowFiltering", this.allowRowFiltering );
			Utils.SerializeProperty( info, "AllowRowSummaries", this.allowRowSummaries );
			Utils.SerializeProperty( info, "AutoSizeMode", this.autoSizeMode );
			if ( this.nullText != null )
				Utils.SerializeProperty( info, "NullText", this.nullText );
			Utils.SerializeProperty( info, "CellDisplayStyle", this.cellDisplayStyle );
			if ( this.defaultAddRowCellValue != null && this.defaultAddRowCellValue.GetType().IsSerializable )
				Utils.SerializeProperty( info, "DefaultCellValue", this.defaultAddRowCellValue );
			Utils.SerializeProperty( info, "UseEditorMaskSettings", this.useEditorMaskSettings );
			Utils.SerializeProperty( info, "ShowInkButton", this.showInkButton );
			Utils.SerializeProperty( info, "ShowCalculatingText", this.showCalculatingText );
			if ( this.formula != null )
				Utils.SerializeProperty( info, "Formula", this.formula );
			if ( this.formulaErrorValue != null && this.formulaErrorValue.GetType().IsSerializable )
				Utils.SerializeProperty( info, "FormulaErrorValue", this.formulaErrorValue );
			Utils.SerializeProperty( info, "MergedCellContentArea", this.mergedCellContentArea );
			Utils.SerializeProperty( info, "MergedCellStyle", this.mergedCellStyle );
			Utils.SerializeProperty( info, "MergedCellEvaluationType", this.mergedCellEvaluationType );
			Utils.SerializeProperty( info, "SupportDataErrorInfo", this.supportDataErrorInfo );
			Utils.SerializeProperty( info, "FilterEvaluationTrigger", this.filterEvaluationTrigger );
			Utils.SerializeProperty( info, "FilterOperandStyle", this.filterOperandStyle );
			Utils.SerializeProperty( info, "FilterOperatorDefaultValue", this.filterOperatorDefaultValue );
			Utils.SerializeProperty( info, "FilterOperatorDropDownItems", this.filterOperatorDropDownItems );
			Utils.SerializeProperty( info, "FilterOperatorLocation", this.filterOperatorLocation );
			Utils.SerializeProperty( info, "FilterComparisonType", this.filterComparisonType );
			Utils.SerializeProperty( info, "FilterClearButtonVisible", this.filterClearButtonVisible );
			Utils.SerializeProperty( info, "MinLength", this.minLength );
			if ( this.maxValueExclusive != null && this.maxValueExclusive.GetType().IsSerializable )
				Utils.SerializeProperty( info, "MaxValueExclusive", this.maxValueExclusive );
			if ( this.minValueExclusive != null && this.minValueExclusive.GetType().IsSerializable )
				Utils.SerializeProperty( info, "MinValueExclusive", this.minValueExclusive );
			if ( this.regexPattern != null )
				Utils.SerializeProperty( info, "RegexPattern", this.regexPattern );
			Utils.SerializeProperty( info, "XsdSuppliedConstraints", this.xsdSuppliedConstraints );
			Utils.SerializeProperty( info, "GroupByMode", this.groupByMode );
			Utils.SerializeProperty( info, "SortComparisonType", this.sortComparisonType );
			if ( this.columnChooserCaption != null )
				Utils.SerializeProperty( info, "ColumnChooserCaption", this.columnChooserCaption );
			Utils.SerializeProperty( info, "ExcludeFromColumnChooser", this.excludeFromColumnChooser );
			Utils.SerializeProperty( info, "HiddenWhenGroupByOverride", this.hiddenWhenGroupByOverride );
			Utils.SerializeProperty( info, "CellClickAction", this.cellClickAction );
			Utils.SerializeProperty( info, "TabIndex", this.tabIndex );
			Utils.SerializeProperty( info, "InvalidValueBehavior", this.invalidValueBehavior );
			Utils.SerializeProperty( info, "IgnoreMultiCellOperation", this.ignoreMultiCellOperation );
			Utils.SerializeProperty( info, "ReserveSortIndicatorSpaceWhenAutoSizing", this.reserveSortIndicatorSpaceWhenAutoSizing );
			Utils.SerializeProperty( info, "FilterOperandDropDownItems", this.filterOperandDropDownItems );
		}

		/// The header comes back without its column: hand it over once the whole layout is read.
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			if ( this.header != null )
				this.header.InitColumn( this );
		}

		/// Takes over the settings of a column read from a layout file.
		internal void InitializeFrom( UltraGridColumn source )
		{
			this.header.mCaption = source.header == null ? null : source.header.mCaption;
			this.PositionValue = source.PositionValue;
			this.Hidden = source.Hidden;
			this.Width = source.Width;
			this.format = source.format;
			this.CellActivation = source.CellActivation;
			this.Style = source.Style;
			this.sortIndicator = source.sortIndicator;
			this.format = source.format;
			this.autoCompleteMode = source.autoCompleteMode;
			this.autoSizeEdit = source.autoSizeEdit;
			this.buttonDisplayStyle = source.buttonDisplayStyle;
			this.characterCasing = source.characterCasing;
			this.cellMultiLine = source.cellMultiLine;
			this.colSpan = source.colSpan;
			this.hiddenWhenGroupBy = source.hiddenWhenGroupBy;
			this.imeMode = source.imeMode;
			this.level = source.level;
			this.lockedWidth = source.lockedWidth;
			this.maskClipMode = source.maskClipMode;
			this.maskDataMode = source.maskDataMode;
			this.maskDisplayMode = source.maskDisplayMode;
			this.maskInput = source.maskInput;
			this.minWidth = source.minWidth;
			this.maxWidth = source.maxWidth;
			this.nullable = source.nullable;
			this.promptChar = source.promptChar;
			this.padChar = source.padChar;
			this.proportionalResize = source.proportionalResize;
			this.tabStop = source.tabStop;
			this.vertScrollBar = source.vertScrollBar;
			this.allowGroupBy = source.allowGroupBy;
			this.unboundRelativePosition = source.unboundRelativePosition;
			this.allowRowFiltering = source.allowRowFiltering;
			this.allowRowSummaries = source.allowRowSummaries;
			this.autoSizeMode = source.autoSizeMode;
			this.nullText = source.nullText;
			this.cellDisplayStyle = source.cellDisplayStyle;
			this.defaultAddRowCellValue = source.defaultAddRowCellValue;
			this.useEditorMaskSettings = source.useEditorMaskSettings;
			this.showInkButton = source.showInkButton;
			this.showCalculatingText = source.showCalculatingText;
			this.formula = source.formula;
			this.formulaErrorValue = source.formulaErrorValue;
			this.mergedCellContentArea = source.mergedCellContentArea;
			this.mergedCellStyle = source.mergedCellStyle;
			this.mergedCellEvaluationType = source.mergedCellEvaluationType;
			this.supportDataErrorInfo = source.supportDataErrorInfo;
			this.filterEvaluationTrigger = source.filterEvaluationTrigger;
			this.filterOperandStyle = source.filterOperandStyle;
			this.filterOperatorDefaultValue = source.filterOperatorDefaultValue;
			this.filterOperatorDropDownItems = source.filterOperatorDropDownItems;
			this.filterOperatorLocation = source.filterOperatorLocation;
			this.filterComparisonType = source.filterComparisonType;
			this.filterClearButtonVisible = source.filterClearButtonVisible;
			this.minLength = source.minLength;
			this.maxValueExclusive = source.maxValueExclusive;
			this.minValueExclusive = source.minValueExclusive;
			this.regexPattern = source.regexPattern;
			this.xsdSuppliedConstraints = source.xsdSuppliedConstraints;
			this.groupByMode = source.groupByMode;
			this.sortComparisonType = source.sortComparisonType;
			this.columnChooserCaption = source.columnChooserCaption;
			this.excludeFromColumnChooser = source.excludeFromColumnChooser;
			this.hiddenWhenGroupByOverride = source.hiddenWhenGroupByOverride;
			this.cellClickAction = source.cellClickAction;
			this.tabIndex = source.tabIndex;
			this.invalidValueBehavior = source.invalidValueBehavior;
			this.ignoreMultiCellOperation = source.ignoreMultiCellOperation;
			this.reserveSortIndicatorSpaceWhenAutoSizing = source.reserveSortIndicatorSpaceWhenAutoSizing;
			this.filterOperandDropDownItems = source.filterOperandDropDownItems;
			this.Changed();
		}
	}

	/// A column's header: the caption and place that HeaderBase shows, kept with the column in a layout file.
	[Serializable]
	internal class ColumnHeader : HeaderBase, ISerializable
	{
		private int savedPosition;

		internal ColumnHeader( UltraGridColumn column ) : base( column )
		{
		}

		protected ColumnHeader( SerializationInfo info, StreamingContext context ) : base( null )
		{
			foreach ( SerializationEntry e in info )
			{
				switch ( e.Name )
				{
					case "Caption":
						this.mCaption = (string)Utils.DeserializeProperty( e, typeof( string ), null );
						break;
					case "VisiblePosition":
						this.savedPosition = (int)Utils.DeserializeProperty( e, typeof( int ), 0 );
						break;
				}
			}
		}

		internal UltraGridColumn Column { get { return this.mColumn; } }

		internal void InitColumn( UltraGridColumn column )
		{
			this.mColumn = column;
			column.PositionValue = this.savedPosition;
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.mCaption != null )
				Utils.SerializeProperty( info, "Caption", this.mCaption );
			Utils.SerializeProperty( info, "VisiblePosition", this.VisiblePosition );
		}
	}
}
