/*
 * A command that ignores its parameter when executed and asks the given view model to raise its
 * close event.
 */
using Klient.Interfaces;

namespace Klient.ViewModel.Completion
{
    internal class CloseCommand : ICommand
    {
        BaseViewModel _baseViewModel;

        public CloseCommand(BaseViewModel baseViewModel)
        {
            _baseViewModel = baseViewModel;
        }

        #region ICommand Members

        public void Execute(object parameter)
        {
            _baseViewModel.InvokeCloseEvent();
        }
        #endregion
    }
}
