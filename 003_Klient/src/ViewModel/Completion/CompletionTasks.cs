namespace Klient.ViewModel.Completion
{
    /// <summary>
    /// Ids of the completion steps; each part announces the next one by this id.
    /// </summary>
    public enum CompletionTasks
    {
        ScanBarcodeOrSelectPosition = 0,
        AddQuantity = 1,
        ValidateQuantity = 2,
        RefreshViewWithNewPosition = 3,
        CheckIfCompletionIsFinished = 4,
        DocumentRealisation = 5,
        Close = 6
    }

    public delegate void TaskExecuted(int nextTaskId, object[] parameters);
}
