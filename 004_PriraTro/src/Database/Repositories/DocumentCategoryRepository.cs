/*
 * Reads every document category, with its id and name, from sl_Kategoria over a connection that
 * the caller supplies and must already have open.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using PriraTro.Database.Model;

namespace PriraTro.Database.Repositories
{
    class DocumentCategoryRepository
    {
        SqlConnection _sqlConnection;

        public DocumentCategoryRepository(SqlConnection sqlConnection)
        { 
            _sqlConnection = sqlConnection;
        }

        /// <summary>
        /// Any failure is swallowed by the empty catch, such as a closed connection or an id that
        /// is not an int and breaks the cast. The method then returns the categories read before
        /// the failure, possibly none, and never throws.
        /// </summary>
        public IEnumerable<DocumentCategory> GetAll()
        { 
            var cmdText = "Select kat_Id as [id],kat_Nazwa as [Nazwa] FROM sl_Kategoria";
            var result = new List<DocumentCategory>();
            try
            {
                using (SqlCommand cmd = new SqlCommand(cmdText, _sqlConnection))
                {
                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        DocumentCategory item = new DocumentCategory();
                        item.Id = (int)reader["Id"];
                        item.Name = reader["Nazwa"].ToString();
                        result.Add(item);
                    }
                    reader.Close();
                }
            }
            catch { }
            return result;
        }
    }
}
