/*
 * Describes the distance column of an expense report with ID 7. It is the only field in this
 * document that is required and can total. Totalling starts on, and callers can change it through
 * SetShouldTotal, while visibility works as in the other fields.
 */
namespace TimeBiller
{
	internal class ExpenseDistanceField : IRptField
	{
		//Common Variables
		private bool bShown = true;
		/// <summary>
		/// Backs ShouldTotal; defaults to true, so distance totals unless a caller turns it off.
		/// </summary>
		private bool bTotal = true;

		public ExpenseDistanceField() : base()
		{
		}

		#region IRptField Members

		public virtual int GetID()
		{
			int currentID;

			currentID = 7;

			return currentID;
		}

		public virtual string GetDisplayName()
		{
			AppRes appRes;

			appRes = new AppRes();

			return appRes.GetString("Distance");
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
			return "Distance";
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
			// Required, unlike every other field in this document.
			return true;
		}

		public virtual bool CanTotal()
		{
			return true;
		}

		public virtual bool ShouldTotal()
		{
			return bTotal;
		}

		public virtual void SetShouldTotal(bool Value)
		{
			// Takes effect because CanTotal returns true for this field.
			bTotal = Value;
		}

		public virtual string GetFormatAlign()
		{
			return "right";
		}

		#endregion
	}
}
