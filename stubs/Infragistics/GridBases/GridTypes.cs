// Stand-in for the parts of Infragistics.Win.UltraWinGrid that the first commit's UltraWinGrid parts (UltraGridLayout, UltraGridBand,
// UltraGridColumn, UltraGridOverride) names and the app does not: the override and column setting enums, the
// interfaces those classes implement, and the grid-internal helpers their code calls.
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	public enum AddRowEditNotificationInterface { Default, IEditableObject, ICancelAddNew, IEditableObjectAndICancelAddNew }
	public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }
	public enum AllowColSizing { Default, None, Free, Synchronized }
	public enum AllowColSwapping { Default, NotAllowed, WithinBand, WithinGroup }
	public enum AllowGroupMoving { Default, NotAllowed, WithinBand }
	public enum AllowGroupSwapping { Default, NotAllowed, WithinBand }
	public enum AllowMultiCellOperation { Default = 0, None = 1, Copy = 2, Cut = 4, Delete = 8, Paste = 16, Undo = 32, Redo = 64 }
	public enum AllowRowSummaries { Default, False, True, SingleSummary, BasedOnDataType }
	public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }
	public enum Case { Unchanged, Upper, Lower }
	public enum CellDisplayStyle { Default, FullEditorDisplay, FormattedText, PlainText }
	public enum ColumnSizingArea { Default, HeadersOnly, CellsOnly, EntireColumn }
	public enum FilterClearButtonLocation { Default, Hidden, Row, Cell, RowAndCell }
	public enum FilterComparisonType { Default, CaseSensitive, CaseInsensitive }
	public enum FilterEvaluationTrigger { Default, OnCellValueChange, OnLeaveCell, OnLeaveRow, OnEnterKey, OnEnterKeyOrLeaveCell, OnEnterKeyOrLeaveRow }
	[Flags]
	public enum FilterOperandDropDownItems { Default = 0, All = 1, Blanks = 2, NonBlanks = 4, Custom = 8, CellValues = 16, Errors = 32, NonErrors = 64, ShowNone = 128 }
	public enum FilterOperandStyle { Default, None, Disabled, Edit, DropDownList, Combo, FilterUIProvider }
	public enum FilterOperatorDefaultValue { Default, Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo, Like, Contains, StartsWith }
	[Flags]
	public enum FilterOperatorDropDownItems { Default = 0, Equals = 1, NotEquals = 2, LessThan = 4, LessThanOrEqualTo = 8, GreaterThan = 16, GreaterThanOrEqualTo = 32, Like = 64, Contains = 128, StartsWith = 256 }
	public enum FilterOperatorLocation { Default, WithOperand, AboveOperand, Hidden }
	public enum FilterUIType { Default, HeaderIcons, FilterRow }
	public enum FixedHeaderIndicator { Default, None, Button, InSwapDropDown }
	public enum FixedRowIndicator { Default, None, Button }
	public enum FixedRowSortOrder { Default, Sorted, FixOrder }
	public enum FixedRowStyle { Default, Top, Bottom }
	public enum FormulaRowIndexSource { Default, ListIndex, RowIndex, VisibleIndex }
	public enum GroupByMode { Default, Value, Text, Date, FirstCharacter, Hour, Minute, Month, Quarter, Year }
	public enum GroupByRowExpansionStyle { Default, ExpansionIndicator, DoubleClick, ExpansionIndicatorAndDoubleClick, Disabled }
	public enum GroupByRowInitialExpansionState { Default, Collapsed, Expanded }
	public enum GroupBySummaryDisplayStyle { Default, Text, SummaryCells, SummaryCellsAlwaysBelowDescription }
	public enum HeaderCheckBoxAlignment { Default, Left, Right, Center, Top, Bottom }
	public enum HeaderCheckBoxSynchronization { Default, None, Band, RowsCollection }
	public enum HeaderCheckBoxVisibility { Default, Never, Always, WhenUsingCheckEditor }
	public enum HeaderPlacement { Default, RepeatOnBreak, FixedOnTop, OncePerRowIsland, OncePerGroupedRowIsland }
	public enum InvalidValueBehavior { Default, RevertValue, RetainValueAndFocus, RevertValueAndRetainFocus }
	public enum MergedCellContentArea { Default, VirtualRect, VisibleRect }
	public enum MergedCellEvaluationType { Default, MergeSameValue, MergeSameText }
	public enum MergedCellStyle { Default, Never, Always, OnlyWhenSorted }
	public enum MultiCellSelectionMode { Default, Standard, Snaking }
	public enum Nullable { Automatic, Null, EmptyString, Nothing, Disallow }
	public enum ReserveSortIndicatorSpaceWhenAutoSizing { Default, Never, OnlyWhenSorted, Always }
	public enum RowEditTemplateUIType { Default, None, OnDoubleClickRow, RowSelectorImage, OnEnterEditMode }
	public enum RowFilterAction { Default, HideFilteredOutRows, DisableFilteredOutRows, AppearancesOnly }
	public enum RowFilterMode { Default, AllRowsInBand, SiblingRowsOnly }
	public enum RowLayoutCellNavigation { Default, Snaking, Adjacent }
	public enum RowLayoutSizing { Default, None, Horizontal, Vertical, Both }
	public enum RowSelectorHeaderStyle { Default, None, ExtendFirstColumn, SeparateElement, ColumnChooserButton }
	public enum RowSelectorNumberStyle { Default, None, DataRowIndex, RowIndex, VisibleIndex, ListIndex }
	public enum RowSizing { Default, Fixed, Free, Sychronized, AutoFixed, AutoFree }
	public enum RowSizingArea { Default, RowSelectorsOnly, RowBordersOnly, EntireRow }
	public enum ShowExpansionIndicator { Default, Always, Never, CheckOnExpand, CheckOnDisplay }
	public enum ShowInkButton { Default, Never, Always, WhenInkAvailable }
	public enum SortComparisonType { Default, CaseSensitive, CaseInsensitive }
	public enum SortIndicator { None, Ascending, Descending, Disabled }
	public enum SpecialRowSeparator { Default = 0, None = 1, FilterRow = 2, SummaryRow = 4, TemplateAddRow = 8, FixedRows = 16, All = 30 }
	[Flags]
	public enum SummaryDisplayAreas { Default = 0, None = 1, Top = 2, Bottom = 4, TopFixed = 8, BottomFixed = 16, InGroupByRows = 32, GroupByRowsFooter = 64, RootRowsFootersOnly = 128 }
	public enum SupportDataErrorInfo { Default, None, RowsOnly, CellsOnly, RowsAndCells }
	public enum TipStyle { Default, Show, Hide }
	[Flags]
	public enum XsdConstraintFlags { None = 0, Enumeration = 1, FixedValue = 2, MaxExclusive = 4, MaxInclusive = 8, MaxLength = 16, MinExclusive = 32, MinInclusive = 64, MinLength = 128, Nullable = 256, Pattern = 512 }
	public enum GridRowType { DataRow, GroupByRow }
	public enum CardStyle { Default, MergedLabels, StandardLabels, VariableHeight, Compressed }
	public enum RowLayoutStyle { None, ColumnLayout, GroupLayout }
	/// <summary>
	/// Only the two row-layout resize ids exist here, whereas the Infragistics GridEventIds enum
	/// lists ids for the grid's many events.
	/// </summary>
	public enum GridEventIds { BeforeRowLayoutItemResized, AfterRowLayoutItemResized }

	public interface IProvideRowLayoutColumnInfo
	{
		UltraGridBand Band { get; }
		Infragistics.Win.Layout.ILayoutItem ContentLayoutItem { get; }
		HeaderBase Header { get; }
		Infragistics.Win.Layout.IGridBagConstraint HeaderConstraint { get; }
		Infragistics.Win.Layout.ILayoutItem HeaderLayoutItem { get; }
		Size MinimumHeaderSize { get; }
		Size MinimumSize { get; }
		Size PreferredHeaderSize { get; }
		Size PreferredSize { get; }
		Infragistics.Win.Layout.ILayoutItem ResizeLayoutItem { get; }
		RowLayoutColumnInfo RowLayoutColumnInfo { get; }
	}

	/// <summary>
	/// These interfaces declare no members in this stub, so a class that lists them has nothing to
	/// implement, while the Infragistics interfaces of these names declare members.
	/// </summary>
	public interface ISelectionStrategyProvider { }
	public interface IValueListsCollectionProvider { }
	public interface IEditType { }
	public interface IGroupByEvaluator { }
	public interface IMergedCellEvaluator { }
	internal interface IRowCallback { bool ProcessRow( UltraGridRow row ); }
	internal interface IRowsCollectionCallback { bool ProcessRowsCollection( RowsCollection rows ); }
}

namespace Infragistics.Win
{
	public enum UIElementButtonStyle { Default, Flat, Button, Button3D, PopupSoft, Office2007ScrollbarButton }
	public enum HeaderStyle { Default, Standard, XPThemed, WindowsXPCommand, Office2007 }
	/// <summary>
	/// These Infragistics.Win interfaces are also empty here, unlike the library's versions, which
	/// declare members for presets, image lists and value appearances.
	/// </summary>
	public interface ISupportPresets { }
	public interface IImageListProvider { }
	public interface IValueAppearance { }
	public interface IProvidesEmbeddableEditor { EmbeddableEditorBase Editor { get; } }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum MaskMode { Raw, IncludeLiterals, IncludePromptChars, IncludeBoth, IncludeLiteralsWithPadding }
}
