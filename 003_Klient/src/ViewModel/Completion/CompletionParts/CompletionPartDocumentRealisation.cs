/*
 * A completion step, task 5, that shows the document realisation view when the document's Subiekt
 * type can be realised as another type. Otherwise it hands control straight to task 0. The view is
 * built once, keyed by its full class name in the main view model, and later calls only display it
 * again. Events from the view become a DocumentRealiseRequest or a DocumentUpdateRequest, or a
 * TaskExecutedEvent naming the next task: 0 on return, 6 on close.
 */
using System;
using System.Collections.Generic;
using Klient.BazaDanych.Models;
using Klient.Klasy;
using Klient.ViewModel.Completion.Controller;
using Klient.ViewModel.Completion.DocumentRealisation;

namespace Klient.ViewModel.Completion.CompletionParts
{
    internal class CompletionPartDocumentRealisation : ICompletionPart
    {
        protected readonly int TaskId = 5;
        /// <summary>
        /// This string is both the type name the main view model instantiates by reflection and the
        /// key it stores the view under. It must therefore match the view class's full name.
        /// </summary>
        private readonly string CompletionRealiseDocumentFullNamespace = "Klient.Okna.Completion.CompletionRealiseDocument";
        /// <summary>
        /// Backing delegate of TaskExecutedEvent; InvokeTaskExecuted calls it.
        /// </summary>
        private TaskExecuted cw;
        private Dokument _document;
        private List<Warehouse> _warehouses;
        private CompletionMainViewModel _mainViewModel;
        private bool _createDifferentialDocumentAfterRealisation;

        public CompletionPartDocumentRealisation(CompletionMainViewModel mainViewModel,
                                                     Dokument document, List<Warehouse> warehouses)
        {
            this._document = document;
            this._mainViewModel = mainViewModel;
            // The list passed in is changed in place. With warehouses 1, 2 and 3 and the document
            // in warehouse 2, both the caller's list and _warehouses end up as 1 and 3, so the
            // source warehouse is not offered as a target.
            this._warehouses = GetAvailableWarehouses(warehouses, document.MagazynId);
            // The setting is read once here, so a later change to Parametry does not reach this
            // instance.
            this._createDifferentialDocumentAfterRealisation = Parametry.CreateDifferentialDocumentAfterRealisation;
        }

        private List<Warehouse> GetAvailableWarehouses(List<Warehouse> warehouses, int documentWarehouseId)
        {
            Warehouse warehouse = warehouses.Find(p => p.Id == documentWarehouseId);
            if (warehouse != null)
            {
                warehouses.Remove(warehouse);
            }        

            return warehouses;
        }

        private void CreateView()
        {
            List<DocumentType> documentsTypesToRealiseAs = GetDocumentsTypesToRealiseAs();
            DocumentRealisationViewModel view = new DocumentRealisationViewModel(documentsTypesToRealiseAs, this._warehouses);
            // Handlers are attached only when this instance creates the view. If the view already
            // exists, its events stay bound to whichever instance created it.
            view.RealiseDocumentRequestEvent += new DocumentRealisationViewModel.RealiseDocumentRequestHandler(RealiseDocumentRequestEvent);
            view.UpdateDocumentRequestEvent += new DocumentRealisationViewModel.UpdateDocumentRequestHandler(UpdateDocumentRequestEvent);
            view.ReturnCommandEvent += new BaseViewModel.ReturnCommandHandler(ReturnCommandEvent);
            view.CloseCommandEvent += new BaseViewModel.CloseCommandHandler(CloseCommandEvent);

            _mainViewModel.CreateView(CompletionRealiseDocumentFullNamespace, view);
        }

        private List<DocumentType> GetDocumentsTypesToRealiseAs()
        {
            return new DocumentsToRealisationBasedOn().GetForDocument(_document.TypSubiekta);
        }

        private bool CheckIfDocumentCanBeRealised()
        {
            return new DocumentsToRealisationBasedOn().CheckIfDocumentCanBeRealiseAsAnother(_document.TypSubiekta);
        }

        public event TaskExecuted TaskExecutedEvent
        {
            add
            {
                cw += value;
            }
            remove
            {
                cw -= value;
            }
        }

        public void Execute(object[] parameters)
        {
            if(CheckIfDocumentCanBeRealised())
            {
                //if current window is not exist then create new
                if (!_mainViewModel.CheckIfViewExist(CompletionRealiseDocumentFullNamespace))
                {
                    CreateView();
                }

                _mainViewModel.DisplayView(CompletionRealiseDocumentFullNamespace);
            }
            else
            {
                // When realisation is not possible, no view is shown and the flow moves to task 0
                // at once.
                InvokeTaskExecuted(0, null);
            }
        }

        public int GetTaskId()
        {
            return TaskId;
        }

        public void InvokeTaskExecuted(int nextTaskId, object[] parameters)
        {
            // With no subscriber, the request to move on is dropped.
            if (cw != null)
            {
                cw(nextTaskId, parameters);
            }
        }

        private void UpdateDocumentRequestEvent()
        {
            DocumentUpdateRequest updateRequest = new DocumentUpdateRequest(this._document, this._mainViewModel);
            updateRequest.Execute();
        }

        private void RealiseDocumentRequestEvent(Int32 targetDocumentTypeId, Int32 targetWarhouseId)
        {
            DocumentRealiseRequest realiseRequest = new DocumentRealiseRequest(this._document, targetDocumentTypeId, this._mainViewModel,
                this._createDifferentialDocumentAfterRealisation, targetWarhouseId);
            realiseRequest.Execute();
        }

        private void ReturnCommandEvent()
        {
            InvokeTaskExecuted(0, null);
        }

        private void CloseCommandEvent()
        {
            InvokeTaskExecuted(6, null);
        }
    }
}
