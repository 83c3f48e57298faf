/*
 * Represents one billing rate of a client and converts it to and from two forms: a binary stream,
 * through the BinaryReader constructor and Store, and a SQL Server Compact row, through the
 * SqlCeDataReader constructor. The rate is kept as an integer count of hundredths, so GetRate and
 * SetRate scale by 100. A rate type from either source outside the five RateType values becomes
 * NormalRate.
 */
using System;
using System.Text;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace TimeBiller
{
    class RateRec
    {
        public static int DefaultID = 0;
        /// <summary>
        /// Count of RateType values; a stored type number must be below it to be kept.
        /// </summary>
        public static int MaxRates = 5;

        private int mRecID;

        private int mClientID;
        private string mDescription;
        private RateType mType;
        private bool mDefault;
        /// <summary>
        /// Rate in hundredths, e.g. 1250 for 12.50.
        /// </summary>
        private int mRate;
        private DateTime mModifiedDate;

        public enum RateType
        {
            NormalRate = 0, OvertimeRate = 1, WeekendRate = 2, FixedRate = 3,
            DiscountRate = 4
        };

        /// <summary>
        /// Fields are read in Store's order: type, rate, description, default flag, then a UTC file
        /// time only from version 252 on. An IOException, including running past the end of the
        /// stream, is shown to the user and leaves the unread fields at their defaults.
        /// </summary>
        public RateRec(BinaryReader BinRdr, int iVersion)
        {
            int iRateType;

            try
            {
                iRateType = BinRdr.ReadInt32();
                if ((iRateType < 0) || (iRateType >= RateRec.MaxRates))
                    iRateType = 0;
                this.Type = ((RateType)iRateType);

                mRate = BinRdr.ReadInt32();
                Description = BinaryHelper.RestoreString(BinRdr);
                Default = BinRdr.ReadBoolean();
                if (iVersion >= 252)
                {
                    long llData;
                    DateTime Data;

                    llData = BinRdr.ReadInt64();
                    Data = DateTime.FromFileTimeUtc(llData);
                    this.mModifiedDate = Data;
                }
            }
            catch (System.IO.IOException e)
            {
                MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Columns are read by ordinal: 0 id, 1 client id, 2 description, 3 decimal rate, 4 type
        /// byte, 5 nullable default flag, 6 modified date, so the query must return them in that
        /// order.
        /// </summary>
        public RateRec(SqlCeDataReader Reader)
        {
            byte bType;
            decimal dbTotal;

            this.Default = false;
            // A null default column leaves Default false.
            if (Reader.IsDBNull(5) == false)
                Default = Reader.GetBoolean(5);

            dbTotal = Reader.GetDecimal(3);
            this.RecID = Reader.GetInt32(0);
            this.ClientID = Reader.GetInt32(1);
            this.Description = Reader.GetString(2);
            SetRate(Decimal.ToDouble((decimal)dbTotal));

            bType = Reader.GetByte(4);
            if ((bType < 0) || (bType >= RateRec.MaxRates))
                bType = 0;
            this.Type = ((RateType)bType);

            this.ModifiedDate = (DateTime)Reader.GetDateTime(6);
        }

        public RateRec()
        {
        }

        /// <summary>
        /// Writes in the order the stream constructor reads. The modified time is written whatever
        /// iVersion is, matching a reader at version 252 or later. On an IOException the error is
        /// shown and false is returned.
        /// </summary>
        public bool Store(BinaryWriter Writer, int iVersion)
        {
            int iRateType;

            try
            {
                iRateType = (int)Type;
                if ((iRateType < 0) || (iRateType >= RateRec.MaxRates))
                    iRateType = 0;
                Writer.Write((int)iRateType);

                Writer.Write((int)mRate);
                BinaryHelper.StoreString(Writer, mDescription);
                Writer.Write((bool)mDefault);

                long llData;

                llData = this.ModifiedDate.ToFileTimeUtc();
                Writer.Write((long)llData);
            }
            catch (System.IO.IOException e)
            {
                MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (false);
            }

            return (true);
        }

        public int RecID
        {
            get { return (this.mRecID); }
            set { this.mRecID = value; }
        }

        public int ClientID
        {
            get { return (this.mClientID); }
            set { this.mClientID = value; }
        }

        public string Description
        {
            get { return (this.mDescription); }
            set { this.mDescription = value; }
        }

        public RateType Type
        {
            get { return (this.mType); }
            set { this.mType = value; }
        }

        public bool Default
        {
            get { return (this.mDefault); }
            set { this.mDefault = value; }
        }

        public DateTime ModifiedDate
        {
            get { return (this.mModifiedDate); }
            private set { this.mModifiedDate = value; }
        }

        public double GetRate()
        {
            // Divides by a double, so 1235 hundredths gives 12.35, not the 12 of integer division.
            return ((double)(mRate / 100.00));
        }

        public void SetRate(string Rate)
        {
            // Parsed with the current culture's number format; a null string gives 0 and malformed
            // text throws FormatException.
            mRate = (int)Math.Round(Convert.ToDouble(Rate) * 100.00);
        }

        public void SetRate(double dbRate)
        {
            // Rounds to the nearest hundredth, e.g. 12.346 becomes 1235.
            mRate = (int)Math.Round(dbRate * 100.00);
        }
    }
}
