/*
 * Bundles what is handed on after a message is read: the parsed KomunikatClass, the TcpClient the
 * answer must go back on, and the client's id string used to look up its collector data.
 */
using System.Net.Sockets;
using PriraTro.Identification;

namespace PriraTro
{
   public class ReceivedData
    {
        private KomunikatClass _komunikat;
        private TcpClient _clientSocket;
        private string _clientId;

        public KomunikatClass Komunikat
        {
            get { return _komunikat; }
            set { _komunikat = value; }
        }
        public TcpClient ClientSocket
        {
            get { return _clientSocket; }
            set { _clientSocket = value; }
        }
        public string ClientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }
    }
}
