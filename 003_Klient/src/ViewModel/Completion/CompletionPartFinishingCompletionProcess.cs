/*
 * Completion step with task id 6 that ends a document's completion and closes the main window. A
 * fully completed document has its previous completion removed before the window closes. For an
 * incomplete document, the user is asked whether to set it aside. Cancel refreshes the view and
 * keeps the window open. No removes the previous completion and closes. Any other answer closes
 * without removing it.
 */
using System.Windows.Forms;
using Klient.ViewModel.Completion.CompletionParts;

namespace Klient.ViewModel.Completion
{
    class CompletionPartFinishingCompletionProcess : ICompletionPart
    {
        private Klasy.Dokument _document;
        private Controller.CompletionMainViewModel _mainViewModel;
        public event TaskExecuted TaskExecutedEvent;

        protected readonly int TaskId = 6;

        public CompletionPartFinishingCompletionProcess(Controller.CompletionMainViewModel mainViewModel,
                                                        Klasy.Dokument document)
        {
            _mainViewModel = mainViewModel;
            _document = document;
        }

        public void Execute(params object[] parameters)
        {
            if (!_document.Skompletowany())
            {
                var dialogResult =
                    _mainViewModel.DisplayQuery("Dokument nieskompletowany. Czy chcesz odłożyć dokument?");

                     
                if (dialogResult == DialogResult.Cancel)
                {
                    _mainViewModel.RefreshCurrentView();
                    return;
                }

                if (dialogResult == DialogResult.No)
                {
                    _document.UsunPoprzedniaKompletacje();
                }
            }
            else
            {
                _document.UsunPoprzedniaKompletacje();
            }

            _mainViewModel.CloseWindow();

        }


        public int GetTaskId()
        {
            return TaskId;
        }
    }
}
