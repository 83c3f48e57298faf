namespace TimeBiller
{
	/// <summary>
	/// The only field here that can be totalled, and totalling is on by default. The XSL and field
	/// name are empty; only the database column is given.
	/// </summary>
	internal class ExpenseAmountField : IRptField
	{
		private bool bShown = true;
		private bool bTotal = true;

        /// <summary>
        /// Must equal case 10 in ExpenseFields.CreateFieldByID, since this number is saved with
        /// reports.
        /// </summary>
        public int GetID()
        {
            const int IID = 10;

            return IID;
        }

        public string GetDisplayName()
        {
            AppRes GetRes = null;
            GetRes = new AppRes();

            return GetRes.GetString("Amount");
        } // end of GetDisplayName

        public string GetFieldXsl()
        {
            return string.Empty;
        } // end of GetFieldXsl

        public string GetFieldName()
        {
            return string.Empty;
        } // end of GetFieldName

        public string GetDbFieldName()
        {
            return "Amount";
        } // end of GetDbFieldName

        public bool IsShown()
        {
            return bShown;
        } // end of IsShown

        public void ShowField(bool Value)
        {
            bShown = Value;
        } // end of ShowField

        public bool IsRequired()
        {
            return false;
        } // end of IsRequired

        public bool CanTotal()
        {
            return true;
        } // end of CanTotal

        public bool ShouldTotal()
        {
            return bTotal;
        } // end of ShouldTotal

        public void SetShouldTotal(bool Value)
        {
            bTotal = Value;
        } // end of SetShouldTotal

        public string GetFormatAlign()
		{
			return "right";
		} // end of GetFormatAlign
	} // end of class ExpenseAmountField



    /// <summary>
    /// Hidden by default. It cannot be totalled, so SetShouldTotal is ignored.
    /// </summary>
    internal class ExpenseBillToField : IRptField
	{
		private bool bShown = false;

        /// <summary>
        /// Must equal case 11 in CreateFieldByID.
        /// </summary>
        public int GetID()
        {
            const int IID = 11;

            return IID;
        }

        public string GetDisplayName()
        {
            AppRes GetRes = null;
            GetRes = new AppRes();

            return GetRes.GetString("BillTo");
        } // end of GetDisplayName

        public string GetFieldXsl()
        {
            // Selects the same element that GetFieldName returns; keep the two in step.
            return "<xsl:value-of select=\"BILLTO\" />";
        } // end of GetFieldXsl

        public string GetFieldName()
        {
            return "BILLTO";
        } // end of GetFieldName

        public string GetDbFieldName()
        {
            return "BillTo";
        } // end of GetDbFieldName

        public bool IsShown()
        {
            return bShown;
        } // end of IsShown

        public void ShowField(bool Value)
        {
            bShown = Value;
        } // end of ShowField

        public bool IsRequired()
        {
            return false;
        } // end of IsRequired

        public bool CanTotal()
        {
            return false;
        } // end of CanTotal

        public bool ShouldTotal()
        {
            return false;
        } // end of ShouldTotal

        public void SetShouldTotal(bool Value)
        {
        } // end of SetShouldTotal

        public string GetFormatAlign()
		{
			return "left";
		} // end of GetFormatAlign
	} // end of class ExpenseBillToField



    /// <summary>
    /// The display name comes from the application configuration, so the label follows the user's
    /// setting rather than a resource string.
    /// </summary>
    internal class ExpenseCustom1Field : IRptField
	{
		private bool bShown = true;

        public int GetID()
        {
            // Must equal case 12 in CreateFieldByID.
            const int IID = 12;

            return IID;
        }

        public string GetDisplayName()
        {
            return IRptField.AppConf.ExpenseCustom1;
        } // end of GetDisplayName

        public string GetFieldXsl()
        {
            return "<xsl:value-of select=\"CUSTOM1\" />";
        } // end of GetFieldXsl

        public string GetFieldName()
        {
            return "CUSTOM1";
        } // end of GetFieldName

        public string GetDbFieldName()
        {
            return "Custom1";
        } // end of GetDbFieldName

        public bool IsShown()
        {
            return bShown;
        } // end of IsShown

        public void ShowField(bool Value)
        {
            bShown = Value;
        } // end of ShowField

        public bool IsRequired()
        {
            return false;
        } // end of IsRequired

        public bool CanTotal()
        {
            return false;
        } // end of CanTotal

        public bool ShouldTotal()
        {
            return false;
        } // end of ShouldTotal

        public void SetShouldTotal(bool Value)
        {
        } // end of SetShouldTotal

        public string GetFormatAlign()
		{
			return "left";
		} // end of GetFormatAlign
	} // end of class ExpenseCustom1Field


	/// <summary>
	/// Same as ExpenseCustom1Field, but uses the second configured label and column.
	/// </summary>
	internal class ExpenseCustom2Field : IRptField
	{
		private bool bShown = true;

        public int GetID()
        {
            // Must equal case 13 in CreateFieldByID.
            const int IID = 13;

            return IID;
        }

        public string GetDisplayName()
        {
            return IRptField.AppConf.ExpenseCustom2;
        } // end of GetDisplayName

        public string GetFieldXsl()
        {
            return "<xsl:value-of select=\"CUSTOM2\" />";
        } // end of GetFieldXsl

        public string GetFieldName()
        {
            return "CUSTOM2";
        } // end of GetFieldName

        public string GetDbFieldName()
        {
            return "Custom2";
        } // end of GetDbFieldName

        public bool IsShown()
        {
            return bShown;
        } // end of IsShown

        public void ShowField(bool Value)
        {
            bShown = Value;
        } // end of ShowField

        public bool IsRequired()
        {
            return false;
        } // end of IsRequired

        public bool CanTotal()
        {
            return false;
        } // end of CanTotal

        public bool ShouldTotal()
        {
            return false;
        } // end of ShouldTotal

        public void SetShouldTotal(bool Value)
        {
        } // end of SetShouldTotal

        public string GetFormatAlign()
		{
			return "left";
		} // end of GetFormatAlign
	} // end of class ExpenseCustom2Field


	/// <summary>
	/// Like the amount field, it has no XSL or field name, only a database column.
	/// </summary>
	internal class ExpenseCategoryField : IRptField
	{
		private bool bShown = true;

        public int GetID()
        {
            // Must equal case 14 in CreateFieldByID.
            const int IID = 14;

            return IID;
        }

        public string GetDisplayName()
        {
            AppRes GetRes = null;
            GetRes = new AppRes();

            return GetRes.GetString("Category");
        } // end of GetDisplayName

        public string GetFieldXsl()
        {
            return string.Empty;
        } // end of GetFieldXsl

        public string GetFieldName()
        {
            return string.Empty;
        } // end of GetFieldName

        public string GetDbFieldName()
        {
            return "Category";
        } // end of GetDbFieldName

        public bool IsShown()
        {
            return bShown;
        } // end of IsShown

        public void ShowField(bool Value)
        {
            bShown = Value;
        } // end of ShowField

        public bool IsRequired()
        {
            return false;
        } // end of IsRequired

        public bool CanTotal()
        {
            return false;
        } // end of CanTotal

        public bool ShouldTotal()
        {
            return false;
        } // end of ShouldTotal

        public void SetShouldTotal(bool Value)
        {
        } // end of SetShouldTotal

        public string GetFormatAlign()
		{
			return "left";
		} // end of GetFormatAlign
	} // end of class ExpenseCategoryField


	/// <summary>
	/// Hidden by default.
	/// </summary>
	internal class ExpenseNotesField : IRptField
	{
		private bool bShown = false;

        public int GetID()
        {
            // Must equal case 15 in CreateFieldByID.
            const int IID = 15;

            return IID;
        }

        public string GetDisplayName()
        {
            AppRes GetRes = null;
            GetRes = new AppRes();

            return GetRes.GetString("Notes");
        } // end of GetDisplayName

        public string GetFieldXsl()
        {
            return "<xsl:value-of select=\"NOTES\" />";
        } // end of GetFieldXsl

        public string GetFieldName()
        {
            return "NOTES";
        } // end of GetFieldName

        public string GetDbFieldName()
        {
            return "Notes";
        } // end of GetDbFieldName

        public bool IsShown()
        {
            return bShown;
        } // end of IsShown

        public void ShowField(bool Value)
        {
            bShown = Value;
        } // end of ShowField

        public bool IsRequired()
        {
            return false;
        } // end of IsRequired

        public bool CanTotal()
        {
            return false;
        } // end of CanTotal

        public bool ShouldTotal()
        {
            return false;
        } // end of ShouldTotal

        public void SetShouldTotal(bool Value)
        {
        } // end of SetShouldTotal

        public string GetFormatAlign()
		{
			return "left";
		} // end of GetFormatAlign
	} // end of class ExpenseNotesField


	/// <summary>
	/// Hidden by default. The stored value is an attribute, not an element.
	/// </summary>
	internal class ExpenseStatusField : IRptField
	{
		private bool bShown = false;

        public int GetID()
        {
            // Must equal case 16 in CreateFieldByID.
            const int IID = 16;

            return IID;
        }

        public string GetDisplayName()
        {
            AppRes GetRes = null;
            GetRes = new AppRes();

            return GetRes.GetString("Status");
        } // end of GetDisplayName

        public string GetFieldXsl()
        {
            // Passes the Status attribute to the FmtObj extension function, so any stylesheet
            // using this must bind the FmtObj prefix.
            return "<xsl:value-of select=\"FmtObj:GetStatusName(@Status)\" />";
        } // end of GetFieldXsl

        public string GetFieldName()
        {
            return "@Status";
        } // end of GetFieldName

        public string GetDbFieldName()
        {
            // The database column differs from the XML attribute name returned by GetFieldName.
            return "TextStatus";
        } // end of GetDbFieldName

        public bool IsShown()
        {
            return bShown;
        } // end of IsShown

        public void ShowField(bool Value)
        {
            bShown = Value;
        } // end of ShowField

        public bool IsRequired()
        {
            return false;
        } // end of IsRequired

        public bool CanTotal()
        {
            return false;
        } // end of CanTotal

        public bool ShouldTotal()
        {
            return false;
        } // end of ShouldTotal

        public void SetShouldTotal(bool Value)
        {
        } // end of SetShouldTotal

        public string GetFormatAlign()
		{
			return "left";
		} // end of GetFormatAlign
	} // end of class ExpenseStatusField


	/// <summary>
	/// Hidden by default. It has a field name but an empty XSL.
	/// </summary>
	internal class ExpenseReceiptField : IRptField
	{
		private bool bShown = false;

        public int GetID()
        {
            // Must equal case 17 in CreateFieldByID.
            const int IID = 17;

            return IID;
        }

        public string GetDisplayName()
        {
            AppRes GetRes = null;
            GetRes = new AppRes();

            return GetRes.GetString("Receipt");
        } // end of GetDisplayName

        public string GetFieldXsl()
        {
            return string.Empty;
        } // end of GetFieldXsl

        public string GetFieldName()
        {
            return "Receipt";
        } // end of GetFieldName

        public string GetDbFieldName()
        {
            return "Receipt";
        } // end of GetDbFieldName

        public bool IsShown()
        {
            return bShown;
        } // end of IsShown

        public void ShowField(bool Value)
        {
            bShown = Value;
        } // end of ShowField

        public bool IsRequired()
        {
            return false;
        } // end of IsRequired

        public bool CanTotal()
        {
            return false;
        } // end of CanTotal

        public bool ShouldTotal()
        {
            return false;
        } // end of ShouldTotal

        public void SetShouldTotal(bool Value)
        {
        } // end of SetShouldTotal

        public string GetFormatAlign()
		{
			return "left";
		} // end of GetFormatAlign
    } // end of class ExpenseReceiptField
}
