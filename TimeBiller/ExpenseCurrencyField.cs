/*
 * Describes the currency column of an expense report with ID 8, left alignment and no totalling.
 * It pulls CURRENCY into the XSL output and maps to the database column Currency.
 */
namespace TimeBiller
{
	internal class ExpenseCurrencyField : IRptField
	{
		/// <summary>
		/// Visible by default, because the empty constructor leaves this initialiser in force until
		/// ShowField changes it.
		/// </summary>
		private bool bShown = true;

		public ExpenseCurrencyField() : base()
		{

		}

		#region IRptField Members

		public virtual int GetID()
		{
			int currentID;

			currentID = 8;

			return currentID;
		}

		public virtual string GetDisplayName()
		{
			AppRes appRes;

			appRes = new AppRes();

			return appRes.GetString("Currency");
		}

		public virtual string GetFieldXsl()
		{
			// Must name the same element that GetFieldName returns.
			return "<xsl:value-of select=\"CURRENCY\" />";
		}

		public virtual string GetFieldName()
		{
			return "CURRENCY";
		}

		public virtual string GetDbFieldName()
		{
			return "Currency";
		}

		public virtual bool IsShown()
		{
			return bShown;
		}

		public virtual void ShowField(bool Value)
		{
			bShown = Value;
		}

		public virtual bool IsRequired()
		{
			return false;
		}

		public virtual bool CanTotal()
		{
			return false;
		}

		public virtual bool ShouldTotal()
		{
			return false;
		}

		public virtual void SetShouldTotal(bool Value)
		{
			// Not Needed, CanTotal is always false
		}

		public virtual string GetFormatAlign()
		{
			return "left";
		}

		#endregion
	}
}
