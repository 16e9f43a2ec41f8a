/*
 * Holds the data for one line of a document: its Id, the product as both ProductId and a Product
 * object, a decimal Quantity and the line's NumberOnDocument. The two product members are set
 * separately, and nothing here keeps them in step.
 */
namespace PriraTro.Database.Model
{
    class Position
    {
        private int _id;
        private int _productId;
        private Product _product;
        private decimal _quantity;
        private int _numberOnDocument;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }

        public Product Product
        {
            get { return _product; }
            set { _product = value; }
        }

        public decimal Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        public int NumberOnDocument
        {
            get { return _numberOnDocument; }
            set { _numberOnDocument = value; }
        }
    }
}
