// Stand-in for System.Data.SqlServerCe.SqlCeConnection and SqlCeEngine (SQL Server Compact):
// the .sdf file is an SQLite database opened through Mono.Data.Sqlite.
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public class SqlCeConnection : IDisposable
	{
		internal SqliteConnection Lite;

		static SqlCeConnection()
		{
			SqlCeDialect.RegisterFunctions();
		}

		public SqlCeConnection() { }

		public SqlCeConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString { get; set; }

		public ConnectionState State
		{
			get { return Lite == null ? ConnectionState.Closed : Lite.State; }
		}

		/// <summary>The file named by "Data Source" (SQL CE's Password has no SQLite meaning and is dropped).</summary>
		internal static string FileOf(string connectionString)
		{
			Match m = Regex.Match(connectionString ?? "", @"Data Source\s*=\s*(?:'([^']*)'|""([^""]*)""|([^;]*))", RegexOptions.IgnoreCase);
			if (!m.Success)
				throw new SqlCeException("The connection string has no Data Source.");
			string file = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value.Trim();
			if (Path.DirectorySeparatorChar == '/')
				file = file.Replace('\\', '/');
			return file;
		}

		public void Open()
		{
			string file = FileOf(ConnectionString);
			if (!File.Exists(file))
				throw new SqlCeException("The database file cannot be found. [ Data Source = " + file + " ]");
			try
			{
				Lite = new SqliteConnection("Data Source=" + file + ";Version=3");
				Lite.Open();
				// SQL CE keeps its foreign keys (ON DELETE CASCADE)
				using (SqliteCommand c = new SqliteCommand("PRAGMA foreign_keys = ON", Lite))
					c.ExecuteNonQuery();
			}
			catch (SqliteException e)
			{
				Lite = null;
				throw new SqlCeException(e.Message, e);
			}
		}

		public void Close()
		{
			if (Lite != null)
			{
				Lite.Close();
				Lite = null;
			}
		}

		public void Dispose()
		{
			Close();
		}
	}

	public class SqlCeEngine : IDisposable
	{
		public SqlCeEngine() { }

		public SqlCeEngine(string connectionString)
		{
			LocalConnectionString = connectionString;
		}

		public string LocalConnectionString { get; set; }

		/// <summary>Creates the empty database file; fails like SQL CE if it exists.</summary>
		public void CreateDatabase()
		{
			string file = SqlCeConnection.FileOf(LocalConnectionString);
			if (File.Exists(file))
				throw new SqlCeException("The database file already exists. [ Data Source = " + file + " ]");
			try
			{
				SqliteConnection.CreateFile(file);
			}
			catch (Exception e)
			{
				throw new SqlCeException(e.Message, e);
			}
		}

		public void Dispose() { }
	}

	public class SqlCeException : System.Data.Common.DbException
	{
		public SqlCeException(string message) : base(message) { }

		public SqlCeException(string message, Exception inner) : base(message, inner) { }
	}
}
