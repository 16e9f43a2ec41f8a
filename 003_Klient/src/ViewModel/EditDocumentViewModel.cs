/*
 * Backs a document edit window. The constructor takes a Dokument and lookup lists, then picks each
 * selected value by matching the document's ids against those lists, leaving a property null on a
 * miss. Every setter raises PropertyChanged with its property name so bound controls refresh.
 * Setting DocumentType asks DocumentRequiredProperties whether the partner and destination
 * warehouse fields apply. Category and receiver lists are sorted by name with an Id -1 "- brak -"
 * entry on top, and the lazily built EditDocumentCommand reports back through DisplayInfo and
 * CloseWindow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Klient.Interfaces;
using Klient.BazaDanych.Models;
using Klient.ViewModel.DocumentEdition;
using Klient.Klasy;

namespace Klient.ViewModel
{
    public class EditDocumentViewModel : INotifyPropertyChanged
    {
        private IEditView _view;
        private Dokument _document;
        private DocumentRequiredProperties _documentRequiredProperties;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name passed must equal the property's name, or bindings to that property will not
        /// refresh.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private DocumentType _documentType;
        private IEnumerable<DocumentType> _documentTypes;

        public Warehouse _warehouse;
        private List<Warehouse> _warehouses;

        public Warehouse _destinationWarehouse;
        private List<Warehouse> _destinationWarehouses;

        public Kontrahent _contractor;

        public string _subtitle;
        public string _subtitleHintText = "Wpisz podtytuł...";

        public DocumentCategory _category;
        public IEnumerable<DocumentCategory> _categories;
        /// <summary>
        /// Stays null until PrepareCategories runs in the constructor; it then holds that call's
        /// placeholder entry.
        /// </summary>
        private DocumentCategory _defaultDocumentCategory;

        public User _receiver;
        public IEnumerable<User> _receivers;
        private User _defaultReceiver;

        private ICommand _editDocumentCommand;

        public bool _contractorPropertyEnabled;
        public bool _destinationWarehousePropertyEnabled;



        public DocumentType DocumentType
        {
            get
            {
                return _documentType;
            }
            // Its Id switches the partner and destination fields on or off; null, for a type not
            // in the list, leaves them as they are.
            set
            {
                _documentType = value;
                if (_documentType != null)
                {
                    this.ContractorPropertyEnabled = GetContractorPropertyEnabledValue(_documentType.Id);
                    this.DestinationWarehousePropertyEnabled = GetDestinationWarehousePropertyEnabledValue(_documentType.Id);
                }
                // The notification is raised even when the value is null.
                OnPropertyChanged("DocumentType");
            }
        }

        public IEnumerable<DocumentType> DocumentTypes
        {
            get
            {
                return _documentTypes;
            }
            set
            {
                _documentTypes = value;
                OnPropertyChanged("DocumentTypes");
            }
        }

        public Warehouse Warehouse
        {
            get
            {
                return _warehouse;
            }
            set
            {
                _warehouse = value;
                OnPropertyChanged("Warehouse");
            }
        }

        public List<Warehouse> Warehouses
        {
            get
            {
                return _warehouses;
            }
            set
            {
                _warehouses = value;
                OnPropertyChanged("Warehouses");
            }
        }

        public Warehouse DestinationWarehouse
        {
            get
            {
                return _destinationWarehouse;
            }
            set
            {
                _destinationWarehouse = value;
                OnPropertyChanged("DestinationWarehouse");
            }
        }

        public List<Warehouse> DestinationWarehouses
        {
            get
            {
                return _destinationWarehouses;
            }
            set
            {
                _destinationWarehouses = value;
                OnPropertyChanged("DestinationWarehouses");
            }
        }

        public Kontrahent Contractor
        {
            get
            {
                return _contractor;
            }
            set
            {
                _contractor = value;
                OnPropertyChanged("Contractor");
            }
        }

        public string Subtitle
        {
            get
            {
                return _subtitle;
            }
            set
            {
                _subtitle = value;
                OnPropertyChanged("Subtitle");
            }
        }

        public string SubtitleHintText
        {
            get
            {
                return _subtitleHintText;
            }
            set
            {
                _subtitleHintText = value;
                OnPropertyChanged("SubtitleHintText");
            }
        }

        /// <summary>
        /// Changes raise no notification; only PrepareCategories assigns this, once per constructor
        /// run.
        /// </summary>
        public DocumentCategory DefaultDocumentCategory
        {
            get
            {
                return _defaultDocumentCategory;
            }
            private set
            {
                _defaultDocumentCategory = value;
            }
        }

        public DocumentCategory Category
        {
            get
            {
                return _category;
            }
            set
            {
                _category = value;
                OnPropertyChanged("Category");
            }
        }

        public IEnumerable<DocumentCategory> Categories
        {
            get
            {
                return _categories;
            }
            set
            {
                _categories = value;
                OnPropertyChanged("Categories");
            }
        }

        public User DefaultReceiver
        {
            get
            {
                return _defaultReceiver;
            }
            private set
            {
                _defaultReceiver = value;
            }
        }

        public User Receiver
        {
            get
            {
                return _receiver;
            }
            set
            {
                _receiver = value;
                OnPropertyChanged("Receiver");
            }
        }

        public IEnumerable<User> Receivers
        {
            get
            {
                return _receivers;
            }
            set
            {
                _receivers = value;
                OnPropertyChanged("Receivers");
            }
        }

        public ICommand EditDocumentCommand
        {
            get
            {
                // Built on first read and reused afterwards, so every read returns the same
                // command bound to this view model and the document passed to the constructor.
                if (_editDocumentCommand == null)
                {
                    _editDocumentCommand = new EditDocumentCommand(this, _document);
                }
                return _editDocumentCommand;
            }
        }

        public bool ContractorPropertyEnabled
        {
            get
            {
                return _contractorPropertyEnabled;
            }
            set
            {
                _contractorPropertyEnabled = value;
                OnPropertyChanged("ContractorPropertyEnabled");
            }
        }

        public bool DestinationWarehousePropertyEnabled
        {
            set
            {
                _destinationWarehousePropertyEnabled = value;
                OnPropertyChanged("DestinationWarehousePropertyEnabled");
            }
            get
            {
                return _destinationWarehousePropertyEnabled;
            }
        }


        public EditDocumentViewModel(
            IEditView view,
            Dokument document,
            List<Warehouse> warehouses,
            IEnumerable<DocumentCategory> documentCategories,
            IEnumerable<User> users,
            IEnumerable<DocumentType> documentsTypes)
        {
            _view = view;
            _document = document;
            // Must come before DocumentType is set below, because that setter queries this object
            // whenever the type found is not null.
            _documentRequiredProperties = new DocumentRequiredProperties();

            // Returns null when no type has the document's Id.
            this.DocumentType = GetDocumentType(document.TypSubiekta, documentsTypes);
            this.DocumentTypes = documentsTypes;

            // Each list property gets its own copy of the input, so the source and the two
            // selector lists can change independently while sharing the same Warehouse objects.
            this.Warehouses = new List<Warehouse>(warehouses);
            // The selection is taken from the copy just assigned, so the selected object is an
            // element of Warehouses; an unmatched MagazynId gives null.
            this.Warehouse = GetWarehouse(document.MagazynId, this.Warehouses);

            this.DestinationWarehouses = new List<Warehouse>(warehouses);
            this.DestinationWarehouse = GetWarehouse(document.DestinationWarehouseId, this.DestinationWarehouses);

            this.Contractor = document.Kontrahent;
            this.Subtitle = document.Podtytul;

            // The category is found before the placeholder exists, so a CategoryId matching no
            // input category, -1 included, leaves Category null rather than selecting "- brak -".
            // A match is the same instance that appears in Categories.
            this.Category = GetCategory(documentCategories, document.CategoryId);
            this.Categories = PrepareCategories(documentCategories);

            // Same order as for categories: an unmatched ReceiverId gives null, not the "- brak -"
            // entry.
            this.Receiver = GetReceiver(document.ReceiverId, users);
            this.Receivers = PrepareUsers(users);

        }

        private IEnumerable<DocumentCategory> PrepareCategories(IEnumerable<DocumentCategory> documentCategories)
        {
            // Sorting works on this copy, so the caller's sequence keeps its order.
            List<DocumentCategory> _documentCategories = new List<DocumentCategory>(documentCategories);
            _documentCategories.Sort(
                delegate(DocumentCategory x, DocumentCategory y)
                {
                    // Orders by Name with string.CompareTo, which compares by the current culture;
                    // a null Name on the left side throws. For example, "Zakupy" and "Biuro"
                    // become "Biuro", "Zakupy", then the placeholder is inserted ahead of both.
                    return x.Name.CompareTo(y.Name);
                }
            );
            // A new placeholder is made on every call and kept in DefaultDocumentCategory, so
            // other code can recognise the "no category" choice by reference or by its Id of -1.
            this.DefaultDocumentCategory = new DocumentCategory() { Id = -1, Name = "- brak -" };
            _documentCategories.Insert(0, this.DefaultDocumentCategory);

            return _documentCategories;
        }

        private IEnumerable<User> PrepareUsers(IEnumerable<User> users)
        {
            List<User> _users = new List<User>(users);
            // Same name ordering as for categories, so a null Name fails here too.
            _users.Sort(
                delegate(User x, User y)
                {
                    return x.Name.CompareTo(y.Name);
                }
            );
            // Same Id -1 placeholder scheme as for categories, stored in DefaultReceiver.
            this.DefaultReceiver = new User() { Id = -1, Name = "- brak -" };
            _users.Insert(0, this.DefaultReceiver);

            return _users;
        }

        /// <summary>
        /// The answer depends only on the type Id; the constructor and the DocumentType setter are
        /// the only callers shown.
        /// </summary>
        private bool GetContractorPropertyEnabledValue(int documentTypeId)
        {
            return _documentRequiredProperties.CheckIfDocumentRequireContractor(documentTypeId);
        }

        private bool GetDestinationWarehousePropertyEnabledValue(int documentTypeId)
        {
            return _documentRequiredProperties.CheckIfDocumentRequireDestinationWarehouse(documentTypeId);
        }

        private User GetReceiver(int receiverId, IEnumerable<User> users)
        {
            List<User> _users = new List<User>(users);
            // List.Find returns the first user whose Id matches, so with duplicate ids the earlier
            // one wins; with no match it returns the default value.
            return _users.Find(p => p.Id == receiverId);
        }

        private Warehouse GetWarehouse(int warehouseId, List<Warehouse> warehouses)
        {
            List<Warehouse> _warehouses = new List<Warehouse>(warehouses);
            // The lookup runs on a copy of the list it is given, with the same first-match and
            // no-match behaviour as GetReceiver.
            return _warehouses.Find(p => p.Id == warehouseId);
        }

        private DocumentType GetDocumentType(int documentTypeId, IEnumerable<DocumentType> documentsTypes)
        {
            List<DocumentType> _documentsTypes = new List<DocumentType>(documentsTypes);
            // Takes the first type whose Id equals the document's TypSubiekta value.
            return _documentsTypes.Find(p => p.Id == documentTypeId);
        }

        private DocumentCategory GetCategory(IEnumerable<DocumentCategory> documentCategories, int categoryId)
        {
            List<DocumentCategory> _documentCategories = new List<DocumentCategory>(documentCategories);
            // Searches the unsorted input, which does not contain the Id -1 placeholder.
            return _documentCategories.Find(p => p.Id == categoryId);
        }

        public void Execute(object sender, object parameter)
        {
            // The sender must be an ICommand; any other object throws InvalidCastException before
            // anything runs.
            ICommand command = (ICommand)sender;
            command.Execute(parameter);
        }

        internal void DisplayInfo(string message, bool isError)
        {
            // Passes the message to the view, which uses isError to choose how to show it.
            _view.DisplayInfo(message, isError);
        }

        internal void CloseWindow()
        {
            // Delegates to the view, which owns the window.
            _view.CloseWindow();
        }

    }
}
