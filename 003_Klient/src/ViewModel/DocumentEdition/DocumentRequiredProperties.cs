/*
 * Tells whether a document type, given as its integer id, needs a contractor or a destination
 * warehouse, by membership in two fixed lists of DocumentType values.
 */
using System.Collections.Generic;
using Klient.Klasy;

namespace Klient.ViewModel.DocumentEdition
{
    partial class DocumentRequiredProperties
    {
        /// <summary>
        /// Types for which CheckIfDocumentRequireContractor returns true; any id not listed,
        /// unknown ones included, gives false.
        /// </summary>
        private readonly List<int> documentsRequiredContractor = new List<int>()
        {
                (int)DocumentType.OutOrder,
                (int)DocumentType.OutReminder,
                (int)DocumentType.CustomerOrder,
                (int)DocumentType.OutWarehousePrepared,
                (int)DocumentType.OutWarehouseInvoice,
                (int)DocumentType.OutBillingInvoice,
                (int)DocumentType.OutBillingNotPaidInvoice
        };

        /// <summary>
        /// Only InternalRealization needs a destination warehouse.
        /// </summary>
        private readonly List<int> documentsRequiredDestinationWarehouse = new List<int>()
        {
                (int)DocumentType.InternalRealization
        };

        public bool CheckIfDocumentRequireContractor(int documentTypeId)
        {
            return documentsRequiredContractor.Contains(documentTypeId);
        }

        public bool CheckIfDocumentRequireDestinationWarehouse(int documentTypeId)
        {
            return documentsRequiredDestinationWarehouse.Contains(documentTypeId);
        }
    }
}
