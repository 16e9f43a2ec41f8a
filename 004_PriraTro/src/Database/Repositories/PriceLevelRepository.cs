/*
 * Lists price levels from the vwPoziomyCen view and appends a fixed set from ConstantPricesLevels,
 * using a caller-supplied connection that must already be open.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using PriraTro.Database.Model;

namespace PriraTro.Database.Repositories
{
    class PriceLevelRepository
    {
        SqlConnection _sqlConnection;

        public PriceLevelRepository(SqlConnection sqlConnection)
        {
            _sqlConnection = sqlConnection;
        }

        /// <summary>
        /// Database rows come first and the constant levels follow them; since the database read
        /// swallows its errors, a failed query still returns the constant levels.
        /// </summary>
        public IEnumerable<PriceLevel> GetAll()
        {
            var result = GetAllFromDatabase();
            var constantPrices =new ConstantPricesLevels().Get();
            result.AddRange(constantPrices);
            return result;
        }
        	
	    /// <summary>
	    /// On any error it stops and keeps the rows read so far; the reader finds the alias id
	    /// under the name Id because its column lookup falls back to a case-insensitive match.
	    /// </summary>
	    private List<PriceLevel> GetAllFromDatabase()
        { 
            var cmdText = "SELECT IDENT AS [id], NAZWA as [Nazwa] FROM vwPoziomyCen";
            var result = new List<PriceLevel>();
            try
            {
                using (SqlCommand cmd = new SqlCommand(cmdText, _sqlConnection))
                {
                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        PriceLevel item = new PriceLevel();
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
