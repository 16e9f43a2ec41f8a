/*
 * Backs the screen where a quantity is added to one document position during completion.
 * UpdateData loads a Pozycja into bindable string properties, and each setter raises
 * PropertyChanged. UpdatePositionCommand and ReturnCommand are built lazily around this instance,
 * like the base CloseCommand. InvokeUpdatePositionQuantity passes a position and decimal quantity
 * to UpdatePositionQuantity subscribers. SetViewReference must come before RefreshView.
 */
using Klient.Interfaces;
using Klient.Klasy;

namespace Klient.ViewModel.Completion
{
    public class CompletionAddingQuantityViewModel : BaseViewModel
    {
        /// <summary>
        /// Raised only through InvokeUpdatePositionQuantity, with the position and quantity given
        /// to it.
        /// </summary>
        public delegate void UpdatePositionQuantityHandler(Pozycja position, decimal quantity);
        public event UpdatePositionQuantityHandler UpdatePositionQuantity;

        private Pozycja _position;

        private string _documentTitle = string.Empty;
        private string _barcode = string.Empty;
        private string _productName = string.Empty;
        private string _productSymbol = string.Empty;
        private string _productQuantityOnDocument = string.Empty;
        private string _quantityToAdd = string.Empty;

        private IView _view;

        private string _formatDisplayingQuantityOfProduct;

        /// <summary>
        /// Quantity put into the input field each time a position is loaded.
        /// </summary>
        private int _defaultQuantityToAdd;

        //kontruktor
        public CompletionAddingQuantityViewModel(string documentTitle, int defaultQuantityToAdd, string formatDisplayingQuantityOfProduct)
        {
            _formatDisplayingQuantityOfProduct = formatDisplayingQuantityOfProduct;
            _defaultQuantityToAdd = defaultQuantityToAdd;
            // Assigned through the property, so the title change is announced like every other
            // field.
            DocumentTitle = documentTitle;
        }

        public void SetViewReference(IView view)
        {
            // _view stays null until this is called, so calling RefreshView earlier throws a
            // NullReferenceException.
            _view = view;
        }

        public void UpdateData(Pozycja position)
        {
            // Kept so GetPosition can return it; before the first call GetPosition returns null.
            _position = position;

            Barcode = position.Barcode;
            ProductName = position.Nazwa;
            ProductSymbol = position.Symbol;
            // Shows the document quantity over the completed quantity with two decimals; for
            // example, Ilosc 10 and IloscKompletacja 3.5 give "10.00/3.50", with separators set by
            // the current culture.
            ProductQuantityOnDocument = string.Format("{0}/{1}", position.Ilosc.ToString("N2"), position.IloscKompletacja.ToString("N2"));
            // Any value typed for a previous position is replaced by the default.
            QuantityToAdd = _defaultQuantityToAdd.ToString();
        }

        public void RefreshView()
        {
            _view.RefreshView();
        }

        internal Pozycja GetPosition()
        {
            return _position;
        }

        public string DocumentTitle
        {
            get { return _documentTitle; }
            set
            {
                _documentTitle = value;
                OnPropertyChanged("DocumentTitle");
            }
        }

        public string Barcode
        {
            get { return _barcode; }
            set
            {
                _barcode = value;
                OnPropertyChanged("Barcode");
            }
        }

        public string ProductName
        {
            get { return _productName; }
            set
            {
                _productName = value;
                OnPropertyChanged("ProductName");
            }
        }

        public string ProductSymbol
        {
            get { return _productSymbol; }
            set
            {
                _productSymbol = value;
                OnPropertyChanged("ProductSymbol");
            }
        }

        public string ProductQuantityOnDocument
        {
            get { return _productQuantityOnDocument; }
            set
            {
                _productQuantityOnDocument = value;
                OnPropertyChanged("ProductQuantityOnDocument");
            }
        }

        public string QuantityToAdd
        {
            get { return _quantityToAdd; }
            set
            {
                _quantityToAdd = value;
                OnPropertyChanged("QuantityToAdd");
            }
        }


        private ICommand _updatePositionCommand;
        public ICommand UpdatePositionCommand
        {
            get
            {
                if (_updatePositionCommand == null)
                {
                    // Built once, on first access, and given this view model.
                    _updatePositionCommand = new UpdatePositionQuantityCommand(this);
                }
                return _updatePositionCommand;
            }
        }

        private ICommand _returnCommand;
        public ICommand ReturnCommand
        {
            get
            {
                if (_returnCommand == null)
                {
                    _returnCommand = new ReturnCommand(this);
                }
                return _returnCommand;
            }
        }

        /// <summary>
        /// Lets a view run any command through the view model; sender must be an ICommand or the
        /// cast throws InvalidCastException.
        /// </summary>
        public void Execute(object sender, object parameter)
        {
            ((ICommand)sender).Execute(parameter);
        }

        internal void InvokeUpdatePositionQuantity(Pozycja position, decimal quantity)
        {
            // With no subscriber the call does nothing.
            if (UpdatePositionQuantity != null)
                UpdatePositionQuantity(position, quantity);
        }
    }
}
