// Stand-in for System.Data.SqlServerCe.SqlCeDataReader (SQL Server Compact): reads SQLite rows back as the
// types SQL CE gives for the declared column types (datetime, decimal, tinyint, bit, image ...).
using System.Data.SqlTypes;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public class SqlCeDataReader : IDisposable
	{
		readonly SqliteDataReader Lite;
		readonly Type[] Types;

		internal SqlCeDataReader(SqliteDataReader lite)
		{
			Lite = lite;
			Types = new Type[lite.FieldCount];
			for (int i = 0; i < Types.Length; i++)
				Types[i] = TypeOf(lite.GetDataTypeName(i));
		}

		/// <summary>The .NET type SQL CE reads a declared column type as (null: not a table column).</summary>
		static Type TypeOf(string decl)
		{
			string t = Regex.Replace((decl ?? "").ToLowerInvariant(), @"\s*\(.*$", "").Trim();
			switch (t)
			{
				case "datetime": return typeof(DateTime);
				case "decimal": case "numeric": case "money": return typeof(decimal);
				case "float": case "real": case "double": return typeof(double);
				case "bit": return typeof(bool);
				case "tinyint": return typeof(byte);
				case "smallint": return typeof(short);
				case "int": return typeof(int);
				case "integer": case "bigint": return typeof(long);
				case "image": case "varbinary": case "binary": case "blob": return typeof(byte[]);
				case "nvarchar": case "varchar": case "nchar": case "ntext": case "text": case "char": return typeof(string);
				default: return null;
			}
		}

		static readonly Regex DateLike = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d");

		static object As(object v, Type t)
		{
			if (v == null || v is DBNull)
				return DBNull.Value;
			if (t == null)
			{
				// an expression: SQL CE gives dates as dates, counts and ids as numbers
				if (v is string s && DateLike.IsMatch(s))
					return SqlCeDialect.ParseDate(s);
				return v;
			}
			if (t.IsInstanceOfType(v))
				return v;
			if (t == typeof(DateTime))
				return v is string s ? SqlCeDialect.ParseDate(s) : Convert.ToDateTime(v, CultureInfo.InvariantCulture);
			if (t == typeof(byte[]))
				return v is string s ? Text.Encoding.Unicode.GetBytes(s) : (byte[])v;
			if (t == typeof(bool) && v is string b)
				return b != "0" && !b.Equals("false", StringComparison.OrdinalIgnoreCase);
			return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
		}

		public int FieldCount
		{
			get { return Lite.FieldCount; }
		}

		public bool IsClosed
		{
			get { return Lite.IsClosed; }
		}

		public bool Read()
		{
			try
			{
				return Lite.Read();
			}
			catch (SqliteException e)
			{
				throw new SqlCeException(e.Message, e);
			}
		}

		public void Close()
		{
			Lite.Close();
		}

		public void Dispose()
		{
			Lite.Close();
		}

		public string GetName(int i)
		{
			return Lite.GetName(i);
		}

		public int GetOrdinal(string name)
		{
			return Lite.GetOrdinal(name);
		}

		/// <summary>
		/// Before any GetValue call, a column with no declared type reports object here, whereas
		/// SQL CE reports the expression's type from its schema.
		/// </summary>
		public Type GetFieldType(int i)
		{
			if (Types[i] != null)
				return Types[i];
			object v = Lite.IsClosed || !HasRow ? null : GetValue(i);
			return v == null || v is DBNull ? typeof(object) : v.GetType();
		}

		bool HasRow;

		public object GetValue(int i)
		{
			HasRow = true;
			return As(Lite.IsDBNull(i) ? DBNull.Value : Lite.GetValue(i), Types[i]);
		}

		public object this[int i]
		{
			get { return GetValue(i); }
		}

		public object this[string name]
		{
			get { return GetValue(GetOrdinal(name)); }
		}

		public bool IsDBNull(int i)
		{
			return Lite.IsDBNull(i);
		}

		/// <summary>
		/// A null column gives an empty string here, since Convert.ToString of DBNull is empty,
		/// whereas SQL CE throws.
		/// </summary>
		public string GetString(int i)
		{
			object v = GetValue(i);
			return v is string s ? s : Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// These convert whatever value the column holds, where SQL CE throws InvalidCastException
		/// when the column's type does not match the getter.
		/// </summary>
		public short GetInt16(int i) { return Convert.ToInt16(GetValue(i), CultureInfo.InvariantCulture); }
		public int GetInt32(int i) { return Convert.ToInt32(GetValue(i), CultureInfo.InvariantCulture); }
		public long GetInt64(int i) { return Convert.ToInt64(GetValue(i), CultureInfo.InvariantCulture); }
		public byte GetByte(int i) { return Convert.ToByte(GetValue(i), CultureInfo.InvariantCulture); }
		public decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i), CultureInfo.InvariantCulture); }
		public double GetDouble(int i) { return Convert.ToDouble(GetValue(i), CultureInfo.InvariantCulture); }
		public bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i), CultureInfo.InvariantCulture); }

		public DateTime GetDateTime(int i)
		{
			object v = GetValue(i);
			return v is string s ? SqlCeDialect.ParseDate(s) : Convert.ToDateTime(v, CultureInfo.InvariantCulture);
		}

		public SqlBinary GetSqlBinary(int i)
		{
			if (Lite.IsDBNull(i))
				return SqlBinary.Null;
			return new SqlBinary((byte[])As(Lite.GetValue(i), typeof(byte[])));
		}
	}
}
