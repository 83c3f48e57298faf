using System;
using System.Text;
using System.IO;

using Infragistics.Win.UltraWinTree;

namespace TimeBiller
{
    // General expense report
    internal class RptExpense : IRptIntf
	{
		private string Name;
		private string mRptTitle;
		private System.DateTime mReportDate;
		private ExpenseFields Fields;

        /// <summary>
        /// Restores a report saved by GetRptData: Int16 version, title string, report date as a UTC
        /// file time, then the field list.
        /// </summary>
        public RptExpense(byte[] RptData)
		{
			System.IO.BinaryReader Reader = null;
			short VerNum = 0;
			System.IO.MemoryStream strm = null;
			
			strm = new System.IO.MemoryStream(RptData);
			// Must use the same encoding as GetRptData, because ReadString decodes the title with
			// it.
			Reader = new System.IO.BinaryReader(strm, new System.Text.UnicodeEncoding());
			try
			{
				VerNum = Reader.ReadInt16();
				
				// On a version mismatch nothing after the version is read, so the title, date and
				// Fields stay unset.
				if (VerNum == IRptIntf.RptVersion)
				{
					mRptTitle = Reader.ReadString();
					// The restored date has Kind Utc.
					mReportDate = DateTime.FromFileTimeUtc(Reader.ReadInt64());
					
					Fields = new ExpenseFields(Reader, (int) VerNum);
				}
			}
			finally
			{
				Reader.Close();
			}
		} // end of RptExpense constructor

        /// <summary>
        /// New report with the localized default title, today's date and the General field set.
        /// </summary>
        public RptExpense()
        {
            AppRes GetRes = new AppRes();

            mRptTitle = GetRes.GetString("RptExpenseTitle");
            mReportDate = System.DateTime.Today;
            Fields = new ExpenseFields(ExpenseType.General);
        }

        public IRptIntf.RptType GetReportType()
		{
			return IRptIntf.RptType.GeneralExpense;
		} // end of GetReportType

        // Return the name of the report
        public string GetTitle()
        {
            // Name is a separate value from RptTitle, and GetRptData does not store it.
            return Name;
        }

        // Set the name of the rpt
        public void SetTitle(string Value)
        {
            Name = Value;
        }

        public string RptTitle
		{
			get
			{
				return mRptTitle;
			}
			set
			{
				mRptTitle = value;
			}
			
		} // end of RptTitle

		public System.DateTime ReportDate
		{
			get
			{
				return mReportDate;
			}
			set
			{
				mReportDate = value;
			}
			
		} // end of ReportDate

		public System.Collections.IEnumerator GetEnumerator()
		{
			return Fields.GetEnumerator();
		} // end of GetEnumerator

        // Update report settings from the tree.
        public void UpdateSettings(UltraTree TreeSet)
        {
            mRptTitle = TreeSet.GetNodeByKey("Title").Text;
            // Parse uses the current culture, so the node text must be in that format or
            // FormatException is thrown.
            mReportDate = System.DateTime.Parse(TreeSet.GetNodeByKey("Date").Text);
        } // end of UpdateSettings

        // Update this class's fields using the passed in Array List
		public void SetFields(System.Collections.ArrayList NewFields)
		{
			Fields.SetFields(NewFields);
		} // end of SetFields

		public byte[] GetRptData()
		{
			System.IO.BinaryWriter Writer = null;
			System.IO.MemoryStream strm = null;
			
			strm = new System.IO.MemoryStream();
			Writer = new System.IO.BinaryWriter(strm, new System.Text.UnicodeEncoding());
			try
			{
				// The write order must match the reads in the byte[] constructor.
				short RptVer = (short) IRptIntf.RptVersion;
				Writer.Write(RptVer);
				
				Writer.Write(mRptTitle);
				Writer.Write(mReportDate.ToFileTimeUtc());
				
				Fields.Store(Writer);
			}
			finally
			{
				Writer.Close();
			}
			
			return strm.GetBuffer();
		} // end of GetRptData
	} // end of RptExpense class
}
