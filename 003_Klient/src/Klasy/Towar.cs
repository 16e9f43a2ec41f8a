/*
 * Holds one product's data, with every string property set to empty and every number to zero by
 * the constructor. It also looks up how much of the product a given document already holds.
 * NaDokumencie builds its SQL from Symbol and MeasurmentUnitOnDocument, so set both before calling
 * it.
 */
using System;
using System.Data.SqlServerCe;

namespace Klient.Klasy
{  
    public class Towar
    {
        private decimal _naDokumencie = 0;

        /// <summary>
        /// Strings start as empty rather than null, so an unset product gives empty text to
        /// anything that reads it.
        /// </summary>
        public Towar()
        {
            PKWiU = string.Empty;
            Nazwa = string.Empty;
            Opis = string.Empty;   
            Barcode = string.Empty;
            BarcodeDodatkowy = string.Empty;
            Symbol = string.Empty;
            CenaBrutto = 0;
            CenaNetto = 0;
            Id = 0;
            BasicMeasurmentUnit = string.Empty;
            MeasurmentUnitOnDocument = string.Empty;
            JestWBazie = false;
            StanNaMagazynie = 0;
            StawkaVAT = 0;
            Rabat = 0;
            Nowy = false;
            Weight = 0;
            Currency = string.Empty;
        }

        public int Id { get; set; }
        public string Nazwa { get; set; }
        public string Symbol { get; set; }
        public string Barcode { get; set; }
        public string BarcodeDodatkowy { get; set; }
        public string PKWiU { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal CenaBrutto { get; set; }
        /// <summary>
        /// Stan magazynu
        /// </summary>
        public decimal StanNaMagazynie { get; set; }
        public string Opis { get; set; }
        /// <summary>
        /// Jednostka miary bazowa - Nazwa jednostki w bazie
        /// </summary>
        public string BasicMeasurmentUnit { get; set; }
        /// <summary>
        /// Jednostka na dokumencie
        /// </summary>
        public string MeasurmentUnitOnDocument { get; set; }

        public bool JestWBazie { get; set; }
        public decimal StawkaVAT { get; set; }
        public int Rabat { get; set; }
        public bool Nowy { get; set; }
        public decimal Weight { get; set; }
        public string Currency { get; set; }
       
        /// <summary>
        /// Sums ilosc over the pozycje rows that match this product's symbol, the given document id
        /// and the unit on the document, so rows in another unit are not counted.
        /// </summary>
        public decimal NaDokumencie(int idDokument)
        {
            ExecuteSqlCommand sp_execute = new ExecuteSqlCommand();
            string sql = string.Format("SELECT SUM (ilosc) FROM pozycje WHERE symbol='{0}' AND id_dokumentu={1} AND measurmentUnitOnDoc='{2}'", EscapeSql(Symbol), idDokument, EscapeSql(MeasurmentUnitOnDocument));
            decimal result = 0;
            // Any exception, including a failed cast of the scalar to decimal, is swallowed and
            // the method returns 0.
            try
            {
                result = (decimal)sp_execute.ExecuteScalar(sql);
            }
            catch { }
            return result;            
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal, e.g. a'b becomes
        /// a''b; null comes back as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
