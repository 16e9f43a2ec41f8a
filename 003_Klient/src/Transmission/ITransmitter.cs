namespace Transmission
{
    /// <summary>Sends bytes to the label printer.</summary>
    public interface ITransmitter
    {
        void Send(byte[] data);
    }
}
