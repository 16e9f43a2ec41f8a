/*
 * Reads measurement units from SQL through a connection supplied by the caller, which must already
 * be open, since every failure, including a closed connection, is swallowed and yields an empty or
 * partial list. Each query method first reads base units from tw__Towar through GetBasicUnit,
 * which gives them a factor of 1 and closes the reader, then reuses the same command for units
 * with a conversion factor from tw_JednMiary. The first reader has to be closed before the second
 * ExecuteReader runs on the same connection.
 */
using PriraTro.Database.Model;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PriraTro.Database.Repositories
{
    class MeasurmentUnitRepository
    {
        private SqlConnection _sqlConnection;

        public MeasurmentUnitRepository(SqlConnection sqlConnection)
        {
            _sqlConnection = sqlConnection;
        }

        public List<MeasurmentUnit> GetAll()
        {
            // DISTINCT works only inside each query, so a unit id found both as a base unit and in
            // tw_JednMiary appears twice in the result.
            string SelectQueryGetUnitWithConverter = "Select DISTINCT jm_IdJednMiary as [Id] FROM tw_JednMiary";
            string SelectQueryGetNonConverterUnit = "Select DISTINCT tw_JednMiary as [Id] FROM tw__Towar";
            List<MeasurmentUnit> units = new List<MeasurmentUnit>();
            try
            {
                using (SqlCommand commmand = new SqlCommand(SelectQueryGetNonConverterUnit, this._sqlConnection))
                {
                    SqlDataReader dataReader = commmand.ExecuteReader();
                    this.GetBasicUnit(ref units, dataReader);
                    commmand.CommandText = SelectQueryGetUnitWithConverter;

                    dataReader = commmand.ExecuteReader();
                    while (dataReader.Read())
                    {
                        // Units from this second query get no ConverterToBasicUnitValue here, so
                        // they keep whatever default MeasurmentUnit gives them.
                        MeasurmentUnit measurmentUnit=new MeasurmentUnit();
                        measurmentUnit.Id = dataReader["Id"].ToString();
                        units.Add(measurmentUnit);
                    }
                    dataReader.Close();
                }
            }
            catch (Exception)
            {
            }
            return units;
        }

        /// <summary>
        /// Adds one unit per remaining row with a factor of 1 and closes the reader, so the caller
        /// may run another command on the connection; the reader must have an Id column.
        /// </summary>
        public void GetBasicUnit(ref List<MeasurmentUnit> measurmentsUnits, SqlDataReader dataReader)
        {
            while (dataReader.Read())
            {
                MeasurmentUnit measurmentUnit = new MeasurmentUnit();
                measurmentUnit.Id = dataReader["Id"].ToString();
                measurmentUnit.ConverterToBasicUnitValue = 1;
                measurmentsUnits.Add(measurmentUnit);
            }
            dataReader.Close();
        }

        public List<MeasurmentUnit> GetAllForProduct(int productId)
        {
            // For a product whose base unit is A and which has a tw_JednMiary row B with factor
            // 12, the result is [A (1), B (12)]: the base unit first, then the converted units in
            // query order.
            string SelectQueryGetUnitWithConverter = "Select jm_IdJednMiary as [Id], jm_Przelicznik as [ConverterValue] FROM tw_JednMiary Where jm_IdTowar=@productId";
            string SelectQueryGetNonConverterUnit = "Select tw_JednMiary as [Id] FROM tw__Towar Where tw_Id=@productId";
            List<MeasurmentUnit> units = new List<MeasurmentUnit>();
            try
            {
                using (SqlCommand commmand = new SqlCommand(SelectQueryGetNonConverterUnit, this._sqlConnection))
                {
                    // The single @productId parameter serves both queries, because only
                    // CommandText changes between them.
                    commmand.Parameters.AddWithValue("@productId", productId);
                    SqlDataReader dataReader = commmand.ExecuteReader();
                    this.GetBasicUnit(ref units, dataReader);
                    commmand.CommandText = SelectQueryGetUnitWithConverter;

                    using (dataReader = commmand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            MeasurmentUnit measurmentUnit = new MeasurmentUnit();
                            measurmentUnit.Id = dataReader["Id"].ToString();
                            // The cast needs a decimal value, so a NULL factor throws and ends the
                            // read with a partial list; the reader is still closed.
                            measurmentUnit.ConverterToBasicUnitValue = (decimal)dataReader["ConverterValue"];
                            units.Add(measurmentUnit);
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
            return units;
        }
    }
}
