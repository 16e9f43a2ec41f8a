/*
 * Reads users from pd_Uzytkownik and attaches to each the warehouses they may use, looked up with
 * MagazinRepository on the same connection. A stored warehouse id that is empty, not a number or 0
 * gives the user every warehouse. Any other id gives a list with just that warehouse, or an empty
 * list if it is not found. Query failures are caught, so callers get an empty or partial list, or
 * null, instead of an exception.
 */
using PriraTro.Database.Model;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PriraTro.Database.Repositories
{
    class UserRepository
    {
        private SqlConnection _sqlConnection;

        public UserRepository(SqlConnection sqlConnection)
        {
            _sqlConnection = sqlConnection;
        }

        /// <summary>
        /// A failure partway returns the users added so far, since the loop runs inside the try.
        /// </summary>
        public IEnumerable<User> GetAll()
        {
            string query = "Select uz_Id as [Id], uz_Nazwisko as [Surname],uz_Imie as [Name],uz_IdMagazynu as [MagazinId] FROM pd_Uzytkownik";
            List<User> users = new List<User>();
            try
            {
                using (SqlCommand command = new SqlCommand(query, _sqlConnection))
                {
                    // The rows are read into a table first, because the warehouse lookup for each
                    // user runs its own command on the same connection.
                    var table = new System.Data.DataTable();
                    using (SqlDataReader sqlReader = command.ExecuteReader())
                    {
                        table.Load(sqlReader);
                    }
                    var reader = table.CreateDataReader();
                    while (reader.Read())
                    {
                        var user  = GetUserFromDataReader(reader);
                        users.Add(user);
                    }
                    reader.Close();
                }
            }
            catch(Exception exc)
            { }
            return users;
        }

        /// <summary>
        /// Takes an IDataRecord so it works with the DataTable reader; each call runs one further
        /// warehouse query.
        /// </summary>
        private User GetUserFromDataReader(System.Data.IDataRecord dataReader)
        {
            User user = new User();
            user.Id = (int)dataReader["Id"];
            user.Name = dataReader["Name"].ToString();
            user.Surname = dataReader["Surname"].ToString();
            string magId = dataReader["MagazinId"].ToString();
            int magazinId = ConvertMagazinId(magId);
            user.Magazines = GetMagazinesById(magazinId);
            return user;
        }

        /// <summary>
        /// Matches the exact first name and surname and takes only the first row; Name and Surname
        /// are copied from the arguments, not read back.
        /// </summary>
        public User GetByName(string userName, string userSurname)
        {
            string query = "Select uz_Id as [id], uz_IdMagazynu as [MagazinId]" +
                             "  FROM pd_Uzytkownik WHERE uz_Imie=@userName AND uz_Nazwisko=@userSurname";
            User user = null;
            string magId = string.Empty;

            try
            {
                using (SqlCommand command = new SqlCommand(query, _sqlConnection))
                {
                    command.Parameters.AddWithValue("@userName", userName);
                    command.Parameters.AddWithValue("@userSurname", userSurname);

                    var reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        user = new User();
                        user.Id = (int)reader["Id"];
                        user.Name = userName;
                        user.Surname = userSurname;
                        magId = reader["MagazinId"].ToString();
                    }
                    reader.Close();
                }
            }
            catch (Exception exc)
            {}

            // The warehouse lookup runs after the reader is closed, since it issues its own
            // command on the same connection; with no matching user it is skipped and null is
            // returned.
            if (user != null)
            {
                int magazinId = ConvertMagazinId(magId);
                user.Magazines = GetMagazinesById(magazinId);
            }
            return user;
        }

        private List<Magazin> GetMagazinesById(int magId)
        {
            List<Magazin> magazines = new List<Magazin>();
            // 0 means no single warehouse, so every warehouse is returned.
            if(magId==0)
            {
                magazines = new MagazinRepository(_sqlConnection).GetAll();
            }
            else
            {
                Magazin magazin = new MagazinRepository(_sqlConnection).GetById(magId);
                if(magazin != null)
                {
                    magazines.Add(magazin);
                }
            }
            return magazines;
        }

        /// <summary>
        /// Example: "5" gives 5; null, "" or "abc" give 0, and a value beyond int range also ends
        /// as 0 because the overflow is caught.
        /// </summary>
        private int ConvertMagazinId(string magId)
        {
            int convertedMagId = 0;
            if (string.IsNullOrEmpty(magId))
            {
                convertedMagId = 0;
            }
            else
            {
                try
                {
                    convertedMagId = Convert.ToInt32(magId);
                }
                catch (Exception exc)
                { }
            }
            return convertedMagId;
        }
    }
}
