using Klient.Klasy;
using Klient.ViewModel.Completion.Controller;

namespace Klient.ViewModel.Completion
{
    /// <summary>
    /// Sends the completed quantities of an order to Subiekt GT (506) and shows the server's answer.
    /// </summary>
    class DocumentUpdateRequest
    {
        private readonly Dokument _document;
        private readonly CompletionMainViewModel _mainViewModel;

        public DocumentUpdateRequest(Dokument document, CompletionMainViewModel mainViewModel)
        {
            _document = document;
            _mainViewModel = mainViewModel;
        }

        public void Execute()
        {
            ActionWithCompletedOrder action = new ActionWithCompletedOrder();
            action.Execute(_document.GetCommuniqueForUpdateCompletedDocument());
            _mainViewModel.DisplayInfo(action.Message, action.IsError, false);
        }
    }

    /// <summary>
    /// Realises the completed order in Subiekt GT as a document of the chosen type (505). When it
    /// succeeds the order's local copy is deleted and the completion window closes.
    /// </summary>
    class DocumentRealiseRequest
    {
        private readonly Dokument _document;
        private readonly int _targetDocumentTypeId;
        private readonly CompletionMainViewModel _mainViewModel;
        private readonly bool _createDifferentialDocumentAfterRealisation;
        private readonly int _targetWarehouseId;

        public DocumentRealiseRequest(Dokument document, int targetDocumentTypeId, CompletionMainViewModel mainViewModel,
            bool createDifferentialDocumentAfterRealisation, int targetWarehouseId)
        {
            _document = document;
            _targetDocumentTypeId = targetDocumentTypeId;
            _mainViewModel = mainViewModel;
            _createDifferentialDocumentAfterRealisation = createDifferentialDocumentAfterRealisation;
            _targetWarehouseId = targetWarehouseId;
        }

        public void Execute()
        {
            ActionWithCompletedOrder action = new ActionWithCompletedOrder();
            action.Execute(_document.GetCommuniqueForRealisationCompletedDocument(_targetDocumentTypeId,
                _createDifferentialDocumentAfterRealisation, _targetWarehouseId));
            _mainViewModel.DisplayInfo(action.Message, action.IsError, false);
            if (!action.IsError && action.Message != string.Empty)
            {
                new Klient.BazaDanych.Usun().Dokument(_document.Id);
                _mainViewModel.CloseWindow();
            }
        }
    }
}
