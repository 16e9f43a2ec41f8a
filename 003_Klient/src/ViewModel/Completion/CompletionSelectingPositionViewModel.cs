/*
 * Drives the screen that lists a completion document's positions and receives scanned barcodes.
 * Data is pushed into the view rather than read from it: setting PositionsView or
 * PropertiesToDisplay calls the view at once. For that reason SetViewReference has to run before
 * UpdateData, RefreshView or SelectedPosition are used. Commands are created lazily around this
 * instance and run through Execute, while the two Invoke methods raise PositionSelected and
 * BarcodeReaded for outside subscribers. UpdatingPositionQuantity is a separate helper that adds
 * to one position's quantity and saves it.
 */
using Klient.Klasy;
using System;
using System.Collections.Generic;
using Klient.Interfaces;
using CustomListViewPanel.ViewModel;
using Klient.ViewModel.Completion.SelectingPosition;

namespace Klient.ViewModel.Completion
{
    /// <summary>
    /// Adds a quantity to one position and saves it through PositionRepository.Update, reporting
    /// failure through IsError and Error instead of throwing.
    /// </summary>
    class UpdatingPositionQuantity
    {
       
        private Pozycja _position;
        private bool _isError = false;
        private string _error = string.Empty;

        public bool IsError
        {
            get { return _isError; }
            set { _isError = value; }
        }

        public string Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public UpdatingPositionQuantity(Klient.Klasy.Pozycja position)
        {
            this.Error = string.Empty;
            this.IsError = false;
            _position = position;
        }

        /// <summary>
        /// The position object keeps the new quantity even if saving fails; for example, 3 plus 2
        /// leaves Ilosc at 5 in memory either way, and a negative amount lowers it. Execute does
        /// not clear IsError, so after one failure the flag stays set for later calls on the same
        /// instance.
        /// </summary>
        public void Execute(decimal quantityToAdd)
        {
            var newQuantity = _position.Ilosc + quantityToAdd;

            _position.Ilosc = newQuantity;

            var repo = new Klient.BazaDanych.Repositories.PositionRepository();

            if (!repo.Update(_position))
            {
                this.IsError = true;
                this.Error = "Błąd przy próbie zapisania danych";
            }

        }

      

        
    }

    public class CompletionSelectingPositionViewModel : BaseViewModel
    {
        private ICompletionScanningBarcodeView _view;

        public delegate void PositionSelectedHandler(int positionId);
        /// <summary>
        /// The empty delegate lets InvokePositionSelectedEvent and InvokeBarcodeReadedEvent raise
        /// the event even when nothing has subscribed.
        /// </summary>
        public event PositionSelectedHandler PositionSelected = delegate { };

        public delegate void ReadedBarcodeHandler(string barcode);
        public event ReadedBarcodeHandler BarcodeReaded = delegate { };

        private string _documentTitle = string.Empty;

        private IEnumerable<Pozycja> _positionsView;
        private List<PropertyToDisplay> _propertiesToDisplay;

        public int _positionsQunatityOnPage = 1;

        public string _readedBarcode;
        private string _completionProcessInfo = string.Empty;

        public CompletionSelectingPositionViewModel(string documentTitle, int positionsQunatityOnPage)
        {
            // These assignments go through the setters, which call OnPropertyChanged; none of them
            // touches _view, which is still null at this point.
            this.ReadedBarcode = string.Empty;
            this.DocumentTitle = documentTitle;
            this.PositionsQunatityOnPage = positionsQunatityOnPage;
        }

        Interfaces.ICommand _barcodeReadedCommand;
        Interfaces.ICommand _returnCommand;

        /// <summary>
        /// Must be called before anything that uses _view, and it immediately pushes the column set
        /// from PositionPropertiesToDisplay to the view.
        /// </summary>
        public void SetViewReference(ICompletionScanningBarcodeView view)
        {
            _view = view;
            PropertiesToDisplay = new PositionPropertiesToDisplay().Get();
        }

        /// <summary>
        /// Replaces the positions shown in the view and recomputes the progress text from the given
        /// document.
        /// </summary>
        public void UpdateData(List<Pozycja> documentPositions, Dokument document)
        {
            this.PositionsView = documentPositions;
            this.CompletionProcessInfo = new CompletionProcessInfo(document).Get();
        }

        public void RefreshView()
        {
            _view.RefreshView();
        }

        public void ClearReadedBarcode()
        {
            this.ReadedBarcode = string.Empty;
        }

        public string DocumentTitle
        {
            get
            {
                return _documentTitle;
            }
            set
            {
                _documentTitle = value;
                OnPropertyChanged("DocumentTitle");
            }
        }

        /// <summary>
        /// Reads the view's active item on every access and casts it to Pozycja, so an
        /// InvalidCastException follows if the view ever holds an item of another type.
        /// </summary>
        public Pozycja SelectedPosition
        {
            get
            {
                return (Pozycja)_view.GetActiveItem();
            }
        }
        /// <summary>
        /// Write-only: the positions are stored and handed to the view at once as a List of
        /// objects, the form FillPositions takes. A null value makes the enumeration throw.
        /// </summary>
        public IEnumerable<Pozycja> PositionsView
        {
            set
            {
                _positionsView = value;
                var objects = MapPositionsToObjectsList();
                _view.FillPositions(objects);
            }
        }

        private List<Object> MapPositionsToObjectsList()
        {
            var objects = new List<Object>();

            foreach(var position in _positionsView)
            {
                objects.Add(position);
            }

            return objects;
        }

        public List<PropertyToDisplay> PropertiesToDisplay
        {
            set
            {
                _propertiesToDisplay = value;
                _view.SetProperties(_propertiesToDisplay);                
            }
        }

        public int PositionsQunatityOnPage
        {
            get
            {
                return _positionsQunatityOnPage;
            }
            set
            {
                _positionsQunatityOnPage = value;
                OnPropertyChanged("PositionsQunatityOnPage");
            }
        }
        public string ReadedBarcode
        {
            get
            {
                return _readedBarcode;
            }
            set
            {
                _readedBarcode = value;
                OnPropertyChanged("ReadedBarcode");
            }
        }

        public string CompletionProcessInfo
        {
            get
            {
                return _completionProcessInfo;
            }
            set
            {
                _completionProcessInfo = value;
                OnPropertyChanged("CompletionProcessInfo");
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards, so every read returns the same command
        /// instance.
        /// </summary>
        public Interfaces.ICommand BarcodeReadedCommand
        {
            get
            {
                if (this._barcodeReadedCommand == null)
                    this._barcodeReadedCommand = new BarcodeReadedCommand(this);

                return this._barcodeReadedCommand;
            }
        }

        public Interfaces.ICommand ReturnCommand
        {
            get
            {
                if (this._returnCommand == null)
                    this._returnCommand = new ReturnCommand(this);

                return this._returnCommand;
            }
        }

        /// <summary>
        /// Runs whichever command is passed as sender, with the given parameter; sender must
        /// implement Interfaces.ICommand or the cast throws.
        /// </summary>
        public void Execute(object sender, object parameter)
        {
            ((Interfaces.ICommand)sender).Execute(parameter);
        }

        public void InvokePositionSelectedEvent(int positionId)
        {
            PositionSelected(positionId);
        }

        public void InvokeBarcodeReadedEvent(string barcode)
        {
            BarcodeReaded(barcode);
        }
    }
}
