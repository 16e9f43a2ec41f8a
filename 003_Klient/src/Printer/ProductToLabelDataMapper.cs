/*
 * Converts a Towar into the ILabelData used for label printing. It copies names, codes and prices,
 * shows PLN as "zł" and adds a gross price per unit of weight.
 */
using Klient.Klasy;
using ProductLabel;

namespace Klient.Printer
{
    class ProductToLabelDataMapper
    {
        public ILabelData Get(Towar product)
        {
            return new LabelData()
                       {
                           Barcode = product.Barcode,
                           Currency = GetCurrency(product.Currency),
                           MeasurmentUnit = product.BasicMeasurmentUnit,
                           ProductName = product.Nazwa,
                           ProductSymbol = product.Symbol,
                           Weight_Capacity = product.Weight.ToString(),
                           PriceBrutto = product.CenaBrutto,
                           PriceNetto = product.CenaNetto,
                           ConversionPrice = GetConversionPrice(product)
                       };
        }

        /// <summary>
        /// Any other code, including null, passes through unchanged.
        /// </summary>
        private string GetCurrency(string currency)
        {
            switch (currency)
            {
                case "PLN":
                    return "zł";
                default:
                    return currency;
            }
        }

        /// <summary>
        /// Divides the gross price by the weight: CenaBrutto 5 and Weight 0.5 give 5 * (1 / 0.5) =
        /// 10. A zero weight skips the division and returns 0, so this never divides by zero.
        /// </summary>
        private decimal GetConversionPrice(Towar product)
        {
            decimal zeroWeight = 0;
            var result = zeroWeight;
            if (product.Weight != zeroWeight)
            {
                decimal ten = 1;
                decimal coefficient = (ten / product.Weight);
                result = product.CenaBrutto * coefficient;
            }

            return result;

        }
    }
}
