/*
 * Rebuilds a grid column from a SerializationInfo when a serialized column is loaded. It first
 * gives fields the same starting values the normal constructors give, calls Reset and clears the
 * band reference. It then walks every stored entry and matches it by name to a field or property.
 * Entry names with no matching case are ignored, because the switch has no default branch. Some
 * entries depend on state left by entries read earlier, such as AutoEdit against AutoCompleteMode
 * and DataType against IsBound. After the loop, a legacy editor control name is moved into the
 * editor component name when that name is empty.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
/// <summary>
/// Represents a column in an <see cref="UltraGridBand"/>
/// </summary>
public partial class UltraGridColumn : Infragistics.Shared.KeyedSubObjectBase, 
	System.Runtime.Serialization.ISerializable,
	IValueListsCollectionProvider,
	Infragistics.Win.Layout.ILayoutChildItem,
	IEditType,
	Infragistics.Win.CalcEngine.IFormulaProviderEx,
	IProvideRowLayoutColumnInfo
	
{
	#region Constructors

    /// <summary>
    /// Used internally to deserialize internal state. Also used by the Infragistics Add-in.
    /// </summary>
    /// <param name="info">The SerializationInfo</param>
    /// <param name="context">The StreamingContext</param>
    /// <exclude/>
	protected UltraGridColumn( System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
	{
		//In order to avoid NullReferenceExceptions while we're deserializing, we need to initialize
		// some member variables the same way we do in the constructors
		//
		this.dataType  = typeof(string); 
		// Any entry missing from the stream keeps whatever value these assignments and the Reset
		// call leave behind, so every field that later code dereferences or compares needs a
		// usable value here.
		this.tabStop     = true;
		this.promptChar = '_';
		this.padChar    = ' ';
		this.colSpan    = 1;
		// Both index fields start at -1 rather than the int default of 0.
		this.sortIndex  = -1;
		this.indexInGroup = -1;
		// The three cached sizes start as Size.Empty, which is 0 by 0.
		this.cachedCardLabelSize = Size.Empty;
		this.cachedCellSizeDefault = Size.Empty;
		this.cachedCardLabelSize_Prev = Size.Empty;

		// This flag and the image check flag below start as true rather than the bool default of
		// false.
		this.defaultEditorDirtyFlag = true;

		this.shouldCheckForImageCellValue = true;
		
		//Defaulting the two new columnfiltering related properties
		this.filterOperatorDropDownItems = FilterOperatorDropDownItems.Default;
		// The property value and its cached default both start at Default, so they agree until a
		// FilterOperatorDropDownItems entry overwrites the property value.
		this.cachedDefaultFilterOperatorDropDownItems = FilterOperatorDropDownItems.Default;

		// The version starts at -1 rather than 0.
		this.verifiedFilterRowCacheVersion = -1;

		// the default tabIndex is -1
		//
		this.tabIndex = -1;

		// ImeMode and the operand drop-down items get non-zero enum defaults here, because the
		// cases for them below pass the current value as their default.
		this.imeMode = System.Windows.Forms.ImeMode.Inherit;
		this.filterOperandDropDownItems = FilterOperandDropDownItems.Default;

		// Reset runs after the seeds above, so whatever it assigns is in place before any stored
		// entry overwrites it.
		this.Reset();

		// The band is cleared after Reset, so the rebuilt column starts with no band reference.
		this.band = null;

		// Entries are handled in the order the SerializationInfo enumerates them. Several names
		// share a target: FieldLen and MaxLength, MinDate and MinValue, MaxDate and MaxValue, and
		// Case and CharacterCasing. When both names of a pair are present, the one enumerated
		// later wins.
		foreach( System.Runtime.Serialization.SerializationEntry e in info )
		{		
						
			// These temporaries are declared per iteration and are read only inside the case that
			// assigns them.
			bool tempBoolValue;
			Case tempCaseValue;
			string tempStringValue;
			Type tempTypeValue;

			switch ( e.Name )
			{
				case "SortIndicator":
                    //SortIndicator remains as a non-nullable, so it needs to use the override of 
					// DeserializeProperty that takes a default value.
					this.sortIndicator = (SortIndicator) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( SortIndicator),
						this.sortIndicator );

					break;
				// For appearance holders, the header, the row layout info and the value list, the
				// default passed is null instead of the current field. For most other cases, the
				// current value is passed as the default.
				case "CellAppearanceHolder":
					this.cellAppearanceHolder = (AppearanceHolder) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( AppearanceHolder),
						null );
					break;
				case "CellButtonAppearanceHolder":
					this.cellButtonAppearanceHolder = (AppearanceHolder) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( AppearanceHolder),
						null );
					break;
				case "Format":
					this.format = (string) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( string),
						this.format );
					break;
				case "CellActivation":
					// Some cases assign through a property, such as CellActivation,
					// AutoCompleteMode, Width or Formula. Others write the backing field directly.
					// Which one is used decides whether the property setter's code runs during
					// deserialization.
					this.CellActivation = (Activation) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( Activation),
						this.CellActivation );
					break;
				case "AutoEdit":
					// AutoEdit is a bool entry converted with ConvertValue instead of
					// DeserializeProperty. True is ignored. False maps to AutoCompleteMode.None
					// only while the field still holds Default, so an AutoCompleteMode entry read
					// earlier is not overwritten. One read later still replaces None.
					tempBoolValue = (bool) Shared.DisposableObject.ConvertValue( e.Value, typeof(Boolean) );
					if ( tempBoolValue == false && this.autoCompleteMode == AutoCompleteMode.Default )
						this.AutoCompleteMode = AutoCompleteMode.None;
					break;
				case "AutoCompleteMode":
					this.AutoCompleteMode = (AutoCompleteMode) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( AutoCompleteMode),
						this.AutoCompleteMode );
					break;
				case "AutoSizeEdit":
					this.AutoSizeEdit = (DefaultableBoolean) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( DefaultableBoolean),
						this.AutoSizeEdit );
					break;
				case "ButtonDisplayStyle":
					this.ButtonDisplayStyle = (ButtonDisplayStyle) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( ButtonDisplayStyle),
						this.ButtonDisplayStyle );
					break;
				case "Case":
					// since we shortened the enums for character casing, convert them
					tempCaseValue = (Case) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( Case),
						GridUtils.CharacterCasingToCase( this.characterCasing ) );

					this.characterCasing = GridUtils.CaseToCharacterCasing( tempCaseValue );
					break;
				case "CharacterCasing":
					this.characterCasing = (System.Windows.Forms.CharacterCasing) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( System.Windows.Forms.CharacterCasing),
						this.characterCasing );
					break;
				case "CellMultiLine":
					this.CellMultiLine = (DefaultableBoolean) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( DefaultableBoolean),
						this.CellMultiLine );
					break;
				case "ColSpan":
					// ColSpan is read as a short, so the stored entry must deserialize to that
					// type.
					this.ColSpan = (short) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( short),
						this.ColSpan );
					break;
				case "DataType":
					// DataType stores the type as a name string. It is ignored when the string is
					// null, and also when IsBound is true at the moment this entry is reached.
					tempStringValue = (string) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( string),
						null );

					if ( tempStringValue != null && !this.IsBound )
					{
						// Type.GetType with a plain name returns null when the type cannot be
						// resolved rather than throwing.
						this.dataType = System.Type.GetType( tempStringValue );

						// this can be null in some cases in partial trust apps -
						// so fall back on some of the more common known types from
						// System.Drawing - that can be done this way because we do
						// not need to load the assembly
						//
						if ( this.dataType == null )
						{
							// Only these three exact, case-sensitive names are mapped by hand. Any
							// other unresolved name leaves dataType null.
							if ( "System.Drawing.Color" == tempStringValue )
								this.dataType = typeof( System.Drawing.Color );
							else if ( "System.Drawing.Image" == tempStringValue )
								this.dataType = typeof( System.Drawing.Image );
							else if ( "System.Drawing.Bitmap" == tempStringValue )
								this.dataType = typeof( System.Drawing.Bitmap );
						}
					}
					break;
				case "DataType2":
					// DataType2 stores a Type object directly and uses the current dataType as its
					// default. A null result, or a bound column, leaves dataType as it was. If
					// both DataType and DataType2 exist, the later-enumerated entry decides.
					tempTypeValue = (Type) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( System.Type ),
						this.dataType );

					if ( tempTypeValue != null && !this.IsBound )
						this.dataType = tempTypeValue;
					break;
				case "FieldLen":
					// FieldLen and MaxLength both set MaxLength through the property.
					this.MaxLength = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( int ),
						this.MaxLength );
					break;
				case "MaxLength":
					this.MaxLength = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( int ),
						this.MaxLength );
					break;
				case "Header":
					this.header = (ColumnHeader) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( ColumnHeader ),
						null );
					break;
				case "Hidden":
					this.Hidden = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( bool ),
						this.Hidden );
					break;
				case "HiddenWhenGroupBy":
					this.HiddenWhenGroupBy = (DefaultableBoolean) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( DefaultableBoolean ),
						this.HiddenWhenGroupBy );
					break;
				case "ImeMode":
					this.imeMode = (System.Windows.Forms.ImeMode) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( System.Windows.Forms.ImeMode ),
						this.imeMode );
					break;
				case "Key":
					this.Key = (string) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( string ),
						this.Key );
					break;
				case "Level":
					this.level = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( int ),
						this.level );
					break;
				case "LockedWidth":
					this.LockedWidth = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( bool ),
						this.LockedWidth );
					break;
				case "MaskClipMode":
					this.MaskClipMode = (Infragistics.Win.UltraWinMaskedEdit.MaskMode) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( Infragistics.Win.UltraWinMaskedEdit.MaskMode ),
						this.MaskClipMode );
					break;
				case "MaskDataMode":
					this.MaskDataMode = (Infragistics.Win.UltraWinMaskedEdit.MaskMode) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( Infragistics.Win.UltraWinMaskedEdit.MaskMode ),
						this.MaskDataMode );
					break;
				case "MaskDisplayMode":
					this.MaskDisplayMode = (Infragistics.Win.UltraWinMaskedEdit.MaskMode) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( Infragistics.Win.UltraWinMaskedEdit.MaskMode ),
						this.MaskDisplayMode );
					break;
				case "MaskInput":
					this.MaskInput = (string) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( string ),
						this.MaskInput );
					break;
				case "MaxDate":
					// Minimum and maximum values go through DeserializeObjectProperty with no
					// target type, so the stored object is assigned as-is to MinValue or MaxValue.
					this.MaxValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( e );
					break;
				case "MinWidth":
					this.MinWidth = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( int ),
						this.MinWidth );
					break;
				case "MaxWidth":
					this.MaxWidth = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( int ),
						this.MaxWidth );
					break;
				case "MinDate":
					this.MinValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( e );
					break;
				case "Nullable":
					this.Nullable = (Nullable) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( Nullable),
						this.Nullable );
					break;
				case "PromptChar":
					this.PromptChar = (char) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( char ),
						this.PromptChar );
					break;
				case "PadChar":
					this.PadChar = (char) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( char ),
						this.PadChar );
					break;
				case "ProportionalResize":
					this.ProportionalResize = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( bool ),
						this.ProportionalResize );
					break;
				case "Style":
					this.Style = (ColumnStyle) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( ColumnStyle),
						this.Style);
					break;
				case "TabStop":
					this.tabStop = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( bool ),
						this.tabStop );
					break;
				case "Tag":
					// DeserializeTag reads the Tag entry itself, instead of the inline
					// DeserializeProperty call used elsewhere.
					this.DeserializeTag( e );
					break;
				case "ValueList":
					// use main serialization mechanism to deserialize the main object.
					//
					this.ValueList = (ValueList) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( ValueList),
						null );
					break;
				case "ValueListControl":
					// Only the name of the value list control and a numeric id are restored here,
					// not a control reference.
					this.valueListControlName = (string) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( string ),
						this.valueListControlName );
					break;
				case "ValueListId":
					this.valueListId = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( int ),
						this.valueListId );
					break;
				case "VertScrollBar":
					this.VertScrollBar = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( bool ),
						this.VertScrollBar );
					break;
				case "Width":
					this.Width = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( int ),
						this.Width );
					break;
				case "AllowGroupBy":
					this.allowGroupBy = (DefaultableBoolean) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( DefaultableBoolean ),
						this.allowGroupBy );
					break;
				case "UnboundRelativePosition":
					this.unboundRelativePosition = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( int ),
						this.unboundRelativePosition );
					break;
				case "IsBound":
					// IsBound writes the bound field directly. DataType and DataType2 consult
					// IsBound, so the result of those two cases depends on whether this entry came
					// first.
					this.bound = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( bool ),
						this.bound );
					break;
				case "MaskListeralsAppearanceHolder":
					// The case label must match the stored entry name character for character, so
					// it is left spelled as written.
					this.maskLiteralsAppearanceHolder = (AppearanceHolder) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( AppearanceHolder ),
						null );
					break;
				case "MinValue":
					this.MinValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( e );
					break;
				case "MaxValue":
					this.MaxValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( e );
					break;
				case "AllowRowFiltering":
					this.allowRowFiltering      = (DefaultableBoolean) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( DefaultableBoolean ),
						this.allowRowFiltering);
					break;
				case "AllowRowSummaries":
					this.allowRowSummaries      = (AllowRowSummaries)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( AllowRowSummaries ),
						this.allowRowSummaries);
					break;
				case "EditorControlName":
					this.editorControlName      = (string) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( string ),
						this.editorControlName);
					break;
				case "EditorComponentName":
					this.editorComponentName      = (string) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( string ),
						this.editorComponentName);
					break;

				case "RowLayoutColumnInfo":
					this.rowLayoutColumnInfo = (RowLayoutColumnInfo)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( RowLayoutColumnInfo ),
						null );
					break;
				case "AutoSizeMode":
					this.autoSizeMode = (ColumnAutoSizeMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( ColumnAutoSizeMode ),
						this.autoSizeMode);
					break;
				case "NullText":
					this.nullText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( string ),
						this.nullText);
					break;
				case "CellDisplayStyle":
					this.cellDisplayStyle = (CellDisplayStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( CellDisplayStyle ),
						this.cellDisplayStyle);
					break;
				case "DefaultCellValue":
					// The DefaultCellValue entry fills defaultAddRowCellValue, whose name differs
					// from the entry name.
					this.defaultAddRowCellValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( e );
					break;

				case "UseEditorMaskSettings":
					this.useEditorMaskSettings = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( bool ),
						this.useEditorMaskSettings);
					break;

				case "ShowInkButton":
					// This case and ShowCalculatingText read the backing field for the default but
					// assign through the property.
					this.ShowInkButton = (ShowInkButton) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( ShowInkButton ),
						this.showInkButton);
					break;

				case "ShowCalculatingText":
					this.ShowCalculatingText = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( DefaultableBoolean ),
						this.showCalculatingText);
					break;
				case "FormulaErrorAppearance":
					this.formulaErrorAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( AppearanceHolder ),
						null);
					break;
				case "Formula":
					this.Formula = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( string ),
						this.Formula);
					break;
				case "FormulaErrorValue":
					this.formulaErrorValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( e );
					break;
				case "MergedCellContentArea":
					this.mergedCellContentArea = (MergedCellContentArea)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( MergedCellContentArea ),
						this.mergedCellContentArea);
					break;
				case "MergedCellStyle":
					this.mergedCellStyle = (MergedCellStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( MergedCellStyle ),
						this.mergedCellStyle);
					break;
				case "MergedCellEvaluationType":
					this.mergedCellEvaluationType = (MergedCellEvaluationType)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( MergedCellEvaluationType ),
						this.mergedCellEvaluationType);

 					break;
				case "MergedCellAppearance":
					this.mergedCellAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							e,
							typeof( AppearanceHolder ),
							null);
					break;
				case "SupportDataErrorInfo":
					this.supportDataErrorInfo = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( DefaultableBoolean ),
						this.supportDataErrorInfo);
					break;
				case "FilterEvaluationTrigger":
					this.filterEvaluationTrigger = (FilterEvaluationTrigger)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( FilterEvaluationTrigger ),
						this.filterEvaluationTrigger); 
					break;
				case "FilterOperandStyle":
					this.filterOperandStyle = (FilterOperandStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof (FilterOperandStyle),
						this.filterOperandStyle); 
					break;
				case "FilterOperatorDefaultValue":
					this.filterOperatorDefaultValue = (FilterOperatorDefaultValue)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof (FilterOperatorDefaultValue),
						this.filterOperatorDefaultValue); 
					break;
				case "FilterOperatorDropDownItems":
					//When we deserialize, always set the value, because the default for this column could differ from the actual column value
					this.filterOperatorDropDownItems = (FilterOperatorDropDownItems)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof (FilterOperatorDropDownItems),
						this.filterOperatorDropDownItems); 
					break;
				case "FilterOperatorLocation":
					this.filterOperatorLocation = (FilterOperatorLocation)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof (FilterOperatorLocation),
						this.filterOperatorLocation); 
					break;
				case "FilterCellAppearance":
					this.filterCellAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( AppearanceHolder ),
						null);
					break;
				case "FilterOperatorAppearance":
					this.filterOperatorAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( AppearanceHolder ),
						null);
					break;
				case "FilterComparisonType":
					this.filterComparisonType = (FilterComparisonType)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof (FilterComparisonType),
						this.filterComparisonType); 
					break;
				case "FilterClearButtonVisible":
					this.filterClearButtonVisible = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( DefaultableBoolean ),
						this.filterClearButtonVisible);
					break;
				case "MinLength":
					// MinLength passes -1 as its default rather than the current MinLength, unlike
					// MaxLength.
					this.MinLength = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( int ),
						-1);
					break;
				case "MaxValueExclusive":
					this.MaxValueExclusive = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( e );
					break;
				case "MinValueExclusive":
					this.MinValueExclusive = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( e );
					break;
				case "RegexPattern":
					// The as cast turns any non-string result into null instead of throwing
					// InvalidCastException, so RegexPattern may be set to null.
					this.RegexPattern = Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( string ), null ) as string;
					break;
				case "XsdSuppliedConstraints":
					// XsdSuppliedConstraints is a flags enum and is restored as one combined
					// value.
					this.XsdSuppliedConstraints = (XsdConstraintFlags)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( XsdConstraintFlags ),
						this.xsdSuppliedConstraints);
					break;
				case "GroupByMode":
					// GroupByMode and SortComparisonType take their defaults from the backing
					// fields but assign through the properties.
					this.GroupByMode = (GroupByMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( GroupByMode ),
						this.groupByMode );
					break;

				case "SortComparisonType":
					this.SortComparisonType = (SortComparisonType)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( SortComparisonType),
						this.sortComparisonType );
					break;
				case "ColumnChooserCaption":
					this.columnChooserCaption = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( string),
						this.columnChooserCaption );
					break;
				case "ExcludeFromColumnChooser":
					this.excludeFromColumnChooser = (ExcludeFromColumnChooser)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof (ExcludeFromColumnChooser),
						this.excludeFromColumnChooser );
					break;
				case "HiddenWhenGroupByOverride":
					this.hiddenWhenGroupByOverride  = (DefaultableBoolean) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( DefaultableBoolean ),
						this.hiddenWhenGroupByOverride );
					break;
				case "CellClickAction":
					this.CellClickAction = (CellClickAction) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( CellClickAction ),
						this.CellClickAction );
					break;
				case "TabIndex":
					// The TabIndex entry falls back to the -1 seeded above when its value cannot
					// be read.
					this.tabIndex = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( int ),
						this.tabIndex );
					break;
				case "InvalidValueBehavior":
					this.invalidValueBehavior = (InvalidValueBehavior) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof (InvalidValueBehavior),
						this.invalidValueBehavior );
					break;
				case "IgnoreMultiCellOperation":
					this.IgnoreMultiCellOperation  = (DefaultableBoolean) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( DefaultableBoolean ),
						this.ignoreMultiCellOperation );
					break;
				case "ValueBasedAppearance":
					// This direct cast throws InvalidCastException if the stored object does not
					// implement IValueAppearance.
					this.ValueBasedAppearance = (Infragistics.Win.IValueAppearance)Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( e );
					break;
				case "ReserveSortIndicatorSpaceWhenAutoSizing":
					this.reserveSortIndicatorSpaceWhenAutoSizing = (ReserveSortIndicatorSpaceWhenAutoSizing) Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( ReserveSortIndicatorSpaceWhenAutoSizing ),
						this.reserveSortIndicatorSpaceWhenAutoSizing );
					break;				
				case "GroupByRowConnectorAppearance":
					// AppearanceHolder needs to be serialized using custom serialization mechanism since
					// it has a reference back to this class (UltraGridColumn). If it is serialized using 
					// the main serialization (binary) mechanism then it can run into stack overflow exception 
					// because of the multiple references.
					//
					this.groupByRowConnectorAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( AppearanceHolder ),
						this.groupByRowConnectorAppearanceHolder );
					break;
				case "GroupByRowAppearance":
					this.groupByRowAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( AppearanceHolder ),
						this.groupByRowAppearanceHolder );
					break;
				case "FilterOperandDropDownItems":
					this.filterOperandDropDownItems = (FilterOperandDropDownItems)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
						e,
						typeof( FilterOperandDropDownItems ),
						this.filterOperandDropDownItems );
					break;
				case "SortComparer":
					// The comparers and evaluators are requested as interface types, so whatever
					// concrete object the stream holds is kept as long as it implements the
					// interface.
					this.comparer = (System.Collections.IComparer)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e,
						typeof( System.Collections.IComparer ),
						this.comparer );
					break;
				case "GroupByComparer":
					this.groupByComparer = (System.Collections.IComparer)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e,
						typeof( System.Collections.IComparer ),
						this.groupByComparer );
					break;
				case "GroupByEvaluator":
					this.groupByEvaluator = (IGroupByEvaluator)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e,
						typeof( IGroupByEvaluator ),
						this.groupByEvaluator );
					break;
				case "RowFilterComparer":
					this.rowFilterComparer = (System.Collections.IComparer)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e,
						typeof( System.Collections.IComparer ),
						this.rowFilterComparer );
					break;
				case "MergedCellEvaluator":
					this.mergedCellEvaluator = (IMergedCellEvaluator)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e,
						typeof( IMergedCellEvaluator ),
						this.mergedCellEvaluator );
					break;
			}
		}

        // This runs after every entry has been read, so the order of the two editor name entries
        // does not matter. If EditorControlName held "editor1" and EditorComponentName was missing
        // or empty, the component name becomes "editor1" and the control name becomes null. A
        // non-empty component name leaves both names as read.
        if (string.IsNullOrEmpty(this.editorComponentName))
        {
            this.editorComponentName = this.editorControlName;
            this.editorControlName = null;
        }
    }
 
    #endregion // Constructors
}
}
