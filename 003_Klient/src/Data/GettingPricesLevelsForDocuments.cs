/*
 * Loads from the server which price level each document type uses. Execute sends the
 * default-prices request, reads the reply table and turns each row into a PriceLevelForDocument.
 * These are appended to the list that Get returns. A second Execute appends to the same list
 * rather than replacing it.
 */
using System.Collections.Generic;
using System.Data;
using Klient.BazaDanych.Models;
using Klient.Klasy;

namespace Klient.Data
{
    class GettingPricesLevelsForDocuments
    {
        public List<PriceLevelForDocument> _priceLevelsForDocuments;

       #region Konstruktor
        public GettingPricesLevelsForDocuments()
        {
            _priceLevelsForDocuments = new List<PriceLevelForDocument>();
        }
       #endregion Konstruktor

        public void Execute()
        {
            ServerConnection.GetInstance().Send(new SubiektCPU().ZapytanieDomyslneCeny());

            // Read straight after Send, so the reply is taken as the answer to this request.
            DataTable pricesLevelsAsDataTable = ServerConnection.GetInstance().ReadDataKomunikat().Tabela;

            GetPricesLevelsFromDataTable(pricesLevelsAsDataTable);
        }

        private void GetPricesLevelsFromDataTable(DataTable pricesLevelsAsDataTable)
        {
           foreach(DataRow row in pricesLevelsAsDataTable.Rows)
            {
               PriceLevelForDocument priceLevelForDocument = new PriceLevelForDocument();
               // TypDokumentu is cast directly and must already hold an int. IdCeny is parsed from
               // its text, so any value whose string form is an integer works.
               priceLevelForDocument.DocumentId = (int)row["TypDokumentu"];
               priceLevelForDocument.PriceLevelId = int.Parse(row["IdCeny"].ToString());
               _priceLevelsForDocuments.Add(priceLevelForDocument);
            }
        }

        public List<PriceLevelForDocument> Get()
        {
            return _priceLevelsForDocuments;
        }
    }
}
