// Part of the stand-in for Subiekt GT's SQL Server (see Program.cs), which cannot be had on this machine.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace SubiektSqlServer
{
    /// <summary>
    /// The databases the stand-in serves: the demo Subiekt database (an SQLite file made from
    /// demo.sql when missing) and master, which lists them.
    /// </summary>
    public class Databases
    {
        private readonly string _file;

        public Databases(string file, string script, bool reset)
        {
            _file = file;
            if (reset && File.Exists(file))
            {
                File.Delete(file);
            }
            if (!File.Exists(file))
            {
                SqliteConnection.CreateFile(file);
                using (SqliteConnection connection = Open(Program.DemoDatabase))
                using (SqliteCommand command = new SqliteCommand(SqlTranslator.Schema(File.ReadAllText(script)), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        public bool Exists(string name)
        {
            return string.Equals(name, "master", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, Program.DemoDatabase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A new connection to the named database.</summary>
        public SqliteConnection Open(string name)
        {
            SqliteConnection connection;
            if (string.Equals(name, "master", StringComparison.OrdinalIgnoreCase))
            {
                connection = new SqliteConnection("Data Source=:memory:;Version=3;");
                connection.Open();
                using (SqliteCommand command = new SqliteCommand(
                    "CREATE TABLE sysdatabases (name nvarchar(128), status nvarchar(20));" +
                    "INSERT INTO sysdatabases VALUES ('master', 'ONLINE');" +
                    "INSERT INTO sysdatabases VALUES ('" + Program.DemoDatabase + "', 'ONLINE');" +
                    "CREATE TABLE fn_listextendedproperty (name nvarchar(128), value nvarchar(128));", connection))
                {
                    command.ExecuteNonQuery();
                }
                return connection;
            }
            connection = new SqliteConnection("Data Source=" + _file + ";Version=3;DefaultTimeout=30;");
            connection.Open();
            return connection;
        }
    }
}
