/*
 * Describes each column a time-entry report can show, one class per column, all behind the
 * IRptField contract. Each class pairs an integer ID from AppEnums.EntryFields with a display
 * label, an XSL fragment that renders the value, the XML element or attribute name, a database
 * column name and a text alignment. Labels come either from AppRes resource keys or, for the three
 * custom columns, from descriptions held in AppConf reached through IRptField. Each instance keeps
 * its own visibility flag, and only the duration and amount columns also keep a totalling flag, so
 * separate instances can be configured independently. Several fragments call functions under the
 * FmtObj prefix, which the enclosing stylesheet must supply.
 */
using System ; 
using System.Windows.Forms ; 
using Infragistics.Win ; 

using Infragistics.Win.UltraWinGrid ; 

namespace TimeBiller
{
	#region EntryClientField
	/// <summary>
	/// Client column, shown by default; it cannot be totalled and is not required.
	/// </summary>
	internal class EntryClientField:IRptField
	{
		/// <summary>
		/// Starts true, so the column appears until ShowField(false) is called; the value lives per
		/// instance and is not shared.
		/// </summary>
		bool bShown=true;
				
		public int GetID()
		{
			// The ID is the integer value of the enum member, so callers compare plain ints rather
			// than enum values.
			return (int)AppEnums.EntryFields.Client ; 
		}

		public string GetDisplayName()
		{
			// A new AppRes is created on every call, so the label follows whatever the resource
			// returns for the key "Client" at that moment.
			AppRes res=new AppRes();
			return res.GetString("Client") ;
		}

		public string GetFieldXsl()
		{
			// Selects the CLIENT child of the current node; the name must stay in step with
			// GetFieldName, or the column renders empty.
			return "<xsl:value-of select=\"CLIENT\" />"; 
		}

		public string GetFieldName()
		{
			return "CLIENT"; 
		}

		public string GetDbFieldName()
		{
			// The column name differs only in case from the XML name "CLIENT"; the two are kept as
			// separate strings because they serve different sources.
			return "Client";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown=Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		/// <summary>
		/// Empty on purpose because CanTotal is false; ShouldTotal stays false whatever value is
		/// passed here.
		/// </summary>
		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			// Returned as a lowercase word; text columns use "left", and the numeric duration,
			// rate and amount columns use "right".
			return "left" ; 
		}

	}
	#endregion

	#region EntryProjectField
	/// <summary>
	/// Project column, shown by default, with the same text-only pattern as the client column.
	/// </summary>
	internal class EntryProjectField:IRptField
	{
		bool bShown=true;
				
		public int GetID()
		{
			return (int)AppEnums.EntryFields.Project ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			return res.GetString("Project") ;
		}

		public string GetFieldXsl()
		{
			return "<xsl:value-of select=\"PROJECT\" />"; 
		}

		public string GetFieldName()
		{
			return "PROJECT"; 
		}

		public string GetDbFieldName()
		{
			return "Project";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}

	}
	#endregion

	#region EntryPhaseField
	internal class EntryPhaseField:IRptField
	{
		/// <summary>
		/// Starts false, so the phase column is hidden until ShowField(true) is called.
		/// </summary>
		bool bShown=false;

		public int GetID()
		{
			return (int)AppEnums.EntryFields.Phase ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			return res.GetString("Phase") ;
		}

		public string GetFieldXsl()
		{
			return "<xsl:value-of select=\"PHASE\" />"; 
		}

		public string GetFieldName()
		{
			return "PHASE"; 
		}

		public string GetDbFieldName()
		{
			return "Phase";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}

	}
	#endregion

	#region EntryTaskField
	/// <summary>
	/// Task column, shown by default.
	/// </summary>
	internal class EntryTaskField:IRptField
	{
		bool bShown=true;
				
		public int GetID()
		{
			return (int)AppEnums.EntryFields.Task ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			return res.GetString("Task") ;
		}

		public string GetFieldXsl()
		{
			return "<xsl:value-of select=\"TASK\" />"; 
		}

		public string GetFieldName()
		{
			return "TASK"; 
		}

		public string GetDbFieldName()
		{
			return "Task";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}

	}
	#endregion

	#region EntryDurationField
	internal class EntryDurationField:IRptField
	{
		bool bShown=true;
		/// <summary>
		/// Starts true, so durations are totalled unless SetShouldTotal(false) turns it off; it is
		/// read only through ShouldTotal.
		/// </summary>
		bool bTotal=true;

		public int GetID()
		{
			return (int)AppEnums.EntryFields.Duration ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			return res.GetString("Duration") ;
		}

		public string GetFieldXsl()
		{
			// Passes the DURATION value to FmtObj:FormatNumber; an XSLT processor rejects this
			// call unless the FmtObj prefix is bound in the stylesheet that embeds the fragment.
			return "<xsl:value-of select=\"FmtObj:FormatNumber(DURATION)\" />"; 
		}

		public string GetFieldName()
		{
			return "DURATION"; 
		}

		public string GetDbFieldName()
		{
			return "Duration";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			// Of all the columns in this file, only duration returns true here; ShowField below
			// does not check it, so bShown can still be set false.
			return true; 
		}

		public bool CanTotal()
		{
			// Totals for this column depend on both this constant and bShown's companion bTotal:
			// CanTotal says a total is possible, and ShouldTotal says whether one is wanted.
			return true; 
		}

		public bool ShouldTotal()
		{
			return bTotal; 
		}

		public void SetShouldTotal(bool Value)
		{
			bTotal = Value;
		}

		public string GetFormatAlign()
		{
			return "right" ; 
		}

	}
	#endregion

	#region EntryCurrencyField
	/// <summary>
	/// Currency column, shown by default and rendered as plain text.
	/// </summary>
	internal class EntryCurrencyField:IRptField
	{
		bool bShown=true;
				
		public int GetID()
		{
			return (int)AppEnums.EntryFields.Currency ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			return res.GetString("Currency") ;
		}

		public string GetFieldXsl()
		{
			return "<xsl:value-of select=\"CURRENCY\" />"; 
		}

		public string GetFieldName()
		{
			return "CURRENCY"; 
		}

		public string GetDbFieldName()
		{
			return "Currency";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}

	}
	#endregion

	#region EntryRateField
	/// <summary>
	/// Rate column, shown by default.
	/// </summary>
	internal class EntryRateField:IRptField
	{
		bool bShown=true;
				
		public int GetID()
		{
			return (int)AppEnums.EntryFields.Rate ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			return res.GetString("Rate") ;
		}

		public string GetFieldXsl()
		{
			// Rates are number-formatted and right-aligned like the totalled columns, but CanTotal
			// stays false, so no sum is offered.
			return "<xsl:value-of select=\"FmtObj:FormatNumber(RATE)\" />"; 
		}

		public string GetFieldName()
		{
			return "RATE"; 
		}

		public string GetDbFieldName()
		{
			return "Rate";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "right" ; 
		}

	}
	#endregion

	#region EntryRateTypeField

	/// <summary>
	/// Rate type column, hidden by default; it reads its value from an attribute on the RATE
	/// element.
	/// </summary>
	internal class EntryRateTypeField:IRptField
	{
		bool bShown=false;

		public int GetID()
		{
			return (int)AppEnums.EntryFields.RateType ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			return res.GetString("RateType") ;
		}

		public string GetFieldXsl()
		{
			// Unlike the other fragments, this one applies templates to RATE, so the output
			// depends on whatever template in the stylesheet matches RATE.
			return "<xsl:apply-templates select=\"RATE\" />"; 
		}

		public string GetFieldName()
		{
			// An attribute path rather than an element name: "@Type" is relative to the node the
			// field is read from.
			return "@Type"; 
		}

		public string GetDbFieldName()
		{
			// The database name "TextRateType" does not follow the XML name; the two are matched
			// only through this object.
			return "TextRateType";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}

	}

	#endregion

	#region EntryAmountField
	/// <summary>
	/// Amount column, shown by default; like duration, it can be totalled and totals by default.
	/// </summary>
	internal class EntryAmountField:IRptField
	{
		bool bShown=true;
		/// <summary>
		/// Defaults to true, so amounts are summed unless SetShouldTotal(false) is called.
		/// </summary>
		bool bTotal=true;

		public int GetID()
		{
			return (int)AppEnums.EntryFields.Amount ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			return res.GetString("Amount") ;
		}

		public string GetFieldXsl()
		{
			return "<xsl:value-of select=\"FmtObj:FormatNumber(AMOUNT)\" />"; 
		}

		public string GetFieldName()
		{
			return "AMOUNT"; 
		}

		public string GetDbFieldName()
		{
			return "Amount";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			// Amount can be totalled but, unlike duration, is not required.
			return false; 
		}

		public bool CanTotal()
		{
			return true; 
		}

		public bool ShouldTotal()
		{
			return bTotal; 
		}

		public void SetShouldTotal(bool Value)
		{
			bTotal = Value;
		}

		public string GetFormatAlign()
		{
			return "right" ; 
		}

	}
	#endregion

	#region EntryBillToField
	/// <summary>
	/// Bill-to column, hidden by default and rendered as plain text.
	/// </summary>
	internal class EntryBillToField:IRptField
	{
		bool bShown=false;

		public int GetID()
		{
			return (int)AppEnums.EntryFields.BillTo ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			return res.GetString("BillTo") ;
		}

		public string GetFieldXsl()
		{
			return "<xsl:value-of select=\"BILLTO\" />"; 
		}

		public string GetFieldName()
		{
			return "BILLTO"; 
		}

		public string GetDbFieldName()
		{
			return "BillTo";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}
	}
	#endregion

	#region EntryCustom1Field
	/// <summary>
	/// First custom column, shown by default; its label comes from configuration rather than
	/// resources.
	/// </summary>
	internal class EntryCustom1Field:IRptField
	{
		bool bShown=true;
				
		public int GetID()
		{
			return (int)AppEnums.EntryFields.Custom1 ; 
		}
		
		public string GetDisplayName()
		{
			// Returns Custom1Desc from AppConf directly, so the header shows whatever text is
			// configured there.
			return IRptField.AppConf.Custom1Desc;
		}

		public string GetFieldXsl()
		{
			return "<xsl:value-of select=\"CUSTOM1\" />"; 
		}

		public string GetFieldName()
		{
			return "CUSTOM1"; 
		}

		public string GetDbFieldName()
		{
			return "Custom1";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}

	}
	#endregion

	#region EntryCustom2Field
	internal class EntryCustom2Field:IRptField
	{
		bool bShown=true;
				
		public int GetID()
		{
			return (int)AppEnums.EntryFields.Custom2 ; 
		}

		public string GetDisplayName()
		{
			// The label comes from Custom2Desc in configuration, not from a resource key.
			return IRptField.AppConf.Custom2Desc;
		}

		public string GetFieldXsl()
		{
			return "<xsl:value-of select=\"CUSTOM2\" />"; 
		}

		public string GetFieldName()
		{
			return "CUSTOM2"; 
		}

		public string GetDbFieldName()
		{
			return "Custom2";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}

	}
	#endregion

	#region EntryCustom3Field
	internal class EntryCustom3Field:IRptField
	{
		bool bShown=true;
				
		public int GetID()
		{
			return (int)AppEnums.EntryFields.Custom3 ; 
		}

		public string GetDisplayName()
		{
			// The label comes from Custom3Desc in configuration, not from a resource key.
			return IRptField.AppConf.Custom3Desc;
		}

		public string GetFieldXsl()
		{
			return "<xsl:value-of select=\"CUSTOM3\" />"; 
		}

		public string GetFieldName()
		{
			return "CUSTOM3"; 
		}

		public string GetDbFieldName()
		{
			return "Custom3";
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}

	}
	#endregion

	#region EntryNotesField
	/// <summary>
	/// Notes column, hidden by default.
	/// </summary>
	internal class EntryNotesField:IRptField
	{
		bool bShown=false;

		public int GetID()
		{
			return (int)AppEnums.EntryFields.Notes ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			return res.GetString("Notes") ;
		}

		public string GetFieldXsl()
		{
			return "<xsl:value-of select=\"NOTES\" />"; 
		}

		public string GetFieldName()
		{
			return  "NOTES"; 
		}

		public string GetDbFieldName()
		{
			// The database column is "TextNote" while the XML element is "NOTES", so renaming
			// either one means editing only its own method.
			return "TextNote"; 
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}
	}
	#endregion

	#region EntryStatusField
	/// <summary>
	/// Status column, hidden by default; the stored status is turned into a name during rendering.
	/// </summary>
	internal class EntryStatusField:IRptField
	{
		bool bShown=false;

		public int GetID()
		{
			return (int)AppEnums.EntryFields.Status ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			return res.GetString("Status") ;
		}

		public string GetFieldXsl()
		{
			// Passes the Status attribute to FmtObj:GetStatusName, so the report shows whatever
			// name that function returns instead of the raw attribute value.
			return "<xsl:value-of select=\"FmtObj:GetStatusName(@Status)\" />"; 
		}

		public string GetFieldName()
		{
			// Like rate type, this is an attribute path, and it must match the @Status read by
			// GetFieldXsl above.
			return "@Status"; 
		}

		public string GetDbFieldName()
		{
			// The database side uses "TextStatus", which is a different name from the XML
			// attribute.
			return "TextStatus" ; 
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}
	}
	#endregion

	#region EntryStartField
	/// <summary>
	/// Start-time column, hidden by default.
	/// </summary>
	internal class EntryStartField:IRptField
	{
		bool bShown=false;

		public int GetID()
		{
			return (int)AppEnums.EntryFields.Start ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			// The resource key is "EntryStart", not "Start", so the lookup depends on that exact
			// key existing.
			return res.GetString("EntryStart") ;
		}

		public string GetFieldXsl()
		{
			// Passes START and the format argument 't' to FmtObj:FormatDate; the second argument
			// reaches that function as a string literal.
			return "<xsl:value-of select=\"FmtObj:FormatDate(START,'t')\" />"; 
		}

		public string GetFieldName()
		{
			return "START"; 
		}

		public string GetDbFieldName()
		{
			return "Start"; 
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}
	}
	#endregion

	#region EntryEndField
	/// <summary>
	/// End-time column, hidden by default, paired with the start column.
	/// </summary>
	internal class EntryEndField:IRptField
	{
		bool bShown=false;

		public int GetID()
		{
			return (int)AppEnums.EntryFields.End ; 
		}

		public string GetDisplayName()
		{
			AppRes res=new AppRes();
			// The resource key here is "EndTime", which follows a different naming pattern from
			// the start column's "EntryStart".
			return res.GetString("EndTime") ;
		}

		public string GetFieldXsl()
		{
			// Formats END with the same 't' argument as the start column, so both times render the
			// same way.
			return "<xsl:value-of select=\"FmtObj:FormatDate(END,'t')\" />"; 
		}

		public string GetFieldName()
		{
			return "END"; 
		}

		public string GetDbFieldName()
		{
			return "End"; 
		}

		public bool IsShown()
		{
			return bShown ; 
		}

		public void ShowField(bool Value)
		{
			bShown = Value;
		}

		public bool IsRequired()
		{
			return false; 
		}

		public bool CanTotal()
		{
			return false; 
		}

		public bool ShouldTotal()
		{
			return false; 
		}

		public void SetShouldTotal(bool Value)
		{
			// nothing
		}

		public string GetFormatAlign()
		{
			return "left" ; 
		}
	}
	#endregion

}
