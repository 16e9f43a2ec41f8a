/*
 * Plain data holder implementing ILabelData: product texts, a barcode, a unit, weight or capacity
 * text and three decimal prices for filling a label template.
 */
using ProductLabel;

namespace Klient.Printer
{
    class LabelData : ILabelData
    {
        public string ProductName { get; set; }
        public string Currency { get; set; }
        public string Barcode { get; set; }
        public string MeasurmentUnit { get; set; }
        public string ProductSymbol { get; set; }
        public string Weight_Capacity { get; set; }
        public decimal PriceBrutto { get; set; }
        public decimal PriceNetto { get; set; }
        public decimal ConversionPrice { get; set; }
    }
}
