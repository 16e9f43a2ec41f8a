/*
 * Loads the lines of one document together with each line's product data and stock level in one
 * SQL query built from a template. GetForDocumentQuery fills the template's two placeholders with
 * either the stock of one warehouse or the stock summed over all warehouses. GetForDocument then
 * runs the result on the shared connection and maps each row to a Position with a nested Product.
 * Errors go on to the caller instead of being caught.
 */
using PriraTro.Database.Model;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PriraTro.Database.Repositories
{
    class PositionRepository
    {
        private SqlConnection _sqlConnection;

        private readonly string _stateFromSelectedWarehouse = "SELECT st_TowId, st_MagId, st_Stan  FROM tw_Stan where st_MagId=@magazinId";
        /// <summary>
        /// Put into the select list for the single-warehouse case, referring to the st_Stan column
        /// of that subquery.
        /// </summary>
        private readonly string _stateSelectedWarehouseText = "st_Stan";
        private readonly string _stateFromAllWarehouses = "SELECT st_TowId, SUM(st_Stan) as stan FROM tw_Stan group by st_TowId";
        /// <summary>
        /// For all warehouses the summed column is named stan, so the select list reaches it
        /// through the Stan alias.
        /// </summary>
        private readonly string _stateAllWarehousesText = "Stan.stan";
        readonly string _getForDocumentQuery = @"SELECT 
		                                        ob_Id As Id, 
		                                        ob_TowId As ProductId, 	
		                                        ob_Ilosc As Quantity,
                                                ob_DokMagLp As NumberOnDocument,	
		                                        tw_Symbol As Symbol, 
		                                        tw_Nazwa As Name, 
		                                        tw_PodstKodKresk As Barcode, 
                                                isnull((select kk_Kod + ';' from tw_KodKreskowy where tw_KodKreskowy.kk_IdTowar = tw__Towar.tw_Id for xml path('')), '') as extraBarcodes,
		                                        @stateProperty As State                              		
	                                        FROM dok_Pozycja 
	                                        LEFT JOIN tw__Towar ON dok_Pozycja.ob_TowId = tw__Towar.tw_Id
	                                        LEFT JOIN (
					                                        @stateSelectCommand
			                                          ) AS Stan ON (dok_Pozycja.ob_TowId = Stan.st_TowId)
	                                        WHERE (dok_Pozycja.ob_DokMagId = @documentId) Or (dok_Pozycja.ob_DokHanId = @documentId)";

        public PositionRepository(SqlConnection sqlConnection)
        {
            _sqlConnection = sqlConnection;
        }

        public List<Position> GetForDocument(int documentId, int warehouseId)
        {
            String query = GetForDocumentQuery(warehouseId);
            List<Position> positions = new List<Position>();
            SqlDataReader reader = null;

            try
            {
                using (SqlCommand command = new SqlCommand(query, _sqlConnection))
                {
                    command.Parameters.AddWithValue("@documentId", documentId);
                    // Bound even when the all-warehouses subquery has no @magazinId; SQL Server
                    // accepts a parameter the text does not use.
                    command.Parameters.AddWithValue("@magazinId", warehouseId);

                    // Any exception ends reading, closes the reader so the shared connection stays
                    // usable, and goes on to the caller, so an empty list means no lines.
                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        var position = new Position();
                        position.Id = int.Parse(reader["Id"].ToString());
                        // Quantity is cast directly, so the column must come back as decimal.
                        position.Quantity = (decimal)reader["Quantity"];
                        position.NumberOnDocument = int.Parse(reader["NumberOnDocument"].ToString());
                        position.ProductId = int.Parse(reader["ProductId"].ToString());
                        position.Product = new Product();
                        position.Product.Id = int.Parse(reader["ProductId"].ToString());
                        position.Product.Name = reader["Name"].ToString();
                        position.Product.Symbol = reader["Symbol"].ToString();
                        position.Product.Barcode = reader["Barcode"].ToString();
                        position.Product.extraBarcodes = reader["extraBarcodes"].ToString();
                        // A product with no stock row in the warehouse gets NULL from the left join.
                        position.Product.State = reader["State"] is DBNull ? 0 : (decimal)reader["State"];
                        positions.Add(position);
                    }
                    reader.Close();
                }
            }
            catch (Exception exc)
            {
                if (reader != null) reader.Close();
                throw;
            }
            return positions;
        }

        /// <summary>
        /// Example: warehouseId 3 joins the tw_Stan rows of warehouse 3 and shows st_Stan, while
        /// warehouseId 0 joins per-product sums over all warehouses and shows Stan.stan.
        /// </summary>
        private string GetForDocumentQuery(int warehouseId)
        {
            string query = _getForDocumentQuery;
            if (warehouseId != 0)
            {
                query = query.Replace("@stateProperty", _stateSelectedWarehouseText);
                query = query.Replace("@stateSelectCommand", _stateFromSelectedWarehouse);
            }
            else
            {
                query = query.Replace("@stateProperty", _stateAllWarehousesText);
                query = query.Replace("@stateSelectCommand", _stateFromAllWarehouses);
            }
            return query;
        }
    }
}
