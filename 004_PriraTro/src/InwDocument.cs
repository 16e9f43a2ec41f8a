/*
 * Wraps one document from InwentaryzacjaManager behind IDocument. Create adds a new one dated
 * today and fills its lines from the message table, after which Save and Close act on it, while
 * Load and Print open an existing one by id. The inwDocument field is the shared state, so Save,
 * Close, GetId and GetNumber need Create or Load to have run first.
 */
using InsERT;
using System;

namespace PriraTro
{
    class InwDocument : IDocument
    {
        private IWcPozycja inwPosition;
        private IWcDokument inwDocument;
        private InsERT.Subiekt _subiektInstance;

        public InwDocument(InsERT.Subiekt subiektInstance)
        {
            _subiektInstance = subiektInstance;
        }

        public void Create(KomunikatClass komunikat, object data)
        {
            // The date is passed as a yyyy-MM-dd string taken from the local clock.
            inwDocument = _subiektInstance.InwentaryzacjaManager.Dodaj(DateTime.Now.ToString("yyyy-MM-dd"));
            inwDocument.Uwagi = "Manager SGT On-line";
            // Each row needs symbol and ilosc (decimal). A row that throws stops the document,
            // so it is not saved without that line. inwPosition holds only the last line added.
            foreach (System.Data.DataRow row in komunikat.Tabela.Rows)
            {
                try
                {
                    inwPosition = (IWcPozycja)inwDocument.Pozycje.Dodaj(row["symbol"]);
                    inwPosition.StanFaktyczny = (decimal)row["ilosc"];
                }
                catch (Exception exc)
                {
                    throw;
                }
            }
        }

        public void Save()
        {
            inwDocument.Zapisz();
        }

        public void Close()
        {
            inwDocument.Zamknij();
        }

        public int GetId()
        {
            return (int)inwDocument.Identyfikator;
        }

        public IDocument Load(int Id)
        {
            inwDocument = (IWcDokument)_subiektInstance.InwentaryzacjaManager.Wczytaj(Id);
            return this;
        }

        public string GetNumber()
        {
            return inwDocument.NumerPelny.ToString();
        }

        /// <summary>
        /// Loads by the string id, prints with Drukuj(false), then closes the document again.
        /// </summary>
        public void Print(string Id)
        {
            Load(Id);
            inwDocument.Drukuj(false);
            Close();
        }

        private void Load(string Id)
        {
            inwDocument = (IWcDokument)_subiektInstance.InwentaryzacjaManager.Wczytaj(Id);
        }
    }
}
