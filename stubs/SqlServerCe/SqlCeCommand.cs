// Stand-in for System.Data.SqlServerCe.SqlCeCommand, SqlCeParameter, SqlCeParameterCollection and
// SqlCeDataAdapter (SQL Server Compact): the statement runs on SQLite, its parameters bound as SQL CE means them.
using System.Collections.Generic;
using System.Data.SqlTypes;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public class SqlCeParameter
	{
		public SqlCeParameter(string name, SqlDbType type, int size)
		{
			ParameterName = name;
			SqlDbType = type;
			Size = size;
		}

		public string ParameterName { get; set; }
		public SqlDbType SqlDbType { get; set; }
		public int Size { get; set; }
		public object Value { get; set; }

		/// <summary>The value as SQLite stores it.</summary>
		internal object LiteValue()
		{
			object v = Value;
			if (v == null || v is DBNull || (v is INullable n && n.IsNull))
				return DBNull.Value;
			if (v is SqlBinary b)
				return b.Value;
			if (v is SqlDateTime sd)
				return SqlCeDialect.DateText(sd.Value);
			if (v is DateTime d)
				return SqlCeDialect.DateText(d);
			if (v is bool f)
				return f ? 1L : 0L;
			if (v is Enum)
				return Convert.ToInt64(v);
			// SQL CE keeps decimal parameters exact; the double here can drop digits.
			if (v is decimal m)
				return (double)m;
			return v;
		}
	}

	public class SqlCeParameterCollection
	{
		internal readonly List<SqlCeParameter> Items = new List<SqlCeParameter>();

		public SqlCeParameter Add(string name, SqlDbType type)
		{
			return Add(name, type, 0);
		}

		public SqlCeParameter Add(string name, SqlDbType type, int size)
		{
			SqlCeParameter p = new SqlCeParameter(name, type, size);
			Items.Add(p);
			return p;
		}

		/// <summary>
		/// The type is always NVarChar here, whereas SQL CE infers it from the value; binding uses
		/// only the name and the value.
		/// </summary>
		public SqlCeParameter AddWithValue(string name, object value)
		{
			SqlCeParameter p = Add(name, SqlDbType.NVarChar);
			p.Value = value;
			return p;
		}

		public SqlCeParameter this[string name]
		{
			get { return Items.Find(p => string.Equals(p.ParameterName, name, StringComparison.OrdinalIgnoreCase)); }
		}

		public SqlCeParameter this[int index]
		{
			get { return Items[index]; }
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public void Clear()
		{
			Items.Clear();
		}
	}

	public class SqlCeCommand : IDisposable
	{
		public SqlCeCommand() { }

		public SqlCeCommand(string commandText)
		{
			CommandText = commandText;
		}

		public SqlCeCommand(string commandText, SqlCeConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		public string CommandText { get; set; }
		public SqlCeConnection Connection { get; set; }
		public CommandType CommandType { get; set; } = CommandType.Text;
		public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

		/// <summary>
		/// Does nothing here, unlike SQL CE, which compiles the statement.
		/// </summary>
		public void Prepare() { }

		SqliteCommand Build()
		{
			if (Connection == null || Connection.Lite == null)
				throw new SqlCeException("The connection is not open.");
			if (CommandType != CommandType.Text)
				throw new SqlCeException("SQL Server Compact has no stored procedures.");
			SqliteCommand c = new SqliteCommand(SqlCeDialect.Translate(CommandText), Connection.Lite);
			foreach (SqlCeParameter p in Parameters.Items)
				c.Parameters.Add(new SqliteParameter(p.ParameterName, p.LiteValue()));
			return c;
		}

		public int ExecuteNonQuery()
		{
			try
			{
				using (SqliteCommand c = Build())
					return c.ExecuteNonQuery();
			}
			catch (SqliteException e)
			{
				throw new SqlCeException(e.Message, e);
			}
		}

		public object ExecuteScalar()
		{
			using (SqlCeDataReader r = ExecuteReader())
			{
				if (!r.Read())
					return null;
				return r.GetValue(0);
			}
		}

		public SqlCeDataReader ExecuteReader()
		{
			try
			{
				return new SqlCeDataReader(Build().ExecuteReader());
			}
			catch (SqliteException e)
			{
				throw new SqlCeException(e.Message, e);
			}
		}

		/// <summary>
		/// The behavior is ignored here, so CloseConnection has no effect, unlike in SQL CE.
		/// </summary>
		public SqlCeDataReader ExecuteReader(CommandBehavior behavior)
		{
			return ExecuteReader();
		}

		public void Dispose() { }
	}

	public class SqlCeDataAdapter : IDisposable
	{
		public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection)
		{
			SelectCommand = new SqlCeCommand(selectCommandText, connection);
		}

		public SqlCeDataAdapter(SqlCeCommand selectCommand)
		{
			SelectCommand = selectCommand;
		}

		public SqlCeCommand SelectCommand { get; set; }

		public int Fill(DataSet dataSet)
		{
			return Fill(dataSet, "Table");
		}

		/// <summary>
		/// Build throws unless the connection is already open, whereas DbDataAdapter.Fill opens a
		/// closed connection and closes it again afterwards.
		/// </summary>
		public int Fill(DataSet dataSet, string srcTable)
		{
			DataTable t = dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : dataSet.Tables.Add(srcTable);
			int before = t.Rows.Count;
			using (SqlCeDataReader r = SelectCommand.ExecuteReader())
			{
				for (int i = 0; i < r.FieldCount; i++)
					if (!t.Columns.Contains(r.GetName(i)))
						t.Columns.Add(r.GetName(i), r.GetFieldType(i));
				while (r.Read())
				{
					DataRow row = t.NewRow();
					for (int i = 0; i < r.FieldCount; i++)
						row[r.GetName(i)] = r.GetValue(i);
					t.Rows.Add(row);
				}
			}
			return t.Rows.Count - before;
		}

		public void Dispose() { }
	}
}
