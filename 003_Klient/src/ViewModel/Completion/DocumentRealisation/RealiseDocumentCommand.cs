using Klient.Interfaces;

namespace Klient.ViewModel.Completion.DocumentRealisation
{
    class RealiseDocumentCommand : ICommand
    {
        private DocumentRealisationViewModel _documentRealisationViewModel;

        public RealiseDocumentCommand(DocumentRealisationViewModel documentRealisationViewModel)
        {
            this._documentRealisationViewModel = documentRealisationViewModel;
        }

        /// <summary>
        /// The parameter is ignored. Executing only forwards to the view model's
        /// InvokeRealiseDocumentEvent.
        /// </summary>
        public void Execute(object parameter)
        {
            _documentRealisationViewModel.InvokeRealiseDocumentEvent();
        }
    }
}
