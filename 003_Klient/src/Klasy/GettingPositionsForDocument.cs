using System.Collections.Generic;
using Klient.BazaDanych.Repositories;

namespace Klient.Klasy
{
    /// <summary>
    /// The lines of a completion document that are not yet completed: Ilosc (completed) below
    /// IloscKompletacja (ordered).
    /// </summary>
    public class GettingPositionsForDocument
    {
        private readonly int _documentId;

        public GettingPositionsForDocument(int documentId)
        {
            _documentId = documentId;
        }

        public List<Pozycja> GetAllUncompleted()
        {
            return new PositionRepository().GetAllForDocument(_documentId).FindAll(p => p.Ilosc < p.IloscKompletacja);
        }

        /// <summary>The first uncompleted line with this barcode, main or extra; null when none.</summary>
        public Pozycja GetFirstUncompletedByBarcode(string barcode)
        {
            return GetAllUncompleted().Find(p => p.Barcode == barcode
                || (";" + p.extraBarcodes).Contains(";" + barcode + ";"));
        }

        public Pozycja GetUncompletedById(int positionId)
        {
            return GetAllUncompleted().Find(p => p.Id == positionId);
        }
    }
}
