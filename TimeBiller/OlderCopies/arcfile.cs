// File:		ArcFile.cs
// Description:	Class for archive and restore files. The routines uses OLE Structured Storage
//				for reading and writing.

using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;

using Edanmo.OleStorage;

namespace TimeBiller
{
	/// <summary>
	/// Writes rows from a SQL data reader into an OLE structured storage file and reads them back
	/// into a DataAccess object. Create writes a DataVersion stream holding the format version and
	/// the file type, then one stream per row under a Records storage, then calls
	/// WriteOtherRecords. Load reads the same layout in that order and finishes with
	/// ReadOtherRecords. IsCorrectType, WriteOtherRecords and ReadOtherRecords are virtual hooks:
	/// here they accept only archive files and add nothing, so a subclass can change the accepted
	/// type and append its own storages.
	/// </summary>
	class ArcFile
	{
		public class ArcVer
		{
			/// <summary>
			/// Format version that Create stamps into each file and passes to each record's Store;
			/// Load accepts any stamp of 250 or higher.
			/// </summary>
			public static int Version = 251;
		}

		#region OnProgress
		public delegate void ProgressHandler();
		/// <summary>
		/// Raised once after each row is stored by Create, so a listener can advance a progress
		/// display; Load does not raise it.
		/// </summary>
		public event ProgressHandler OnProgress; 
		#endregion

		/// <summary>
		/// Type codes written as the second integer of DataVersion; IsCorrectType compares the
		/// stored code against one of them.
		/// </summary>
		public class BackupType
		{
			public static int BackupFile = 1;
			public static int ArchiveFile = 2;
		}

		public enum Code
		{
			Success = 0,
			Failed,
			WrongVersion,
			WrongType
		};

		/// <summary>
		/// Returns false instead of throwing, because any exception is printed to the console and
		/// turns the result false. The reader is consumed and closed whether or not writing
		/// succeeds.
		/// </summary>
		public bool Create(string Filename, int Type, SqlDataReader Reader)
		{
			Storage oFile = null;
			Storage oRecords = null;

			BinaryWriter oStream = null;
			Stream oStorage = null;
			bool bSuccess = true;

			int iVersion = ArcVer.Version;
 			try
			{
				oFile = new Storage(Filename, Storage.Modes.Create | Storage.Modes.ReadWrite | Storage.Modes.ShareExclusive);

				// Write version
				Stream VersionStream = oFile.CreateStream("DataVersion");

				oStream = new BinaryWriter(VersionStream);
				try
				{
					// DataVersion layout is two Int32 values, version first and then type, which
					// Load reads back in the same order.
					oStream.Write(iVersion);
					oStream.Write(Type);
				}
				finally
				{
					oStream.Close();
					VersionStream.Close();
				}

				// Records storage
				oRecords = oFile.CreateStorage("Records");

				int iRec = 0;
				string sStreamName = null;
				try
				{
					while(Reader.Read())
					{
						// Post-increment names the streams Record0, Record1 and so on, one per
						// row.
						sStreamName = "Record" + iRec++;
						oStorage = oRecords.CreateStream(sStreamName.ToString());

						// Record strings are written with UTF-16 encoding, and Load reads them
						// with the same encoding.
						oStream = new BinaryWriter(oStorage, new UnicodeEncoding());

						DataRec Rec = new DataRec(Reader);
						// A failed Store ends the loop early; rows already written stay in the
						// file, but the method returns false.
						if(!Rec.Store(oStream, iVersion))
						{
							bSuccess = false;
							oStream.Close();
							break;
						}

						oStream.Close();

						if(OnProgress != null)
							OnProgress();
					}
				}
				finally
				{
					Reader.Close();
					oRecords.Close();
				}
			
				// Let's see if there are other records
				bSuccess = bSuccess && WriteOtherRecords(oFile);
			}
 			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				bSuccess = false;
			}
 			finally
 			{
 				if(oFile != null)
				{
					oFile.Flush();
 					oFile.Close();
 				}
 			}

			return bSuccess;
		}

		/// <summary>
		/// Exceptions are not caught here and reach the caller; entries added to dbData before a
		/// failure remain added.
		/// </summary>
		public Code Load(string Filename, DataAccess dbData)
		{
			Storage oFile = null;
			Storage oRecords = null;

			Stream oVersionStream = null;
			BinaryReader oReader = null;
			BinaryReader oStream = null;
			Stream oStorage = null;
			Code iCode = Code.Success;

			UnicodeEncoding oUEncoding = new UnicodeEncoding();
			try
			{
				oFile = new Storage(Filename);

				// Get version
				oVersionStream = oFile.OpenStream("DataVersion");
				oReader = new BinaryReader(oVersionStream);

				int iVersion;
				try
				{
					iVersion = oReader.ReadInt32();

					// Files stamped below 250 are rejected before the type is read, while 250 and
					// 251 both pass.
					if(iVersion < 250)
					{
						iCode = Code.WrongVersion;
						return iCode;
					}

					int iType = oReader.ReadInt32();
					// In this class only type 2 (ArchiveFile) passes, so a backup file of type 1
					// returns WrongType.
					if(!IsCorrectType(iType))
					{
						iCode = Code.WrongType;
						return iCode;
					}
				}
				finally
				{
					oVersionStream.Close();
				}

				// Records storage
				oRecords = oFile.OpenStorage("Records");
				try
				{
					foreach(Edanmo.OleStorage.StatStg item in oRecords.Elements())
					{
						// Only streams are read as records; any sub-storage under Records is
						// ignored.
						if(item.Type == StatStg.ElementType.Stream)
						{
							oStorage = oRecords.OpenStream(item.Name);
							oStream = new BinaryReader(oStorage, oUEncoding);
							try
							{
								// The stored version is passed so the record can parse the layout
								// written under that version.
								DataRec Rec = new DataRec(oStream, iVersion);
								dbData.AddEntry(Rec);
							}
							finally
							{
								oStream.Close();
							}
						}
					}
				}
				finally
				{
					oRecords.Close();
				}

				// Runs only after every record has been added, and its code becomes the result.
				iCode = ReadOtherRecords(oFile, iVersion);
			}
			finally
			{
				if(oFile != null)
 					oFile.Close();
			}

			return iCode;
		}

		protected virtual bool IsCorrectType(int iType)
		{
			bool bRetVal;
			if(iType == BackupType.ArchiveFile)
				bRetVal = true;
			else
				bRetVal = false;
			return bRetVal;
		}

		protected virtual bool WriteOtherRecords(Storage oFile)
		{
			bool bRetVal = true;
			return bRetVal;
		}

		protected virtual Code ReadOtherRecords(Storage oFile, int iVersion)
		{
			Code iCode = Code.Success;
			return iCode;
		}
	}
}
