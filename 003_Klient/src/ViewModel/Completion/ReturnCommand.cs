/*
 * Lets a view model's return event be triggered through the ICommand interface.
 */
using Klient.Interfaces;

namespace Klient.ViewModel.Completion
{
    internal class ReturnCommand : ICommand
    {
        private BaseViewModel _viewModel;
        public ReturnCommand(BaseViewModel viewModel)
        {
            _viewModel = viewModel;
        }
        /// <summary>
        /// The parameter is unused; each call forwards to the view model given at construction.
        /// </summary>
        public void Execute(object parameter)
        {
            _viewModel.InvokeReturnEvent();
        }
    }
}
