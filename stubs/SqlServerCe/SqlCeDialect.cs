// Stand-in for the SQL dialect of System.Data.SqlServerCe (SQL Server Compact): the statements TimeBiller
// sends are rewritten into what they mean for SQLite, and the SQL CE functions it calls are supplied.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	internal static class SqlCeDialect
	{
		const RegexOptions IC = RegexOptions.IgnoreCase;

		internal static void RegisterFunctions()
		{
			SqliteFunction.RegisterFunction(typeof(LenFunction));
			SqliteFunction.RegisterFunction(typeof(FloorFunction));
			SqliteFunction.RegisterFunction(typeof(ConvertFunction));
		}

		/// <summary>The SQLite statement for an SQL CE one.</summary>
		internal static string Translate(string sql)
		{
			if (Regex.IsMatch(sql, @"^\s*(CREATE\s+TABLE|ALTER\s+TABLE)", IC))
			{
				// IDENTITY(1,1) keys become SQLite's own row ids; text columns compare as SQL CE does (case-insensitive)
				sql = Regex.Replace(sql, @"\b(?:int|bigint)\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(?:\s+NOT\s+NULL)?\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", IC);
				sql = Regex.Replace(sql, @"\b(n?varchar\s*\(\s*\d+\s*\)|n?char\s*\(\s*\d+\s*\)|ntext)", "$1 COLLATE NOCASE", IC);
			}
			// text compared with a literal compares as SQL CE does, even on an expression (LTRIM(RTRIM(Client)) = '...')
			sql = CollateLiterals(sql);
			sql = Regex.Replace(sql, @"@@IDENTITY", "last_insert_rowid()", IC);
			sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", IC);
			sql = Regex.Replace(sql, @"\bCONVERT\s*\(\s*(\w+)\s*(?:\(\s*\d+\s*\))?\s*,", "TB_CONVERT('$1',", IC);
			sql = Regex.Replace(sql, @"\bINFORMATION_SCHEMA\.TABLES\b",
				"(SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table')", IC);
			sql = Regex.Replace(sql, @"\bINFORMATION_SCHEMA\.COLUMNS\b",
				"(SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.type AS DATA_TYPE FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table')", IC);
			return sql;
		}

		/// <summary>Adds COLLATE NOCASE after each string literal that follows a comparison (=, &lt;&gt;, !=).</summary>
		static string CollateLiterals(string sql)
		{
			StringBuilder b = new StringBuilder(sql.Length + 32);
			char last = ' ';
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c != '\'')
				{
					b.Append(c);
					if (!char.IsWhiteSpace(c))
						last = c;
					continue;
				}
				int end = i + 1;
				while (end < sql.Length && (sql[end] != '\'' || (end + 1 < sql.Length && sql[end + 1] == '\'')))
					end += sql[end] == '\'' ? 2 : 1;
				b.Append(sql, i, Math.Min(end, sql.Length - 1) - i + 1);
				if (last == '=' || last == '>')
					b.Append(" COLLATE NOCASE");
				last = '\'';
				i = end;
			}
			return b.ToString();
		}

		internal static string DateText(DateTime d)
		{
			return d.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
		}

		internal static DateTime ParseDate(string s)
		{
			return DateTime.Parse(s, CultureInfo.InvariantCulture);
		}

		/// <summary>SQL CE's LEN: length without trailing blanks.</summary>
		[SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
		class LenFunction : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (args[0] == null || args[0] is DBNull)
					return DBNull.Value;
				return (long)Convert.ToString(args[0], CultureInfo.InvariantCulture).TrimEnd(' ').Length;
			}
		}

		[SqliteFunction(Name = "FLOOR", Arguments = 1, FuncType = FunctionType.Scalar)]
		class FloorFunction : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (args[0] == null || args[0] is DBNull)
					return DBNull.Value;
				return Math.Floor(Convert.ToDouble(args[0], CultureInfo.InvariantCulture));
			}
		}

		/// <summary>CONVERT(type, value[, style]) for the types the code converts to.</summary>
		[SqliteFunction(Name = "TB_CONVERT", Arguments = -1, FuncType = FunctionType.Scalar)]
		class ConvertFunction : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				object v = args[1];
				if (v == null || v is DBNull)
					return DBNull.Value;
				string type = ((string)args[0]).ToLowerInvariant();
				string s = v as string;
				switch (type)
				{
					case "datetime":
						return DateText(s != null ? ParseDate(s) : Convert.ToDateTime(v, CultureInfo.InvariantCulture));
					case "nvarchar":
					case "varchar":
					case "nchar":
					case "ntext":
						if (args.Length > 2 && s != null && Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d"))
						{
							DateTime d = ParseDate(s);
							switch (Convert.ToInt32(args[2]))
							{
								case 101: return d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
								case 103: return d.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
								case 108: return d.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
								default: return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
							}
						}
						return Convert.ToString(v, CultureInfo.InvariantCulture);
					case "int":
						return (long)Convert.ToInt32(v, CultureInfo.InvariantCulture);
					case "bigint":
						return Convert.ToInt64(v, CultureInfo.InvariantCulture);
					default:
						return Convert.ToDouble(v, CultureInfo.InvariantCulture);
				}
			}
		}
	}
}
