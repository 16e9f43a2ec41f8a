/*
 * Starts one shared server on loopback port 18080, with a single main window created first so its
 * log is marshalled to the test thread. It then checks a collector's greeting, its request and
 * reply, and a batched send. Further tests cover restarting the server, refusing a banned address,
 * trimming the log pane and a round trip of the saved settings. Both test classes share the
 * "Server" collection because they change static Parametry values and the one server instance.
 */
using System;
using System.Data;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using PriraTro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// With parallelization off, the tests in this collection run one at a time, so no test sees
    /// another's Parametry changes or server restart.
    /// </summary>
    [CollectionDefinition("Server", DisableParallelization = true)]
    public class ServerCollection { }

    [Collection("Server")]
    public class ServerTests
    {
        public const int Port = 18080;

        private static Form1 _mainWindow;

        /// <summary>
        /// Starts the server, once, as the one main window joins it (Server, ResponseForClientCommand,
        /// the log).
        /// </summary>
        internal static void StartServer()
        {
            // The ban table is created only when absent, with the "ip" column that the
            // blocked-address test fills, so a table the program already holds is kept.
            if (PriraTro.Program.TabelaBannedIP == null)
            {
                PriraTro.Program.TabelaBannedIP = new DataTable("bannedIP");
                PriraTro.Program.TabelaBannedIP.Columns.Add("ip", typeof(string));
            }
            Parametry.ServerIP = "127.0.0.1";
            Parametry.ServerPort = Port;
            if (_mainWindow == null)
            {
                _mainWindow = new Form1();
                // With its window handle made, the log is marshalled to this thread as in the
                // program, instead of being written from the collectors' threads.
                _mainWindow.CreateControl();
                IntPtr handle = _mainWindow.Handle;
            }
            // Each test calls StartServer, but the singleton is started only once; later calls
            // just wait for the listener.
            if (!Server.GetInstance().IsServerStarted)
            {
                Server.GetInstance().Start();
            }
            WaitUntilListening();
        }

        private static void WaitUntilListening()
        {
            // Polls up to 50 times at 100 ms, about five seconds; if the port never opens it
            // returns quietly and the test fails at its own connect.
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port)) { return; }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public void ServerGreetsACollectorAndAnswersItsRequest()
        {
            StartServer();
            using (Collector collector = new Collector(Port))
            {
                Assert.Equal(64, collector.Greeting.Length);
                // A CzasSerwera request must come back as a "Komunikat" table whose command is
                // empty.
                KomunikatClass request = new KomunikatClass(RodzajTabeli.Pusta);
                request.KomunikatKomenda = Komenda.CzasSerwera;
                KomunikatClass reply = collector.Ask(request);
                Assert.Equal(Komenda.empty, reply.KomunikatKomenda);
                Assert.Equal("Komunikat", reply.Tabela.TableName);

                // Both tables go out in one send, and the two reads check that the server answers
                // each of them.
                collector.SendAtOnce(request.Tabela, request.Tabela);
                Assert.Equal("Komunikat", collector.Read().Tabela.TableName);
                Assert.Equal("Komunikat", collector.Read().Tabela.TableName);
            }
            // The client is closed before Send, so the send must fail; any exception type is
            // accepted.
            TcpClient closed = new TcpClient("127.0.0.1", Port);
            closed.Close();
            Assert.ThrowsAny<Exception>(() => new KomunikatClass(RodzajTabeli.Pusta).Send(closed));
        }

        [Fact]
        public void ServerListensAgainAfterStopAndIgnoresABlockedAddress()
        {
            StartServer();
            {
                // Stopping and restarting the same singleton checks that it can bind the port and
                // accept clients again.
                Server.GetInstance().Stop();
                Server.GetInstance().Start();
                WaitUntilListening();
                using (Collector collector = new Collector(Port))
                {
                    Assert.Equal(64, collector.Greeting.Length);
                }

                // Once loopback is banned, the TCP connect still succeeds, but Read must return 0
                // because the server ends the stream without a greeting; if nothing arrives within
                // 1500 ms, Read throws instead.
                PriraTro.Program.TabelaBannedIP.Rows.Add("127.0.0.1");
                try
                {
                    TcpClient blocked = new TcpClient("127.0.0.1", Port);
                    blocked.ReceiveTimeout = 1500;
                    Assert.Equal(0, blocked.GetStream().Read(new byte[64], 0, 64));
                    blocked.Close();
                }
                finally
                {
                    // The ban is cleared in finally so later tests can connect from loopback.
                    PriraTro.Program.TabelaBannedIP.Rows.Clear();
                }
            }
        }

        [Fact]
        public void LogKeepsTheNewestLinesOnceThePaneIsFull()
        {
            RichTextBox box = new RichTextBox();
            Log log = new Log(box);
            // DisplayLogLines is static, so its old value is restored even if logging throws.
            int limit = Parametry.DisplayLogLines;
            Parametry.DisplayLogLines = 3;
            try
            {
                // Five lines with a limit of 3 leave three lines, with the newest, n4, on the
                // first line.
                for (int i = 0; i < 5; i++)
                {
                    log.Dodaj(RodzajLogu.ServerStarted, "n" + i);
                }
            }
            finally
            {
                Parametry.DisplayLogLines = limit;
            }
            Assert.Equal(3, box.Lines.Length);
            Assert.EndsWith("n4", box.Lines[0]);
        }
    }
}

namespace Tests
{
    [Collection("Server")]
    public class ServerSettingsTests
    {
        [Fact]
        public void SavedSettingsAreReadBackWithThePasswordsDecrypted()
        {
            // SaveParameters persists the values, so the originals are saved again in finally.
            int port = Parametry.ServerPort;
            string password = Parametry.SQL_Password;
            try
            {
                Parametry.ServerPort = 8099;
                Parametry.SQL_Password = "Zażółć#1";
                Parametry.SaveParameters();
                // The values are overwritten before loading, so the asserts pass only if
                // LoadParameters reads back the saved port and decrypts the password.
                Parametry.ServerPort = 1;
                Parametry.SQL_Password = string.Empty;

                Assert.True(Parametry.LoadParameters());
                Assert.Equal(8099, Parametry.ServerPort);
                Assert.Equal("Zażółć#1", Parametry.SQL_Password);
            }
            finally
            {
                Parametry.ServerPort = port;
                Parametry.SQL_Password = password;
                Parametry.SaveParameters();
            }
        }
    }
}
