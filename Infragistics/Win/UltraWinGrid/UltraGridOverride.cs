#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Runtime;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;

using Infragistics;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;


#endregion

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Object that stores overrideable properties.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>UltraGridOverride</b> object is used to store settings that can be overridden by the display-specific aspect of the control, i.e., the band layout and/or the specific row. It is actually a holder for control level defaults  that can be overridden by the <b>OverrideBase</b> object  at the band level. </p>
	/// <p class="note"><b>Note: </b>You can also set the <b>Override</b> property of the <b>EditorWithText</b> object to an instance derived from the <b>UltraGridOverrides</b>. The properties of this class specifically control the display and behavior of the grid embedded in the dropdown list of the EditorWithText object bound to the cell. In this context, the properties of the <b>Override</b> object are referred to as <b>General Overrides</b>. General Overrides are not affected by the layout of the UltraWinGrid.  You can indirectly access the UltraGridOverrides object's properties through the  objects' Override property.</p>
	/// </remarks>
	public partial class UltraGridOverride : Infragistics.Shared.KeyedSubObjectBase,
		ISelectionStrategyProvider, ISerializable
		, ISupportPresets
	{
		#region Deserialize Constructor

		/// <summary>
		/// Protected Constructor. Used when the object needs to be deserialized from the binary serialization stream.
		/// </summary>
		protected UltraGridOverride( SerializationInfo info, StreamingContext context ) 
		{
			// we need to reset these to -1, since they are ints that can't take null as the default
			// and if any were serialized, they need to be set first
			//
			this.groupByRowPadding			  =-1;
			// Enum fields in this block start at their Default member. This is the enum
			// counterpart of the -1 used for the int fields.
			this.filterOperatorDropDownItems  =FilterOperatorDropDownItems.Default;
			this.filterRowSpacingAfter        =-1;
			this.filterRowSpacingBefore       =-1;
			this.fixedRowsLimit               =-1;
			this.sequenceFilterRow            =-1;
			this.sequenceFixedAddRow          =-1;
			this.sequenceSummaryRow           =-1;
			this.specialRowSeparator          =SpecialRowSeparator.Default;
			this.specialRowSeparatorHeight    =-1;
			this.summaryDisplayArea           =SummaryDisplayAreas.Default;
			this.summaryFooterSpacingAfter    =-1;
			this.summaryFooterSpacingBefore   =-1;
			// Unlike its neighbours, this field starts at a concrete style rather than a Default
			// member. If Reset leaves it untouched and the stream has no entry for it, the object
			// keeps this style.
			this.groupByRowExpansionStyle     = GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick;
			this.allowMultiCellOperations	  = AllowMultiCellOperation.Default;
			this.rowEditTemplateUIType = RowEditTemplateUIType.Default;
			// The border thickness starts at 1 rather than -1. If neither Reset nor the stream
			// changes it, 1 is the value the object ends up with.
			this.activeCellBorderThickness = 1;
			
			this.filterOperandDropDownItems = FilterOperandDropDownItems.Default;

			// Order matters here. The presets above run first, then Reset, and only then are
			// stream values applied. Every entry found in the stream overwrites what Reset left. A
			// property with no entry in the stream keeps its value after Reset.
			this.Reset( );

			// Reset to indicate that this is not initialized.
			//
			this.layout				  = null;
    
			// Now deserialize the appearance objects.
			//
			SerializationEntry entryContainer					= default(SerializationEntry);
			// -1 is only a starting value. Every holder entry replaces it with the parsed name
			// before it is compared against the array bounds.
			System.Int32 index								    = -1;

			// This variable is reused on every pass. Each holder entry assigns it before the null
			// check, so a value from an earlier entry is never stored by mistake.
			AppearanceHolder appearanceHolder			= null;
			
			// Entries are visited one at a time in the order the enumerator yields them. Each case
			// sets an independent value, so the visiting order does not change the result.
			SerializationInfoEnumerator iter					= info.GetEnumerator();

			//Now look for the array and deserialize each one onto the Appearances array
			//
			while ( iter.MoveNext() )
			{
				entryContainer = iter.Current;

				// Appearance holders are recognised by their runtime type, not by name. This test
				// must stay ahead of the name switch, or holder entries would be treated as
				// unknown names and lost.
				if ( entryContainer.ObjectType == typeof(AppearanceHolder) )
				{
					// An appearance holder's entry name is its slot index written as a decimal
					// string. For example, "3" goes to slot 3. Int32.Parse throws if the name is
					// not a number or is outside the Int32 range, and that aborts the whole
					// constructor.
					index			= System.Int32.Parse( entryContainer.Name );

					// null is passed as the fallback, and the check below keeps a null result out
					// of the array.
					appearanceHolder = ( AppearanceHolder )Utils.DeserializeProperty( entryContainer,
						typeof( AppearanceHolder ),
						null );

					// A null holder or an out-of-range index is dropped silently. With an array of
					// length 10, an index of 10 or -1 is ignored and that slot keeps the holder it
					// already had.
					if ( appearanceHolder != null &&
						index >= 0 && 
						index < this.AppearanceHolders.Length )
					{
						// This overwrites whatever holder occupied that slot before this entry was
						// read.
						this.AppearanceHolders[ index ] = appearanceHolder;
					}
					// This skips the name switch, so a holder entry is never also read as a plain
					// property.
					continue;
				}

				// Names with no matching case fall out of the switch and are ignored, so an
				// unrecognised entry is skipped without error.
				string name = entryContainer.Name;
				
				switch (name)
				{
					case "Key":
						// Key goes through the property, with the key already in place passed as
						// the third argument.
						this.Key = (string) Utils.DeserializeProperty(entryContainer, typeof(string), this.Key);
						break;

					case "Tag" :
						// Tag is the only entry read by its own helper rather than through a typed
						// DeserializeProperty call.
						this.DeserializeTag(entryContainer);
						break;

					// As case labels, the UltraGridOverridePropertyIds members must be
					// compile-time constant strings. An entry is applied only when its name
					// matches one of them exactly, including letter case.
					case UltraGridOverridePropertyIds.AllowAddNew:
						// This case and the ones down to SelectTypeGroupByRow assign through the
						// public properties, so whatever those setters do also runs during
						// deserialization.
						this.AllowAddNew = (AllowAddNew) Utils.DeserializeProperty(entryContainer, typeof(AllowAddNew), this.AllowAddNew);
						break;

					case UltraGridOverridePropertyIds.AllowColMoving:
						this.AllowColMoving = (AllowColMoving) Utils.DeserializeProperty(entryContainer, typeof(AllowColMoving), this.AllowColMoving);
						break;

					case UltraGridOverridePropertyIds.AllowColSizing:
						this.AllowColSizing = (AllowColSizing) Utils.DeserializeProperty(entryContainer, typeof(AllowColSizing), this.AllowColSizing);
						break;

					case UltraGridOverridePropertyIds.AllowColSwapping:
						this.AllowColSwapping = (AllowColSwapping) Utils.DeserializeProperty(entryContainer, typeof(AllowColSwapping), this.AllowColSwapping);
						break;

					case UltraGridOverridePropertyIds.AllowDelete:
						this.AllowDelete = (DefaultableBoolean) Utils.DeserializeProperty(entryContainer, typeof(DefaultableBoolean), this.AllowDelete);
						break;

					case UltraGridOverridePropertyIds.AllowGroupMoving:
						this.AllowGroupMoving = (AllowGroupMoving) Utils.DeserializeProperty(entryContainer, typeof(AllowGroupMoving), this.AllowGroupMoving);
						break;

					case UltraGridOverridePropertyIds.AllowGroupSwapping:
						this.AllowGroupSwapping = (AllowGroupSwapping) Utils.DeserializeProperty(entryContainer, typeof(AllowGroupSwapping), this.AllowGroupSwapping);
						break;

					case UltraGridOverridePropertyIds.AllowUpdate:
						this.AllowUpdate = (DefaultableBoolean) Utils.DeserializeProperty(entryContainer, typeof(DefaultableBoolean), this.AllowUpdate);
						break;

					case UltraGridOverridePropertyIds.BorderStyleRow:
						this.BorderStyleRow = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.BorderStyleRow);
						break;

					case UltraGridOverridePropertyIds.BorderStyleCell:
						this.BorderStyleCell = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.BorderStyleCell);
						break;

					case UltraGridOverridePropertyIds.BorderStyleCardArea:
						this.BorderStyleCardArea = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.BorderStyleCardArea);
						break;

					case UltraGridOverridePropertyIds.BorderStyleHeader:
						this.BorderStyleHeader = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.BorderStyleHeader);
						break;

					case UltraGridOverridePropertyIds.CellClickAction:
						this.CellClickAction = (CellClickAction) Utils.DeserializeProperty(entryContainer, typeof(CellClickAction), this.CellClickAction);
						break;

					case UltraGridOverridePropertyIds.CellMultiLine:
						this.CellMultiLine = (DefaultableBoolean) Utils.DeserializeProperty(entryContainer, typeof(DefaultableBoolean), this.CellMultiLine);
						break;

					case UltraGridOverridePropertyIds.CellPadding:
						// The (int) cast is an unbox. It accepts a boxed Int32, or a boxed enum
						// whose underlying type is Int32. Any other type throws
						// InvalidCastException. The enum casts in the other cases follow the same
						// rule for their own types.
						this.CellPadding = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.CellPadding);
						break;

					case UltraGridOverridePropertyIds.CellSpacing:
						this.CellSpacing = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.CellSpacing);
						break;

					case UltraGridOverridePropertyIds.DefaultColWidth:
						this.DefaultColWidth = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.DefaultColWidth);
						break;

					case UltraGridOverridePropertyIds.DefaultRowHeight:
						this.DefaultRowHeight = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.DefaultRowHeight);
						break;

					case UltraGridOverridePropertyIds.ExpansionIndicator:
						this.ExpansionIndicator = (ShowExpansionIndicator) Utils.DeserializeProperty(entryContainer, typeof(ShowExpansionIndicator), this.ExpansionIndicator);
						break;

					case UltraGridOverridePropertyIds.HeaderClickAction:
						this.HeaderClickAction = (HeaderClickAction) Utils.DeserializeProperty(entryContainer, typeof(HeaderClickAction), this.HeaderClickAction);
						break;

					case UltraGridOverridePropertyIds.MaxSelectedCells:
						this.MaxSelectedCells = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.MaxSelectedCells);
						break;

					case UltraGridOverridePropertyIds.MaxSelectedRows:
						this.MaxSelectedRows = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.MaxSelectedRows);
						break;

					case UltraGridOverridePropertyIds.NullText:
						// NullText is set through the property, but the third argument is read
						// from the nullText field.
						this.NullText = (string) Utils.DeserializeProperty(entryContainer, typeof(string), this.nullText);
						break;

					case UltraGridOverridePropertyIds.RowSelectors:
						this.RowSelectors = (DefaultableBoolean) Utils.DeserializeProperty(entryContainer, typeof(DefaultableBoolean), this.RowSelectors);
						break;

					case UltraGridOverridePropertyIds.RowSizing:
						this.RowSizing = (RowSizing) Utils.DeserializeProperty(entryContainer, typeof(RowSizing), this.RowSizing);
						break;

					case UltraGridOverridePropertyIds.RowSizingArea:
						this.RowSizingArea = (RowSizingArea) Utils.DeserializeProperty(entryContainer, typeof(RowSizingArea), this.RowSizingArea);
						break;

					case UltraGridOverridePropertyIds.RowSizingAutoMaxLines:
						this.RowSizingAutoMaxLines = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.RowSizingAutoMaxLines);
						break;

					case UltraGridOverridePropertyIds.RowSpacingBefore:
						this.RowSpacingBefore = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.RowSpacingBefore);
						break;

					case UltraGridOverridePropertyIds.RowSpacingAfter:
						this.RowSpacingAfter = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.RowSpacingAfter);
						break;

					case UltraGridOverridePropertyIds.SelectTypeCell:
						this.SelectTypeCell = (SelectType) Utils.DeserializeProperty(entryContainer, typeof(SelectType), this.SelectTypeCell);
						break;

					case UltraGridOverridePropertyIds.SelectTypeCol:
						this.SelectTypeCol = (SelectType) Utils.DeserializeProperty(entryContainer, typeof(SelectType), this.SelectTypeCol);
						break;

					case UltraGridOverridePropertyIds.SelectTypeRow:
						this.SelectTypeRow = (SelectType) Utils.DeserializeProperty(entryContainer, typeof(SelectType), this.SelectTypeRow);
						break;

					case UltraGridOverridePropertyIds.TipStyleCell:
						this.TipStyleCell = (TipStyle) Utils.DeserializeProperty(entryContainer, typeof(TipStyle), this.TipStyleCell);
						break;

					case UltraGridOverridePropertyIds.TipStyleHeader:
						this.TipStyleHeader = (TipStyle) Utils.DeserializeProperty(entryContainer, typeof(TipStyle), this.TipStyleHeader);
						break;

					case UltraGridOverridePropertyIds.TipStyleRowConnector:
						this.TipStyleRowConnector = (TipStyle) Utils.DeserializeProperty(entryContainer, typeof(TipStyle), this.TipStyleRowConnector);
						break;

					case UltraGridOverridePropertyIds.TipStyleScroll:
						this.TipStyleScroll = (TipStyle) Utils.DeserializeProperty(entryContainer, typeof(TipStyle), this.TipStyleScroll);
						break;

					case UltraGridOverridePropertyIds.GroupByRowDescriptionMask:
						this.GroupByRowDescriptionMask = (string) Utils.DeserializeProperty(entryContainer, typeof(string), this.GroupByRowDescriptionMask);
						break;

					case UltraGridOverridePropertyIds.GroupByRowPadding:
						this.GroupByRowPadding = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.GroupByRowPadding);
						break;

					case UltraGridOverridePropertyIds.GroupByColumnsHidden:
						this.GroupByColumnsHidden = (DefaultableBoolean) Utils.DeserializeProperty(entryContainer, typeof(DefaultableBoolean), this.GroupByColumnsHidden);
						break;

					case UltraGridOverridePropertyIds.AllowGroupBy:
						this.AllowGroupBy = (DefaultableBoolean) Utils.DeserializeProperty(entryContainer, typeof(DefaultableBoolean), this.AllowGroupBy);
						break;

					case UltraGridOverridePropertyIds.SelectTypeGroupByRow:
						this.SelectTypeGroupByRow = (SelectType) Utils.DeserializeProperty(entryContainer, typeof(SelectType), this.SelectTypeGroupByRow);
						break;

					case UltraGridOverridePropertyIds.AllowRowFiltering:
						// From here on, most cases write the backing fields directly, so the
						// property setters are bypassed for these values. ActiveAppearancesEnabled
						// and SelectedAppearancesEnabled further down go back to using the
						// properties.
						this.allowRowFiltering = (DefaultableBoolean) Utils.DeserializeProperty(entryContainer, typeof(DefaultableBoolean), this.allowRowFiltering);
						break;

					case UltraGridOverridePropertyIds.RowFilterMode:
						this.rowFilterMode = (RowFilterMode) Utils.DeserializeProperty(entryContainer, typeof(RowFilterMode), this.rowFilterMode);
						break;

					case UltraGridOverridePropertyIds.AllowRowSummaries:
						this.allowRowSummaries = (AllowRowSummaries) Utils.DeserializeProperty(entryContainer, typeof(AllowRowSummaries), this.allowRowSummaries);
						break;

					case UltraGridOverridePropertyIds.BorderStyleSummaryFooter:
						this.borderStyleSummaryFooter = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.borderStyleSummaryFooter);
						break;

					case UltraGridOverridePropertyIds.BorderStyleSummaryValue:
						this.borderStyleSummaryValue = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.borderStyleSummaryValue);
						break;

					case UltraGridOverridePropertyIds.BorderStyleSummaryFooterCaption:
						this.borderStyleSummaryFooterCaption = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.borderStyleSummaryFooterCaption);
						break;

					case UltraGridOverridePropertyIds.SummaryFooterCaptionVisible:
						this.summaryFooterCaptionVisible = (DefaultableBoolean) Utils.DeserializeProperty(entryContainer, typeof(DefaultableBoolean), this.summaryFooterCaptionVisible);
						break;

					case UltraGridOverridePropertyIds.CardSpacing:
						this.cardSpacing = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.cardSpacing);
						break;

					case UltraGridOverridePropertyIds.RowSelectorWidth:
						this.rowSelectorWidth = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.rowSelectorWidth);
						break;

					case UltraGridOverridePropertyIds.BorderStyleRowSelector:
						this.borderStyleRowSelector = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.borderStyleRowSelector);
						break;

					case UltraGridOverridePropertyIds.AllowRowLayoutCellSizing:
						this.allowRowLayoutCellSizing = (RowLayoutSizing) Utils.DeserializeProperty(entryContainer, typeof(RowLayoutSizing), this.allowRowLayoutCellSizing);
						break;

					case UltraGridOverridePropertyIds.AllowRowLayoutLabelSizing:
						this.allowRowLayoutLabelSizing = (RowLayoutSizing) Utils.DeserializeProperty(entryContainer, typeof(RowLayoutSizing), this.allowRowLayoutLabelSizing);
						break;

					case UltraGridOverridePropertyIds.ColumnAutoSizeMode:
						// The break shares the line with the assignment; this case does not fall
						// through.
						this.columnAutoSizeMode = (ColumnAutoSizeMode) Utils.DeserializeProperty(entryContainer, typeof(ColumnAutoSizeMode), this.columnAutoSizeMode);						break;

					case UltraGridOverridePropertyIds.CellDisplayStyle:
						// As above, the break ends this case on the same line.
						this.cellDisplayStyle = (CellDisplayStyle) Utils.DeserializeProperty(entryContainer, typeof(CellDisplayStyle), this.cellDisplayStyle);						break;

					case UltraGridOverridePropertyIds.FixedHeaderIndicator:
						this.fixedHeaderIndicator = (FixedHeaderIndicator) Utils.DeserializeProperty(entryContainer, typeof(FixedHeaderIndicator), this.fixedHeaderIndicator);
						break;

					case UltraGridOverridePropertyIds.FixedCellSeparatorColor:
						this.fixedCellSeparatorColor = (Color) Utils.DeserializeProperty(entryContainer, typeof(Color), this.fixedCellSeparatorColor);
						break;

					case UltraGridOverridePropertyIds.RowFilterAction:
						this.rowFilterAction = (RowFilterAction) Utils.DeserializeProperty(entryContainer, typeof(RowFilterAction), this.rowFilterAction);
						break;

					case UltraGridOverridePropertyIds.TemplateAddRowSpacingAfter:
						this.templateAddRowSpacingAfter = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.templateAddRowSpacingAfter);
						break;

					case UltraGridOverridePropertyIds.TemplateAddRowSpacingBefore:
						this.templateAddRowSpacingBefore = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.templateAddRowSpacingBefore);
						break;

					case UltraGridOverridePropertyIds.BorderStyleTemplateAddRow:
						this.borderStyleTemplateAddRow = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.borderStyleTemplateAddRow);
						break;

					case UltraGridOverridePropertyIds.MinRowHeight:
						this.minRowHeight = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.minRowHeight);
						break;

					case UltraGridOverridePropertyIds.ShowInkButton:
						this.showInkButton = (ShowInkButton) Utils.DeserializeProperty(entryContainer, typeof(ShowInkButton), this.showInkButton);
						break;

					case UltraGridOverridePropertyIds.ShowCalculatingText:
						this.showCalculatingText = (DefaultableBoolean) Utils.DeserializeProperty(entryContainer, typeof(DefaultableBoolean), this.showCalculatingText);
						break;

					case UltraGridOverridePropertyIds.FormulaRowIndexSource:
						this.formulaRowIndexSource = (FormulaRowIndexSource) Utils.DeserializeProperty(entryContainer, typeof(FormulaRowIndexSource), this.formulaRowIndexSource);
						break;

					case UltraGridOverridePropertyIds.MergedCellContentArea:
						this.mergedCellContentArea = (MergedCellContentArea) Utils.DeserializeProperty(entryContainer, typeof(MergedCellContentArea), this.mergedCellContentArea);
						break;

					case UltraGridOverridePropertyIds.MergedCellStyle:
						this.mergedCellStyle = (MergedCellStyle) Utils.DeserializeProperty(entryContainer, typeof(MergedCellStyle), this.mergedCellStyle);
						break;

					case UltraGridOverridePropertyIds.ColumnSizingArea:
						this.columnSizingArea = (ColumnSizingArea) Utils.DeserializeProperty(entryContainer, typeof(ColumnSizingArea), this.columnSizingArea);
						break;

					case UltraGridOverridePropertyIds.RowSelectorHeaderStyle:
						this.rowSelectorHeaderStyle = (RowSelectorHeaderStyle) Utils.DeserializeProperty(entryContainer, typeof(RowSelectorHeaderStyle), this.rowSelectorHeaderStyle);
						break;

					case UltraGridOverridePropertyIds.SupportDataErrorInfo:
						this.supportDataErrorInfo = (SupportDataErrorInfo) Utils.DeserializeProperty(entryContainer, typeof(SupportDataErrorInfo), this.supportDataErrorInfo);
						break;

					case UltraGridOverridePropertyIds.GroupByRowSpacingBefore:
						this.groupByRowSpacingBefore = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.groupByRowSpacingBefore);
						break;

					case UltraGridOverridePropertyIds.GroupByRowSpacingAfter:
						this.groupByRowSpacingAfter = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.groupByRowSpacingAfter);
						break;

					case UltraGridOverridePropertyIds.BorderStyleFilterCell:
						this.borderStyleFilterCell = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.borderStyleFilterCell);
						break;

					case UltraGridOverridePropertyIds.BorderStyleFilterOperator:
						this.borderStyleFilterOperator = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.borderStyleFilterOperator);
						break;

					case UltraGridOverridePropertyIds.BorderStyleFilterRow:
						this.borderStyleFilterRow = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.borderStyleFilterRow);
						break;

					case UltraGridOverridePropertyIds.BorderStyleSpecialRowSeparator:
						this.borderStyleSpecialRowSeparator = (UIElementBorderStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementBorderStyle), this.borderStyleSpecialRowSeparator);
						break;

					case UltraGridOverridePropertyIds.FilterClearButtonLocation:
						this.filterClearButtonLocation = (FilterClearButtonLocation) Utils.DeserializeProperty(entryContainer, typeof(FilterClearButtonLocation), this.filterClearButtonLocation);
						break;

					case UltraGridOverridePropertyIds.FilterEvaluationTrigger:
						this.filterEvaluationTrigger = (FilterEvaluationTrigger) Utils.DeserializeProperty(entryContainer, typeof(FilterEvaluationTrigger), this.filterEvaluationTrigger);
						break;

					case UltraGridOverridePropertyIds.FilterOperandStyle:
						this.filterOperandStyle = (FilterOperandStyle) Utils.DeserializeProperty(entryContainer, typeof(FilterOperandStyle), this.filterOperandStyle);
						break;

					case UltraGridOverridePropertyIds.FilterOperatorDefaultValue:
						this.filterOperatorDefaultValue = (FilterOperatorDefaultValue) Utils.DeserializeProperty(entryContainer, typeof(FilterOperatorDefaultValue), this.filterOperatorDefaultValue);
						break;

					case UltraGridOverridePropertyIds.FilterOperatorDropDownItems:
						// This field was preset to its Default member before Reset. A stream with
						// no entry for it keeps whatever Reset leaves.
						this.filterOperatorDropDownItems = (FilterOperatorDropDownItems) Utils.DeserializeProperty(entryContainer, typeof(FilterOperatorDropDownItems), this.filterOperatorDropDownItems);
						break;

					case UltraGridOverridePropertyIds.FilterOperatorLocation:
						this.filterOperatorLocation = (FilterOperatorLocation) Utils.DeserializeProperty(entryContainer, typeof(FilterOperatorLocation), this.filterOperatorLocation);
						break;

					case UltraGridOverridePropertyIds.FilterRowPrompt:
						this.filterRowPrompt = (string) Utils.DeserializeProperty(entryContainer, typeof(string), this.filterRowPrompt);
						break;

					case UltraGridOverridePropertyIds.FilterRowSpacingAfter:
						this.filterRowSpacingAfter = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.filterRowSpacingAfter);
						break;

					case UltraGridOverridePropertyIds.FilterRowSpacingBefore:
						this.filterRowSpacingBefore = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.filterRowSpacingBefore);
						break;

					case UltraGridOverridePropertyIds.FilterUIType:
						this.filterUIType = (FilterUIType) Utils.DeserializeProperty(entryContainer, typeof(FilterUIType), this.filterUIType);
						break;

					case UltraGridOverridePropertyIds.FixedRowIndicator:
						this.fixedRowIndicator = (FixedRowIndicator) Utils.DeserializeProperty(entryContainer, typeof(FixedRowIndicator), this.fixedRowIndicator);
						break;

					case UltraGridOverridePropertyIds.FixedRowsLimit:
						// This field was preset to -1 before Reset. A stream with no entry leaves
						// the post-Reset value in place.
						this.fixedRowsLimit = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.fixedRowsLimit);
						break;

					case UltraGridOverridePropertyIds.FixedRowSortOrder:
						this.fixedRowSortOrder = (FixedRowSortOrder) Utils.DeserializeProperty(entryContainer, typeof(FixedRowSortOrder), this.fixedRowSortOrder);
						break;

					case UltraGridOverridePropertyIds.FixedRowStyle:
						this.fixedRowStyle = (FixedRowStyle) Utils.DeserializeProperty(entryContainer, typeof(FixedRowStyle), this.fixedRowStyle);
						break;

					case UltraGridOverridePropertyIds.GroupBySummaryDisplayStyle:
						this.groupBySummaryDisplayStyle = (GroupBySummaryDisplayStyle) Utils.DeserializeProperty(entryContainer, typeof(GroupBySummaryDisplayStyle), this.groupBySummaryDisplayStyle);
						break;

					case UltraGridOverridePropertyIds.SequenceFilterRow:
						// The three sequence fields were all preset to -1 above. Only the ones
						// present in the stream are replaced here.
						this.sequenceFilterRow = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.sequenceFilterRow);
						break;

					case UltraGridOverridePropertyIds.SequenceFixedAddRow:
						this.sequenceFixedAddRow = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.sequenceFixedAddRow);
						break;

					case UltraGridOverridePropertyIds.SequenceSummaryRow:
						this.sequenceSummaryRow = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.sequenceSummaryRow);
						break;

					case UltraGridOverridePropertyIds.SpecialRowSeparator:
						this.specialRowSeparator = (SpecialRowSeparator) Utils.DeserializeProperty(entryContainer, typeof(SpecialRowSeparator), this.specialRowSeparator);
						break;

					case UltraGridOverridePropertyIds.SpecialRowSeparatorHeight:
						// The separator height was preset to -1. A stream with no entry for it
						// keeps the post-Reset value.
						this.specialRowSeparatorHeight = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.specialRowSeparatorHeight);
						break;

					case UltraGridOverridePropertyIds.SummaryDisplayArea:
						this.summaryDisplayArea = (SummaryDisplayAreas) Utils.DeserializeProperty(entryContainer, typeof(SummaryDisplayAreas), this.summaryDisplayArea);
						break;

					case UltraGridOverridePropertyIds.SummaryFooterSpacingAfter:
						this.summaryFooterSpacingAfter = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.summaryFooterSpacingAfter);
						break;

					case UltraGridOverridePropertyIds.SummaryFooterSpacingBefore:
						this.summaryFooterSpacingBefore = (int) Utils.DeserializeProperty(entryContainer, typeof(int), this.summaryFooterSpacingBefore);
						break;

					case UltraGridOverridePropertyIds.TemplateAddRowPrompt:
						this.templateAddRowPrompt = (string) Utils.DeserializeProperty(entryContainer, typeof(string), this.templateAddRowPrompt);
						break;

					case UltraGridOverridePropertyIds.FilterComparisonType:
						this.filterComparisonType = (FilterComparisonType) Utils.DeserializeProperty(entryContainer, typeof(FilterComparisonType), this.filterComparisonType);
						break;

					case UltraGridOverridePropertyIds.GroupByRowExpansionStyle:
						this.groupByRowExpansionStyle = (GroupByRowExpansionStyle) Utils.DeserializeProperty(entryContainer, typeof(GroupByRowExpansionStyle), this.groupByRowExpansionStyle);
						break;

					case UltraGridOverridePropertyIds.GroupByRowInitialExpansionState:
						this.groupByRowInitialExpansionState = (GroupByRowInitialExpansionState) Utils.DeserializeProperty(entryContainer, typeof(GroupByRowInitialExpansionState), this.groupByRowInitialExpansionState);
						break;

					case UltraGridOverridePropertyIds.HeaderStyle:
						this.headerStyle = (HeaderStyle) Utils.DeserializeProperty(entryContainer, typeof(HeaderStyle), this.headerStyle);
						break;

					case UltraGridOverridePropertyIds.RowSelectorStyle:
						this.rowSelectorStyle = (HeaderStyle) Utils.DeserializeProperty(entryContainer, typeof(HeaderStyle), this.rowSelectorStyle);
						break;

					case UltraGridOverridePropertyIds.ButtonStyle:
						this.buttonStyle = (UIElementButtonStyle) Utils.DeserializeProperty(entryContainer, typeof(UIElementButtonStyle), this.buttonStyle);
						break;

					case UltraGridOverridePropertyIds.WrapHeaderText:
						this.wrapHeaderText = (DefaultableBoolean) Utils.DeserializeProperty(entryContainer, typeof(DefaultableBoolean), this.wrapHeaderText);
						break;

					case UltraGridOverridePropertyIds.RowSelectorNumberStyle:
						this.rowSelectorNumberStyle = (RowSelectorNumberStyle) Utils.DeserializeProperty(entryContainer, typeof(RowSelectorNumberStyle), this.rowSelectorNumberStyle);
						break;

					case UltraGridOverridePropertyIds.SortComparisonType:
						this.sortComparisonType = (SortComparisonType) Utils.DeserializeProperty(entryContainer, typeof(SortComparisonType), this.sortComparisonType);
						break;

					case UltraGridOverridePropertyIds.HeaderPlacement:
						this.headerPlacement = (HeaderPlacement) Utils.DeserializeProperty(entryContainer, typeof(HeaderPlacement), this.headerPlacement);
						break;

					case UltraGridOverridePropertyIds.InvalidValueBehavior:
						this.invalidValueBehavior = (InvalidValueBehavior) Utils.DeserializeProperty(entryContainer, typeof(InvalidValueBehavior), this.invalidValueBehavior);
						break;

					case UltraGridOverridePropertyIds.RowLayoutCellNavigationVertical:
						this.rowLayoutCellNavigationVertical = (RowLayoutCellNavigation) Utils.DeserializeProperty(entryContainer, typeof(RowLayoutCellNavigation), this.rowLayoutCellNavigationVertical);
						break;

					case UltraGridOverridePropertyIds.AllowMultiCellOperations:
						this.allowMultiCellOperations = (AllowMultiCellOperation) Utils.DeserializeProperty(entryContainer, typeof(AllowMultiCellOperation), this.allowMultiCellOperations);
						break;

					case UltraGridOverridePropertyIds.MultiCellSelectionMode:
						this.multiCellSelectionMode = (MultiCellSelectionMode) Utils.DeserializeProperty(entryContainer, typeof(MultiCellSelectionMode), this.multiCellSelectionMode);
						break;
					case UltraGridOverridePropertyIds.AllowRowLayoutColMoving:
						this.allowRowLayoutColMoving = (Infragistics.Win.Layout.GridBagLayoutAllowMoving)Utils.DeserializeProperty( entryContainer, typeof(Infragistics.Win.Layout.GridBagLayoutAllowMoving), this.allowRowLayoutColMoving);
						break;
					case UltraGridOverridePropertyIds.AllowRowLayoutCellSpanSizing:
						this.allowRowLayoutCellSpanSizing = (Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing)Utils.DeserializeProperty( entryContainer, typeof(Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing), this.allowRowLayoutCellSpanSizing);
						break;
					case UltraGridOverridePropertyIds.AllowRowLayoutLabelSpanSizing:
						this.allowRowLayoutLabelSpanSizing = (Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing)Utils.DeserializeProperty( entryContainer, typeof(Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing), this.allowRowLayoutLabelSpanSizing);
						break;

					case UltraGridOverridePropertyIds.RowEditTemplateUIType:
						this.rowEditTemplateUIType = (RowEditTemplateUIType)Utils.DeserializeProperty( entryContainer, typeof(RowEditTemplateUIType), this.rowEditTemplateUIType);
						break;

					case UltraGridOverridePropertyIds.ColumnHeaderTextOrientation:
						this.columnHeaderTextOrientation = (TextOrientationInfo)Utils.DeserializeProperty( entryContainer, typeof(TextOrientationInfo), this.columnHeaderTextOrientation);
						break;

					case UltraGridOverridePropertyIds.GroupHeaderTextOrientation:
						this.groupHeaderTextOrientation = (TextOrientationInfo)Utils.DeserializeProperty( entryContainer, typeof(TextOrientationInfo), this.groupHeaderTextOrientation);
						break;

					case UltraGridOverridePropertyIds.RowEditTemplateRowSelectorImage:
						this.rowEditTemplateRowSelectorImage = (Image)Utils.DeserializeProperty( entryContainer, typeof(Image), this.rowEditTemplateRowSelectorImage);
						break;

					case UltraGridOverridePropertyIds.ReserveSortIndicatorSpaceWhenAutoSizing:
						this.reserveSortIndicatorSpaceWhenAutoSizing = (ReserveSortIndicatorSpaceWhenAutoSizing)Utils.DeserializeProperty( entryContainer, typeof(ReserveSortIndicatorSpaceWhenAutoSizing), this.reserveSortIndicatorSpaceWhenAutoSizing);
						break;

					case UltraGridOverridePropertyIds.FixHeadersOnRight:
						this.fixHeadersOnRight = (DefaultableBoolean)Utils.DeserializeProperty( entryContainer, typeof(DefaultableBoolean), this.fixHeadersOnRight);
						break;

					case UltraGridOverridePropertyIds.HeaderCheckBoxVisibility:
						this.headerCheckBoxVisibility = (HeaderCheckBoxVisibility)Utils.DeserializeProperty( entryContainer, typeof(HeaderCheckBoxVisibility), this.headerCheckBoxVisibility);
						break;

					case UltraGridOverridePropertyIds.HeaderCheckBoxAlignment:
						this.headerCheckBoxAlignment = (Infragistics.Win.UltraWinGrid.HeaderCheckBoxAlignment)Utils.DeserializeProperty( entryContainer, typeof(Infragistics.Win.UltraWinGrid.HeaderCheckBoxAlignment), this.headerCheckBoxAlignment);
						break;
					case UltraGridOverridePropertyIds.HeaderCheckBoxSynchronization:
						this.headerCheckBoxSynchronization = (HeaderCheckBoxSynchronization)Utils.DeserializeProperty( entryContainer, typeof(HeaderCheckBoxSynchronization), this.headerCheckBoxSynchronization);
						break;

					case UltraGridOverridePropertyIds.DragDropIndicatorSettings:
						// The fallback here is null rather than the current field value, so after
						// this line the field holds only what the stream supplied. Because the
						// field is assigned directly, no property setter runs that could wire up
						// change notification; the check below does that instead.
						this.dragDropIndicatorSettings = ( DragDropIndicatorSettings )Utils.DeserializeProperty( entryContainer,
							typeof(DragDropIndicatorSettings), null );

						// The handler is attached by hand so that changes made inside the
						// drag-drop settings object reach this override through
						// SubObjectPropChangeHandler. Without it those changes would go unnoticed.
						// It is attached only when HasDragDropIndicatorSettings reports true, so a
						// stream without usable settings leaves no subscription behind.
						if ( this.HasDragDropIndicatorSettings )
							this.dragDropIndicatorSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;

					case UltraGridOverridePropertyIds.ActiveCellBorderThickness:
						// This field was preset to 1 above. A stream with no entry for it keeps
						// that value unless Reset changed it.
						this.activeCellBorderThickness = ( int )Utils.DeserializeProperty( entryContainer,
							typeof( int ), this.activeCellBorderThickness );
						break;

					case UltraGridOverridePropertyIds.FilterOperandDropDownItems:
						// This field was preset to its Default member just before Reset, so a
						// missing entry leaves whatever Reset set.
						this.filterOperandDropDownItems = ( FilterOperandDropDownItems )Utils.DeserializeProperty( entryContainer,
							typeof( FilterOperandDropDownItems ), this.filterOperandDropDownItems );
						break;

					case UltraGridOverridePropertyIds.ActiveAppearancesEnabled:
						// This case assigns through the property again, so its setter runs during
						// deserialization.
						this.ActiveAppearancesEnabled = ( DefaultableBoolean )Utils.DeserializeProperty( entryContainer,
							typeof( DefaultableBoolean ), this.ActiveAppearancesEnabled );
						break;

					case UltraGridOverridePropertyIds.SelectedAppearancesEnabled:
						// Like the case above, this goes through the property rather than the
						// backing field.
						this.SelectedAppearancesEnabled = ( DefaultableBoolean )Utils.DeserializeProperty( entryContainer,
							typeof( DefaultableBoolean ), this.SelectedAppearancesEnabled );
						break;

					case UltraGridOverridePropertyIds.AddRowEditNotificationInterface:
						this.addRowEditNotificationInterface = (AddRowEditNotificationInterface)Utils.DeserializeProperty(entryContainer, typeof(AddRowEditNotificationInterface), this.addRowEditNotificationInterface);
						break;	
				}
			}
		} 


		#endregion // Deserialize Constructor

	}
}
