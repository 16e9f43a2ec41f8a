/*
 * Plain data holder pairing a string id with a decimal ConverterToBasicUnitValue.
 */
using System;

namespace PriraTro.Database.Model
{
    class MeasurmentUnit
    {
        public String Id { get; set; }
        public decimal ConverterToBasicUnitValue { get; set; }
    }
}
