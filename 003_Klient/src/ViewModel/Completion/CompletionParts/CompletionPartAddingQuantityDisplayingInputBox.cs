/*
 * A completion step that shows a quantity-entry view for a document position. The constructor
 * builds the view model from the document number and from the default quantity and display format
 * in Parametry. It then hooks the two events and registers the view with the main view model under
 * a fixed name. Execute later finds that view by the same name, loads the position into it and
 * shows it. The view's events are forwarded to the base class as task results.
 */
using Klient.Common;
using Klient.Klasy;
using Klient.ViewModel.Completion.Controller;

namespace Klient.ViewModel.Completion.CompletionParts
{
    class CompletionPartAddingQuantityDisplayingInputBox : CompletionPartAddingQuantity
    {
        private Dokument _document;
        private CompletionMainViewModel _mainViewModel;
        /// <summary>
        /// Key under which the view is created in the constructor and later looked up in Execute,
        /// so both uses must match.
        /// </summary>
        private readonly string CompletionAddingQuantityFullNamespace = "Klient.Okna.Completion.CompletionAddingQuantity";

        public CompletionPartAddingQuantityDisplayingInputBox(Dokument document, CompletionMainViewModel mainViewModel)
		{
            _document = document;
            _mainViewModel = mainViewModel;
            string documentTitle = GetDocumentTitle();
            int quantityToAdd = GetQuantityToAdd();
            string displayingQuantityFormat = GetFormatDisplayingQuantityOfProduct();
            var completionAddingQuantity = new CompletionAddingQuantityViewModel(documentTitle, quantityToAdd, displayingQuantityFormat);
            completionAddingQuantity.ReturnCommandEvent += CompletionAddingQuantity_ReturnCommandEvent;
            completionAddingQuantity.UpdatePositionQuantity += CompletionAddingQuantity_UpdatePositionQuantity;
            _mainViewModel.CreateView(CompletionAddingQuantityFullNamespace, completionAddingQuantity);
        }

        private string GetFormatDisplayingQuantityOfProduct()
        {
            return new DisplayingFormat().Get(Parametry.AccuracyDisplayingOnCompletationQuantityOfProduct);
        }

        private int GetQuantityToAdd()
        {
            return Parametry.CompletionAutomaticDefaultQuantity;
        }

        private string GetDocumentTitle()
        {
            return _document.NrDokumentu;
        }

        public override void Execute(object[] parameters)
        {
            // parameters[0] must be a Pozycja, and any other type throws InvalidCastException.
            var position = (Pozycja)parameters[0];
            var completionAddingQuantity = (CompletionAddingQuantityViewModel)_mainViewModel.GetViewByName(CompletionAddingQuantityFullNamespace).GetBindingContext();
            completionAddingQuantity.UpdateData(position);
            _mainViewModel.DisplayView(CompletionAddingQuantityFullNamespace);
            completionAddingQuantity.RefreshView();
        }

        /// <summary>
        /// Return is reported with code 0 and no data, while an entered quantity is reported with
        /// code 2, carrying the position and the quantity.
        /// </summary>
        private void CompletionAddingQuantity_ReturnCommandEvent()
        {
            InvokeTaskExecuted(0, null);
        }

        private void CompletionAddingQuantity_UpdatePositionQuantity(Pozycja position, decimal quantityToAdd)
        {
            InvokeTaskExecuted(2, new object[] { position, quantityToAdd });
        }
    }
}
