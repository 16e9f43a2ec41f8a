/*
 * Asks the server for every price level and keeps them as PriceLevel objects. Execute sends the
 * query through the shared ServerConnection, reads the answer's table and adds one object per row.
 * Get returns that list, which stays empty until Execute has run.
 */
using System.Collections.Generic;
using System.Data;
using Klient.BazaDanych.Models;
using Klient.Klasy;

namespace Klient.Data
{
    /// <summary>
    /// Every price level the server knows (command 103): IdCeny and Nazwa.
    /// </summary>
    class GettingPricesLevels
    {
        private readonly List<PriceLevel> _priceLevels = new List<PriceLevel>();

        /// <summary>
        /// Each call appends to the same list, so running Execute twice gives every level twice.
        /// </summary>
        public void Execute()
        {
            ServerConnection.GetInstance().Send(new SubiektCPU().ZapytanieWszystkieMozliweCeny());

            DataTable pricesLevelsAsDataTable = ServerConnection.GetInstance().ReadDataKomunikat().Tabela;

            foreach (DataRow row in pricesLevelsAsDataTable.Rows)
            {
                // int.Parse throws when IdCeny is empty or not a number, and the rows before it
                // stay in the list.
                _priceLevels.Add(new PriceLevel { Id = int.Parse(row["IdCeny"].ToString()), Name = row["Nazwa"].ToString() });
            }
        }

        public List<PriceLevel> Get()
        {
            return _priceLevels;
        }
    }
}
