/*
 * Holds one expense entry, either a general cost or a mileage claim, with its client, billing
 * status, paid date, receipt flag and free-text fields. A record comes from a binary stream, a SQL
 * CE reader row or a DataRow, or starts fresh with defaults. It goes back out through Store to
 * binary or through GenerateCsv to one CSV line. The money value is kept once, as whole hundredths
 * in mRate, so Rate, Amount, GetRate and SetRate all see the same number. Store and the
 * BinaryReader constructor must handle fields in the same order, because the stream has no field
 * tags.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Runtime.InteropServices;
using System.Text;
using System.Data;

namespace TimeBiller
{
	internal class ExpenseRec
	{
		/// <summary>
		/// Set only by the SqlCeDataReader and DataRow constructors or the property; the binary
		/// stream does not carry it, so records read from it or made by Copy keep 0.
		/// </summary>
		private long mExpenseID;
		private short mExpenseType;
		private string mDescription;
		private string mClient;
		private string mProject;
		private int mStartOdo;
		private int mDistance;
		private string mCurrency;
		/// <summary>
		/// Money in hundredths: SetRate(12.5) stores 1250 and GetRate returns 12.5. It means the
		/// per-unit rate for mileage and the total amount for other types.
		/// </summary>
		private int mRate;
		private EntryStatus mStatus;
		private bool mReceipt;
		/// <summary>
		/// Stays DateTime.MinValue until a paid date is set; Store writes it only for Paid entries.
		/// </summary>
		private DateTime mDatePaid;
		private string mBillTo;
		private string mCustom1;
		private string mCustom2;
		private string mNote;
		private DateTime mEntryDate;
		private string mCategory;
		private DateTime mModifiedDate;

		/// <summary>
		/// Reads fields in exactly the order Store writes them. On an IOException the error is
		/// shown and the record keeps whatever was read before the failure.
		/// </summary>
		public ExpenseRec(BinaryReader BinRdr, int iVersion)
		{
			long tmp;

			try {
				// Status and type each take two bytes, matching the short casts in Store.
				Status = (EntryStatus)BinRdr.ReadInt16();
				Type = (ExpenseType)BinRdr.ReadInt16();

				tmp = BinRdr.ReadInt64();
				EntryDate = DateTime.FromFileTimeUtc(tmp);

				// Missing description and client become a single space; the other strings may stay
				// null.
				Description = BinaryHelper.RestoreString(BinRdr);
				if (Description == null) {
					Description = " ";
				}
				Client = BinaryHelper.RestoreString(BinRdr);
				if (Client == null) {
					Client = " ";
				}
				Project = BinaryHelper.RestoreString(BinRdr);
				StartOdo = BinRdr.ReadInt32();
				Distance = BinRdr.ReadInt32();
				// The receipt flag is stored as a short, and only the value 1 counts as true.
				if (BinRdr.ReadInt16() == 1) {
					mReceipt = true;
				} else {
					mReceipt = false;
				}
				Currency = BinaryHelper.RestoreString(BinRdr);
				mRate = BinRdr.ReadInt32();

				// The paid-date slot is always consumed to keep the stream aligned, but it is used
				// only for Paid entries. A stored 0 on a Paid entry becomes the current time.
				tmp = BinRdr.ReadInt64();
				if (Status == EntryStatus.Paid) {
					if (tmp > 0L) {
						mDatePaid = DateTime.FromFileTimeUtc(tmp);
					} else {
						mDatePaid = DateTime.Now;
					}
				}

				BillTo = BinaryHelper.RestoreString(BinRdr);
				Custom1 = BinaryHelper.RestoreString(BinRdr);
				Custom2 = BinaryHelper.RestoreString(BinRdr);
				Category = BinaryHelper.RestoreString(BinRdr);

				tmp = BinRdr.ReadInt64();
				mModifiedDate = DateTime.FromFileTimeUtc(tmp);

				mNote = BinaryHelper.RestoreString(BinRdr);
			}
			catch (IOException ex) {
				MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reads by column ordinal, so the query must return the columns in this fixed order.
		/// Client, status and receipt are read without null checks. Only SqlCeException is caught;
		/// other read errors reach the caller.
		/// </summary>
		public ExpenseRec(SqlCeDataReader Reader)
		{
			try {
				EntryDate = Reader.GetDateTime(2);
				ExpenseID = Reader.GetInt64(0);
				Type = (ExpenseType)Reader.GetByte(1);
				if (Reader.IsDBNull(3) == false) {
					Description = Reader.GetString(3);
				}
				Client = Reader.GetString(4);
				if (Reader.IsDBNull(5) == false) {
					Project = Reader.GetString(5);
				}

				if (Reader.IsDBNull(6) == false) {
					StartOdo = Reader.GetInt32(6);
				}
				if (Reader.IsDBNull(7) == false) {
					Distance = Reader.GetInt32(7);
				}

				if (Reader.IsDBNull(8) == false) {
					Currency = Reader.GetString(8);
				}

				if (!Reader.IsDBNull(13)) {
					BillTo = Reader.GetString(13);
				}
				if (!Reader.IsDBNull(14)) {
					Custom1 = Reader.GetString(14);
				}
				if (!Reader.IsDBNull(15)) {
					Custom2 = Reader.GetString(15);
				}
				if (!Reader.IsDBNull(16)) {
					Category = Reader.GetString(16);
				}

				// The stored decimal amount passes through double into SetRate, which rounds it to
				// hundredths.
				if (Reader.IsDBNull(9) == false) {
					decimal Amt = Reader.GetDecimal(9);
					SetRate(decimal.ToDouble(Amt));
				}

				Status = (EntryStatus)Reader.GetByte(10);
				Receipt = Reader.GetBoolean(11);

				if (Reader.IsDBNull(12) == false) {
					DateTime Dt = Reader.GetDateTime(12);
					SetPaidOn(Dt);
				}
				if (!Reader.IsDBNull(17)) {
					Note = Reader.GetString(17);
				}

				if (!Reader.IsDBNull(18)) {
					DateTime dt = Reader.GetDateTime(18);
					mModifiedDate = dt;
				}
			}
			catch (SqlCeException ex) {
				MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reads by column name with no exception handling, so a missing column or a null in a
		/// column read without a check throws to the caller.
		/// </summary>
		public ExpenseRec(DataRow ARow)
		{
			object oVal = null;

			ExpenseID = Convert.ToInt64(ARow["ExpenseID"]);
			Type = (ExpenseType)Convert.ToInt16(ARow["Type"]);

			EntryDate = Convert.ToDateTime(ARow["EntryDate"]);
			oVal = ARow["Description"];
			if (Convert.IsDBNull(oVal) == false) {
				Description = Convert.ToString(oVal);
			}
			Client = Convert.ToString(ARow["Client"]);
			oVal = ARow["Project"];
			if (Convert.IsDBNull(oVal) == false) {
				Project = Convert.ToString(oVal);
			}
			oVal = ARow["StartOdo"];
			if (Convert.IsDBNull(oVal) == false) {
				StartOdo = Convert.ToInt32(oVal);
			}
			oVal = ARow["Distance"];
			if (Convert.IsDBNull(oVal) == false) {
				Distance = Convert.ToInt32(oVal);
			}
			oVal = ARow["BillTo"];
			if (Convert.IsDBNull(oVal) == false) {
				BillTo = Convert.ToString(oVal);
			}

			oVal = ARow["Currency"];
			if (Convert.IsDBNull(oVal) == false) {
				Currency = Convert.ToString(oVal);
			}

			oVal = ARow["Custom1"];
			if (Convert.IsDBNull(oVal) == false) {
				Custom1 = Convert.ToString(oVal);
			}

			oVal = ARow["Custom2"];
			if (Convert.IsDBNull(oVal) == false) {
				Custom2 = Convert.ToString(oVal);
			}

			oVal = ARow["Category"];
			if (Convert.IsDBNull(oVal) == false) {
				Category = Convert.ToString(oVal);
			}

			Receipt = Convert.ToBoolean(ARow["Receipt"]);
			Status = (EntryStatus)Convert.ToInt32(ARow["Status"]);

			if (Status >= EntryStatus.NonBillable) {
				oVal = ARow["DatePaid"];
				if (Convert.IsDBNull(oVal) == false) {
					DateTime dt = Convert.ToDateTime(oVal);
					SetPaidOn(dt);
				}
				if (Type == ExpenseType.Mileage) {
					SetRate(Convert.ToDouble(ARow["RateAmt"]));
				} else if (Convert.IsDBNull(ARow["Amount"]) == false) {
					SetRate(Convert.ToDouble(ARow["Amount"]));
				} else {
					SetRate(Convert.ToDouble(ARow["RateAmt"]));
				}
			} else if (Type == ExpenseType.General) {
				if (Convert.IsDBNull(ARow["Amount"]) == false) {
					SetRate(Convert.ToDouble(ARow["Amount"]));
				} else {
					SetRate(Convert.ToDouble(ARow["RateAmt"]));
				}
			}
			oVal = ARow["Notes"];
			if (Convert.IsDBNull(oVal) == false) {
				Note = Convert.ToString(oVal);
			}
		}
		/// <summary>
		/// New entries start Billable with today's date and no paid date.
		/// </summary>
		public ExpenseRec(ExpenseType RecType)
		{
			mExpenseType = (short)RecType;
			mStatus = EntryStatus.Billable;
			mDatePaid = DateTime.MinValue;
			mEntryDate = DateTime.Today;
		}

		public ExpenseRec()
		{
			mExpenseType = (short)ExpenseType.General;
			mStatus = EntryStatus.Billable;
			mDatePaid = DateTime.MinValue;
			mEntryDate = DateTime.Today;
		}

		/// <summary>
		/// Builds a new record field by field. ExpenseID is not carried over, so the copy looks
		/// unsaved.
		/// </summary>
		public ExpenseRec Copy()
		{
			ExpenseRec rec = null;

			rec = new ExpenseRec((ExpenseType) mExpenseType);
			rec.Status = this.mStatus;
			rec.EntryDate = this.mEntryDate;
			rec.Description = this.mDescription;
			rec.Client = this.mClient;
			rec.Project = this.mProject;
			rec.StartOdo = this.mStartOdo;
			rec.Distance = this.mDistance;
			rec.Receipt = this.mReceipt;
			rec.Currency = this.mCurrency;
			rec.mRate = this.mRate;
			rec.mDatePaid = this.mDatePaid;
			rec.mBillTo = this.mBillTo;
			rec.Custom1 = this.mCustom1;
			rec.Custom2 = this.mCustom2;
			rec.Category = this.mCategory;
			rec.mModifiedDate = this.mModifiedDate;
			rec.Note = this.mNote;

			return rec;
		}

		public Int64 ExpenseID {
			get { return mExpenseID; }
			set { mExpenseID = value; }
		}

		public DateTime EntryDate {
			get { return mEntryDate; }
			set {
				// Drops the time of day: an input at 15:42 is stored as midnight of the same day.
				DateTime dt = new DateTime(value.Year, value.Month, value.Day, 0, 0, 0);
				mEntryDate = dt;
			}
		}

		public ExpenseType Type {
			get { return (ExpenseType)mExpenseType; }
			set { mExpenseType = (short)value; }
		}

		public string Description {
			get { return mDescription; }
			set { mDescription = value; }
		}

		public string Client {
			get { return mClient; }
			set { mClient = value; }
		}

		public string Project {
			get { return mProject; }
			set { mProject = value; }
		}

		public int StartOdo {
			get { return mStartOdo; }
			set { mStartOdo = value; }
		}

		public int Distance {
			get { return mDistance; }
			set { mDistance = value; }
		}

		public string Currency {
			get { return mCurrency; }
			set { mCurrency = value; }
		}

		public int Rate {
			get { return mRate; }
			set { mRate = value; }
		}

		public EntryStatus Status {
			get { return mStatus; }
			set { mStatus = value; }
		}

		public bool Receipt {
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mReceipt; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { mReceipt = value; }
		}

		public string BillTo {
			get { return mBillTo; }
			set { mBillTo = value; }
		}

		public string Custom1 {
			get { return mCustom1; }
			set { mCustom1 = value; }
		}

		public string Custom2 {
			get { return mCustom2; }
			set { mCustom2 = value; }
		}

		public string Note {
			get { return mNote; }
			set { mNote = value; }
		}

		public string Category {
			get { return mCategory; }
			set { mCategory = value; }
		}

		/// <summary>
		/// Same scaling as GetRate and SetRate: value * 1000 / 10 is value * 100. Convert.ToInt32
		/// rounds to the nearest integer and throws OverflowException past about 21.4 million.
		/// </summary>
		public double Amount {
			get { return ((double)mRate / 100.0); }
			set { mRate = Convert.ToInt32((value * 1000.0) / 10.0); }
		}

		public DateTime ModifiedDate {
			get { return mModifiedDate; }
			private set { mModifiedDate = value; }
		}
		public DateTime GetPaidOn()
		{
			return mDatePaid;
		}

		public void SetPaidOn(DateTime ADate)
		{
			mDatePaid = ADate;
		}

		public void SetPaidOn()
		{
			mDatePaid = DateTime.Now;
		}

		public double GetRate()
		{
			return ((double)mRate / 100.0);
		}

		/// <summary>
		/// For example, 0.5 stores 50; Convert.ToInt32 rounds half to even.
		/// </summary>
		public void SetRate(double dbRate)
		{
			mRate = Convert.ToInt32((dbRate * 1000.0) / 10.0);
		}

		/// <summary>
		/// Parses with the current culture, so a badly formatted string throws FormatException.
		/// </summary>
		public void SetRate(string StrRate)
		{
			mRate = Convert.ToInt32((Convert.ToDouble(StrRate) * 1000.0) / 10.0);
		}

		/// <summary>
		/// Rate times distance: a rate of 0.5 over 120 gives 60.
		/// </summary>
		public double GetMilageAmount()
		{
			return (GetRate() * mDistance);
		}

		/// <summary>
		/// Returns false instead of throwing on any failure. The writer may then hold a partly
		/// written record.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Store(BinaryWriter Writer, int iVersion)
		{
			long tmp;

			try {
				Writer.Write((short)mStatus);
				Writer.Write((short)mExpenseType);

				tmp = EntryDate.ToFileTimeUtc();
				Writer.Write(tmp);

				BinaryHelper.StoreString(Writer, mDescription);
				BinaryHelper.StoreString(Writer, mClient);
				BinaryHelper.StoreString(Writer, mProject);
				Writer.Write(mStartOdo);
				Writer.Write(mDistance);
				if (mReceipt == true) {
					Writer.Write((short)1);
				} else {
					Writer.Write((short)0);
				}
				BinaryHelper.StoreString(Writer, mCurrency);
				Writer.Write(mRate);

				// Writes 0 unless the entry is Paid and has a real paid date. The reader turns a 0
				// on a Paid entry into the current time.
				tmp = 0L;
				if (mDatePaid != DateTime.MinValue && mStatus == EntryStatus.Paid) {
					tmp = mDatePaid.ToFileTimeUtc();
				}
				Writer.Write(tmp);

				BinaryHelper.StoreString(Writer, mBillTo);
				BinaryHelper.StoreString(Writer, mCustom1);
				BinaryHelper.StoreString(Writer, mCustom2);
				BinaryHelper.StoreString(Writer, mCategory);

				// ToFileTimeUtc throws for dates before 1601, including the MinValue default of a
				// record that was never loaded. Store then returns false.
				tmp = mModifiedDate.ToFileTimeUtc();
				Writer.Write(tmp);

				BinaryHelper.StoreString(Writer, mNote);
			} catch (Exception) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Builds one CSV line with every field quoted. Only the description and the note get their
		/// quotes doubled. Null values print as empty fields.
		/// </summary>
		public string GenerateCsv()
		{
			StringBuilder oBld = null;
			string strPaid;
			string strInvoice;
			string strClient;

			oBld = new StringBuilder(192);
			// mExpenseType is a short, so the type prints as its number.
			oBld.AppendFormat("\"{0}\"", mExpenseType);
			oBld.AppendFormat(",\"{0}\"", mEntryDate.ToShortDateString());
			oBld.AppendFormat(",\"{0}\"", mDescription == null ? null : mDescription.Replace("\"", "\"\""));
			oBld.AppendFormat(",\"{0}\"", mClient);
			oBld.AppendFormat(",\"{0}\"", mProject);
			// Mileage rows put start odometer and distance where other types put the category, and
			// later add both rate and total where others have only the amount. Mileage rows
			// therefore have two more fields than other rows.
			if (mExpenseType == (short)ExpenseType.Mileage) {
				oBld.AppendFormat(",\"{0}\"", mStartOdo);
				oBld.AppendFormat(",\"{0}\"", mDistance);
			} else {
				oBld.AppendFormat(",\"{0}\"", mCategory);
			}
			if (mReceipt == true) {
				oBld.AppendFormat(",\"{0}\"", "Y");
			} else {
				oBld.AppendFormat(",\"{0}\"", "N");
			}

			oBld.AppendFormat(",\"{0}\"", mCurrency);
			if (mExpenseType == (short)ExpenseType.Mileage) {
				oBld.AppendFormat(",\"{0}\"", GetRate());
				oBld.AppendFormat(",\"{0}\"", GetMilageAmount());
			}
			else {
				oBld.AppendFormat(",\"{0}\"", Amount);
			}

			// Three flags come from the status: any status above Billable, exactly Billed, and
			// exactly Paid.
			if (mStatus > EntryStatus.Billable) {
				strClient = "Y";
			} else {
				strClient = "N";
			}
			oBld.AppendFormat(",\"{0}\"", strClient);

			if (mStatus == EntryStatus.Billed) {
				strInvoice = "Y";
			} else {
				strInvoice = "N";
			}
			oBld.AppendFormat(",\"{0}\"", strInvoice);

			if (mStatus == EntryStatus.Paid) {
				strPaid = "Y";
			} else {
				strPaid = "N";
			}
			oBld.AppendFormat(",\"{0}\"", strPaid);

			// The paid date is printed only for Paid entries; every other status gets an empty
			// quoted field.
			if (mStatus == EntryStatus.Paid) {
				oBld.AppendFormat(",\"{0}\"", mDatePaid.ToShortDateString());
			} else {
				oBld.Append(",\"\"");
			}
			oBld.AppendFormat(",\"{0}\"", mBillTo);
			oBld.AppendFormat(",\"{0}\"", mCustom1);
			oBld.AppendFormat(",\"{0}\"", mCustom2);
			oBld.AppendFormat(",\"{0}\"", mNote == null ? null : mNote.Replace("\"", "\"\""));

			return oBld.ToString();
		}
	}
}
