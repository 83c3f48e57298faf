/*
 * Extends the archive format into a full backup. It accepts type 1 (BackupFile) files and, after
 * the base records, stores and restores clients with their projects, tasks, contacts and rates,
 * plus a set of default rates. Writing fills shared collections through DataAccess callbacks and
 * then serializes them into a Clients storage that holds one sub-storage per client and a
 * DefaultClient stream. Reading walks that storage and re-adds everything through DataAccess.
 * Client IDs are not stored: each restored client gets the ID that AddClient returns, and its
 * rates are rebound to that ID.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;

using Edanmo.OleStorage;

namespace TimeBiller
{
	class BackupFile : ArcFile
	{
		CommonData AppData;
		/// <summary>
		/// Shared buffer filled by the callbacks below. Each section clears it before loading, and
		/// its items are DictionaryEntry, string or RateRec depending on which callback filled it.
		/// Each foreach therefore casts to the type its own loader produces.
		/// </summary>
		ArrayList Names;
		/// <summary>
		/// Maps client ID to name; GetClient fills it during WriteOtherRecords.
		/// </summary>
		Hashtable Clients;

		void GetClient(int iID, string Name)
		{
			// Hashtable.Add throws on a duplicate ID; WriteOtherRecords catches the exception and
			// returns false.
			Clients.Add(iID, Name);
		}	

		void GetProjectTask(int iID, int iProject, string Prj, string Task)
		{
			// Add entry to array
			DictionaryEntry e = new DictionaryEntry(Prj, Task);
			Names.Add(e);
		}	

		void GetName(int iID, string Name)
		{
			// Add entry to array
			Names.Add(Name);
		}

		void GetRate(RateRec Rec)
		{
			Names.Add(Rec);
		}	

		public BackupFile(CommonData AppDataIn)
		{
			// Setup common datatables
			AppData = AppDataIn;
		}

		protected override bool IsCorrectType(int iType)
		{
			bool bRetVal;
			if(iType == BackupType.BackupFile)
				bRetVal = true;
			else
				bRetVal = false;
			return bRetVal;
		}

		/// <summary>
		/// Returns false on any caught exception or on a failed rate Store. The Clients storage is
		/// closed in every case.
		/// </summary>
		protected override bool WriteOtherRecords(Storage oFile)
		{
			Storage oClients = null;
			Storage oEntry = null;
			BinaryWriter oStream = null;
			Stream oStorage = null;
			UnicodeEncoding oUEncoding = new UnicodeEncoding();
			bool bSuccess = true; 

			try
			{
				// Clients
				oClients = oFile.CreateStorage("Clients");

				Clients = new Hashtable();
				Names = new ArrayList();
				AppData.dbData.LoadClients(new DataAccess.GetClientItem(GetClient));

				// Hashtable order is not defined, so the ClientN numbering does not follow client
				// IDs. The reader enumerates client storages and does not depend on their numbers.
				IDictionaryEnumerator ClientEnum = Clients.GetEnumerator();
				int iEntry = 0;
				while(ClientEnum.MoveNext())
				{
					int iID = (int)ClientEnum.Key;
					// Incremented before use, so names start at Client1.
					iEntry++;
					String sName = "Client" + iEntry;
					oEntry = oClients.CreateStorage(sName);
					try
					{
						oStorage = oEntry.CreateStream("Name");
						try
						{
							oStream = new BinaryWriter(oStorage, oUEncoding);
							BinaryHelper.StoreString(oStream, Convert.ToString(ClientEnum.Value));
						}
						finally
						{
							oStream.Close();
						}

						// Projects
						oStorage = oEntry.CreateStream("ProjectTasks");
						try
						{
							oStream = new BinaryWriter(oStorage, oUEncoding);
							Names.Clear();
							AppData.dbData.LoadProjects(new DataAccess.GetPrjItem(GetProjectTask), iID);
							// Each list stream starts with an Int32 count followed by that many
							// items, and the reader uses the count to bound its loop.
							oStream.Write(Names.Count);
							foreach(DictionaryEntry item in Names)
							{
								BinaryHelper.StoreString(oStream, Convert.ToString(item.Key));
								BinaryHelper.StoreString(oStream, Convert.ToString(item.Value));
							}
						}
						finally
						{
							oStream.Close();
						}
						
						// Tasks
						oStorage = oEntry.CreateStream("Tasks");
						try
						{
							oStream = new BinaryWriter(oStorage, oUEncoding);
							Names.Clear();
							AppData.dbData.LoadTasks(new DataAccess.GetClientItem(GetName), iID);
							oStream.Write(Names.Count);
							foreach(string item in Names)
							{
								BinaryHelper.StoreString(oStream, Convert.ToString(item));
							}
						}
						finally
						{
							oStream.Close();
						}

						// Contacts
						oStorage = oEntry.CreateStream("Contacts");
						try
						{
							oStream = new BinaryWriter(oStorage, oUEncoding);
							Names.Clear();
							AppData.dbData.LoadContacts(new DataAccess.GetClientItem(GetName), iID);
							oStream.Write(Names.Count);
							foreach(string item in Names)
							{
								BinaryHelper.StoreString(oStream, Convert.ToString(item));
							}
						}
						finally
						{
							oStream.Close();
						}

						// Rates
						oStorage = oEntry.CreateStream("Rates");
						try
						{
							oStream = new BinaryWriter(oStorage, oUEncoding);
							Names.Clear();
							AppData.dbData.Load1ClientRates(new DataAccess.GetRateItem(GetRate), iID);
							oStream.Write(Names.Count);
							foreach(RateRec Rec in Names)
							{
								if(!Rec.Store(oStream, ArcVer.Version))
								{
									bSuccess = false;
									// Returning here still runs the enclosing finally blocks,
									// which close the stream, the client storage and Clients.
									return bSuccess;
								}
							}
						}
						finally
						{
							oStream.Close();
						}
					}
					finally
					{
						oEntry.Close();
					}
				}

				// Default client rates
				oStorage = oClients.CreateStream("DefaultClient");
				try
				{
					oStream = new BinaryWriter(oStorage, oUEncoding);
					Names.Clear();
					AppData.dbData.Load1ClientRates(new DataAccess.GetRateItem(GetRate), 0);
					oStream.Write(Names.Count);
					foreach(RateRec Rec in Names)
					{
						if(!Rec.Store(oStream, ArcVer.Version))
						{
							bSuccess = false;
							return bSuccess;
						}
					}
				}
				finally
				{
					oStream.Close();
				}
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				bSuccess = false;
			}
			finally
			{
				if(oClients != null)
					oClients.Close();
			}

			return bSuccess;
		}

		/// <summary>
		/// Exceptions are printed and reported as Failed; anything added to the database before the
		/// failure stays added.
		/// </summary>
		protected override Code ReadOtherRecords(Storage oFile, int iVersion)
		{
			Storage oClients = null;
			Storage oClient = null;
			Stream oStorage = null;
			BinaryReader oStream = null;
			UnicodeEncoding oUEncoding = new UnicodeEncoding();
			Code iCode = Code.Success;

			try
			{
				// Clients
				oClients = oFile.OpenStorage("Clients");

				foreach(Edanmo.OleStorage.StatStg item in oClients.Elements())
				{
					// Only sub-storages are clients; the DefaultClient stream is read separately
					// after this loop.
					if(item.Type == StatStg.ElementType.Storage)
					{
						oClient = oClients.OpenStorage(item.Name);
						try
						{
							// Client main data
							oStorage = oClient.OpenStream("Name");
							oStream = new BinaryReader(oStorage, oUEncoding);
							int iID;
							try
							{
								string Name = BinaryHelper.RestoreString(oStream);
								iID = AppData.dbData.AddClient(Name);
								// A result of -2 skips this client: continue leaves its remaining
								// streams unread, after the finally blocks close the name stream
								// and the client storage.
								if(iID == -2)
									continue;
							}
							finally
							{
								if(oStream != null)
									oStream.Close();
							}

							// Projects
							oStorage = oClient.OpenStream("ProjectTasks");
							oStream = new BinaryReader(oStorage, oUEncoding);

							try
							{
								int iCount = oStream.ReadInt32();
								for(int iIndex = 0; iIndex < iCount; iIndex++)
								{
									string Name = BinaryHelper.RestoreString(oStream);
									string Task = BinaryHelper.RestoreString(oStream);
									// An empty task was stored as length 0 and restores as null,
									// so a project saved with an empty task comes back through
									// AddProject rather than AddProjectTask.
									if(Task != null)
										AppData.dbData.AddProjectTask(iID, Name, Task);
									else
										AppData.dbData.AddProject(iID, Name);
								}
							}
							finally
							{
								if(oStream != null)
									oStream.Close();
							}
							
							// Tasks
							oStorage = oClient.OpenStream("Tasks");
							oStream = new BinaryReader(oStorage, oUEncoding);

							try
							{
								int iCount = oStream.ReadInt32();
								for(int iIndex = 0; iIndex < iCount; iIndex++)
								{
									string Name = BinaryHelper.RestoreString(oStream);
									AppData.dbData.AddTask(iID, Name);
								}
							}
							finally
							{
								if(oStream != null)
									oStream.Close();
							}

							// Contacts
							oStorage = oClient.OpenStream("Contacts");
							oStream = new BinaryReader(oStorage, oUEncoding);

							try
							{
								int iCount = oStream.ReadInt32();
								for(int iIndex = 0; iIndex < iCount; iIndex++)
								{
									string Name = BinaryHelper.RestoreString(oStream);
									AppData.dbData.AddContact(iID, Name);
								}
							}
							finally
							{
								if(oStream != null)
									oStream.Close();
							}

							// Rates
							oStorage = oClient.OpenStream("Rates");
							oStream = new BinaryReader(oStorage, oUEncoding);

							try
							{
								int iCount = oStream.ReadInt32();
								for(int iIndex = 0; iIndex < iCount; iIndex++)
								{
									RateRec Rec = new RateRec(oStream, iVersion);
									// Rates are rebound to the newly assigned client ID, since the
									// saved ID may differ.
									Rec.ClientID = iID;
									AppData.dbData.AddRate(Rec);
								}
							}
							finally
							{
								if(oStream != null)
									oStream.Close();
							}
						}
						finally
						{
							oClient.Close();
						}
					}
				}

				// Default client
				oStorage = oClients.OpenStream("DefaultClient");
				oStream = new BinaryReader(oStorage, oUEncoding);

				try
				{
					int icount = oStream.ReadInt32();
					for(int iIndex = 0; iIndex < icount; iIndex++)
					{
						RateRec Rec = new RateRec(oStream, iVersion);
						// ID 0 matches the ID that WriteOtherRecords used to load the default
						// rates.
						Rec.ClientID = 0;
						AppData.dbData.AddRate(Rec);
					}
				}
				finally
				{
					if(oStream != null)
						oStream.Close();
				}
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				iCode = Code.Failed;
			}
			finally
			{
				if(oClients != null)
					oClients.Close();
			}

			return iCode;
		}
	}
}
