using System;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Text;
using PriraTro;

namespace Tests
{
    /// <summary>
    /// Test helper: the collector's side of the wire, a 64-byte greeting then frames of a 10-digit
    /// length and a DataTable's XML.
    /// </summary>
    public class Collector : IDisposable
    {
        public readonly TcpClient Client;
        public readonly string Greeting;

        public Collector(int port)
        {
            Client = new TcpClient("127.0.0.1", port);
            Client.ReceiveTimeout = 20000;
            Greeting = Encoding.ASCII.GetString(ReadExactly(64));
        }

        public KomunikatClass Ask(KomunikatClass request)
        {
            return Ask(request.Tabela);
        }

        /// <summary>Sends a request table framed as the collector does and reads the reply.</summary>
        public KomunikatClass Ask(DataTable request)
        {
            SendAtOnce(request);
            return Read();
        }

        /// <summary>Sends the framed requests in one write, so the server receives them back to back.</summary>
        public void SendAtOnce(params DataTable[] requests)
        {
            MemoryStream frames = new MemoryStream();
            foreach (DataTable request in requests)
            {
                MemoryStream xml = new MemoryStream();
                request.WriteXml(xml, XmlWriteMode.WriteSchema);
                frames.Write(Encoding.ASCII.GetBytes((xml.Length + 10).ToString("0000000000")), 0, 10);
                xml.WriteTo(frames);
            }
            Client.GetStream().Write(frames.ToArray(), 0, (int)frames.Length);
        }

        public KomunikatClass Read()
        {
            int length = int.Parse(Encoding.ASCII.GetString(ReadExactly(10)));
            KomunikatClass reply = new KomunikatClass(RodzajTabeli.Pusta);
            reply.Tabela.ExtendedProperties.Clear();
            reply.Tabela.ReadXml(new MemoryStream(ReadExactly(length - 10)));
            return reply;
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = Client.GetStream().Read(buffer, read, count - read);
                if (n == 0) throw new IOException("connection closed");
                read += n;
            }
            return buffer;
        }

        public void Dispose()
        {
            Client.Close();
        }
    }
}
