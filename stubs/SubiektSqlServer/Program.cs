// Stand-in for Subiekt GT's SQL Server, which cannot be had on this machine: a small TDS server on
// 127.0.0.1 that runs the server program's T-SQL on SQLite over a demo Subiekt database made from
// demo.sql. Usage: SubiektSqlServer.exe [port] [database file] [--reset]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SubiektSqlServer
{
    public static class Program
    {
        public const string Login = "sa";
        public const string Password = "Demo#2026";
        public const string DemoDatabase = "DEMO";

        public static int Main(string[] args)
        {
            bool reset = Array.IndexOf(args, "--reset") >= 0;
            args = Array.FindAll(args, arg => arg != "--reset");
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string file = args.Length > 1 ? args[1] : Path.Combine(baseDir, DemoDatabase + ".sqlite");

            Databases databases = new Databases(file, Path.Combine(baseDir, "demo.sql"), reset);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Subiekt SQL stand-in listening on 127.0.0.1:" + port + ", database " + DemoDatabase + " in " + file);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(new TdsSession(client, databases).Run);
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
