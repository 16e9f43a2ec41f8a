// Stand-in for the network label printer the collector prints to, a device this machine does not
// have: it listens on 127.0.0.1 and writes what each connection sends to a file of its own.
// Usage: LabelPrinter.exe [port] [folder]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace LabelPrinter
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 9100;
            string folder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Wydruki");
            Directory.CreateDirectory(folder);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Label printer stand-in listening on 127.0.0.1:" + port + ", printing to " + folder);
            for (int number = 1; ; number++)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (MemoryStream received = new MemoryStream())
                {
                    client.GetStream().CopyTo(received);
                    string file = Path.Combine(folder, string.Format("wydruk-{0:yyyyMMdd-HHmmss}-{1}.prn", DateTime.Now, number));
                    File.WriteAllBytes(file, received.ToArray());
                    Console.WriteLine("Received " + received.Length + " bytes: " + file);
                }
            }
        }
    }
}
