/*
 * Declares a dual COM interface through which clients open a store by name and password, close it,
 * and exchange three record kinds (entries, rates and expenses) as raw byte arrays. Each kind has
 * add, update and delete calls, a FindFirst, FindNext and CloseFind triple for walking records to
 * sync, another triple for walking change-log items with a change type, plus calls that clear or
 * trim that log. Per-ID calls return the update time, a description string or the raw bytes.
 * Entries and expenses use long IDs; rates use int IDs.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace TbSyncData
{
	/// <summary>
	/// The Guid fixes the interface identity for COM clients, and InterfaceIsDual exposes members
	/// through IDispatch by DispId and through a vtable in declaration order, so changing the Guid,
	/// a DispId or member order breaks clients built against it.
	/// </summary>
	[System.Runtime.InteropServices.Guid("0C92ACA9-2A00-4ae5-B918-3F5C1B40E2D9")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface _dbAccess
	{
		#region Entries

		/// <summary>
		/// VariantBool marshals the result as a COM VARIANT_BOOL, where true is -1 rather than 1.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		 bool Connect(string DbName, string Pwd);

		[System.Runtime.InteropServices.DispId(2)]
		void Close();

		/// <summary>
		/// The record arrives as a SAFEARRAY of bytes; the C# long is a 64-bit integer on the COM
		/// side.
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		long AddEntry([In, MarshalAs(UnmanagedType.SafeArray)] byte[] RawData);

		[System.Runtime.InteropServices.DispId(4)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool UpdateEntry([In, MarshalAs(UnmanagedType.SafeArray)] byte[] RawData, long iRecID);		

		[System.Runtime.InteropServices.DispId(5)]
		void DeleteEntry(long iRecID);

		/// <summary>
		/// The out parameters carry the ID and a DateTime, which COM interop passes as an OLE DATE.
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool FindFirstEntryForSync(out long iRecID, out DateTime UpdateDate);

		[System.Runtime.InteropServices.DispId(7)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool FindNextEntryForSync(out long iRecID, out DateTime UpdateDate);
		
		[System.Runtime.InteropServices.DispId(8)]
		void CloseFindForSync();

		[System.Runtime.InteropServices.DispId(9)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool FindFirstChangedEntry(out long iRecID, out DateTime UpdateDate, out short iChgType);

		/// <summary>
		/// Change-log walks add a short change type beside the ID and time.
		/// </summary>
		[System.Runtime.InteropServices.DispId(10)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool FindNextChangedEntry(out long iRecID, out DateTime UpdateDate, out short iChgType);
		
		[System.Runtime.InteropServices.DispId(11)]
		void CloseFindChangedEntries();

		[System.Runtime.InteropServices.DispId(12)]
		void CleanChangedEntriesLog();

		/// <summary>
		/// Rate members sit inside the Entries region but take int IDs, 32-bit on the COM side.
		/// </summary>
		[System.Runtime.InteropServices.DispId(13)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool FindFirstChangedRate(out int iRecID, out DateTime UpdateDate, out short iChgType);

		[System.Runtime.InteropServices.DispId(14)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool FindNextChangedRate(out int iRecID, out DateTime UpdateDate, out short iChgType);

		[System.Runtime.InteropServices.DispId(15)]
		void CloseFindChangedRates();

		[System.Runtime.InteropServices.DispId(16)]
		void CleanChangedRatesLog();

		[System.Runtime.InteropServices.DispId(17)]
		int AddRate([In, MarshalAs(UnmanagedType.SafeArray)] byte[] RawData);

		[System.Runtime.InteropServices.DispId(18)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool UpdateRate([In, MarshalAs(UnmanagedType.SafeArray)] byte[] RawData, int iRecID);

		[System.Runtime.InteropServices.DispId(19)]
		void DeleteRate(int iRecID);

		[System.Runtime.InteropServices.DispId(20)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool GetEntryInfo(long iRecID, out DateTime UpdateDate);

		/// <summary>
		/// The description comes back as an out string, marshalled as a BSTR.
		/// </summary>
		[System.Runtime.InteropServices.DispId(21)]
		void GetEntryDescription(long iRecID, out string Desc);

		[System.Runtime.InteropServices.DispId(22)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool GetRateInfo(int iRecID, out DateTime UpdateDate);

		[System.Runtime.InteropServices.DispId(23)]
		void GetRateDescription(int iRecID, out string Desc);

		/// <summary>
		/// The raw record is returned through an out byte SAFEARRAY, matching the array shape
		/// AddEntry and UpdateEntry accept.
		/// </summary>
		[System.Runtime.InteropServices.DispId(24)]
		void GetEntryForSync(long iRecID,
			[MarshalAs(UnmanagedType.SafeArray)]out byte[] RawData);

		/// <summary>
		/// Takes the ID, time and change type in the same shape FindFirstChangedEntry and
		/// FindNextChangedEntry return.
		/// </summary>
		[System.Runtime.InteropServices.DispId(25)]
		void DeleteChangedLogEntry(long iRecID, DateTime UpdateDate, short iChgType);

		[System.Runtime.InteropServices.DispId(26)]
		void DeleteChangedLogRate(int iRecID, DateTime UpdateDate, short iChgType);

		/// <summary>
		/// The rate sync walk takes DispIds 27 to 29, after the rate log calls, so DispIds do not
		/// follow region order.
		/// </summary>
		[System.Runtime.InteropServices.DispId(27)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool FindFirstRateForSync(out int iRecID, out DateTime UpdateDate);

		[System.Runtime.InteropServices.DispId(28)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool FindNextRateForSync(out int iRecID, out DateTime UpdateDate);

		[System.Runtime.InteropServices.DispId(29)]
		void CloseFindRateForSync();

		[System.Runtime.InteropServices.DispId(30)]
		void GetRateForSync(int iRecID,
			[MarshalAs(UnmanagedType.SafeArray)]out byte[] RawData);

		#endregion

		#region Expenses

		/// <summary>
		/// Expense members repeat the entry set with long IDs and number on from DispId 31.
		/// </summary>
		[System.Runtime.InteropServices.DispId(31)]
		long AddExpense([In, MarshalAs(UnmanagedType.SafeArray)] byte[] RawData);

		[System.Runtime.InteropServices.DispId(32)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool UpdateExpense([In, MarshalAs(UnmanagedType.SafeArray)] byte[] RawData, long iRecID);		

		[System.Runtime.InteropServices.DispId(33)]
		void DeleteExpense(long iRecID);

		[System.Runtime.InteropServices.DispId(34)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool FindFirstExpenseForSync(out long iRecID, out DateTime UpdateDate);

		[System.Runtime.InteropServices.DispId(35)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool FindNextExpenseForSync(out long iRecID, out DateTime UpdateDate);
		
		[System.Runtime.InteropServices.DispId(36)]
		void CloseFindExpenseForSync();

		[System.Runtime.InteropServices.DispId(37)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool FindFirstChangedExpense(out long iRecID, out DateTime UpdateDate, out short iChgType);

		[System.Runtime.InteropServices.DispId(38)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool FindNextChangedExpense(out long iRecID, out DateTime UpdateDate, out short iChgType);
		
		[System.Runtime.InteropServices.DispId(39)]
		void CloseFindChangedExpenses();

		[System.Runtime.InteropServices.DispId(40)]
		void CleanChangedExpensesLog();

		[System.Runtime.InteropServices.DispId(41)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
		bool GetExpenseInfo(long iRecID, out DateTime UpdateDate);

		[System.Runtime.InteropServices.DispId(42)]
		void GetExpenseDescription(long iRecID, out string Desc);

		[System.Runtime.InteropServices.DispId(43)]
		void GetExpenseForSync(long iRecID,
			[MarshalAs(UnmanagedType.SafeArray)]out byte[] RawData);

		/// <summary>
		/// DispIds run 1 through 44 with no repeats; a new member needs a number not yet used.
		/// </summary>
		[System.Runtime.InteropServices.DispId(44)]
		void DeleteChangedLogExpense(long iRecID, DateTime UpdateDate, short iChgType);
		#endregion
	}
}
