/*
 * Holds a measurement unit: a string identifier and a decimal conversion value, each a plain
 * read-write property.
 */
namespace Klient.BazaDanych.Models
{
    public class MeasurmentUnit 
    {
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private decimal _converterValue;
        public decimal ConverterValue
        {
            get { return _converterValue; }
            set { _converterValue = value; }
        }
    }
}
