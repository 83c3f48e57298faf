/*
 * Moves billing data between the database and external files. Entry export builds a date-range
 * filter and hands it to ArcFile to write the archive, then can delete the matching entries and
 * expenses with that same filter. Client export streams each selected client as nested XML through
 * one XmlTextWriter kept in XmlDoc. The data-access callbacks GetProject, GetTask, GetContact and
 * GetRateItem write into it while the database load queries run, and LastPrj tracks the PROJECT
 * element left open between callbacks. Load either reads a .tba archive through ArcFile or
 * validates an XML file against a schema and replays its CLIENTS root into the database through
 * LoadClients and its per-section helpers.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Collections;

namespace TimeBiller
{
	internal class Archive
	{
		/// <summary>
		/// Collects schema validation messages during an XML Load; any text left here after
		/// Doc.Load rejects the file.
		/// </summary>
		StringBuilder ValidateErr;
		/// <summary>
		/// Writer shared with the export callbacks; it must be set before any database load query
		/// fires them.
		/// </summary>
		XmlTextWriter XmlDoc;
		/// <summary>
		/// Name of the PROJECT element currently open in the writer, or empty when none is open;
		/// reset for each client.
		/// </summary>
		string LastPrj = string.Empty;

		public Archive()
		{
		}

		public bool ExportEntries(CommonData AppData, string Filename, DateTime StartD, DateTime EndD, bool bDelAfter)
		{
			string sQuery;
			ArcFile Arc = null;
		
			// build query to export entries to delete for date range
			sQuery = string.Format("EntryDate BETWEEN CONVERT(datetime,'{0}') AND CONVERT(datetime,'{1}') ", StartD.ToString(DataAccess.GetSqlDateFormat()), EndD.ToString(DataAccess.GetSqlDateTimeFormat()));

			// export entries
			Arc = new ArcFile();
			// The same filter string is reused as the delete condition below, so the deleted rows
			// are exactly the range that was archived; if archiving fails nothing is deleted.
			if(!Arc.Create(Filename, ArcFile.BackupType.ArchiveFile, AppData.dbData, sQuery))
				return false;

			// delete exported entries and expenses
			if (bDelAfter)
			{
				// Expenses are only deleted after entry deletion succeeds; a failure there stops
				// before expenses are touched.
				if (!AppData.dbData.DeleteEntries(sQuery))
					return false;
				if (!AppData.dbData.DeleteExpenses(sQuery))
					return false;
			}
			return true;
		}

		/// <summary>
		/// The file extension picks the path. Every failure shows a message box and returns false.
		/// </summary>
		public bool Load(CommonData AppData, string Filename)
		{
			XmlReaderSettings Settings = null;
			XmlReader Reader = null;
			XmlDocument Doc = null;
			XmlNode Node;
			StringBuilder sb;
			XmlSchemaSet Schemas = null;
			AppRes Res = null;
			ArcFile Arc = null;

			// archive file take priority
			if (Filename.EndsWith(".tba"))
			{
				Arc = new ArcFile();
				Res = new AppRes();

				// Result codes other than these three fall through to return true.
				switch (Arc.Load(Filename, AppData.dbData))
				{
					case ArcFile.Code.Failed:
						MessageBox.Show(Res.GetString("ArcFailed"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					case ArcFile.Code.WrongType:
						MessageBox.Show(Res.GetString("ArcBadType"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					case ArcFile.Code.WrongVersion:
						MessageBox.Show(Res.GetString("ArcBadVer"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
				}
			}
			else
			{
				// XML instance import
				ValidateErr = new StringBuilder();
				Schemas = new XmlSchemaSet();
				sb = new StringBuilder(Application.StartupPath);
				sb.Append("\\ClientArchive.xsd");
				// The schema file is read from the executable's folder and registered under the
				// namespace "client-schema".
				Schemas.Add("client-schema", sb.ToString());

				Settings = new XmlReaderSettings();
				Settings.ValidationType = ValidationType.Schema;
				Settings.Schemas = Schemas;
				// Validation problems are collected by OnValidationError instead of being thrown,
				// so Doc.Load can finish and they are shown together.
				Settings.ValidationEventHandler += new ValidationEventHandler(OnValidationError);

				Doc = new XmlDocument();
		
				try
				{
					Reader = XmlReader.Create(Filename, Settings);

					// validate it against the schema
					Doc.PreserveWhitespace = false;
					Doc.Load(Reader);
					
					// check for parsing errors
					if (ValidateErr.Length > 0)
					{
						// Any validation message aborts the import before anything is written to
						// the database.
						Res = new AppRes();
						MsgForm dlg = new MsgForm();

						dlg.DisplayMsg(ValidateErr.ToString(), Res.GetString("XmlErr"));
						return false;
					}

					// import the validated XML document
					Node = Doc.DocumentElement;
					// The comparison is case-sensitive. Any other root name imports nothing, yet
					// the method still returns true.
					if (String.Compare(Node.Name, "CLIENTS") == 0)
						LoadClients(AppData.dbData, Doc);
				}
				catch (Exception e)
				{   
					MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				finally
				{
					if (Reader != null)
						Reader.Close();
					if (XmlDoc != null)
						((IDisposable)XmlDoc).Dispose();
				}
			}
			return true;
		}

		/// <summary>
		/// Writes one CLIENT element per ID, each holding PROJECTS, TASKS, CONTACTS and RATES
		/// sections. When the XML completes it optionally deletes those clients.
		/// </summary>
		public bool ExportClients(CommonData AppData, string Filename, ArrayList Clients, bool bDelAfter)
		{
			string sName;
			int ID;
			Encoding oCType = null;


			// what will be our character type?
			try
			{
				// Setting 0 passes a null encoding, which makes XmlTextWriter write UTF-8 and omit
				// the encoding declaration. Other values index XmlEncoding.Types, and an
				// unsupported name stops the export with a message.
				if (AppData.AppConf.GetXmlEncoding() == 0)
					oCType = null;
				else
					oCType = Encoding.GetEncoding(XmlEncoding.Types[(int)AppData.AppConf.GetXmlEncoding()]);
			}
			catch (System.NotSupportedException e)
			{
				MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}


			XmlTextWriter Writer = new XmlTextWriter(Filename, oCType);

			try
			{
				Writer.Formatting = Formatting.Indented;
				// Must be assigned here, before the callbacks below run and write into XmlDoc.
				XmlDoc = Writer;
			
				Writer.WriteStartDocument();
				Writer.WriteStartElement("CLIENTS");
				Writer.WriteAttributeString("Version", Convert.ToString(ArcVer.Version));
			
				DataAccess.GetPrjItem GetPrjItem = new DataAccess.GetPrjItem(GetProject);
				DataAccess.GetClientItem GetTaskItem = new DataAccess.GetClientItem(GetTask);
				DataAccess.GetClientItem GetContItem = new DataAccess.GetClientItem(GetContact);
				DataAccess.GetRateItem GetRItem = new DataAccess.GetRateItem(GetRateItem);
				IEnumerator EntryEnum = Clients.GetEnumerator();

				while(EntryEnum.MoveNext())
				{
					LastPrj = string.Empty;

					// Clients must hold boxed ints; any other item makes the cast throw, which the
					// catch below reports.
					ID = (int)EntryEnum.Current;
					// A client with no name is written with an empty Name attribute.
					if ((sName = AppData.dbData.GetClientName(ID)) == null)
						sName = string.Empty;

					Writer.WriteStartElement("CLIENT");
					Writer.WriteAttributeString("Name", sName);

					Writer.WriteStartElement("PROJECTS");
					// GetProject opens each PROJECT but only closes the previous one. Example rows
					// (A,t1),(A,t2),(B,"") give A with two TASK elements, closed when B arrives; B
					// stays open until the check below.
					AppData.dbData.LoadProjects(GetPrjItem, ID);

					// if there was any, zip the last one out.
					if (LastPrj.Length > 0)
						 Writer.WriteEndElement();

					Writer.WriteEndElement();

					Writer.WriteStartElement("TASKS");
					AppData.dbData.LoadTasks(GetTaskItem, ID);
					Writer.WriteEndElement();

					Writer.WriteStartElement("CONTACTS");
					AppData.dbData.LoadContacts(GetContItem, ID);
					Writer.WriteEndElement();

					Writer.WriteStartElement("RATES");
					AppData.dbData.Load1ClientRates(GetRItem, ID);
					Writer.WriteEndElement();
					
					Writer.WriteEndElement();
				}
			
				Writer.WriteEndElement();
				Writer.WriteEndDocument();
			}
			catch (Exception e)
			{   
				MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				// Runs even after an error, so a partially written file is still released.
				Writer.Flush();
				Writer.Close();
				((IDisposable)Writer).Dispose();
			}

			// erase the exported clients from the database and save resources/db space
			if (bDelAfter)
			{
				// Deletion runs only after the whole XML was written without an exception.
				foreach (int iDelID in Clients)
					AppData.dbData.DeleteClient(iDelID);
			}
			return true;
		}

		/// <summary>
		/// A single RateRec is refilled for every RATE node before AddRate. Default is true only
		/// for the exact text "Y". Any missing attribute or bad value stops the remaining rates and
		/// returns false.
		/// </summary>
		bool LoadRates(DataAccess dbData, XmlNodeList Rates, int iClientID)
		{
			RateRec Rate = null;
			XmlNode Node = null;
			IEnumerator RateEnum = null;

			try
			{
				Rate = new RateRec();
				RateEnum = Rates.GetEnumerator();
				while(RateEnum.MoveNext())
				{
					Node = (XmlNode)RateEnum.Current;

					Rate.ClientID = iClientID;
					// The Type attribute goes through Convert.ToByte, so text outside 0 to 255
					// throws.
					Rate.Type = (RateRec.RateType)Convert.ToByte(Node.Attributes["Type"].Value);
					Rate.Description = Node.Attributes["Description"].Value;
					Rate.SetRate(Node.InnerText);
					Rate.Default = (String.Compare(Node.Attributes["Default"].Value, "Y") == 0) ? true : false;
					dbData.AddRate(Rate);
				}
			}
			catch (Exception e)
			{   
				MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds each child's text as a contact of the client; the first exception stops the rest.
		/// </summary>
		bool LoadContacts(DataAccess dbData, XmlNodeList Contacts, int iClientID)
		{
			IEnumerator ContactEnum = null;
			string sName = null;
			XmlNode Node = null;
		
			try
			{
				ContactEnum = Contacts.GetEnumerator();
				while(ContactEnum.MoveNext())
				{
					Node = (XmlNode)ContactEnum.Current;	
					sName = Node.InnerText;
					dbData.AddContact(iClientID, sName);
				}
		
			}
			catch (Exception e)
			{   
				MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds each child's text as a task of the client; the first exception stops the rest.
		/// </summary>
		bool LoadTasks(DataAccess dbData, XmlNodeList Tasks, int iClientID)
		{
			IEnumerator TaskEnum = null;
			string sName = null;
			XmlNode Node = null;
		
			try
			{
				TaskEnum = Tasks.GetEnumerator();
				while(TaskEnum.MoveNext())
				{
					Node = (XmlNode)TaskEnum.Current;	
					sName = Node.InnerText;
					dbData.AddTask(iClientID, sName);
				}
		
			}
			catch (Exception e)
			{   
				MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		/// <summary>
		/// A PROJECT without children is added on its own. With children, each child's text goes
		/// through AddProjectTask and AddProject is not called. Example: PROJECT A with two TASKs
		/// gives two AddProjectTask calls.
		/// </summary>
		bool LoadProjects(DataAccess dbData, XmlNodeList Prjs, int iClientID)
		{
			IEnumerator PrjEnum = null;
			XmlNode Node = null;
			string sName = null;
			IEnumerator TaskEnum = null;
			XmlNode TaskNode = null;

			try
			{
				PrjEnum = Prjs.GetEnumerator();
				while(PrjEnum.MoveNext())
				{
					Node = (XmlNode)PrjEnum.Current;
					sName = Node.Attributes["Name"].Value;

					if (!Node.HasChildNodes)
						dbData.AddProject(iClientID, sName); 
					else
					{
						TaskEnum = Node.ChildNodes.GetEnumerator();
						while(TaskEnum.MoveNext())
						{
							TaskNode = (XmlNode)TaskEnum.Current;
							dbData.AddProjectTask(iClientID, sName, TaskNode.InnerText); 
						}
					}
				}
		
			}
			catch (Exception e)
			{   
				MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Takes CLIENT elements from anywhere in the document. Section helpers report their own
		/// errors and their results are not checked, so a bad section does not stop the next one.
		/// </summary>
		bool LoadClients(DataAccess dbData, XmlDocument Doc)
		{
			XmlNode MyNode;
			int iID;
			string sNode;
			XmlNodeList ClientNoteList;
			IEnumerator ClientEnum=null, NodeEnum=null;
			XmlNode Node=null;
		
			MyNode=Doc.DocumentElement;
			int iArcVer;

			try
			{
				// A missing Version attribute throws here and aborts the whole import before any
				// client is added.
				iArcVer = Convert.ToInt32(Doc.DocumentElement.Attributes["Version"].Value);
				ClientNoteList = Doc.GetElementsByTagName("CLIENT");
				ClientEnum = ClientNoteList.GetEnumerator();

				while(ClientEnum.MoveNext())
				{
					Node = (XmlNode)ClientEnum.Current;					

					// AddClient returning -2 skips that client and all its sections.
					if ((iID = dbData.AddClient(Node.Attributes["Name"].Value)) == -2)
					{
						// client already exists
						continue;
					}

					NodeEnum = Node.ChildNodes.GetEnumerator();
					while(NodeEnum.MoveNext())
					{
						MyNode=((XmlNode)NodeEnum.Current);
						sNode = MyNode.Name;
						// Section names match case-sensitively; other child elements are ignored.
						if (String.Compare(sNode, "PROJECTS") == 0)
							LoadProjects(dbData, MyNode.ChildNodes, iID);

						if (String.Compare(sNode, "TASKS") == 0)
							LoadTasks(dbData, MyNode.ChildNodes, iID);

	
						if (String.Compare(sNode, "CONTACTS") == 0)
							LoadContacts(dbData, MyNode.ChildNodes, iID);


						if (String.Compare(sNode, "RATES") == 0)
							LoadRates(dbData, MyNode.ChildNodes, iID);
					}
				}
		
			}
			catch (Exception e)
			{   
				MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
	
		}

		public class BackupType
		{
			public static int BackupFile = 1;
			public static int ArchiveFile = 2;
			public static int ClientOnly = 4;
		}

		public class ArcVer
		{
			/// <summary>
			/// Written as the Version attribute of the exported CLIENTS root.
			/// </summary>
			public static int Version = 300;
			public static int Version28 = 252;
		}

		/// <summary>
		/// Called once per project row. A change of Prj closes the previous PROJECT, if any, and
		/// opens a new one. An empty Task means the row carries no task.
		/// </summary>
		void GetProject(int iID, int iProject, string Prj, string Task)
		{
			if (String.Compare(Prj, LastPrj) != 0)
			{
				// did they do tasks?? we have to do this blindly because
				// the query is ordered by task - so we dont get all info about project until last row
				if (LastPrj.Length > 0)
					XmlDoc.WriteEndElement();

				XmlDoc.WriteStartElement("PROJECT");
				XmlDoc.WriteAttributeString("Name", Prj);
				LastPrj = Prj;
			}

			if (Task.Length > 0)
				XmlDoc.WriteElementString("TASK", Task);
		}


		/// <summary>
		/// Writes one TASK into the TASKS element opened by ExportClients.
		/// </summary>
		void GetTask(int iID, string Name)
		{
			XmlDoc.WriteElementString("TASK", Name);
		}

		/// <summary>
		/// Writes one CONTACT into the CONTACTS element opened by ExportClients.
		/// </summary>
		void GetContact(int iID, string Name)
		{
			XmlDoc.WriteElementString("CONTACT", Name);
		}

		/// <summary>
		/// Writes a RATE element with its attributes and the rate as element text.
		/// </summary>
		void GetRateItem(RateRec Rec)
		{
			XmlDoc.WriteStartElement("RATE");
			XmlDoc.WriteAttributeString("Type", Convert.ToString((int)Rec.Type));
			XmlDoc.WriteAttributeString("Description", Rec.Description);
			XmlDoc.WriteAttributeString("Default", (Rec.Default == true) ? "Y" : "N");

			double AsDbl64bit = Rec.GetRate();
			// "f2" gives two decimals in the current culture, e.g. 12.5 becomes "12.50".
			XmlDoc.WriteString(AsDbl64bit.ToString("f2"));
			
			XmlDoc.WriteEndElement();
		}

		void OnValidationError(object sender, ValidationEventArgs args)
		{
			// Each message is appended on its own line, so the dialog lists them one per line.
			ValidateErr.Append(string.Format("{0}\r\n", args.Message));
		}
	}
}
