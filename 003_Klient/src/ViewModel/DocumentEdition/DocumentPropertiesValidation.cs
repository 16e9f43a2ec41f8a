/*
 * Checks an edit view model before saving: a type that requires a contractor must have one, and
 * type 9 needs two different chosen warehouses. Both checks run even when the first fails, so each
 * failure shows its own message. With no document type selected nothing is checked and the result
 * is true.
 */
namespace Klient.ViewModel.DocumentEdition
{
    internal class DocumentPropertiesValidation
    {
        EditDocumentViewModel _viewModel;
        DocumentRequiredProperties _documentRequiredProperties;

        public DocumentPropertiesValidation(EditDocumentViewModel viewModel)
        {
            _viewModel = viewModel;
            _documentRequiredProperties = new DocumentRequiredProperties();
        }

        public bool Execute()
        {
            bool isValid = true;

            if (_viewModel.DocumentType != null)
            {
                if (!CheckIfContractorPropertyIsValidate())
                {
                    isValid = false;
                    _viewModel.DisplayInfo("Ten typ dokumentu wymaga określenia kontrahenta", true);
                }

                // For type 9 both warehouses must be chosen and must differ.
                if (_viewModel.DocumentType.Id == 9 && (_viewModel.Warehouse == null || _viewModel.DestinationWarehouse == null
                    || _viewModel.Warehouse.Id == _viewModel.DestinationWarehouse.Id))
                {
                    isValid = false;
                    _viewModel.DisplayInfo("Magazyn docelowy musi być innny niż źródłowy", true);
                }
            }

            return isValid;
        }

        private bool CheckIfContractorPropertyIsValidate()
        {
            bool isValid = true;

            // Asks DocumentRequiredProperties whether this type Id needs a contractor. The check
            // fails only when a contractor is required and none is chosen.
            bool contractorIsRequired = _documentRequiredProperties.CheckIfDocumentRequireContractor(_viewModel.DocumentType.Id);
            if (contractorIsRequired && _viewModel.Contractor == null)
            {
                isValid = false;
            }

            return isValid;
        }
    }
}
