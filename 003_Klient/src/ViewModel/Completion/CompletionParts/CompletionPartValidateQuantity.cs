/*
 * Completion step that checks a quantity before it is added to a position. It accepts only when
 * the quantity is positive and the position's Ilosc plus that quantity does not exceed
 * IloscKompletacja. An accepted value passes the position and quantity on to
 * RefreshViewWithNewPosition. A rejected one shows a message, and the chain of steps ends there.
 */
namespace Klient.ViewModel.Completion.CompletionParts
{
    using Controller;
    using Klasy;

    class CompletionPartValidateQuantity : ICompletionPart
    {
        #region Pola

        private readonly int TaskId = (int)CompletionTasks.ValidateQuantity;
        private CompletionMainViewModel _mainViewModel;

        #endregion

        public CompletionPartValidateQuantity(CompletionMainViewModel mainViewModel)
        {
            _mainViewModel = mainViewModel;
        }

        public void Execute(object[] parameters)
        {
            // parameters[0] must be a Pozycja and parameters[1] a boxed decimal. A boxed int would
            // fail the unboxing cast.
            Pozycja existingPosition = (Pozycja)parameters[0];
            decimal quantityToAdd = (decimal)parameters[1];

            if (CheckIfQuantityIsValidate(existingPosition, quantityToAdd))
            {
                InvokeTaskExecuted((int)CompletionTasks.RefreshViewWithNewPosition, new object[] { existingPosition, quantityToAdd });
            }
        }

        #region Private

        public event TaskExecuted TaskExecutedEvent;

        public int GetTaskId()
        {
            return TaskId;
        }

        public void InvokeTaskExecuted(int nextTaskId, object[] parameters)
        {
            if (TaskExecutedEvent != null)
            {
                TaskExecutedEvent(nextTaskId, parameters);
            }
        }

        public bool CheckIfQuantityIsValidate(Pozycja position, decimal quantityToAdd)
        {
            bool quantityIsValidate = true;

            // Zero and negative quantities are rejected.
            if (quantityToAdd <= 0)
            {
                quantityIsValidate = false;
                _mainViewModel.DisplayInfo("Nieprawidłowa ilość dodawanego towaru", true, false);
            }
            else
            {
                // Example: with Ilosc 3 and IloscKompletacja 5, adding 2 gives 5 and is accepted;
                // adding 3 gives 6 and is rejected.
                decimal newQuantity = position.Ilosc + quantityToAdd;
                if (CheckIfNewQuantityIsGreaterThanOrigin(position, newQuantity))
                {
                    quantityIsValidate = false;
                    _mainViewModel.DisplayInfo("Nie można przekroczyć ilości zadeklarowanej na dokumencie", true, false);
                }
            }

            return quantityIsValidate;
        }

        public bool CheckIfNewQuantityIsGreaterThanOrigin(Pozycja position, decimal newQuantity)
        {
            bool newQuantityIsGreaterThanOrigin = false;

            // The comparison is strict, so reaching exactly IloscKompletacja is allowed.
            if (newQuantity > position.IloscKompletacja)
            {
                newQuantityIsGreaterThanOrigin = true;
            }

            return newQuantityIsGreaterThanOrigin;
        }

        #endregion
    }
}
