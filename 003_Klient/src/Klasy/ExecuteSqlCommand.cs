using System;
using System.Data;
using System.Data.SqlServerCe;

namespace Klient.Klasy
{
    /// <summary>
    /// Runs SQL on the shared local connection, Program.ConnectionCE.
    /// </summary>
    public class ExecuteSqlCommand
    {
        /// <summary>False when the statement fails; the error is not thrown.</summary>
        public bool ExecuteNonQuery(string sql)
        {
            try
            {
                using (SqlCeCommand command = new SqlCeCommand(sql, Program.ConnectionCE))
                {
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Runs a prepared command on the shared connection; errors are thrown.</summary>
        public int ExecuteNonQuery(SqlCeCommand command)
        {
            command.Connection = Program.ConnectionCE;
            return command.ExecuteNonQuery();
        }

        /// <summary>The first column of the first row; DBNull when the value is NULL.</summary>
        public object ExecuteScalar(string sql)
        {
            using (SqlCeCommand command = new SqlCeCommand(sql, Program.ConnectionCE))
            {
                return command.ExecuteScalar();
            }
        }

        public DataTable ToDataTable(string sql)
        {
            DataTable table = new DataTable();
            using (SqlCeCommand command = new SqlCeCommand(sql, Program.ConnectionCE))
            {
                new SqlCeDataAdapter(command).Fill(table);
            }
            return table;
        }
    }
}
