/*
 * Tests the collector's ServerConnection, taken from GetInstance, against the server and against a
 * silent listener. The first test connects with a valid operator password, finds the collector in
 * the server's list and disconnects. It then retries with a wrong password and expects
 * IdentificationError through an observer. The second shortens TimeoutChecker.TimeoutSeconds to 1
 * and connects to a socket that starts a frame and never ends it, so the connect has to give up
 * within 6 seconds. Handlers, the observer and the timeout the tests change are put back in
 * finally.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Klient.Klasy;
using Klient.Klasy.Interfaces;
using PriraTro.BusinessClasses;
using Xunit;

namespace Tests
{
    /// <summary>The collector's connection to the server: connect, identification (600), timeout.</summary>
    [Collection("Server")]
    public class ClientConnectionTests : IClassFixture<SqlStandIn>
    {
        private class Watcher : IWatchingObject
        {
            /// <summary>
            /// Keeps only the latest message. It is null until the first Update.
            /// </summary>
            public Message? Last;

            public void Update(Message message, object objectData)
            {
                Last = message;
            }
        }

        private static void PointCollectorAtServer(string operatorPassword)
        {
            ServerDataTests.IdentifiedCollector().Dispose();
            Klient.Parametry.Serwer = "127.0.0.1";
            Klient.Parametry.Port = ServerTests.Port;
            // This password is sent to the server when the collector identifies itself. The first
            // test later replaces it with a wrong one.
            Klient.Parametry.SubiektUserPassword = operatorPassword;
        }

        [Fact]
        public void CollectorConnectsAndIdentifiesItselfOrGetsTheIdentificationError()
        {
            ServerTests.StartServer();
            PointCollectorAtServer("jan");
            ServerConnection connection = ServerConnection.GetInstance();
            bool connected = false;
            eventConnected onConnected = () => connected = true;
            connection.ConnectedEvent += onConnected;
            connection.DisconnectedEvent += () => connected = false;
            Watcher watcher = new Watcher();
            connection.AddObserver(watcher);
            try
            {
                connection.ConnectToServer();
                Assert.True(connection.IsConnected());
                Assert.True(connected);
                Assert.Contains(ConnectedCollectors.GetInstance().GetAll(), c => c.IdentificationData.SubiektUserSurname == "Kowalski");
                connection.CloseConnection();
                // Closing the connection must raise DisconnectedEvent, which clears the flag.
                Assert.False(connected);

                Klient.Parametry.SubiektUserPassword = "zle";
                connection.ConnectToServer();
                // A rejected identification is reported to observers and leaves the connection
                // closed.
                Assert.Equal(Message.IdentificationError, watcher.Last);
                Assert.False(connection.IsConnected());
            }
            finally
            {
                connection.DeleteObserver(watcher);
                connection.ConnectedEvent -= onConnected;
            }
        }

        [Fact]
        public void ReadThatStallsEndsAtTheTimeout()
        {
            // Port 0 lets the system choose a free port, which is read back when the collector is
            // pointed here.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            Thread server = new Thread(() =>
            {
                try
                {
                    using (TcpClient client = silent.AcceptTcpClient())
                    {
                        // First 64 bytes are written, then the opening of a frame. The thread then
                        // sleeps 8 seconds with the socket open, longer than the 6-second bound,
                        // so only the timeout can end the read.
                        client.GetStream().Write(Encoding.ASCII.GetBytes(new string(' ', 64)), 0, 64);
                        // The identification frame is announced but never completed.
                        client.GetStream().Write(Encoding.ASCII.GetBytes("0000000999<"), 0, 11);
                        Thread.Sleep(8000);
                    }
                }
                catch (SocketException)
                {
                }
            });
            // A background thread does not keep the test process alive while it sleeps.
            server.IsBackground = true;
            server.Start();
            int timeout = TimeoutChecker.TimeoutSeconds;
            TimeoutChecker.TimeoutSeconds = 1;
            Klient.Parametry.Serwer = "127.0.0.1";
            Klient.Parametry.Port = ((IPEndPoint)silent.LocalEndpoint).Port;
            ServerConnection connection = ServerConnection.GetInstance();
            eventConnected onConnected = () => { };
            connection.ConnectedEvent += onConnected;
            try
            {
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                connection.ConnectToServer();
                // With a 1-second timeout, ending well under 6 seconds shows the stall was cut
                // short rather than waited out.
                Assert.True(watch.Elapsed.TotalSeconds < 6);
                Assert.False(connection.IsConnected());
            }
            finally
            {
                connection.ConnectedEvent -= onConnected;
                TimeoutChecker.TimeoutSeconds = timeout;
                silent.Stop();
            }
        }
    }
}
