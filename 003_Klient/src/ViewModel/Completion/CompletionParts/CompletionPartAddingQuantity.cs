/*
 * Abstract base for a completion step that reports the fixed task id 1. Subclasses implement
 * Execute, and InvokeTaskExecuted raises TaskExecutedEvent with the next task id and parameters so
 * listeners can move to that step.
 */
namespace Klient.ViewModel.Completion.CompletionParts
{
    abstract class CompletionPartAddingQuantity : ICompletionPart
    {
        protected readonly int TaskId = 1;
        private event TaskExecuted taskExecutedEvent;

        public abstract void Execute(object[] parameters);

        public event TaskExecuted TaskExecutedEvent
        {
            add
            {
                // The lock on the instance keeps concurrent subscribes and unsubscribes from
                // overwriting each other's change to the backing delegate.
                lock (this)
                {
                    taskExecutedEvent += value;
                }
            }
            remove
            {
                lock (this)
                {
                    taskExecutedEvent -= value;
                }
            }
        }

        #region ICompletionPart Members

        public int GetTaskId()
        {
            return TaskId;
        }

        public void InvokeTaskExecuted(int nextTaskId, object[] parameters)
        {
            // With no subscribers, raising the event is skipped and the call does nothing.
            if (taskExecutedEvent != null)
            {
                taskExecutedEvent(nextTaskId, parameters);
            }
        }

        #endregion
    }
}
