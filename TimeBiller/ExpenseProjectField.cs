/*
 * Describes the project column of an expense report with ID 3 and left alignment. It selects
 * PROJECT in XSL and maps to the database column Project. It starts visible and cannot be required
 * or totalled.
 */
namespace TimeBiller
{
	internal class ExpenseProjectField : IRptField
	{
		private bool bShown = true;

		public ExpenseProjectField() : base()
		{
		}

		#region IRptField Members

		public virtual int GetID()
		{
			int currentID;

			currentID = 3;

			return currentID;
		}

		public virtual string GetDisplayName()
		{
			AppRes appRes;

			appRes = new AppRes();

			return appRes.GetString("Project");
		}

		public virtual string GetFieldXsl()
		{
			// The select path matches GetFieldName's upper-case PROJECT, not the database column
			// name.
			return "<xsl:value-of select=\"PROJECT\" />";
		}

		public virtual string GetFieldName()
		{
			return "PROJECT";
		}

		public virtual string GetDbFieldName()
		{
			return "Project";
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
