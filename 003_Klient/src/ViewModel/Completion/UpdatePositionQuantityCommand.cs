using Klient.Interfaces;

namespace Klient.ViewModel.Completion
{
    /// <summary>
    /// Confirms the quantity typed for the shown line; the parameter is that quantity (decimal).
    /// </summary>
    class UpdatePositionQuantityCommand : ICommand
    {
        private readonly CompletionAddingQuantityViewModel _viewModel;

        public UpdatePositionQuantityCommand(CompletionAddingQuantityViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public void Execute(object parameter)
        {
            _viewModel.InvokeUpdatePositionQuantity(_viewModel.GetPosition(), (decimal)parameter);
        }
    }
}
