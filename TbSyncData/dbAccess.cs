/*
 * Wraps one SQL Server Compact connection and converts between compact binary records and rows of
 * the timesheet entry, rate and expense tables, behind a COM-visible class. Incoming byte arrays
 * are parsed by the Set*Params helpers into named command parameters. The add and update methods
 * then run their SQL and reuse those same parameters to fill the client, project, task, contact
 * and ListData lookup tables. Outgoing records are built by the Get*ForSync methods in the field
 * order the parsers expect. Scans are stateful: each FindFirst call opens a reader kept in a
 * field, FindNext advances it and the matching Close call releases it, and Connect must succeed
 * before any of them run.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace TbSyncData
{
	/// <summary>
	/// Provides access to a SQL Server Mobile database, the Timebomb
	/// timesheet database. The functionality this class provides is
	/// closely tied to the structure of the Timebomb database and
	/// so cannot be used directly for N acess to an intalled SQLCe database.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), 
        Guid("A602080D-84C1-4f48-B888-4D5DB1FA6D95"),ProgId("tbSyncData.dbAccess")]
	public class dbAccess : _dbAccess
	{
		#region Data members_

		/// <summary>
		/// Connection to the database.
		/// </summary>
		SqlCeConnection Con;
		/// <summary>
		/// Cursor object for timesheet entries in the database.
		/// </summary>
		SqlCeDataReader SyncCursor;
		/// <summary>
		/// Cursor object for timesheet entries change log table.
		/// </summary>
		SqlCeDataReader ChangeCursor;
		/// <summary>
		/// Cursor object for client rate changes in the database.
		/// </summary>
		SqlCeDataReader RateChgCursor;
		/// <summary>
		/// Cursor object for client rate sync'ing.
		/// </summary>
		SqlCeDataReader SyncRateCursor;
		/// <summary>
		/// Cursor object for expenses.
		/// </summary>
		SqlCeDataReader SyncExpenseCursor;
		/// <summary>
		/// Cursor object for expenses changes.
		/// </summary>
		SqlCeDataReader ExpenseChgCursor;
		#endregion

		#region Private methods_
		/// <summary>
		/// Sets standard timesheet parameters. Returns True if OK, False if error.
		/// </summary>
		private bool SetEntryParams (SqlCeCommand Cmd, MemoryStream DataIn)
		{
			// The reader takes ownership of DataIn, so closing it in the finally block also closes
			// the memory stream. UnicodeEncoding matches the encoding of the writers in the
			// Get*ForSync methods, so text written there reads back the same here.
			BinaryReader DataReader = new BinaryReader (DataIn, new UnicodeEncoding());
            SqlCeParameter prm = null;
            
			try
			{
				// Consumes the leading Int32 slot so the next read starts at the timestamp, four
				// bytes in. The Get*ForSync writers put the total record length in this slot, and
				// nothing below branches on the value.
				int iVersion = DataReader.ReadInt32();
				
				prm = Cmd.Parameters.Add ("@EntryUpdated", SqlDbType.DateTime);
				// Timestamps travel as 64-bit Windows file times in UTC. FromFileTimeUtc turns
				// them back into DateTime values of kind Utc, the reverse of the ToFileTimeUtc
				// calls in GetEntryForSync.
				Int64 iTemp = DataReader.ReadInt64();
				DateTime UpdateDate = DateTime.FromFileTimeUtc (iTemp);
				prm.Value = UpdateDate;
				prm = Cmd.Parameters.Add ("@EntryDate", SqlDbType.DateTime);
				iTemp = DataReader.ReadInt64();
				DateTime EntryDate = DateTime.FromFileTimeUtc (iTemp);
				prm.Value = EntryDate;
				prm = Cmd.Parameters.Add ("@Status", SqlDbType.TinyInt);
				// Status decides which later fields are present in the stream, so it must be read
				// before them. EntryStatus runs NonBillable 0, Billable 1, Billed 2, Paid 3, and
				// every >= test below depends on that order.
				EntryStatus eStatus = (EntryStatus)DataReader.ReadInt16();
				prm.Value = (short)eStatus;
				prm = Cmd.Parameters.Add ("@Client", SqlDbType.NVarChar, 128);
				// Client is bound exactly as read, with no empty-to-NULL conversion.
				// UpdateClientStructures later casts this value to string, which works because it
				// is never DBNull.
				prm.Value = BinaryHelper.RestoreString(DataReader);
				prm = Cmd.Parameters.Add ("@Project", SqlDbType.NVarChar, 128);
				string temp = BinaryHelper.RestoreString(DataReader);
				// An empty or null string becomes DBNull so the column holds NULL rather than ''.
				// UpdateClientStructures tests for DBNull to tell a missing project, phase, task
				// or custom value apart from a real one.
				if (temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Phase", SqlDbType.NVarChar, 128);
				temp = BinaryHelper.RestoreString(DataReader);
				if (temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Task", SqlDbType.NVarChar, 128);
				temp = BinaryHelper.RestoreString(DataReader);
				if (temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Currency", SqlDbType.NVarChar, 16);
				// Currency is always read so that the stream position stays aligned, but it is
				// kept only for Billable, Billed or Paid entries. For a NonBillable entry the
				// string is consumed and NULL is stored instead.
				temp = BinaryHelper.RestoreString(DataReader);
				if (eStatus >= EntryStatus.Billable && temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@BillTo", SqlDbType.NVarChar, 128);
				// BillTo follows the same rule as Currency: it is always read and only kept from
				// Billable upward. A NULL here later makes UpdateClientStructures pass an empty
				// contact name, which AddContact rejects.
				temp = BinaryHelper.RestoreString(DataReader);
				if (eStatus >= EntryStatus.Billable && temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Custom1", SqlDbType.NVarChar, 128);
				temp = BinaryHelper.RestoreString(DataReader);
				if (temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Custom2", SqlDbType.NVarChar, 128);
				temp = BinaryHelper.RestoreString(DataReader);
				if (temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Custom3", SqlDbType.NVarChar, 128);
				temp = BinaryHelper.RestoreString(DataReader);
				if (temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Duration", SqlDbType.Decimal);
				// Durations arrive as integer hundredths: 150 becomes 1.50 and 25 becomes 0.25.
				// The division is done in double and then converted to decimal for the column.
				decimal Dur = Convert.ToDecimal (((Double)DataReader.ReadInt32()) / 100.0);
				prm.Value = Dur;
				prm = Cmd.Parameters.Add ("@Rate", SqlDbType.Decimal);
				// Rate is in the stream only when the status is Billable or later, in the same
				// hundredths encoding. For a NonBillable entry nothing is read here, which matches
				// GetEntryForSync writing the rate only for status 1 or above.
				if (eStatus >= EntryStatus.Billable)
				{
					decimal Rate = Convert.ToDecimal (((double)DataReader.ReadInt32()) / 100.0);
					prm.Value = Rate;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@RateType", SqlDbType.Int);
				// RateType is likewise present only from Billable upward. It is a two-byte value
				// widened to int for the parameter.
				if (eStatus >= EntryStatus.Billable)
				{
					prm.Value = (int)DataReader.ReadInt16();
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@DatePaid", SqlDbType.DateTime);
				// DatePaid is present only for Paid entries. EntryDate is reused as a scratch
				// local here; because DateTime is a value type, @EntryDate keeps the date it was
				// given earlier.
				if (eStatus >= EntryStatus.Paid)
				{
					iTemp = DataReader.ReadInt64();
					EntryDate = DateTime.FromFileTimeUtc (iTemp);
					prm.Value = EntryDate;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Notes", SqlDbType.Image);
				// Notes are a length-prefixed byte block: an Int32 count, then that many bytes. A
				// count of 0 stores NULL, and any other count binds the bytes as an image value.
				int iLen = DataReader.ReadInt32();
				if (iLen == 0)
				{
					prm.Value = System.DBNull.Value;
				}
				else
				{
					System.Data.SqlTypes.SqlBinary Buff = new System.Data.SqlTypes.SqlBinary (DataReader.ReadBytes(iLen));
					prm.Value = Buff;
				}
				prm = Cmd.Parameters.Add ("@BreakTime", SqlDbType.Decimal);
				// BreakTime always closes the record and uses the same hundredths encoding as
				// Duration, so 50 becomes 0.50.
				decimal Break = Convert.ToDecimal (((Double)DataReader.ReadInt32()) / 100.0);
				prm.Value = Break;
				return true;
			}
			catch (IOException)
			{
				// A short record raises EndOfStreamException, which is an IOException, so the
				// caller gets false and runs no SQL. Parameters added before the failure stay in
				// Cmd's collection.
				return false;
			}
			finally
			{
				DataReader.Close();
			}
		}
		/// <summary>
		/// Sets parameter values for a rate command.
		/// </summary>
		private bool SetRateParams (SqlCeCommand Cmd, MemoryStream DataIn)
		{
			SqlCeParameter prm = null;
			// Opens a UTF-16 reader over an incoming rate record; closing it in finally also
			// closes DataIn. This helper has no catch, so a short or malformed stream reaches the
			// caller as an exception rather than as false.
			BinaryReader DataReader = new BinaryReader (DataIn, new UnicodeEncoding());

			try
			{
				// Consumes the Int32 header slot so the timestamp read below starts at offset 4.
				int iVersion = DataReader.ReadInt32();
			
				prm = Cmd.Parameters.Add ("@EntryUpdated", SqlDbType.DateTime);
				Int64 iTemp = DataReader.ReadInt64();
				DateTime UpdateDate = DateTime.FromFileTimeUtc (iTemp);
				prm.Value = UpdateDate;
				// The record names its client as text, but the Rates table stores an ID. The name
				// is looked up, and a new Clients row is created when GetClientID finds none. Both
				// of these queries run on Con before Cmd is executed.
				string sClient = BinaryHelper.RestoreString(DataReader);
				int iClientID = GetClientID (sClient);
				if (iClientID < 0)
					iClientID = AddClient (sClient);
				prm = Cmd.Parameters.Add ("@ClientID", SqlDbType.Int);
				prm.Value = iClientID;
				prm = Cmd.Parameters.Add ("@Name", SqlDbType.NVarChar, 128);
				prm.Value = BinaryHelper.RestoreString(DataReader);
				prm = Cmd.Parameters.Add ("@Rate", SqlDbType.Decimal);
				// Rate amount in integer hundredths: 4250 becomes 42.50.
				decimal Amt = Convert.ToDecimal (((double)DataReader.ReadInt32()) / 100.0);
				prm.Value = Amt;
				prm = Cmd.Parameters.Add ("@RateType", SqlDbType.TinyInt);
				// RateType is read as Int16 and bound as a tiny integer. GetRateForSync writes it
				// from the byte column in the same two-byte form.
				prm.Value = (short)DataReader.ReadInt16();
				prm = Cmd.Parameters.Add ("@DefaultRate", SqlDbType.Bit);
				// DefaultRate arrives as Int16 and is bound to a bit column. GetRateForSync writes
				// 1 for true and 0 for false.
				prm.Value = (short)DataReader.ReadInt16();
				return true;
			}
			finally
			{
				DataReader.Close();
			}
		}

/// <summary>
		/// Sets expense parameter values.
		/// </summary>
		private bool SetExpenseParams (SqlCeCommand Cmd, MemoryStream DataIn)
		{
			// Reads an expense record in the order GetExpenseForSync writes it: header, update
			// time, entry date, status, type, description, client, project, optional odometer
			// pair, currency, optional amount, bill-to, two custom texts, category, receipt flag,
			// optional paid date and notes.
			BinaryReader DataReader = new BinaryReader (DataIn, new UnicodeEncoding());
            SqlCeParameter prm = null;
			
			try
			{
				// Consumes the Int32 header slot so the first timestamp read starts at offset 4.
				int iVersion = DataReader.ReadInt32();
				
				prm = Cmd.Parameters.Add ("@EntryUpdated", SqlDbType.DateTime);
				Int64 iTemp = DataReader.ReadInt64();
				DateTime UpdateDate = DateTime.FromFileTimeUtc (iTemp);
				prm.Value = UpdateDate;
				prm = Cmd.Parameters.Add ("@EntryDate", SqlDbType.DateTime);
				iTemp = DataReader.ReadInt64();
				DateTime EntryDate = DateTime.FromFileTimeUtc (iTemp);
				prm.Value = EntryDate;
				prm = Cmd.Parameters.Add ("@Status", SqlDbType.TinyInt);
				EntryStatus eStatus = (EntryStatus)DataReader.ReadInt16();
				prm.Value = (short)eStatus;
				prm = Cmd.Parameters.Add ("@Type", SqlDbType.TinyInt);
				// The expense type must be read before the odometer fields because it decides
				// whether they are present. ExpenseType General is 0 and Mileage is 1, the same
				// literals GetExpenseForSync tests.
				ExpenseType eType = (ExpenseType)DataReader.ReadInt16();
				prm.Value = (short)eType;
				prm = Cmd.Parameters.Add ("@Description", SqlDbType.NVarChar, 128);
				string temp = BinaryHelper.RestoreString(DataReader);
				if (temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Client", SqlDbType.NVarChar, 128);
				// Client is bound as read without a DBNull check, so UpdateExpenseLists can cast
				// it to string.
				prm.Value = BinaryHelper.RestoreString(DataReader);
				prm = Cmd.Parameters.Add ("@Project", SqlDbType.NVarChar, 128);
				temp = BinaryHelper.RestoreString(DataReader);
				if (temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@StartOdo", SqlDbType.Int);
				// StartOdo and Distance are raw Int32 values with no hundredths scaling, present
				// only for Mileage expenses. For General expenses nothing is read and both columns
				// get NULL.
				if (eType == ExpenseType.Mileage)
					prm.Value = DataReader.ReadInt32();
				else
					prm.Value = System.DBNull.Value;
				prm = Cmd.Parameters.Add ("@Distance", SqlDbType.Int);
				if (eType == ExpenseType.Mileage)
					prm.Value = DataReader.ReadInt32();
				else
					prm.Value = System.DBNull.Value;
				prm = Cmd.Parameters.Add ("@Currency", SqlDbType.NVarChar, 16);
				temp = BinaryHelper.RestoreString(DataReader);
				// Currency is always read to keep the stream aligned, but it is stored only for
				// Billable or later statuses.
				if ((eStatus >= EntryStatus.Billable) && temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@RateAmt", SqlDbType.Decimal);
				// An amount is present for any status from Billable up, and also for a NonBillable
				// General expense. A NonBillable Mileage expense carries no amount. For example,
				// status 0 with type 0 reads an amount, while status 0 with type 1 does not.
				if ((eStatus >= EntryStatus.Billable) || (eStatus == EntryStatus.NonBillable && eType == ExpenseType.General))
				{
					decimal Amt = Convert.ToDecimal (((Double)DataReader.ReadInt32()) / 100.0);
					prm.Value = Amt;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@BillTo", SqlDbType.NVarChar, 128);
				temp = BinaryHelper.RestoreString(DataReader);
				// BillTo is always consumed and only kept from Billable upward, as with timesheet
				// entries.
				if (eStatus >= EntryStatus.Billable && temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Custom1", SqlDbType.NVarChar, 128);
				temp = BinaryHelper.RestoreString(DataReader);
				if (temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Custom2", SqlDbType.NVarChar, 128);
				temp = BinaryHelper.RestoreString(DataReader);
				if (temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Category", SqlDbType.NVarChar, 128);
				temp = BinaryHelper.RestoreString(DataReader);
				if (temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				prm = Cmd.Parameters.Add ("@Receipt", SqlDbType.Bit);
				// Only the value 1 counts as a receipt. 0, 2 or any other Int16 value is stored as
				// false.
				short iRec = DataReader.ReadInt16();
				int iReceipt;
				if (iRec == 1)
					iReceipt = 1;
				else
					iReceipt = 0;
				prm.Value = (byte)iReceipt > 0;
				prm = Cmd.Parameters.Add ("@DatePaid", SqlDbType.DateTime);
				// The paid date appears only for Paid expenses. EntryDate is reused as a local,
				// and @EntryDate keeps its earlier boxed value.
				if (eStatus >= EntryStatus.Paid)
				{
					iTemp = DataReader.ReadInt64();
					EntryDate = DateTime.FromFileTimeUtc (iTemp);
					prm.Value = EntryDate;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				// Unlike timesheet notes, expense notes are a string of up to 512 characters read
				// through BinaryHelper, not a length-prefixed byte block.
				prm = Cmd.Parameters.Add ("@Notes", SqlDbType.NVarChar, 512);
				temp = BinaryHelper.RestoreString(DataReader);
				if (temp != null && temp.Length > 0)
				{
					prm.Value = temp;
				}
				else
				{
					prm.Value = System.DBNull.Value;
				}
				return true;
			}
			catch (IOException)
			{
				// A truncated record raises EndOfStreamException, an IOException, so AddExpense
				// and UpdateExpense get false and skip their SQL.
				return false;
			}
			finally
			{
				DataReader.Close();
			}
		}
		/// <summary>
		/// Updates the lists of client structures after New command.
		/// </summary>
		/// <param name="Cmd"></param>
		private void UpdateExpenseLists (SqlCeCommand Cmd)
		{
			int iClientID;
			string StrValue = null;
			
			// AddClient returns -2 when the name already exists, and the existing ID is then
			// fetched. A -1 from either call skips the client-keyed project and contact inserts
			// below.
			iClientID = AddClient ((string)Cmd.Parameters["@Client"].Value);
			if (iClientID == -2)
				iClientID = GetClientID ((string)Cmd.Parameters["@Client"].Value);
			if (iClientID > 0)
			{
				// DBNull values set by SetExpenseParams become empty strings here. An empty
				// project is skipped, and an empty BillTo makes AddContact return -3 without
				// touching the table.
				StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Project"].Value) ? string.Empty : (string)Cmd.Parameters["@Project"].Value;
				if (StrValue.Length > 0)
					AddProject (iClientID, StrValue);
				StrValue = System.Convert.IsDBNull(Cmd.Parameters["@BillTo"].Value) ? string.Empty : (string)Cmd.Parameters["@BillTo"].Value;
				AddContact (iClientID, StrValue);
			}
			// These ListData inserts run whether or not a client ID was found, because ListData
			// rows are keyed by list type and text, not by client. AddListData ignores empty or
			// blank text.
			StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Currency"].Value) ? string.Empty : (string)Cmd.Parameters["@Currency"].Value;
			AddListData (ListDataType.Currency, StrValue);
			StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Custom1"].Value) ? string.Empty : (string)Cmd.Parameters["@Custom1"].Value;
			AddListData (ListDataType.Custom1, StrValue);
			StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Custom2"].Value) ? string.Empty : (string)Cmd.Parameters["@Custom2"].Value;
			AddListData (ListDataType.Custom2, StrValue);
			StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Category"].Value) ? string.Empty : (string)Cmd.Parameters["@Category"].Value;
			AddListData (ListDataType.Category, StrValue);
			StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Description"].Value) ? string.Empty : (string)Cmd.Parameters["@Description"].Value;
			AddListData (ListDataType.Description, StrValue);
		}
		/// <summary>
		/// Update list tables after timesheet entry add or update.
		/// </summary>
		/// <param name="Cmd"></param>
		private void UpdateClientStructures (SqlCeCommand Cmd)
		{
			int iClientID;
			string StrValue = null;
			
			// Must run after the command executes, because it reads the values SetEntryParams
			// bound into Cmd.Parameters. An existing client comes back as -2 and is resolved to
			// its ID by name.
			iClientID = AddClient ((string)Cmd.Parameters["@Client"].Value);
			if (iClientID == -2)
				iClientID = GetClientID ((string)Cmd.Parameters["@Client"].Value);
			if (iClientID > 0)
			{
				StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Project"].Value) ? string.Empty : (string)Cmd.Parameters["@Project"].Value;
				// Project and Task choose the table. With both, the pair goes into Projects
				// through AddProjectTask; with a project and no task, through AddProject. With no
				// project, the task text, or an empty string, goes to Tasks through AddTask.
				if (StrValue.Length > 0)
				{
					if (System.Convert.IsDBNull(Cmd.Parameters["@Task"].Value))
						AddProject (iClientID, StrValue);
					else
						AddProjectTask (iClientID, StrValue, (string)Cmd.Parameters["@Task"].Value);
				}
				else
				{
					StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Task"].Value) ? string.Empty : (string)Cmd.Parameters["@Task"].Value;
					AddTask (iClientID, StrValue);
				}
				// A NULL BillTo arrives as an empty string, which AddContact rejects with -3, so
				// no contact row is added.
				StrValue = System.Convert.IsDBNull(Cmd.Parameters["@BillTo"].Value) ? string.Empty : (string)Cmd.Parameters["@BillTo"].Value;
				AddContact (iClientID, StrValue);
			}
			// Phase, Currency and the three custom fields become global ListData items by type,
			// independent of the client.
			StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Phase"].Value) ? string.Empty : (string)Cmd.Parameters["@Phase"].Value;
			AddListData (ListDataType.Phase, StrValue);
			StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Currency"].Value) ? string.Empty : (string)Cmd.Parameters["@Currency"].Value;
			AddListData (ListDataType.Currency, StrValue);
			StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Custom1"].Value) ? string.Empty : (string)Cmd.Parameters["@Custom1"].Value;
			AddListData (ListDataType.Custom1, StrValue);
			StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Custom2"].Value) ? string.Empty : (string)Cmd.Parameters["@Custom2"].Value;
			AddListData (ListDataType.Custom2, StrValue);
			StrValue = System.Convert.IsDBNull(Cmd.Parameters["@Custom3"].Value) ? string.Empty : (string)Cmd.Parameters["@Custom3"].Value;
			AddListData (ListDataType.Custom3, StrValue);
		}
		/// <summary>
		/// Obtains tbe next available ClientID and adds Name to the Clients
		/// table. Returns the new ClientID if OK, -1 if error and -2 if record already exists.
		/// </summary>
		private int AddClient (string Name)
		{
            StringBuilder Query = new StringBuilder();
			SqlCeCommand Cmd = null;
			int iClientID = 0;
            Object iObj;
            // Existence check first: ExecuteScalar returns null when no row matches, so any
            // non-null result means the name is already present, and -2 is returned before
            // anything is inserted.
            Query.Append ("SELECT 1 FROM Clients WHERE Name = @Name");
			Cmd = new SqlCeCommand (Query.ToString(), Con);
			Cmd.Parameters.Add ("@Name", SqlDbType.NVarChar, 128).Value = Name;
			try
			{
				if (Cmd.ExecuteScalar() != null)
					return -2;
				// New IDs are MAX(ClientID)+1 rather than identity values. With IDs 1, 2 and 7
				// present the new client gets 8. On an empty table MAX yields DBNull, iClientID
				// stays 0 and the first client gets 1.
				Cmd.CommandText = "SELECT MAX(ClientID) FROM Clients";
				iObj = Cmd.ExecuteScalar();
				if (!Convert.IsDBNull(iObj))
					iClientID = Convert.ToInt32 (iObj);
				iClientID = iClientID + 1;
				StringBuilder sbSql = new StringBuilder ("INSERT INTO Clients (ClientID,Name,EntryUpdated) VALUES (");
				sbSql.Append ("@ClientID");
				sbSql.Append (",");
				sbSql.Append ("@Name");
				// GETDATE() stamps EntryUpdated with the database's current time, not with a time
				// taken from an incoming record.
				sbSql.Append (",GETDATE())");
				// The same command object carries all three statements. @Name, added for the
				// existence check, stays in the collection and is bound again by the INSERT, so
				// only @ClientID needs adding.
				Cmd.Parameters.Add ("@ClientID", SqlDbType.Int).Value = iClientID;
				Cmd.CommandText = sbSql.ToString();
				// Exactly one affected row counts as success. Any other count returns -1 and the
				// computed ID is not handed back.
				int iCount = Cmd.ExecuteNonQuery();
				if (iCount != 1)
					return -1;
            }
            catch (SqlCeException Exc)
            {
                // SQL errors go to the shared SQL CE error logger and come back as -1.
                // UpdateClientStructures and UpdateExpenseLists treat -1 as having no client.
                ErrorUtilities.SqlCeErrorLog.HandleSqCeError(Exc);
                return -1;
            }
            return iClientID;
		}
        /// <summary>
        /// Adds the project for the given client to the Projects table.
        /// Returns the ClientID if OK, -1 if error, -2 if record 
        /// already exists and -3 if invalid parameter.
        /// </summary>
        private int AddProject(int iClientID, string Project)
        {
            StringBuilder sbSql = null;
            StringBuilder Query;
            SqlCeCommand Cmd = null;

            if (Project.Length == 0)
                return -3;
            sbSql = new StringBuilder("INSERT INTO Projects (ClientID,Project,EntryUpdated) VALUES (");
            sbSql.Append("@ClientID");
            sbSql.Append(",");
            sbSql.Append("@Project");
            sbSql.Append(",GETDATE())");
            try
            {
                Query = new StringBuilder();
                Query.Append(
                    "SELECT 1 FROM Projects WHERE Project = @Project AND ClientID = @ClientID");
                Cmd = new SqlCeCommand(Query.ToString(), Con);
                Cmd.Parameters.Add("@ClientID", SqlDbType.Int).Value = iClientID;
                Cmd.Parameters.Add("@Project", SqlDbType.NVarChar, 128).Value = Project;
                if (Cmd.ExecuteScalar() != null)
                    return -2;
                // The parameters bound for the check are reused by the INSERT, whose Task column
                // is left unset.
                Cmd.CommandText = sbSql.ToString();
                int iCount = Cmd.ExecuteNonQuery();
                if (iCount != 1)
                    return -1;
                // Success returns the client ID passed in rather than a new row ID, so it only
                // signals that the insert happened.
                return iClientID;
            }
            catch (SqlCeException Exc)
            {
                ErrorUtilities.SqlCeErrorLog.HandleSqCeError(Exc);
                return -1;
            }
        }
		/// <summary>
		/// Adds the passed parameters to the project and task list tables.
		/// Returns the new rec id if OK, -1 if database or other error or -2 if
		/// the record already exists in the table.
		/// </summary>
		private int AddProjectTask (int iClientID, string Project, string Task)
		{
			SqlCeCommand Cmd = null;
			int iID;
			Object iObj;
            StringBuilder Query;
            StringBuilder sbSql = new StringBuilder();
			sbSql.Append ("INSERT INTO Projects (ClientID,Project,Task,EntryUpdated) VALUES (@ClientID,@Project,@Task,GETDATE())");
			try
			{
                Query = new StringBuilder();
                // The duplicate check covers the full client, project and task triple, so one
                // project can hold many task rows.
                Query.Append ("SELECT 1 FROM Projects WHERE Project = @Project AND Task = @Task AND ClientID = @ClientID");
                Cmd = new SqlCeCommand (Query.ToString(), Con);
                Cmd.Parameters.Add ("@ClientID", SqlDbType.Int).Value = iClientID;
                Cmd.Parameters.Add ("@Project", SqlDbType.NVarChar, 128).Value = Project;
                Cmd.Parameters.Add ("@Task", SqlDbType.NVarChar, 128).Value = Task;
				if (Cmd.ExecuteScalar() != null)
					return -2;
				// Runs the INSERT prepared before the try, reusing the three parameters already
				// bound for the check.
				Cmd.CommandText = sbSql.ToString();
				int iCount = Cmd.ExecuteNonQuery();
				if (iCount != 1)
					return -1;
				// @@IDENTITY gives the last identity value generated on this connection, which is
				// the new Projects row's ID. A NULL result is treated as an error.
				Cmd.CommandText = "SELECT @@IDENTITY";
				iObj = Cmd.ExecuteScalar();
				if (Convert.IsDBNull(iObj))
					return -1;
				iID = Convert.ToInt32 (iObj);
                return iID;
			}
			catch (SqlCeException Exc)
			{
                ErrorUtilities.SqlCeErrorLog.HandleSqCeError(Exc);
                return -1;
            }
		}
		/// <summary>
		/// Adds the passed parameters to the TaskList table.
		/// Returns the new rec id if OK, -1 if database or other error or -2 if
		/// the record already exists in the table.
		/// </summary>
		private int AddTask (int iClientID, string Task)
		{
			SqlCeCommand Cmd = null;
			int iID;
			Object iObj;

			StringBuilder sbSql = new StringBuilder();
			sbSql.Append ("INSERT INTO Tasks (ClientID,Task,EntryUpdated) VALUES (@ClientID,@Task,GETDATE())");
            StringBuilder Query = new StringBuilder();
            // Duplicates are judged per client: the same task text may exist once for each
            // ClientID.
            Query.Append ("SELECT 1 FROM Tasks WHERE Task = @Task AND ClientID = @ClientID");
			try
			{
                Cmd = new SqlCeCommand (Query.ToString(), Con);
                Cmd.Parameters.Add ("@ClientID", SqlDbType.Int).Value = iClientID;
                Cmd.Parameters.Add ("@Task", SqlDbType.NVarChar, 128).Value = Task;
                // A non-null scalar means the task already exists for this client, so -2 is
                // returned and nothing is inserted.
                if (Cmd.ExecuteScalar() != null)
					return -2;
				Cmd.CommandText = sbSql.ToString();
				int iCount = Cmd.ExecuteNonQuery();
				if (iCount != 1)
					return -1;
				// The new Tasks row ID is read from @@IDENTITY on the same connection immediately
				// after the insert.
				Cmd.CommandText = "SELECT @@IDENTITY";
				iObj = Cmd.ExecuteScalar();
				if (Convert.IsDBNull(iObj))
					return -1;
				iID = Convert.ToInt32 (iObj);
                return iID;
			}
			catch (SqlCeException Exc)
			{
                ErrorUtilities.SqlCeErrorLog.HandleSqCeError(Exc);
                return -1;
            }
		}
		/// <summary>
		/// Adds Name as a contact of the given client to the Contacts table.
		/// Returns the new rec id if OK, -1 if error, -2 if record already exists and -3 if invalid parameter.
		/// </summary>
		private int AddContact (int iClientID, string Name)
		{
			SqlCeCommand Cmd = null;
			int iID;
			Object iObj;

			// An empty name returns -3 before any SQL. UpdateClientStructures and
			// UpdateExpenseLists pass an empty string for a NULL BillTo, and that case stops here.
			if (Name.Length == 0)
				return -3;
			StringBuilder sbSql = new StringBuilder();
			sbSql.Append ("INSERT INTO Contacts (ClientID,Contact,EntryUpdated) VALUES (@ClientID,@Contact,GETDATE())");

			StringBuilder Query = new StringBuilder();
			Query.Append ("SELECT 1 FROM Contacts WHERE Contact = @Contact AND ClientID = @ClientID");
			try
			{
				Cmd = new SqlCeCommand (Query.ToString(), Con);
				Cmd.Parameters.Add ("@ClientID", SqlDbType.Int).Value = iClientID;
				Cmd.Parameters.Add ("@Contact", SqlDbType.NVarChar, 128).Value = Name;
				// Contacts are unique per client and name, so the same contact under two clients
				// gives two rows.
				if (Cmd.ExecuteScalar() != null)
					return -2;
				Cmd.CommandText = sbSql.ToString();
				int iCount = Cmd.ExecuteNonQuery();
				if (iCount != 1)
					return -1;
				Cmd.CommandText = "SELECT @@IDENTITY";
				iObj = Cmd.ExecuteScalar();
				if (Convert.IsDBNull(iObj))
					return -1;
				iID = Convert.ToInt32 (iObj);
                return iID;
			}
			catch (SqlCeException Exc)
			{
				// This method reports SQL errors in a message box instead of through the error
				// logger used by AddClient; either way the caller gets -1.
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
		}
		/// <summary>
		/// Enters an item into the ListData table. Returns 0 if OK, 1 if item already
		/// exists or -1 if database error.
		/// </summary>
		private int AddListData (ListDataType eType, string StrText)
		{
			SqlCeParameter Prm1, Prm2 = null;
            // Empty and whitespace-only text both return 1, the same code as an existing item.
            // Non-blank text is stored untrimmed, so ' EUR' and 'EUR' become separate items.
            if (StrText.Length == 0)
                return 1;
            if (StrText.Trim().Length == 0)
                return 1;
            try
            {
                StringBuilder InsertQry = new StringBuilder();
                StringBuilder Query = new StringBuilder();
                // The lookup matches list type and text exactly. The @p1 and @p2 parameters added
                // for it are reused unchanged by the INSERT below.
                Query.Append("SELECT 1 FROM ListData WHERE TypeID = @p1 AND ListText = @p2");
                SqlCeCommand Cmd = new SqlCeCommand (Query.ToString(), Con);
                Prm1 = Cmd.Parameters.Add ("@p1", SqlDbType.SmallInt);
                Prm1.Value = (short) eType;
                Prm2 = Cmd.Parameters.Add ("@p2", SqlDbType.NVarChar, 128);
                Prm2.Value = StrText;
                if (Cmd.ExecuteScalar() != null)
                    return 1;
                InsertQry.Append ("INSERT INTO ListData (TypeID,ListText,EntryUpdated) VALUES (@p1,@p2,GETDATE())");
                Cmd.CommandText = InsertQry.ToString();
                // Prepare compiles the INSERT with the parameters already bound, just before it
                // runs once.
                Cmd.Prepare();
                int iRet = Cmd.ExecuteNonQuery();
                if (iRet != 1)
                    return -1;
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
			return 0;
		}
		/// <summary>
		/// Returns the client rec ID for the given client name.
		/// Returns -1 if no match found.
		/// </summary>
		/// <param name="Name">The name of the client to find.</param>
		private int GetClientID (string Name)
		{
			int iRecID;
			Object iObj;

            StringBuilder Query = new StringBuilder();
            Query.Append ("SELECT ClientID FROM Clients WHERE Name = @Name");
			try
			{
				SqlCeCommand Cmd = new SqlCeCommand (Query.ToString(), Con);
				Cmd.Parameters.Add ("@Name", SqlDbType.NVarChar, 128).Value = Name;
                // ExecuteScalar returns null when no client has the name and DBNull for a NULL
                // ClientID; both give -1. If several rows share a name, the first row returned is
                // used.
                iObj = Cmd.ExecuteScalar();
				if (iObj == null || Convert.IsDBNull(iObj))
					return -1;
				iRecID = Convert.ToInt32 (iObj);
                return iRecID;
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
			}
		}
		#endregion
		/// <summary>
		/// dbAccess constructor.
		/// </summary>
		public dbAccess()
		{
			// The connection starts unconfigured. Connect sets its connection string and opens it,
			// and every other method needs that step to have succeeded.
			Con = new SqlCeConnection();
		}
		/// <summary>
		/// Opens connection to SQL CE database, which
		/// should already exists. Returns true if OK.
		/// </summary>
		/// <param name="DbName">The full path to the database file.</param>
		/// <param name="Pwd">The password for the database</param>
		/// <returns>BOOL 0 or 1</returns>
		public virtual bool Connect (string DbName, string Pwd)
		{
			string sCon;

			try
			{
				// The path and password are each wrapped in single quotes inside the connection
				// string. Only SqlCeException is caught; it is logged, and the method returns
				// false.
				sCon = "Data Source=\'" + DbName + "\';Password=\'" + Pwd + "\'";
				Con.ConnectionString = sCon;
				Con.Open();
            }
    		catch (SqlCeException Exc)
	    	{
                ErrorUtilities.SqlCeErrorLog.HandleSqCeError(Exc);
                return false;
            }
			return true;
		}
		/// <summary>
		/// Closes the database, if open.
		/// </summary>
		public virtual void Close()
		{
			// Checking State first makes Close harmless when Connect never succeeded or the
			// connection is already closed.
			if (Con.State == ConnectionState.Open)
				Con.Close();
		}
		/// <summary>
		/// Adds a new timesheet entry row. Returns the rec ID if OK, -1 on
		/// error or 0 if the parameters are invalid.
		/// </summary>
		/// <param name="RawData">The raw parameter data in binary format.</param>
		public virtual long AddEntry (Byte[] RawData)
		{
            SqlCeCommand Cmd = null;
            Object Ident;
			// iMax starts at -1, so an insert that affects other than one row returns -1 without
			// reading an identity.
			long iMax = -1;
			MemoryStream DataIn = new MemoryStream (RawData);

            try
            {
                Cmd = new SqlCeCommand ("INSERT INTO Entries (EntryDate ,Status ,Client ,Project ,Phase ,Task ,Currency ,BillTo ," + 
                    "Custom1 ,Custom2 , Custom3 ,Duration ,Rate ,RateType ,DatePaid ,Notes ," + 
                    " EntryUpdated, BreakTime) " + 
                    "VALUES (@EntryDate,@Status,@Client,@Project,@Phase,@Task,@Currency,@BillTo,@Custom1,@Custom2,@Custom3," + 
                    "@Duration,@Rate,@RateType,@DatePaid,@Notes,@EntryUpdated,@BreakTime)", Con);
                // A record that cannot be parsed returns 0 before any SQL runs.
                if (!SetEntryParams (Cmd, DataIn))
                    return 0;
                int iCount = Cmd.ExecuteNonQuery();
                if (iCount == 1)
                {
                    // The command is reused for the identity query. The parameters bound for the
                    // INSERT stay in Cmd.Parameters, where UpdateClientStructures reads them
                    // afterwards, so the order is insert, identity, then list update.
                    Cmd.CommandText = "SELECT @@IDENTITY";
                    Ident = Cmd.ExecuteScalar();
                    // @@IDENTITY yields the EntryID just generated on this connection. A NULL
                    // result is returned as -1, and the lookup tables are not updated.
                    if (Convert.IsDBNull(Ident))
                        return -1;
                    iMax = Convert.ToInt64(Ident);
                    // Lookup tables are filled only after the row exists, so a failed insert
                    // leaves them untouched.
                    UpdateClientStructures(Cmd);
                }
            }
            catch (SqlCeException Exc)
            {
                ErrorUtilities.SqlCeErrorLog.HandleSqCeError(Exc);
                return -1;
            }
            return iMax;
		}

		/// <summary>
		/// Updates a timesheet entry row. Returns TRUE
        /// if OK, FALSE on error.
		/// </summary>
		/// <param name="RawData">The parameter values as raw binary.</param>
		/// <param name="iRecID">The rec ID to update.</param>
		/// <returns>BOOL 0 or 1</returns>
		public virtual bool UpdateEntry (Byte[] RawData, Int64 iRecID)
		{
			string sSql=null;
            SqlCeCommand Cmd = null;
            bool iRet = true;
            MemoryStream DataIn = new MemoryStream (RawData);
			// The record ID is formatted into the SQL text as a number, while every column value,
			// including EntryUpdated taken from the record, comes from a named parameter set by
			// SetEntryParams.
			sSql = string.Format ("UPDATE Entries SET EntryDate = @EntryDate,Client = @Client,Project = @Project,Phase = @Phase," + 
				"Task = @Task,Duration = @Duration,Currency = @Currency,Rate = @Rate,RateType = @RateType,Status = @Status,DatePaid = @DatePaid," +
				"BillTo = @BillTo,Custom1 = @Custom1,Custom2 = @Custom2, Custom3 = @Custom3," +
				"Notes = @Notes, EntryUpdated = @EntryUpdated, BreakTime = @BreakTime WHERE EntryID = {0}", iRecID);
            try
            {
                Cmd = new SqlCeCommand(sSql.ToString(), Con);
                if (!SetEntryParams(Cmd, DataIn))
                    return false;
                // No row with that EntryID gives a count of 0, so the method returns false and the
                // lookup tables are left as they were.
                if (Cmd.ExecuteNonQuery() != 1)
                    return false;
                UpdateClientStructures(Cmd);
            }
            catch (SqlCeException Exc)
            {
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                iRet = false;
            }
			return iRet;
        }
		/// <summary>
		/// Deletes the specified timesheet entry row.
		/// </summary>
		/// <param name="iRecID">The rec ID to delete.</param>
		public virtual void DeleteEntry (Int64 iRecID)
		{
            SqlCeCommand Cmd = null;
            try
            {
                // Nothing is reported back. A missing ID deletes zero rows and returns quietly,
                // and a SQL error shows a message box.
                Cmd = new SqlCeCommand (string.Format ("DELETE FROM Entries WHERE EntryID = {0}", iRecID), Con);
                if (Cmd.ExecuteNonQuery() != 1) { return; }
            }
            catch (SqlCeException Exc)
            {
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		/// <summary>
		/// Begins a find operation for timesheet entries to sync'ompare.
		/// </summary>
		/// <param name="iRecID">The next rec ID is returned here.</param>
		/// <param name="UpdateDate">The change UTC timestamp returned here.</param>
		/// <returns>True if a record found.</returns>
		public virtual bool FindFirstEntryForSync (out Int64 iRecID, out DateTime UpdateDate)
		{
			bool iRet = true;
			SqlCeCommand Cmd = null;
			string sSql;
			
			// Ordering by EntryID gives an ascending ID sequence across the FindFirst and FindNext
			// calls. The reader stays in SyncCursor until CloseFindForSync.
			sSql = "SELECT EntryID,EntryUpdated FROM Entries ORDER BY EntryID";
            // The out values are set to 0 and DateTime.MinValue up front, so they are defined when
            // no row is found or an error occurs.
            iRecID = 0; UpdateDate = DateTime.MinValue;
            try
			{
                Cmd = new SqlCeCommand (sSql, Con);
				SyncCursor = Cmd.ExecuteReader();
				iRet = SyncCursor.Read();
				if (iRet)
				{
					// The typed getters expect EntryID as a 64-bit integer and EntryUpdated as a
					// datetime. A different column type makes them throw.
					iRecID = SyncCursor.GetInt64(0);
					UpdateDate = SyncCursor.GetDateTime(1);
				}
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				iRet = false;
			}
			return iRet;
		}
		/// <summary>
		/// Finds the next timesheet entry row for sync'ompare.
		/// </summary>
		/// <param name="iRecID">The DB rec ID found.</param>
		/// <param name="UpdateDate">The change UTC timestamp returned here.</param>
		/// <returns>True if a record found.</returns>
		public virtual bool FindNextEntryForSync (out Int64 iRecID, out DateTime UpdateDate)
		{
			bool iRet = true;

			iRecID = 0; UpdateDate = DateTime.MinValue;
			try
			{
				// Continues the reader opened by FindFirstEntryForSync and must follow that call.
				// Read returns false once the rows run out, and the outs then keep their reset
				// values.
				iRet = SyncCursor.Read();
				if (iRet)
				{
					iRecID = SyncCursor.GetInt64(0);
					UpdateDate = SyncCursor.GetDateTime(1);
				}
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				iRet = false;
			}
			return iRet;
		}
		/// <summary>
		/// Closes the sync cursor.
		/// </summary>
		public virtual void CloseFindForSync()
		{
			// Releases the reader opened by FindFirstEntryForSync. It belongs after the last
			// FindNextEntryForSync and needs SyncCursor to have been set.
			SyncCursor.Close();
			if ((SyncCursor != null))
				SyncCursor.Dispose();
		}
		/// <summary>
		/// Begins a find operation for change records and returns
		/// the first if one exists.
		/// </summary>
		/// <param name="iRecID">The rec ID of the change.</param>
		/// <param name="UpdateDate">The timestamp of the change.</param>
		/// <param name="iChgType">The type of change.</param>
		public virtual bool FindFirstChangedEntry (out Int64 iRecID, out DateTime UpdateDate, out short iChgType)
		{
			bool iRet = true;
			SqlCeCommand Cmd = null;
			string sSql;
			
			// There is no ORDER BY, so change rows come in whatever order the engine returns them.
			// ChgType is a byte column widened to short for the out parameter.
			sSql = "SELECT EntryID,EntryUpdated,ChgType FROM EntriesChanges";
            iRecID = 0; UpdateDate = DateTime.MinValue; iChgType = 0;
            try
			{
                Cmd = new SqlCeCommand (sSql, Con);
				// The reader is kept in ChangeCursor for FindNextChangedEntry until
				// CloseFindChangedEntries releases it.
				ChangeCursor = Cmd.ExecuteReader();
				iRet = ChangeCursor.Read();
				if (iRet)
				{
					iRecID = ChangeCursor.GetInt64(0);
					UpdateDate = ChangeCursor.GetDateTime(1);
					iChgType = ChangeCursor.GetByte(2);
				}
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				iRet = false;
			}
			return iRet;
		}
		/// <summary>
		/// Continues a find operation for change records and returns
		/// the next if one exists.
		/// </summary>
		/// <param name="iRecID">The rec ID of the change.</param>
		/// <param name="UpdateDate">The timestamp of the change.</param>
		/// <param name="iChgType">The type of change.</param>
		/// <returns>True if there are more records.</returns>
		public virtual bool FindNextChangedEntry (out Int64 iRecID, out DateTime UpdateDate, out short iChgType)
		{
			bool iRet = true;

			iRecID = 0; UpdateDate = DateTime.MinValue; iChgType = 0;
			try
			{
				// Advances the change-log reader opened by FindFirstChangedEntry. It must follow
				// that call and returns false once the rows are exhausted.
				iRet = ChangeCursor.Read();
				if (iRet)
				{
					iRecID = ChangeCursor.GetInt64(0);
					UpdateDate = ChangeCursor.GetDateTime(1);
					iChgType = ChangeCursor.GetByte(2);
				}
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				iRet = false;
			}
			return iRet;
		}
		/// <summary>
		/// Closes the change cursor.
		/// </summary>
		public virtual void CloseFindChangedEntries()
		{
			// Releases the change-log reader. It needs FindFirstChangedEntry to have set
			// ChangeCursor.
			ChangeCursor.Close();
            if ((ChangeCursor != null))
                ChangeCursor.Dispose();
		}
		/// <summary>
		/// Deletes the timesheet change log.
		/// </summary>
		public virtual void CleanChangedEntriesLog()
		{
            SqlCeCommand Cmd = null;
            try
            {
                // Removes every EntriesChanges row in one statement, including any row logged
                // after a scan began. DeleteChangedLogEntry removes single rows instead.
                Cmd = new SqlCeCommand ("DELETE FROM EntriesChanges", Con);
                Cmd.ExecuteNonQuery();
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		/// <summary>
		/// Begins a find operation on the rate change log.
		/// </summary>
		/// <param name="iRecID">The rec ID of the change.</param>
		/// <param name="UpdateDate">The timestamp of the change.</param>
		/// <param name="iChgType">The type of change.</param>
		public virtual bool FindFirstChangedRate (out int iRecID, out DateTime UpdateDate, out short iChgType)
		{
			bool iRet = true;
			SqlCeCommand Cmd = null;
			string sSql;
			
			// Rate record IDs are read with GetInt32, unlike the 64-bit IDs of entries and
			// expenses. Like the other change queries this has no ORDER BY.
			sSql = "SELECT RecID,EntryUpdated,ChgType FROM RatesChanges";
            iRecID = 0; UpdateDate = DateTime.MinValue; iChgType = 0;
            try
			{
                Cmd = new SqlCeCommand (sSql, Con);
				// The reader stays in RateChgCursor for FindNextChangedRate until
				// CloseFindChangedRates releases it.
				RateChgCursor = Cmd.ExecuteReader();
				iRet = RateChgCursor.Read();
				if (iRet)
				{
					iRecID = RateChgCursor.GetInt32(0);
					UpdateDate = RateChgCursor.GetDateTime(1);
					iChgType = RateChgCursor.GetByte(2);
				}
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				iRet = false;
			}
			return iRet;
		}
		/// <summary>
		/// Gets the next rate change log record.
		/// </summary>
		/// <param name="iRecID">The rec ID of the change.</param>
		/// <param name="UpdateDate">The timestamp of the change.</param>
		/// <param name="iChgType">The type of change.</param>
		public virtual bool FindNextChangedRate (out int iRecID, out DateTime UpdateDate, out short iChgType)
		{
			bool iRet = true;

			iRecID = 0; UpdateDate = DateTime.MinValue; iChgType = 0;
			try
			{
				// Continues the reader opened by FindFirstChangedRate, returning false after the
				// last row.
				iRet = RateChgCursor.Read();
				if (iRet)
				{
					iRecID = RateChgCursor.GetInt32(0);
					UpdateDate = RateChgCursor.GetDateTime(1);
					iChgType = RateChgCursor.GetByte(2);
				}
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				iRet = false;
			}
			return iRet;
		}
		/// <summary>
		/// Closes the change cursor.
		/// </summary>
		public virtual void CloseFindChangedRates()
		{
			// Releases the rate change-log reader. It needs FindFirstChangedRate to have set
			// RateChgCursor.
			RateChgCursor.Close();
            if ((RateChgCursor != null))
                RateChgCursor.Dispose();
		}
		/// <summary>
		/// Deletes the rate change log.
		/// </summary>
		public virtual void CleanChangedRatesLog()
		{
            SqlCeCommand Cmd = null;
            try
            {
                // Empties the RatesChanges table outright, whatever rows a scan has or has not
                // visited.
                Cmd = new SqlCeCommand ("DELETE FROM RatesChanges", Con);
                Cmd.ExecuteNonQuery();
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		public virtual int AddRate (Byte[] RawData)
		{
			SqlCeCommand Cmd = null;
			Object Ident;
			int iMax = -1;
			MemoryStream DataIn = new MemoryStream (RawData);
            try
            {
                // EntryUpdated is bound from the record's timestamp rather than set with
                // GETDATE(), so the stored time is the one the sender supplied.
                Cmd = new SqlCeCommand ("INSERT INTO Rates (ClientID, Name, Rate, RateType, DefaultRate, EntryUpdated) " +
                    "VALUES (@ClientID, @Name, @Rate, @RateType, @DefaultRate, @EntryUpdated)", Con);
                if (!SetRateParams(Cmd, DataIn))
                    return 0;
                int iCount = Cmd.ExecuteNonQuery();
                if (iCount == 1)
                {
                    Cmd.CommandText = "SELECT @@IDENTITY";
                    Ident = Cmd.ExecuteScalar();
                    if (Convert.IsDBNull(Ident))
                        return -1;
                    iMax = Convert.ToInt32(Ident);
                }
            }
            catch (SqlCeException Exc)
            {
                // SQL errors appear in a message box with an empty caption and come back as -1.
                MessageBox.Show (Exc.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            return iMax;
		}
		/// <summary>
		/// Rewrites the rate with the given RecID from an incoming record. It returns false when no
		/// row matches or SQL fails, and true otherwise.
		/// </summary>
		public virtual bool UpdateRate (Byte[] RawData, int iRecID)
		{
			string sSql;
			SqlCeCommand Cmd = null;
            SqlCeParameter Prm = null;
			MemoryStream DataIn = new MemoryStream (RawData);
			bool iRet = true;
			
			sSql = "UPDATE Rates SET ClientID = @ClientID,Name = @Name,Rate = @Rate, " +
				"RateType = @RateType,DefaultRate = @DefaultRate,EntryUpdated = @EntryUpdated WHERE RecID = @RecID";
			Cmd = new SqlCeCommand (sSql, Con);
            try
            {
                SetRateParams(Cmd, DataIn);
                // @RecID is appended after the parameters SetRateParams adds, and the WHERE clause
                // uses it to pick the row.
                Prm = Cmd.Parameters.Add ("@RecID", SqlDbType.Int);
                Prm.Value = iRecID;
                if (Cmd.ExecuteNonQuery() != 1)
                    return false;
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
			return iRet;
		}
		/// <summary>
		/// Deletes the rate with that RecID. Zero matching rows is not reported, and SQL errors
		/// show a message box.
		/// </summary>
		public virtual void DeleteRate (int iRecID)
		{
            SqlCeCommand Cmd = null;
            try
            {
                Cmd = new SqlCeCommand (string.Format ("DELETE FROM Rates WHERE RecID = {0}", iRecID), Con);
                Cmd.ExecuteNonQuery();
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show(Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		/// <summary>
		/// Reads one entry's EntryUpdated value. It gives true and the time when the row exists,
		/// and false with DateTime.MinValue when the row is missing or SQL fails.
		/// </summary>
		public virtual bool GetEntryInfo (Int64 iRecID, out DateTime UpdateDate)
        {
            bool iRet = true;
            SqlCeCommand Cmd = null;
            SqlCeDataReader rs = null;
            UpdateDate = DateTime.MinValue;
            try
            {
                Cmd = new SqlCeCommand (string.Format ("SELECT EntryUpdated FROM Entries WHERE EntryID = {0}", iRecID), Con);
                rs = Cmd.ExecuteReader();
                iRet = rs.Read();
                if (iRet)
                    UpdateDate = rs.GetDateTime(0);
                return iRet;
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
			}
			finally
			{
				// The finally block closes the reader on both the found and not-found paths,
				// before the result reaches the caller.
				rs.Close();
			}
        }
		/// <summary>
		/// Builds a short multi-line text for one entry. Desc stays empty when the ID does not
		/// exist or SQL fails.
		/// </summary>
		public virtual void GetEntryDescription (Int64 iRecID, out string Desc)
		{
            SqlCeCommand Cmd = null;
            SqlCeDataReader rs = null;
            Desc = string.Empty;
            try
            {
                Cmd = new SqlCeCommand (string.Format ("SELECT EntryDate,Client,Task,Duration FROM Entries WHERE EntryID = {0}", iRecID), Con);
                rs = Cmd.ExecuteReader();
                Object[] obj = new Object[4];
                bool iRet = rs.Read();
                if (iRet)
                {
                    // obj is filled out of column order so that index 1 holds the duration and
                    // index 2 the client, to match the format placeholders.
                    obj[0] = rs.GetDateTime(0).ToShortDateString();
                    decimal dec = rs.GetDecimal(3);
                    obj[1] = Convert.ToDouble(dec);
                    obj[2] = rs.GetString(1);
                    obj[3] = rs.IsDBNull(2) ? string.Empty : rs.GetString(2);
                    // For example, a duration of 1.5 with a NULL task gives 'Date: <short
                    // date>\r\nDur: 1.50h\r\nClient: <client>\r\nTask: '. F2 always shows two
                    // decimals.
                    Desc = String.Format ("Date: {0}\r\nDur: {1:F2}h\r\nClient: {2}\r\nTask: {3}", obj);
                }
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				rs.Close();
			}
		}
		/// <summary>
		/// Reads one rate's EntryUpdated value. It gives true when the RecID exists, and false with
		/// DateTime.MinValue otherwise or on SQL failure.
		/// </summary>
		public virtual bool GetRateInfo (int iRecID, out DateTime UpdateDate)
        {
            bool iRet = true;
            SqlCeCommand Cmd = null;
            SqlCeDataReader rs = null;
            UpdateDate = DateTime.MinValue;
            try
            {
                Cmd = new SqlCeCommand (string.Format ("SELECT EntryUpdated FROM Rates WHERE RecID = {0}", iRecID), Con);
                rs = Cmd.ExecuteReader();
                iRet = rs.Read();
                if (iRet)
                    UpdateDate = rs.GetDateTime(0);
                return iRet;
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
			}
			finally
			{
				rs.Close();
			}
        }
		/// <summary>
		/// Builds a two-line text for one rate. Desc stays empty when the RecID is missing or SQL
		/// fails.
		/// </summary>
		public virtual void GetRateDescription (int iRecID, out string Desc)
		{
            SqlCeCommand Cmd = null;
            SqlCeDataReader rs = null;
            Desc = string.Empty;
            try
            {
                Cmd = new SqlCeCommand (string.Format ("SELECT Name,Rate FROM Rates WHERE RecID = {0}", iRecID), Con);
                rs = Cmd.ExecuteReader();
                bool iRet = rs.Read();
                if (iRet)
                {
                    decimal dec = rs.GetDecimal(1);
                    // A rate named Standard with amount 42.5 gives 'Rate: Standard\r\n(42.50)'.
                    Desc = String.Format ("Rate: {0}\r\n({1:F2})", rs.GetString(0), Convert.ToDouble(dec));
                }
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				rs.Close();
			}
        }
		/// <summary>
		/// Serialises one entry into the binary layout SetEntryParams reads and returns it in
		/// RawData. The field order and conditions here must stay in step with that parser.
		/// </summary>
		public virtual void GetEntryForSync (Int64 iRecID, out Byte[] RawData)
        {
            BinaryWriter DataOut = null;
            SqlCeCommand Cmd = null;
            SqlCeDataReader rs = null;
            int iValue;
            // DataIn is the buffer that DataOut writes into. The writer's UTF-16 encoding matches
            // the reader in SetEntryParams.
            MemoryStream DataIn = new MemoryStream();
            DataOut = new BinaryWriter (DataIn, new UnicodeEncoding());
            RawData = null;
            try
            {
                // A placeholder Int32 of 0 reserves the first four bytes, which are overwritten
                // with the total length once the record is complete. If no row is found it stays
                // 0, and RawData is just these four bytes.
                iValue = 0;             // BinaryData Version
                DataOut.Write (iValue);
                Cmd = new SqlCeCommand (string.Format ("SELECT EntryUpdated, EntryDate, Status, Client, Project, Phase, Task, Currency, BillTo," +
                    "Custom1, Custom2, Custom3, Duration, Rate, RateType, DatePaid, Notes, BreakTime " +
                    "FROM Entries WHERE EntryID = {0}", iRecID), Con);
                rs = Cmd.ExecuteReader();
                if (rs.Read())
                {
                    DateTime EntryDate = rs.GetDateTime(0);
                    // The update time and entry date are written as UTC file times, the inverse of
                    // the FromFileTimeUtc calls in SetEntryParams.
                    DataOut.Write (EntryDate.ToFileTimeUtc());
                    EntryDate = rs.GetDateTime(1);
                    DataOut.Write (EntryDate.ToFileTimeUtc());
                    // Status is a byte column widened to Int16, so it takes the two bytes that
                    // SetEntryParams reads with ReadInt16.
                    short iStatus = rs.GetByte(2);
                    DataOut.Write (iStatus);
                    BinaryHelper.StoreString (DataOut, rs.GetString(3));
                    // Columns 4 to 11 are Project, Phase, Task, Currency, BillTo, Custom1, Custom2
                    // and Custom3, in the order SetEntryParams reads them. NULL columns are passed
                    // to StoreString as null.
                    for (int i = 4; i <= 11; i++)
                        BinaryHelper.StoreString (DataOut, rs.IsDBNull(i) ? null : rs.GetString(i));
                    // Converts decimal to integer hundredths: 1.5 * 1000 / 10 = 150.
                    // Convert.ToInt32 rounds any fractional result to the nearest integer, with
                    // ties going to even.
                    iValue = Convert.ToInt32 (Convert.ToDouble(rs.GetDecimal(12)) * 1000.0 / 10.0);
                    DataOut.Write (iValue);
                    // Rate and RateType are written only for status 1 or higher, mirroring the
                    // Billable test in SetEntryParams. A NULL rate or type is written as 0.
                    if (iStatus >= 1)
                    {
                        iValue = rs.IsDBNull(13) ? 0 : Convert.ToInt32 (Convert.ToDouble(rs.GetDecimal(13)) * 1000.0 / 10.0);
                        DataOut.Write (iValue);
                        short iTemp = rs.IsDBNull(14) ? (short)0 : Convert.ToInt16 (rs.GetInt32(14));
                        DataOut.Write (iTemp);
                    }
                    // DatePaid is written only for status 3, the value of Paid, which is where
                    // SetEntryParams expects it.
                    if (iStatus == 3)
                    {
                        EntryDate = rs.GetDateTime(15);
                        DataOut.Write (EntryDate.ToFileTimeUtc());
                    }
                    // NULL notes become a zero-length array, written as a count of 0 with no
                    // bytes, which SetEntryParams reads back as NULL.
                    byte[] Notes = rs.IsDBNull(16) ? new byte[0] : (byte[])rs.GetValue(16);
                    DataOut.Write (Notes.Length);
                    DataOut.Write (Notes);
                    iValue = rs.IsDBNull(17) ? 0 : Convert.ToInt32 (Convert.ToDouble(rs.GetDecimal(17)) * 1000.0 / 10.0);
                    DataOut.Write (iValue);
                    // Go back and get stream length
                    DataOut.Flush();
                    // After flushing, the writer seeks to the start and overwrites the placeholder
                    // with the stream length, which includes those four header bytes. A 96-byte
                    // record therefore begins with the Int32 96.
                    DataOut.Seek (0, SeekOrigin.Begin);
                    iValue = Convert.ToInt32 (DataIn.Length);
                    DataOut.Write (iValue);
                }
            }
            catch (IOException e)
            {
                // Only I/O errors are caught here, and they leave RawData null. SQL errors from
                // the query are not caught in this method and reach the caller.
                MessageBox.Show (e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
			finally
			{
                if (rs != null)
                    rs.Close();
				// Closing the writer also closes the memory stream, but MemoryStream.ToArray still
				// returns the contents after close, so RawData can be taken afterwards.
				DataOut.Close();
			}
			RawData = (byte[])DataIn.ToArray();
        }
		/// <summary>
		/// Removes one EntriesChanges row matched on EntryID, timestamp and change type together. A
		/// later change to the same entry, logged with a different timestamp or type, stays in the
		/// log.
		/// </summary>
		public virtual void DeleteChangedLogEntry (Int64 iRecID, DateTime UpdateDate, short iChgType)
		{
            SqlCeCommand Cmd = null;
            SqlCeParameter prm = null;
            SqlCeParameter prn = null;
            SqlCeParameter prc = null;
            try
            {
                Cmd = new SqlCeCommand ("DELETE FROM EntriesChanges WHERE EntryID = @EntryID " +
                    "AND EntryUpdated = @EntryUpdated AND ChgType = @ChgType", Con);
                prm = Cmd.Parameters.Add ("@EntryID", SqlDbType.BigInt);
                prm.Value = iRecID;
                prn = Cmd.Parameters.Add ("@EntryUpdated", SqlDbType.DateTime);
                prn.Value = UpdateDate;
                prc = Cmd.Parameters.Add ("@ChgType", SqlDbType.TinyInt);
                prc.Value = iChgType;
                Cmd.ExecuteNonQuery();
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		/// <summary>
		/// Removes one RatesChanges row matched on RecID, timestamp and change type together. Other
		/// log rows for the same rate are kept.
		/// </summary>
		public virtual void DeleteChangedLogRate (int iRecID, DateTime UpdateDate, short iChgType)
		{
            SqlCeCommand Cmd = null;
            SqlCeParameter prm = null;
            SqlCeParameter prn = null;
            SqlCeParameter prc = null;
            try
            {
                Cmd = new SqlCeCommand ("DELETE FROM RatesChanges WHERE RecID = @RecID " +
                    "AND EntryUpdated = @EntryUpdated AND ChgType = @ChgType", Con);
                prm = Cmd.Parameters.Add ("@RecID", SqlDbType.Int);
                prm.Value = iRecID;
                prn = Cmd.Parameters.Add ("@EntryUpdated", SqlDbType.DateTime);
                prn.Value = UpdateDate;
                prc = Cmd.Parameters.Add ("@ChgType", SqlDbType.TinyInt);
                prc.Value = iChgType;
                Cmd.ExecuteNonQuery();
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		/// <summary>
		/// Opens an ascending RecID scan of Rates held in SyncRateCursor. FindNextRateForSync
		/// continues it, and CloseFindRateForSync releases it.
		/// </summary>
		public virtual bool FindFirstRateForSync (out int iRecID, out DateTime UpdateDate)
		{
			bool iRet = true;
			SqlCeCommand Cmd = null;
			string sSql;
			
			sSql = "SELECT RecID,EntryUpdated FROM Rates ORDER BY RecID";
            iRecID = 0; UpdateDate = DateTime.MinValue;
            try
			{
                Cmd = new SqlCeCommand (sSql, Con);
				SyncRateCursor = Cmd.ExecuteReader();
				iRet = SyncRateCursor.Read();
				if (iRet)
				{
					iRecID = SyncRateCursor.GetInt32(0);
					UpdateDate = SyncRateCursor.GetDateTime(1);
				}
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				iRet = false;
			}
			return iRet;
		}
		/// <summary>
		/// Advances the rate scan opened by FindFirstRateForSync, returning false after the last
		/// row with the outs reset to 0 and DateTime.MinValue.
		/// </summary>
		public virtual bool FindNextRateForSync (out int iRecID, out DateTime UpdateDate)
		{
			bool iRet = true;

			iRecID = 0; UpdateDate = DateTime.MinValue;
			try
			{
				iRet = SyncRateCursor.Read();
				if (iRet)
				{
					iRecID = SyncRateCursor.GetInt32(0);
					UpdateDate = SyncRateCursor.GetDateTime(1);
				}
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				iRet = false;
			}
			return iRet;
        }
		/// <summary>
		/// Releases the rate scan reader. It needs FindFirstRateForSync to have set SyncRateCursor.
		/// </summary>
		public virtual void CloseFindRateForSync()
		{
			SyncRateCursor.Close();
            if ((SyncRateCursor != null))
                SyncRateCursor.Dispose();
		}
		/// <summary>
		/// Serialises one rate in the layout SetRateParams reads: length header, UTC update time,
		/// client name, rate name, rate in hundredths, rate type and default flag.
		/// </summary>
		public virtual void GetRateForSync (int iRecID, out Byte[] RawData)
        {
            BinaryWriter DataOut = null;
            SqlCeCommand Cmd = null;
            SqlCeDataReader rs = null;
            int iValue;
            MemoryStream DataIn = new MemoryStream();
            DataOut = new BinaryWriter (DataIn, new UnicodeEncoding());
            RawData = null;
            try
            {
                iValue = 0;             // BinaryData Version
                DataOut.Write (iValue);
                Cmd = new SqlCeCommand (string.Format ("SELECT ClientID, Name, Rate,RateType, DefaultRate, EntryUpdated FROM Rates WHERE RecID = {0}", iRecID), Con);
                rs = Cmd.ExecuteReader();
                if (rs.Read())
                {
                    DateTime EntryDate = rs.GetDateTime(5);
                    DataOut.Write (EntryDate.ToFileTimeUtc());
                    // The row stores a ClientID, but the record carries the client's name, so a
                    // second query looks the name up. ClientID 0 is written as a fixed marker
                    // string instead of a name.
                    int iClientID = rs.GetInt32(0);     // Client name
                    if (iClientID == 0)
                        BinaryHelper.StoreString (DataOut, "{[0]}");
                    else
                    {
                        Cmd = new SqlCeCommand (string.Format ("SELECT Name FROM Clients WHERE ClientID = {0}", iClientID), Con);
                        // ExecuteScalar returns null when no client has that ID, and that null is
                        // passed straight to StoreString.
                        BinaryHelper.StoreString (DataOut, (string)Cmd.ExecuteScalar());
                    }
                    BinaryHelper.StoreString (DataOut, rs.GetString(1));
                    // The rate is converted to hundredths as in GetEntryForSync: 42.5 becomes
                    // 4250.
                    iValue = Convert.ToInt32 (Convert.ToDouble(rs.GetDecimal(2)) * 1000.0 / 10.0);
                    DataOut.Write (iValue);
                
                    // The RateType byte and the DefaultRate bit are both written as Int16,
                    // matching the two ReadInt16 calls in SetRateParams.
                    short iTemp = rs.GetByte(3);
                    DataOut.Write (iTemp);
                    bool bDef = rs.GetBoolean(4);
                    if (bDef)
                        iTemp = 1;
                    else
                        iTemp = 0;
                    DataOut.Write (iTemp);
                
                    // Go back and get stream length
                    DataOut.Flush();
                    // Overwrites the four-byte placeholder with the total stream length, header
                    // included. If no rate row matched, the placeholder stays 0.
                    DataOut.Seek (0, SeekOrigin.Begin);
                    iValue = Convert.ToInt32 (DataIn.Length);
                    DataOut.Write (iValue);
                }
            }
            catch (IOException e)
            {
                MessageBox.Show (e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
			finally
			{
                if (rs != null)
                    rs.Close();
				DataOut.Close();
			}
			RawData = (byte[])DataIn.ToArray();
        }

	
		/// <summary>
		/// Adds a new expense row. Returns the rec ID if OK, 0 on oarameter error or -1 if other error.
		/// </summary>
		/// <param name="RawData">The data to add as an array of bytes.</param>
		public virtual long AddExpense (Byte[] RawData)
		{
            SqlCeCommand Cmd = null;
			Object Ident;
			// iMax starts at -1, so an insert that affects other than one row returns -1.
			long iMax = -1;
			MemoryStream DataIn = new MemoryStream (RawData);
            try
            {
                Cmd = new SqlCeCommand ("INSERT INTO Expenses(Type, Description, EntryDate, Client, Project, StartOdo," +
                    " Distance, Currency, RateAmt, Status, Receipt, DatePaid, BillTo, Custom1, Custom2, Category, Notes, " +
                    "EntryUpdated) VALUES (@Type, @Description, @EntryDate, @Client, @Project, @StartOdo, @Distance, @Currency," +
                    " @RateAmt, @Status, @Receipt, @DatePaid, @BillTo, @Custom1, @Custom2, @Category, @Notes, @EntryUpdated)", Con);
                // An unparseable record returns 0 before any SQL runs.
                if (!SetExpenseParams(Cmd, DataIn))
                    return 0;
                int iCount = Cmd.ExecuteNonQuery();
                if (iCount == 1)
                {
                    // Reads the new ExpenseID from @@IDENTITY on the same command. The bound
                    // parameters stay in place for UpdateExpenseLists.
                    Cmd.CommandText = "SELECT @@IDENTITY";
                    Ident = Cmd.ExecuteScalar();
                    if (Convert.IsDBNull(Ident))
                        return -1;
                    iMax = Convert.ToInt64(Ident);
                    // The lookup lists are filled only after the insert and identity read succeed,
                    // from the values bound by SetExpenseParams.
                    UpdateExpenseLists (Cmd);
                }
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            return iMax;
        }
		/// <summary>
		/// Updates an expense. Returns true if OK, false on error.
		/// </summary>
		/// <param name="RawData">The stream data in binary format.</param>
		/// <param name="iRecID">The rec ID of the expense.</param>
		public virtual bool UpdateExpense (Byte[] RawData, Int64 iRecID)
		{
			string sSql=null;
            SqlCeCommand Cmd = null;
            bool iRet = true;
            MemoryStream DataIn = new MemoryStream (RawData);
			// ExpenseID is formatted into the SQL text, while every column value, including
			// EntryUpdated taken from the record, comes from SetExpenseParams.
			sSql = string.Format ("UPDATE Expenses SET Type = @Type, Description = @Description, EntryDate = @EntryDate,Client = @Client,Project = @Project," + 
				"StartOdo = @StartOdo, Distance = @Distance, Currency = @Currency,RateAmt = @RateAmt,Status = @Status, Receipt = @Receipt,DatePaid = @DatePaid," +
				"BillTo = @BillTo,Custom1 = @Custom1,Custom2 = @Custom2, Category = @Category,Notes = @Notes, EntryUpdated = @EntryUpdated " +
                "WHERE ExpenseID = {0}", iRecID);
            try
            {
                Cmd = new SqlCeCommand(sSql.ToString(), Con);
                if (!SetExpenseParams(Cmd, DataIn))
                    return false;
                // No row with that ExpenseID gives a count of 0, so false is returned and the
                // lookup lists are not touched.
                if (Cmd.ExecuteNonQuery() != 1)
                    return false;
                UpdateExpenseLists (Cmd);
            }
            catch (SqlCeException Exc)
            {
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                iRet = false;
            }
			return iRet;
        }
		/// <summary>
		/// Deletes the specified expense. iRecID is the expense ID.
		/// </summary>
		/// <param name="iRecID"></param>
		public virtual void DeleteExpense (Int64 iRecID)
		{
            SqlCeCommand Cmd = null;
            try
            {
                // A missing ID deletes nothing and is not reported. SQL errors show a message box.
                Cmd = new SqlCeCommand (string.Format ("DELETE FROM Expenses WHERE ExpenseID = {0}", iRecID), Con);
                if (Cmd.ExecuteNonQuery() != 1) { return; }
            }
            catch (SqlCeException Exc)
            {
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		/// <summary>
		/// Gets the first expense for a sync operation. Returns true if OK.
		/// </summary>
		public virtual bool FindFirstExpenseForSync (out Int64 iRecID, out DateTime UpdateDate)
		{
			bool iRet = true;
			SqlCeCommand Cmd = null;
			string sSql;
			
			// Ascending ExpenseID order, held in SyncExpenseCursor until CloseFindExpenseForSync.
			sSql = "SELECT ExpenseID,EntryUpdated FROM Expenses ORDER BY ExpenseID";
            iRecID = 0; UpdateDate = DateTime.MinValue;
            try
			{
                Cmd = new SqlCeCommand (sSql, Con);
				SyncExpenseCursor = Cmd.ExecuteReader();
				iRet = SyncExpenseCursor.Read();
				if (iRet)
				{
					iRecID = SyncExpenseCursor.GetInt64(0);
					UpdateDate = SyncExpenseCursor.GetDateTime(1);
				}
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				iRet = false;
			}
			return iRet;
		}
		/// <summary>
		/// The next expense for a sync operation. Returns true if a record found.
		/// </summary>
		public virtual bool FindNextExpenseForSync (out Int64 iRecID, out DateTime UpdateDate)
		{
			bool iRet = true;

			iRecID = 0; UpdateDate = DateTime.MinValue;
			try
			{
				// Continues the expense scan opened by FindFirstExpenseForSync and must follow
				// that call.
				iRet = SyncExpenseCursor.Read();
				if (iRet)
				{
					iRecID = SyncExpenseCursor.GetInt64(0);
					UpdateDate = SyncExpenseCursor.GetDateTime(1);
				}
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				iRet = false;
			}
			return iRet;
		}
		/// <summary>
		/// Closes the expense sync process.
		/// </summary>
		public virtual void CloseFindExpenseForSync()
		{
			// Releases the expense scan reader. It needs FindFirstExpenseForSync to have set
			// SyncExpenseCursor.
			SyncExpenseCursor.Close();
			if ((SyncExpenseCursor != null))
				SyncExpenseCursor.Dispose();
		}
		/// <summary>
		/// Finds the first expenses change. Returns true if record exists.
		/// </summary>
		public virtual bool FindFirstChangedExpense (out Int64 iRecID, out DateTime UpdateDate, out short iChgType)
		{
			bool iRet = true;
			SqlCeCommand Cmd = null;
			string sSql;
			
			// No ORDER BY, so change rows come in the engine's order. ChgType is a byte widened to
			// short.
			sSql = "SELECT ExpenseID,EntryUpdated,ChgType FROM ExpensesChanges";
            iRecID = 0; UpdateDate = DateTime.MinValue; iChgType = 0;
            try
			{
                Cmd = new SqlCeCommand (sSql, Con);
				ExpenseChgCursor = Cmd.ExecuteReader();
				iRet = ExpenseChgCursor.Read();
				if (iRet)
				{
					iRecID = ExpenseChgCursor.GetInt64(0);
					UpdateDate = ExpenseChgCursor.GetDateTime(1);
					iChgType = ExpenseChgCursor.GetByte(2);
				}
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				iRet = false;
			}
			return iRet;
		}
		/// <summary>
		/// Finds the next expenses change. Returns true if record exists.
		/// </summary>
		public virtual bool FindNextChangedExpense (out Int64 iRecID, out DateTime UpdateDate, out short iChgType)
		{
			bool iRet = true;

			iRecID = 0; UpdateDate = DateTime.MinValue; iChgType = 0;
			try
			{
				// Advances the expense change-log reader opened by FindFirstChangedExpense,
				// returning false after the last row.
				iRet = ExpenseChgCursor.Read();
				if (iRet)
				{
					iRecID = ExpenseChgCursor.GetInt64(0);
					UpdateDate = ExpenseChgCursor.GetDateTime(1);
					iChgType = ExpenseChgCursor.GetByte(2);
				}
			}
			catch (SqlCeException Exc)
			{
				MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				iRet = false;
			}
			return iRet;
		}
		/// <summary>
		/// Closes the find expenses change process.
		/// </summary>
		public virtual void CloseFindChangedExpenses()
		{
			// Releases the expense change-log reader. It needs FindFirstChangedExpense to have set
			// ExpenseChgCursor.
			ExpenseChgCursor.Close();
            if ((ExpenseChgCursor != null))
                ExpenseChgCursor.Dispose();
		}
		/// <summary>
		/// Cleans the expense change log.
		/// </summary>
		public virtual void CleanChangedExpensesLog()
		{
            SqlCeCommand Cmd = null;
            try
            {
                // Empties ExpensesChanges in one statement. DeleteChangedLogExpense removes single
                // rows instead.
                Cmd = new SqlCeCommand ("DELETE FROM ExpensesChanges", Con);
                Cmd.ExecuteNonQuery();
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		/// <summary>
		/// Gets expense info.
		/// </summary>
		public virtual bool GetExpenseInfo (Int64 iRecID, out DateTime UpdateDate)
        {
            bool iRet = true;
            SqlCeCommand Cmd = null;
            SqlCeDataReader rs = null;
            UpdateDate = DateTime.MinValue;
            try
            {
                // The same lookup as GetEntryInfo, but against Expenses by ExpenseID; a missing
                // row gives false with DateTime.MinValue.
                Cmd = new SqlCeCommand (string.Format ("SELECT EntryUpdated FROM Expenses WHERE ExpenseID = {0}", iRecID), Con);
                rs = Cmd.ExecuteReader();
                iRet = rs.Read();
                if (iRet)
                    UpdateDate = rs.GetDateTime(0);
                return iRet;
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
			}
			finally
			{
				rs.Close();
			}
        }
		/// <summary>
		/// Gets the expense string description.
		/// </summary>
		public virtual void GetExpenseDescription (Int64 iRecID, out string Desc)
		{
            SqlCeCommand Cmd = null;
            SqlCeDataReader rs = null;
            string StrValue;
            Desc = string.Empty;
            try
            {
                Cmd = new SqlCeCommand (string.Format ("SELECT EntryDate,Client,Description FROM Expenses WHERE ExpenseID = {0}", iRecID), Con);
                rs = Cmd.ExecuteReader();
                bool iRet = rs.Read();
                if (iRet)
                {
                    // A NULL description shows as an empty string, while the client column is read
                    // directly with GetString.
                    if (rs.IsDBNull(2))
                        StrValue = string.Empty;
                    else
                        StrValue = rs.GetString(2);
                    DateTime EntryDate = rs.GetDateTime(0);
                    // For example: 'Date: <short date>\r\nClient: <client>\r\nDescription: Taxi'.
                    Desc = String.Format ("Date: {0}\r\nClient: {1}\r\nDescription: {2}", EntryDate.ToShortDateString(), rs.GetString(1), StrValue);
                }
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				rs.Close();
			}
		}	
		/// <summary>
		/// Serialises one expense into the layout SetExpenseParams reads and returns it in RawData.
		/// The field order and conditions must stay in step with that parser.
		/// </summary>
		public virtual void GetExpenseForSync (Int64 iRecID, out Byte[] RawData)
        {
            BinaryWriter DataOut = null;
            SqlCeCommand Cmd = null;
            SqlCeDataReader rs = null;
            int iValue;
            MemoryStream DataIn = new MemoryStream();
            DataOut = new BinaryWriter (DataIn, new UnicodeEncoding());
            RawData = null;
            try
            {
                // A placeholder Int32 of 0 reserves the header slot, later overwritten with the
                // total length. It stays 0 when no expense matches.
                iValue = 0;             // BinaryData Version
                DataOut.Write (iValue);
                Cmd = new SqlCeCommand (string.Format ("SELECT EntryUpdated, EntryDate, Status, Type, Description, Client, Project," +
                    "StartOdo, Distance, Currency, RateAmt, BillTo ,Custom1 , Custom2, Category,Receipt, DatePaid ,Notes " +
                    "FROM Expenses WHERE ExpenseID = {0}", iRecID), Con);
                rs = Cmd.ExecuteReader();
                if (rs.Read())
                {
                    DateTime EntryDate = rs.GetDateTime(0);
                    DataOut.Write (EntryDate.ToFileTimeUtc());
                    EntryDate = rs.GetDateTime(1);
                    DataOut.Write (EntryDate.ToFileTimeUtc());
                    // Status and type are byte columns widened to Int16, matching the two
                    // ReadInt16 calls in SetExpenseParams. Both must precede the fields they
                    // control.
                    short iStatus = rs.GetByte(2);
                    DataOut.Write (iStatus);
                    short iExpenseType = rs.GetByte(3);
                    DataOut.Write (iExpenseType);
                    string StrValue = rs.IsDBNull(4) ? null : rs.GetString(4);
                    BinaryHelper.StoreString (DataOut, StrValue);
                    BinaryHelper.StoreString (DataOut, rs.GetString(5));
                    StrValue = rs.IsDBNull(6) ? null : rs.GetString(6);
                    BinaryHelper.StoreString (DataOut, StrValue);
                    // StartOdo is written only for type 1, Mileage, as a raw Int32 without
                    // scaling; NULL becomes 0.
                    if (iExpenseType == 1)
                    {
                        iValue = rs.IsDBNull(7) ? 0 : rs.GetInt32(7);
                        DataOut.Write (iValue);
                    }
                    // Distance follows the same Mileage-only rule, so SetExpenseParams reads
                    // exactly two Int32 values for mileage expenses and none for general ones.
                    if (iExpenseType == 1)
                    {
                        iValue = rs.IsDBNull(8) ? 0 : rs.GetInt32(8);
                        DataOut.Write (iValue);
                    }
                    StrValue = rs.IsDBNull(9) ? null : rs.GetString(9);
                    BinaryHelper.StoreString (DataOut, StrValue);
                    // The amount is written for status 1 or higher, or for status 0 with type 0,
                    // the same condition SetExpenseParams uses. For example, 12.34 becomes 1234.
                    if (iStatus >= 1 || (iStatus == 0 && iExpenseType == 0))
                    {
                        iValue = Convert.ToInt32 (Convert.ToDouble(rs.GetDecimal(10)) * 1000.0 / 10.0);
                        DataOut.Write (iValue);
                    }
                    StrValue = rs.IsDBNull(11) ? null : rs.GetString(11);
                    BinaryHelper.StoreString (DataOut, StrValue);
                    StrValue = rs.IsDBNull(12) ? null : rs.GetString(12);
                    BinaryHelper.StoreString (DataOut, StrValue);
                    StrValue = rs.IsDBNull(13) ? null : rs.GetString(13);
                    BinaryHelper.StoreString (DataOut, StrValue);
                    StrValue = rs.IsDBNull(14) ? null : rs.GetString(14);
                    BinaryHelper.StoreString (DataOut, StrValue);
                    short iTemp;
                    // The Receipt bit becomes Int16 1 or 0, and SetExpenseParams maps 1 back to
                    // true.
                    if (rs.GetBoolean(15))
                        iTemp = 1;
                    else
                        iTemp = 0;
                    DataOut.Write (iTemp);
                    // The paid date is written only for status 3, the Paid value.
                    if (iStatus == 3)
                    {
                        EntryDate = rs.GetDateTime(16);
                        DataOut.Write (EntryDate.ToFileTimeUtc());
                    }
                    // Expense notes are written as a string through StoreString, not as the
                    // length-prefixed byte block used for timesheet entries.
                    StrValue = rs.IsDBNull(17) ? null : rs.GetString(17);
                    BinaryHelper.StoreString (DataOut, StrValue);
                    // Go back and get stream length
                    DataOut.Flush();
                    // Seeks back and overwrites the header with the stream length, which includes
                    // its own four bytes.
                    DataOut.Seek (0, SeekOrigin.Begin);
                    iValue = Convert.ToInt32 (DataIn.Length);
                    DataOut.Write (iValue);
                }
            }
            catch (IOException e)
            {
                MessageBox.Show (e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
			finally
			{
                if (rs != null)
                    rs.Close();
				DataOut.Close();
			}
			RawData = (byte[])DataIn.ToArray();
        }
        /// <summary>
        /// Delete an entry from the expenses log.
        /// </summary>
        /// <param name="iRecID">The rec ID in the log.</param>
        /// <param name="UpdateDate">The log timestamp to verify.</param>
        /// <param name="iChgType">The type of log entry.</param>
        public virtual void DeleteChangedLogExpense (Int64 iRecID, DateTime UpdateDate, short iChgType)
		{
            SqlCeCommand Cmd = null;
            SqlCeParameter prm = null;
            SqlCeParameter prn = null;
            SqlCeParameter prc = null;
            try
            {
                // Matches ExpenseID, timestamp and change type together, so only the exact log row
                // read earlier is removed and later changes to the same expense remain.
                Cmd = new SqlCeCommand ("DELETE FROM ExpensesChanges WHERE ExpenseID = @ExpenseID " +
                    "AND EntryUpdated = @EntryUpdated AND ChgType = @ChgType", Con);
                prm = Cmd.Parameters.Add ("@ExpenseID", SqlDbType.BigInt);
                prm.Value = iRecID;
                prn = Cmd.Parameters.Add ("@EntryUpdated", SqlDbType.DateTime);
                prn.Value = UpdateDate;
                prc = Cmd.Parameters.Add ("@ChgType", SqlDbType.TinyInt);
                prc.Value = iChgType;
                Cmd.ExecuteNonQuery();
            }
            catch (SqlCeException Exc)
            {
                MessageBox.Show (Exc.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		/// <summary>
		/// Describes the type of entry.
		/// </summary>
		private enum EntryStatus {NonBillable, Billable, Billed, Paid}

		/// <summary>
		/// Describes the various types of lists in the ListData table.
		/// </summary>
		private enum ListDataType {AllText = -1, ReportData = 10, Custom2 = 8,
									 /// <summary>
									 /// AddListData stores these numbers in the TypeID column of
									 /// ListData. Changing one would separate new items from those
									 /// already stored under the old number.
									 /// </summary>
									 Custom3 = 9, Custom1 = 7, Description = 12,
									 Category = 11, Phase = 3, Currency = 5}
        /// <summary>
        /// Defines the type of expense.
        /// </summary>
        private enum ExpenseType { General = 0, Mileage = 1 }
	}
}
