/*
 * Plain property bag for a product record, holding text identifiers, barcode strings and a decimal
 * State.
 */
namespace PriraTro.Database.Model
{
    class Product
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Symbol { get; set; }
        public string Barcode { get; set; }
        public string extraBarcodes { get; set; }
        public decimal State { get; set; }
    }
}
