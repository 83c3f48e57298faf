/*
 * Describes the starting-odometer column of an expense report with ID 5, just before the ending
 * odometer's 6. It is right-aligned and visible by default, and maps to the database column
 * StartOdo. Like EndOdo, it returns empty XSL and field names and cannot total.
 */
namespace TimeBiller
{
	internal class ExpenseStartOdoField : IRptField
	{
		//Common Variables
		private bool bShown = true;

		public ExpenseStartOdoField() : base()
		{
		}

		#region IRptField Members

		public virtual int GetID()
		{
			int currentID;

			currentID = 5;

			return currentID;
		}

		public virtual string GetDisplayName()
		{
			AppRes appRes;

			appRes = new AppRes();

			return appRes.GetString("StartOdo");
		}

		public virtual string GetFieldXsl()
		{
			return "";
		}

		public virtual string GetFieldName()
		{
			return "";
		}

		public virtual string GetDbFieldName()
		{
			return "StartOdo";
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
			// Right-aligned like the other numeric-looking columns: distance, rate and both
			// odometer readings.
			return "right";
		}

		#endregion
	}
}
