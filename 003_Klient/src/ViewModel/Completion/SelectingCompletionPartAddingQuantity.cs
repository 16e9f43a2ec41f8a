/*
 * Chooses how a completed position's quantity is added, based on the
 * ConfirmCompletedPositionWithAutomaticQuantity setting. When the setting is on, it returns a part
 * holding the configured default quantity. Otherwise it returns
 * CompletionPartAddingQuantityDisplayingInputBox, built with this document and view model. Each
 * Select call builds a new part.
 */
using Klient.ViewModel.Completion.CompletionParts;

namespace Klient.ViewModel.Completion
{
    class SelectingCompletionPartAddingQuantity
    {
        private Klasy.Dokument _document;
        private Controller.CompletionMainViewModel _mainViewModel;

        public SelectingCompletionPartAddingQuantity(Klasy.Dokument document, Controller.CompletionMainViewModel mainViewModel)
        {
            _document = document;
            _mainViewModel = mainViewModel;
        }

        public ICompletionPart Select()
        {
            ICompletionPart completionPart = null;
            if (Parametry.ConfirmCompletedPositionWithAutomaticQuantity)
            {
                completionPart = new CompletionPartAddingQuantityAutomatically(Parametry.CompletionAutomaticDefaultQuantity);
            }
            else
            {
                completionPart = new CompletionPartAddingQuantityDisplayingInputBox(_document, _mainViewModel);
            }
            return completionPart;
        }
    }
}
