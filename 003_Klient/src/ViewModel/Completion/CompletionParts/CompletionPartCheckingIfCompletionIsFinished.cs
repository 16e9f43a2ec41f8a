/*
 * Step 4 of the completion task chain. When the document reports itself complete, the step shows a
 * message and points the chain at task 5; otherwise it sends control back to task 0. The
 * parameters passed in are ignored.
 */
using Klient.ViewModel.Completion.Controller;

namespace Klient.ViewModel.Completion.CompletionParts
{
    internal class CompletionPartCheckingIfCompletionIsFinished : ICompletionPart
    {
        public event TaskExecuted TaskExecutedEvent;
        private readonly int TaskId = 4;

        private Klient.Klasy.Dokument _document;
        private CompletionMainViewModel _mainViewModel;

        public CompletionPartCheckingIfCompletionIsFinished(CompletionMainViewModel mainViewModel,  Klient.Klasy.Dokument document)
        {
            _document = document;
            _mainViewModel = mainViewModel;
        }

        public void Execute(object[] parameters)
        {
            if (_document.Skompletowany())
            {
                _mainViewModel.DisplayInfo("Dokument został skompletowany", false, false);
                InvokeTaskExecuted(TaskId + 1, null);
                return;
            }
            // TaskId - 4 is 0, so an unfinished document sends the chain back to task 0.
            InvokeTaskExecuted(TaskId - 4, null);
        }

        public int GetTaskId()
        {
            return TaskId;
        }

        public void InvokeTaskExecuted(int nextTaskId, object[] parameters)
        {
            // Without a subscriber no next task is signalled.
            if (TaskExecutedEvent != null)
                TaskExecutedEvent(nextTaskId, parameters);
        }
    }
}
