namespace TimeBiller
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlServerCe;
  using System.Data.SqlTypes;
  using System.Text;

  /// <summary>
  /// Database interface.
  /// </summary>
  class DataAccess : IDisposable
  {
    /// <summary>
    /// The enumerated change type.
    /// </summary>
    public enum ChangeType
    {
      /// <summary>Row deleted type.</summary>
      Deleted = 3,
      /// <summary>Row modified type.</summary>
      Modified = 2,
      /// <summary>Row created type.</summary>
      Created = 1,
    }

    /// <summary>
    /// Report name callback.
    /// </summary>
    /// <param name="iRptID">Report record ID.</param>
    /// <param name="Name">Name of report.</param>
    /// <param name="iType">Report run-time type.</param>
    public delegate void FetchReportName(int iRptID, String Name, int iType);

    /// <summary>
    /// Callback to load a client/id item.
    /// </summary>
    /// <param name="iID">The row index value.</param>
    /// <param name="Name">The client name.</param>
    public delegate void GetClientItem(int iID, String Name);

    /// <summary>
    /// Delegate to fetch a entry id.
    /// </summary>
    /// <param name="iRecID">The entry id.</param>
    public delegate void GetEntryID(Int64 iRecID);

    /// <summary>
    /// Delegate to load a list item.
    /// </summary>
    /// <param name="iTypeID">The type index.</param>
    /// <param name="Name">The list text.</param>
    public delegate void GetListItem(int iTypeID, String Name);

    /// <summary>
    /// The project/task delegate.
    /// </summary>
    /// <param name="iID">The client index.</param>
    /// <param name="iProject">The project index.</param>
    /// <param name="Project">The project name.</param>
    /// <param name="Task">The tasks name.</param>
    public delegate void GetPrjItem(int iID,int iProject,String Project,String Task);
    
    /// <summary>
    /// Fetch a rate definition record.
    /// </summary>
    /// <param name="Rec">The rate record to fill in.</param>
    public delegate void GetRateItem(RateRec Rec);

    private SqlCeConnection Con;    // database connection

    private unsafe void* hEntriesEvent;    // entries sync event
    private unsafe void* hRatesEvent;      // rates sync event

    /// <summary>
    /// Create the database interface and its sync events.
    /// </summary>
    public unsafe DataAccess()
    {
      Con = new SqlCeConnection();
      hEntriesEvent = Win32.CreateEvent();
      hRatesEvent = Win32.CreateEvent();
    }

    /// <summary>
    /// Store the entry data in the command.
    /// </summary>
    /// <param name="Cmd">The command to add data too.</param>
    /// <param name="Rec">A valid data record.</param>
    /// <returns>True on success, false on failure.</returns>
    private bool SetEntryRecord(SqlCeCommand Cmd,DataRec Rec)
    {
      SqlCeParameter param;
      SqlCeException ex = null;

      // convert the entry data into the database form

      try
      {
        param = Cmd.Parameters.Add("@EntryDate",SqlDbType.DateTime);
        param.Value = Rec.GetDate();
        param = Cmd.Parameters.Add("@Client",SqlDbType.NVarChar,128);
        param.Value = Rec.Client;
        param = Cmd.Parameters.Add("@Project",SqlDbType.NVarChar,128);
        if((Rec.Project!=null)&&(Rec.Project.Length>0))
          param.Value = Rec.Project;
        else
          param.Value = System.DBNull.Value;
        param = Cmd.Parameters.Add("@Phase",SqlDbType.NVarChar,128);
        if((Rec.Phase!=null)&&(Rec.Phase.Length>0))
          param.Value = Rec.Phase;
        else
          param.Value = System.DBNull.Value;
        param = Cmd.Parameters.Add("@Task",SqlDbType.NVarChar,128);
        if(Rec.Task!=null)
          param.Value = Rec.Task;
        else
          param.Value = System.DBNull.Value;
        param = Cmd.Parameters.Add("@Duration",SqlDbType.Decimal);
        param.Value = Convert.ToDecimal(Rec.GetDuration());
        param = Cmd.Parameters.Add("@Currency",SqlDbType.NVarChar,16);
        if((Rec.Status>EntryStatus.NonBillable)&&(Rec.Currency!=null)&&(Rec.Currency.Length>0))
          param.Value = Rec.Currency;
        else
          param.Value = System.DBNull.Value;
        param = Cmd.Parameters.Add("@Rate",SqlDbType.Decimal);
        if(Rec.Status>EntryStatus.NonBillable)
          param.Value = Convert.ToDecimal(Rec.GetRate());
        else
          param.Value = System.DBNull.Value;
        param = Cmd.Parameters.Add("@RateType",SqlDbType.Int);
        if(Rec.Status>EntryStatus.NonBillable)
          param.Value = (int)Rec.RateType;
        else
          param.Value = System.DBNull.Value;
        param = Cmd.Parameters.Add("@Status",SqlDbType.TinyInt);
        param.Value = (short)Rec.Status;
        param = Cmd.Parameters.Add("@DatePaid",SqlDbType.DateTime);
        if(Rec.Status>=EntryStatus.Paid)
        {
          DateTime dt = Rec.GetPaidOn();
          param.Value = dt;
        }
        else
          param.Value = System.DBNull.Value;
        param = Cmd.Parameters.Add("@BillTo",SqlDbType.NVarChar,128);
        if ((Rec.Status>EntryStatus.NonBillable)&&(Rec.BillTo!=null)&&(Rec.BillTo.Length>0))
          param.Value = Rec.BillTo;
        else
          param.Value = System.DBNull.Value;
        param = Cmd.Parameters.Add("@Custom1",SqlDbType.NVarChar,128);
        if(Rec.Custom1!=null&&Rec.Custom1.Length>0)
          param.Value = Rec.Custom1;
        else
          param.Value = System.DBNull.Value;
        param = Cmd.Parameters.Add("@Custom2",SqlDbType.NVarChar,128);
        if(Rec.Custom2!=null&&Rec.Custom2.Length>0)
          param.Value = Rec.Custom2;
        else
          param.Value = System.DBNull.Value;
        param = Cmd.Parameters.Add("@Custom3",SqlDbType.NVarChar,128);
        if(Rec.Custom3!=null&&Rec.Custom3.Length>0)
          param.Value = Rec.Custom3;
        else
          param.Value = System.DBNull.Value;
        param = Cmd.Parameters.Add("@Notes",SqlDbType.Image);
        if(Rec.GetNoteSize()==0)
          param.Value = System.DBNull.Value;
        else
        {
          SqlBinary Val = new SqlBinary(Rec.GetNote());
          param.Value = Val;
        }
        param = Cmd.Parameters.Add("@BreakTime",SqlDbType.Decimal);
        param.Value = Convert.ToDecimal(Rec.BreakTime);
        return true;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Add an entry change notify row.
    /// </summary>
    /// <param name="iEntryID">The database entry id.</param>
    /// <param name="ADate">The update date.</param>
    /// <param name="iType">The data modification type.</param>
    /// <returns>True on success, false on failure.</returns>
    private unsafe bool AddEntriesChgNotify(long iEntryID,DateTime ADate,ChangeType iType)
    {
      SqlCeCommand cmd = null;
      StringBuilder Strn = null;
      bool bRet = true;
      SqlCeException ex = null;
      SqlCeParameter param;

      Strn = new StringBuilder();

      Strn.Append("INSERT INTO EntriesChanges (EntryID,EntryUpdated,ChgType) VALUES (@A,@B,@C)");

      try
      {
        cmd = new SqlCeCommand(Strn.ToString(),Con);
        param = cmd.Parameters.Add("@A",SqlDbType.BigInt);
        param.Value = iEntryID;
        param = cmd.Parameters.Add("@B",SqlDbType.DateTime);
        param.Value = ADate;
        param = cmd.Parameters.Add("@C",SqlDbType.TinyInt);
        param.Value = iType;
        if(cmd.ExecuteNonQuery()!=1)
          return false;
        // let everyone know about it
        Win32.SetEvent(hEntriesEvent);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        bRet = false;
      }

      return bRet;
    }

    /// <summary>
    /// Add a rate change notify row.
    /// </summary>
    /// <param name="iEntryID">The database entry id.</param>
    /// <param name="ADate">The update date.</param>
    /// <param name="iType">The data modification type.</param>
    /// <returns>True on success, false on failure.</returns>
    private unsafe bool AddRatesChgNotify(long iEntryID,DateTime ADate,ChangeType iType)
    {
      SqlCeCommand cmd = null;
      StringBuilder Strn = null;
      bool bRet = true;
      SqlCeException ex = null;
      SqlCeParameter param;

      Strn = new StringBuilder();

      Strn.Append("INSERT INTO RatesChanges (RecID,EntryUpdated,ChgType) VALUES (@A,@B,@C)");

      try
      {
        cmd = new SqlCeCommand(Strn.ToString(),Con);
        param = cmd.Parameters.Add("@A",SqlDbType.BigInt);
        param.Value = iEntryID;
        param = cmd.Parameters.Add("@B",SqlDbType.DateTime);
        param.Value = ADate;
        param = cmd.Parameters.Add("@C",SqlDbType.TinyInt);
        param.Value = iType;
        if(cmd.ExecuteNonQuery()!=1)
          return false;
        // let everyone know about it
        Win32.SetEvent(hRatesEvent);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        bRet = false;
      }

      return bRet;
    }

    /// <summary>
    /// Convert a string to an SQL safe form.
    /// </summary>
    /// <param name="Str">The string to convert.</param>
    /// <returns>The SQL safe string.</returns>
    public static String GetSqlString(String Str)
    {
      String Ret;

      Ret = Str.Replace("'","''");

      return Ret;
    }

    /// <summary>
    /// Get the SQL date format string.
    /// </summary>
    /// <returns>The date format with a zero time part.</returns>
    public static String GetSqlDateFormat()
    {
      String Ret;

      Ret = "yyyy-MM-dd 00\\:00\\:00";

      return Ret;
    }

    /// <summary>
    /// Get the SQL date and time format string.
    /// </summary>
    /// <returns>The date and time format.</returns>
    public static String GetSqlDateTimeFormat()
    {
      String Ret;

      Ret = "yyyy-MM-dd HH\\:mm\\:ss";

      return Ret;
    }

    #region IDisposible

    /// <summary>
    /// Called to cleaup object.
    /// </summary>
    /// <param name="Managed">True if called from <code>Dispose()</code>.</param>
    protected virtual void Dispose(bool Managed)
    {
      if(Managed)
        ReleaseManaged();
    }

    /// <summary>
    /// Called to cleup object.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void ReleaseManaged()
    {
      Close();
    }
    #endregion

    /// <summary>
    /// Get the conection.
    /// </summary>
    /// <returns>The SQL connection.</returns>
    public SqlCeConnection GetConnection()
    {
      return Con;
    }

    /// <summary>
    /// Connect the database.
    /// </summary>
    /// <returns>True if success false on failure.</returns>
    public bool Connect()
    {
      StringBuilder Conn = null;
      SqlCeException ex = null;
      
      Conn = new StringBuilder("Data Source='");
      Conn.Append(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+"\\TimeBiller\\TimeBillerData.sdf");
      Conn.Append("';Password='DB_PASSWORD_PLACEHOLDER'");
      Con.ConnectionString = Conn.ToString();
      
      try
      {
        Con.Open();
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }
    
      return true;
    }

    /// <summary>
    /// Close the database.
    /// </summary>
    public unsafe void Close()
    {
      if(hEntriesEvent!=null)
        Win32.CloseHandle(hEntriesEvent);
      if(hRatesEvent!=null)
        Win32.CloseHandle(hRatesEvent);
      hEntriesEvent = hRatesEvent = null;
      if(Con.State==System.Data.ConnectionState.Open)
        Con.Close();
    }

    /// <summary>
    /// Load all the client names from the database and pass each one
    /// to the handler callback.
    /// </summary>
    /// <param name="pCall">The callback function to pass the name too.</param>
    public void LoadClients(GetClientItem pCall)
    {
      SqlCeDataReader reader = null;
      SqlCeCommand command;
      SqlCeException ex = null;

      command = new SqlCeCommand("SELECT ClientID,Name FROM Clients WHERE ClientID > 0 ORDER BY Name",Con);

      try
      {
        reader = command.ExecuteReader();
        while(reader.Read())
          pCall(reader.GetInt32(0),reader.GetString(1));
        reader.Close();
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Load all the project names.
    /// </summary>
    /// <param name="pCall">Callback per project found.</param>
    public void LoadProjects(GetPrjItem pCall)
    {
      SqlCeDataReader reader = null;
      SqlCeException ex=null;
      string Task;
      SqlCeCommand cmd = null;
      StringBuilder Sql = null;

      cmd = null;
      reader = null;
      Task = null;

      Sql = new StringBuilder("SELECT DISTINCT ClientID,Project FROM Projects ORDER BY Project");
      cmd = new SqlCeCommand(Sql.ToString(),Con);

      try
      {
        reader = cmd.ExecuteReader();
        while(reader.Read())
        {
          Task = String.Empty;
          pCall(0,reader.GetInt32(0),reader.GetString(1),Task);
        }
        reader.Close();
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Load all the project names.
    /// </summary>
    /// <param name="pCall">Callback per project found.</param>
    /// <param name="iClientID">Limit the prjects to this client.</param>
    public void LoadProjects(GetPrjItem pCall,int iClientID)
    {
      SqlCeDataReader reader = null;
      String Task;
      StringBuilder Sql = null;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;

      reader = null;
      Task = null;
      ex = null;

      Sql = new StringBuilder();
      Sql.AppendFormat("SELECT ClientID,RecID,Project,Task FROM Projects WHERE ClientID = {0} ORDER BY Project,Task",iClientID);
      cmd = new SqlCeCommand(Sql.ToString(),Con);

      try
      {
        reader = cmd.ExecuteReader();
        while(reader.Read())
        {
          Task = String.Empty;
          if(!reader.IsDBNull(3))
            Task = reader.GetString(3);
          pCall(reader.GetInt32(1),reader.GetInt32(0),reader.GetString(2),Task);
        }
        reader.Close();
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Load all the projects for a client.
    /// </summary>
    /// <param name="pCall">Handler per project found.</param> 
    /// <param name="iClientID">The client index.</param>
    public void LoadClientProjects(GetPrjItem pCall,int iClientID)
    {
      SqlCeDataReader reader = null;
      StringBuilder Sql = null;
      SqlCeException ex = null;
      String Task;
      SqlCeCommand cmd = null;

      reader = null;
      Task = null;
      ex = null;

      Sql = new StringBuilder();
      Sql.AppendFormat("SELECT DISTINCT ClientID,Project FROM Projects WHERE ClientID = {0} ORDER BY Project",iClientID);
      cmd = new SqlCeCommand(Sql.ToString(),Con);

      try
      {
        reader = cmd.ExecuteReader();
        while(reader.Read())
        {
          Task  =String.Empty;
          pCall(0,reader.GetInt32(0),reader.GetString(1),Task );
        }
        reader.Close();
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Load all tasks/phases from the database.
    /// </summary>
    /// <param name="pCall">Handler per task found.</param>
    public void LoadTasks(GetClientItem pCall)
    {
      SqlCeDataReader reader;
      SqlCeException ex;
      SqlCeCommand cmd;
      StringBuilder Sql=null;

      cmd = null;
      reader = null;
      ex = null;

      Sql = new StringBuilder("SELECT DISTINCT Task FROM Tasks ORDER BY Task");

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        reader = cmd.ExecuteReader();
        while(reader.Read())
          pCall(0,reader.GetString(0));
        reader.Close();
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Load all tasks/phases from the database.
    /// </summary>
    /// <param name="pCall">Handler per task found.</param>
    /// <param name="iClientID">Tasks for this client only.</param>
    public void LoadTasks(GetClientItem pCall,int iClientID)
    {
      SqlCeDataReader reader = null;
      StringBuilder Sql = null;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;

      reader = null;
      ex = null;

      Sql = new StringBuilder();
      Sql.AppendFormat("SELECT RecID,Task FROM Tasks WHERE ClientID = {0} ORDER BY Task",iClientID);

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        reader = cmd.ExecuteReader();
        while(reader.Read())
          pCall(reader.GetInt32(0),reader.GetString(1));
        reader.Close();
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Load all the contacts.
    /// </summary>
    /// <param name="pCall">The callback per item found.</param>
    public void LoadContacts(GetClientItem pCall)
    {
      SqlCeDataReader reader;
      StringBuilder Sql=null;
      SqlCeException ex=null;
      SqlCeCommand cmd=null;

      reader = null;

      Sql = new StringBuilder();
      Sql.Append("SELECT RecID,Contact FROM Contacts ORDER BY Contact");

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        reader = cmd.ExecuteReader();
        while(reader.Read())
          pCall(reader.GetInt32(0),reader.GetString(1));
        reader.Close();
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Load all the contacts for a client.
    /// </summary>
    /// <param name="pCall">Handler per project found.</param> 
    /// <param name="iClientID">The client index.</param>
    public void LoadContacts(GetClientItem pCall,int iClientID)
    {
      SqlCeDataReader reader = null;
      StringBuilder Sql = null;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;

      reader = null;

      Sql = new StringBuilder();
      Sql.AppendFormat("SELECT RecID,Contact FROM Contacts WHERE ClientID = {0} ORDER BY Contact",iClientID);

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        reader = cmd.ExecuteReader();
        while (reader.Read())
          pCall(reader.GetInt32(0),reader.GetString(1));
        reader.Close();
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Update the client name.
    /// </summary>
    /// <param name="RecID">The record ID.</param>
    /// <param name="Name">The new name.</param>
    /// <returns>True on success false on failure.</returns>
    public bool UpdateClient(int RecID,String Name)
    {
      StringBuilder Sql=null;
      bool Ret;
      SqlCeException ex=null;
      SqlCeCommand cmd=null;
      int iRet;

      ex = null;
      Ret = false;

      Sql = new StringBuilder("UPDATE Clients SET Name = '");
      Sql.Append(GetSqlString(Name));
      Sql.Append("',EntryUpdated = GETDATE() WHERE ClientID = ");
      Sql.Append(RecID);

      cmd = new SqlCeCommand(Sql.ToString(),Con);
      try
      {
        iRet = cmd.ExecuteNonQuery();
        Ret = iRet==1?true:false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }

      return Ret;
    }

    /// <summary>
    /// Add a new client name.
    /// </summary>
    /// <param name="Name">The client name to add.</param>
    /// <returns>The unique client ID or -1 for error.</returns>
    public int AddClient(String Name)
    {
      StringBuilder Sql;
      SqlCeCommand cmd;
      int iRet;
      int iClientID;
      Object Ret;

      cmd = null;
      Ret = null;
      Sql = null;
      SqlCeException ex = null;

      iClientID = 0;

      try
      {
        Sql = new StringBuilder();
        Sql.AppendFormat("SELECT 1 FROM Clients WHERE Name = '{0}'",GetSqlString(Name));
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        if(cmd.ExecuteScalar()!=null)
          return -2;  // duplicate
        cmd.CommandText = "SELECT MAX(ClientID) FROM Clients";
        Ret = cmd.ExecuteScalar();
        if(!Convert.IsDBNull(Ret))
          iClientID = Convert.ToInt32(Ret);
        iClientID++; // new record

        Sql = new StringBuilder("INSERT INTO Clients (ClientID,Name,EntryUpdated) VALUES (");
        Sql.Append(iClientID);
        Sql.Append(",'");
        Sql.Append(GetSqlString(Name));
        Sql.Append("',GETDATE())");
        cmd.CommandText = Sql.ToString();
        iRet = cmd.ExecuteNonQuery();
        if(iRet!=1)
          return -1;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return -1;
      }

      return iClientID;
    }

    /// <summary>
    /// Add a project name.
    /// </summary>
    /// <param name="iClientID">The client id for the record.</param>
    /// <param name="Project">The project code.</param>
    /// <returns>The unique ID of the new record of -1 on failure.</returns>
    public int AddProject(int iClientID,String Project)
    {
      StringBuilder Strn = null;
      SqlCeCommand cmd = null;
      StringBuilder Sql = null;
      SqlCeException ex = null;

      if(Project.Length==0)
        return -3;

      Strn = new StringBuilder("INSERT INTO Projects (ClientID,Project,EntryUpdated) VALUES (");
      Strn.Append(iClientID);
      Strn.Append(",'");
      Strn.Append(GetSqlString(Project));
      Strn.Append("',GETDATE())");

      try
      {
        Sql = new StringBuilder();
        Sql.AppendFormat("SELECT 1 FROM Projects WHERE Project = '{0}' AND ClientID = {1}",GetSqlString(Project),iClientID);
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        if(cmd.ExecuteScalar()!=null)
          return -2;    // duplicate
        cmd.CommandText = Strn.ToString();
        if(cmd.ExecuteNonQuery()!=1)
          return -1;    // error
        return iClientID;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return -1;
      }
    }

    /// <summary>
    /// Update an existing project.
    /// </summary>
    /// <param name="iClientID">The client ID.</param>
    /// <param name="Project">The new project code.</param>
    /// <param name="Original">The original project name.</param>
    /// <returns>True if updated false on failure.</returns>
    public bool UpdateProject(int iClientID,String Project,String Original)
    {
      StringBuilder Sql = null;
      bool Ret;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;
      int iRet;

      ex = null;
      Ret = false;

      Sql = new StringBuilder();
      Sql.AppendFormat("UPDATE Projects SET Project = '{0}',EntryUpdated = GETDATE() WHERE ClientID = {1} AND Project = '{2}'",
        GetSqlString(Project),
        iClientID,
        GetSqlString(Original));

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        iRet = cmd.ExecuteNonQuery();
        Ret = iRet>=1?true:false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }

      return Ret;
    }

    /// <summary>
    /// Add a new task to a project.
    /// </summary>
    /// <param name="iClientID">The client index.</param>
    /// <param name="Project">The project name.</param>
    /// <param name="Task">The task name.</param>
    /// <returns>New record id on success, negative value on failure.</returns>
    public int AddProjectTask(int iClientID,String Project,String Task)
    {
      SqlCeCommand cmd = null;
      StringBuilder Sql = null;
      SqlCeException ex = null;
      StringBuilder Strn;
      object Ret;
      int iRet;

      Sql = null;
      Ret = null;
      cmd = null;
    
      Strn = new StringBuilder();
      Strn.AppendFormat("INSERT INTO Projects (ClientID,Project,Task,EntryUpdated) VALUES ({0},'{1}','{2}',GETDATE())",
        iClientID,
        GetSqlString(Project),
        GetSqlString(Task));

      try
      {
        // first check for duplicates
        Sql = new StringBuilder();
        Sql.AppendFormat("SELECT 1 FROM Projects WHERE Project = '{0}' AND Task = '{1}' AND ClientID = {2}",
          GetSqlString(Project),
          GetSqlString(Task),
          iClientID);
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        if(cmd.ExecuteScalar()!=null)
          return -2;    // duplicate

        // now to insert the task
        cmd.CommandText = Strn.ToString();
        iRet = cmd.ExecuteNonQuery();
        if(iRet!=1)
          return -1;
        // return the generated ID
        cmd.CommandText = "SELECT @@IDENTITY";
        Ret = cmd.ExecuteScalar();
        if(Convert.IsDBNull(Ret))
          return -1;
        return Convert.ToInt32(Ret);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return -1;
      }
    }

    /// <summary>
    /// Update a project task.
    /// </summary>
    /// <param name="RecID">The record ID.</param>
    /// <param name="Task">The new task name.</param>
    /// <returns>True on success.</returns>
    public bool UpdateProjectTask(int RecID,String Task)
    {
      StringBuilder Sql = null;
      bool Ret;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;
      int iRet;

      ex = null;
      Ret = false;

      Sql = new StringBuilder();
      Sql.AppendFormat("UPDATE Projects SET Task = '{0}',EntryUpdated = GETDATE() WHERE RecID = {1}",
        GetSqlString(Task),
        RecID);

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        iRet = cmd.ExecuteNonQuery();
        Ret = iRet==1?true:false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }

      return Ret;
    }

    /// <summary>
    /// Add a new task name.
    /// </summary>
    /// <param name="iClientID">The client ID.</param>
    /// <param name="Task">The task name.</param>
    /// <returns>The new id number, negative value on failure.</returns>
    public int AddTask(int iClientID,String Task)
    {
      SqlCeCommand cmd = null;
      StringBuilder Sql = null;
      SqlCeException ex = null;
      StringBuilder Strn;
      object Ret;
      int iRet;

      cmd = null;
      Ret = null;
      Sql = null;
    
      Strn = new StringBuilder();
      Strn.AppendFormat("INSERT INTO Tasks (ClientID,Task,EntryUpdated) VALUES ({0},'{1}',GETDATE())",
        iClientID,
        GetSqlString(Task));

      try
      {
        // first check for duplicates
        Sql = new StringBuilder();
        Sql.AppendFormat("SELECT 1 FROM Tasks WHERE Task = '{0}' AND ClientID = {1}",GetSqlString(Task),iClientID);
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        if(cmd.ExecuteScalar()!=null)
          return -2;    // duplicate

        // just do it!
        cmd.CommandText = Strn.ToString();
        iRet = cmd.ExecuteNonQuery();
        if(iRet!=1)
          return -1;
        // generated id
        cmd.CommandText = "SELECT @@IDENTITY";
        Ret = cmd.ExecuteScalar();
        if(Convert.IsDBNull(Ret))
          return -1;
        return Convert.ToInt32(Ret);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return -1;
      }
    }

    /// <summary>
    /// Update a project task name.
    /// </summary>
    /// <param name="RecID">The record index.</param>
    /// <param name="Task">The task name.</param>
    /// <returns>True on success.</returns>
    public bool UpdateTask(int RecID,String Task)
    {
      StringBuilder Sql = null;
      bool Ret;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;
      int iRet;

      ex = null;
      Ret = false;

      Sql = new StringBuilder();
      Sql.AppendFormat("UPDATE Tasks SET Task = '{0}',EntryUpdated = GETDATE() WHERE RecID = {1}",
        GetSqlString(Task),
        RecID);

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        iRet = cmd.ExecuteNonQuery();
        Ret = iRet==1?true:false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }

      return Ret;
    }

    /// <summary>
    /// Add a new contact name.
    /// </summary>
    /// <param name="iClientID">The client ID.</param>
    /// <param name="Name">The contact name.</param>
    /// <returns>The new record id, negative value on failure.</returns>
    public int AddContact(int iClientID,String Name)
    {
      SqlCeCommand cmd = null;
      StringBuilder Sql = null;
      SqlCeException ex = null;
      StringBuilder Strn;
      object Ret;
      int iRet;

      cmd = null;
      Ret = null;
      Sql = null;

      if(Name.Length==0)
        return -3;
    
      Strn = new StringBuilder();
      Strn.AppendFormat("INSERT INTO Contacts (ClientID,Contact,EntryUpdated) VALUES ({0},'{1}',GETDATE())",
        iClientID,
        GetSqlString(Name));

      try
      {
        // first check for duplicates
        Sql = new StringBuilder();
        Sql.AppendFormat("SELECT 1 FROM Contacts WHERE Contact = '{0}' AND ClientID = {1}",GetSqlString(Name),iClientID);
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        if(cmd.ExecuteScalar()!=null)
          return -2;    // duplicate

        // now to insert the contact
        cmd.CommandText = Strn.ToString();
        iRet = cmd.ExecuteNonQuery();
        if(iRet!=1)
          return -1;

        // return the generated ID
        cmd.CommandText = "SELECT @@IDENTITY";
        Ret = cmd.ExecuteScalar();
        if(Convert.IsDBNull(Ret))
          return -1;
        return Convert.ToInt32(Ret);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return -1;
      }
    }

    /// <summary>
    /// Update a contact name.
    /// </summary>
    /// <param name="RecID">The record ID.</param>
    /// <param name="Name">The contact name.</param>
    /// <returns>True on success.</returns>
    public bool UpdateContact(int RecID,String Name)
    {
      StringBuilder Sql = null;
      bool Ret;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;
      int iRet;

      ex = null;
      Ret = false;

      Sql = new StringBuilder();
      Sql.AppendFormat("UPDATE Contacts SET Contact = '{0}',EntryUpdated = GETDATE() WHERE RecID = {1}",
        GetSqlString(Name),
        RecID);

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        iRet = cmd.ExecuteNonQuery();
        Ret = iRet==1?true:false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }

      return Ret;
    }

    /// <summary>
    /// Delete all data relating to a client.
    /// </summary>
    /// <param name="iClientID">The client index.</param>
    /// <returns>True if deleted.</returns>
    public unsafe bool DeleteClient(int iClientID)
    {
      StringBuilder Sql = null;
      bool Ret=false;
      SqlCeCommand cmd = null;
      int iRet=0;

      SqlCeException ex = null;

      Sql = new StringBuilder();
      try
      {
        // record the rates deletion notifications
        Sql.AppendFormat("INSERT INTO RatesChanges (RecID,EntryUpdated,ChgType) SELECT RecID,EntryUpdated,3 FROM Rates WHERE ClientID = {0}", iClientID);
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        
        iRet = cmd.ExecuteNonQuery();
        if(iRet<0)
          return false; // error

        // delete the data now (the default rates have ClientID 0, so Rates has no foreign key)
        cmd.CommandText = String.Format("DELETE FROM Rates WHERE ClientID = {0}", iClientID);
        cmd.ExecuteNonQuery();
        Sql = new StringBuilder();
        Sql.AppendFormat("DELETE FROM Clients WHERE ClientID = {0}",iClientID);
        cmd.CommandText = Sql.ToString();
        iRet = cmd.ExecuteNonQuery();

        if(iRet<0)
          return false; // error else ok

        // let everyone know about the rates change
        Win32.SetEvent(hRatesEvent);
        Ret = true;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }

      return Ret;
    }

    /// <summary>
    /// Delete a project name.
    /// </summary>
    /// <param name="iClientID">The client ID.</param>
    /// <param name="Project">The project name.</param>
    /// <returns>True on success.</returns>
    public bool DeleteProject(int iClientID,String Project)
    {
      StringBuilder Sql = null;
      bool Ret;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;
      int iRet;

      ex = null;
      Ret = false;

      Sql = new StringBuilder();
      Sql.AppendFormat("DELETE FROM Projects WHERE ClientID = {0} AND Project = '{1}'",iClientID,GetSqlString(Project));

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        iRet = cmd.ExecuteNonQuery();
        Ret = iRet>0?true:false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }

      return Ret;
    }

    /// <summary>
    /// Delete a table row by it's RecID field.
    /// </summary>
    /// <param name="Table">The table to delete from.</param>
    /// <param name="FieldName">The field name to match against.</param>
    /// <param name="iRecID">The record ID.</param>
    /// <returns>True on success.</returns>
    public bool DeleteByRecID(String Table,String FieldName,long iRecID)
    {
      StringBuilder Sql = null;
      bool Ret;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;
      int iRet;

      ex = null;
      Ret = false;

      Sql = new StringBuilder();
      Sql.AppendFormat("DELETE FROM {0} WHERE {2} = {1}",Table,iRecID,FieldName);

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        iRet = cmd.ExecuteNonQuery();
        Ret = iRet==1?true:false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }

      return Ret;
    }

    /// <summary>
    /// Delete a table row by it's RecID field.
    /// </summary>
    /// <param name="Table">The table name.</param>
    /// <param name="iRecID">The record ID.</param>
    /// <returns>True on success.</returns>
    public bool DeleteByRecID(String Table,long iRecID)
    {
      StringBuilder Sql = null;
      bool Ret;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;
      int iRet;

      ex = null;
      Ret = false;

      Sql = new StringBuilder();
      Sql.AppendFormat("DELETE FROM {0} WHERE RecID = {1}",Table,iRecID);

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        iRet = cmd.ExecuteNonQuery();
        Ret = iRet==1?true:false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }

      return Ret;
    }

    /// <summary>
    /// Load the rates definitions for a client.
    /// </summary>
    /// <param name="pCall">Callback function to fill in the record.</param>
    /// <param name="iClientID">The client ID.</param>
    public void Load1ClientRates(GetRateItem pCall,int iClientID)
    {
      SqlCeDataReader reader = null;
      StringBuilder Sql = null;
      SqlCeException ex = null;
      RateRec Rec;
      SqlCeCommand cmd = null;

      reader = null;
      Rec = null;
      ex = null;

      Sql = new StringBuilder();
      Sql.AppendFormat("SELECT RecID, ClientID, Name, Rate, RateType, DefaultRate, EntryUpdated FROM Rates WHERE ClientID = {0} ORDER BY RateType",iClientID);
      cmd = new SqlCeCommand(Sql.ToString(),Con);
      
      try
      {
        reader = cmd.ExecuteReader();
        while(reader.Read())
        {
          Rec = new RateRec(reader);
          pCall(Rec);
        }
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
      finally
      {
        if(reader!=null)
          reader.Close();
      }
    }

    /// <summary>
    /// Add a rate definition record.
    /// </summary>
    /// <param name="Rec">The data record.</param>
    /// <returns>New record index on success, -1 on failure.</returns>
    public int AddRate(RateRec Rec)
    {
      SqlCeCommand cmd = null;
      object Ret;
      int iNewRec;
      DateTime Now;
      int Def;
      SqlCeException ex=null;
      SqlCeParameter param;
      String Strn = null;

      Strn = "INSERT INTO Rates (ClientID, Name, Rate, RateType, DefaultRate, EntryUpdated) VALUES (@ClientID, @Name, @Rate, @RateType, @DefaultRate, @EntryUpdated)";
      cmd = new SqlCeCommand(Strn,Con);

      try
      {
        param = cmd.Parameters.Add("@ClientID",SqlDbType.Int);
        param.Value = Rec.ClientID;
        param = cmd.Parameters.Add("@Name",SqlDbType.NVarChar,128);
        param.Value = Rec.Description;
        param = cmd.Parameters.Add("@Rate",SqlDbType.Decimal);
        param.Value = (decimal)Rec.GetRate();
        param = cmd.Parameters.Add("@RateType",SqlDbType.TinyInt);
        param.Value = (short)Rec.Type;
        param = cmd.Parameters.Add("@DefaultRate",SqlDbType.Bit);
        Def = Rec.Default?1:0;
        param.Value = Def;
        Now = DateTime.Now;
        param = cmd.Parameters.Add("@EntryUpdated",SqlDbType.DateTime);
        param.Value = Now;
        
        if(cmd.ExecuteNonQuery()!=1)
          return -1;

        cmd.CommandText = "SELECT @@IDENTITY";
        Ret = cmd.ExecuteScalar();
        if(Convert.IsDBNull(Ret))
          return -1;

        iNewRec = Convert.ToInt32(Ret);
        AddRatesChgNotify(iNewRec,Now,ChangeType.Created);
        
        return iNewRec;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return -1;
      }
    }

    /// <summary>
    /// Update a rate definition record.
    /// </summary>
    /// <param name="Rec">The data record.</param>
    /// <returns>True on success.</returns>
    public bool UpdateRate(RateRec Rec)
    {
      SqlCeCommand cmd = null;
      bool Ret=true;
      DateTime Now;
      int Def;
      SqlCeException ex=null;
      SqlCeParameter param;
      String Strn = null;

      Strn = "UPDATE Rates SET ClientID = @ClientID,Name = @Name,Rate = @Rate, RateType = @RateType,DefaultRate = @DefaultRate,EntryUPdated = @EntryUpdated WHERE RecID = @RecID";
      cmd = new SqlCeCommand(Strn,Con);

      try
      {
        param = cmd.Parameters.Add("@ClientID",SqlDbType.Int);
        param.Value = Rec.ClientID;
        param = cmd.Parameters.Add("@Name",SqlDbType.NVarChar,128);
        param.Value = Rec.Description;
        param = cmd.Parameters.Add("@Rate",SqlDbType.Decimal);
        param.Value = (decimal)Rec.GetRate();
        param = cmd.Parameters.Add("@RateType",SqlDbType.TinyInt);
        param.Value = (short)Rec.Type;
        param = cmd.Parameters.Add("@DefaultRate",SqlDbType.Bit);
        Def = Rec.Default?1:0;
        param.Value = Def;
        Now = DateTime.Now;
        param = cmd.Parameters.Add("@EntryUpdated",SqlDbType.DateTime);
        param.Value = Now;
        param = cmd.Parameters.Add("@RecID",SqlDbType.Int);
        param.Value = Rec.RecID;
        
        if(cmd.ExecuteNonQuery()!=1)
          Ret = false;

        AddRatesChgNotify(Rec.RecID,Now,ChangeType.Modified);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Ret = false;
      }

      return Ret;
    }

    /// <summary>
    /// Delete a rate definition record.
    /// </summary>
    /// <param name="iRecID">The records index.</param>
    /// <returns>True on success.</returns>
    public unsafe bool DeleteRate(int iRecID)
    {
      StringBuilder Sql = null;
      SqlCeCommand cmd = null;
      bool Ret;
      int iRet;

      SqlCeException ex = null;
      Ret = false;

      Sql = new StringBuilder();
      try
      {
        // record the rates deletion notifications
        Sql.AppendFormat("INSERT INTO RatesChanges (RecID,EntryUpdated,ChgType) SELECT RecID,EntryUpdated,3 FROM Rates WHERE RecID = {0}", iRecID);
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        
        iRet = cmd.ExecuteNonQuery();
        if(iRet<0)
          return false; // error

        // delete the data now
        Sql = new StringBuilder();
        Sql.AppendFormat("DELETE FROM Rates WHERE RecID = {0}",iRecID);
        cmd.CommandText = Sql.ToString();
        iRet = cmd.ExecuteNonQuery();

        Win32.SetEvent(hRatesEvent);
        return iRet>=0?true:false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Load in a list filter data.
    /// </summary>
    /// <param name="pCall">Handler per type found.</param>
    /// <param name="eType">The list type.</param>
    public void LoadListData(GetListItem pCall,ListDataType eType)
    {
      SqlCeDataReader reader=null;
      StringBuilder Sql=null;
      SqlCeException ex=null;
      SqlCeCommand cmd=null;
      
      ex = null;

      Sql = new StringBuilder("SELECT TypeID,ListText FROM ListData WHERE TypeID = ");
      Sql.Append((int)eType);
      Sql.Append(" ORDER BY ListText");

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        reader = cmd.ExecuteReader();
        while(reader.Read())
          pCall(reader.GetInt16(0),reader.GetString(1));
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
      finally
      {
        if(reader!=null)
          reader.Close();
      }
    }

    /// <summary>
    /// Load in the tasks for a client and its project.
    /// </summary>
    /// <param name="pCall">Hnalder per item.</param>
    /// <param name="iClientID">The client ID.</param>
    /// <param name="Project">The project name.</param>
    public void LoadProjectTasks(GetPrjItem pCall,int iClientID,string Project)
    {
      SqlCeDataReader reader = null;
      StringBuilder Sql = null;
      SqlCeException ex = null;
      string Task;
      SqlCeCommand cmd = null;

      reader = null;
      Task = null;
      ex = null;

      Sql = new StringBuilder();
      Sql.AppendFormat("SELECT ClientID,RecID,Project,Task FROM Projects WHERE ClientID = {0} AND Project = '{1}' ORDER BY Project,Task",iClientID,GetSqlString(Project));
      cmd = new SqlCeCommand(Sql.ToString(),Con);

      try
      {
        reader = cmd.ExecuteReader();
        while(reader.Read())
        {
          Task = String.Empty;
          if(!reader.IsDBNull(3))
            Task = reader.GetString(3);
          pCall(reader.GetInt32(1),reader.GetInt32(0),reader.GetString(2),Task);
        }
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
      finally
      {
        if(reader!=null)
          reader.Close();
      }
    }

    /// <summary>
    /// Store the entry record.
    /// </summary>
    /// <param name="Rec">The record to store.</param>
    /// <returns>The records id on success, -1 on failure.</returns>
    public long AddEntry(DataRec Rec)
    {
      SqlCeCommand cmd = null;
      object Ret;
      long iNewRec;
      DateTime Now;
      SqlCeException ex = null;
      SqlCeParameter param;
      String Strn = null;

      Strn = "INSERT INTO Entries(EntryDate, Client, Project, Phase, Task, " + "Duration, Currency, " + "Rate, RateType, Status, DatePaid, " + "BillTo, Custom1, Custom2, Custom3, " + "Notes, BreakTime, EntryUpdated) VALUES (@EntryDate, @Client, @Project, @Phase, @Task, " + "@Duration, @Currency, " + "@Rate, @RateType, @Status,  @DatePaid, " + "@BillTo, @Custom1, @Custom2, @Custom3, " + "@Notes, @BreakTime, @EntryUpdated)";
      try
      {
        cmd = new SqlCeCommand(Strn,Con);
        if(!SetEntryRecord(cmd,Rec))
          return -1;
        Now = DateTime.Now;
        param = cmd.Parameters.Add("@EntryUpdated",SqlDbType.DateTime);
        param.Value = Now;

        if(cmd.ExecuteNonQuery()!=1)
          return -1;

        cmd.CommandText = "SELECT @@IDENTITY";
        Ret = cmd.ExecuteScalar();
        if(Convert.IsDBNull(Ret))
          return -1;

        iNewRec = Convert.ToInt64(Ret);
        AddEntriesChgNotify(iNewRec,Now,ChangeType.Created);
        return iNewRec;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return -1;
      }
    }

    /// <summary>
    /// Update a data entry record.
    /// </summary>
    /// <param name="Rec">The data record.</param>
    /// <param name="iRecID">The record ID.</param>
    /// <returns>True on success.</returns>
    public bool UpdateEntry(DataRec Rec,long iRecID)
    {
      SqlCeCommand cmd = null;
      StringBuilder Sql = null;
      DateTime Now;
      bool Succeed = true;
      SqlCeException ex = null;
      SqlCeParameter param = null;

      Sql = new StringBuilder();

      Sql.AppendFormat("UPDATE Entries SET EntryDate = @EntryDate,Client = @Client,Project = @Project,"+
            "Phase = @Phase,Task = @Task,Duration = @Duration,Currency = @Currency,"+
            "Rate = @Rate,RateType = @RateType,Status = @Status,DatePaid = @DatePaid,"+
            "BillTo = @BillTo,Custom1 = @Custom1,Custom2 = @Custom2, Custom3 = @Custom3,"+
            "Notes = @Notes, BreakTime = @BreakTime, EntryUpdated = @EntryUpdated WHERE EntryID = {0}",iRecID);

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        if(!SetEntryRecord(cmd,Rec))
          return false;
        Now = DateTime.Now;
        param = cmd.Parameters.Add("@EntryUpdated",SqlDbType.DateTime);
        param.Value = Now;

        if(cmd.ExecuteNonQuery()!=1)
          return false;

        AddEntriesChgNotify(iRecID,Now,ChangeType.Modified);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return false;
      }
      return Succeed;
    }

    /// <summary>
    /// Add a new list filter data record.
    /// </summary>
    /// <param name="eType">The list data type.</param>
    /// <param name="StrText">The data text to add.</param>
    /// <returns>0 if added, 1 if it already exists or is blank, -1 on failure.</returns>
    public int AddListData(ListDataType eType,String StrText)
    {
      SqlCeCommand cmd = null;
      int iRet;
      StringBuilder Sql=null;
      StringBuilder Check=null;
      SqlCeException ex=null;
      SqlCeParameter param = null;
      SqlCeParameter param2 = null;

      if(StrText.Length==0)
        return 1;  // pretend already exists

      // if only spaces we also ignore this one.
      if(StrText.Trim().Length==0)
        return 1;  // pretend already exists

      Sql = null;
      Check = null;

      try
      {
        Sql = new StringBuilder();

        // first check for duplicates
        Check = new StringBuilder();
        Check.Append("SELECT 1 FROM ListData WHERE TypeID = @p1 AND ListText = @p2");
        cmd = new SqlCeCommand(Check.ToString(),Con);
        param = cmd.Parameters.Add("@p1",SqlDbType.SmallInt);
        param.Value = (short)eType;
        param2 = cmd.Parameters.Add("@p2",SqlDbType.NVarChar,128);
        param2.Value = StrText;
        if(cmd.ExecuteScalar()!=null)
          return 1;  // exists

        Sql.Append("INSERT INTO ListData (TypeID,ListText,EntryUpdated) VALUES (@p1,@p2,GETDATE())");
        cmd.CommandText = Sql.ToString();
        cmd.Prepare();
        iRet = cmd.ExecuteNonQuery();
        if(iRet!=1)
          return -1;
        return 0;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return -1;
      }
    }

    /// <summary>
    /// Get the client ID for the given name.
    /// </summary>
    /// <param name="Name">The client name.</param> 
    /// <returns>The client ID on success, -1 on failure.</returns>
    public int GetClientID(String Name)
    {
      StringBuilder Sql = null;
      object Ret;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;

      Ret = null;
      ex = null;

      try
      {
        Sql = new StringBuilder();

        Sql.AppendFormat("SELECT ClientID FROM Clients WHERE Name = '{0}'",GetSqlString(Name));
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        Ret = cmd.ExecuteScalar();
        if(Ret==null||Convert.IsDBNull(Ret))
          return -1;
        return Convert.ToInt32(Ret);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return -1;
      }
    }

    /// <summary>
    /// Get a list of all entries by start end.
    /// </summary>
    /// <param name="Call">Callback per row.</param>
    /// <param name="SetStart">Start range.</param>
    /// <param name="SetEnd">End range.</param>
    /// <returns>Always zero.</returns>
    public long GetEntryList(GetEntryID Call,DateTime SetStart,DateTime SetEnd)
    {
      SqlCeDataReader reader = null;
      SqlCeCommand cmd = null;
      SqlCeException ex = null;
      SqlCeParameter param2,param1;
      String Sql = null;

      Sql = "SELECT EntryID FROM Entries WHERE EntryDate BETWEEN @p1 AND @p2";

      try
      {
        cmd = new SqlCeCommand(Sql,Con);
        param1 = cmd.Parameters.Add("@p1",SqlDbType.DateTime);
        param1.Value = SetStart;
        param2 = cmd.Parameters.Add("@p2",SqlDbType.DateTime);
        param2.Value = SetEnd;
        reader = cmd.ExecuteReader();
        while(reader.Read())
          Call(reader.GetInt64(0));
        reader.Close();
        return 0;
      }
      catch(SqlCeException dberr)
      {
        ex=dberr;
        Console.WriteLine(ex.Message);
        return 0;
      }
    }

    /// <summary>
    /// Update the note in a record.
    /// </summary>
    /// <param name="iRecID">The record ID.</param>
    /// <param name="ANote">The note data.</param>
    /// <returns>True on success.</returns>
    public bool UpdateEntryNote(long iRecID,byte[] ANote)
    {
      SqlCeCommand cmd = null;
      SqlCeParameter param;
      StringBuilder Sql = null;

      DateTime Now;
      bool Succeed = true;
      SqlCeException ex = null;
      SqlCeParameter rparam;

      Sql = new StringBuilder();

      Sql.AppendFormat("UPDATE Entries SET Notes = @Notes,EntryUpdated = @EntryUpdated WHERE EntryID = {0}",iRecID);

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        param = cmd.Parameters.Add("@Notes",SqlDbType.Image);
        if(ANote!=null)
        {
          SqlBinary Val = new SqlBinary(ANote);
          param.Value = Val;
        }
        else
          param.Value = System.DBNull.Value;

        Now = DateTime.Now;
        rparam = cmd.Parameters.Add("@EntryUpdated",SqlDbType.DateTime);
        rparam.Value = Now;

        if(cmd.ExecuteNonQuery()!=1) 
          return false;

        AddEntriesChgNotify(iRecID,Now,ChangeType.Modified);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Succeed = false;
      }
      return Succeed;
    }

    /// <summary>
    /// Delete an entry given it's row index.
    /// </summary>
    /// <param name="iRecID">The row index.</param>
    /// <returns>True if deleted.</returns>
    public unsafe bool DeleteEntry(long iRecID)
    {
      StringBuilder Sql = null;
      SqlCeCommand cmd = null;

      bool Succeed = true;
      SqlCeException ex = null;

      Sql = new StringBuilder();
      try
      {
        // first record the change
        Sql.AppendFormat("INSERT INTO EntriesChanges (EntryID,EntryUpdated,ChgType) SELECT EntryID,EntryUpdated,3 FROM Entries WHERE EntryID = {0}",iRecID);
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        if(cmd.ExecuteNonQuery()!=1)
          return false; // failed
        // now delete it
        Sql = new StringBuilder();
        Sql.AppendFormat("DELETE FROM Entries WHERE EntryID = {0}",iRecID);
        cmd.CommandText = Sql.ToString();
        if(cmd.ExecuteNonQuery()!=1)
          return false;

        Win32.SetEvent(hEntriesEvent);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Succeed = false;
      }
      return Succeed;
    }

    /// <summary>
    /// Remove all list data of a given type.
    /// </summary>
    /// <param name="iType">The list data type to remove.</param>
    /// <returns>True on success.</returns>
    public bool DeleteListData(int iType)
    {
      StringBuilder Sql=null;
      bool Succeed=true;
      SqlCeCommand cmd=null;
      SqlCeException ex=null;

      Sql = new StringBuilder();
      Sql.AppendFormat("DELETE FROM ListData WHERE TypeID = {0}",iType);
      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        if(cmd.ExecuteNonQuery()<=0)
          return false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Succeed = false;
      }
      return Succeed;
    }

    /// <summary>
    /// Delete a single row of list data.
    /// </summary>
    /// <param name="iType">The list data type.</param>
    /// <param name="Data">The list data text.</param>
    /// <returns>True if removed.</returns>
    public bool DeleteListData(int iType,String Data)
    {
      StringBuilder Sql=null;
      bool Succeed=true;
      SqlCeCommand cmd=null;
      SqlCeException ex=null;

      Sql = new StringBuilder();
      Sql.AppendFormat("DELETE FROM ListData WHERE TypeID = {0} AND ListText = '{1}'",iType,GetSqlString(Data));
      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        if(cmd.ExecuteNonQuery()!=1)
          return false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Succeed = false;
      }
      return Succeed;
    }

    /// <summary>
    /// Parse the database for entry records.
    /// </summary>
    /// <param name="Fields">The fields to fetch.</param>
    /// <param name="Where">SQL where clause without the 'where'.</param>
    /// <param name="Sort">Sort order clause without the 'sort by'.</param>
    /// <param name="bDistinct">The rows to be distinct.</param>
    /// <returns>Data reader on success, null on failure.</returns>
    public SqlCeDataReader GetEntries(String Fields,String Where,String Sort,bool bDistinct)
    {
      StringBuilder Sql = null;
      object[] Args;
      StringBuilder Order = null;
      SqlCeDataReader reader = null;
      string Unique;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;

      reader = null;
      ex = null;

      Sql = new StringBuilder();
      Order = new StringBuilder();
      if(Sort.Length>0)
        Order.AppendFormat(" ORDER BY {0}",Sort);

      Args = new Object[4];
      Args[0] = Fields;
      Args[1] = Where;
      Args[2] = Order.ToString();

      if(bDistinct)
        Unique = "DISTINCT";
      else
        Unique = String.Empty;
      Args[3] = Unique;

      Sql.AppendFormat("SELECT {3} {0} FROM Entries WHERE {1}{2}",Args);
      
      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        reader = cmd.ExecuteReader();
        return reader;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
      return null;
    }

    /// <summary>
    /// Parse the database for all entry records.
    /// </summary>
    /// <param name="Where">SQL where clause without the 'where'.</param>
    /// <returns>Data reader on success, null on failure.</returns>
    public SqlCeDataReader GetEntries(String Where)
    {
      StringBuilder Sql = null;
      SqlCeDataReader reader;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;

      ex = null;

      Sql = new StringBuilder("SELECT EntryID, EntryDate, Client, Project, Phase, Task, Duration, Currency, Rate, RateType, Status, DatePaid, BillTo, Custom1, Custom2, Custom3,Notes,EntryUpdated,BreakTime FROM Entries");
      if(Where!=null)
        Sql.AppendFormat(" WHERE {0}",Where);

      Sql.Append(" ORDER BY EntryDate");

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        reader = cmd.ExecuteReader();
        return reader;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
      return null;
    }

    /// <summary>
    /// Update selected status fields.
    /// </summary>
    /// <param name="Value">The new status.</param>
    /// <param name="Where">The SQL where string.</param>
    /// <returns>True on success, false on failure.</returns>
    public unsafe bool UpdateStatus(EntryStatus Value,String Where)
    {
      String DateField;
        if(Value==EntryStatus.Paid)
          DateField = "GETDATE()";
        else
          DateField = "NULL";
      return UpdateStatus(Value,Where,DateField);
    }

    /// <param name="DateField">The SQL value for DatePaid.</param>
    public unsafe bool UpdateStatus(EntryStatus Value,String Where,String DateField)
    {
      StringBuilder Sql = null;
      SqlCeCommand cmd = null;

      bool Succeed = true;
      SqlCeException ex = null;
      SqlCeParameter param = null;

      Sql = new StringBuilder();
      try
      {
        Sql.AppendFormat("UPDATE Entries SET Status = {0},DatePaid = {2},EntryUpdated = @EntryUpdated WHERE {1}",(byte)Value,Where,DateField);

        cmd = new SqlCeCommand(Sql.ToString(),Con);
        DateTime Now = DateTime.Now;
        param = cmd.Parameters.Add("@EntryUpdated",SqlDbType.DateTime);
        param.Value = Now;

        if(cmd.ExecuteNonQuery()<0) 
          return false;

        // track the change
        Sql = new StringBuilder();
        Sql.AppendFormat("INSERT INTO EntriesChanges (EntryID,EntryUpdated,ChgType) SELECT EntryID,@EntryUpdated,2 FROM Entries WHERE {0}",Where);
        cmd.CommandText = Sql.ToString();
        if(cmd.ExecuteNonQuery()<0) 
          return false;

        Win32.SetEvent(hEntriesEvent);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Succeed = false;
      }
      return Succeed;
    }

    /// <summary>
    /// Get the client name.
    /// </summary>
    /// <param name="iClientID">The client ID.</param>
    /// <returns>The client name.</returns>
    public string GetClientName(int iClientID)
    {
      StringBuilder Sql = null;
      object Ret;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;

      Ret = null;
      ex = null;

      try
      {
        Sql = new StringBuilder();

        Sql.AppendFormat("SELECT Name FROM Clients WHERE ClientID = {0}",iClientID);
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        Ret = cmd.ExecuteScalar();
        if(Convert.IsDBNull(Ret))
          return null;
        return Convert.ToString(Ret);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
      return null;
    }

    /// <summary>
    /// Delete the entry rows included by query.
    /// </summary>
    /// <param name="Where">The SQL where clause.</param>
    /// <returns>True if deleted.</returns>
    public unsafe bool DeleteEntries(String Where)
    {
      StringBuilder Sql = null;
      SqlCeCommand cmd = null;

      bool Succeed = true;
      SqlCeException ex = null;

      Sql = new StringBuilder();

      try
      {
        // first record the change
        Sql.AppendFormat("INSERT INTO EntriesChanges (EntryID,EntryUpdated,ChgType) SELECT EntryID,EntryUpdated,3 FROM Entries WHERE {0}",Where);
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        if(cmd.ExecuteNonQuery()<0)
          return false;

        // now delete them
        Sql = new StringBuilder();
        Sql.AppendFormat("DELETE FROM Entries WHERE {0}",Where);
        cmd.CommandText = Sql.ToString();
        if(cmd.ExecuteNonQuery()<0)
          return false;

        Win32.SetEvent(hEntriesEvent);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Succeed = false;
      }
      return Succeed;
    }

    /// <summary>
    /// Load the current owner information.
    /// </summary>
    /// <returns>Data reader on success, null on failure.</returns>
    public SqlCeDataReader GetOwnerInfo()
    {
      SqlCeDataReader reader;
      StringBuilder Sql = null;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;

      ex = null;
      cmd = null;

      Sql = new StringBuilder("SELECT Name, Company, Address1, Address2, City, Province, PostalCode, Phone, Fax, Email FROM Owners WHERE OwnerID = 1");

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        reader = cmd.ExecuteReader();
        return reader;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Update the owner information in the database.
    /// </summary>
    /// <param name="Info">The data to save.</param>
    /// <returns>True on success.</returns>
    public bool UpdateOwnerInfo(List<string> Info)
    {
      int[] Sizes;
      int i;
      IEnumerator<string> Enumerator;
      bool Succeed = true;
      SqlCeParameter param = null;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;
      StringBuilder Sql = null;

      Sizes = null;
      Sql = new StringBuilder();
      Sql.Append("UPDATE Owners SET Name = @p1,Company = @p2,Address1 = @p3,Address2 = @p4,City = @p5,"+
            "Province = @p6,PostalCode = @p7,Phone = @p8,Fax = @p9,Email = @p10,EntryUpdated = GETDATE() WHERE OwnerID = 1");

      try
      {
        Sizes = new int[10] {
          50,
          100,
          100,
          100,
          50,
          20,
          20,
          32,
          32,
          50
        };

        cmd = new SqlCeCommand(Sql.ToString(),Con);

        Enumerator = Info.GetEnumerator();
        i = 1;
        while(Enumerator.MoveNext())
        {
          param = cmd.Parameters.Add("@p"+Convert.ToString(i),SqlDbType.NVarChar,Sizes[i-1]);
          if(Enumerator.Current==null)
            param.Value = System.DBNull.Value;
          else
            param.Value = Enumerator.Current;
          i++;
        }

        if(cmd.ExecuteNonQuery()!=1)
          return false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Succeed = false;
      }
      return Succeed;
    }

    /// <summary>
    /// Load in the report names.
    /// </summary>
    /// <param name="Call">The callback per name found.</param>
    /// <returns>True on success.</returns>
    public bool GetReportNames(FetchReportName Call)
    {
      SqlCeDataReader reader = null;
      StringBuilder Sql = null;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;
      bool Ret = true;

      ex = null;

      Sql = new StringBuilder("SELECT ReportID,Name,RptType FROM Reports ORDER BY Name");

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        reader = cmd.ExecuteReader();
        while(reader.Read())
          Call(reader.GetInt32(0),reader.GetString(1),(int)reader.GetByte(2));
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Ret = false;
      }
      finally
      {
        if(reader!=null)
          reader.Close();
      }
      return Ret;
    }

    /// <summary>
    /// Remove all data from the database.
    /// </summary>
    /// <returns>True if success.</returns>
    public bool RemoveAllData()
    {
      SqlCeCommand cmd = null;
      bool Ret;
      SqlCeException ex = null;

      Ret = true;
      try
      {
        cmd = new SqlCeCommand("DELETE FROM Entries",Con);
        cmd.ExecuteNonQuery();
        foreach(String Table in new String[] {"Expenses","Rates","Contacts","Tasks","Projects","Clients","ListData"})
        {
          cmd.CommandText = "DELETE FROM "+Table;
          cmd.ExecuteNonQuery();
        }
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Ret = false;
      }
      return Ret;
    }

    /// <summary>
    /// Get a data set for the list data filter.
    /// </summary>
    /// <param name="eType">The list data type.</param>
    /// <returns>Data set on success null on failure.</returns>
    public DataSet GetListData(ListDataType eType)
    {
      String SqlQuery = null;
      DataSet Ds = null;
      SqlCeDataAdapter Sql = null;

      SqlQuery = "SELECT TypeID,ListText FROM ListData";
      if(eType==ListDataType.AllText)
        SqlQuery+= " WHERE TypeID <> 10 AND LEN(ListText) > 0";
      else
      {
        SqlQuery+= " WHERE LEN(ListText) > 0 AND TypeID = "+(int)eType;
      }

      Sql = new SqlCeDataAdapter(SqlQuery,Con);
      Ds = new DataSet();
      Sql.Fill(Ds,"ListData");
      return Ds;
    }

    /// <summary>
    /// Get a list of the client info.
    /// </summary>
    /// <returns>Data set on success, null on failure.</returns>
    public DataSet GetClientData()
    {
      DataSet Ds=null;
      SqlCeDataAdapter Sql=null;

      Ds = null;
      Sql = new SqlCeDataAdapter("SELECT ClientID,Name FROM Clients WHERE ClientID > 0 ORDER BY Name",Con);

      Ds = new DataSet();
      Sql.Fill(Ds,"Clients");

      return Ds;
    }

    /// <summary>
    /// Get a dataset of projects for one or all clients.
    /// </summary>
    /// <param name="bDistinct">True to remove duplicates.</param>
    /// <param name="iClientID">The client id or -1 for all.</param>
    /// <returns>Resulting data set.</returns>
    public DataSet GetProjectData(bool bDistinct,int iClientID)
    {
      String SqlQuery = null;
      DataSet Ds = null;
      SqlCeDataAdapter Sql = null;

      Ds = null;
      SqlQuery = "SELECT DISTINCT Project FROM Projects";
      if(!bDistinct)
        SqlQuery = "SELECT Project FROM Projects";
      if(iClientID!=-1)
        SqlQuery += " WHERE ClientID = "+iClientID;
      SqlQuery += " ORDER BY Project";
      
      Sql = new SqlCeDataAdapter(SqlQuery,Con);
      Ds = new DataSet();
      Sql.Fill(Ds,"Projects");
      return Ds;
    }

    /// <summary>
    /// Get a task list in a data set.
    /// </summary>
    /// <param name="bDistinct">True to remove duplicates.</param>
    /// <param name="iClientID">The client id or -1 for all.</param>
    /// <returns>Data set on success, null on failure.</returns>
    public DataSet GetTaskData(bool bDistinct,int iClientID)
    {
      string SqlQuery = null;
      DataSet Ds = null;
      SqlCeDataAdapter Sql = null;

      Ds = null;
      SqlQuery = "SELECT DISTINCT Task FROM Tasks";
      if(!bDistinct)
        SqlQuery = "SELECT Task FROM Tasks";
      if(iClientID!=-1)
        SqlQuery += " WHERE ClientID = "+iClientID;
      SqlQuery += " ORDER BY Task";

      Sql = new SqlCeDataAdapter(SqlQuery,Con);
      Ds = new DataSet();
      Sql.Fill(Ds,"Tasks");
      return Ds;
    }

    /// <summary>
    /// Get a contact list in a data set.
    /// </summary>
    /// <param name="bDistinct">True to remove duplicates.</param>
    /// <param name="iClientID">The client id or -1 for all.</param>
    /// <returns>Data set on success, null on failure.</returns>
    public DataSet GetContactData(bool bDistinct,int iClientID)
    {
      string SqlQuery = null;
      DataSet Ds = null;
      SqlCeDataAdapter Sql = null;

      Ds = null;
      SqlQuery = "SELECT DISTINCT Contact FROM Contacts";
      if(!bDistinct)
        SqlQuery = "SELECT Contact FROM Contacts";
      if(iClientID!=-1)
        SqlQuery += " WHERE ClientID = "+iClientID;
      SqlQuery += " ORDER BY Contact";

      Sql = new SqlCeDataAdapter(SqlQuery,Con);
      Ds = new DataSet();
      Sql.Fill(Ds,"Contacts");
      return Ds;
    }
    /// <summary>
    /// Get a project data set.
    /// </summary>
    /// <param name="bDistinct">True to remove duplicates.</param>
    /// <param name="iClientID">The client id.</param>
    /// <param name="Project">The project name.</param>
    /// <returns>Data set on success, null on failure.</returns>
    public DataSet GetProjectTaskData(bool bDistinct,int iClientID,string Project)
    {
      string[] Args = null;
      string SqlQuery = null;
      DataSet Ds = null;
      SqlCeDataAdapter Sql = null;

      Ds = null;
      SqlQuery = "SELECT DISTINCT Task FROM Projects";
      if(!bDistinct)
        SqlQuery = "SELECT Task FROM Projects";

      Args = new string[6];
      Args[0] = SqlQuery;
      Args[1] = " WHERE ClientID = ";
      Args[2] = iClientID.ToString();
      Args[3] = " AND Project = '";
      Args[4] = GetSqlString(Project);
      Args[5] = "' AND Task IS NOT NULL ORDER BY Task";

      SqlQuery = String.Concat(Args);
      Sql = new SqlCeDataAdapter(SqlQuery,Con);
      Ds = new DataSet();
      Sql.Fill(Ds,"Projects");
      return Ds;
    }

    /// <summary>
    /// Determine if a csv def exists.
    /// </summary>
    /// <param name="Name">The csv def name.</param>
    /// <returns>True if exists, false if not.</returns>
    public bool IsCsvDefExists(string Name)
    {
      bool Ret;
      SqlCeCommand cmd = null;
      SqlCeException ex = null;
      Object Data;
      SqlCeParameter param = null;

      ex = null;
      Data = null;

      Ret = true;
      try
      {
        cmd = new SqlCeCommand("SELECT 1 FROM CsvDefs WHERE Name = @p1",Con);
        param = cmd.Parameters.Add("@p1",SqlDbType.NVarChar,128);
        param.Value = Name;
        Data = cmd.ExecuteScalar();
        if(Data==null)
          Ret = false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Ret = false;
      }
      return Ret;
    }

    /// <summary>
    /// Save a csv definition to the database.
    /// </summary>
    /// <param name="Name">The csv def name.</param>
    /// <param name="Def">The csv def data string.</param>
    /// <returns>True on success, false on failure.</returns>
    public bool SaveCsvDef(string Name,string Def)
    {
      SqlCeCommand cmd = null;
      bool Ret;
      string Strn;
      SqlCeException ex = null;
      SqlCeParameter param;
      Object Data;
      SqlCeParameter param2 = null;

      ex = null;
      Data = null;
      Strn = null;
      param = null;
      param2 = null;

      Ret = true;
      try
      {
        // first see if we need to insert or update
        cmd = new SqlCeCommand("SELECT 1 FROM CsvDefs WHERE Name = @p1",Con);
        param2 = cmd.Parameters.Add("@p1",SqlDbType.NVarChar,128);
        param2.Value = Name;
        Data = cmd.ExecuteScalar();

        // figure out new or update of existing
        if(Data==null)
          Strn = "INSERT INTO CsvDefs (Name,Fields) VALUES (@p1,@p2)";
        else
          Strn = "UPDATE CsvDefs SET Fields = @p2 WHERE Name = @p1";

        cmd.CommandText = Strn;
        param = cmd.Parameters.Add("@p2",SqlDbType.NVarChar,512);
        param.Value = Def;
        if(cmd.ExecuteNonQuery()<=0)
          Ret = false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Ret = false;
      }
      return Ret;
    }

    /// <summary>
    /// Remove the named csv definition.
    /// </summary>
    /// <param name="Name">The name of the csv def.</param>
    /// <returns>True on success.</returns>
    public bool DeleteCsvDef(string Name)
    {
      bool Ret;
      SqlCeCommand cmd = null;
      SqlCeException ex = null;
      SqlCeParameter param = null;

      ex = null;

      Ret = true;
      try
      {
        cmd = new SqlCeCommand("DELETE FROM CsvDefs WHERE Name = @p1",Con);
        param = cmd.Parameters.Add("@p1",SqlDbType.NVarChar,128);
        param.Value = Name;
        if(cmd.ExecuteNonQuery()<=0)
          Ret = false;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
        Ret = false;
      }
      return Ret;
    }

    /// <summary>
    /// Load in the named export file def if found.
    /// </summary>
    /// <param name="Name">The def name.</param>
    /// <returns>The def or null.</returns>
    public string LoadCsvDef(string Name)
    {
      Object Sql;
      SqlCeCommand cmd = null;
      SqlCeException ex = null;
      SqlCeParameter param = null;

      Sql = null;
      ex = null;
      try
      {
        cmd = new SqlCeCommand("SELECT Fields FROM CsvDefs WHERE Name = @p1",Con);
        param = cmd.Parameters.Add("@p1",SqlDbType.NVarChar,128);
        param.Value = Name;
        Sql = cmd.ExecuteScalar();

        if(Sql==null)
          return null;
        return Convert.ToString(Sql);
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
      return null;
    }

    /// <summary>
    /// Get a dataset of all the available export definitions.
    /// </summary>
    /// <returns>Data set of the definition names.</returns>
    public DataSet GetCsvDefData()
    {
      DataSet Ds;
      SqlCeDataAdapter Sql = null;
      String SqlQuery = null;

      Sql = null;
      Ds = null;
      SqlQuery = "SELECT Name FROM CsvDefs ORDER BY Name";
      Sql = new SqlCeDataAdapter(SqlQuery,Con);
      Ds = new DataSet();
      Sql.Fill(Ds,"CsvDefs");
      return Ds;
    }

    /// <summary>
    /// Calculate the total duration and total rates applied to
    /// get the sub-totals for a where clause.
    /// </summary>
    /// <param name="Where">The SQL where clause without the 'where'.</param>
    /// <returns>Data reader on success, null on failure.</returns>
    public SqlCeDataReader CalcEntriesSubTotals(String Where)
    {
      StringBuilder Sql = null;
      SqlCeDataReader reader = null;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;

      ex = null;

      Sql = new StringBuilder("SELECT SUM(Duration),");

      Sql.Append("SUM(CASE RateType WHEN 3 THEN Rate ELSE (CASE ROUND(Duration - FLOOR(Duration),2)"+
            "WHEN 0.17 THEN FLOOR(Duration) * Rate + 10 * Rate / 60 "+
            "WHEN 0.33 THEN FLOOR(Duration) * Rate + 20 * Rate / 60 "+
            "WHEN 0.67 THEN FLOOR(Duration) * Rate + 40 * Rate / 60 "+
            "WHEN 0.83 THEN FLOOR(Duration) * Rate + 50 * Rate / 60 "+
            "ELSE Duration * Rate END) END) FROM Entries WHERE ");

      Sql.Append(Where);

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        reader = cmd.ExecuteReader();
        return reader;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
      return null;
    }

    /// <summary>
    /// Calculate the total duration and total rates applied for each unique status to
    /// get the totals for a where clause.
    /// </summary>
    /// <param name="Where">The SQL where clause without the 'where'.</param>
    /// <returns>Data reader on success, null on failure.</returns>
    public SqlCeDataReader CalcEntriesTotals(String Where)
    {
      StringBuilder Sql = null;
      SqlCeDataReader reader = null;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;

      ex = null;

      Sql = new StringBuilder("SELECT SUM(Duration),");

      Sql.Append("SUM(CASE RateType WHEN 3 THEN Rate ELSE (CASE ROUND(Duration - FLOOR(Duration),2)"+
            "WHEN 0.17 THEN FLOOR(Duration) * Rate + 10 * Rate / 60 "+
            "WHEN 0.33 THEN FLOOR(Duration) * Rate + 20 * Rate / 60 "+
            "WHEN 0.67 THEN FLOOR(Duration) * Rate + 40 * Rate / 60 "+
            "WHEN 0.83 THEN FLOOR(Duration) * Rate + 50 * Rate / 60 "+
            "ELSE Duration * Rate END) END),Status FROM Entries WHERE ");

      Sql.Append(Where);

      Sql.Append(" GROUP BY Status ORDER BY Status");

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        reader = cmd.ExecuteReader();
        return reader;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
      return null;
    }

    /// <summary>
    /// Calculate the total duration and total rates applied to
    /// get the totals for a where clause grouped by a grouping field.
    /// </summary>
    /// <param name="GrpField">The field to group the totals by.</param>
    /// <param name="Where">The SQL where clause without the 'where'.</param>
    /// <returns>Data reader on success, null on failure.</returns>
    public SqlCeDataReader CalcEntriesGroupByTotals(String GrpField,String Where)
    {
      StringBuilder Sql = null;
      SqlCeDataReader reader = null;
      SqlCeException ex = null;
      SqlCeCommand cmd = null;

      ex = null;

      Sql = new StringBuilder("SELECT SUM(Duration),");

      Sql.Append("SUM(CASE RateType WHEN 3 THEN Rate ELSE (CASE ROUND(Duration - FLOOR(Duration),2)"+
            "WHEN 0.17 THEN FLOOR(Duration) * Rate + 10 * Rate / 60 "+
            "WHEN 0.33 THEN FLOOR(Duration) * Rate + 20 * Rate / 60 "+
            "WHEN 0.67 THEN FLOOR(Duration) * Rate + 40 * Rate / 60 "+
            "WHEN 0.83 THEN FLOOR(Duration) * Rate + 50 * Rate / 60 "+
            "ELSE Duration * Rate END) END),");
      Sql.Append(GrpField+" FROM Entries WHERE "+Where);

      Sql.Append(" GROUP BY "+GrpField+" ORDER BY ");
      Sql.Append(GrpField);

      try
      {
        cmd = new SqlCeCommand(Sql.ToString(),Con);
        reader = cmd.ExecuteReader();
        return reader;
      }
      catch(SqlCeException dberr)
      {
        ex = dberr;
        Console.WriteLine(ex.Message);
      }
      return null;
    }

    /// <summary>
    /// Return a data set of entry data information for the given query.
    /// The unused fields are all removed by the query.
    /// </summary>
    /// <param name="Where">The SQL where clause without the 'where'.</param>
    /// <returns>Data set on success, null on failure.</returns>
    public DataSet GetReportData(String Where)
    {
      DataSet Ds;
      SqlCeDataAdapter Sql;
      String SqlQuery = null;

      Sql = null;
      Ds = null;

      SqlQuery = "SELECT EntryID, EntryDate,"+
        "CONVERT(datetime,CONVERT(nvarchar, EntryDate, 101)) AS \"DateOfEntry\", " + 
        "Client, Project, Phase, Task, Duration, EntryDate AS \"Start\", "+
        "Currency, Rate,RateType, Status, DatePaid, BillTo, Custom1, Custom2, Custom3, Notes, BreakTime "+ 
        "FROM Entries WHERE "+
        Where+" ORDER BY EntryDate";

      Sql = new SqlCeDataAdapter(SqlQuery,Con);
      Ds = new DataSet();
      Sql.Fill(Ds,"Entries");
      return Ds;
    }

    /// <summary>
    /// The expense fields in the order <code>ExpenseRec</code> reads them.
    /// </summary>
    private const String ExpenseFields = "ExpenseID, Type, EntryDate, Description, Client, Project, StartOdo, Distance, "+
      "Currency, RateAmt, Status, Receipt, DatePaid, BillTo, Custom1, Custom2, Category, Notes, EntryUpdated";

    /// <summary>
    /// Store the expense data in the command.
    /// </summary>
    /// <param name="Cmd">The command to add data too.</param>
    /// <param name="Rec">A valid expense record.</param>
    private void SetExpenseRecord(SqlCeCommand Cmd,ExpenseRec Rec)
    {
      SqlCeParameter param;

      param = Cmd.Parameters.Add("@Type",SqlDbType.TinyInt);
      param.Value = (byte)Rec.Type;
      param = Cmd.Parameters.Add("@Description",SqlDbType.NVarChar,128);
      param.Value = String.IsNullOrEmpty(Rec.Description) ? (object)DBNull.Value : Rec.Description;
      param = Cmd.Parameters.Add("@EntryDate",SqlDbType.DateTime);
      param.Value = Rec.EntryDate;
      param = Cmd.Parameters.Add("@Client",SqlDbType.NVarChar,128);
      param.Value = Rec.Client;
      param = Cmd.Parameters.Add("@Project",SqlDbType.NVarChar,128);
      param.Value = String.IsNullOrEmpty(Rec.Project) ? (object)DBNull.Value : Rec.Project;
      param = Cmd.Parameters.Add("@StartOdo",SqlDbType.Int);
      param.Value = Rec.Type==ExpenseType.Mileage ? (object)Rec.StartOdo : DBNull.Value;
      param = Cmd.Parameters.Add("@Distance",SqlDbType.Int);
      param.Value = Rec.Type==ExpenseType.Mileage ? (object)Rec.Distance : DBNull.Value;
      param = Cmd.Parameters.Add("@Currency",SqlDbType.NVarChar,16);
      param.Value = String.IsNullOrEmpty(Rec.Currency) ? (object)DBNull.Value : Rec.Currency;
      param = Cmd.Parameters.Add("@RateAmt",SqlDbType.Decimal);
      param.Value = Convert.ToDecimal(Rec.GetRate());
      param = Cmd.Parameters.Add("@Status",SqlDbType.TinyInt);
      param.Value = (byte)Rec.Status;
      param = Cmd.Parameters.Add("@Receipt",SqlDbType.Bit);
      param.Value = Rec.Receipt;
      param = Cmd.Parameters.Add("@DatePaid",SqlDbType.DateTime);
      param.Value = Rec.Status==EntryStatus.Paid ? (object)Rec.GetPaidOn() : DBNull.Value;
      param = Cmd.Parameters.Add("@BillTo",SqlDbType.NVarChar,128);
      param.Value = String.IsNullOrEmpty(Rec.BillTo) ? (object)DBNull.Value : Rec.BillTo;
      param = Cmd.Parameters.Add("@Custom1",SqlDbType.NVarChar,128);
      param.Value = String.IsNullOrEmpty(Rec.Custom1) ? (object)DBNull.Value : Rec.Custom1;
      param = Cmd.Parameters.Add("@Custom2",SqlDbType.NVarChar,128);
      param.Value = String.IsNullOrEmpty(Rec.Custom2) ? (object)DBNull.Value : Rec.Custom2;
      param = Cmd.Parameters.Add("@Category",SqlDbType.NVarChar,128);
      param.Value = String.IsNullOrEmpty(Rec.Category) ? (object)DBNull.Value : Rec.Category;
      param = Cmd.Parameters.Add("@Notes",SqlDbType.NText);
      param.Value = String.IsNullOrEmpty(Rec.Note) ? (object)DBNull.Value : Rec.Note;
      param = Cmd.Parameters.Add("@EntryUpdated",SqlDbType.DateTime);
      param.Value = DateTime.Now;
    }

    /// <summary>
    /// Record expense changes for the device sync.
    /// </summary>
    /// <param name="Where">The SQL where clause of the expenses changed.</param>
    /// <param name="iType">The data modification type.</param>
    private unsafe void AddExpensesChgNotify(String Where,ChangeType iType)
    {
      SqlCeCommand cmd = new SqlCeCommand("INSERT INTO ExpensesChanges (ExpenseID,EntryUpdated,ChgType) SELECT ExpenseID,EntryUpdated,"+
        (int)iType+" FROM Expenses WHERE "+Where,Con);
      cmd.ExecuteNonQuery();
      Win32.SetEvent(hEntriesEvent);
    }

    /// <summary>
    /// Store a new expense record.
    /// </summary>
    /// <param name="Rec">The record to store.</param>
    /// <returns>The expense id on success, -1 on failure.</returns>
    public long AddExpense(ExpenseRec Rec)
    {
      SqlCeCommand cmd = null;
      long iNewRec;

      try
      {
        cmd = new SqlCeCommand("INSERT INTO Expenses (Type, Description, EntryDate, Client, Project, StartOdo, Distance, "+
          "Currency, RateAmt, Status, Receipt, DatePaid, BillTo, Custom1, Custom2, Category, Notes, EntryUpdated) VALUES "+
          "(@Type, @Description, @EntryDate, @Client, @Project, @StartOdo, @Distance, @Currency, @RateAmt, @Status, "+
          "@Receipt, @DatePaid, @BillTo, @Custom1, @Custom2, @Category, @Notes, @EntryUpdated)",Con);
        SetExpenseRecord(cmd,Rec);
        if(cmd.ExecuteNonQuery()!=1)
          return -1;
        cmd.CommandText = "SELECT @@IDENTITY";
        iNewRec = Convert.ToInt64(cmd.ExecuteScalar());
        AddExpensesChgNotify("ExpenseID = "+iNewRec,ChangeType.Created);
        return iNewRec;
      }
      catch(SqlCeException dberr)
      {
        Console.WriteLine(dberr.Message);
        return -1;
      }
    }

    /// <summary>
    /// Update an expense record.
    /// </summary>
    /// <param name="Rec">The expense record.</param>
    /// <param name="iRecID">The expense id.</param>
    /// <returns>True on success.</returns>
    public bool UpdateExpense(ExpenseRec Rec,long iRecID)
    {
      SqlCeCommand cmd = null;

      try
      {
        cmd = new SqlCeCommand("UPDATE Expenses SET Type = @Type, Description = @Description, EntryDate = @EntryDate, "+
          "Client = @Client, Project = @Project, StartOdo = @StartOdo, Distance = @Distance, Currency = @Currency, "+
          "RateAmt = @RateAmt, Status = @Status, Receipt = @Receipt, DatePaid = @DatePaid, BillTo = @BillTo, "+
          "Custom1 = @Custom1, Custom2 = @Custom2, Category = @Category, Notes = @Notes, EntryUpdated = @EntryUpdated "+
          "WHERE ExpenseID = "+iRecID,Con);
        SetExpenseRecord(cmd,Rec);
        if(cmd.ExecuteNonQuery()!=1)
          return false;
        AddExpensesChgNotify("ExpenseID = "+iRecID,ChangeType.Modified);
      }
      catch(SqlCeException dberr)
      {
        Console.WriteLine(dberr.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Update the status of the selected expenses.
    /// </summary>
    /// <param name="Value">The new status.</param>
    /// <param name="Where">The SQL where clause.</param>
    /// <param name="DatePaid">The SQL value of the paid date, used when paid.</param>
    /// <returns>True on success.</returns>
    public bool UpdateExpenseStatus(EntryStatus Value,String Where,String DatePaid)
    {
      SqlCeCommand cmd = null;

      try
      {
        cmd = new SqlCeCommand(String.Format("UPDATE Expenses SET Status = {0},DatePaid = {1},EntryUpdated = GETDATE() WHERE {2}",
          (byte)Value,Value==EntryStatus.Paid ? DatePaid : "NULL",Where),Con);
        if(cmd.ExecuteNonQuery()<0)
          return false;
        AddExpensesChgNotify(Where,ChangeType.Modified);
      }
      catch(SqlCeException dberr)
      {
        Console.WriteLine(dberr.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Update the note of an expense.
    /// </summary>
    /// <param name="iRecID">The expense id.</param>
    /// <param name="Note">The note, or null for none.</param>
    /// <returns>True on success.</returns>
    public bool UpdateExpenseNote(long iRecID,String Note)
    {
      SqlCeCommand cmd = null;
      SqlCeParameter param;

      try
      {
        cmd = new SqlCeCommand("UPDATE Expenses SET Notes = @Notes,EntryUpdated = GETDATE() WHERE ExpenseID = "+iRecID,Con);
        param = cmd.Parameters.Add("@Notes",SqlDbType.NText);
        param.Value = Note==null ? (object)DBNull.Value : Note;
        if(cmd.ExecuteNonQuery()!=1)
          return false;
        AddExpensesChgNotify("ExpenseID = "+iRecID,ChangeType.Modified);
      }
      catch(SqlCeException dberr)
      {
        Console.WriteLine(dberr.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Delete one expense.
    /// </summary>
    /// <param name="iRecID">The expense id.</param>
    /// <returns>True if deleted.</returns>
    public bool DeleteExpense(long iRecID)
    {
      return DeleteExpenses("ExpenseID = "+iRecID);
    }

    /// <summary>
    /// Delete the expenses included by query.
    /// </summary>
    /// <param name="Where">The SQL where clause.</param>
    /// <returns>True if deleted.</returns>
    public bool DeleteExpenses(String Where)
    {
      SqlCeCommand cmd = null;

      try
      {
        AddExpensesChgNotify(Where,ChangeType.Deleted);
        cmd = new SqlCeCommand("DELETE FROM Expenses WHERE "+Where,Con);
        if(cmd.ExecuteNonQuery()<0)
          return false;
      }
      catch(SqlCeException dberr)
      {
        Console.WriteLine(dberr.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Parse the database for expense records.
    /// </summary>
    /// <param name="Where">SQL where clause without the 'where', or null for all.</param>
    /// <returns>Data reader on success, null on failure.</returns>
    public SqlCeDataReader GetExpenses(String Where)
    {
      try
      {
        return new SqlCeCommand("SELECT "+ExpenseFields+" FROM Expenses"+(Where!=null ? " WHERE "+Where : "")+
          " ORDER BY EntryDate",Con).ExecuteReader();
      }
      catch(SqlCeException dberr)
      {
        Console.WriteLine(dberr.Message);
      }
      return null;
    }

    /// <summary>
    /// Get a data set of the expenses in a date range.
    /// </summary>
    /// <param name="Start">The SQL start date.</param>
    /// <param name="End">The SQL end date.</param>
    /// <returns>Data set with the table Expenses.</returns>
    public DataSet GetExpenseGridData(String Start,String End)
    {
      DataSet Ds = new DataSet();
      new SqlCeDataAdapter("SELECT "+ExpenseFields+" FROM Expenses WHERE EntryDate BETWEEN '"+Start+"' AND '"+End+"' ORDER BY EntryDate",Con).Fill(Ds,"Expenses");
      return Ds;
    }

    /// <summary>
    /// Get a data set of the expenses for the given query.
    /// </summary>
    /// <param name="Where">The SQL where clause without the 'where'.</param>
    /// <returns>Data set with the table Expenses.</returns>
    public DataSet GetExpenseReportData(String Where)
    {
      DataSet Ds = new DataSet();
      new SqlCeDataAdapter("SELECT "+ExpenseFields+", CONVERT(datetime,CONVERT(nvarchar, EntryDate, 101)) AS \"DateOfEntry\" FROM Expenses WHERE "+Where+" ORDER BY EntryDate",Con).Fill(Ds,"Expenses");
      return Ds;
    }

    /// <summary>
    /// Get a data set of the entries in a date range, to be edited in place.
    /// </summary>
    /// <param name="Start">The SQL start date.</param>
    /// <param name="End">The SQL end date.</param>
    /// <returns>Data set with the table Entries.</returns>
    public DataSet GetUpdatableEntries(String Start,String End)
    {
      DataSet Ds = new DataSet();
      new SqlCeDataAdapter("SELECT EntryID, EntryDate, Client, Project, Phase, Task, Duration, Currency, Rate, RateType, "+
        "Status, DatePaid, BillTo, Custom1, Custom2, Custom3, BreakTime FROM Entries WHERE EntryDate BETWEEN '"+
        Start+"' AND '"+End+"' ORDER BY EntryDate",Con).Fill(Ds,"Entries");
      return Ds;
    }

    /// <summary>
    /// Fill a value list with the rate types.
    /// </summary>
    /// <param name="VL">The value list to fill.</param>
    public void LoadRateTypeValueList(Infragistics.Win.ValueList VL)
    {
      AppRes S = new AppRes();

      VL.ValueListItems.Add((byte)RateRec.RateType.NormalRate,S.GetString("NormRate"));
      VL.ValueListItems.Add((byte)RateRec.RateType.OvertimeRate,S.GetString("OverRate"));
      VL.ValueListItems.Add((byte)RateRec.RateType.WeekendRate,S.GetString("WkEndRate"));
      VL.ValueListItems.Add((byte)RateRec.RateType.FixedRate,S.GetString("FixedRate"));
      VL.ValueListItems.Add((byte)RateRec.RateType.DiscountRate,S.GetString("DisRate"));
    }

    /// <summary>
    /// Save a new report definition.
    /// </summary>
    /// <param name="Name">The report name.</param>
    /// <param name="Rpt">The report.</param>
    /// <returns>The report id, -1 on failure.</returns>
    public int AddReport(String Name,IRptIntf Rpt)
    {
      SqlCeCommand cmd = null;

      try
      {
        cmd = new SqlCeCommand("INSERT INTO Reports (Name,RptType,RptData,EntryUpdated) VALUES (@p1,@p2,@p3,GETDATE())",Con);
        cmd.Parameters.Add("@p1",SqlDbType.NVarChar,64).Value = Name;
        cmd.Parameters.Add("@p2",SqlDbType.TinyInt).Value = (byte)Rpt.GetReportType();
        cmd.Parameters.Add("@p3",SqlDbType.Image).Value = new SqlBinary(Rpt.GetRptData());
        if(cmd.ExecuteNonQuery()!=1)
          return -1;
        cmd.CommandText = "SELECT @@IDENTITY";
        return Convert.ToInt32(cmd.ExecuteScalar());
      }
      catch(SqlCeException dberr)
      {
        Console.WriteLine(dberr.Message);
        return -1;
      }
    }

    /// <summary>
    /// Save a report definition over a stored one.
    /// </summary>
    /// <param name="iRptID">The report id.</param>
    /// <param name="Rpt">The report.</param>
    /// <returns>True on success.</returns>
    public bool UpdateReport(int iRptID,IRptIntf Rpt)
    {
      SqlCeCommand cmd = null;

      try
      {
        cmd = new SqlCeCommand("UPDATE Reports SET RptType = @p2,RptData = @p3,EntryUpdated = GETDATE() WHERE ReportID = "+iRptID,Con);
        cmd.Parameters.Add("@p2",SqlDbType.TinyInt).Value = (byte)Rpt.GetReportType();
        cmd.Parameters.Add("@p3",SqlDbType.Image).Value = new SqlBinary(Rpt.GetRptData());
        return cmd.ExecuteNonQuery()==1;
      }
      catch(SqlCeException dberr)
      {
        Console.WriteLine(dberr.Message);
        return false;
      }
    }

    /// <summary>
    /// Load a stored report definition.
    /// </summary>
    /// <param name="iRptID">The report id.</param>
    /// <returns>The report, null on failure.</returns>
    public IRptIntf LoadReport(int iRptID)
    {
      SqlCeDataReader reader = null;
      byte[] Data;

      try
      {
        reader = new SqlCeCommand("SELECT RptType,RptData FROM Reports WHERE ReportID = "+iRptID,Con).ExecuteReader();
        if(!reader.Read())
          return null;
        Data = reader.GetSqlBinary(1).Value;
        switch((IRptIntf.RptType)reader.GetByte(0))
        {
          case IRptIntf.RptType.Invoice:
            return new RptInvoice(Data);
          case IRptIntf.RptType.GroupBy:
            return new RptGroupBy(Data);
          case IRptIntf.RptType.Tabular:
            return new RptTabular(Data);
          case IRptIntf.RptType.MileageExpense:
            return new RptMileage(Data);
          default:
            return new RptExpense(Data);
        }
      }
      catch(SqlCeException dberr)
      {
        Console.WriteLine(dberr.Message);
        return null;
      }
      finally
      {
        if(reader!=null)
          reader.Close();
      }
    }
  }
}
