/*
 * Reports whether a document type code allows realisation. Only the exact, case-sensitive codes
 * "ZK" and "ZD" return true, and null or any other code returns false.
 */
namespace Klient.ViewModel.Completion.ContextMenuItems
{
    internal class CheckingIfDocumentRealisationIsEnabled
    {
        string _documentType;

        public CheckingIfDocumentRealisationIsEnabled(string documentType)
        {
            _documentType = documentType;
        }

        public bool Check()
        {
            bool checker = false;

            if (_documentType == "ZK" || _documentType == "ZD")
            {
                checker = true;
            }

            return checker;
        }
    }
}
