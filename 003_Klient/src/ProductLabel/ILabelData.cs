namespace ProductLabel
{
    /// <summary>
    /// Values printed on a product label; LabelGenerator reads them through the markers.
    /// </summary>
    public interface ILabelData
    {
        string ProductName { get; set; }
        string Currency { get; set; }
        string Barcode { get; set; }
        string MeasurmentUnit { get; set; }
        string ProductSymbol { get; set; }
        string Weight_Capacity { get; set; }
        decimal PriceBrutto { get; set; }
        decimal PriceNetto { get; set; }
        decimal ConversionPrice { get; set; }
    }
}
