using System.Net.Sockets;

namespace Transmission
{
    /// <summary>
    /// Sends the bytes to a network label printer over TCP; a printer that cannot be reached
    /// throws.
    /// </summary>
    public class TcpTransmitter : ITransmitter
    {
        private readonly string _address;
        private readonly int _port;

        public TcpTransmitter(string address, int port)
        {
            _address = address;
            _port = port;
        }

        public void Send(byte[] data)
        {
            using (TcpClient client = new TcpClient(_address, _port))
            {
                NetworkStream stream = client.GetStream();
                stream.Write(data, 0, data.Length);
                stream.Flush();
            }
        }
    }
}
