/*
 * Describes a break-time report column through IRptField with the fixed ID 19, a caption fetched
 * from AppRes under the key "BreakTime", and "BreakTime" as both its field and database name. The
 * column is hidden until a caller passes true to ShowField, and it never totals.
 */
namespace TimeBiller
{
	internal class EntryBreakTimeField: IRptField
	{
		private bool bShown;

		public EntryBreakTimeField() : base()
		{
			// Starts hidden, whereas the expense fields in this document, except the client field,
			// start visible.
			bShown = false;
		}

		#region IRptField Members

		public virtual int GetID()
		{
			int currentID;

			currentID = 19;

			return currentID;
		}

		public virtual string GetDisplayName()
		{
			AppRes appRes;

			appRes = new AppRes();

			return appRes.GetString("BreakTime");
		}

		public virtual string GetFieldXsl()
		{
			string strTemp;

			// The XSL fragment is empty rather than a value-of select like the client or project
			// fields use.
			strTemp = "";

			return strTemp;
		}

		public virtual string GetFieldName()
		{
			string strTemp;

			strTemp = "BreakTime";

			return strTemp;
		}

		public virtual string GetDbFieldName()
		{
			string strTemp;

			strTemp = "BreakTime";

			return strTemp;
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
			return "right";
		}

		#endregion
	}
}
