/*
 * Reads rows from sl_Magazyn (mag_Id, mag_Nazwa) through a SqlConnection passed in from outside
 * and turns each row into a Magazin. Both queries catch any exception, so a failure gives an empty
 * or partial list, or null, rather than an error.
 */
using PriraTro.Database.Model;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PriraTro.Database.Repositories
{
    class MagazinRepository
    {
        private SqlConnection _sqlConnection;

        /// <summary>
        /// The connection must already be open; this class neither opens nor closes it.
        /// </summary>
        public MagazinRepository(SqlConnection sqlConnection)
        {
            _sqlConnection = sqlConnection;
        }

        public List<Magazin> GetAll()
        {
            string query = "Select mag_Id as [id],mag_Nazwa as [Nazwa] FROM sl_Magazyn";
            List<Magazin> magazines = new List<Magazin>();

            try
            {
                using (SqlCommand command = new SqlCommand(query, _sqlConnection))
                {
                    // Column lookups by name fall back to a case-insensitive match, so "Id" finds
                    // the alias [id].
                    var reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        var magazin = new Magazin();
                        // The cast needs mag_Id to be an int column; a row that throws ends the
                        // loop and the rows read so far are returned.
                        magazin.Id = (int)reader["Id"];
                        magazin.Name = reader["Nazwa"].ToString();
                        magazines.Add(magazin);
                    }
                    reader.Close();
                }
            }
            catch (Exception exc)
            { }
            return magazines;
        }

        public Magazin GetById(int magazinId)
        {
            string query = "Select mag_Id as [id],mag_Nazwa as [Nazwa] FROM sl_Magazyn WHERE mag_Id=@magazinId";
            Magazin magazine = null;

            try
            {
                using (SqlCommand command = new SqlCommand(query, _sqlConnection))
                {
                    command.Parameters.AddWithValue("@magazinId", magazinId);
                    var reader = command.ExecuteReader();
                    // Only the first row is read; with no match the method returns null.
                    if (reader.Read())
                    {
                        magazine = new Magazin();
                        magazine.Id = (int)reader["Id"];
                        magazine.Name = reader["Nazwa"].ToString();
                    }
                    reader.Close();
                }
            }
            catch (Exception exc)
            { }
            return magazine;
        }
    }
}
