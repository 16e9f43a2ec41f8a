using System;
using System.Data.SqlServerCe;

namespace Klient.BazaDanych
{
    public class Usun
    {
        #region Pola
        public string Error
        {
            get;
            private set;
        }
        #endregion
        #region Konstruktor
        public Usun()
        {
            this.Error = string.Empty;
        }
        #endregion
        #region Metody
        /// <summary>
        /// Deletes a document's positions first and then the document row, and returns whether
        /// both succeeded. On a failed commit it rolls back, stores the message in Error and
        /// returns false.
        /// </summary>
        public bool Dokument(int idDokument)
        {
            bool result = true;

            using (var transaction = Program.ConnectionCE.BeginTransaction())
            {
                string zapytanie = string.Format("DELETE FROM pozycje WHERE id_dokumentu={0}", idDokument);

                bool positionsDeleted = new Klasy.ExecuteSqlCommand().ExecuteNonQuery(zapytanie);

                zapytanie = string.Format("DELETE FROM dokumenty WHERE id_dokumentu={0}", idDokument);

                // The document row stays when its positions could not be deleted.
                result = positionsDeleted && new Klasy.ExecuteSqlCommand().ExecuteNonQuery(zapytanie);

                try
                {
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    this.Error = ex.Message;
                    result = false;
                    transaction.Rollback();
                }
            }

            return result;
        }
        #endregion
    }
}
