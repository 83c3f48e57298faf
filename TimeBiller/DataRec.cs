/*
 * Represents one time-billing entry and converts it between storage forms. Constructors rebuild it
 * from an XML item node, a versioned binary stream, a SQL Server Compact reader row or a DataRow,
 * and Store writes the binary form in the same field order the binary constructor reads. Duration,
 * break time and rate are kept as integers in hundredths, so getters divide by 100 and setters
 * multiply by 100 and round. The entry date also carries the start time, with a seconds value of 1
 * marking that a start time was set. SetConfigObject must be called before anything that reaches
 * CalcDuration or GetAmount, because both read the shared static configuration; this includes
 * SetDuration and the XML, SQL and DataRow constructors.
 */
namespace TimeBiller
{
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinGrid.ExcelExport;
	using System;
	using System.Data;
	using System.Data.SqlServerCe;
	using System.IO;
	using System.Windows.Forms;
	using System.Globalization;
    using System.Xml;
    using System.Data.SqlTypes;
    using Microsoft.Win32;

	/// <summary>
	/// This class represents a database record for data storage.
	/// </summary>
	internal class DataRec
	{
		/// <summary>
		/// Shared by all records and null until SetConfigObject runs; CalcDuration and GetAmount
		/// use it without a null check.
		/// </summary>
		private static Configs AppConf = null;

		// Fields specific to the table structure
		private long		mRecID;				// Key, record ID
		private string		mClient;			// Client name
		private string		mProject;			// Project name
		private string		mPhase;				// Phase name
		private string		mTask;				// Task name
		private string		mCurrency;			// Currency code
		private string		mBillTo;			// BillTo name
		private string		mCustom1;			// Custom field 1
		private string		mCustom2;			// Custom field 2
		private string		mCustom3;			// Custom field 3
		/// <summary>
		/// Stored as hundredths, so 1.25 hours is held as 125; the binary form reads and writes
		/// this raw integer.
		/// </summary>
		private int			iDuration;			// Duration in hours (with 2 decimal places)
		private int			iRate;				// Rate (with 2 decimal places)
		private int         mBreakTime;         // Break time in hours (with 2 decimal places)
		private RateRec.RateType	mRateType;	// Rate type record
		private EntryStatus	mStatus;			// Entry status
		/// <summary>
		/// Holds the day and, when IsStartTimeSet is true, the start hour and minute; a seconds
		/// value of 1 flags a set start time.
		/// </summary>
		private DateTime	EntryDate;			// Entry DateTime
		/// <summary>
		/// DateTime.MinValue means no paid date, and Store then writes 0 for it.
		/// </summary>
		private DateTime	PaidDate;			// Entry paid on DateTime
		private DateTime	mModifiedDate;      // Last modified date
		/// <summary>
		/// Kept separately from the array length; SetNote records the size as given, and Store
		/// writes this count before the bytes.
		/// </summary>
		private int			iNoteSize;			// Note size in bytes
		private byte[]		InkNote;			// Note

		/// <summary>
		/// Reads one exported entry from an XML element. START, BREAKTIME and the PaidOn attribute
		/// are optional; the Status attribute and the other child elements are used without a null
		/// check.
		/// </summary>
		public DataRec(XmlNode ItemNode)
        {
            string strVal = null;

            Status = (EntryStatus)Convert.ToInt16(ItemNode.Attributes["Status"].Value);

            if (ItemNode.Attributes["PaidOn"] != null)
            {
                // Parsed with the invariant culture and a fixed pattern, so any other layout
                // throws FormatException.
                DateTime parsedDT = DateTime.ParseExact(ItemNode.Attributes["PaidOn"].Value, "yyyy'-'MM'-'dd'T'HH':'mm':'ss",
                    DateTimeFormatInfo.InvariantInfo);
                PaidDate = parsedDT;
            }

            // The date must be set before START is applied, because SetStartTime keeps the year,
            // month and day already held in EntryDate.
            EntryDate = DateTime.ParseExact(ItemNode["DATE"].InnerText, "yyyy'-'MM'-'dd",
                DateTimeFormatInfo.InvariantInfo);

            strVal = ItemNode["CLIENT"].InnerText;
            // Text fields are cut to their first 128 characters; shorter text is kept whole.
            Client = strVal.Substring(0, (128 < strVal.Length) ? 128 : strVal.Length);

            strVal = ItemNode["PROJECT"].InnerText;
            Project = strVal.Substring(0, (128 < strVal.Length) ? 128 : strVal.Length);

            strVal = ItemNode["PHASE"].InnerText;
            Phase = strVal.Substring(0, (128 < strVal.Length) ? 128 : strVal.Length);

            strVal = ItemNode["TASK"].InnerText;
            Task = strVal.Substring(0, (128 < strVal.Length) ? 128 : strVal.Length);

            if (ItemNode["START"] != null)
            {
                DateTime startTime = DateTime.ParseExact(ItemNode["START"].InnerText, "HH':'mm':'ss",
                    DateTimeFormatInfo.InvariantInfo);
                // Only the hour and minute are kept; the parsed seconds are replaced by the marker
                // value 1.
                SetStartTime(startTime);
            }


            if (ItemNode["BREAKTIME"] != null)
            {
                BreakTime = Double.Parse(ItemNode["BREAKTIME"].InnerText, NumberFormatInfo.InvariantInfo);
            }

            // Goes through CalcDuration, so imported hours may be rounded up to the configured
            // minimum step.
            SetDuration(Double.Parse(ItemNode["DURATION"].InnerText, NumberFormatInfo.InvariantInfo));

            strVal = ItemNode["CURRENCY"].InnerText;
            // Currency is cut to 16 characters instead of 128.
            Currency = strVal.Substring(0, (16 < strVal.Length) ? 16 : strVal.Length);

            SetRate(Double.Parse(ItemNode["RATE"].InnerText, NumberFormatInfo.InvariantInfo));

            short stVal = Convert.ToByte(ItemNode["RATE"].GetAttribute("Type"));

            // A rate type outside 0 to MaxRates - 1 falls back to value 0 instead of becoming an
            // undefined enum value.
            if (stVal < 0 || stVal >= RateRec.MaxRates) stVal = (short)0;

            RateType = (RateRec.RateType)stVal;

            strVal = ItemNode["BILLTO"].InnerText;
            BillTo = strVal.Substring(0, (128 < strVal.Length) ? 128 : strVal.Length);

            strVal = ItemNode["CUSTOM1"].InnerText;
            Custom1 = strVal.Substring(0, (128 < strVal.Length) ? 128 : strVal.Length);

            strVal = ItemNode["CUSTOM2"].InnerText;
            Custom2 = strVal.Substring(0, (128 < strVal.Length) ? 128 : strVal.Length);

            strVal = ItemNode["CUSTOM3"].InnerText;
            Custom3 = strVal.Substring(0, (128 < strVal.Length) ? 128 : strVal.Length);
		}

		/// <summary>
		/// Reads fields in the exact order Store writes them. iVersion gates the later fields:
		/// break time is read only from version 300 up and the modified date only from 251 up.
		/// Older streams therefore leave break time at 0 and use the current time as the modified
		/// date.
		/// </summary>
		public DataRec(System.IO.BinaryReader BinRdr, int iVersion)
        {
            System.IO.IOException ex = null;
            
            try 
            { 
                long llTime;
                short shValue;

                // Restore entry status
                Status = (EntryStatus)BinRdr.ReadInt16();

                // Restore entry DateTime
                llTime = BinRdr.ReadInt64();
                // The stored value is a Windows file time in UTC, and the resulting DateTime has
                // Kind Utc.
                EntryDate = DateTime.FromFileTimeUtc(llTime);

                Client = BinaryHelper.RestoreString(BinRdr);
                Project = BinaryHelper.RestoreString(BinRdr);
                Phase = BinaryHelper.RestoreString(BinRdr);
                Task = BinaryHelper.RestoreString(BinRdr);
                Currency = BinaryHelper.RestoreString(BinRdr);
                // Read raw, bypassing CalcDuration, so stored hundredths are kept exactly and the
                // configuration is not consulted.
                iDuration = BinRdr.ReadInt32();
                if (iVersion >= 300) mBreakTime = BinRdr.ReadInt32();
                iRate = BinRdr.ReadInt32();

                shValue = BinRdr.ReadInt16();
                if (shValue < 0 || shValue >= RateRec.MaxRates) shValue = (short)0;
                RateType = (RateRec.RateType)shValue;

                // The paid-date slot is always present in the stream but is used only for Paid
                // entries; a Paid entry saved with 0 gets the current time as its paid date.
                llTime = BinRdr.ReadInt64();
                if (Status == EntryStatus.Paid)
                {
                    if (llTime > 0)
                    {
                        PaidDate = DateTime.FromFileTimeUtc(llTime);
                    }
                    else
                    {
                        PaidDate = DateTime.Now;
                    }
                }

                BillTo = BinaryHelper.RestoreString(BinRdr);
                Custom1 = BinaryHelper.RestoreString(BinRdr);
                Custom2 = BinaryHelper.RestoreString(BinRdr);
                Custom3 = BinaryHelper.RestoreString(BinRdr);

                if (iVersion >= 251)
                {
                    llTime = BinRdr.ReadInt64();
                    ModifiedDate = DateTime.FromFileTimeUtc(llTime);
                }
                else
                {
                    ModifiedDate = DateTime.Now;
                }

                // A size of 0 or less leaves the note null and reads no bytes.
                iNoteSize = BinRdr.ReadInt32();
                if (iNoteSize > 0) InkNote = BinRdr.ReadBytes(iNoteSize);
            } 
            catch (IOException Ex)
            {
                // On a read failure the error is shown and construction ends with only the fields
                // read so far; the caller gets a partly filled record and no exception.
                ex = Ex;
                MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat, 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

		/// <summary>
		/// Reads columns by ordinal, so the query's column order must match. The order is 0 ID, 1
		/// date, 2 client, 3 project, 4 phase, 5 task, 6 duration, 7 currency, 8 rate, 9 rate type,
		/// 10 status, 11 paid date, 12 bill-to, 13 to 15 custom fields, 16 note, 17 modified date
		/// and 18 break time. Columns 0, 1, 2, 6 and 10 are read without a null check.
		/// </summary>
		public DataRec(SqlCeDataReader Reader)
        {
            SqlCeException sqlex = null;
            
            try
            {
                byte byVal;
                byte[] buff = null;

                // Restore entry DateTime
                DateTime dtVal = Reader.GetDateTime(1); 
                // The full stored date and time is kept, including the seconds marker that records
                // whether a start time was set.
                SetDateAndTime(dtVal);

                RecID = Reader.GetInt64(0);
                Client = Reader.GetString(2);
                if (!Reader.IsDBNull(3)) Project = Reader.GetString(3);
                if (!Reader.IsDBNull(4)) Phase = Reader.GetString(4);
                if (!Reader.IsDBNull(5)) Task = Reader.GetString(5);
                if (!Reader.IsDBNull(7)) Currency = Reader.GetString(7);
                if (!Reader.IsDBNull(12)) BillTo = Reader.GetString(12);
                if (!Reader.IsDBNull(13)) Custom1 = Reader.GetString(13);
                if (!Reader.IsDBNull(14)) Custom2 = Reader.GetString(14);
                if (!Reader.IsDBNull(15)) Custom3 = Reader.GetString(15);

                decimal decimalVal = Reader.GetDecimal(6);
                SetDuration(Decimal.ToDouble(decimalVal));

                if (!Reader.IsDBNull(8))
                {
                    decimalVal = Reader.GetDecimal(8);
                    SetRate(Decimal.ToDouble(decimalVal));
                }
                if (!Reader.IsDBNull(9)) 
                {
                    byVal = Reader.GetByte(9);
                    // byVal is a byte, so only the upper bound can apply here.
                    if (byVal < 0 || byVal >= RateRec.MaxRates) byVal = 0;
                    RateType = (RateRec.RateType)byVal;
                }

                Status = (EntryStatus)Reader.GetByte(10);
                if (!Reader.IsDBNull(11)) 
                {
                    dtVal = Reader.GetDateTime(11);
                    SetPaidOn(dtVal);
                }
                if (!Reader.IsDBNull(16))
                {
                    // The binary column arrives as a byte array; SetNote clones it and takes its
                    // length as the note size.
                    SqlBinary sqlBuff = Reader.GetSqlBinary(16);
                    buff = sqlBuff.Value;
                    SetNote(buff.Length, buff);
                }
                if (!Reader.IsDBNull(17))
                {
                    dtVal = Reader.GetDateTime(17);
                    ModifiedDate = dtVal;
                }
                if (!Reader.IsDBNull(18))
                {
                    decimalVal = Reader.GetDecimal(18);
                    BreakTime = Decimal.ToDouble(decimalVal);
                }
            }
            catch (SqlCeException Ex)
            {
                // As with the binary constructor, the error is shown and the record keeps only the
                // fields read before the failure.
                sqlex = Ex;
                MessageBox.Show(sqlex.Message, Application.SafeTopLevelCaptionFormat,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

		/// <summary>
		/// Reads columns by name rather than by position. DBNull in project, phase, bill-to,
		/// currency, the custom fields, paid date, notes or break time leaves that field unset.
		/// </summary>
		public DataRec(DataRow ARow) 
        {
            object obj = null;
            byte[] buff = null;

            RecID = Convert.ToInt64(ARow["EntryID"]);
            EntryDate = Convert.ToDateTime(ARow["EntryDate"]);
            Client = Convert.ToString(ARow["Client"]);

            obj = ARow["Project"];
            if (!Convert.IsDBNull(obj)) Project = Convert.ToString(obj);

            obj = ARow["Phase"];
            if (!Convert.IsDBNull(obj)) Phase = Convert.ToString(obj);

            Task = Convert.ToString(ARow["Task"]);

            obj = ARow["BillTo"];
            if (!Convert.IsDBNull(obj)) BillTo = Convert.ToString(obj);

            obj = ARow["Currency"];
            if (!Convert.IsDBNull(obj)) Currency = Convert.ToString(obj);

            obj = ARow["Custom1"];
            if (!Convert.IsDBNull(obj)) Custom1 = Convert.ToString(obj);

            obj = ARow["Custom2"];
            if (!Convert.IsDBNull(obj)) Custom2 = Convert.ToString(obj);

            obj = ARow["Custom3"];
            if (!Convert.IsDBNull(obj)) Custom3 = Convert.ToString(obj);

            SetDuration(Convert.ToDouble(ARow["Duration"]));
            Status = (EntryStatus)Convert.ToInt32(ARow["Status"]);

            // Paid date, rate and rate type are read only when the status value is Billable or
            // higher in the enum's numeric order; lower statuses keep rate 0 and rate type 0.
            if (Status >= EntryStatus.Billable)
            {
                obj = ARow["DatePaid"];

                if (!Convert.IsDBNull(obj))
                {
                    PaidDate = Convert.ToDateTime(obj);
                }

                SetRate(Convert.ToDouble(ARow["Rate"]));
                RateType = (RateRec.RateType)Convert.ToInt32(ARow["RateType"]);
            }

            obj = ARow["Notes"];
            if (!Convert.IsDBNull(obj))
            {
                buff = (byte[])obj;
                SetNote(buff.Length, buff);
            }

            obj = ARow["BreakTime"];
            if (!Convert.IsDBNull(obj))
            {
                BreakTime = Convert.ToDouble(obj);
            }
		}

		/// <summary>
		/// A new entry is non-billable, dated today at midnight so no start time is flagged, and
		/// has no paid date.
		/// </summary>
		public DataRec()
        {
            // Object construction, initialize basics
            Status = EntryStatus.NonBillable;
            EntryDate = DateTime.Today;
            PaidDate = DateTime.MinValue;
		}

		/// <summary>
		/// Builds a new record field by field. RecID is not copied, so the copy has ID 0. The note
		/// buffer is cloned through SetNote, so the two records never share it.
		/// </summary>
		public DataRec Copy()
        {
            DataRec NewRec = null;
            
            NewRec = new DataRec();
            
            NewRec.EntryDate = EntryDate;
            NewRec.Status = Status;
            NewRec.PaidDate = PaidDate;

            NewRec.Client = Client;
            NewRec.Project = Project;
            NewRec.Phase = Phase;
            NewRec.Task = Task;

            NewRec.iDuration = iDuration;
            NewRec.mBreakTime = mBreakTime;
            NewRec.iRate = iRate;
            NewRec.RateType = RateType;

            NewRec.BillTo = BillTo;
            NewRec.Currency = Currency;
            
            NewRec.Custom1 = Custom1;
            NewRec.Custom2 = Custom2;
            NewRec.Custom3 = Custom3;
            NewRec.ModifiedDate = ModifiedDate;

            NewRec.SetNote(iNoteSize, InkNote);

            return NewRec;
		}

		/// <summary>
		/// Replaces the configuration for every record at once. Later rounding and amount results
		/// follow the new settings, but existing stored durations are not recomputed.
		/// </summary>
		public static void SetConfigObject(Configs Conf)
        {
            AppConf = Conf;
		}


        // Properties for fields specific to the table structure

        public long RecID 
        {
            get { return mRecID; } 
            set { mRecID = value; } 
        }

        public string Client 
        {
            get { return mClient; } 
            set { mClient = value;}
        }

        public string Project
        {
            get { return mProject; }
            set { mProject = value; } 
        }

        public string Phase
        {
            get { return mPhase; }
            set { mPhase = value; }
        }

        public string Task
        {
            get { return mTask; }
            set { mTask = value; }
        }

        public string Currency
        {
            get { return mCurrency; }
            set { mCurrency = value; }
        }

        public string BillTo
        {
            get { return mBillTo; }
            set { mBillTo = value; }
        }
       
        public string Custom1
        {
            get { return mCustom1; }
            set { mCustom1 = value; }
        }

        public string Custom2
        {
            get { return mCustom2; }
            set { mCustom2 = value; }
        }

        public string Custom3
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

        public DateTime ModifiedDate
        {
            get { return mModifiedDate; }
            // Set only by the constructors and Copy, so changing a field through the other setters
            // leaves it unchanged.
            private set { mModifiedDate = value; }
        }

        public double BreakTime
        {
            // Hundredths to hours: 150 becomes 1.5.
            get { return (mBreakTime / 100.0); }
            // value * 1000 / 10 equals value * 100, and Convert.ToInt32 rounds to nearest, so 0.5
            // hours is stored as 50.
            set { mBreakTime = Convert.ToInt32(value * 1000 / 10); }
        }

		public DateTime GetDate()
        {
            // Return date for when the billable time was spent
            return EntryDate;
		}

		public void SetDateAndTime(DateTime ADate)
        {
			// Set entry date into member variable
			EntryDate = ADate;
		}

		/// <summary>
		/// Replaces only the day, keeping hour, minute and the seconds marker, so a set start time
		/// survives a date change.
		/// </summary>
		public void SetDate(DateTime ADate)
        {
            // Set entry date into member variable
            EntryDate = new DateTime(ADate.Year, ADate.Month, ADate.Day,
                EntryDate.Hour, EntryDate.Minute, EntryDate.Second);
		}

		/// <summary>
		/// Same value as GetDate; the time part is meaningful only when IsStartTimeSet is true.
		/// </summary>
		public DateTime GetStartTime()
        {
            // Return date and time for when the activity started
            return EntryDate;
		}

		/// <summary>
		/// Second is forced to 1 as the marker IsStartTimeSet tests; the date and seconds of
		/// StartTime are ignored.
		/// </summary>
		public void SetStartTime(DateTime StartTime)
        {
            // Set start time into member variable by only setting time portion
            EntryDate = new DateTime(EntryDate.Year, EntryDate.Month, EntryDate.Day,
                StartTime.Hour, StartTime.Minute, 1);
		}

		public bool IsStartTimeSet()
        {
            // Any non-zero seconds count, so a date and time with seconds loaded from the SQL or
            // DataRow sources also reads as having a start time.
            if (EntryDate.Second > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}

		public void ClearStartTime()
        {
			// Drops the time to midnight, which also clears the seconds marker.
			EntryDate = new DateTime(EntryDate.Year, EntryDate.Month, EntryDate.Day);
		}

		/// <summary>
		/// Start plus worked minutes plus break minutes; a 9:00 start with 1.5 hours and a 0.25
		/// break ends at 10:45.
		/// </summary>
		public DateTime GetEndTime()
        {
            DateTime dt = EntryDate;
            dt = dt.AddMinutes(GetDurationMinutes());
            dt = dt.AddMinutes(GetBreakTimeMinutes());
            return dt;
		}

		public DateTime GetPaidOn()
        {
            return PaidDate;
		}

		public void SetPaidOn(DateTime ADate)
        {
			// Set paid date time into member variable
			PaidDate = ADate;
		}

		public void SetPaidOn()
        {
			DateTime ADate;

			// Set paid date time into member variable
			ADate = DateTime.Now;
			PaidDate = ADate;
		}

		/// <summary>
		/// Two-decimal hours cannot hold thirds and sixths, so the fractions .17, .33, .67 and .83
		/// map to 10, 20, 40 and 50 minutes. For 1.33 hours this gives 80 minutes, where 1.33 * 60
		/// = 79.8 would truncate to 79. Other values are truncated, so 1.5 gives 90.
		/// </summary>
		public int GetDurationMinutes()
        {
            double hours = GetDuration();
            // Rounding to 2 places lets the floating-point difference compare equal to the listed
            // fractions.
            double hoursfrac = Math.Round(hours - Math.Floor(hours), 2);
            int returnVal = 0;
            
            if (hoursfrac == 0.17)
            {
                returnVal = (int)(Math.Floor(hours) * 60 + 10);
            }
            else if (hoursfrac == 0.33)
            {
                returnVal = (int)(Math.Floor(hours) * 60 + 20);
            }
            else if (hoursfrac == 0.67)
            {
                returnVal = (int)(Math.Floor(hours) * 60 + 40);
            }
            else if (hoursfrac == 0.83)
            {
                returnVal = (int)(Math.Floor(hours) * 60 + 50);
            }
            else
            {
                returnVal = (int)(hours * 60);
            }

            return returnVal;
		}

		public double GetDuration()
        {
			return iDuration / 100.0;
		}

		public void SetDuration(double dbHours)
        {
            CalcDuration(dbHours);
		}

		public void SetDuration(string Dur)
        {
            CalcDuration(Convert.ToDouble(Dur));
		}

        /// <summary>
        /// Applies the same mapping as GetDurationMinutes to BreakTime, so 0.67 hours gives 40
        /// minutes.
        /// </summary>
        public int GetBreakTimeMinutes()
        {
            double hours = BreakTime;
            double hoursfrac = Math.Round(hours - Math.Floor(hours), 2);
            int returnVal = 0;

            if (hoursfrac == 0.17)
            {
                returnVal = (int)(Math.Floor(hours) * 60 + 10);
            }
            else if (hoursfrac == 0.33)
            {
                returnVal = (int)(Math.Floor(hours) * 60 + 20);
            }
            else if (hoursfrac == 0.67)
            {
                returnVal = (int)(Math.Floor(hours) * 60 + 40);
            }
            else if (hoursfrac == 0.83)
            {
                returnVal = (int)(Math.Floor(hours) * 60 + 50);
            }
            else
            {
                returnVal = (int)(hours * 60);
            }

            return returnVal;
		}

        public void SetBreakTime(string BreakT)
        {
            // Parsed with the current culture, like SetDuration(string), then stored in hundredths
            // by the BreakTime setter.
            BreakTime = Convert.ToDouble(BreakT);
        }

        public double GetRate()
        {
            return iRate / 100.0;
        }

        public void SetRate(double dbRate)
        {
            // Stores the rate in hundredths, rounded to nearest, so 37.5 becomes 3750; no
            // minimum-step rounding applies to rates.
            iRate = Convert.ToInt32(dbRate * 1000 / 10);
        }

		public void SetRate(string StrRate)
        {
            iRate = Convert.ToInt32(Convert.ToDouble(StrRate) * 1000 / 10);
        }
        
		/// <summary>
		/// For FixedRate the rate itself is the amount, whatever the duration. Otherwise the amount
		/// is hours times rate. With exact minutes on, the .17, .33, .67 and .83 fractions are
		/// billed as whole 10, 20, 40 and 50 minutes, so 1.33 hours at 30 gives 30 + 20 * 30 / 60 =
		/// 40 instead of 39.9.
		/// </summary>
		public double GetAmount()
        {
            double dRate, dAmount;

            if (mRateType != RateRec.RateType.FixedRate)
            {
                double dDuration;
                dDuration = GetDuration();
                dRate = GetRate();
                if (AppConf.IsExactMin())
                {
                    double hoursfrac = Math.Round(dDuration - Math.Floor(dDuration), 2);

                    if (hoursfrac == 0.17d)
                    {
                        dAmount = Math.Floor(dDuration) * dRate + 10 * dRate / 60;
                    }
                    else if (hoursfrac == 0.33d)
                    {
                        dAmount = Math.Floor(dDuration) * dRate + 20 * dRate / 60;
                    }
                    else if (hoursfrac == 0.67d)
                    {
                        dAmount = Math.Floor(dDuration) * dRate + 40 * dRate / 60;
                    }
                    else if (hoursfrac == 0.83d)
                    {
                        dAmount = Math.Floor(dDuration) * dRate + 50 * dRate / 60;
                    }
                    else
                    {
                        dAmount = dDuration * dRate;
                    }
                }
                else
                {
                    dAmount = dDuration * dRate;
                }
            }
            else
            {
                dAmount = GetRate();
            }

            return dAmount;
		}

		public int GetNoteSize()
        {
            // Return note size in bytes
            return iNoteSize;
		}

		public byte[] GetNote()
        {
            // Return note buffer
            return InkNote;
		}

		/// <summary>
		/// Returns null when no note is set; otherwise it returns an independent copy sized by the
		/// array length, not by iNoteSize.
		/// </summary>
		public byte[] GetNoteCopy()
        {
            byte[] NoteBuffer = null;
            
			// Return a copy of the note buffer
			if (iNoteSize == 0) return null;

            NoteBuffer = new byte[InkNote.Length];
            Array.Copy(InkNote, NoteBuffer, NoteBuffer.Length);

            return NoteBuffer;
		}

		/// <summary>
		/// Clears the note first, so a size of 0 always leaves no note whatever buffer is passed.
		/// Otherwise the buffer is cloned and the given size recorded unchecked. Always returns
		/// true; a null buffer with a non-zero size throws.
		/// </summary>
		public bool SetNote(int iNewSize, byte[] NoteParm)
        {
            InkNote = null;
            iNoteSize = 0;
			
            // Set note information into member variables
			if (iNewSize == 0)
            {
                return true;
            }
			
            iNoteSize = iNewSize;
            InkNote = (byte[])NoteParm.Clone();

            return true;
		}

		/// <summary>
		/// Writes the layout the binary constructor reads for version 300 and later, including
		/// break time and modified date. Any exception returns false, but bytes written before the
		/// failure remain in the stream.
		/// </summary>
		public bool Store(BinaryWriter Writer, int iVersion)
        {
            long llTime;

            try
            {
                Writer.Write((Int16)Status);

                llTime = EntryDate.ToFileTimeUtc();
                Writer.Write(llTime);

                BinaryHelper.StoreString(Writer, Client);
                BinaryHelper.StoreString(Writer, Project);
                BinaryHelper.StoreString(Writer, Phase);
                BinaryHelper.StoreString(Writer, Task);
                BinaryHelper.StoreString(Writer, Currency);
                
                Writer.Write(iDuration);
                Writer.Write(mBreakTime);
                Writer.Write(iRate);
                
                short shValue = (Int16)RateType;

                // Uses the same range check as reading, so the stream never holds a rate type the
                // reader would replace.
                if (shValue < 0 || shValue >= RateRec.MaxRates) shValue = (short)0;

                Writer.Write(shValue);

                // 0 stands for no paid date; entries that are not Paid always write 0, even if a
                // paid date is held.
                llTime = 0;
                if (PaidDate != DateTime.MinValue && Status == EntryStatus.Paid)
                {
                    llTime = PaidDate.ToFileTimeUtc();
                }
                Writer.Write(llTime);

                BinaryHelper.StoreString(Writer, BillTo);
                BinaryHelper.StoreString(Writer, Custom1);
                BinaryHelper.StoreString(Writer, Custom2);
                BinaryHelper.StoreString(Writer, Custom3);

                
                llTime = mModifiedDate.ToFileTimeUtc();
                Writer.Write(llTime);

                Writer.Write(iNoteSize);
                // Writes InkNote whole, while the reader takes iNoteSize bytes, so the two must
                // agree.
                if (iNoteSize > 0) Writer.Write(InkNote);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
		}

		/// <summary>
		/// Converts hours to stored hundredths. With a minimum time set and exact minutes off,
		/// hours are rounded up to the next multiple of the minimum. With a 15-minute minimum, 1.1
		/// hours gives 1.1 / 0.25 = 4.4, ceiling 5, so 1.25 hours and iDuration 125, while an exact
		/// multiple such as 1.5 is kept.
		/// </summary>
		private void CalcDuration(double dbHours)
        {
            double dRoundHours = dbHours * 1000;

            if (AppConf.IsMinTimeSet())
            {
                if (AppConf.IsExactMin() == false)
                {
                    double dActHours = dRoundHours / 1000.0;
                    double intMinSet = AppConf.GetMinTime() / 60.0;

                    double dFactHours = (double)(dActHours / intMinSet);

                    double intTest = dFactHours - Math.Floor(dFactHours);

                    if (intTest > 0)
                    {
                        dRoundHours = intMinSet * Math.Ceiling(dFactHours) * 1000;
                    }
                }
            }

            // Dividing thousandths by 10 gives hundredths, rounded to nearest by Convert.ToInt32.
            iDuration = Convert.ToInt32(dRoundHours / 10);
            return;
		}
	}
}
