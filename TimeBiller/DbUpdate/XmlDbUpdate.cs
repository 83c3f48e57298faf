#region Using directives

using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Data.SqlServerCe;

#endregion

namespace DbUpdate
{
    /// <summary>
    /// Applies schema changes from a DbUpdates XML file to the local SQL Server Compact database.
    /// </summary>
    class XmlDbUpdate
    {
        #region Data Members
        private SqlCeConnection Con;
        private AppLog ALog;
        #endregion

        #region Utilities
        /// <summary>
        /// Connect to the database.
        /// </summary>
        /// <remarks>
        /// This function opens the connection to the database. It returns
        /// true to indicate connection succeeded, or false to indicate failure.
        /// </remarks>
        protected bool Connect()
        {
            SqlCeException e = null;

            // The string is set on every call, so Connect may run again after Close.
            Con.ConnectionString = GetConnectString();
            try
            {
                Con.Open();
            }
            catch (SqlCeException e2)
            {
                e = e2;
                ALog.WriteMsg(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Close the database connection.
        /// </summary>
        /// <remarks>This function closes the connection to the database, if open.</remarks>
        protected void Close()
        {
            if ( Con.State == ConnectionState.Open )
            {
                Con.Close();
            }
        }

        /// <summary>
        /// Execute a SQL command.
        /// </summary>
        /// <param name="CmdStr">SQL command string to be executed</param>
        /// <returns>Returns true for success, false for failure</returns>
        /// <remarks>
        /// This member function instructs the database to execute the SQL
        /// command that is passed in. If the command fails, it returns
        /// immediately.
        /// </remarks>
        protected bool ExecuteSqlCmd(string CmdStr)
        {
            SqlCeCommand c = null;
            SqlCeException e;

            e = null;
            try
            {
                c = new SqlCeCommand(CmdStr, Con);
                // Only SqlCeException is caught and logged; other exceptions reach the caller.
                c.ExecuteNonQuery();
            }
            catch (SqlCeException e2)
            {
                e = e2;
                ALog.WriteMsg(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Test whether a table exists in the data base.
        /// </summary>
        /// <param name="Table">Table to be queried</param>
        /// <returns>TRUE if table exists; False if not, or error</returns>
        /// <remarks>
        /// This member function runs a SQL query to determine whether or not
        /// a named table exists in the database.
        /// </remarks>
        protected bool IsTableExists(string Table)
        {
            SqlCeCommand c = null;
            object o;
            SqlCeException e;
            bool r;


            o = null;
            e = null;
            r = true;

            try
            {
                c = new SqlCeCommand(
                    "SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @Table", Con);
                c.Parameters.AddWithValue("@Table", (object)Table ?? DBNull.Value);
                // ExecuteScalar returns null when no row matches. On an error this method also
                // returns false, so a NewOnly table then looks missing and its commands run.
                o = c.ExecuteScalar();
                r = (o != null);
            }
            catch (SqlCeException e2)
            {
                e = e2;
                ALog.WriteMsg(e.Message);
                return false;
            }
            return r;
        }

        /// <summary>
        /// Test whether a column exists in the data base.
        /// </summary>
        /// <param name="Table">Table to which the column belongs</param>
        /// <param name="Name">Column for which to test</param>
        /// <returns>TRUE if column exists; False if not, or error</returns>
        /// <remarks>
        /// This member function runs a SQL query to determine whether or not
        /// a named column exists in the named table in the database.
        /// </remarks>
        protected bool IsColumnExists(string Table, string Name)
        {
            SqlCeCommand c = null;
            object o;
            SqlCeException e;
            bool r;


            o = null;
            e = null;
            r = true;

            try
            {
                c = new SqlCeCommand(
                    "SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = @Name AND TABLE_NAME = @Table", 
                    Con);
                c.Parameters.AddWithValue("@Name", (object)Name ?? DBNull.Value);
                c.Parameters.AddWithValue("@Table", (object)Table ?? DBNull.Value);
                o = c.ExecuteScalar();
                r = (o != null);
            }
            catch (SqlCeException e2)
            {
                e = e2;
                ALog.WriteMsg(e.Message);
                return false;
            }
            return r;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="LogIn">Log to which messages are written</param>
        public XmlDbUpdate(AppLog LogIn)
        {
            ALog = LogIn;
            Con = new SqlCeConnection();
        }

        /// <summary>
        /// Get database connection string.
        /// </summary>
        /// <returns>Connection string for the database</returns>
        /// <remarks>
        /// This function pieces together the connection string to be used for
        /// connecting to the database.
        /// </remarks>
        public string GetConnectString()
        {
            string FileNameStr = null;
            string ConnectStr;

            // The database lives in the TimeBiller folder under the roaming application-data
            // folder.
            FileNameStr = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + 
                           "\\TimeBiller\\TimeBillerData.sdf";
            ConnectStr = "Data Source='" + FileNameStr + "';Password='DB_PASSWORD_PLACEHOLDER'";
            return ConnectStr;
        }

        /// <summary>
        /// Read an update file and perform the coomands within.
        /// </summary>
        /// <param name="Filename">File to be read.</param>
        /// <returns>Returns True for success, False for failure.</returns>
        /// <remarks>
        /// This function reads an XML update file, and executes the database changes
        /// within.
        /// </remarks>
        public bool UpdateDatabase(string Filename)
        {
            XmlNode LevelImNode;
            XmlReaderSettings ReadSet = null; 
            XmlDocument Doc;
            XmlReader XmlRdr;
            XmlElement Root;
            XmlException e;
            bool ChangeTable, NewTable, NewColumn;
            string TableStr, ColStr;

            //  
            //  This objects are not used inside try clause, but must be
            //  initialized inside due to error handling.
            //
            Doc = null;
            XmlRdr = null;
            Root = null;
            e = null;
            LevelImNode = null;
            TableStr = null;
            ColStr = null;

            // These two early exits come before the try, so the finally below does not run for
            // them.
            if (!File.Exists(Filename))
            {
                ALog.WriteMsg("Update XML file missing.");
                return false;
            }
            ALog.WriteMsg(string.Format("Loading {0}", Filename));

            //
            //  Connect to the database
            //
            if (!Connect()) return false;

            //
            //  Set up the reader settings, instantiate a document, and load the file.
            //
            ReadSet = new XmlReaderSettings();
            ReadSet.ValidationType = ValidationType.None;           
            Doc = new XmlDocument();
            try
            {
                XmlRdr = XmlReader.Create(Filename, ReadSet);
                Doc.PreserveWhitespace = false;
                Doc.Load(XmlRdr);
                Root = Doc.DocumentElement; 

                //
                //  Insure we have the intended root.
                //
                if (string.CompareOrdinal(Root.Name, "DbUpdates") != 0) return true;    

                //
                //  Loop the children of root
                //
                foreach ( XmlNode Lvl1 in Root.ChildNodes )
                {
                    // The flags are reset for each node so a decision never carries over from the
                    // previous one.
                    ChangeTable = false;
                    NewColumn = false;

                    // 
                    //  Process a table node.
                    //
                    if (string.CompareOrdinal(Lvl1.Name, "Table") == 0)
                    {
                        // Table and NewOnly are required. MustExists is read only when NewOnly is
                        // not "Y", and a missing required attribute throws a
                        // NullReferenceException that is not caught here.
                        TableStr = Lvl1.Attributes["Table"].Value;
                        NewTable = (string.CompareOrdinal(
                                    Lvl1.Attributes["NewOnly"].Value, "Y") == 0);

                        if (NewTable)
                        {
                            // NewOnly tables run their commands only when the table is absent,
                            // MustExists tables only when it is present, and all others always.
                            ChangeTable = !IsTableExists(TableStr);
                        }
                        else if (string.CompareOrdinal(
                                    Lvl1.Attributes["MustExists"].Value, "Y") == 0)
                        {
                            ChangeTable = IsTableExists(TableStr);
                        }
                        else ChangeTable = true;

                        if (ChangeTable)
                        {
                            //
                            //  Loop the children of table
                            //
                            foreach (XmlNode LevelIm in Lvl1.ChildNodes)
                            {
                                // Each child's text is one SQL command, run in document order. The
                                // first failure stops the whole update, and commands already run
                                // stay applied because no transaction wraps them.
                                if (!ExecuteSqlCmd(LevelIm.InnerText))
                                {
                                    return false;
                                }
                            }
                        }

                        ChangeTable = false;
                    }
                    //
                    //  Process a Column node.
                    //
                    if (string.CompareOrdinal(Lvl1.Name, "Column") == 0)
                    {
                        TableStr = Lvl1.Attributes["Table"].Value;
                        ColStr = Lvl1.Attributes["Name"].Value;
                        NewColumn = (string.CompareOrdinal(
                                    Lvl1.Attributes["NewOnly"].Value, "Y") == 0);

                        if (NewColumn)
                        {
                            // A NewOnly column is added only when absent; a lookup error also
                            // counts as absent.
                            ChangeTable = !IsColumnExists(TableStr, ColStr);
                        }
                        else ChangeTable = true;

                        if (ChangeTable)
                        {
                            //
                            //  Loop the children of column
                            //
                            foreach (XmlNode LevelIm in Lvl1.ChildNodes)
                            {
                                if (!ExecuteSqlCmd(LevelIm.InnerText))
                                {
                                    return false;
                                }
                            }
                        }

                    }
                }
                return true;
            }
            catch (XmlException e1)
            {
                e = e1;
                ALog.WriteMsg(e.Message);
                return false;
            }
            finally
            {
                //
                //  Regardless of success ot failure, close out the resources.
                //
                XmlRdr.Close();
                // The connection is closed on every path through the try, including the early
                // returns.
                Close();
            }
        }
        #endregion

    }
}
