// Replacement for SQL Server Compact (System.Data.SqlServerCe), which exists only for Windows. It holds
// the members the collector program calls and hands the work on to SQLite (Mono.Data.Sqlite), after
// translating the SQL CE dialect the program uses and converting results back to the .NET types SQL CE
// gives (money -> decimal, int -> Int32, bit -> bool, datetime -> DateTime).
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        public SqlCeException(string message, Exception inner) : base(message, inner) { }
    }

    public class SqlCeEngine
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            string file = SqlCeConnection.FileOf(connectionString);
            if (File.Exists(file))
            {
                throw new SqlCeException("The database file already exists: " + file, null);
            }
            SqliteConnection.CreateFile(file);
        }
    }

    public class SqlCeConnection : IDisposable
    {
        private string connectionString;
        internal SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                // Only the Data Source part of the connection string is used, and other settings
                // such as a password are ignored, unlike SQL Server Compact, which applies them.
                Inner = new SqliteConnection("Data Source=" + FileOf(value) + ";Version=3;");
            }
        }

        public ConnectionState State { get { return Inner.State; } }

        /// <summary>The Data Source file of an SQL CE connection string, with this system's separators.</summary>
        internal static string FileOf(string connectionString)
        {
            Match m = Regex.Match(connectionString ?? string.Empty, "Data Source\\s*=\\s*(\"([^\"]*)\"|([^;]*))", RegexOptions.IgnoreCase);
            string file = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value.Trim();
            return file.Replace('\\', Path.DirectorySeparatorChar);
        }

        public void Open()
        {
            if (!File.Exists(FileOf(connectionString)))
            {
                throw new SqlCeException("The database file cannot be found: " + FileOf(connectionString), null);
            }
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(Inner.BeginTransaction());
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class SqlCeTransaction : IDisposable
    {
        private readonly SqliteTransaction inner;

        internal SqlCeTransaction(SqliteTransaction inner)
        {
            this.inner = inner;
        }

        public void Commit() { inner.Commit(); }

        public void Rollback() { inner.Rollback(); }

        public void Dispose() { inner.Dispose(); }
    }

    public class SqlCeParameterCollection
    {
        internal readonly SqliteCommand Command;

        internal SqlCeParameterCollection(SqliteCommand command)
        {
            Command = command;
        }

        public void AddWithValue(string parameterName, object value)
        {
            // Decimals are bound as doubles so SQLite can compute with money columns.
            if (value is decimal) value = (double)(decimal)value;
            Command.Parameters.AddWithValue(parameterName, value);
        }
    }

    public class SqlCeCommand : IDisposable
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private SqlCeConnection connection;

        public SqlCeCommand() { Parameters = new SqlCeParameterCollection(inner); }

        public SqlCeCommand(string commandText) : this()
        {
            CommandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText)
        {
            Connection = connection;
        }

        public string CommandText { get; set; }

        public SqlCeParameterCollection Parameters { get; private set; }

        public SqlCeConnection Connection
        {
            get { return connection; }
            set { connection = value; inner.Connection = value == null ? null : value.Inner; }
        }

        private SqliteCommand Prepared()
        {
            inner.CommandText = SqlCeDialect.ToSqlite(CommandText);
            return inner;
        }

        public int ExecuteNonQuery()
        {
            return Prepared().ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqlCeDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader[0] : null;
            }
        }

        public SqlCeDataReader ExecuteReader()
        {
            return new SqlCeDataReader(Prepared().ExecuteReader());
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    public class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader inner;

        internal SqlCeDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public bool Read() { return inner.Read(); }

        public int FieldCount { get { return inner.FieldCount; } }

        public string GetName(int i) { return inner.GetName(i); }

        public object this[int i] { get { return GetValue(i); } }

        public object this[string name] { get { return GetValue(inner.GetOrdinal(name)); } }

        public int GetInt32(int i) { return (int)GetValue(i); }

        public DateTime GetDateTime(int i) { return (DateTime)GetValue(i); }

        public bool GetBoolean(int i) { return (bool)GetValue(i); }

        public Type GetFieldType(int i)
        {
            switch (DeclaredType(i))
            {
                case "int": case "integer": return typeof(int);
                case "bigint": return typeof(long);
                case "money": case "money_real": return typeof(decimal);
                case "bit": return typeof(bool);
                case "datetime": return typeof(DateTime);
                // A computed column reports object as its type, unlike SQL Server Compact, which
                // reports the expression's type.
                case "": return typeof(object);
                default: return typeof(string);
            }
        }

        private string DeclaredType(int i)
        {
            string declared = inner.GetDataTypeName(i) ?? string.Empty;
            int bracket = declared.IndexOf('(');
            return (bracket < 0 ? declared : declared.Substring(0, bracket)).Trim().ToLowerInvariant();
        }

        /// <summary>The value as SQL CE types it; a computed column (SUM, COUNT, CONVERT) has no declared type.</summary>
        public object GetValue(int i)
        {
            object value = inner.GetValue(i);
            if (value == null || value is DBNull) return DBNull.Value;
            switch (DeclaredType(i))
            {
                case "int": case "integer": return Convert.ToInt32(value);
                case "bigint": return Convert.ToInt64(value);
                case "money": case "money_real": return Convert.ToDecimal(value);
                case "bit": return Convert.ToBoolean(value);
                case "datetime": return value is DateTime ? value : DateTime.Parse(value.ToString());
                case "": 
                    if (value is long) return Convert.ToInt32(value);
                    if (value is double) return Convert.ToDecimal(value);
                    return value;
                default: return value is string ? value : Convert.ToString(value);
            }
        }

        public void Close() { inner.Close(); }

        public void Dispose() { inner.Dispose(); }
    }

    public class SqlCeDataAdapter
    {
        private readonly SqlCeCommand command;

        public SqlCeDataAdapter(SqlCeCommand command)
        {
            this.command = command;
        }

        /// <summary>
        /// Rows are added by position into existing columns, unlike the ADO.NET data adapter, which
        /// matches result columns to table columns by name.
        /// </summary>
        public int Fill(DataTable table)
        {
            using (SqlCeDataReader reader = command.ExecuteReader())
            {
                int rows = 0;
                if (table.Columns.Count == 0)
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                    }
                }
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++) values[i] = reader[i];
                    table.Rows.Add(values);
                    rows++;
                }
                return rows;
            }
        }
    }

    /// <summary>Turns the SQL CE statements of the program into SQLite's dialect.</summary>
    internal static class SqlCeDialect
    {
        public static string ToSqlite(string sql)
        {
            string s = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", string.Empty, RegexOptions.IgnoreCase);
            // Money columns get REAL affinity (the name contains REAL) and keep "money" for the readers.
            if (Regex.IsMatch(s, @"^\s*(CREATE|ALTER)\b", RegexOptions.IgnoreCase))
            {
                s = Regex.Replace(s, @"\bmoney\b", "money_real", RegexOptions.IgnoreCase);
            }
            s = Regex.Replace(s, @"^\s*INSERT\s+(?!INTO\b)", "INSERT INTO ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f','now','localtime')", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"'\s*\+", "' ||");
            s = Regex.Replace(s, @"\+\s*'", "|| '");
            s = Regex.Replace(s, @"\)\s*\+\s*\(", ") || (");
            return Convert(s);
        }

        /// <summary>CONVERT(type, expr) becomes CAST(expr AS type).</summary>
        private static string Convert(string s)
        {
            Match m = Regex.Match(s, @"\bCONVERT\s*\(\s*(\w+)(\s*\(\s*\d+\s*\))?\s*,", RegexOptions.IgnoreCase);
            if (!m.Success) return s;
            int depth = 1, i = m.Index + m.Length;
            for (; i < s.Length && depth > 0; i++)
            {
                if (s[i] == '(') depth++;
                if (s[i] == ')') depth--;
            }
            string inner = s.Substring(m.Index + m.Length, i - 1 - (m.Index + m.Length));
            string type = m.Groups[1].Value.ToLowerInvariant() == "int" ? "INTEGER" : "TEXT";
            return Convert(s.Substring(0, m.Index) + "CAST(" + Convert(inner) + " AS " + type + ")" + s.Substring(i));
        }
    }
}
