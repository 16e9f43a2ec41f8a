using System;
using System.Data.SqlServerCe;

namespace Klient
{
    /// <summary>
    /// Brings a local database made by an older version up to the columns the program reads.
    /// </summary>
    public class DatabaseUpdater
    {
        /// <summary>Table, column and its type, for every column added after the first version.</summary>
        private static readonly string[,] AddedColumns =
        {
            { "pozycje", "extraBarcodes", "nvarchar(4000)" }
        };

        public void Update()
        {
            for (int i = 0; i < AddedColumns.GetLength(0); i++)
            {
                if (!ColumnExists(AddedColumns[i, 0], AddedColumns[i, 1]))
                {
                    string sql = "ALTER TABLE " + AddedColumns[i, 0] + " ADD " + AddedColumns[i, 1] + " " + AddedColumns[i, 2];
                    using (SqlCeCommand command = new SqlCeCommand(sql, Program.ConnectionCE))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        private static bool ColumnExists(string table, string column)
        {
            using (SqlCeCommand command = new SqlCeCommand("SELECT * FROM " + table + " WHERE 1=0", Program.ConnectionCE))
            using (SqlCeDataReader reader = command.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (string.Equals(reader.GetName(i), column, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
