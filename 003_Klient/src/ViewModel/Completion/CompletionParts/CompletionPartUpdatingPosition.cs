using Klient.Klasy;
using Klient.ViewModel.Completion.Controller;

namespace Klient.ViewModel.Completion.CompletionParts
{
    /// <summary>
    /// Step 3: adds the validated quantity to the line and saves it, then hands on to the check
    /// whether the document is completed (step 4). With automatic quantities the user is told what
    /// was added.
    /// </summary>
    internal class CompletionPartUpdatingPosition : ICompletionPart
    {
        public event TaskExecuted TaskExecutedEvent;
        private readonly int TaskId = 3;

        private readonly CompletionMainViewModel _mainViewModel;
        private readonly bool _confirmWithAutomaticQuantity;

        public CompletionPartUpdatingPosition(CompletionMainViewModel mainViewModel, bool confirmWithAutomaticQuantity)
        {
            _mainViewModel = mainViewModel;
            _confirmWithAutomaticQuantity = confirmWithAutomaticQuantity;
        }

        /// <summary>parameters: the line (Pozycja) and the quantity to add (decimal).</summary>
        public void Execute(object[] parameters)
        {
            Pozycja position = (Pozycja)parameters[0];
            decimal quantity = (decimal)parameters[1];

            UpdatingPositionQuantity updating = new UpdatingPositionQuantity(position);
            updating.Execute(quantity);
            if (updating.IsError)
            {
                _mainViewModel.DisplayInfo(updating.Error, true, false);
                InvokeTaskExecuted((int)CompletionTasks.ScanBarcodeOrSelectPosition, null);
                return;
            }
            if (_confirmWithAutomaticQuantity)
            {
                _mainViewModel.DisplayInfo("Dodano " + quantity + ": " + position.Nazwa, false, false);
            }
            InvokeTaskExecuted((int)CompletionTasks.CheckIfCompletionIsFinished, null);
        }

        public int GetTaskId()
        {
            return TaskId;
        }

        public void InvokeTaskExecuted(int nextTaskId, object[] parameters)
        {
            if (TaskExecutedEvent != null)
                TaskExecutedEvent(nextTaskId, parameters);
        }
    }
}
