/*
 * Describes the client column of an expense report with ID 2 and left alignment. It selects CLIENT
 * in XSL, reads the database column Client, and stays hidden until ShowField(true) is called.
 */
namespace TimeBiller
{
	internal class ExpenseClientField : IRptField
	{
		private bool bShown;

		public ExpenseClientField() : base()
		{
			// Hidden by default; it is the only expense field in this document that starts hidden.
			bShown = false;
		}

		#region IRptField Members

		public virtual int GetID()
		{
			int currentID;

			currentID = 2;

			return currentID;
		}

		public virtual string GetDisplayName()
		{
			AppRes appRes;

			appRes = new AppRes();

			return appRes.GetString("Client");
		}

		public virtual string GetFieldXsl()
		{
			// The select path matches GetFieldName's upper-case CLIENT, while GetDbFieldName uses
			// the mixed-case Client.
			return "<xsl:value-of select=\"CLIENT\" />";
		}

		public virtual string GetFieldName()
		{
			return "CLIENT";
		}

		public virtual string GetDbFieldName()
		{
			return "Client";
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
