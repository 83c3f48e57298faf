using System;
using System.Data.SqlServerCe;
using System.IO;
using DbUpdate;

// The data folder is process-wide (APPDATA/XDG_CONFIG_HOME), so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TimeBiller.Tests
{
	/// <summary>
	/// A fresh TimeBiller database in a temp folder, made as the program makes it on its first start:
	/// SqlCeEngine.CreateDatabase, then XmlDbUpdate.UpdateDatabase with the shipped TimeBillerSchema.xml.
	/// The folder stands in for the application data folder (APPDATA, and XDG_CONFIG_HOME under Mono).
	/// </summary>
	internal static class TestDb
	{
		static readonly object Lock = new object();

		public static string SchemaFile
		{
			get { return Path.Combine(Path.GetDirectoryName(typeof(DataAccess).Assembly.Location), "TimeBillerSchema.xml"); }
		}

		/// <summary>A connected DataAccess on a new database (its folder: the returned db's data folder).</summary>
		public static DataAccess Create()
		{
			lock (Lock)
			{
				string dir = Path.Combine(Path.GetTempPath(), "tb-test-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(Path.Combine(dir, "TimeBiller"));
				Environment.SetEnvironmentVariable("APPDATA", dir);
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
				XmlDbUpdate upd = new XmlDbUpdate(new AppLog(Path.Combine(dir, "TimeBiller", "DbUpdate.log")));
				new SqlCeEngine(upd.GetConnectString()).CreateDatabase();
				if (!upd.UpdateDatabase(SchemaFile))
					throw new InvalidOperationException(File.ReadAllText(Path.Combine(dir, "TimeBiller", "DbUpdate.log")));
				DataRec.SetConfigObject(new Configs());   // as the start does; defaults: no minimum time
				DataAccess db = new DataAccess();
				if (!db.Connect())
					throw new InvalidOperationException("no connection to the new database");
				return db;
			}
		}
	}
}
