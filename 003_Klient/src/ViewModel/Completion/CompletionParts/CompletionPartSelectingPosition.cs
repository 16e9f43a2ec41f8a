/*
 * Completion step in which the user picks a document position, either by scanning a barcode or by
 * choosing from a list. The constructor subscribes to the selection view model's two events and
 * creates the view under a fixed name. Execute loads the uncompleted positions and shows that
 * view. A found position is handed on through TaskExecutedEvent as the AddQuantity task. A miss
 * plays a sound, shows a message and may clear the scanned code.
 */
using System.Collections.Generic;

namespace Klient.ViewModel.Completion.CompletionParts
{
    using Controller;
    using Klasy;
    using Common;

    class CompletionPartSelectingPosition : ICompletionPart
    {
        #region Pola

        /// <summary>
        /// The key under which the controller registers this step and then starts it.
        /// </summary>
        private readonly int TaskId = (int)CompletionTasks.ScanBarcodeOrSelectPosition;
        private Dokument _document;
        private CompletionMainViewModel _mainViewModel;
        private GettingPositionsForDocument _gettingPositionsForDocument;

        #endregion

        public CompletionPartSelectingPosition(Dokument document, CompletionMainViewModel mainViewModel, CompletionSelectingPositionViewModel completionScanningBarcodeViewModel)
        {
            _document = document;
            _mainViewModel = mainViewModel;
            // The position lookup is bound to this document's id once, at construction.
            _gettingPositionsForDocument = new GettingPositionsForDocument(_document.Id);

            // The view model is not kept in a field. Later methods reach it through the view
            // registered under CompletionScanningBarcodeFullNamespace.
            CompletionSelectingPositionViewModel _completionScanningBarcodeViewModel = completionScanningBarcodeViewModel;
            _completionScanningBarcodeViewModel.BarcodeReaded += new CompletionSelectingPositionViewModel.ReadedBarcodeHandler(CompletionScanningBarcodeViewModel_BarcodeReaded);
            _completionScanningBarcodeViewModel.PositionSelected += new CompletionSelectingPositionViewModel.PositionSelectedHandler(CompletionScanningBarcodeViewModel_PositionSelected);
            _mainViewModel.CreateView(CompletionScanningBarcodeFullNamespace, _completionScanningBarcodeViewModel);
        }

        public int GetTaskId()
        {
            return TaskId;
        }

        public void Execute(object[] parameters)
        {
            List<Pozycja> positions = GetUncompletedPositions();
            
            // The data is updated before the view is displayed. The barcode box is cleared and the
            // view refreshed after that, on every entry into this step.
            CompletionSelectingPositionViewModel completionScanningBarcodeViewModel = (CompletionSelectingPositionViewModel)_mainViewModel.GetViewByName(CompletionScanningBarcodeFullNamespace).GetBindingContext();
            completionScanningBarcodeViewModel.UpdateData(positions, _document);
            _mainViewModel.DisplayView(CompletionScanningBarcodeFullNamespace);
            completionScanningBarcodeViewModel.ClearReadedBarcode();

            completionScanningBarcodeViewModel.RefreshView();
        }

        #region Private

        public event TaskExecuted TaskExecutedEvent;
        /// <summary>
        /// The single name used by CreateView and by every GetViewByName call, so they all refer to
        /// the same view.
        /// </summary>
        private readonly string CompletionScanningBarcodeFullNamespace = "Klient.Okna.Completion.CompletionSelectingPosition";

        public void CompletionScanningBarcodeViewModel_BarcodeReaded(string barcode)
        {
            // If several uncompleted positions share a barcode, only the first is used.
            Pozycja existingPosition = _gettingPositionsForDocument.GetFirstUncompletedByBarcode(barcode);
            PositionGetted(existingPosition);
        }

        public void CompletionScanningBarcodeViewModel_PositionSelected(int positionId)
        {
            Pozycja existingPosition = _gettingPositionsForDocument.GetUncompletedById(positionId);
            PositionGetted(existingPosition);
        }

        private void PositionGetted(Pozycja existingPosition)
        {
            // Null means no uncompleted position matched; a completed position is treated as a
            // miss too.
            if (existingPosition != null)
            {
                // The position is the only parameter passed to the AddQuantity step.
                InvokeTaskExecuted((int)CompletionTasks.AddQuantity, new object[] { existingPosition });
                return;
            }

            PositionNotExistInfo();
        }

        private void PositionNotExistInfo()
        {
            new Sound().NoFound();
            _mainViewModel.DisplayInfo("Nie znaleziono pozycji na dokumencie!", true, true);
            // A setting decides whether the scanned code is cleared after a failed lookup.
            if (Parametry.KompletacjaCzyKodKreskowyPoBlednymOdczycie)
            {
                CompletionSelectingPositionViewModel completionScanningBarcodeViewModel = (CompletionSelectingPositionViewModel)_mainViewModel.GetViewByName(CompletionScanningBarcodeFullNamespace).GetBindingContext();
                completionScanningBarcodeViewModel.ClearReadedBarcode();  
            }
        }

        /// <summary>
        /// With no subscriber, the next task is not started.
        /// </summary>
        public void InvokeTaskExecuted(int nextTaskId, object[] parameters)
        {
            if (TaskExecutedEvent != null)
            {
                TaskExecutedEvent(nextTaskId, parameters);
            }
        }

        private List<Pozycja> GetUncompletedPositions()
        {
            return _gettingPositionsForDocument.GetAllUncompleted();
        }

        #endregion
    }
}
