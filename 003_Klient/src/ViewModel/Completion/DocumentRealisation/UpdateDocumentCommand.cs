/*
 * Command that ignores its parameter and asks the wrapped DocumentRealisationViewModel to invoke
 * its update-document event through InvokeUpdateDocumentEvent.
 */
using Klient.Interfaces;

namespace Klient.ViewModel.Completion.DocumentRealisation
{
    class UpdateDocumentCommand : ICommand
    {
        private DocumentRealisationViewModel _documentRealisationViewModel;

        public UpdateDocumentCommand(DocumentRealisationViewModel documentRealisationViewModel)
        {
            this._documentRealisationViewModel = documentRealisationViewModel;
        }

        public void Execute(object parameter)
        {
           _documentRealisationViewModel.InvokeUpdateDocumentEvent();
        }
    }
}
