/*
 * Saves and restores the client structure of the billing database inside an OLE compound file, as
 * an ArcFile subclass for the backup file type. When writing, each dbData Load call pushes records
 * through a delegate into the shared Names list, which is then counted and written out. There is
 * one stream per kind of record under a numbered storage per client, followed by a DefaultClient
 * stream of rates for client ID 0. Reading walks the same storages and replays each record through
 * dbData Add calls, using the client ID that AddClient returns. ReadOtherRecords also restores
 * rates and skips clients that AddClient answers with -2, while ReadClientStructure merges into
 * the existing client and leaves rates alone.
 */
namespace TimeBiller
{
 using System;
 using System.IO;
 using System.Collections;
 using System.Windows.Forms;
 using Edanmo.OleStorage;
 
 class BackupFile:ArcFile
 {
  /// <summary>
  /// Source of dbData, the database the backup is filled from and restored into.
  /// </summary>
  CommonData	AppData;

  /// <summary>
  /// Shared buffer the delegate callbacks append to. It holds DictionaryEntry, string or RateRec
  /// items depending on which callback filled it, so it is cleared before each load, and the loop
  /// that reads it casts to that same type.
  /// </summary>
  ArrayList	Names;
  /// <summary>
  /// Maps client ID to client name and is filled once per write by GetClient. A repeated ID would
  /// make Hashtable.Add throw, which ends the write through the outer catch.
  /// </summary>
  Hashtable	Clients;
  void GetClient(int iID, string Name)
  {
   Clients.Add(iID,Name);
  }

  /// <summary>
  /// Stores the project and the task as key and value, dropping both IDs. The write loop emits the
  /// key first, so the stream holds the project and then the task for each entry.
  /// </summary>
  void GetProjectTask(int iID,int iProject,string Prj,string Task)
  {
    DictionaryEntry de=new DictionaryEntry(Prj,Task);
    Names.Add(de);
  }
  /// <summary>
  /// Used for both tasks and contacts, since both arrive through a GetClientItem delegate; only the
  /// name is kept.
  /// </summary>
  void GetName(int iID, string Name)
  {
    Names.Add(Name);
  }
  void GetRate(RateRec Rec)
  {
    Names.Add(Rec);
  }
  public BackupFile(CommonData AppDataIn):base()
  {
   AppData=AppDataIn;
  }
  /// <summary>
  /// Accepts only files whose type code is BackupType.BackupFile.
  /// </summary>
  protected override bool IsCorrectType(int iType)
  {
   if(iType==BackupType.BackupFile)
    return true;
   return false;
  }
  /// <summary>
  /// Despite the bWasError name, it returns true on success. It returns false when an exception was
  /// shown to the user or a rate failed to store.
  /// </summary>
  protected override bool WriteOtherRecords(Edanmo.OleStorage.Storage oFile)
  {
   bool			bWasError=true;
   System.Text.UnicodeEncoding		oUnicodeEncoder=new System.Text.UnicodeEncoding();
   Edanmo.OleStorage.Storage		oClientsStorage=null;
   Edanmo.OleStorage.Storage		oClientStorage=null;
   Edanmo.OleStorage.Stream		oStream=null;
   BinaryWriter				oBW=null;

   try
   {
    // scan all clients
    oClientsStorage=oFile.CreateStorage("Clients");

    // Fresh collections on each call, so no data from an earlier backup is written again.
    Clients=new Hashtable();
    Names=new ArrayList();
    DataAccess.GetClientItem	oGetClient=new DataAccess.GetClientItem(this.GetClient);
    AppData.dbData.LoadClients(oGetClient);
    // Clients are emitted in Hashtable order, not in ID order.
    IDictionaryEnumerator		dieClient=Clients.GetEnumerator();
    DataAccess.GetPrjItem	oGetPrjItem;
    DataAccess.GetClientItem	oGetClientItem;
    DataAccess.GetRateItem	oGetRateItem;
    int				iClient;
    int				ClientCount=0;
    string			ClientNum;
    RateRec			Rate;
    while(dieClient.MoveNext())
    {
     iClient=(int)dieClient.Key;

     ClientCount++;
     // Storage names are positional: the third client enumerated goes to "Client3" whatever its
     // database ID. The ID itself is not saved, so the reader assigns a new one.
     ClientNum="Client" + ClientCount;
     oClientStorage=oClientsStorage.CreateStorage(ClientNum);
     try
     {
      oStream=oClientStorage.CreateStream("Name");
      try
      {
       oBW=new BinaryWriter(oStream,oUnicodeEncoder);

       BinaryHelper.StoreString(oBW,Convert.ToString(dieClient.Value));

      }
      finally
      {
       // Closing the writer also closes the stream under it before the next stream of the same
       // storage is created.
       oBW.Close();
      }

      oStream=oClientStorage.CreateStream("ProjectTasks");
      try
      {
       oBW=new BinaryWriter(oStream,oUnicodeEncoder);

       oGetPrjItem=new DataAccess.GetPrjItem(this.GetProjectTask);
       Names.Clear();

       AppData.dbData.LoadProjects(oGetPrjItem,iClient);

       // Each list stream starts with an Int32 item count that the reader uses as its loop bound;
       // for example, 2 projects give the count 2 followed by four strings.
       oBW.Write(Names.Count);
       foreach(DictionaryEntry de in Names)
       {
        BinaryHelper.StoreString(oBW,Convert.ToString(de.Key));
        BinaryHelper.StoreString(oBW,Convert.ToString(de.Value));
       }
      }
      finally
      {
       oBW.Close();
      }

      oStream=oClientStorage.CreateStream("Tasks");
      try
      {
       oBW=new BinaryWriter(oStream,oUnicodeEncoder);
				
       oGetClientItem=new DataAccess.GetClientItem(this.GetName);
       Names.Clear();
							
       AppData.dbData.LoadTasks(oGetClientItem,iClient);
				
       oBW.Write(Names.Count);
       foreach(object o in Names)
       {
        BinaryHelper.StoreString(oBW,Convert.ToString(o));
       }
      }
      finally
      {
       oBW.Close();
      }

      oStream=oClientStorage.CreateStream("Contacts");
      try
      {
       oBW=new BinaryWriter(oStream,oUnicodeEncoder);

       oGetClientItem=new DataAccess.GetClientItem(this.GetName);
       Names.Clear();
							
       AppData.dbData.LoadContacts(oGetClientItem,iClient);
				
       oBW.Write(Names.Count);
       foreach(object o in Names)
       {
        BinaryHelper.StoreString(oBW,Convert.ToString(o));
       }
      }
      finally
      {
       oBW.Close();
      }

      oStream=oClientStorage.CreateStream("Rates");
      try
      {
       oBW=new BinaryWriter(oStream,oUnicodeEncoder);

       oGetRateItem=new DataAccess.GetRateItem(this.GetRate);
       Names.Clear();

       AppData.dbData.Load1ClientRates(oGetRateItem,iClient);

       oBW.Write(Names.Count);
       foreach(object o in Names)
       {
        Rate=(RateRec)o;
        // Each rate is written by RateRec.Store with the argument 300. If it reports failure the
        // method returns false at once, and the finally blocks still close the open writer and
        // storages.
        if(!Rate.Store(oBW,300))
         return false;
       }
      }
      finally
      {
       oBW.Close();
      }
     }
     finally
     {
      oClientStorage.Close();
     }
    }
    // and default client's rates
    oStream=oClientsStorage.CreateStream("DefaultClient");
    try
    {
     oBW=new BinaryWriter(oStream,oUnicodeEncoder);

     Names.Clear();
     oGetRateItem=new DataAccess.GetRateItem(this.GetRate);
     // Client ID 0 holds the default rates.
     AppData.dbData.Load1ClientRates(oGetRateItem,0);

     oBW.Write(Names.Count);
     foreach(Object o in Names)
     {
      Rate=(RateRec)o;
      if(!Rate.Store(oBW,300))
       return false;
     }
    }
    finally
    {
     oBW.Close();
    }
   }
   catch(Exception exp)
   {
    // Errors are reported to the user here rather than rethrown, so callers only see the false
    // result.
    MessageBox.Show(exp.Message,Application.SafeTopLevelCaptionFormat,
       MessageBoxButtons.OK,MessageBoxIcon.Error);
    bWasError=false;
   }
   finally
   {
    if(oClientsStorage!=null)
     oClientsStorage.Close();
   }
   return bWasError;
  }

   /// <summary>
   /// Mirrors WriteOtherRecords stream by stream; iVersion is only passed on to the RateRec reading
   /// constructor.
   /// </summary>
   protected override ArcFile.Code ReadOtherRecords(Edanmo.OleStorage.Storage oFile,int iVersion)
  {
   ArcFile.Code						u=ArcFile.Code.Success;
   System.Text.UnicodeEncoding		oUnicodeEncoder=new System.Text.UnicodeEncoding();
   Edanmo.OleStorage.Storage		oClientsStorage=null;
   Edanmo.OleStorage.Storage		oClientStorage=null;
   Edanmo.OleStorage.Stream			oStream;
   BinaryReader						oBR=null;

   try
   {
    // scan all clients
    oClientsStorage=oFile.OpenStorage("Clients");
    int		iClient,iSize;
    string	Name;

    foreach(StatStg elClient in oClientsStorage.Elements())
    {
     // Skips the DefaultClient stream and anything else that is not a storage.
     if(elClient.Type!=StatStg.ElementType.Storage)
      continue;
     oClientStorage=oClientsStorage.OpenStorage(elClient.Name);
     try
     {
      oStream=oClientStorage.OpenStream("Name");
      oBR=new BinaryReader(oStream,oUnicodeEncoder);
      try
      {
       Name=BinaryHelper.RestoreString(oBR);
       iClient=AppData.dbData.AddClient(Name);
       // When AddClient returns -2, this client's remaining streams are skipped. The continue
       // still runs the finally blocks, closing the reader and the client storage.
       if(iClient==-2)
        continue;
      }
      finally
      {
       oBR.Close();
      }

      oStream=oClientStorage.OpenStream("ProjectTasks");
      oBR=new BinaryReader(oStream,oUnicodeEncoder);
      try
      {
       string		Prj;
       iSize=oBR.ReadInt32();
       for(int k=0;k<iSize;k++)
       {
        Name=BinaryHelper.RestoreString(oBR);
        Prj=BinaryHelper.RestoreString(oBR);
        // The first string is the project and the second is the task; when the second comes back
        // null, only the project is added.
        if(Prj!=null)
        {
         AppData.dbData.AddProjectTask(iClient,Name,Prj);
        }
        else
        {
         AppData.dbData.AddProject(iClient,Name);
        }
       }
      }
      finally
      {
       oBR.Close();
      }

      oStream=oClientStorage.OpenStream("Tasks");
      oBR=new BinaryReader(oStream,oUnicodeEncoder);
      try
      {
       iSize=oBR.ReadInt32();
       for(int k=0;k<iSize;k++)
       {
        Name=BinaryHelper.RestoreString(oBR);
        AppData.dbData.AddTask(iClient,Name);
       }
      }
      finally
      {
       oBR.Close();
      }

      oStream=oClientStorage.OpenStream("Contacts");
      oBR=new BinaryReader(oStream,oUnicodeEncoder);
      try
      {
       iSize=oBR.ReadInt32();
       for(int k=0;k<iSize;k++)
       {
        Name=BinaryHelper.RestoreString(oBR);
        AppData.dbData.AddContact(iClient,Name);
       }
      }
      finally
      {
       oBR.Close();
      }

      oStream=oClientStorage.OpenStream("Rates");
      oBR=new BinaryReader(oStream,oUnicodeEncoder);
      try
      {
       RateRec		rr;
       iSize=oBR.ReadInt32();
       for(int k=0;k<iSize;k++)
       {
        rr=new RateRec(oBR,iVersion);
        // Each rate record is bound to the client ID just assigned by AddClient, replacing
        // whatever ID the record carried.
        rr.ClientID=iClient;

        AppData.dbData.AddRate(rr);
       }
      }
      finally
      {
       oBR.Close();
      }
     }
     finally
     {
       oClientStorage.Close();
     }
    }

    // read default rates
    oStream=oClientsStorage.OpenStream("DefaultClient");
    // Default rates are read after all clients and stored under client ID 0.
    oBR=new BinaryReader(oStream,oUnicodeEncoder);
    try
    {
     RateRec		rr;
     iSize=oBR.ReadInt32();
     for(int k=0;k<iSize;k++)
     {
      rr=new RateRec(oBR,iVersion);
      rr.ClientID=0;

      AppData.dbData.AddRate(rr);
     }
    }
    finally
    {
     oBR.Close();
    }
   }
   catch(Exception exp)
   {
    MessageBox.Show(exp.Message,Application.SafeTopLevelCaptionFormat,
       MessageBoxButtons.OK,MessageBoxIcon.Error);
    // Any exception, including a missing stream, aborts the whole restore; records added before it
    // are not removed here.
    u=ArcFile.Code.Failed;
   }
   finally
   {
    if(oClientsStorage!=null) oClientsStorage.Close();
   }

   return u;
  }

  /// <summary>
  /// Restores clients, projects, tasks and contacts, but no rates or default rates. A client that
  /// AddClient answers with -2 is merged by looking up its existing ID by name.
  /// </summary>
  protected override ArcFile.Code ReadClientStructure(Edanmo.OleStorage.Storage oFile,int iVersion)
  {
   ArcFile.Code						u=ArcFile.Code.Success;
   System.Text.UnicodeEncoding		oUnicodeEncoder=new System.Text.UnicodeEncoding();
   Edanmo.OleStorage.Storage		oClientsStorage=null;
   Edanmo.OleStorage.Storage		oClientStorage=null;
   Edanmo.OleStorage.Stream			oStream;
   BinaryReader						oBR=null;

   try
   {
    // scan all clients
    oClientsStorage=oFile.OpenStorage("Clients");
    int		iClient,iSize;
    string	Name;

    foreach(StatStg elClient in oClientsStorage.Elements())
    {
	    if(elClient.Type!=StatStg.ElementType.Storage)
		    continue;
     oClientStorage=oClientsStorage.OpenStorage(elClient.Name);
     try
     {
      oStream=oClientStorage.OpenStream("Name");
      oBR=new BinaryReader(oStream,oUnicodeEncoder);
      try
      {
       Name=BinaryHelper.RestoreString(oBR);
       iClient=AppData.dbData.AddClient(Name);
       // Unlike ReadOtherRecords, the existing client is reused, so the projects, tasks and
       // contacts that follow are added to it.
       if(iClient==-2)
        iClient=AppData.dbData.GetClientID(Name);
      }
      finally
      {
       oBR.Close();
      }

      oStream=oClientStorage.OpenStream("ProjectTasks");
      oBR=new BinaryReader(oStream,oUnicodeEncoder);
      try
      {
       string		Prj;
       iSize=oBR.ReadInt32();
       for(int k=0;k<iSize;k++)
       {
        Name=BinaryHelper.RestoreString(oBR);
        Prj=BinaryHelper.RestoreString(oBR);
        if(Prj!=null)
        {
         AppData.dbData.AddProjectTask(iClient,Name,Prj);
        }
        else
        {
         AppData.dbData.AddProject(iClient,Name);
        }
       }
      }
      finally
      {
       oBR.Close();
      }

      oStream=oClientStorage.OpenStream("Tasks");
      oBR=new BinaryReader(oStream,oUnicodeEncoder);
      try
      {
       iSize=oBR.ReadInt32();
       for(int k=0;k<iSize;k++)
       {
        Name=BinaryHelper.RestoreString(oBR);
        AppData.dbData.AddTask(iClient,Name);
       }
      }
      finally
      {
       oBR.Close();
      }

      oStream=oClientStorage.OpenStream("Contacts");
      oBR=new BinaryReader(oStream,oUnicodeEncoder);
      try
      {
       iSize=oBR.ReadInt32();
       for(int k=0;k<iSize;k++)
       {
        Name=BinaryHelper.RestoreString(oBR);
        AppData.dbData.AddContact(iClient,Name);
       }
      }
      finally
      {
       oBR.Close();
      }
     }
     finally
     {
       oClientStorage.Close();
     }
    }
   }
   catch(Exception exp)
   {
    MessageBox.Show(exp.Message,Application.SafeTopLevelCaptionFormat,
       MessageBoxButtons.OK,MessageBoxIcon.Error);
    u=ArcFile.Code.Failed;
   }
   finally
   {
    if(oClientsStorage!=null) oClientsStorage.Close();
   }
   return u;
  }
 }
}
