namespace TimeBiller
{
	/// <summary>
	/// Field IDs of the entry report fields (AppTables.cs); the same numbers
	/// RptFields.cs's EntryFields.CreateFieldByID reads back.
	/// </summary>
	internal class AppEnums
	{
		/// <summary>
		/// Numbering starts at 1 and each member counts up by one, so inserting a member renumbers
		/// every field after it.
		/// </summary>
		public enum EntryFields
		{
			Date = 1,
			Client,
			Project,
			Phase,
			Task,
			Duration,
			Currency,
			Rate,
			RateType,
			Amount,
			BillTo,
			Custom1,
			Custom2,
			Custom3,
			Notes,
			Status,
			Start,
			End,
			BreakTime
		}
	}

	/// <summary>
	/// Return codes of DataAccess's Add... calls (AddClient gives -2 for a duplicate, -1 on failure).
	/// </summary>
	internal enum DBErrs
	{
		AddFail_Exists = -2,
		AddFail = -1,
		NoErr = 0
	}
}
