namespace Transmission
{
    /// <summary>
    /// Where the label printer is: taken from the collector's settings.
    /// </summary>
    public class TransmissionParameters
    {
        public TransmissionParameters()
        {
            Address = Klient.Parametry.LabelPrinterAddress;
            Port = Klient.Parametry.LabelPrinterPort;
        }

        public string Address { get; set; }
        public int Port { get; set; }
    }
}
