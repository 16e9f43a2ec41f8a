/*
 * Builds a fixed DataTable of date-range choices, each an Id with a display name. Pobierz returns
 * that same table instance, not a copy.
 */
using System.Data;

namespace Klient.Klasy
{
    public class ZakresDat
    {
       #region Propercje
        private DataTable _zakresDat { get; set; }
       #endregion Propercje

        #region Konstruktor
        public ZakresDat()
        {
           Inicjalizacja();
           // Runs after Inicjalizacja, because Rows.Add needs both columns to exist.
           DodajZakresy();
        }
        #endregion Konstruktor

        #region Metody prywatne
        private void Inicjalizacja()
        {
            _zakresDat = new DataTable("ZakresDat");
            _zakresDat.Columns.Add("Id", typeof(System.Int32));
            _zakresDat.Columns.Add("Nazwa", typeof(System.String));
        }
        /// <summary>
        /// Ids run from 0 to 5 in display order, and 5 is the unspecified range.
        /// </summary>
        private void DodajZakresy()
        {
            _zakresDat.Rows.Add(new object[] { 0, "Dzisiaj" });
            _zakresDat.Rows.Add(new object[] { 1, "Wczoraj" });
            _zakresDat.Rows.Add(new object[] { 2, "ostatnie 7 dni" });
            _zakresDat.Rows.Add(new object[] { 3, "ostatnie 30 dni" });
            _zakresDat.Rows.Add(new object[] { 4, "bieżący rok" });
            _zakresDat.Rows.Add(new object[] { 5, "nieokreslona" });
        }
       #endregion Metody prywatne


        #region Metody publiczne
        /// <summary>
        /// Callers share and can change this one table.
        /// </summary>
        public DataTable Pobierz()
        {
            return _zakresDat;
        }
       #endregion Metody publiczne      
    }
}
