/*
 * Writes and reads archive files as OLE compound storage: a "DataVersion" stream holding two Int32
 * values (format version, then file type), a "Records" storage of time entries and an "Expenses"
 * storage, with one stream per record named Record0, Record1 and so on. Create and
 * ExportClientStructure write the header first and then the content, while Load and
 * ImportClientStructure check the header before they change the database. DataRec and ExpenseRec
 * serialise each row with the version number passed through, and the virtual hooks let subclasses
 * accept other file types and add their own sections.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.IO;
using System.Text;
using Edanmo.OleStorage;
using Stream = Edanmo.OleStorage.Stream;

namespace TimeBiller
{
	/// <summary>
	/// Summary description for ArcFile.
	/// </summary>
	internal class ArcFile
	{
		public delegate void ProgressHandler();
		/// <summary>
		/// Create raises this once after each time entry and once after each expense it writes;
		/// loading never raises it.
		/// </summary>
		public event ProgressHandler OnProgress;

		/// <summary>
		/// Ok and Success are both 0, so either name compares equal to a successful result from
		/// Load or ImportClientStructure.
		/// </summary>
		public enum Code
		{
			Ok = Success,
			WrongType = 3,
			WrongVersion = 2,
			Failed = 1,
			Success = 0
		};

		/// <summary>
		/// These values are stored as the second Int32 of the header; the base IsCorrectType
		/// accepts only ArchiveFile.
		/// </summary>
		public class BackupType
		{
			public static int BackupFile = 1;
			public static int ArchiveFile = 2;
		}

		/// <summary>
		/// Writes format 300 with the caller's Type, every entry and expense matching Where, and
		/// then the subclass section. Any exception is shown in a message box and turned into
		/// false, and the storage is flushed and closed once it has been opened.
		/// </summary>
		public bool Create ( string Filename, int Type, DataAccess dbData, string Where )
		{
			const int	iVersion = 300;

			Storage		oFile = null;
			Storage		oRecords;
			Stream		oDesc;
			Stream		oData;
			BinaryWriter	oWriter;
			string		strName = null;
			DataRec		theRec;
			SqlCeDataReader	Reader;
			int		iCount;

			BinaryWriter	dataOut = null;

			try
			{
				oFile = new Storage ( Filename, Storage.Modes.Create | Storage.Modes.ShareExclusive | Storage.Modes.ReadWrite );

				// Write the Data Version
				oDesc = oFile.CreateStream ( "DataVersion" );
				oWriter = new BinaryWriter ( oDesc );

				try
				{
					oWriter.Write ( iVersion );
					oWriter.Write ( Type );
				}
				finally
				{
					oWriter.Close ();
					oDesc.Close ();
				}

				
				// Now go fetch our records
				Reader = dbData.GetEntries ( Where );

				// Write detail records
				oRecords = oFile.CreateStorage ( "Records" );

				iCount = 0;

				try
				{
					while ( Reader.Read () )
					{
						// Names are numbered from 0 within Records, so the third entry goes to
						// stream "Record2".
						strName = string.Format ( "Record{0}", iCount++ );

						oData = oRecords.CreateStream ( strName.ToString () );
						// Records use UTF-16, so strings stored through BinaryHelper must be read
						// back with UnicodeEncoding, as Load does.
						dataOut = new BinaryWriter ( oData, new System.Text.UnicodeEncoding () );

						theRec = new DataRec ( Reader );

						// A failed Store closes the open stream and returns false; the outer
						// finally still flushes and closes the file.
						if ( !theRec.Store ( dataOut, iVersion ) )
						{
							dataOut.Close ();
							return ( false );
						}

						dataOut.Close ();

						if ( null != OnProgress )
							OnProgress ();
					}
				}
				finally
				{
					// Each query's reader is closed here before GetExpenses opens the next one.
					Reader.Close ();
					oRecords.Close ();
				}


				// Write Expenses
				Reader = dbData.GetExpenses ( Where );

				// WriteExpenses takes over this reader and closes it.
				if ( !WriteExpenses ( oFile, iVersion, Reader ) )
					return ( false );

				if ( !WriteOtherRecords ( oFile ) )
					return ( false );
			}
			catch ( System.Exception exCaught )
			{
				MessageBox.Show ( exCaught.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return ( false );
			}
			finally
			{
				if ( null != oFile )
				{
					// We can get away with this because no exception occured before Storage is opened
					oFile.Flush ();
					oFile.Close ();
				}
			}

			return ( true );
		}

		/// <summary>
		/// Writes only a version 300 header of type Archive.BackupType.ClientOnly, followed by
		/// whatever WriteOtherRecords adds; no entries or expenses are written. It returns the
		/// hook's result, or false after showing an exception message.
		/// </summary>
		public bool ExportClientStructure ( string Filename )
		{
			const int		iVersion = 300;
			Storage			oFile = null;
			Stream			oDesc;
			BinaryWriter	oWriter = null;
			bool			iRes = true;

			try
			{
				oFile = new Storage ( Filename, Storage.Modes.Create | Storage.Modes.ShareExclusive | Storage.Modes.ReadWrite );

				// Write the Data Version
				oDesc = oFile.CreateStream ( "DataVersion" );
				oWriter = new BinaryWriter ( oDesc );

				try
				{
					oWriter.Write ( iVersion );
					oWriter.Write ( Archive.BackupType.ClientOnly );	// Client structure export
				}
				finally
				{
					oWriter.Close ();
					oDesc.Close ();
				}

				iRes = WriteOtherRecords ( oFile );
			}
			catch ( System.Exception exCaught )
			{
				MessageBox.Show ( exCaught.Message, Application.SafeTopLevelCaptionFormat,
									MessageBoxButtons.OK, MessageBoxIcon.Error );
				return ( false );
			}
			finally
			{
				if ( null != oFile )
				{
					oFile.Flush ();
					oFile.Close ();
				}
			}

			return ( iRes );
		}

		/// <summary>
		/// Reads the header, adds every entry and expense to dbData and finishes with
		/// ReadOtherRecords. Exceptions are not caught here, so a missing stream or a read failure
		/// reaches the caller after the file is closed.
		/// </summary>
		public Code Load ( string Filename, DataAccess dbData, bool bRemoveAll = false )
		{
			Storage			oFile = null;
			int				iVersion;
			Storage			oRecords = null;
			Stream			oDesc = null;
			Stream			oData;
			BinaryReader	dataIn = null;
			IEnumerator		memEntries = null;
			UnicodeEncoding	UniEncoding = ( UnicodeEncoding ) null;
			DataRec			theRec = null;

			try
			{
				UniEncoding = new UnicodeEncoding ();

				oFile = new Storage ( Filename );

				// Read the Data Version
				oDesc = oFile.OpenStream ( "DataVersion" );
				dataIn = new BinaryReader ( oDesc );

				try
				{
					// Read Header
					iVersion = dataIn.ReadInt32 ();

					// A version 249 file returns WrongVersion, while a version 252 file loads its
					// entries but skips expenses further down.
					if ( iVersion < 250 )
						return ( Code.WrongVersion );

					int	iType = dataIn.ReadInt32 ();

					if ( !IsCorrectType ( iType ) )
						return ( Code.WrongType );
				}
				finally
				{
					oDesc.Close ();
				}

				// the header is right: the user asked to remove the data it replaces
				if ( bRemoveAll )
					dbData.RemoveAllData ();

				oRecords = oFile.OpenStorage ( "Records" );

				try
				{
					// Only stream elements are loaded, so any substorage inside Records is
					// ignored; entries are added in the order the storage enumerates them.
					memEntries = oRecords.Elements ().GetEnumerator ();
					while ( memEntries.MoveNext () )
					{
						StatStg item = ( StatStg ) memEntries.Current;

						if ( item.Type == StatStg.ElementType.Stream )
						{
							// Load Record

							oData = oRecords.OpenStream ( item.Name );
							dataIn = new BinaryReader ( oData, UniEncoding );
							try
							{
								theRec = new DataRec ( dataIn, iVersion );
								dbData.AddEntry ( theRec );
							}
							finally
							{
								dataIn.Close ();
							}
						}
					}
				}
				finally
				{
					oRecords.Close ();
				}

				// Versions before 253 did not have expenses so cannot be read
				if ( iVersion > 252 )
				{
					Code iRes = ReadExpenses ( oFile, iVersion, dbData );

					if ( Code.Success != iRes )
						return ( iRes );
				}

				// The subclass hook's code becomes the result, so Success here means every section
				// loaded.
				return ( ReadOtherRecords ( oFile, iVersion ) );
			}
			finally
			{
				if ( null != oFile )
					oFile.Close ();
			}
		}

		/// <summary>
		/// Accepts only files of version 300 or later whose type is Archive.BackupType.ClientOnly,
		/// which is what ExportClientStructure writes, and then hands the open storage to
		/// ReadClientStructure. Exceptions reach the caller.
		/// </summary>
		public Code ImportClientStructure ( string Filename, DataAccess dbData )
		{
			Storage			oFile = null;
			int				iVersion;
			Stream			oDesc;
			BinaryReader	dataIn;
			Code			iRes = Code.Success;
			UnicodeEncoding	UniEncoding = ( UnicodeEncoding ) null;

			try
			{
				UniEncoding = new UnicodeEncoding ();

				oFile = new Storage ( Filename );

				// Read the Data Version
				oDesc = oFile.OpenStream ( "DataVersion" );
				dataIn = new BinaryReader ( oDesc );

				try
				{
					// Read Header
					iVersion = dataIn.ReadInt32 ();

					if ( iVersion < 300 )
						return ( Code.WrongVersion );

					int	iType = dataIn.ReadInt32 ();

					if ( Archive.BackupType.ClientOnly != iType )           // client structure export
						return ( Code.WrongType );
				}
				finally
				{
					oDesc.Close ();
				}

				iRes = ReadClientStructure ( oFile, iVersion );
			}
			finally
			{
				if ( null != oFile )
					oFile.Close ();
			}

			return ( iRes );
		}

		/// <summary>
		/// Creates "Expenses" and writes one stream per reader row, numbered from Record0 as time
		/// entries are. Both the reader and the storage are closed before returning, even on
		/// failure.
		/// </summary>
		protected bool WriteExpenses ( Storage oFile, int iVersion, SqlCeDataReader Reader )
		{
			int				iCount;
			Storage			oRecords = null;
			Stream			oData;
			string			strName = null;
			BinaryWriter	dataOut = null;
			ExpenseRec		theRec = null;

			// Write Expenses
			oRecords = oFile.CreateStorage ( "Expenses" );

			// Write detail records
			iCount = 0;

			try
			{
				while ( Reader.Read () )
				{
					strName = string.Format ( "Record{0}", iCount++ );

					oData = oRecords.CreateStream ( strName.ToString () );
					dataOut = new BinaryWriter ( oData, new UnicodeEncoding () );

					theRec = new ExpenseRec ( Reader );

					if ( !theRec.Store ( dataOut, iVersion ) )
					{
						dataOut.Close ();
						return ( false );
					}

					dataOut.Close ();

					if ( null != OnProgress )
						OnProgress ();
				}
			}
			finally
			{
				Reader.Close ();
				oRecords.Close ();
			}

			return ( true );
		}

		/// <summary>
		/// Load calls this only for versions above 252, and it adds each stream in "Expenses" as an
		/// ExpenseRec. Success is its only return value; read errors surface as exceptions.
		/// </summary>
		protected Code ReadExpenses ( Storage oFile, int iVersion, DataAccess dbData )
		{
			Storage			oRecords = null;
			IEnumerator		memEntries = null;
			Stream			oData;
			BinaryReader	dataIn = null;
			UnicodeEncoding	UniEncoding = ( UnicodeEncoding ) null;
			ExpenseRec		theRec = null;

			UniEncoding = new UnicodeEncoding ();

			oRecords = oFile.OpenStorage ( "Expenses" );

			try
			{
				memEntries = oRecords.Elements ().GetEnumerator ();
				while ( memEntries.MoveNext () )
				{
					StatStg item = ( StatStg ) memEntries.Current;

					if ( item.Type == StatStg.ElementType.Stream )
					{
						// Load Record

						oData = oRecords.OpenStream ( item.Name );
						dataIn = new BinaryReader ( oData, UniEncoding );
						try
						{
							theRec = new ExpenseRec ( dataIn, iVersion );
							dbData.AddExpense ( theRec );
						}
						finally
						{
							dataIn.Close ();
						}
					}
				}
			}
			finally
			{
				oRecords.Close ();
			}

			return ( Code.Success );
		}

		/// <summary>
		/// Subclasses override this to accept their own header type; the base rejects BackupFile
		/// (1) and accepts ArchiveFile (2).
		/// </summary>
		protected virtual bool IsCorrectType ( int iType )
		{
			// Default is usually time entries
			if ( BackupType.ArchiveFile == iType )
				return true;

			return false;
		}

		/// <summary>
		/// Returning false here makes Create and ExportClientStructure return false.
		/// </summary>
		protected virtual bool WriteOtherRecords ( Storage oFile )
		{
			return true;
		}

		/// <summary>
		/// Load returns this hook's code as its own result.
		/// </summary>
		protected virtual Code ReadOtherRecords ( Storage oFile, int iVersion )
		{
			return Code.Success;
		}

		/// <summary>
		/// ImportClientStructure returns this hook's code; the base reads nothing.
		/// </summary>
		protected virtual Code ReadClientStructure ( Storage oFile, int iVersion )
		{
			return Code.Success;
		}
	}
}
