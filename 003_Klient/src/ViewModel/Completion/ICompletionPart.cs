namespace Klient.ViewModel.Completion
{
    /// <summary>
    /// One step of the completion process; it raises TaskExecutedEvent with the id of the next step.
    /// </summary>
    public interface ICompletionPart
    {
        event TaskExecuted TaskExecutedEvent;
        void Execute(object[] parameters);
        int GetTaskId();
    }
}
