/*
 * Holds a fixed in-memory table of document types, where each row pairs an integer Id with a short
 * code in the Nazwa column. The constructor first creates the two-column schema and then adds the
 * twelve rows. The reverse order would fail because the table would still be null. Pobierz hands
 * out the same table instance on every call.
 */
using System.Data;
using Klient.Klasy;

namespace Klient.Klasy
{
    public class TypyDokumentow
    {
        #region Pola

        private DataTable _typyDokumentow
        {
            get;
            set;
        }

        #endregion

        #region Konstruktor

        public TypyDokumentow()
        {
            Inizjalizacja();
            DodajTypyDokomentow();
        }

        #endregion

        #region Metody

        /// <summary>
        /// The values in each row must follow the column order Id, Nazwa set up in Inizjalizacja.
        /// </summary>
        private void DodajTypyDokomentow()
        {
            _typyDokumentow.Rows.Add(new object[] { 2, "FS" });
            _typyDokumentow.Rows.Add(new object[] { 11, "WZ" });
            _typyDokumentow.Rows.Add(new object[] { 21, "PA" });
            _typyDokumentow.Rows.Add(new object[] { 16, "ZK" });
            _typyDokumentow.Rows.Add(new object[] { 10, "PZ" });
            _typyDokumentow.Rows.Add(new object[] { 12, "PW" });
            _typyDokumentow.Rows.Add(new object[] { 13, "RW" });
            _typyDokumentow.Rows.Add(new object[] { 1, "FZ" });
            _typyDokumentow.Rows.Add(new object[] { 15, "ZD" });
            _typyDokumentow.Rows.Add(new object[] { 52, "INW" });
            _typyDokumentow.Rows.Add(new object[] { 9, "MM" });
			_typyDokumentow.Rows.Add(new object[] { 111, "WZv" });
        }

        #endregion

        private void Inizjalizacja()
        {
            _typyDokumentow = new DataTable();
            _typyDokumentow.Columns.Add("Id", typeof(int));
            _typyDokumentow.Columns.Add("Nazwa", typeof(string));
        }

        public DataTable Pobierz()
        {
            return _typyDokumentow;
        }
    }
}
