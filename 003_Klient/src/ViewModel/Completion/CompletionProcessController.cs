/*
 * Runs the completion workflow for one document. It creates the main view model and registers one
 * ICompletionPart per step in a task manager, keyed by each part's task id. It subscribes to every
 * part's TaskExecutedEvent, so a finishing part names the next task id and passes that task's
 * parameters. The controller then looks that task up and runs it. Work starts with
 * ScanBarcodeOrSelectPosition. Return commands from either view model run Close, and the main view
 * model's realise request runs DocumentRealisation.
 */
using System.Collections.Generic;
using System.Linq;

namespace Klient.ViewModel.Completion
{
    using CompletionParts;
    using Controller;
    using Klasy;
    using BazaDanych.Models;

    class CompletionProcessController
    {
        #region Pola

        private CompletionMainViewModel _mainViewModel;
        private Dokument _document;
        private List<Warehouse> _warehouses;
        private CompletionProcessTaskManager _completionProcessTaskManager;

        #endregion

        public CompletionProcessController(ICompletionProcessMainView mainView, Dokument document, List<Warehouse> warehouses)
        {
            _document = document;
            _warehouses = warehouses;

            // Whether the document can be realised as another type is decided once, from
            // TypSubiekta, when the main view model is built.
            _mainViewModel = new CompletionMainViewModel(mainView, CheckIfDocumentCanBeRealised());
            _mainViewModel.RealiseDocumentRequestEvent += new CompletionMainViewModel.RealiseDocumentRequestHandler(RealiseDocumentRequestEvent);
            _mainViewModel.ReturnCommandEvent += new BaseViewModel.ReturnCommandHandler(CloseRequestEvent);

            // Init runs last because the parts need _document, _warehouses and _mainViewModel, and
            // the first task starts at the end of Init.
            Init();
        }

        #region Private

        private bool CheckIfDocumentCanBeRealised()
        {
            return new DocumentsToRealisationBasedOn().CheckIfDocumentCanBeRealiseAsAnother(_document.TypSubiekta);
        }

        private void CloseRequestEvent()
        {
            ExecuteTask((int)CompletionTasks.Close, null);
        }

        private string GetDocumentTitle()
        {
            return _document.NrDokumentu;
        }

        #region Init

        private void Init()
        {
            _completionProcessTaskManager = new CompletionProcessTaskManager();

            // Every part is registered before the first task runs. ExecuteTask can only reach ids
            // that are registered here.
            InitCompletionPart_SelectingPosition();
            InitCompletionPart_AddingQuantity();
            InitCompletionPart_ValidatingQuantity();
            InitCompletionPart_UpdatingPosition();
            InitCompletionPart_CheckingIfFinished();
            InitCompletionPart_DocumentRealisation();
            InitCompletionPart_FinishingCompletion();

            // Steps run synchronously as nested calls: ExecuteTask calls Execute, the part raises
            // TaskExecutedEvent, and that calls ExecuteTask again. A chain of steps therefore runs
            // on one call stack until a part stops raising the event.
            ExecuteTask((int)CompletionTasks.ScanBarcodeOrSelectPosition, null);
        }

        private void InitCompletionPart_FinishingCompletion()
        {
            CompletionPartFinishingCompletionProcess completionPartFinishingCompletionProcess = new CompletionPartFinishingCompletionProcess(_mainViewModel, _document);
            completionPartFinishingCompletionProcess.TaskExecutedEvent += new TaskExecuted(TaskExecutedEvent);
            _completionProcessTaskManager.Add(completionPartFinishingCompletionProcess, completionPartFinishingCompletionProcess.GetTaskId());
        }

        private void InitCompletionPart_DocumentRealisation()
        {
            CompletionPartDocumentRealisation completionPartDocumentRealisation = new CompletionPartDocumentRealisation(_mainViewModel, _document, _warehouses);
            completionPartDocumentRealisation.TaskExecutedEvent += new TaskExecuted(TaskExecutedEvent);
            _completionProcessTaskManager.Add(completionPartDocumentRealisation, completionPartDocumentRealisation.GetTaskId());
        }
       
        private void InitCompletionPart_CheckingIfFinished()
        {
            CompletionPartCheckingIfCompletionIsFinished completionPartCheckingIfCompletionIsFinished = new CompletionPartCheckingIfCompletionIsFinished(_mainViewModel, _document);
            completionPartCheckingIfCompletionIsFinished.TaskExecutedEvent += new TaskExecuted(TaskExecutedEvent);
            _completionProcessTaskManager.Add(completionPartCheckingIfCompletionIsFinished, completionPartCheckingIfCompletionIsFinished.GetTaskId());
        }

        private void InitCompletionPart_SelectingPosition()
        {            
            string documentTitle = GetDocumentTitle();
            // The selection view model gets the document number as its title and its page size
            // from the settings. Its return command is wired to Close just like the main view
            // model's.
            CompletionSelectingPositionViewModel completionSelectingPositionViewModel = new CompletionSelectingPositionViewModel(documentTitle, Parametry.CompletionPositionsQuantityOnPage);
            completionSelectingPositionViewModel.ReturnCommandEvent += new BaseViewModel.ReturnCommandHandler(CloseRequestEvent);
            CompletionPartSelectingPosition completionPartScanningBarcode = new CompletionPartSelectingPosition(_document, _mainViewModel, completionSelectingPositionViewModel);
            completionPartScanningBarcode.TaskExecutedEvent += new TaskExecuted(TaskExecutedEvent);
            _completionProcessTaskManager.Add(completionPartScanningBarcode, completionPartScanningBarcode.GetTaskId());
        }

        private void InitCompletionPart_AddingQuantity()
        {
            // SelectingCompletionPartAddingQuantity chooses the concrete adding-quantity part.
            // Only the ICompletionPart interface is used here.
            ICompletionPart CompletionPartAddingQuantity = GetCompletionPartAddingQuantity();
            CompletionPartAddingQuantity.TaskExecutedEvent += new TaskExecuted(TaskExecutedEvent);
            _completionProcessTaskManager.Add(CompletionPartAddingQuantity, CompletionPartAddingQuantity.GetTaskId());
        }

        private void InitCompletionPart_ValidatingQuantity()
        {
            CompletionPartValidateQuantity completionPartValidateQuantity = new CompletionPartValidateQuantity(_mainViewModel);
            completionPartValidateQuantity.TaskExecutedEvent += new TaskExecuted(TaskExecutedEvent);
            _completionProcessTaskManager.Add(completionPartValidateQuantity, completionPartValidateQuantity.GetTaskId());
        }

        #endregion

        private ICompletionPart GetCompletionPartAddingQuantity()
        {
            return new SelectingCompletionPartAddingQuantity(_document, _mainViewModel).Select();    
        }

        private void InitCompletionPart_UpdatingPosition()
        {
            // The updating part receives the ConfirmCompletedPositionWithAutomaticQuantity setting
            // when it is built.
            CompletionPartUpdatingPosition completionPartUpdatingPosition = new CompletionPartUpdatingPosition(_mainViewModel, Parametry.ConfirmCompletedPositionWithAutomaticQuantity);
            completionPartUpdatingPosition.TaskExecutedEvent += new TaskExecuted(TaskExecutedEvent);
            _completionProcessTaskManager.Add(completionPartUpdatingPosition, completionPartUpdatingPosition.GetTaskId());
        }

        /// <summary>
        /// One shared handler for every part: each event just starts the task id it names, with the
        /// given parameters.
        /// </summary>
        private void TaskExecutedEvent(int nextTaskId, object[] parameters)
        {
            ExecuteTask(nextTaskId, parameters);
        }

        private void ExecuteTask(int taskId, object[] parameters)
        {
            ICompletionPart task = _completionProcessTaskManager.GetByKey(taskId);
            task.Execute(parameters);
        }

        /// <summary>
        /// Raised by the main view model; it starts the realisation step with no parameters.
        /// </summary>
        private void RealiseDocumentRequestEvent()
        {
            ExecuteTask((int)CompletionTasks.DocumentRealisation, null);
        }
        #endregion
    }
}
