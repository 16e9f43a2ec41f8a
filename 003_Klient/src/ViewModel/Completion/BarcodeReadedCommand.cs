/*
 * Routes text from an input field to the completion view model. Empty text raises selection of the
 * currently selected position by its Id, and does nothing when no position is selected; any other
 * text is raised as a scanned barcode.
 */
using System;
using Klient.Interfaces;

namespace Klient.ViewModel.Completion
{
    class BarcodeReadedCommand : ICommand
    {
        CompletionSelectingPositionViewModel _viewModel;

        public BarcodeReadedCommand(CompletionSelectingPositionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Interfejs metody Execute.
        /// </summary>
        /// <param name="parameter">Parametr przekazany po polu tektowym</param>
        public void Execute(object parameter)
        {
            // A null parameter throws here. The comparison is exact, so whitespace-only text
            // counts as a barcode.
            string klucz = parameter.ToString();
            if (klucz.Equals(String.Empty))
            {
                Klasy.Pozycja pozycja = _viewModel.SelectedPosition;
                if (pozycja != null)
                    _viewModel.InvokePositionSelectedEvent((int)pozycja.Id);
            }
            else
                _viewModel.InvokeBarcodeReadedEvent(klucz);
        }
    }
}
