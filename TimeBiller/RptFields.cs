using System;
using System.Collections;
using System.IO;
using System.Text;

namespace TimeBiller
{
	/// <summary>
	/// Ordered list of report fields. List order is the order the fields are stored and enumerated,
	/// independent of their IDs.
	/// </summary>
	internal class EntryFields
	{
		private ArrayList Fields;

		/// <summary>
		/// Reads the layout written by Store: an Int16 count, then for each field an Int16 ID and a
		/// one-byte shown flag. Each field is rebuilt from its ID, so its default shown state is
		/// replaced by the stored one.
		/// </summary>
		public EntryFields(BinaryReader Reader, int iVersion) : base()
		{
			short iNumFlds;
			short iCurFld;
			IRptField Fld;
			short iFldID;
			bool bShow;

			Fld = null;

			Fields = new ArrayList();

			iNumFlds = Reader.ReadInt16();

			for (iCurFld = 0; iCurFld < iNumFlds; iCurFld++)
			{
				iFldID = Reader.ReadInt16();

				Fld = CreateFieldByID(iFldID);

				bShow = Reader.ReadBoolean();

				Fld.ShowField(bShow);

				Fields.Add(Fld);
			}
		}

		/// <summary>
		/// Default layout with every entry field in display order. This order differs from ID
		/// order; for example BillTo has ID 11 but comes next to last.
		/// </summary>
		public EntryFields() : base()
		{
			Fields = new ArrayList();

			Fields.Add(new EntryDateField());
			Fields.Add(new EntryClientField());
			Fields.Add(new EntryProjectField());
			Fields.Add(new EntryPhaseField());
			Fields.Add(new EntryTaskField());
			Fields.Add(new EntryDurationField());
			Fields.Add(new EntryCurrencyField());
			Fields.Add(new EntryRateField());
			Fields.Add(new EntryRateTypeField());
			Fields.Add(new EntryAmountField());
			Fields.Add(new EntryStatusField());
			Fields.Add(new EntryCustom1Field());
			Fields.Add(new EntryCustom2Field());
			Fields.Add(new EntryCustom3Field());
			Fields.Add(new EntryNotesField());
			Fields.Add(new EntryStartField());
			Fields.Add(new EntryEndField());
			Fields.Add(new EntryBillToField());
			Fields.Add(new EntryBreakTimeField());
		}

		public IEnumerator GetEnumerator()
		{
			IEnumerator en;

			en = Fields.GetEnumerator();

			return en;
		}

		/// <summary>
		/// The list is kept by reference, not copied. Every element must be an IRptField because
		/// Store casts each one.
		/// </summary>
		public void SetFields(ArrayList NewFields)
		{
			Fields = NewFields;
		}

		/// <summary>
		/// Example: three fields take 2 + 3 × (2 + 1) = 11 bytes. The count is written as Int16, so
		/// a list must hold at most 32767 fields.
		/// </summary>
		public void Store(BinaryWriter Writer)
		{
			short iNumFlds;
			IRptField Fld;
			short iFldID;
			IEnumerator en;

			Fld = null;

			iNumFlds = (short)Fields.Count;

			Writer.Write(iNumFlds);

			en = Fields.GetEnumerator();

			while (en.MoveNext())
			{
				Fld = (IRptField)en.Current;

				iFldID = (short)Fld.GetID();

				Writer.Write(iFldID);

				Writer.Write(Fld.IsShown());
			}
		}

		/// <summary>
		/// Maps a stored ID back to a new entry field, so these numbers must match each field's
		/// GetID. An unknown ID returns null.
		/// </summary>
		public static IRptField CreateFieldByID(short iID)
		{
			IRptField Fld;

			switch(iID)
			{
				case 1:
					Fld = new EntryDateField();
					break;
				case 2:
					Fld = new EntryClientField();
					break;
				case 3:
					Fld = new EntryProjectField();
					break;
				case 4:
					Fld = new EntryPhaseField();
					break;
				case 5:
					Fld = new EntryTaskField();
					break;
				case 6:
					Fld = new EntryDurationField();
					break;
				case 7:
					Fld = new EntryCurrencyField();
					break;
				case 8:
					Fld = new EntryRateField();
					break;
				case 9:
					Fld = new EntryRateTypeField();
					break;
				case 10:
					Fld = new EntryAmountField();
					break;
				case 11:
					Fld = new EntryBillToField();
					break;
				case 12:
					Fld = new EntryCustom1Field();
					break;
				case 13:
					Fld = new EntryCustom2Field();
					break;
				case 14:
					Fld = new EntryCustom3Field();
					break;
				case 15:
					Fld = new EntryNotesField();
					break;
				case 16:
					Fld = new EntryStatusField();
					break;
				case 17:
					Fld = new EntryStartField();
					break;
				case 18:
					Fld = new EntryEndField();
					break;
				case 19:
					Fld = new EntryBreakTimeField();
					break;
				default:
					Fld = null;
					break;
			}
			return Fld;
		}
	}

	internal class RptGroupBy : IRptIntf
	{
		private string Name;
		private string mRptTitle;
		private string mDateType;
		private EntryFields Fields;
		private string mGroupByField;

		//An RptGroupBy encapsulates a report template
		//that groups results by a user selected field, and outputs
		//the data in a list form similar to a way a user
		//could input the data.

		public RptGroupBy(byte[] RptData) : base()
		{
			BinaryReader Reader;
			short iVersion;

			Reader = null;

			MemoryStream ms = new MemoryStream(RptData);
			// Strings are read as UTF-16 with a length prefix in bytes, so the encoding must match
			// the one in GetRptData.
			Reader = new BinaryReader(ms, new UnicodeEncoding());

			try
			{
				iVersion = Reader.ReadInt16();

				// Only data written with the current RptVersion is read. The order title, date
				// type, group-by field, fields must match GetRptData.
				if (iVersion == IRptIntf.RptVersion)
				{
					mRptTitle = Reader.ReadString();
					mDateType = Reader.ReadString();
					mGroupByField = Reader.ReadString();
					Fields = new EntryFields(Reader, iVersion);
				}
			}
			finally
			{
				Reader.Close();
			}
		}

		//Default constructor
		public RptGroupBy() : base()
		{
			AppRes appRes;

			appRes = new AppRes();

			mRptTitle = appRes.GetString("GroupByRptTitle");
			Fields = new EntryFields();
			// Groups by client until the user picks another field.
			mGroupByField = "Client";
		}

		#region IRpt Members
		public virtual IRptIntf.RptType GetReportType()
		{
			return IRptIntf.RptType.GroupBy;
		}

		public virtual string GetTitle()
		{
			return this.Name;
		}

		public virtual void SetTitle(string Value)
		{
			this.Name = Value;
		}
        #endregion
		
		#region Accessors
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
		}

		public string DateType
		{
			get
			{
				return mDateType;
			}
			set
			{
				mDateType = value;
			}
		}

		public string GroupByField
		{
			get
			{
				return mGroupByField;
			}
			set
			{
				mGroupByField = value;
			}
		}

		public IEnumerator GetEnumerator()
		{
			IEnumerator en;

			en = Fields.GetEnumerator();

			return en;
		}
		#endregion

		#region Report structure
		public virtual void UpdateSettings(Infragistics.Win.UltraWinTree.UltraTree TreeSet)
		{
			// Takes the text of the tree nodes keyed Title, DateDisplay and GroupBy, so each key
			// must exist in the tree.
			mRptTitle = TreeSet.GetNodeByKey("Title").Text;

			mDateType = TreeSet.GetNodeByKey("DateDisplay").Text;

			mGroupByField = TreeSet.GetNodeByKey("GroupBy").Text;
		}

		public virtual void SetFields(ArrayList NewFields)
		{
			Fields.SetFields(NewFields);
		}

		public virtual byte[] GetRptData()
		{
			BinaryWriter Writer;
			short iVersion;
			byte[] bytes;

			Writer = null;

			MemoryStream ms = new MemoryStream();
			Writer = new BinaryWriter(ms, new UnicodeEncoding());

			try
			{
				iVersion = (short)IRptIntf.RptVersion;

				Writer.Write(iVersion);

				// Example: a title "Client" is written as a one-byte length of 12 followed by 12
				// bytes.
				Writer.Write(mRptTitle);
				Writer.Write(mDateType);
				Writer.Write(mGroupByField);

				Fields.Store(Writer);
			}
			finally
			{
				// Closing the writer flushes it and closes the stream; the stream's buffer can
				// still be taken afterwards.
				Writer.Close();
			}

			bytes = ms.GetBuffer();
			return bytes;
		}
		#endregion
	}

	internal class RptInvoice : IRptIntf
	{
		private string Name;
		private string mInvoiceNum;
		private DateTime mInvoiceDate;
		private EntryFields Fields;

		//An RptInvoice encapsulates a report template that displays
		//the data in similar fashion to an invoice, including 
		//invocie number and date.

		public RptInvoice(byte[] RptData) : base()
		{
			BinaryReader Reader;
			short iVersion;

			Reader = null;

			MemoryStream ms = new MemoryStream(RptData);
			Reader = new BinaryReader(ms, new UnicodeEncoding());

			try
			{
				iVersion = Reader.ReadInt16();

				if (iVersion == IRptIntf.RptVersion)
				{
					// The order invoice number, then date as a 64-bit file time, must match
					// GetRptData.
					mInvoiceNum = Reader.ReadString();
					// The value comes back with Kind Utc.
					mInvoiceDate = DateTime.FromFileTimeUtc(Reader.ReadInt64());
					Fields = new EntryFields(Reader, iVersion);
				}
			}
			finally
			{
				Reader.Close();
			}
		}

		// default constructor, sets the date to today's date
		// and the invoice number to "-"
		public RptInvoice() : base()
		{
			mInvoiceNum = "-";
			// DateTime.Today has Kind Local; it is converted to UTC when stored.
			mInvoiceDate = DateTime.Today;
			Fields = new EntryFields();
		}


		#region IRpt Members
		public virtual IRptIntf.RptType GetReportType()
		{
			return IRptIntf.RptType.Invoice;
		}

		public virtual string GetTitle()
		{
			return this.Name;
		}

		public virtual void SetTitle(string Value)
		{
			this.Name = Value;
		}
		#endregion

		#region Accessors
		public string InvoiceNum
		{
			get
			{
				return mInvoiceNum;
			}
			set
			{
				mInvoiceNum = value;
			}
		}

		public DateTime InvoiceDate
		{
			get
			{
				return mInvoiceDate;
			}
			set
			{
				mInvoiceDate = value;
			}
		}

		public IEnumerator GetEnumerator()
		{
			IEnumerator en;

			en = Fields.GetEnumerator();

			return en;
		}
		#endregion

		#region Report structure
		public virtual void UpdateSettings(Infragistics.Win.UltraWinTree.UltraTree TreeSet)
		{
			mInvoiceNum = TreeSet.GetNodeByKey("Invoice").Text;

			// DateTime.Parse uses the current culture and throws FormatException if the text is
			// not a date.
			mInvoiceDate = DateTime.Parse(TreeSet.GetNodeByKey("Date").Text);
		}

		public virtual void SetFields(ArrayList NewFields)
		{
			Fields.SetFields(NewFields);
		}

		public virtual byte[] GetRptData()
		{
			BinaryWriter Writer;
			short iVersion;
			byte[] bytes;

			Writer = null;

			MemoryStream ms = new MemoryStream();
			Writer = new BinaryWriter(ms, new UnicodeEncoding());

			try
			{
				iVersion = (short)IRptIntf.RptVersion;

				Writer.Write(iVersion);

				Writer.Write(mInvoiceNum);
				// ToFileTimeUtc throws for dates before 1601, the start of file time.
				Writer.Write(mInvoiceDate.ToFileTimeUtc());

				Fields.Store(Writer);
			}
			finally
			{
				Writer.Close();
			}

			bytes = ms.GetBuffer();
			return bytes;
		}
		#endregion
	}

	internal class RptTabular : IRptIntf
	{
		private string Name;
		private string mRptTitle;
		private string mDateType;
		private EntryFields Fields;

		//An RptTabular encapsulates a report template that
		//displays the data in tabular form in row form.
		//Row form means that individual results are grouped into rows
		//and each column is one of the entry fields.
		//Conversely Columnar form would group which fields are
		//specified into the same rows, and each column would be
		//representative of each entry found by the selection criteria

		public RptTabular(byte[] RptData) : base()
		{
			BinaryReader Reader;
			short iVersion;

			Reader = null;

			MemoryStream ms = new MemoryStream(RptData);
			Reader = new BinaryReader(ms, new UnicodeEncoding());

			try
			{
				iVersion = Reader.ReadInt16();

				// The order title, date type, fields must match GetRptData; there is no group-by
				// field here.
				if (iVersion == IRptIntf.RptVersion)
				{
					mRptTitle = Reader.ReadString();
					mDateType = Reader.ReadString();
					Fields = new EntryFields(Reader, iVersion);
				}
			}
			finally
			{
				Reader.Close();
			}
		}

		//Default constructor
		public RptTabular() : base()
		{
			AppRes appRes;

			appRes = new AppRes();

			mRptTitle = appRes.GetString("TableRptTitle");
			Fields = new EntryFields();
		}


		#region IRpt Members
		public virtual IRptIntf.RptType GetReportType()
		{
			return IRptIntf.RptType.Tabular;
		}

		public virtual string GetTitle()
		{
			return this.Name;
		}

		public virtual void SetTitle(string Value)
		{
			this.Name = Value;
		}
		#endregion

		#region Accessors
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
		}

		public string DateType
		{
			get
			{
				return mDateType;
			}
			set
			{
				mDateType = value;
			}
		}

		public IEnumerator GetEnumerator()
		{
			IEnumerator en;

			en = Fields.GetEnumerator();

			return en;
		}
		#endregion

		#region Report structure
		public virtual void UpdateSettings(Infragistics.Win.UltraWinTree.UltraTree TreeSet)
		{
			mRptTitle = TreeSet.GetNodeByKey("Title").Text;

			mDateType = TreeSet.GetNodeByKey("DateDisplay").Text;
		}

		public virtual void SetFields(ArrayList NewFields)
		{
			Fields.SetFields(NewFields);
		}

		public virtual byte[] GetRptData()
		{
			BinaryWriter Writer;
			short iVersion;
			byte[] bytes;

			Writer = null;

			MemoryStream ms = new MemoryStream();
			Writer = new BinaryWriter(ms, new UnicodeEncoding());

			try
			{
				iVersion = (short)IRptIntf.RptVersion;

				Writer.Write(iVersion);

				Writer.Write(mRptTitle);
				Writer.Write(mDateType);

				Fields.Store(Writer);
			}
			finally
			{
				Writer.Close();
			}

			bytes = ms.GetBuffer();
			return bytes;
		}
		#endregion
	}
}
