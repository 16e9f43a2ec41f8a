/*
 * Holds the choices for realising a document: the target document type and, when that type needs
 * one, a destination warehouse. The constructor picks the first entry of each list as the default,
 * or a new empty model when a list is empty. Every property setter raises a change notification.
 * Commands are created lazily and call back into the view model. The view model then forwards the
 * user's request through UpdateDocumentRequestEvent, or through RealiseDocumentRequestEvent with
 * the chosen type Id and warehouse Id.
 */
using System.Collections.Generic;
using Klient.Interfaces;
using Klient.ViewModel.DocumentEdition;

namespace Klient.ViewModel.Completion.DocumentRealisation
{
    public class DocumentRealisationViewModel : BaseViewModel
    {
        DocumentRequiredProperties _documentRequiredProperties;
        Klient.BazaDanych.Models.DocumentType _documentType;
        IEnumerable<Klient.BazaDanych.Models.DocumentType> _documentTypes;
        /// <summary>
        /// Public field: writing it directly skips the DestinationWarehouse change notification.
        /// </summary>
        public Klient.BazaDanych.Models.Warehouse _destinationWarehouse;
        List<Klient.BazaDanych.Models.Warehouse> _destinationWarehouses;
        /// <summary>
        /// Public field: writing it directly skips the change notification, whereas the
        /// DocumentType setter keeps it in step.
        /// </summary>
        public bool _destinationWarehousePropertyEnabled;
        ICommand _updateDocumentCommand;
        ICommand _realiseDocumentCommand;
        ICommand _returnCommand;

        /// <summary>
        /// Neither argument may be null, because the list copy and the Count check would throw.
        /// </summary>
        public DocumentRealisationViewModel(IEnumerable<Klient.BazaDanych.Models.DocumentType> documentTypes, List<Klient.BazaDanych.Models.Warehouse> _warehouses)
        {
            _documentRequiredProperties = new DocumentRequiredProperties();

            this.DocumentTypes = documentTypes;
            // Setting DocumentType here also computes DestinationWarehousePropertyEnabled for the
            // default type.
            this.DocumentType = GetDefaultDocumentType(new List<Klient.BazaDanych.Models.DocumentType>(documentTypes));
            this.DestinationWarehouse = GetDefaultWarehouse(_warehouses);
            this.DestinationWarehouses = _warehouses;
        }

        #region eventHandlers

        public event UpdateDocumentRequestHandler UpdateDocumentRequestEvent;
        public delegate void UpdateDocumentRequestHandler();

        public event RealiseDocumentRequestHandler RealiseDocumentRequestEvent;
        public delegate void RealiseDocumentRequestHandler(int targetDocumentTypeId, int targetWarehouseId);

        #endregion

        #region Get default values

        private bool GetDestinationWarehousePropertyEnabledValue(int documentTypeId)
        {
            return _documentRequiredProperties.CheckIfDocumentRequireDestinationWarehouse(documentTypeId);
        }

        /// <summary>
        /// An empty list yields a new Warehouse rather than null, so later reads of
        /// DestinationWarehouse.Id do not hit a null reference.
        /// </summary>
        private Klient.BazaDanych.Models.Warehouse GetDefaultWarehouse(List<Klient.BazaDanych.Models.Warehouse> warehouses)
        {
            if (warehouses.Count > 0)
            {
                return warehouses[0];
            }
            else
            {
                return new Klient.BazaDanych.Models.Warehouse();
            }
        }

        /// <summary>
        /// Follows the same rule as GetDefaultWarehouse: the first entry, or a new empty
        /// DocumentType.
        /// </summary>
        private Klient.BazaDanych.Models.DocumentType GetDefaultDocumentType(List<Klient.BazaDanych.Models.DocumentType> documentTypes)
        {
            if (documentTypes.Count > 0)
            {
                return documentTypes[0];
            }
            else
            {
                return new Klient.BazaDanych.Models.DocumentType();
            }
        }
        #endregion
        #region Properties

        public Klient.BazaDanych.Models.DocumentType DocumentType
        {
            get
            {
                return _documentType;
            }
            // The value must not be null, because its Id is read to refresh
            // DestinationWarehousePropertyEnabled before the DocumentType notification is raised.
            // That property therefore raises its own notification first.
            set
            {
                _documentType = value;
                this.DestinationWarehousePropertyEnabled = GetDestinationWarehousePropertyEnabledValue(_documentType.Id);
                OnPropertyChanged("DocumentType");
            }
        }

        public IEnumerable<Klient.BazaDanych.Models.DocumentType> DocumentTypes
        {
            get { return _documentTypes; }
            set 
            { 
                _documentTypes = value;
                OnPropertyChanged("DocumentTypes");
            }
        }

        public Klient.BazaDanych.Models.Warehouse DestinationWarehouse
        {
            get { return _destinationWarehouse; }
            set
            {
                _destinationWarehouse = value;
                OnPropertyChanged("DestinationWarehouse");
            }
        }

        public List<Klient.BazaDanych.Models.Warehouse> DestinationWarehouses
        {
            get { return _destinationWarehouses; }
            set
            {
                _destinationWarehouses = value;
                OnPropertyChanged("DestinationWarehouses");
            }
        }

        public bool DestinationWarehousePropertyEnabled
        {
            get { return _destinationWarehousePropertyEnabled; }
            set
            {
                _destinationWarehousePropertyEnabled = value;
                OnPropertyChanged("DestinationWarehousePropertyEnabled");
            }
        }
        #endregion
        #region CommandsCompoments

        /// <summary>
        /// Each command is built on first access and then reused, so the same instance is returned
        /// for the life of the view model.
        /// </summary>
        public ICommand UpdateDocumentCommand
        {
            get
            {
                if (_updateDocumentCommand == null) { _updateDocumentCommand = new UpdateDocumentCommand(this); }
                return _updateDocumentCommand;
            }
        }

        public ICommand RealiseDocumentCommand
        {
            get
            {
                if (_realiseDocumentCommand == null) { _realiseDocumentCommand = new RealiseDocumentCommand(this); }
                return _realiseDocumentCommand;
            }
        }

        public ICommand ReturnCommand
        {
            get
            {
                if (_returnCommand == null) { _returnCommand = new ReturnCommand(this); }
                return _returnCommand;
            }
        }

        /// <summary>
        /// sender must be an ICommand or the cast throws, and the call just forwards parameter to
        /// its Execute.
        /// </summary>
        public void Execute(object sender, object parameter)
        {
            ((ICommand)sender).Execute(parameter);
        }
        #endregion

        #region Methods to Invoce event handlers

        /// <summary>
        /// Raises the event only when a handler is attached; with none, the request is silently
        /// dropped.
        /// </summary>
        internal void InvokeUpdateDocumentEvent()
        {
            if (UpdateDocumentRequestEvent != null)
            {
                UpdateDocumentRequestEvent();
            }
        }

        /// <summary>
        /// Sends the currently selected type Id and destination warehouse Id, so
        /// DestinationWarehouse must not be null at this point.
        /// </summary>
        internal void InvokeRealiseDocumentEvent()
        {
            if (RealiseDocumentRequestEvent != null)
            {
                RealiseDocumentRequestEvent(this.DocumentType.Id, this.DestinationWarehouse.Id);
            }
        }
        #endregion
    }
}
