namespace Klient.ViewModel.DocumentEdition
{
    partial class DocumentRequiredProperties
    {
        /// <summary>
        /// Subiekt GT's ids of the document kinds whose required properties are checked: those the
        /// server gives a contractor (FZ, FS, PZ, WZ, ZD, ZK, WZv) and MM, which needs a target
        /// warehouse.
        /// </summary>
        private enum DocumentType
        {
            OutBillingNotPaidInvoice = 1,
            OutBillingInvoice = 2,
            InternalRealization = 9,
            OutWarehousePrepared = 10,
            OutWarehouseInvoice = 11,
            OutOrder = 15,
            CustomerOrder = 16,
            OutReminder = 111
        }
    }
}
