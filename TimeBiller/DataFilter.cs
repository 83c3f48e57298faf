/*
 * Holds the criteria for choosing time entries and turns them into a SQL WHERE clause. The
 * criteria are a date range, nine text fields that restrict only when non-null, a rate type and
 * four status flags. The string getters show null as the localized "All" text. IsShowAll,
 * IsUnpaidOnly and GetWhere test the fields directly, so that display text never reaches the
 * query. The public constructor and Clear leave the fields in the same default state.
 * GetObjectData and the protected constructor carry the state through serialization, and both must
 * use the same key names.
 */
using System ;
using System.Data ;
using System.Text ;
using System.Runtime.Serialization ;

namespace TimeBiller
{
	[Serializable]
	internal class DataFilter : FilterIntf , ISerializable
	{
		private DateTime mStartDate ;
		private DateTime mEndDate ;
		private string mClient ;
		private string mProject ;
		private string mPhase ;
		private string mTask ;
		private string mBillTo ;
		private string mCurrency ;
		private string mCustom1 ;
		private string mCustom2 ;
		private string mCustom3 ;
		/// <summary>
		/// A value of -1 means any rate type; any other value is matched exactly against the
		/// RateType column.
		/// </summary>
		private short mRateType ;
		/// <summary>
		/// Each flag, when true, admits entries with one Status code: Unpaid 1, Billed 2, Paid 3
		/// and NonBillable 0.
		/// </summary>
		private bool mUnpaid ;
		private bool mBilled ;
		private bool mPaid ;
		private bool mNonBillable ;

		/// <summary>
		/// Localized text returned by the string getters in place of null. It is not serialized, so
		/// the deserializing constructor loads it again.
		/// </summary>
		private string All ;
		//Constructor
		protected DataFilter (SerializationInfo Info , StreamingContext Context) : base()
		{
			AppRes arObj = new AppRes() ;
			All = arObj.GetString ( "All" ) ;

			// Values are looked up by key, so the order of reads is free, but each key must match
			// what GetObjectData wrote.
			mStartDate = ( DateTime )Info.GetDateTime ( "Start" ) ;
			mEndDate = ( DateTime )Info.GetDateTime ( "End" ) ;
			mClient = ( string )Info.GetString ( "Client" ) ;
			mProject = ( string )Info.GetString ( "Project" ) ;
			mPhase = ( string )Info.GetString ( "Phase" ) ;
			mTask = ( string )Info.GetString ( "Task" ) ;
			mBillTo = ( string )Info.GetString ( "BillTo" ) ;
			mUnpaid = ( bool )Info.GetBoolean ( "Unpaid" ) ;
			mBilled = ( bool )Info.GetBoolean ( "Billed" ) ;
			mPaid = ( bool )Info.GetBoolean ( "Paid" ) ;
			mNonBillable = ( bool )Info.GetBoolean ( "NonBillable" ) ;
			mRateType = ( short )Info.GetInt16 ( "RateType" ) ;
			mCurrency = ( string )Info.GetString ( "Currency" ) ;
			mCustom1 = ( string )Info.GetString ( "Custom1" ) ;
			mCustom2 = ( string )Info.GetString ( "Custom2" ) ;
			mCustom3 = ( string )Info.GetString ( "Custom3" ) ;
		}

		public DataFilter () //Constructor
		{
			// Sets no rate restriction and admits every status. Dates stay at DateTime.MinValue
			// and strings stay null, the same state Clear produces.
			mRateType = -1 ;
			mUnpaid = true ;
			mBilled = true ;
			mPaid = true ;
			mNonBillable = true ;
			AppRes arObj = new AppRes() ;
			All = arObj.GetString ( "All" ) ;
		}
		public virtual DateTime StartDate 
		{
			get { return mStartDate ; }
			set { mStartDate = value ; }
		}
		public virtual DateTime EndDate 
		{
			get { return mEndDate ; }
			set { mEndDate = value ; }
		}
		public string Client 
		{
			get
			{
				string szClient ;
				// Null means no restriction on Client; the getter returns All for display only.
				if( mClient != null )
					szClient = mClient ;
				else
					szClient = All ;
				return szClient ;
			}
			set { mClient = value ; }
		}
		public string Project 
		{
			get 
			{
				string szProject ;
				if( mProject != null )
					szProject = mProject ;
				else
					szProject = All ;
				return szProject ;
			}
			set { mProject = value ; }
		}
		public string Phase 
		{
			get 
			{
				string szPhase ;
				if( mPhase != null )
					szPhase = mPhase ;
				else
					szPhase = All ;
				return szPhase ;
			}
			set { mPhase = value ; }
		}
		public string Task 
		{
			get 
			{
				string szTask ;
				if( mTask != null )
					szTask = mTask ;
				else
					szTask = All ;
				return szTask ;
			}
			set { mTask = value ; }
		}
		public string BillTo 
		{
			get 
			{
				string szBillTo ;
				if( mBillTo != null )
					szBillTo = mBillTo ;
				else
					szBillTo = All ;
				return szBillTo ;
			}
			set { mBillTo = value ; }
		}
		public string Currency 
		{
			get
			{
				string szVar ;
				if( mCurrency != null )
					szVar = mCurrency ;
				else
					szVar = All ;
				return szVar ;
			}
			set { mCurrency = value ; }
		}
		public string Custom1 
		{
			get 
			{ 
				string szVar ;
				if( mCustom1 != null )
					szVar = mCustom1 ;
				else
					szVar = All ;
				return szVar ;
 			}
			set { mCustom1 = value ; }
		}
		public string Custom2 
		{
			get 
			{ 
				string szVar ;
				if( mCustom2 != null )
					szVar = mCustom2 ;
				else
					szVar = All ;
				return szVar ;
 			}
			set { mCustom2 = value ; }
		}
		public string Custom3 
		{
			get 
			{ 
				string szVar ;
				if( mCustom3 != null )
					szVar = mCustom3 ;
				else
					szVar = All ;
				return szVar ;
 			}
			set { mCustom3 = value ; }
		}
		public short RateType
		{ 
			get { return mRateType ; }
			set { mRateType = value ; }
		}
		public bool Unpaid
		{
			get { return mUnpaid ; }
			set { mUnpaid = value ; }
		}
		public bool Billed
		{
			get { return mBilled ; }
			set { mBilled = value ; }
		}
		public bool Paid
		{
			get { return mPaid ; }
			set { mPaid = value ; }
		}
		public bool NonBillable
		{
			get { return mNonBillable ; }
			set { mNonBillable = value ; }
		}

		//-------------- Methods ----------------

		public virtual void Clear ()
		{
			mStartDate = DateTime.MinValue ;
			mEndDate = DateTime.MinValue ;
			mClient = null ;
			mProject = null ;
			mPhase = null ;
			mTask = null ;
			mBillTo = null ;
			mCurrency = null ;
			mUnpaid = true ;
			mBilled = true ;
			mPaid = true ;
			mNonBillable = true ;
			mRateType = -1 ;
			mCustom1 = null ;
			mCustom2 = null ;
			mCustom3 = null ;
		}

		/// <summary>
		/// Returns true only when nothing narrows the result: all nine text fields are null, the
		/// rate type is -1 and all four status flags are set. The dates are not checked.
		/// </summary>
		public virtual bool IsShowAll ()
		{
			if( mClient != null  )
				return false ;
			if( mProject != null )
				return false ;
			if( mPhase != null )
				return false ;
			if( mTask != null )
				return false ;
			if( mBillTo != null )
				return false ;
			if( mCurrency != null )
				return false ;
			if( mCustom1 != null )
				return false ;
			if( mCustom2 != null )
				return false ;
			if( mCustom3 != null )
				return false ;
			if( mRateType != -1 )
				return false ;
			if(!mUnpaid || !mBilled || !mPaid || !mNonBillable )
				return false ;
			return true ;
		}

		/// <summary>
		/// Applies the same tests as IsShowAll, except that Unpaid must be true and Billed, Paid
		/// and NonBillable must all be false.
		/// </summary>
		public virtual bool IsUnpaidOnly ()
		{
			if( mClient != null )
				return false ;
			if( mProject != null )
				return false ;
			if( mPhase != null )
				return false ;
			if( mTask != null )
				return false ;
			if( mBillTo != null )
				return false ;
			if( mCurrency != null )
				return false ;
			if( mCustom1 != null )
				return false ;
			if( mCustom2 != null )
				return false ;
			if( mCustom3 != null )
				return false ;
			if( mRateType != -1 )
				return false ;
			if( !mUnpaid || mBilled || mPaid || mNonBillable )
				return false ;
			return true ;
		}

		public virtual string GetWhere ()
		{
			StringBuilder strWhere = new StringBuilder();
			// The start date is formatted as a date only, while the end date uses the date-time
			// format and can carry a time of day. Every clause ends in " AND ", and the last one
			// is trimmed before returning.
			strWhere.AppendFormat ( "EntryDate BETWEEN " +
				"CONVERT(datetime,'{0}') AND CONVERT(datetime,'{1}') AND " ,
				mStartDate.ToString(DataAccess.GetSqlDateFormat()),
				mEndDate.ToString(DataAccess.GetSqlDateTimeFormat()));

			if( mClient != null )
				strWhere.AppendFormat("LTRIM(RTRIM(Client)) = '{0}' AND ", DataAccess.GetSqlString ( Client ) ) ;

			if( mProject != null )
				strWhere.AppendFormat("LTRIM(RTRIM(Project)) = '{0}' AND ",DataAccess.GetSqlString ( Project ) ) ;
			
			if( mPhase != null )
				strWhere.AppendFormat("LTRIM(RTRIM(Phase)) = '{0}' AND ", DataAccess.GetSqlString ( Phase ) ) ;
			
			if( mTask != null )
				strWhere.AppendFormat("LTRIM(RTRIM(Task)) = '{0}' AND ", DataAccess.GetSqlString ( Task ) ) ;

			if( mBillTo != null )
				strWhere.AppendFormat("LTRIM(RTRIM(BillTo)) = '{0}' AND ", DataAccess.GetSqlString ( BillTo ) ) ;

			if( mCurrency != null )
				strWhere.AppendFormat("LTRIM(RTRIM(Currency)) = '{0}' AND ", DataAccess.GetSqlString ( Currency ) ) ;

			if( mCustom1 != null )
				strWhere.AppendFormat("LTRIM(RTRIM(Custom1)) = '{0}' AND ",DataAccess.GetSqlString ( Custom1 ) ) ;

			if( mCustom2 != null )
				strWhere.AppendFormat("LTRIM(RTRIM(Custom2)) = '{0}' AND ",DataAccess.GetSqlString ( Custom2 ) ) ;

			if( mCustom3 != null )
				strWhere.AppendFormat("LTRIM(RTRIM(Custom3)) = '{0}' AND ",DataAccess.GetSqlString ( Custom3 ) ) ;

			if( mRateType != -1 )
				strWhere.AppendFormat("RateType = {0} AND " , mRateType ) ;
			// Each cleared flag excludes one Status code. For example, Unpaid true with the other
			// three false appends "Status != 2 AND Status != 3 AND Status != 0", which leaves
			// status 1 among these codes.
			if(!mUnpaid || !mBilled || !mPaid || !mNonBillable )
			{
				if( !mUnpaid )
					strWhere.Append("Status != 1 AND ") ;
				if( !mBilled )
					strWhere.Append("Status != 2 AND ") ;
				if( !mPaid )
					strWhere.Append("Status != 3 AND ") ;
				if( !mNonBillable )
					strWhere.Append("Status != 0 AND ") ;
			}
			// Cuts the five characters of the final " AND ". The date clause is always appended,
			// so the string is never shorter than five characters.
			string strWhereClause =	strWhere.ToString().Remove(strWhere.ToString().Length - 5, 5) ;
			return strWhereClause ;	
		}

		/// <summary>
		/// Writes each field under the key the protected constructor reads. The strings are added
		/// with an explicit type so that null values are stored as well.
		/// </summary>
		public virtual void GetObjectData ( SerializationInfo Info, StreamingContext Context )
		{
			Info.AddValue ( "Start", mStartDate );
			Info.AddValue ( "End", mEndDate );
            Info.AddValue ("Client", mClient, typeof(System.String));
            Info.AddValue ("Project", mProject, typeof(System.String));
            Info.AddValue ("Phase", mPhase, typeof(System.String));
            Info.AddValue ("Task", mTask, typeof(System.String));
            Info.AddValue ("BillTo", mBillTo, typeof(System.String));
			Info.AddValue ("Currency", mCurrency, typeof(System.String));
			Info.AddValue ( "Unpaid", mUnpaid );
			Info.AddValue ( "Billed", mBilled );
			Info.AddValue ( "Paid", mPaid );
			Info.AddValue ( "NonBillable", mNonBillable );
			// Stored as a short so that GetInt16 reads it back without conversion.
			Info.AddValue ( "RateType", mRateType) ;
            Info.AddValue ("Custom1", mCustom1, typeof(System.String));
            Info.AddValue ("Custom2", mCustom2, typeof(System.String));
            Info.AddValue("Custom3", mCustom3, typeof(System.String));
		}
	}
}
