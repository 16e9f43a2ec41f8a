/*
 * Converts each row of a DataTable into a MeasurmentUnit holding its Id text and ConverterValue;
 * an empty table yields an empty list.
 */
using System.Collections.Generic;
using System.Data;
using Klient.BazaDanych.Models;

namespace Klient.Klasy
{
    class MeasurmentsUnitsFromDataTable
    {
        public ICollection<MeasurmentUnit> Get(DataTable table)
        {
            List<MeasurmentUnit> measurmentsUnits = new List<MeasurmentUnit>();
            foreach (DataRow row in table.Rows)
            {
                // ConverterValue must hold a boxed decimal; DBNull or another numeric type makes
                // the unboxing cast throw.
                MeasurmentUnit unit = new MeasurmentUnit()
                {
                    Id = row["Id"].ToString(),
                    ConverterValue = (decimal)row["ConverterValue"]
                };
                measurmentsUnits.Add(unit);
            }
            return measurmentsUnits;
        }
    }
}
