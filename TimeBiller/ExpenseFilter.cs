/*
 * Holds the criteria for filtering expense records: a date range, an expense type, optional text
 * matches, four status flags and a three-state receipt setting. A string field left null places no
 * restriction on that column, and its getter then returns the localized "All" text instead.
 * GetWhere turns the criteria into a SQL WHERE clause without the WHERE keyword. IsShowAll and
 * IsUnpaidOnly report whether the filter is in one of two preset states. GetObjectData and the
 * protected constructor write and read the same keys, with Receipt stored as an Int16 code from 0
 * to 2.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace TimeBiller
{
	[Serializable()]
	internal class ExpenseFilter : FilterIntf, ISerializable
	{
		private DateTime mStartDate;
		private DateTime mEndDate;
		private String mClient;
		private String mProject;
		private String mBillTo;
		private String mCurrency;
		private String mCustom1;
		private String mCustom2;
		private String mCategory;
		private Boolean mUnpaid;
		private Boolean mBilled;
		private Boolean mPaid;
		private Boolean mNonBillable;
		private CheckState mReceipt;
		private ExpenseType mType;
		
		/// <summary>
		/// Localized text loaded from the "All" resource. It is not serialized, so the
		/// deserializing constructor loads it again.
		/// </summary>
		private String All;

		protected ExpenseFilter(SerializationInfo Info, StreamingContext Context)
		{
			AppRes AR = new AppRes();
			All = AR.GetString("All");
			DateTime tmpStart = Info.GetDateTime("Start");
			mStartDate = tmpStart;
			DateTime tmpEnd = Info.GetDateTime("End");
			mEndDate = tmpEnd;
			mClient = Info.GetString("Client");
			mProject = Info.GetString("Project");
			mBillTo = Info.GetString("BillTo");
			mUnpaid = Info.GetBoolean("Unpaid");
			mBilled = Info.GetBoolean("Billed");
			mPaid = Info.GetBoolean("Paid");
			mNonBillable = Info.GetBoolean("NonBillable");
			// The codes match GetObjectData: 0 Unchecked, 1 Checked, 2 Indeterminate. Any other
			// value leaves mReceipt at its default, Unchecked.
			Int16 i = Info.GetInt16("Receipt");
			switch (i)
			{
				case 0:
					mReceipt = CheckState.Unchecked;
					break;
				case 1:
					mReceipt = CheckState.Checked;
					break;
				case 2:
					mReceipt = CheckState.Indeterminate;
					break;
			}
			mCurrency = Info.GetString("Currency");
			mCustom1 = Info.GetString("Custom1");
			mCustom2 = Info.GetString("Custom2");
			mCategory = Info.GetString("Category");
			// Read back from the Int16 that GetObjectData writes for the expense type.
			mType = (ExpenseType)Info.GetInt16("Type");
		}

		/// <summary>
		/// A new filter has all status flags on, Receipt Indeterminate, null strings and
		/// DateTime.MinValue dates, so IsShowAll returns true until a criterion is set.
		/// </summary>
		public ExpenseFilter(ExpenseType TypeIn)
		{
			mUnpaid = true;
			mBilled = true;
			mPaid = true;
			mNonBillable = true;
			mReceipt = CheckState.Indeterminate;
			mType = TypeIn;
			AppRes AR = new AppRes();
			All = AR.GetString("All");
		}
		
		public virtual DateTime StartDate
		{
			get
			{
				return mStartDate;
			}
			set
			{
				mStartDate = value;
			}
		}
		
		public virtual DateTime EndDate
		{
			get
			{
				return mEndDate;
			}
			set
			{
				mEndDate = value;
			}
		}
		
		/// <summary>
		/// Returns the "All" text when no client is set. Internal checks test mClient directly, so
		/// an unset client is not confused with one whose name equals that text.
		/// </summary>
		public String Client
		{
			get
			{
				return mClient != null ? mClient : All;
			}
			set
			{
				mClient = value;
			}
		}
		
		public String Project
		{
			get
			{
				return mProject != null ? mProject : All;
			}
			set
			{
				mProject = value;
			}
		}
		
		public String BillTo
		{
			get
			{
				return mBillTo != null ? mBillTo : All;
			}
			set
			{
				mBillTo = value;
			}
		}
		
		public String Currency
		{
			get
			{
				return mCurrency != null ? mCurrency : All;
			}
			set
			{
				mCurrency = value;
			}
		}
		
		public String Custom1
		{
			get
			{
				return mCustom1 != null ? mCustom1 : All;	
			}
			set
			{
				mCustom1 = value;
			}
		}
		
		public String Custom2
		{
			get
			{
				return mCustom2 != null ? mCustom2 : All;	
			}
			set
			{
				mCustom2 = value;
			}
		}
		
		public String Category
		{
			get
			{
				return mCategory != null ? mCategory : All;	
			}
			set
			{
				mCategory = value;
			}
		}
		
		public Boolean Unpaid
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return mUnpaid;
			}
			set
			{
				mUnpaid = value;
			}
		}
		
		public Boolean Billed
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return mBilled;
			}
			set
			{
				mBilled = value;
			}
		}
		
		public Boolean Paid
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return mPaid;
			}
			set
			{
				mPaid = value;
			}
		}
		
		public Boolean NonBillable
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return mNonBillable;
			}
			set
			{
				mNonBillable = value;
			}
		}
		
		public CheckState Receipt
		{
			get
			{
				return mReceipt;
			}
			set
			{
				mReceipt = value;
			}
		}
		
		/// <summary>
		/// Returns the filter to its constructed state but keeps mType unchanged.
		/// </summary>
		public virtual void Clear()
		{
			mStartDate = DateTime.MinValue;
			mEndDate = DateTime.MinValue;
			mClient = null;
			mProject = null;
			mBillTo = null;
			mCurrency = null;
			mUnpaid = true;
			mBilled = true;
			mPaid = true;
			mNonBillable = true;
			mReceipt = CheckState.Indeterminate;
			mCustom1 = null;
			mCustom2 = null;
			mCategory = null;
		}
		
		/// <summary>
		/// True only when no text criterion is set, Receipt is Indeterminate and all four status
		/// flags are on. The dates and type are not checked.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual Boolean IsShowAll()
		{
			if (mClient != null)
				return false;
			else if (mProject != null)
				return false;
			else if (mBillTo != null)
				return false;
			else if (mCurrency != null)
				return false;
			else if (mCustom1 != null)
				return false;
			else if (mCustom2 != null)
				return false;
			else if (mCategory != null)
				return false;
			else if (mReceipt != CheckState.Indeterminate)
				return false;
			else if (!mUnpaid || !mBilled || !mPaid || !mNonBillable)
				return false;
			else
				return true;
		}
		
		/// <summary>
		/// Same text and receipt conditions as IsShowAll, but Unpaid must be the only status flag
		/// that is on.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual Boolean IsUnpaidOnly()
		{
			if (mClient != null)
				return false;
			else if (mProject != null)
				return false;
			else if (mBillTo != null)
				return false;
			else if (mCurrency != null)
				return false;
			else if (mCustom1 != null)
				return false;
			else if (mCustom2 != null)
				return false;
			else if (mCategory != null)
				return false;
			else if (mReceipt != CheckState.Indeterminate)
				return false;
			else if (!mUnpaid || mBilled || mPaid || mNonBillable)
				return false;
			else
				return true;
		}
		
		public virtual String GetWhere()
		{
			System.Text.StringBuilder Where = new System.Text.StringBuilder();
			// The start date uses the date format and the end date uses the date-time format. Type
			// is cast to short so its number goes into the SQL. Every clause ends in " AND ", and
			// the return line trims the last one.
			Where.AppendFormat("EntryDate BETWEEN CONVERT(datetime,'{0}') AND CONVERT(datetime,'{1}') AND Type = {2} AND ", mStartDate.ToString(DataAccess.GetSqlDateFormat()), mEndDate.ToString(DataAccess.GetSqlDateTimeFormat()), (short) mType);
			if (mClient != null)
			{
				// Values are passed through DataAccess.GetSqlString before being quoted. The
				// column is trimmed so stored padding does not stop a match.
				Where.AppendFormat("LTRIM(RTRIM(Client)) = '{0}' AND ", DataAccess.GetSqlString(Client));
			}
			if (mProject != null)
			{
				Where.AppendFormat("LTRIM(RTRIM(Project)) = '{0}' AND ", DataAccess.GetSqlString(Project));
			}
			if (mBillTo != null)
			{
				Where.AppendFormat("LTRIM(RTRIM(BillTo)) = '{0}' AND ", DataAccess.GetSqlString(BillTo));
			}
			if (mCurrency != null)
			{
				Where.AppendFormat("LTRIM(RTRIM(Currency)) = '{0}' AND ", DataAccess.GetSqlString(Currency));
			}
			if (mCustom1 != null)
			{
				Where.AppendFormat("LTRIM(RTRIM(Custom1)) = '{0}' AND ", DataAccess.GetSqlString(Custom1));
			}
			if (mCustom2 != null)
			{
				Where.AppendFormat("LTRIM(RTRIM(Custom2)) = '{0}' AND ", DataAccess.GetSqlString(Custom2));
			}
			if (mCategory != null)
			{
				Where.AppendFormat("LTRIM(RTRIM(Category)) = '{0}' AND ", DataAccess.GetSqlString(Category));
			}
			// Status codes are Unpaid 1, Billed 2, Paid 3 and NonBillable 0. Each flag that is off
			// excludes its code. For example, with only Unpaid on, this adds "Status != 2 AND
			// Status != 3 AND Status != 0 AND ".
			if (!mUnpaid || !mBilled || !mPaid || !mNonBillable)
			{
				if (!mUnpaid)
					Where.Append("Status != 1 AND ");
				if (!mBilled)
					Where.Append("Status != 2 AND ");
				if (!mPaid)
					Where.Append("Status != 3 AND ");
				if (!mNonBillable)
					Where.Append("Status != 0 AND ");
			}
			if (mReceipt != CheckState.Indeterminate)
			{
				// Checked becomes Receipt = 1 and Unchecked becomes Receipt = 0.
				Where.AppendFormat("Receipt = {0} AND ", mReceipt == CheckState.Checked ? 1 : 0);
			}
			// Drops the final five characters, the trailing " AND ". The date and type clause is
			// always present, so there is always something to trim.
			return Where.ToString().Remove(Where.ToString().Length - 5, 5);
		}
		
		/// <summary>
		/// Writes the keys that the protected constructor reads back. Null strings are stored with
		/// an explicit String type.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo Info, StreamingContext Context)
		{
			Info.AddValue("Start", mStartDate);
			Info.AddValue("End", mEndDate);
			Info.AddValue("Client", mClient, typeof(String));
			Info.AddValue("Project", mProject, typeof(String));
			Info.AddValue("BillTo", mBillTo, typeof(String));
			Info.AddValue("Currency", mCurrency, typeof(String));
			Info.AddValue("Unpaid", mUnpaid);
			Info.AddValue("Billed", mBilled);
			Info.AddValue("Paid", mPaid);
			Info.AddValue("NonBillable", mNonBillable);
			// CheckState has three values and each one maps to a code, so the initial 0 is always
			// overwritten.
			Int16 i = 0;
			switch (mReceipt)
			{
				case CheckState.Unchecked :
					i = 0;
					break;
				case CheckState.Checked :
					i = 1;
					break;
				case CheckState.Indeterminate :
					i = 2;
					break;
			}
			Info.AddValue("Receipt", i);
			Info.AddValue("Custom1", mCustom1, typeof(String));
			Info.AddValue("Custom2", mCustom2, typeof(String));
			Info.AddValue("Category", mCategory, typeof(String));
			Info.AddValue("Type", (Int16)mType);
		}
	}
}
