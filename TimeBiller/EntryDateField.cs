/*
 * Describes the entry-date report column: fixed ID 1, a localized display name, the XSL that
 * formats the DATE element through FmtObj with the 'd' format, and the DateOfEntry database
 * column. Only the shown flag can change, and the column is never required and never totalled.
 */
using System;

namespace TimeBiller
{
	/// <summary>
	/// 1st field
	/// </summary>
	internal class EntryDateField : IRptField
	{
		private bool bShown = true;

		public EntryDateField()
		{
		}
		public virtual int GetID()
		{
			int Id = 1;
			return Id;
		}
		/// <summary>
		/// A new AppRes is created on each call to look up the "EntryDate" text.
		/// </summary>
		public virtual String GetDisplayName()
		{
			AppRes AppRsrc = null;

			AppRsrc = new AppRes();
			String DisplayName = AppRsrc.GetString("EntryDate");

			return DisplayName;
		}
		/// <summary>
		/// The XSL selects the element named by GetFieldName, so the two strings must change
		/// together.
		/// </summary>
		public virtual String GetFieldXsl()
		{
			String XslStr = "<xsl:value-of select=\"FmtObj:FormatDate(DATE,'d')\" />";

			return XslStr;
		}
		public virtual String GetFieldName()
		{
			String Name = "DATE";
			return Name;
		}
		/// <summary>
		/// The database column name differs from the DATE element name used in the report XML.
		/// </summary>
		public virtual String GetDbFieldName()
		{
			String Name = "DateOfEntry";
			return Name;
		}
		public virtual bool IsShown()
		{
			bool bValue = bShown;
			return bValue;
		}
		public virtual void ShowField(bool Value)
		{
			bShown = Value;
		}
		public virtual bool IsRequired()
		{
			bool bValue = false;
			return bValue;
		}
		public virtual bool CanTotal()
		{
			bool bValue = false;
			return bValue;
		}
		public virtual bool ShouldTotal()
		{
			bool bValue = false;
			return bValue;
		}
		/// <summary>
		/// This method does nothing here, because CanTotal and ShouldTotal both always return
		/// false.
		/// </summary>
		public virtual void SetShouldTotal(bool Value)
		{
			// some field may declare as can total but may not actually total
			// so this is to force it.
		}
		public virtual String GetFormatAlign()
		{
			String Align = "left";
			return Align;
		}
	}
}
