namespace Klient.ViewModel.Completion.CompletionParts
{
    /// <summary>
    /// Step 1 without asking: every scanned line gets the configured default quantity, which goes
    /// on to validation (step 2).
    /// </summary>
    internal class CompletionPartAddingQuantityAutomatically : CompletionPartAddingQuantity
    {
        private readonly decimal _defaultQuantity;

        public CompletionPartAddingQuantityAutomatically(int defaultQuantity)
        {
            _defaultQuantity = defaultQuantity;
        }

        public override void Execute(object[] parameters)
        {
            InvokeTaskExecuted((int)CompletionTasks.ValidateQuantity, new object[] { parameters[0], _defaultQuantity });
        }
    }
}
