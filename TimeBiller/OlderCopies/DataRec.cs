/*
 * Represents one billable time entry: client, project, phase and task text, a duration and rate
 * kept as integer hundredths, a status, entry, paid and modified dates, and an optional note byte
 * array. The constructors build an entry from an XML node, a versioned binary stream, a SQL reader
 * indexed by column number, or a DataRow indexed by column name. Store writes the same binary
 * layout that the BinaryReader constructor reads back. Duration rounding and amount calculation
 * read a static Configs that SetConfigObject must supply before any XML, SQL or DataRow
 * construction, SetDuration or GetAmount. A start time is marked by EntryDate's seconds being 1.
 */
using System;
using System.Data;
using System.Xml;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.Globalization;

namespace TimeBiller
{
	class DataRec
	{
		/// <summary>
		/// Set only by the SQL and DataRow constructors; the binary layout does not carry it.
		/// </summary>
		long mRecID;
		string mClient;
		string mProject;
		string mPhase;
		string mTask;
		string mCurrency;
		string mBillTo;
		string mCustom1;
		string mCustom2;
		string mCustom3;

		/// <summary>
		/// Both are hundredths: 1.5 hours is stored as 150, and a rate of 45.50 is stored as 4550.
		/// </summary>
		int iDuration;
		int iRate;
		RateRec.RateType mRateType;

		EntryStatus mStatus;

		/// <summary>
		/// Holds the date plus an optional start time; seconds equal to 1 means a start time was
		/// set.
		/// </summary>
		DateTime EntryDate;
		DateTime PaidDate;
		DateTime ModifiedDate;

		/// <summary>
		/// Zero means there is no note, and in that case InkNote is null.
		/// </summary>
		int    iNoteSize;
		byte[] InkNote;

		public DataRec()
		{
			// The date is midnight, so IsStartTimeSet is false. A PaidDate of MinValue means
			// unpaid, and Store writes 0 for it.
			mStatus = EntryStatus.NonBillable;
			DateTime dt = DateTime.Today; // Date, no time
			EntryDate = dt;
			PaidDate = DateTime.MinValue;
		}

		public DataRec( XmlNode ItemNode )
		{
			string tmpStr=null;

			Status = ( EntryStatus )System.Convert.ToInt16( ItemNode.Attributes["Status"].Value );
			if( ItemNode.Attributes["PaidOn"] != null )
			{
				DateTime dt;

				dt = System.DateTime.ParseExact( ItemNode.Attributes["PaidOn"].Value,
								"yyyy'-'MM'-'dd'T'HH':'mm':'ss",
								DateTimeFormatInfo.InvariantInfo );
				PaidDate = dt;
			}

			DateTime dt2;

			// The date must be set before START, because SetStartTime keeps EntryDate's year,
			// month and day.
			dt2 = System.DateTime.ParseExact( ItemNode["DATE"].InnerText,
							"yyyy'-'MM'-'dd",
							DateTimeFormatInfo.InvariantInfo );
			this.EntryDate = dt2;

			tmpStr        = ItemNode["CLIENT"].InnerText;
			// Text fields are cut to 128 characters, and CURRENCY further down is cut to 16.
			Client        = ( tmpStr.Length>128 ? tmpStr.Substring( 0, 128 ):tmpStr );
			tmpStr        = ItemNode["PROJECT"].InnerText;
			Project       = ( tmpStr.Length>128 ? tmpStr.Substring( 0, 128 ):tmpStr );
			tmpStr        = ItemNode["PHASE"].InnerText;
			Phase         = ( tmpStr.Length>128 ? tmpStr.Substring( 0, 128 ):tmpStr );
			tmpStr        = ItemNode["TASK"].InnerText;
			Task          = ( tmpStr.Length>128 ? tmpStr.Substring( 0, 128 ):tmpStr );

			if( ItemNode["START"] != null )
			{
				DateTime	dt3;
				dt3 = System.DateTime.ParseExact( ItemNode["START"].InnerText,
								"HH':'mm':'ss",
								DateTimeFormatInfo.InvariantInfo );
				SetStartTime( dt3 );
			}

			// Going through SetDuration applies the minimum-time rounding, so AppConf must already
			// be set.
			SetDuration( Double.Parse( ItemNode["DURATION"].InnerText, NumberFormatInfo.InvariantInfo ) );
			tmpStr        = ItemNode["CURRENCY"].InnerText;
			Currency      = ( tmpStr.Length>16 ? tmpStr.Substring( 0, 16 ):tmpStr );

			SetRate( Double.Parse( ItemNode["RATE"].InnerText, NumberFormatInfo.InvariantInfo ) );
			RateType      = ( RateRec.RateType )System.Convert.ToInt16( ItemNode["RATE"].GetAttribute( "Type" ) );

			tmpStr        = ItemNode["BILLTO"].InnerText;
			BillTo        = ( tmpStr.Length>128 ? tmpStr.Substring( 0, 128 ):tmpStr );
			tmpStr        = ItemNode["CUSTOM1"].InnerText;
			Custom1       = ( tmpStr.Length>128 ? tmpStr.Substring( 0, 128 ):tmpStr );
			tmpStr        = ItemNode["CUSTOM2"].InnerText;
			Custom2       = ( tmpStr.Length>128 ? tmpStr.Substring( 0, 128 ):tmpStr );
			tmpStr        = ItemNode["CUSTOM3"].InnerText;
			Custom3       = ( tmpStr.Length>128 ? tmpStr.Substring( 0, 128 ):tmpStr );
		}

		public DataRec( BinaryReader BinRdr, int iVersion )
		{
			long tmpDate;

			try
			{
				// The reads must follow Store's write order exactly, field for field.
				Status       = ( EntryStatus )BinRdr.ReadInt16();
				tmpDate      = BinRdr.ReadInt64();
				// Dates are stored as UTC file times, so the resulting DateTime has UTC kind.
				DateTime dt  = DateTime.FromFileTimeUtc( tmpDate );
				this.EntryDate  = dt;
				Client       = BinaryHelper.RestoreString( BinRdr );
				Project      = BinaryHelper.RestoreString( BinRdr );
				Phase        = BinaryHelper.RestoreString( BinRdr );
				Task         = BinaryHelper.RestoreString( BinRdr );
				Currency     = BinaryHelper.RestoreString( BinRdr );
				// The raw hundredths are taken as stored, so CalcDuration rounding is not applied
				// again.
				iDuration    = BinRdr.ReadInt32();
				iRate        = BinRdr.ReadInt32();
				RateType     = ( RateRec.RateType )BinRdr.ReadInt16();
				tmpDate      = BinRdr.ReadInt64();

				// A paid date is kept only for Paid entries; a stored 0 means unknown, so the
				// current time is used instead.
				if( Status == EntryStatus.Paid )
				{
					if( tmpDate > 0 )
					{
						DateTime dt2 = DateTime.FromFileTimeUtc( tmpDate );
						PaidDate = dt2;
					}
					else
					{
						DateTime dt2 = System.DateTime.Now;
						PaidDate = dt2;
					}
				}

				BillTo       = BinaryHelper.RestoreString( BinRdr );
				Custom1      = BinaryHelper.RestoreString( BinRdr );
				Custom2      = BinaryHelper.RestoreString( BinRdr );
				Custom3      = BinaryHelper.RestoreString( BinRdr );

				// Files at version 251 or later carry a modified date; for older files the current
				// time is used.
				if( iVersion >= 251 )
				{
					tmpDate = BinRdr.ReadInt64();
					DateTime dt2 = DateTime.FromFileTimeUtc( tmpDate );
					ModifiedDate = dt2;
				}
				else
				{
					DateTime dt2 = System.DateTime.Now;
					ModifiedDate = dt2;
				}

				// A length prefix comes first, then that many bytes. A length of 0 leaves InkNote
				// null.
				iNoteSize    = BinRdr.ReadInt32();
				if( iNoteSize>0 )
				{
					InkNote = BinRdr.ReadBytes( iNoteSize );
				}
			}
			catch( IOException err )
			{
				// Only I/O errors are caught, and the record keeps whatever fields were read
				// before the failure.
				System.Console.WriteLine( err.Message );
			}
		}

		public DataRec( SqlDataReader Reader )
		{
			decimal tmpRate;
			byte [] data = null;

			try
			{
				// The time has to be set first because there is a bug where EntryDate is trunated to midnight
				DateTime dt2 = Reader.GetDateTime( 1 );
				SetDateAndTime( dt2 );

				// Columns are read by position: 0 id, 1 date and time, 2 client, 3 project, 4
				// phase, 5 task, 6 duration, 7 currency, 8 rate, 9 rate type, 10 status, 11 paid
				// date, 12 bill-to, 13 to 15 custom fields, 16 note, 17 modified date. The query's
				// column order must match this.
				RecID         = Reader.GetInt64( 0 );
				Client        = Reader.GetString( 2 );

				if( !Reader.IsDBNull( 3 ) )
					Project = Reader.GetString( 3 );
                if( !Reader.IsDBNull( 4 ) ) 
					Phase = Reader.GetString( 4 );

				Task = Reader.GetString( 5 );

				if( !Reader.IsDBNull( 7 ) ) 
					Currency = Reader.GetString( 7 );
				if( !Reader.IsDBNull( 12 ) )
					BillTo = Reader.GetString( 12 );
				if( !Reader.IsDBNull( 13 ) )
					Custom1 = Reader.GetString( 13 );
				if( !Reader.IsDBNull( 14 ) )
					Custom2 = Reader.GetString( 14 );
				if( !Reader.IsDBNull( 15 ) )
					Custom3 = Reader.GetString( 15 );

				// tmpRate here holds the duration column; it passes through CalcDuration, so
				// minimum-time rounding applies.
				tmpRate = Reader.GetDecimal( 6 );
				SetDuration( System.Convert.ToDouble( tmpRate ) );

				if( !Reader.IsDBNull( 8 ) )
				{
					tmpRate = Reader.GetDecimal( 8 );
					SetRate( System.Convert.ToDouble( tmpRate ) );
				}

				if( !Reader.IsDBNull( 9 ) ) 
					RateType = ( RateRec.RateType )Reader.GetByte( 9 );

				Status = ( EntryStatus )Reader.GetByte( 10 );

				if( !Reader.IsDBNull( 11 ) )
				{
					DateTime dt;
					dt = Reader.GetDateTime( 11 );
					SetPaidOn( dt );
				}

				if( !Reader.IsDBNull( 16 ) )
				{
					SqlBinary bin;

					// SetNote clones the bytes, so the record does not share the reader's array.
					bin = Reader.GetSqlBinary( 16 );
					data  = bin.Value;
					SetNote( data.Length, data );
				}

				if( !Reader.IsDBNull( 17 ) )
				{
					DateTime dt3 = Reader.GetDateTime( 17 );
					ModifiedDate = dt3;
				}
			}
			catch( SqlException err )
			{
				System.Console.WriteLine( err.Message );
			}
		}

		public DataRec( DataRow ARow )
		{
			object Value=null;
			byte []data=null;

			RecID      = System.Convert.ToInt64( ARow["EntryID"] );
			DateTime dt = System.Convert.ToDateTime( ARow["EntryDate"] );
			EntryDate = dt;

			Client     = System.Convert.ToString( ARow["Client"] );

			Value      = ARow["Project"];
			if( !System.Convert.IsDBNull( Value ) )
				Project    = System.Convert.ToString( Value );

			Value      = ARow["Phase"];
			if( !System.Convert.IsDBNull( Value ) )
				Phase      = System.Convert.ToString( Value );

			Task       = System.Convert.ToString( ARow["Task"] );
			Value      = ARow["BillTo"];
			if( !System.Convert.IsDBNull( Value ) )
				BillTo     = System.Convert.ToString( Value );

			Value      = ARow["Currency"];
			if( !System.Convert.IsDBNull( Value ) )
				Currency   = System.Convert.ToString( Value );

			Value      = ARow["Custom1"];
			if( !System.Convert.IsDBNull( Value ) )
				Custom1    = System.Convert.ToString( Value );

			Value      = ARow["Custom2"];
			if( !System.Convert.IsDBNull( Value ) )
				Custom2    = System.Convert.ToString( Value );

			Value      = ARow["Custom3"];
			if( !System.Convert.IsDBNull( Value ) )
				Custom3    = System.Convert.ToString( Value );

			SetDuration( System.Convert.ToDouble( ARow["Duration"] ) );
			Status     = ( EntryStatus )System.Convert.ToInt32( ARow["Status"] );

			// The comparison uses the enum's numeric values. Entries whose status is below
			// NonBillable keep a rate of 0 and the default rate type and paid date.
			if( Status >= EntryStatus.NonBillable )
			{
				Value = ARow["DatePaid"];
				if( !System.Convert.IsDBNull( Value ) )
				{
					DateTime dt2 = System.Convert.ToDateTime( Value );
					PaidDate = dt2;
				}
				SetRate( System.Convert.ToDouble( ARow["Rate"] ) );
				RateType   = ( RateRec.RateType )System.Convert.ToInt32( ARow["RateType"] );
			}

			Value = ARow["Notes"];
			if( !System.Convert.IsDBNull( Value ) )
			{
				// The Notes column is expected to hold a byte array; the direct cast fails for any
				// other type.
				data = ( byte [] )Value;
				SetNote( data.Length, data );
			}
		}

		/// <summary>
		/// The copy keeps RecID at 0 because it is never assigned. The note is cloned through
		/// SetNote, while the strings are shared references.
		/// </summary>
		public DataRec Copy()
		{
			DataRec Rec = null;

			Rec = new DataRec();
			DateTime dt = EntryDate;
			Rec.EntryDate = dt;

			Rec.Status       = Status;
			Rec.PaidDate     = PaidDate;
			Rec.Client       = Client;
			Rec.Project      = Project;
			Rec.Phase        = Phase;
			Rec.Task         = Task;
			Rec.iDuration    = iDuration;
			Rec.iRate        = iRate;
			Rec.RateType     = RateType;
			Rec.BillTo       = BillTo;
			Rec.Currency     = Currency;
			Rec.Custom1      = Custom1;
			Rec.Custom2      = Custom2;
			Rec.Custom3      = Custom3;
			DateTime dt2 = ModifiedDate;
			Rec.ModifiedDate = dt2;

			Rec.SetNote( iNoteSize, InkNote );

			return Rec;
		}

		/// <summary>
		/// Sets the static configuration used by every instance's duration and amount calculations.
		/// </summary>
		public static void SetConfigObject( Configs Conf )
		{
			AppConf = Conf;
		}

		public long RecID
		{
			get { return mRecID; }
			set { mRecID = value; }
		}

		public String Client
		{
			get { return mClient; }
			set { mClient = value; }
		}

		public String Project
		{
			get { return mProject; }
			set { mProject = value; }
		}

		public String Phase
		{
			get { return mPhase; }
			set { mPhase = value; }
		}

		public String Task
		{
			get { return mTask; }
			set { mTask = value; }
		}

		public String Currency
		{
			get { return mCurrency; }
			set { mCurrency = value; }
		}

		public String BillTo
		{
			get { return mBillTo; }
			set { mBillTo = value; }
		}

		public String Custom1
		{
			get { return mCustom1; }
			set { mCustom1 = value; }
		}

		public String Custom2
		{
			get { return mCustom2; }
			set { mCustom2 = value; }
		}

		public String Custom3
		{
			get { return mCustom3; }
			set { mCustom3 = value; }
		}

		public EntryStatus Status
		{
			get { return mStatus; }
			set { mStatus = value; }
		}

		public RateRec.RateType RateType
		{
			get { return mRateType; }
			set { mRateType = value; }
		}

		public DateTime GetDate()
		{
			return EntryDate;
		}

		public void SetDateAndTime( DateTime ADate )
		{
			EntryDate = ADate;
		}

		public void SetDate( DateTime ADate )
		{
			// Keeps the hour, minute and second, so a start-time marker survives a date change;
			// milliseconds are dropped.
			DateTime dt = new DateTime( ADate.Year, ADate.Month, ADate.Day, EntryDate.Hour, EntryDate.Minute, EntryDate.Second );
			EntryDate = dt;
		}
		
		public DateTime GetStartTime()
		{
			return EntryDate;
		}

		public void SetStartTime( DateTime StartTime )
		{
			// The seconds are forced to 1 as the marker that IsStartTimeSet checks; for example,
			// 9:30:45 becomes 9:30:01 on the existing date.
			DateTime dt = new DateTime( EntryDate.Year,
						EntryDate.Month,
						EntryDate.Day,
						StartTime.Hour,
						StartTime.Minute,
						( 1 ),
						0 );

			EntryDate = dt;
		}

		public bool IsStartTimeSet()
		{
			// A time loaded with 0 seconds, for example from SQL, counts as no start time.
			return ( EntryDate.Second == 0 ? false : true );
		}

		public void ClearStartTime()
		{
			DateTime dt3 = new DateTime( EntryDate.Year,
							EntryDate.Month,
							EntryDate.Day );
			EntryDate = dt3;
		}

		public DateTime GetPaidOn()
		{
			return PaidDate;
		}

		public void SetPaidOn( DateTime ADate )
		{
			PaidDate = ADate;
		}

		public void SetPaidOn()
		{
			DateTime dt = System.DateTime.Now;
			PaidDate = dt;
		}

		/// <summary>
		/// Durations kept to two decimals store 10, 20, 40 and 50 minutes as .17, .33, .67 and .83,
		/// so those fractions are mapped back to exact minutes. For example, 1.33 hours gives 60 +
		/// 20 = 80 rather than the truncated 79. Other fractions are truncated: 1.25 hours gives
		/// 75.
		/// </summary>
		public int GetDurationMinutes()
		{
			int retVal;
			double tmp = GetDuration();
			double tmpPrt = Math.Round( tmp - Math.Floor( tmp ), 2 );

			retVal = 0;
			if( tmpPrt == 0.17 )
			{
				retVal = ( int )( ( Math.Floor( tmp ) * 60 ) + 10 );
			}
			else if( tmpPrt == 0.33 )
			{
				retVal = ( int )( ( Math.Floor( tmp ) * 60 ) + 20 );
			}
			else if( tmpPrt == 0.67 )
			{
				retVal = ( int )( ( Math.Floor( tmp ) * 60 ) + 40 );
			}
			else if( tmpPrt == 0.83 )
			{
				retVal = ( int )( ( Math.Floor( tmp ) * 60 ) + 50 );
			}
			else
			{
				retVal = ( int )( tmp*60 );
			}

			return retVal;
		}

		public double GetDuration()
		{
			// Converts hundredths back to hours, so 150 becomes 1.5.
			return (( double )iDuration)/100;
		}

		public void SetDuration( double dbHours )
		{
			CalcDuration( dbHours );
		}

		public void SetDuration( string Dur )
		{
			CalcDuration( System.Convert.ToDouble( Dur ) );
		}

		public double GetRate()
		{
			return iRate/100d;
		}

		public void SetRate( double dbRate )
		{
			// Multiplying by 1000 and dividing by 10 stores rate times 100, rounded by
			// Convert.ToInt32 to the nearest integer (ties go to even); 45.678 becomes 4568.
			iRate = System.Convert.ToInt32( dbRate*1000 / 10 );
		}

		public void SetRate( string StrRate )
		{
			SetRate( System.Convert.ToDouble( StrRate ) );
		}

		public double GetAmount()
		{
			double rtnValue, rtnValue2;
			double dbrate, dbhours;

			// A fixed rate returns the rate itself whatever the duration. Otherwise the amount is
			// hours times rate.
			if( mRateType != RateRec.RateType.FixedRate )
			{
				dbhours  = GetDuration();
				dbrate   = GetRate();

				// Two-decimal fractions are replaced by exact minutes: 1.33 hours at 60 gives 60 +
				// 20 = 80 instead of 79.8.
				if( AppConf.IsExactMin() == true )
				{
					double tmpPrt = Math.Round( dbhours - Math.Floor( dbhours ), 2 );

					if( tmpPrt == 0.17 )
					{
						rtnValue = Math.Floor( dbhours )*dbrate + ( 10*dbrate/60 );
					}
					else if( tmpPrt == 0.33 )
					{
						rtnValue = Math.Floor( dbhours )*dbrate + ( 20*dbrate/60 );
					}
					else if( tmpPrt == 0.67 )
					{
						rtnValue = Math.Floor( dbhours )*dbrate + ( 40*dbrate/60 );
					}
					else if( tmpPrt == 0.83 )
					{
						rtnValue = Math.Floor( dbhours )*dbrate + ( 50*dbrate/60 );
					}
					else
					{
						rtnValue = dbhours*dbrate;
					}
				}
				else // normal round up per entry
				{
					rtnValue = dbhours * dbrate;
				}
			}
			else // fixed rate
			{
				rtnValue = GetRate();
			}

			rtnValue2 = rtnValue;
			return rtnValue2;
		}

		public int GetNoteSize()
		{
			int tmp;
			tmp = iNoteSize;
			return tmp;
		}

		public byte [] GetNote()
		{
			return InkNote;
		}

		public byte [] GetNoteCopy()
		{
			byte [] copy=null, tmp;

			// Returns null when there is no note; otherwise it returns an independent array.
			if( iNoteSize == 0 )
				return null;

			copy = new byte[InkNote.Length];
			System.Array.Copy( InkNote, copy, copy.Length );
			tmp = copy;

			return tmp;
		}

		public bool SetNote( int iNewSize, byte [] NoteParm )
		{
			// The note is cleared first, so a size of 0 removes the note and NoteParm is ignored.
			this.InkNote = null;
			this.iNoteSize = 0;

			if( iNewSize == 0 )
			{
				return true;
			}

			// The size comes from the argument and not from NoteParm.Length, and the array is
			// cloned so the caller's buffer can change afterwards. The method returns true on both
			// paths.
			iNoteSize = iNewSize;
			InkNote = ( byte [] )NoteParm.Clone();

			return true;
		}

		// Store object data to file as binary
		public bool Store( BinaryWriter Writer, int iVersion )
		{
			long asLong;

			try
			{
				// The write order is status short, entry date, five strings, duration, rate, rate
				// type short, paid date, four strings, modified date, note length, then note
				// bytes.
				Writer.Write( ( short )Status );

				asLong = EntryDate.ToFileTimeUtc();
				Writer.Write( asLong );

				BinaryHelper.StoreString( Writer, Client );
				BinaryHelper.StoreString( Writer, Project );
				BinaryHelper.StoreString( Writer, Phase );
				BinaryHelper.StoreString( Writer, Task );
				BinaryHelper.StoreString( Writer, Currency );

				Writer.Write( this.iDuration );
				Writer.Write( this.iRate );
				Writer.Write( ( short )RateType );
				asLong = 0;
				// 0 is written unless the entry is Paid with a real date, and the reader treats 0
				// as unknown.
				if( PaidDate!=DateTime.MinValue && Status == EntryStatus.Paid )
				{
					asLong = PaidDate.ToFileTimeUtc();
				}
				Writer.Write( asLong );

				BinaryHelper.StoreString( Writer, BillTo );
				BinaryHelper.StoreString( Writer, Custom1 );
				BinaryHelper.StoreString( Writer, Custom2 );
				BinaryHelper.StoreString( Writer, Custom3 );

				asLong = ModifiedDate.ToFileTimeUtc();
				Writer.Write( asLong );

				Writer.Write( iNoteSize );
				if( iNoteSize>0 )
				{
					Writer.Write( this.InkNote );
				}
			}
			catch( Exception )
			{
				// Any exception makes the method return false, and the writer may already hold
				// part of the record.
				return false;
			}

			return true;
		}

		/// <summary>
		/// With the minimum-time flag on, the duration rounds up to the next multiple of the
		/// minimum. For a 15-minute minimum (0.25 hours), 1.1 hours gives 1.1 / 0.25 = 4.4, which
		/// rounds up to 5 and yields 1.25 hours, stored as 125. Exact multiples are left unchanged.
		/// A 10-minute minimum produces the .17, .33, .67 and .83 fractions that GetDurationMinutes
		/// and GetAmount map back to minutes.
		/// </summary>
		void CalcDuration( double dbHours )
		{
			// Multiplying by 1000 here and dividing by 10 at the end gives hours times 100,
			// rounded by Convert.ToInt32.
			double tmpHours = dbHours * 1000;

			if( AppConf.IsMinTimeSet() )
			{
				double dbThird;
				double minsofhour = tmpHours / 1000;
				double minimum    = AppConf.GetMinTime() / 60d;
	
				dbThird = minsofhour / minimum;
				if( ( dbThird - Math.Floor( dbThird ) ) > 0 )
				{
					tmpHours = minimum * Math.Ceiling( dbThird ) * 1000;
				}
			}

			iDuration = System.Convert.ToInt32( tmpHours / 10 );
		}

		/// <summary>
		/// This is shared by all instances and stays null until SetConfigObject is called.
		/// </summary>
		static Configs AppConf = null;
	}
}
