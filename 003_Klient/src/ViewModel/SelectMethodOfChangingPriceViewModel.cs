/*
 * Holds a single product reference; GetProduct returns whichever product was last passed to the
 * constructor or to SetProduct.
 */
namespace Klient.ViewModel
{
    public class SelectMethodOfChangingPriceViewModel
    {
        private Klasy.Towar _product;

        public SelectMethodOfChangingPriceViewModel(Klasy.Towar product)
        {
            _product = product;
        }

        public Klasy.Towar GetProduct()
        {
            return _product;
        }

        public void SetProduct(Klasy.Towar product)
        {
            _product = product;
        }
    }
}
