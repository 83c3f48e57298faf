// Stand-in part of Infragistics.Win.UltraWinGrid.UltraGridOverride beside the first commit's part (its deserialization
// constructor): the override's settings, one field each (the properties the app sets in UltraWinGrid.cs read and
// write the same fields), their property ids, Reset, ShouldSerialize and GetObjectData, which writes what the
// deserialization constructor reads back.
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	public static class UltraGridOverridePropertyIds
	{
		public const string AllowAddNew = "AllowAddNew";
		public const string AllowColMoving = "AllowColMoving";
		public const string AllowColSizing = "AllowColSizing";
		public const string AllowColSwapping = "AllowColSwapping";
		public const string AllowDelete = "AllowDelete";
		public const string AllowGroupMoving = "AllowGroupMoving";
		public const string AllowGroupSwapping = "AllowGroupSwapping";
		public const string AllowUpdate = "AllowUpdate";
		public const string BorderStyleRow = "BorderStyleRow";
		public const string BorderStyleCell = "BorderStyleCell";
		public const string BorderStyleCardArea = "BorderStyleCardArea";
		public const string BorderStyleHeader = "BorderStyleHeader";
		public const string CellClickAction = "CellClickAction";
		public const string CellMultiLine = "CellMultiLine";
		public const string CellPadding = "CellPadding";
		public const string CellSpacing = "CellSpacing";
		public const string DefaultColWidth = "DefaultColWidth";
		public const string DefaultRowHeight = "DefaultRowHeight";
		public const string ExpansionIndicator = "ExpansionIndicator";
		public const string HeaderClickAction = "HeaderClickAction";
		public const string MaxSelectedCells = "MaxSelectedCells";
		public const string MaxSelectedRows = "MaxSelectedRows";
		public const string NullText = "NullText";
		public const string RowSelectors = "RowSelectors";
		public const string RowSizing = "RowSizing";
		public const string RowSizingArea = "RowSizingArea";
		public const string RowSizingAutoMaxLines = "RowSizingAutoMaxLines";
		public const string RowSpacingBefore = "RowSpacingBefore";
		public const string RowSpacingAfter = "RowSpacingAfter";
		public const string SelectTypeCell = "SelectTypeCell";
		public const string SelectTypeCol = "SelectTypeCol";
		public const string SelectTypeRow = "SelectTypeRow";
		public const string TipStyleCell = "TipStyleCell";
		public const string TipStyleHeader = "TipStyleHeader";
		public const string TipStyleRowConnector = "TipStyleRowConnector";
		public const string TipStyleScroll = "TipStyleScroll";
		public const string GroupByRowDescriptionMask = "GroupByRowDescriptionMask";
		public const string GroupByRowPadding = "GroupByRowPadding";
		public const string GroupByColumnsHidden = "GroupByColumnsHidden";
		public const string AllowGroupBy = "AllowGroupBy";
		public const string SelectTypeGroupByRow = "SelectTypeGroupByRow";
		public const string AllowRowFiltering = "AllowRowFiltering";
		public const string RowFilterMode = "RowFilterMode";
		public const string AllowRowSummaries = "AllowRowSummaries";
		public const string BorderStyleSummaryFooter = "BorderStyleSummaryFooter";
		public const string BorderStyleSummaryValue = "BorderStyleSummaryValue";
		public const string BorderStyleSummaryFooterCaption = "BorderStyleSummaryFooterCaption";
		public const string SummaryFooterCaptionVisible = "SummaryFooterCaptionVisible";
		public const string CardSpacing = "CardSpacing";
		public const string RowSelectorWidth = "RowSelectorWidth";
		public const string BorderStyleRowSelector = "BorderStyleRowSelector";
		public const string AllowRowLayoutCellSizing = "AllowRowLayoutCellSizing";
		public const string AllowRowLayoutLabelSizing = "AllowRowLayoutLabelSizing";
		public const string ColumnAutoSizeMode = "ColumnAutoSizeMode";
		public const string CellDisplayStyle = "CellDisplayStyle";
		public const string FixedHeaderIndicator = "FixedHeaderIndicator";
		public const string FixedCellSeparatorColor = "FixedCellSeparatorColor";
		public const string RowFilterAction = "RowFilterAction";
		public const string TemplateAddRowSpacingAfter = "TemplateAddRowSpacingAfter";
		public const string TemplateAddRowSpacingBefore = "TemplateAddRowSpacingBefore";
		public const string BorderStyleTemplateAddRow = "BorderStyleTemplateAddRow";
		public const string MinRowHeight = "MinRowHeight";
		public const string ShowInkButton = "ShowInkButton";
		public const string ShowCalculatingText = "ShowCalculatingText";
		public const string FormulaRowIndexSource = "FormulaRowIndexSource";
		public const string MergedCellContentArea = "MergedCellContentArea";
		public const string MergedCellStyle = "MergedCellStyle";
		public const string ColumnSizingArea = "ColumnSizingArea";
		public const string RowSelectorHeaderStyle = "RowSelectorHeaderStyle";
		public const string SupportDataErrorInfo = "SupportDataErrorInfo";
		public const string GroupByRowSpacingBefore = "GroupByRowSpacingBefore";
		public const string GroupByRowSpacingAfter = "GroupByRowSpacingAfter";
		public const string BorderStyleFilterCell = "BorderStyleFilterCell";
		public const string BorderStyleFilterOperator = "BorderStyleFilterOperator";
		public const string BorderStyleFilterRow = "BorderStyleFilterRow";
		public const string BorderStyleSpecialRowSeparator = "BorderStyleSpecialRowSeparator";
		public const string FilterClearButtonLocation = "FilterClearButtonLocation";
		public const string FilterEvaluationTrigger = "FilterEvaluationTrigger";
		public const string FilterOperandStyle = "FilterOperandStyle";
		public const string FilterOperatorDefaultValue = "FilterOperatorDefaultValue";
		public const string FilterOperatorDropDownItems = "FilterOperatorDropDownItems";
		public const string FilterOperatorLocation = "FilterOperatorLocation";
		public const string FilterRowPrompt = "FilterRowPrompt";
		public const string FilterRowSpacingAfter = "FilterRowSpacingAfter";
		public const string FilterRowSpacingBefore = "FilterRowSpacingBefore";
		public const string FilterUIType = "FilterUIType";
		public const string FixedRowIndicator = "FixedRowIndicator";
		public const string FixedRowsLimit = "FixedRowsLimit";
		public const string FixedRowSortOrder = "FixedRowSortOrder";
		public const string FixedRowStyle = "FixedRowStyle";
		public const string GroupBySummaryDisplayStyle = "GroupBySummaryDisplayStyle";
		public const string SequenceFilterRow = "SequenceFilterRow";
		public const string SequenceFixedAddRow = "SequenceFixedAddRow";
		public const string SequenceSummaryRow = "SequenceSummaryRow";
		public const string SpecialRowSeparator = "SpecialRowSeparator";
		public const string SpecialRowSeparatorHeight = "SpecialRowSeparatorHeight";
		public const string SummaryDisplayArea = "SummaryDisplayArea";
		public const string SummaryFooterSpacingAfter = "SummaryFooterSpacingAfter";
		public const string SummaryFooterSpacingBefore = "SummaryFooterSpacingBefore";
		public const string TemplateAddRowPrompt = "TemplateAddRowPrompt";
		public const string FilterComparisonType = "FilterComparisonType";
		public const string GroupByRowExpansionStyle = "GroupByRowExpansionStyle";
		public const string GroupByRowInitialExpansionState = "GroupByRowInitialExpansionState";
		public const string HeaderStyle = "HeaderStyle";
		public const string RowSelectorStyle = "RowSelectorStyle";
		public const string ButtonStyle = "ButtonStyle";
		public const string WrapHeaderText = "WrapHeaderText";
		public const string RowSelectorNumberStyle = "RowSelectorNumberStyle";
		public const string SortComparisonType = "SortComparisonType";
		public const string HeaderPlacement = "HeaderPlacement";
		public const string InvalidValueBehavior = "InvalidValueBehavior";
		public const string RowLayoutCellNavigationVertical = "RowLayoutCellNavigationVertical";
		public const string AllowMultiCellOperations = "AllowMultiCellOperations";
		public const string MultiCellSelectionMode = "MultiCellSelectionMode";
		public const string AllowRowLayoutColMoving = "AllowRowLayoutColMoving";
		public const string AllowRowLayoutCellSpanSizing = "AllowRowLayoutCellSpanSizing";
		public const string AllowRowLayoutLabelSpanSizing = "AllowRowLayoutLabelSpanSizing";
		public const string RowEditTemplateUIType = "RowEditTemplateUIType";
		public const string ColumnHeaderTextOrientation = "ColumnHeaderTextOrientation";
		public const string GroupHeaderTextOrientation = "GroupHeaderTextOrientation";
		public const string RowEditTemplateRowSelectorImage = "RowEditTemplateRowSelectorImage";
		public const string ReserveSortIndicatorSpaceWhenAutoSizing = "ReserveSortIndicatorSpaceWhenAutoSizing";
		public const string FixHeadersOnRight = "FixHeadersOnRight";
		public const string HeaderCheckBoxVisibility = "HeaderCheckBoxVisibility";
		public const string HeaderCheckBoxAlignment = "HeaderCheckBoxAlignment";
		public const string HeaderCheckBoxSynchronization = "HeaderCheckBoxSynchronization";
		public const string DragDropIndicatorSettings = "DragDropIndicatorSettings";
		public const string ActiveCellBorderThickness = "ActiveCellBorderThickness";
		public const string FilterOperandDropDownItems = "FilterOperandDropDownItems";
		public const string ActiveAppearancesEnabled = "ActiveAppearancesEnabled";
		public const string SelectedAppearancesEnabled = "SelectedAppearancesEnabled";
		public const string AddRowEditNotificationInterface = "AddRowEditNotificationInterface";
	}

	[Serializable]
	public partial class UltraGridOverride
	{
		private AppearanceHolder[] appearanceHolders;

		internal AllowAddNew allowAddNew = default(AllowAddNew);
		internal AllowColMoving allowColMoving = default(AllowColMoving);
		internal AllowColSizing allowColSizing = default(AllowColSizing);
		internal AllowColSwapping allowColSwapping = default(AllowColSwapping);
		internal DefaultableBoolean allowDelete = default(DefaultableBoolean);
		internal AllowGroupMoving allowGroupMoving = default(AllowGroupMoving);
		internal AllowGroupSwapping allowGroupSwapping = default(AllowGroupSwapping);
		internal DefaultableBoolean allowUpdate = default(DefaultableBoolean);
		internal UIElementBorderStyle borderStyleRow = default(UIElementBorderStyle);
		internal UIElementBorderStyle borderStyleCell = default(UIElementBorderStyle);
		internal UIElementBorderStyle borderStyleCardArea = default(UIElementBorderStyle);
		internal UIElementBorderStyle borderStyleHeader = default(UIElementBorderStyle);
		internal CellClickAction cellClickAction = default(CellClickAction);
		internal DefaultableBoolean cellMultiLine = default(DefaultableBoolean);
		internal int cellPadding = -1;
		internal int cellSpacing = -1;
		internal int defaultColWidth = -1;
		internal int defaultRowHeight = -1;
		internal ShowExpansionIndicator expansionIndicator = default(ShowExpansionIndicator);
		internal HeaderClickAction headerClickAction = default(HeaderClickAction);
		internal int maxSelectedCells = -1;
		internal int maxSelectedRows = -1;
		internal string nullText = null;
		internal DefaultableBoolean rowSelectors = default(DefaultableBoolean);
		internal RowSizing rowSizing = default(RowSizing);
		internal RowSizingArea rowSizingArea = default(RowSizingArea);
		internal int rowSizingAutoMaxLines = -1;
		internal int rowSpacingBefore = -1;
		internal int rowSpacingAfter = -1;
		internal SelectType selectTypeCell = default(SelectType);
		internal SelectType selectTypeCol = default(SelectType);
		internal SelectType selectTypeRow = default(SelectType);
		internal TipStyle tipStyleCell = default(TipStyle);
		internal TipStyle tipStyleHeader = default(TipStyle);
		internal TipStyle tipStyleRowConnector = default(TipStyle);
		internal TipStyle tipStyleScroll = default(TipStyle);
		internal string groupByRowDescriptionMask = null;
		internal int groupByRowPadding = -1;
		internal DefaultableBoolean groupByColumnsHidden = default(DefaultableBoolean);
		internal DefaultableBoolean allowGroupBy = default(DefaultableBoolean);
		internal SelectType selectTypeGroupByRow = default(SelectType);
		internal DefaultableBoolean allowRowFiltering = default(DefaultableBoolean);
		internal RowFilterMode rowFilterMode = default(RowFilterMode);
		internal AllowRowSummaries allowRowSummaries = default(AllowRowSummaries);
		internal UIElementBorderStyle borderStyleSummaryFooter = default(UIElementBorderStyle);
		internal UIElementBorderStyle borderStyleSummaryValue = default(UIElementBorderStyle);
		internal UIElementBorderStyle borderStyleSummaryFooterCaption = default(UIElementBorderStyle);
		internal DefaultableBoolean summaryFooterCaptionVisible = default(DefaultableBoolean);
		internal int cardSpacing = -1;
		internal int rowSelectorWidth = -1;
		internal UIElementBorderStyle borderStyleRowSelector = default(UIElementBorderStyle);
		internal RowLayoutSizing allowRowLayoutCellSizing = default(RowLayoutSizing);
		internal RowLayoutSizing allowRowLayoutLabelSizing = default(RowLayoutSizing);
		internal ColumnAutoSizeMode columnAutoSizeMode = default(ColumnAutoSizeMode);
		internal CellDisplayStyle cellDisplayStyle = default(CellDisplayStyle);
		internal FixedHeaderIndicator fixedHeaderIndicator = default(FixedHeaderIndicator);
		internal Color fixedCellSeparatorColor = Color.Empty;
		internal RowFilterAction rowFilterAction = default(RowFilterAction);
		internal int templateAddRowSpacingAfter = -1;
		internal int templateAddRowSpacingBefore = -1;
		internal UIElementBorderStyle borderStyleTemplateAddRow = default(UIElementBorderStyle);
		internal int minRowHeight = -1;
		internal ShowInkButton showInkButton = default(ShowInkButton);
		internal DefaultableBoolean showCalculatingText = default(DefaultableBoolean);
		internal FormulaRowIndexSource formulaRowIndexSource = default(FormulaRowIndexSource);
		internal MergedCellContentArea mergedCellContentArea = default(MergedCellContentArea);
		internal MergedCellStyle mergedCellStyle = default(MergedCellStyle);
		internal ColumnSizingArea columnSizingArea = default(ColumnSizingArea);
		internal RowSelectorHeaderStyle rowSelectorHeaderStyle = default(RowSelectorHeaderStyle);
		internal SupportDataErrorInfo supportDataErrorInfo = default(SupportDataErrorInfo);
		internal int groupByRowSpacingBefore = -1;
		internal int groupByRowSpacingAfter = -1;
		internal UIElementBorderStyle borderStyleFilterCell = default(UIElementBorderStyle);
		internal UIElementBorderStyle borderStyleFilterOperator = default(UIElementBorderStyle);
		internal UIElementBorderStyle borderStyleFilterRow = default(UIElementBorderStyle);
		internal UIElementBorderStyle borderStyleSpecialRowSeparator = default(UIElementBorderStyle);
		internal FilterClearButtonLocation filterClearButtonLocation = default(FilterClearButtonLocation);
		internal FilterEvaluationTrigger filterEvaluationTrigger = default(FilterEvaluationTrigger);
		internal FilterOperandStyle filterOperandStyle = default(FilterOperandStyle);
		internal FilterOperatorDefaultValue filterOperatorDefaultValue = default(FilterOperatorDefaultValue);
		internal FilterOperatorDropDownItems filterOperatorDropDownItems = default(FilterOperatorDropDownItems);
		internal FilterOperatorLocation filterOperatorLocation = default(FilterOperatorLocation);
		internal string filterRowPrompt = null;
		internal int filterRowSpacingAfter = -1;
		internal int filterRowSpacingBefore = -1;
		internal FilterUIType filterUIType = default(FilterUIType);
		internal FixedRowIndicator fixedRowIndicator = default(FixedRowIndicator);
		internal int fixedRowsLimit = -1;
		internal FixedRowSortOrder fixedRowSortOrder = default(FixedRowSortOrder);
		internal FixedRowStyle fixedRowStyle = default(FixedRowStyle);
		internal GroupBySummaryDisplayStyle groupBySummaryDisplayStyle = default(GroupBySummaryDisplayStyle);
		internal int sequenceFilterRow = -1;
		internal int sequenceFixedAddRow = -1;
		internal int sequenceSummaryRow = -1;
		internal SpecialRowSeparator specialRowSeparator = default(SpecialRowSeparator);
		internal int specialRowSeparatorHeight = -1;
		internal SummaryDisplayAreas summaryDisplayArea = default(SummaryDisplayAreas);
		internal int summaryFooterSpacingAfter = -1;
		internal int summaryFooterSpacingBefore = -1;
		internal string templateAddRowPrompt = null;
		internal FilterComparisonType filterComparisonType = default(FilterComparisonType);
		internal GroupByRowExpansionStyle groupByRowExpansionStyle = GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick;
		internal GroupByRowInitialExpansionState groupByRowInitialExpansionState = default(GroupByRowInitialExpansionState);
		internal HeaderStyle headerStyle = default(HeaderStyle);
		internal HeaderStyle rowSelectorStyle = default(HeaderStyle);
		internal UIElementButtonStyle buttonStyle = default(UIElementButtonStyle);
		internal DefaultableBoolean wrapHeaderText = default(DefaultableBoolean);
		internal RowSelectorNumberStyle rowSelectorNumberStyle = default(RowSelectorNumberStyle);
		internal SortComparisonType sortComparisonType = default(SortComparisonType);
		internal HeaderPlacement headerPlacement = default(HeaderPlacement);
		internal InvalidValueBehavior invalidValueBehavior = default(InvalidValueBehavior);
		internal RowLayoutCellNavigation rowLayoutCellNavigationVertical = default(RowLayoutCellNavigation);
		internal AllowMultiCellOperation allowMultiCellOperations = default(AllowMultiCellOperation);
		internal MultiCellSelectionMode multiCellSelectionMode = default(MultiCellSelectionMode);
		internal Infragistics.Win.Layout.GridBagLayoutAllowMoving allowRowLayoutColMoving = default(Infragistics.Win.Layout.GridBagLayoutAllowMoving);
		internal Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing allowRowLayoutCellSpanSizing = default(Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing);
		internal Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing allowRowLayoutLabelSpanSizing = default(Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing);
		internal RowEditTemplateUIType rowEditTemplateUIType = default(RowEditTemplateUIType);
		internal TextOrientationInfo columnHeaderTextOrientation = null;
		internal TextOrientationInfo groupHeaderTextOrientation = null;
		internal Image rowEditTemplateRowSelectorImage = null;
		internal ReserveSortIndicatorSpaceWhenAutoSizing reserveSortIndicatorSpaceWhenAutoSizing = default(ReserveSortIndicatorSpaceWhenAutoSizing);
		internal DefaultableBoolean fixHeadersOnRight = default(DefaultableBoolean);
		internal HeaderCheckBoxVisibility headerCheckBoxVisibility = default(HeaderCheckBoxVisibility);
		internal Infragistics.Win.UltraWinGrid.HeaderCheckBoxAlignment headerCheckBoxAlignment = default(Infragistics.Win.UltraWinGrid.HeaderCheckBoxAlignment);
		internal HeaderCheckBoxSynchronization headerCheckBoxSynchronization = default(HeaderCheckBoxSynchronization);
		internal DragDropIndicatorSettings dragDropIndicatorSettings = null;
		internal int activeCellBorderThickness = 1;
		internal FilterOperandDropDownItems filterOperandDropDownItems = default(FilterOperandDropDownItems);
		internal DefaultableBoolean activeAppearancesEnabled = default(DefaultableBoolean);
		internal DefaultableBoolean selectedAppearancesEnabled = default(DefaultableBoolean);
		internal AddRowEditNotificationInterface addRowEditNotificationInterface = default(AddRowEditNotificationInterface);

		/// <summary>
		/// Each setter in this stub only stores the value, unlike UltraWinGrid, where setting an
		/// override property also raises a property-change notification that lets the grid update
		/// its display and layout.
		/// </summary>
		public AllowColMoving AllowColMoving { get { return this.allowColMoving; } set { this.allowColMoving = value; } }
		public AllowColSizing AllowColSizing { get { return this.allowColSizing; } set { this.allowColSizing = value; } }
		public AllowColSwapping AllowColSwapping { get { return this.allowColSwapping; } set { this.allowColSwapping = value; } }
		public AllowGroupMoving AllowGroupMoving { get { return this.allowGroupMoving; } set { this.allowGroupMoving = value; } }
		public AllowGroupSwapping AllowGroupSwapping { get { return this.allowGroupSwapping; } set { this.allowGroupSwapping = value; } }
		public UIElementBorderStyle BorderStyleRow { get { return this.borderStyleRow; } set { this.borderStyleRow = value; } }
		public UIElementBorderStyle BorderStyleCell { get { return this.borderStyleCell; } set { this.borderStyleCell = value; } }
		public UIElementBorderStyle BorderStyleCardArea { get { return this.borderStyleCardArea; } set { this.borderStyleCardArea = value; } }
		public UIElementBorderStyle BorderStyleHeader { get { return this.borderStyleHeader; } set { this.borderStyleHeader = value; } }
		public DefaultableBoolean CellMultiLine { get { return this.cellMultiLine; } set { this.cellMultiLine = value; } }
		public int CellPadding { get { return this.cellPadding; } set { this.cellPadding = value; } }
		public int CellSpacing { get { return this.cellSpacing; } set { this.cellSpacing = value; } }
		public int DefaultColWidth { get { return this.defaultColWidth; } set { this.defaultColWidth = value; } }
		public int DefaultRowHeight { get { return this.defaultRowHeight; } set { this.defaultRowHeight = value; } }
		public ShowExpansionIndicator ExpansionIndicator { get { return this.expansionIndicator; } set { this.expansionIndicator = value; } }
		public int MaxSelectedCells { get { return this.maxSelectedCells; } set { this.maxSelectedCells = value; } }
		public int MaxSelectedRows { get { return this.maxSelectedRows; } set { this.maxSelectedRows = value; } }
		public string NullText { get { return this.nullText; } set { this.nullText = value; } }
		public RowSizing RowSizing { get { return this.rowSizing; } set { this.rowSizing = value; } }
		public RowSizingArea RowSizingArea { get { return this.rowSizingArea; } set { this.rowSizingArea = value; } }
		public int RowSizingAutoMaxLines { get { return this.rowSizingAutoMaxLines; } set { this.rowSizingAutoMaxLines = value; } }
		public int RowSpacingBefore { get { return this.rowSpacingBefore; } set { this.rowSpacingBefore = value; } }
		public int RowSpacingAfter { get { return this.rowSpacingAfter; } set { this.rowSpacingAfter = value; } }
		public TipStyle TipStyleCell { get { return this.tipStyleCell; } set { this.tipStyleCell = value; } }
		public TipStyle TipStyleHeader { get { return this.tipStyleHeader; } set { this.tipStyleHeader = value; } }
		public TipStyle TipStyleRowConnector { get { return this.tipStyleRowConnector; } set { this.tipStyleRowConnector = value; } }
		public TipStyle TipStyleScroll { get { return this.tipStyleScroll; } set { this.tipStyleScroll = value; } }
		public string GroupByRowDescriptionMask { get { return this.groupByRowDescriptionMask; } set { this.groupByRowDescriptionMask = value; } }
		public int GroupByRowPadding { get { return this.groupByRowPadding; } set { this.groupByRowPadding = value; } }
		public DefaultableBoolean GroupByColumnsHidden { get { return this.groupByColumnsHidden; } set { this.groupByColumnsHidden = value; } }
		public DefaultableBoolean AllowRowFiltering { get { return this.allowRowFiltering; } set { this.allowRowFiltering = value; } }
		public RowFilterMode RowFilterMode { get { return this.rowFilterMode; } set { this.rowFilterMode = value; } }
		public AllowRowSummaries AllowRowSummaries { get { return this.allowRowSummaries; } set { this.allowRowSummaries = value; } }
		public UIElementBorderStyle BorderStyleSummaryFooter { get { return this.borderStyleSummaryFooter; } set { this.borderStyleSummaryFooter = value; } }
		public UIElementBorderStyle BorderStyleSummaryValue { get { return this.borderStyleSummaryValue; } set { this.borderStyleSummaryValue = value; } }
		public UIElementBorderStyle BorderStyleSummaryFooterCaption { get { return this.borderStyleSummaryFooterCaption; } set { this.borderStyleSummaryFooterCaption = value; } }
		public DefaultableBoolean SummaryFooterCaptionVisible { get { return this.summaryFooterCaptionVisible; } set { this.summaryFooterCaptionVisible = value; } }
		public int CardSpacing { get { return this.cardSpacing; } set { this.cardSpacing = value; } }
		public int RowSelectorWidth { get { return this.rowSelectorWidth; } set { this.rowSelectorWidth = value; } }
		public UIElementBorderStyle BorderStyleRowSelector { get { return this.borderStyleRowSelector; } set { this.borderStyleRowSelector = value; } }
		public RowLayoutSizing AllowRowLayoutCellSizing { get { return this.allowRowLayoutCellSizing; } set { this.allowRowLayoutCellSizing = value; } }
		public RowLayoutSizing AllowRowLayoutLabelSizing { get { return this.allowRowLayoutLabelSizing; } set { this.allowRowLayoutLabelSizing = value; } }
		public CellDisplayStyle CellDisplayStyle { get { return this.cellDisplayStyle; } set { this.cellDisplayStyle = value; } }
		public FixedHeaderIndicator FixedHeaderIndicator { get { return this.fixedHeaderIndicator; } set { this.fixedHeaderIndicator = value; } }
		public Color FixedCellSeparatorColor { get { return this.fixedCellSeparatorColor; } set { this.fixedCellSeparatorColor = value; } }
		public RowFilterAction RowFilterAction { get { return this.rowFilterAction; } set { this.rowFilterAction = value; } }
		public int TemplateAddRowSpacingAfter { get { return this.templateAddRowSpacingAfter; } set { this.templateAddRowSpacingAfter = value; } }
		public int TemplateAddRowSpacingBefore { get { return this.templateAddRowSpacingBefore; } set { this.templateAddRowSpacingBefore = value; } }
		public UIElementBorderStyle BorderStyleTemplateAddRow { get { return this.borderStyleTemplateAddRow; } set { this.borderStyleTemplateAddRow = value; } }
		public int MinRowHeight { get { return this.minRowHeight; } set { this.minRowHeight = value; } }
		public ShowInkButton ShowInkButton { get { return this.showInkButton; } set { this.showInkButton = value; } }
		public DefaultableBoolean ShowCalculatingText { get { return this.showCalculatingText; } set { this.showCalculatingText = value; } }
		public FormulaRowIndexSource FormulaRowIndexSource { get { return this.formulaRowIndexSource; } set { this.formulaRowIndexSource = value; } }
		public MergedCellContentArea MergedCellContentArea { get { return this.mergedCellContentArea; } set { this.mergedCellContentArea = value; } }
		public MergedCellStyle MergedCellStyle { get { return this.mergedCellStyle; } set { this.mergedCellStyle = value; } }
		public ColumnSizingArea ColumnSizingArea { get { return this.columnSizingArea; } set { this.columnSizingArea = value; } }
		public RowSelectorHeaderStyle RowSelectorHeaderStyle { get { return this.rowSelectorHeaderStyle; } set { this.rowSelectorHeaderStyle = value; } }
		public SupportDataErrorInfo SupportDataErrorInfo { get { return this.supportDataErrorInfo; } set { this.supportDataErrorInfo = value; } }
		public int GroupByRowSpacingBefore { get { return this.groupByRowSpacingBefore; } set { this.groupByRowSpacingBefore = value; } }
		public int GroupByRowSpacingAfter { get { return this.groupByRowSpacingAfter; } set { this.groupByRowSpacingAfter = value; } }
		public UIElementBorderStyle BorderStyleFilterCell { get { return this.borderStyleFilterCell; } set { this.borderStyleFilterCell = value; } }
		public UIElementBorderStyle BorderStyleFilterOperator { get { return this.borderStyleFilterOperator; } set { this.borderStyleFilterOperator = value; } }
		public UIElementBorderStyle BorderStyleFilterRow { get { return this.borderStyleFilterRow; } set { this.borderStyleFilterRow = value; } }
		public UIElementBorderStyle BorderStyleSpecialRowSeparator { get { return this.borderStyleSpecialRowSeparator; } set { this.borderStyleSpecialRowSeparator = value; } }
		public FilterClearButtonLocation FilterClearButtonLocation { get { return this.filterClearButtonLocation; } set { this.filterClearButtonLocation = value; } }
		public FilterEvaluationTrigger FilterEvaluationTrigger { get { return this.filterEvaluationTrigger; } set { this.filterEvaluationTrigger = value; } }
		public FilterOperandStyle FilterOperandStyle { get { return this.filterOperandStyle; } set { this.filterOperandStyle = value; } }
		public FilterOperatorDefaultValue FilterOperatorDefaultValue { get { return this.filterOperatorDefaultValue; } set { this.filterOperatorDefaultValue = value; } }
		public FilterOperatorDropDownItems FilterOperatorDropDownItems { get { return this.filterOperatorDropDownItems; } set { this.filterOperatorDropDownItems = value; } }
		public FilterOperatorLocation FilterOperatorLocation { get { return this.filterOperatorLocation; } set { this.filterOperatorLocation = value; } }
		public string FilterRowPrompt { get { return this.filterRowPrompt; } set { this.filterRowPrompt = value; } }
		public int FilterRowSpacingAfter { get { return this.filterRowSpacingAfter; } set { this.filterRowSpacingAfter = value; } }
		public int FilterRowSpacingBefore { get { return this.filterRowSpacingBefore; } set { this.filterRowSpacingBefore = value; } }
		public FilterUIType FilterUIType { get { return this.filterUIType; } set { this.filterUIType = value; } }
		public FixedRowIndicator FixedRowIndicator { get { return this.fixedRowIndicator; } set { this.fixedRowIndicator = value; } }
		public int FixedRowsLimit { get { return this.fixedRowsLimit; } set { this.fixedRowsLimit = value; } }
		public FixedRowSortOrder FixedRowSortOrder { get { return this.fixedRowSortOrder; } set { this.fixedRowSortOrder = value; } }
		public FixedRowStyle FixedRowStyle { get { return this.fixedRowStyle; } set { this.fixedRowStyle = value; } }
		public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyle { get { return this.groupBySummaryDisplayStyle; } set { this.groupBySummaryDisplayStyle = value; } }
		public int SequenceFilterRow { get { return this.sequenceFilterRow; } set { this.sequenceFilterRow = value; } }
		public int SequenceFixedAddRow { get { return this.sequenceFixedAddRow; } set { this.sequenceFixedAddRow = value; } }
		public int SequenceSummaryRow { get { return this.sequenceSummaryRow; } set { this.sequenceSummaryRow = value; } }
		public SpecialRowSeparator SpecialRowSeparator { get { return this.specialRowSeparator; } set { this.specialRowSeparator = value; } }
		public int SpecialRowSeparatorHeight { get { return this.specialRowSeparatorHeight; } set { this.specialRowSeparatorHeight = value; } }
		public SummaryDisplayAreas SummaryDisplayArea { get { return this.summaryDisplayArea; } set { this.summaryDisplayArea = value; } }
		public int SummaryFooterSpacingAfter { get { return this.summaryFooterSpacingAfter; } set { this.summaryFooterSpacingAfter = value; } }
		public int SummaryFooterSpacingBefore { get { return this.summaryFooterSpacingBefore; } set { this.summaryFooterSpacingBefore = value; } }
		public string TemplateAddRowPrompt { get { return this.templateAddRowPrompt; } set { this.templateAddRowPrompt = value; } }
		public FilterComparisonType FilterComparisonType { get { return this.filterComparisonType; } set { this.filterComparisonType = value; } }
		public GroupByRowExpansionStyle GroupByRowExpansionStyle { get { return this.groupByRowExpansionStyle; } set { this.groupByRowExpansionStyle = value; } }
		public GroupByRowInitialExpansionState GroupByRowInitialExpansionState { get { return this.groupByRowInitialExpansionState; } set { this.groupByRowInitialExpansionState = value; } }
		public HeaderStyle HeaderStyle { get { return this.headerStyle; } set { this.headerStyle = value; } }
		public HeaderStyle RowSelectorStyle { get { return this.rowSelectorStyle; } set { this.rowSelectorStyle = value; } }
		public UIElementButtonStyle ButtonStyle { get { return this.buttonStyle; } set { this.buttonStyle = value; } }
		public DefaultableBoolean WrapHeaderText { get { return this.wrapHeaderText; } set { this.wrapHeaderText = value; } }
		public RowSelectorNumberStyle RowSelectorNumberStyle { get { return this.rowSelectorNumberStyle; } set { this.rowSelectorNumberStyle = value; } }
		public SortComparisonType SortComparisonType { get { return this.sortComparisonType; } set { this.sortComparisonType = value; } }
		public HeaderPlacement HeaderPlacement { get { return this.headerPlacement; } set { this.headerPlacement = value; } }
		public InvalidValueBehavior InvalidValueBehavior { get { return this.invalidValueBehavior; } set { this.invalidValueBehavior = value; } }
		public RowLayoutCellNavigation RowLayoutCellNavigationVertical { get { return this.rowLayoutCellNavigationVertical; } set { this.rowLayoutCellNavigationVertical = value; } }
		public AllowMultiCellOperation AllowMultiCellOperations { get { return this.allowMultiCellOperations; } set { this.allowMultiCellOperations = value; } }
		public MultiCellSelectionMode MultiCellSelectionMode { get { return this.multiCellSelectionMode; } set { this.multiCellSelectionMode = value; } }
		public Infragistics.Win.Layout.GridBagLayoutAllowMoving AllowRowLayoutColMoving { get { return this.allowRowLayoutColMoving; } set { this.allowRowLayoutColMoving = value; } }
		public Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing AllowRowLayoutCellSpanSizing { get { return this.allowRowLayoutCellSpanSizing; } set { this.allowRowLayoutCellSpanSizing = value; } }
		public Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing AllowRowLayoutLabelSpanSizing { get { return this.allowRowLayoutLabelSpanSizing; } set { this.allowRowLayoutLabelSpanSizing = value; } }
		public RowEditTemplateUIType RowEditTemplateUIType { get { return this.rowEditTemplateUIType; } set { this.rowEditTemplateUIType = value; } }
		public TextOrientationInfo ColumnHeaderTextOrientation { get { return this.columnHeaderTextOrientation; } set { this.columnHeaderTextOrientation = value; } }
		public TextOrientationInfo GroupHeaderTextOrientation { get { return this.groupHeaderTextOrientation; } set { this.groupHeaderTextOrientation = value; } }
		public Image RowEditTemplateRowSelectorImage { get { return this.rowEditTemplateRowSelectorImage; } set { this.rowEditTemplateRowSelectorImage = value; } }
		public ReserveSortIndicatorSpaceWhenAutoSizing ReserveSortIndicatorSpaceWhenAutoSizing { get { return this.reserveSortIndicatorSpaceWhenAutoSizing; } set { this.reserveSortIndicatorSpaceWhenAutoSizing = value; } }
		public DefaultableBoolean FixHeadersOnRight { get { return this.fixHeadersOnRight; } set { this.fixHeadersOnRight = value; } }
		public HeaderCheckBoxVisibility HeaderCheckBoxVisibility { get { return this.headerCheckBoxVisibility; } set { this.headerCheckBoxVisibility = value; } }
		public Infragistics.Win.UltraWinGrid.HeaderCheckBoxAlignment HeaderCheckBoxAlignment { get { return this.headerCheckBoxAlignment; } set { this.headerCheckBoxAlignment = value; } }
		public HeaderCheckBoxSynchronization HeaderCheckBoxSynchronization { get { return this.headerCheckBoxSynchronization; } set { this.headerCheckBoxSynchronization = value; } }
		public DragDropIndicatorSettings DragDropIndicatorSettings { get { return this.dragDropIndicatorSettings; } set { this.dragDropIndicatorSettings = value; } }
		public int ActiveCellBorderThickness { get { return this.activeCellBorderThickness; } set { this.activeCellBorderThickness = value; } }
		public FilterOperandDropDownItems FilterOperandDropDownItems { get { return this.filterOperandDropDownItems; } set { this.filterOperandDropDownItems = value; } }
		public DefaultableBoolean ActiveAppearancesEnabled { get { return this.activeAppearancesEnabled; } set { this.activeAppearancesEnabled = value; } }
		public DefaultableBoolean SelectedAppearancesEnabled { get { return this.selectedAppearancesEnabled; } set { this.selectedAppearancesEnabled = value; } }
		public AddRowEditNotificationInterface AddRowEditNotificationInterface { get { return this.addRowEditNotificationInterface; } set { this.addRowEditNotificationInterface = value; } }

		internal AppearanceHolder[] AppearanceHolders
		{
			get { return this.appearanceHolders ?? ( this.appearanceHolders = new AppearanceHolder[8] ); }
		}

		internal bool HasDragDropIndicatorSettings { get { return this.dragDropIndicatorSettings != null; } }

		/// Puts every setting back to its default.
		public override void Reset()
		{
			this.allowAddNew = default(AllowAddNew);
			this.allowColMoving = default(AllowColMoving);
			this.allowColSizing = default(AllowColSizing);
			this.allowColSwapping = default(AllowColSwapping);
			this.allowDelete = default(DefaultableBoolean);
			this.allowGroupMoving = default(AllowGroupMoving);
			this.allowGroupSwapping = default(AllowGroupSwapping);
			this.allowUpdate = default(DefaultableBoolean);
			this.borderStyleRow = default(UIElementBorderStyle);
			this.borderStyleCell = default(UIElementBorderStyle);
			this.borderStyleCardArea = default(UIElementBorderStyle);
			this.borderStyleHeader = default(UIElementBorderStyle);
			this.cellClickAction = default(CellClickAction);
			this.cellMultiLine = default(DefaultableBoolean);
			this.cellPadding = -1;
			this.cellSpacing = -1;
			this.defaultColWidth = -1;
			this.defaultRowHeight = -1;
			this.expansionIndicator = default(ShowExpansionIndicator);
			this.headerClickAction = default(HeaderClickAction);
			this.maxSelectedCells = -1;
			this.maxSelectedRows = -1;
			this.nullText = null;
			this.rowSelectors = default(DefaultableBoolean);
			this.rowSizing = default(RowSizing);
			this.rowSizingArea = default(RowSizingArea);
			this.rowSizingAutoMaxLines = -1;
			this.rowSpacingBefore = -1;
			this.rowSpacingAfter = -1;
			this.selectTypeCell = default(SelectType);
			this.selectTypeCol = default(SelectType);
			this.selectTypeRow = default(SelectType);
			this.tipStyleCell = default(TipStyle);
			this.tipStyleHeader = default(TipStyle);
			this.tipStyleRowConnector = default(TipStyle);
			this.tipStyleScroll = default(TipStyle);
			this.groupByRowDescriptionMask = null;
			this.groupByRowPadding = -1;
			this.groupByColumnsHidden = default(DefaultableBoolean);
			this.allowGroupBy = default(DefaultableBoolean);
			this.selectTypeGroupByRow = default(SelectType);
			this.allowRowFiltering = default(DefaultableBoolean);
			this.rowFilterMode = default(RowFilterMode);
			this.allowRowSummaries = default(AllowRowSummaries);
			this.borderStyleSummaryFooter = default(UIElementBorderStyle);
			this.borderStyleSummaryValue = default(UIElementBorderStyle);
			this.borderStyleSummaryFooterCaption = default(UIElementBorderStyle);
			this.summaryFooterCaptionVisible = default(DefaultableBoolean);
			this.cardSpacing = -1;
			this.rowSelectorWidth = -1;
			this.borderStyleRowSelector = default(UIElementBorderStyle);
			this.allowRowLayoutCellSizing = default(RowLayoutSizing);
			this.allowRowLayoutLabelSizing = default(RowLayoutSizing);
			this.columnAutoSizeMode = default(ColumnAutoSizeMode);
			this.cellDisplayStyle = default(CellDisplayStyle);
			this.fixedHeaderIndicator = default(FixedHeaderIndicator);
			this.fixedCellSeparatorColor = Color.Empty;
			this.rowFilterAction = default(RowFilterAction);
			this.templateAddRowSpacingAfter = -1;
			this.templateAddRowSpacingBefore = -1;
			this.borderStyleTemplateAddRow = default(UIElementBorderStyle);
			this.minRowHeight = -1;
			this.showInkButton = default(ShowInkButton);
			this.showCalculatingText = default(DefaultableBoolean);
			this.formulaRowIndexSource = default(FormulaRowIndexSource);
			this.mergedCellContentArea = default(MergedCellContentArea);
			this.mergedCellStyle = default(MergedCellStyle);
			this.columnSizingArea = default(ColumnSizingArea);
			this.rowSelectorHeaderStyle = default(RowSelectorHeaderStyle);
			this.supportDataErrorInfo = default(SupportDataErrorInfo);
			this.groupByRowSpacingBefore = -1;
			this.groupByRowSpacingAfter = -1;
			this.borderStyleFilterCell = default(UIElementBorderStyle);
			this.borderStyleFilterOperator = default(UIElementBorderStyle);
			this.borderStyleFilterRow = default(UIElementBorderStyle);
			this.borderStyleSpecialRowSeparator = default(UIElementBorderStyle);
			this.filterClearButtonLocation = default(FilterClearButtonLocation);
			this.filterEvaluationTrigger = default(FilterEvaluationTrigger);
			this.filterOperandStyle = default(FilterOperandStyle);
			this.filterOperatorDefaultValue = default(FilterOperatorDefaultValue);
			this.filterOperatorDropDownItems = default(FilterOperatorDropDownItems);
			this.filterOperatorLocation = default(FilterOperatorLocation);
			this.filterRowPrompt = null;
			this.filterRowSpacingAfter = -1;
			this.filterRowSpacingBefore = -1;
			this.filterUIType = default(FilterUIType);
			this.fixedRowIndicator = default(FixedRowIndicator);
			this.fixedRowsLimit = -1;
			this.fixedRowSortOrder = default(FixedRowSortOrder);
			this.fixedRowStyle = default(FixedRowStyle);
			this.groupBySummaryDisplayStyle = default(GroupBySummaryDisplayStyle);
			this.sequenceFilterRow = -1;
			this.sequenceFixedAddRow = -1;
			this.sequenceSummaryRow = -1;
			this.specialRowSeparator = default(SpecialRowSeparator);
			this.specialRowSeparatorHeight = -1;
			this.summaryDisplayArea = default(SummaryDisplayAreas);
			this.summaryFooterSpacingAfter = -1;
			this.summaryFooterSpacingBefore = -1;
			this.templateAddRowPrompt = null;
			this.filterComparisonType = default(FilterComparisonType);
			this.groupByRowExpansionStyle = GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick;
			this.groupByRowInitialExpansionState = default(GroupByRowInitialExpansionState);
			this.headerStyle = default(HeaderStyle);
			this.rowSelectorStyle = default(HeaderStyle);
			this.buttonStyle = default(UIElementButtonStyle);
			this.wrapHeaderText = default(DefaultableBoolean);
			this.rowSelectorNumberStyle = default(RowSelectorNumberStyle);
			this.sortComparisonType = default(SortComparisonType);
			this.headerPlacement = default(HeaderPlacement);
			this.invalidValueBehavior = default(InvalidValueBehavior);
			this.rowLayoutCellNavigationVertical = default(RowLayoutCellNavigation);
			this.allowMultiCellOperations = default(AllowMultiCellOperation);
			this.multiCellSelectionMode = default(MultiCellSelectionMode);
			this.allowRowLayoutColMoving = default(Infragistics.Win.Layout.GridBagLayoutAllowMoving);
			this.allowRowLayoutCellSpanSizing = default(Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing);
			this.allowRowLayoutLabelSpanSizing = default(Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing);
			this.rowEditTemplateUIType = default(RowEditTemplateUIType);
			this.columnHeaderTextOrientation = null;
			this.groupHeaderTextOrientation = null;
			this.rowEditTemplateRowSelectorImage = null;
			this.reserveSortIndicatorSpaceWhenAutoSizing = default(ReserveSortIndicatorSpaceWhenAutoSizing);
			this.fixHeadersOnRight = default(DefaultableBoolean);
			this.headerCheckBoxVisibility = default(HeaderCheckBoxVisibility);
			this.headerCheckBoxAlignment = default(Infragistics.Win.UltraWinGrid.HeaderCheckBoxAlignment);
			this.headerCheckBoxSynchronization = default(HeaderCheckBoxSynchronization);
			this.dragDropIndicatorSettings = null;
			this.activeCellBorderThickness = 1;
			this.filterOperandDropDownItems = default(FilterOperandDropDownItems);
			this.activeAppearancesEnabled = default(DefaultableBoolean);
			this.selectedAppearancesEnabled = default(DefaultableBoolean);
			this.addRowEditNotificationInterface = default(AddRowEditNotificationInterface);
		}

		protected internal bool ShouldSerializeAllowAddNew() { return this.allowAddNew != default(AllowAddNew); }
		protected internal bool ShouldSerializeAllowColMoving() { return this.allowColMoving != default(AllowColMoving); }
		protected internal bool ShouldSerializeAllowColSizing() { return this.allowColSizing != default(AllowColSizing); }
		protected internal bool ShouldSerializeAllowColSwapping() { return this.allowColSwapping != default(AllowColSwapping); }
		protected internal bool ShouldSerializeAllowDelete() { return this.allowDelete != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeAllowGroupMoving() { return this.allowGroupMoving != default(AllowGroupMoving); }
		protected internal bool ShouldSerializeAllowGroupSwapping() { return this.allowGroupSwapping != default(AllowGroupSwapping); }
		protected internal bool ShouldSerializeAllowUpdate() { return this.allowUpdate != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeBorderStyleRow() { return this.borderStyleRow != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeBorderStyleCell() { return this.borderStyleCell != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeBorderStyleCardArea() { return this.borderStyleCardArea != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeBorderStyleHeader() { return this.borderStyleHeader != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeCellClickAction() { return this.cellClickAction != default(CellClickAction); }
		protected internal bool ShouldSerializeCellMultiLine() { return this.cellMultiLine != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeCellPadding() { return this.cellPadding != -1; }
		protected internal bool ShouldSerializeCellSpacing() { return this.cellSpacing != -1; }
		protected internal bool ShouldSerializeDefaultColWidth() { return this.defaultColWidth != -1; }
		protected internal bool ShouldSerializeDefaultRowHeight() { return this.defaultRowHeight != -1; }
		protected internal bool ShouldSerializeExpansionIndicator() { return this.expansionIndicator != default(ShowExpansionIndicator); }
		protected internal bool ShouldSerializeHeaderClickAction() { return this.headerClickAction != default(HeaderClickAction); }
		protected internal bool ShouldSerializeMaxSelectedCells() { return this.maxSelectedCells != -1; }
		protected internal bool ShouldSerializeMaxSelectedRows() { return this.maxSelectedRows != -1; }
		protected internal bool ShouldSerializeNullText() { return this.nullText != null; }
		protected internal bool ShouldSerializeRowSelectors() { return this.rowSelectors != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeRowSizing() { return this.rowSizing != default(RowSizing); }
		protected internal bool ShouldSerializeRowSizingArea() { return this.rowSizingArea != default(RowSizingArea); }
		protected internal bool ShouldSerializeRowSizingAutoMaxLines() { return this.rowSizingAutoMaxLines != -1; }
		protected internal bool ShouldSerializeRowSpacingBefore() { return this.rowSpacingBefore != -1; }
		protected internal bool ShouldSerializeRowSpacingAfter() { return this.rowSpacingAfter != -1; }
		protected internal bool ShouldSerializeSelectTypeCell() { return this.selectTypeCell != default(SelectType); }
		protected internal bool ShouldSerializeSelectTypeCol() { return this.selectTypeCol != default(SelectType); }
		protected internal bool ShouldSerializeSelectTypeRow() { return this.selectTypeRow != default(SelectType); }
		protected internal bool ShouldSerializeTipStyleCell() { return this.tipStyleCell != default(TipStyle); }
		protected internal bool ShouldSerializeTipStyleHeader() { return this.tipStyleHeader != default(TipStyle); }
		protected internal bool ShouldSerializeTipStyleRowConnector() { return this.tipStyleRowConnector != default(TipStyle); }
		protected internal bool ShouldSerializeTipStyleScroll() { return this.tipStyleScroll != default(TipStyle); }
		protected internal bool ShouldSerializeGroupByRowDescriptionMask() { return this.groupByRowDescriptionMask != null; }
		protected internal bool ShouldSerializeGroupByRowPadding() { return this.groupByRowPadding != -1; }
		protected internal bool ShouldSerializeGroupByColumnsHidden() { return this.groupByColumnsHidden != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeAllowGroupBy() { return this.allowGroupBy != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeSelectTypeGroupByRow() { return this.selectTypeGroupByRow != default(SelectType); }
		protected internal bool ShouldSerializeAllowRowFiltering() { return this.allowRowFiltering != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeRowFilterMode() { return this.rowFilterMode != default(RowFilterMode); }
		protected internal bool ShouldSerializeAllowRowSummaries() { return this.allowRowSummaries != default(AllowRowSummaries); }
		protected internal bool ShouldSerializeBorderStyleSummaryFooter() { return this.borderStyleSummaryFooter != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeBorderStyleSummaryValue() { return this.borderStyleSummaryValue != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeBorderStyleSummaryFooterCaption() { return this.borderStyleSummaryFooterCaption != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeSummaryFooterCaptionVisible() { return this.summaryFooterCaptionVisible != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeCardSpacing() { return this.cardSpacing != -1; }
		protected internal bool ShouldSerializeRowSelectorWidth() { return this.rowSelectorWidth != -1; }
		protected internal bool ShouldSerializeBorderStyleRowSelector() { return this.borderStyleRowSelector != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeAllowRowLayoutCellSizing() { return this.allowRowLayoutCellSizing != default(RowLayoutSizing); }
		protected internal bool ShouldSerializeAllowRowLayoutLabelSizing() { return this.allowRowLayoutLabelSizing != default(RowLayoutSizing); }
		protected internal bool ShouldSerializeColumnAutoSizeMode() { return this.columnAutoSizeMode != default(ColumnAutoSizeMode); }
		protected internal bool ShouldSerializeCellDisplayStyle() { return this.cellDisplayStyle != default(CellDisplayStyle); }
		protected internal bool ShouldSerializeFixedHeaderIndicator() { return this.fixedHeaderIndicator != default(FixedHeaderIndicator); }
		protected internal bool ShouldSerializeFixedCellSeparatorColor() { return !this.fixedCellSeparatorColor.IsEmpty; }
		protected internal bool ShouldSerializeRowFilterAction() { return this.rowFilterAction != default(RowFilterAction); }
		protected internal bool ShouldSerializeTemplateAddRowSpacingAfter() { return this.templateAddRowSpacingAfter != -1; }
		protected internal bool ShouldSerializeTemplateAddRowSpacingBefore() { return this.templateAddRowSpacingBefore != -1; }
		protected internal bool ShouldSerializeBorderStyleTemplateAddRow() { return this.borderStyleTemplateAddRow != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeMinRowHeight() { return this.minRowHeight != -1; }
		protected internal bool ShouldSerializeShowInkButton() { return this.showInkButton != default(ShowInkButton); }
		protected internal bool ShouldSerializeShowCalculatingText() { return this.showCalculatingText != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeFormulaRowIndexSource() { return this.formulaRowIndexSource != default(FormulaRowIndexSource); }
		protected internal bool ShouldSerializeMergedCellContentArea() { return this.mergedCellContentArea != default(MergedCellContentArea); }
		protected internal bool ShouldSerializeMergedCellStyle() { return this.mergedCellStyle != default(MergedCellStyle); }
		protected internal bool ShouldSerializeColumnSizingArea() { return this.columnSizingArea != default(ColumnSizingArea); }
		protected internal bool ShouldSerializeRowSelectorHeaderStyle() { return this.rowSelectorHeaderStyle != default(RowSelectorHeaderStyle); }
		protected internal bool ShouldSerializeSupportDataErrorInfo() { return this.supportDataErrorInfo != default(SupportDataErrorInfo); }
		protected internal bool ShouldSerializeGroupByRowSpacingBefore() { return this.groupByRowSpacingBefore != -1; }
		protected internal bool ShouldSerializeGroupByRowSpacingAfter() { return this.groupByRowSpacingAfter != -1; }
		protected internal bool ShouldSerializeBorderStyleFilterCell() { return this.borderStyleFilterCell != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeBorderStyleFilterOperator() { return this.borderStyleFilterOperator != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeBorderStyleFilterRow() { return this.borderStyleFilterRow != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeBorderStyleSpecialRowSeparator() { return this.borderStyleSpecialRowSeparator != default(UIElementBorderStyle); }
		protected internal bool ShouldSerializeFilterClearButtonLocation() { return this.filterClearButtonLocation != default(FilterClearButtonLocation); }
		protected internal bool ShouldSerializeFilterEvaluationTrigger() { return this.filterEvaluationTrigger != default(FilterEvaluationTrigger); }
		protected internal bool ShouldSerializeFilterOperandStyle() { return this.filterOperandStyle != default(FilterOperandStyle); }
		protected internal bool ShouldSerializeFilterOperatorDefaultValue() { return this.filterOperatorDefaultValue != default(FilterOperatorDefaultValue); }
		protected internal bool ShouldSerializeFilterOperatorDropDownItems() { return this.filterOperatorDropDownItems != default(FilterOperatorDropDownItems); }
		protected internal bool ShouldSerializeFilterOperatorLocation() { return this.filterOperatorLocation != default(FilterOperatorLocation); }
		protected internal bool ShouldSerializeFilterRowPrompt() { return this.filterRowPrompt != null; }
		protected internal bool ShouldSerializeFilterRowSpacingAfter() { return this.filterRowSpacingAfter != -1; }
		protected internal bool ShouldSerializeFilterRowSpacingBefore() { return this.filterRowSpacingBefore != -1; }
		protected internal bool ShouldSerializeFilterUIType() { return this.filterUIType != default(FilterUIType); }
		protected internal bool ShouldSerializeFixedRowIndicator() { return this.fixedRowIndicator != default(FixedRowIndicator); }
		protected internal bool ShouldSerializeFixedRowsLimit() { return this.fixedRowsLimit != -1; }
		protected internal bool ShouldSerializeFixedRowSortOrder() { return this.fixedRowSortOrder != default(FixedRowSortOrder); }
		protected internal bool ShouldSerializeFixedRowStyle() { return this.fixedRowStyle != default(FixedRowStyle); }
		protected internal bool ShouldSerializeGroupBySummaryDisplayStyle() { return this.groupBySummaryDisplayStyle != default(GroupBySummaryDisplayStyle); }
		protected internal bool ShouldSerializeSequenceFilterRow() { return this.sequenceFilterRow != -1; }
		protected internal bool ShouldSerializeSequenceFixedAddRow() { return this.sequenceFixedAddRow != -1; }
		protected internal bool ShouldSerializeSequenceSummaryRow() { return this.sequenceSummaryRow != -1; }
		protected internal bool ShouldSerializeSpecialRowSeparator() { return this.specialRowSeparator != default(SpecialRowSeparator); }
		protected internal bool ShouldSerializeSpecialRowSeparatorHeight() { return this.specialRowSeparatorHeight != -1; }
		protected internal bool ShouldSerializeSummaryDisplayArea() { return this.summaryDisplayArea != default(SummaryDisplayAreas); }
		protected internal bool ShouldSerializeSummaryFooterSpacingAfter() { return this.summaryFooterSpacingAfter != -1; }
		protected internal bool ShouldSerializeSummaryFooterSpacingBefore() { return this.summaryFooterSpacingBefore != -1; }
		protected internal bool ShouldSerializeTemplateAddRowPrompt() { return this.templateAddRowPrompt != null; }
		protected internal bool ShouldSerializeFilterComparisonType() { return this.filterComparisonType != default(FilterComparisonType); }
		protected internal bool ShouldSerializeGroupByRowExpansionStyle() { return this.groupByRowExpansionStyle != GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick; }
		protected internal bool ShouldSerializeGroupByRowInitialExpansionState() { return this.groupByRowInitialExpansionState != default(GroupByRowInitialExpansionState); }
		protected internal bool ShouldSerializeHeaderStyle() { return this.headerStyle != default(HeaderStyle); }
		protected internal bool ShouldSerializeRowSelectorStyle() { return this.rowSelectorStyle != default(HeaderStyle); }
		protected internal bool ShouldSerializeButtonStyle() { return this.buttonStyle != default(UIElementButtonStyle); }
		protected internal bool ShouldSerializeWrapHeaderText() { return this.wrapHeaderText != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeRowSelectorNumberStyle() { return this.rowSelectorNumberStyle != default(RowSelectorNumberStyle); }
		protected internal bool ShouldSerializeSortComparisonType() { return this.sortComparisonType != default(SortComparisonType); }
		protected internal bool ShouldSerializeHeaderPlacement() { return this.headerPlacement != default(HeaderPlacement); }
		protected internal bool ShouldSerializeInvalidValueBehavior() { return this.invalidValueBehavior != default(InvalidValueBehavior); }
		protected internal bool ShouldSerializeRowLayoutCellNavigationVertical() { return this.rowLayoutCellNavigationVertical != default(RowLayoutCellNavigation); }
		protected internal bool ShouldSerializeAllowMultiCellOperations() { return this.allowMultiCellOperations != default(AllowMultiCellOperation); }
		protected internal bool ShouldSerializeMultiCellSelectionMode() { return this.multiCellSelectionMode != default(MultiCellSelectionMode); }
		protected internal bool ShouldSerializeAllowRowLayoutColMoving() { return this.allowRowLayoutColMoving != default(Infragistics.Win.Layout.GridBagLayoutAllowMoving); }
		protected internal bool ShouldSerializeAllowRowLayoutCellSpanSizing() { return this.allowRowLayoutCellSpanSizing != default(Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing); }
		protected internal bool ShouldSerializeAllowRowLayoutLabelSpanSizing() { return this.allowRowLayoutLabelSpanSizing != default(Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing); }
		protected internal bool ShouldSerializeRowEditTemplateUIType() { return this.rowEditTemplateUIType != default(RowEditTemplateUIType); }
		protected internal bool ShouldSerializeColumnHeaderTextOrientation() { return this.columnHeaderTextOrientation != null; }
		protected internal bool ShouldSerializeGroupHeaderTextOrientation() { return this.groupHeaderTextOrientation != null; }
		protected internal bool ShouldSerializeRowEditTemplateRowSelectorImage() { return this.rowEditTemplateRowSelectorImage != null; }
		protected internal bool ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing() { return this.reserveSortIndicatorSpaceWhenAutoSizing != default(ReserveSortIndicatorSpaceWhenAutoSizing); }
		protected internal bool ShouldSerializeFixHeadersOnRight() { return this.fixHeadersOnRight != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeHeaderCheckBoxVisibility() { return this.headerCheckBoxVisibility != default(HeaderCheckBoxVisibility); }
		protected internal bool ShouldSerializeHeaderCheckBoxAlignment() { return this.headerCheckBoxAlignment != default(Infragistics.Win.UltraWinGrid.HeaderCheckBoxAlignment); }
		protected internal bool ShouldSerializeHeaderCheckBoxSynchronization() { return this.headerCheckBoxSynchronization != default(HeaderCheckBoxSynchronization); }
		protected internal bool ShouldSerializeDragDropIndicatorSettings() { return this.dragDropIndicatorSettings != null; }
		protected internal bool ShouldSerializeActiveCellBorderThickness() { return this.activeCellBorderThickness != 1; }
		protected internal bool ShouldSerializeFilterOperandDropDownItems() { return this.filterOperandDropDownItems != default(FilterOperandDropDownItems); }
		protected internal bool ShouldSerializeActiveAppearancesEnabled() { return this.activeAppearancesEnabled != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeSelectedAppearancesEnabled() { return this.selectedAppearancesEnabled != default(DefaultableBoolean); }
		protected internal bool ShouldSerializeAddRowEditNotificationInterface() { return this.addRowEditNotificationInterface != default(AddRowEditNotificationInterface); }

		/// Writes the key, the tag and every setting that differs from its default, under its property id.
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( !string.IsNullOrEmpty( this.Key ) )
				Utils.SerializeProperty( info, "Key", this.Key );
			this.SerializeTag( info );
			if ( this.ShouldSerializeAllowAddNew() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowAddNew, this.allowAddNew );
			if ( this.ShouldSerializeAllowColMoving() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowColMoving, this.allowColMoving );
			if ( this.ShouldSerializeAllowColSizing() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowColSizing, this.allowColSizing );
			if ( this.ShouldSerializeAllowColSwapping() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowColSwapping, this.allowColSwapping );
			if ( this.ShouldSerializeAllowDelete() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowDelete, this.allowDelete );
			if ( this.ShouldSerializeAllowGroupMoving() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowGroupMoving, this.allowGroupMoving );
			if ( this.ShouldSerializeAllowGroupSwapping() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowGroupSwapping, this.allowGroupSwapping );
			if ( this.ShouldSerializeAllowUpdate() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowUpdate, this.allowUpdate );
			if ( this.ShouldSerializeBorderStyleRow() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleRow, this.borderStyleRow );
			if ( this.ShouldSerializeBorderStyleCell() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleCell, this.borderStyleCell );
			if ( this.ShouldSerializeBorderStyleCardArea() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleCardArea, this.borderStyleCardArea );
			if ( this.ShouldSerializeBorderStyleHeader() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleHeader, this.borderStyleHeader );
			if ( this.ShouldSerializeCellClickAction() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.CellClickAction, this.cellClickAction );
			if ( this.ShouldSerializeCellMultiLine() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.CellMultiLine, this.cellMultiLine );
			if ( this.ShouldSerializeCellPadding() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.CellPadding, this.cellPadding );
			if ( this.ShouldSerializeCellSpacing() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.CellSpacing, this.cellSpacing );
			if ( this.ShouldSerializeDefaultColWidth() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.DefaultColWidth, this.defaultColWidth );
			if ( this.ShouldSerializeDefaultRowHeight() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.DefaultRowHeight, this.defaultRowHeight );
			if ( this.ShouldSerializeExpansionIndicator() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.ExpansionIndicator, this.expansionIndicator );
			if ( this.ShouldSerializeHeaderClickAction() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.HeaderClickAction, this.headerClickAction );
			if ( this.ShouldSerializeMaxSelectedCells() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.MaxSelectedCells, this.maxSelectedCells );
			if ( this.ShouldSerializeMaxSelectedRows() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.MaxSelectedRows, this.maxSelectedRows );
			if ( this.ShouldSerializeNullText() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.NullText, this.nullText );
			if ( this.ShouldSerializeRowSelectors() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowSelectors, this.rowSelectors );
			if ( this.ShouldSerializeRowSizing() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowSizing, this.rowSizing );
			if ( this.ShouldSerializeRowSizingArea() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowSizingArea, this.rowSizingArea );
			if ( this.ShouldSerializeRowSizingAutoMaxLines() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowSizingAutoMaxLines, this.rowSizingAutoMaxLines );
			if ( this.ShouldSerializeRowSpacingBefore() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowSpacingBefore, this.rowSpacingBefore );
			if ( this.ShouldSerializeRowSpacingAfter() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowSpacingAfter, this.rowSpacingAfter );
			if ( this.ShouldSerializeSelectTypeCell() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SelectTypeCell, this.selectTypeCell );
			if ( this.ShouldSerializeSelectTypeCol() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SelectTypeCol, this.selectTypeCol );
			if ( this.ShouldSerializeSelectTypeRow() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SelectTypeRow, this.selectTypeRow );
			if ( this.ShouldSerializeTipStyleCell() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.TipStyleCell, this.tipStyleCell );
			if ( this.ShouldSerializeTipStyleHeader() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.TipStyleHeader, this.tipStyleHeader );
			if ( this.ShouldSerializeTipStyleRowConnector() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.TipStyleRowConnector, this.tipStyleRowConnector );
			if ( this.ShouldSerializeTipStyleScroll() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.TipStyleScroll, this.tipStyleScroll );
			if ( this.ShouldSerializeGroupByRowDescriptionMask() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.GroupByRowDescriptionMask, this.groupByRowDescriptionMask );
			if ( this.ShouldSerializeGroupByRowPadding() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.GroupByRowPadding, this.groupByRowPadding );
			if ( this.ShouldSerializeGroupByColumnsHidden() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.GroupByColumnsHidden, this.groupByColumnsHidden );
			if ( this.ShouldSerializeAllowGroupBy() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowGroupBy, this.allowGroupBy );
			if ( this.ShouldSerializeSelectTypeGroupByRow() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SelectTypeGroupByRow, this.selectTypeGroupByRow );
			if ( this.ShouldSerializeAllowRowFiltering() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowRowFiltering, this.allowRowFiltering );
			if ( this.ShouldSerializeRowFilterMode() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowFilterMode, this.rowFilterMode );
			if ( this.ShouldSerializeAllowRowSummaries() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowRowSummaries, this.allowRowSummaries );
			if ( this.ShouldSerializeBorderStyleSummaryFooter() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleSummaryFooter, this.borderStyleSummaryFooter );
			if ( this.ShouldSerializeBorderStyleSummaryValue() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleSummaryValue, this.borderStyleSummaryValue );
			if ( this.ShouldSerializeBorderStyleSummaryFooterCaption() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleSummaryFooterCaption, this.borderStyleSummaryFooterCaption );
			if ( this.ShouldSerializeSummaryFooterCaptionVisible() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SummaryFooterCaptionVisible, this.summaryFooterCaptionVisible );
			if ( this.ShouldSerializeCardSpacing() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.CardSpacing, this.cardSpacing );
			if ( this.ShouldSerializeRowSelectorWidth() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowSelectorWidth, this.rowSelectorWidth );
			if ( this.ShouldSerializeBorderStyleRowSelector() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleRowSelector, this.borderStyleRowSelector );
			if ( this.ShouldSerializeAllowRowLayoutCellSizing() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowRowLayoutCellSizing, this.allowRowLayoutCellSizing );
			if ( this.ShouldSerializeAllowRowLayoutLabelSizing() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowRowLayoutLabelSizing, this.allowRowLayoutLabelSizing );
			if ( this.ShouldSerializeColumnAutoSizeMode() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.ColumnAutoSizeMode, this.columnAutoSizeMode );
			if ( this.ShouldSerializeCellDisplayStyle() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.CellDisplayStyle, this.cellDisplayStyle );
			if ( this.ShouldSerializeFixedHeaderIndicator() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FixedHeaderIndicator, this.fixedHeaderIndicator );
			if ( this.ShouldSerializeFixedCellSeparatorColor() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FixedCellSeparatorColor, this.fixedCellSeparatorColor );
			if ( this.ShouldSerializeRowFilterAction() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowFilterAction, this.rowFilterAction );
			if ( this.ShouldSerializeTemplateAddRowSpacingAfter() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.TemplateAddRowSpacingAfter, this.templateAddRowSpacingAfter );
			if ( this.ShouldSerializeTemplateAddRowSpacingBefore() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.TemplateAddRowSpacingBefore, this.templateAddRowSpacingBefore );
			if ( this.ShouldSerializeBorderStyleTemplateAddRow() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleTemplateAddRow, this.borderStyleTemplateAddRow );
			if ( this.ShouldSerializeMinRowHeight() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.MinRowHeight, this.minRowHeight );
			if ( this.ShouldSerializeShowInkButton() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.ShowInkButton, this.showInkButton );
			if ( this.ShouldSerializeShowCalculatingText() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.ShowCalculatingText, this.showCalculatingText );
			if ( this.ShouldSerializeFormulaRowIndexSource() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FormulaRowIndexSource, this.formulaRowIndexSource );
			if ( this.ShouldSerializeMergedCellContentArea() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.MergedCellContentArea, this.mergedCellContentArea );
			if ( this.ShouldSerializeMergedCellStyle() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.MergedCellStyle, this.mergedCellStyle );
			if ( this.ShouldSerializeColumnSizingArea() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.ColumnSizingArea, this.columnSizingArea );
			if ( this.ShouldSerializeRowSelectorHeaderStyle() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowSelectorHeaderStyle, this.rowSelectorHeaderStyle );
			if ( this.ShouldSerializeSupportDataErrorInfo() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SupportDataErrorInfo, this.supportDataErrorInfo );
			if ( this.ShouldSerializeGroupByRowSpacingBefore() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.GroupByRowSpacingBefore, this.groupByRowSpacingBefore );
			if ( this.ShouldSerializeGroupByRowSpacingAfter() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.GroupByRowSpacingAfter, this.groupByRowSpacingAfter );
			if ( this.ShouldSerializeBorderStyleFilterCell() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleFilterCell, this.borderStyleFilterCell );
			if ( this.ShouldSerializeBorderStyleFilterOperator() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleFilterOperator, this.borderStyleFilterOperator );
			if ( this.ShouldSerializeBorderStyleFilterRow() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleFilterRow, this.borderStyleFilterRow );
			if ( this.ShouldSerializeBorderStyleSpecialRowSeparator() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.BorderStyleSpecialRowSeparator, this.borderStyleSpecialRowSeparator );
			if ( this.ShouldSerializeFilterClearButtonLocation() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FilterClearButtonLocation, this.filterClearButtonLocation );
			if ( this.ShouldSerializeFilterEvaluationTrigger() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FilterEvaluationTrigger, this.filterEvaluationTrigger );
			if ( this.ShouldSerializeFilterOperandStyle() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FilterOperandStyle, this.filterOperandStyle );
			if ( this.ShouldSerializeFilterOperatorDefaultValue() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FilterOperatorDefaultValue, this.filterOperatorDefaultValue );
			if ( this.ShouldSerializeFilterOperatorDropDownItems() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FilterOperatorDropDownItems, this.filterOperatorDropDownItems );
			if ( this.ShouldSerializeFilterOperatorLocation() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FilterOperatorLocation, this.filterOperatorLocation );
			if ( this.ShouldSerializeFilterRowPrompt() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FilterRowPrompt, this.filterRowPrompt );
			if ( this.ShouldSerializeFilterRowSpacingAfter() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FilterRowSpacingAfter, this.filterRowSpacingAfter );
			if ( this.ShouldSerializeFilterRowSpacingBefore() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FilterRowSpacingBefore, this.filterRowSpacingBefore );
			if ( this.ShouldSerializeFilterUIType() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FilterUIType, this.filterUIType );
			if ( this.ShouldSerializeFixedRowIndicator() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FixedRowIndicator, this.fixedRowIndicator );
			if ( this.ShouldSerializeFixedRowsLimit() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FixedRowsLimit, this.fixedRowsLimit );
			if ( this.ShouldSerializeFixedRowSortOrder() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FixedRowSortOrder, this.fixedRowSortOrder );
			if ( this.ShouldSerializeFixedRowStyle() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FixedRowStyle, this.fixedRowStyle );
			if ( this.ShouldSerializeGroupBySummaryDisplayStyle() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.GroupBySummaryDisplayStyle, this.groupBySummaryDisplayStyle );
			if ( this.ShouldSerializeSequenceFilterRow() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SequenceFilterRow, this.sequenceFilterRow );
			if ( this.ShouldSerializeSequenceFixedAddRow() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SequenceFixedAddRow, this.sequenceFixedAddRow );
			if ( this.ShouldSerializeSequenceSummaryRow() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SequenceSummaryRow, this.sequenceSummaryRow );
			if ( this.ShouldSerializeSpecialRowSeparator() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SpecialRowSeparator, this.specialRowSeparator );
			if ( this.ShouldSerializeSpecialRowSeparatorHeight() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SpecialRowSeparatorHeight, this.specialRowSeparatorHeight );
			if ( this.ShouldSerializeSummaryDisplayArea() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SummaryDisplayArea, this.summaryDisplayArea );
			if ( this.ShouldSerializeSummaryFooterSpacingAfter() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SummaryFooterSpacingAfter, this.summaryFooterSpacingAfter );
			if ( this.ShouldSerializeSummaryFooterSpacingBefore() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SummaryFooterSpacingBefore, this.summaryFooterSpacingBefore );
			if ( this.ShouldSerializeTemplateAddRowPrompt() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.TemplateAddRowPrompt, this.templateAddRowPrompt );
			if ( this.ShouldSerializeFilterComparisonType() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FilterComparisonType, this.filterComparisonType );
			if ( this.ShouldSerializeGroupByRowExpansionStyle() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.GroupByRowExpansionStyle, this.groupByRowExpansionStyle );
			if ( this.ShouldSerializeGroupByRowInitialExpansionState() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.GroupByRowInitialExpansionState, this.groupByRowInitialExpansionState );
			if ( this.ShouldSerializeHeaderStyle() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.HeaderStyle, this.headerStyle );
			if ( this.ShouldSerializeRowSelectorStyle() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowSelectorStyle, this.rowSelectorStyle );
			if ( this.ShouldSerializeButtonStyle() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.ButtonStyle, this.buttonStyle );
			if ( this.ShouldSerializeWrapHeaderText() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.WrapHeaderText, this.wrapHeaderText );
			if ( this.ShouldSerializeRowSelectorNumberStyle() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowSelectorNumberStyle, this.rowSelectorNumberStyle );
			if ( this.ShouldSerializeSortComparisonType() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SortComparisonType, this.sortComparisonType );
			if ( this.ShouldSerializeHeaderPlacement() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.HeaderPlacement, this.headerPlacement );
			if ( this.ShouldSerializeInvalidValueBehavior() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.InvalidValueBehavior, this.invalidValueBehavior );
			if ( this.ShouldSerializeRowLayoutCellNavigationVertical() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowLayoutCellNavigationVertical, this.rowLayoutCellNavigationVertical );
			if ( this.ShouldSerializeAllowMultiCellOperations() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowMultiCellOperations, this.allowMultiCellOperations );
			if ( this.ShouldSerializeMultiCellSelectionMode() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.MultiCellSelectionMode, this.multiCellSelectionMode );
			if ( this.ShouldSerializeAllowRowLayoutColMoving() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowRowLayoutColMoving, this.allowRowLayoutColMoving );
			if ( this.ShouldSerializeAllowRowLayoutCellSpanSizing() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowRowLayoutCellSpanSizing, this.allowRowLayoutCellSpanSizing );
			if ( this.ShouldSerializeAllowRowLayoutLabelSpanSizing() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AllowRowLayoutLabelSpanSizing, this.allowRowLayoutLabelSpanSizing );
			if ( this.ShouldSerializeRowEditTemplateUIType() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowEditTemplateUIType, this.rowEditTemplateUIType );
			if ( this.ShouldSerializeColumnHeaderTextOrientation() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.ColumnHeaderTextOrientation, this.columnHeaderTextOrientation );
			if ( this.ShouldSerializeGroupHeaderTextOrientation() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.GroupHeaderTextOrientation, this.groupHeaderTextOrientation );
			if ( this.ShouldSerializeRowEditTemplateRowSelectorImage() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.RowEditTemplateRowSelectorImage, this.rowEditTemplateRowSelectorImage );
			if ( this.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.ReserveSortIndicatorSpaceWhenAutoSizing, this.reserveSortIndicatorSpaceWhenAutoSizing );
			if ( this.ShouldSerializeFixHeadersOnRight() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FixHeadersOnRight, this.fixHeadersOnRight );
			if ( this.ShouldSerializeHeaderCheckBoxVisibility() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.HeaderCheckBoxVisibility, this.headerCheckBoxVisibility );
			if ( this.ShouldSerializeHeaderCheckBoxAlignment() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.HeaderCheckBoxAlignment, this.headerCheckBoxAlignment );
			if ( this.ShouldSerializeHeaderCheckBoxSynchronization() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.HeaderCheckBoxSynchronization, this.headerCheckBoxSynchronization );
			if ( this.ShouldSerializeActiveCellBorderThickness() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.ActiveCellBorderThickness, this.activeCellBorderThickness );
			if ( this.ShouldSerializeFilterOperandDropDownItems() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.FilterOperandDropDownItems, this.filterOperandDropDownItems );
			if ( this.ShouldSerializeActiveAppearancesEnabled() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.ActiveAppearancesEnabled, this.activeAppearancesEnabled );
			if ( this.ShouldSerializeSelectedAppearancesEnabled() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.SelectedAppearancesEnabled, this.selectedAppearancesEnabled );
			if ( this.ShouldSerializeAddRowEditNotificationInterface() )
				Utils.SerializeProperty( info, UltraGridOverridePropertyIds.AddRowEditNotificationInterface, this.addRowEditNotificationInterface );
		}
	}
}

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridOverride
	{
		internal void InitLayout( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// Takes over every setting of another override (read from a layout file).
		internal void InitializeFrom( UltraGridOverride source )
		{
			foreach ( System.Reflection.FieldInfo field in typeof( UltraGridOverride ).GetFields( System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly ) )
			{
				Type t = field.FieldType;
				if ( field.Name != "layout" && ( t.IsEnum || t.IsPrimitive || t == typeof( string ) || t == typeof( Color ) ) )
					field.SetValue( this, field.GetValue( source ) );
			}
			this.Changed();
		}
	}
}
