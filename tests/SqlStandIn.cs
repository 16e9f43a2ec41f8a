/*
 * Runs SubiektSqlServer.exe under mono on a free loopback port with a fresh per-port SQLite file
 * and waits until it accepts connections. It then points the static SQL settings and
 * SqlConnecter.Instancja at it, throwing with the connecter's error if connecting fails. Dispose
 * disconnects, stops the process and deletes that database file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using PriraTro;

namespace Tests
{
    /// <summary>
    /// Test helper: the SQL Server stand-in started in its own process on a fresh demo database,
    /// and the server program's SQL link pointed at it.
    /// </summary>
    public class SqlStandIn : IDisposable
    {
        public readonly int Port;
        private readonly Process _process;

        public SqlStandIn()
        {
            // Port 0 lets the system pick a free port; the listener is stopped so the child
            // process can bind it.
            TcpListener free = new TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            Port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // The port in the file name keeps instances apart and lets Dispose rebuild the same
            // path.
            string database = Path.Combine(Path.GetTempPath(), "subiekt-tests-" + Port + ".sqlite");
            _process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "SubiektSqlServer.exe") + "\" " + Port + " \"" + database + "\" --reset")
            {
                UseShellExecute = false,
                RedirectStandardOutput = false
            });
            // Waits up to 100 tries of 100 ms; if the process never listens, Connect below fails
            // and throws.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port)) { break; }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // "host,port" is SqlClient's way of giving a port.
            Parametry.SQL_Server = "127.0.0.1," + Port;
            Parametry.SQL_User = "sa";
            Parametry.SQL_Password = "Demo#2026";
            Parametry.SQL_NTAuthority = false;
            Parametry.SQL_Database = "DEMO";
            SqlConnecter.Instancja.Disconnect();
            // Pooled connections of an earlier stand-in are dead.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            SqlConnecter.Instancja.SqlConnection = new System.Data.SqlClient.SqlConnection();
            if (!SqlConnecter.Instancja.Connect())
            {
                throw new InvalidOperationException(SqlConnecter.Instancja.Error);
            }
        }

        public void Dispose()
        {
            SqlConnecter.Instancja.Disconnect();
            // The process is waited on before File.Delete so it no longer holds the database file.
            _process.Kill();
            _process.WaitForExit();
            File.Delete(Path.Combine(Path.GetTempPath(), "subiekt-tests-" + Port + ".sqlite"));
        }
    }
}
