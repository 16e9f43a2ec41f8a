/*
 * Runs a TCP accept loop on a background thread and hands each accepted connection to a new
 * HandleClient registered in ConnectedClients. Server is a lazily created singleton. Start
 * launches StartInSeparatedThread, which binds either to every adapter or to the HostAddress
 * result, depending on Parametry.DowolnyAdapter. The loop accepts connections until _forcedClose
 * is set or AcceptTcpClient throws. A connection from an address in Program.TabelaBannedIP is
 * closed at once, and so is one arriving when ConnectedClients already holds
 * Program.MaksConnections clients. Stop sets the flag, stops the listener and aborts the thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Data;

namespace PriraTro
{
    public class Server : IObserverObject
    {
        private static Server serverInstance = null;

        private TcpListener _listener;
        private IPAddress _hostAddress;
        private bool _forcedClose;
        private List<IWatchingObject> _obserwers = new List<IWatchingObject>();
        private Thread _serverListenerThread;
        /// <summary>
        /// Set by Start right after launching the thread, before the listener is bound, and cleared
        /// by Stop. Stop checks it before touching _listener and the thread.
        /// </summary>
        public bool IsServerStarted = false;

        private Server()
        {
            _forcedClose = false;
        }

        /// <summary>
        /// Returns the same Server on every call after the first; the private constructor allows no
        /// other instances.
        /// </summary>
        public static Server GetInstance()
        {
            if (serverInstance == null)
            {
                serverInstance = new Server();
            }

            return serverInstance;
        }

        /// <summary>
        /// Nawiązuje wątek odbierający połączenia od klientów. 
        /// </summary>
        public void Start()
        {
            // Reset here so a Server that was stopped can be started again; the singleton keeps
            // its observers across restarts.
            _forcedClose = false;
            _serverListenerThread = new Thread(StartInSeparatedThread);
            _serverListenerThread.IsBackground = true;
            _serverListenerThread.Priority = ThreadPriority.BelowNormal;
            _serverListenerThread.Start();

            IsServerStarted = true;
        }
        /// <summary>
        /// Uruchamia serwer. zakonczenie wątku spowoduje zakończenie pętli nasłuchującej oraz akceptującej połączenia.
        /// </summary>
        private void StartInSeparatedThread()
        {
            // The host address is resolved in every case, because it is the text sent with
            // ServerStartedSuccesfull even when the listener is bound to IPAddress.Any.
            _hostAddress = new HostAddress().Get();

            TcpClient client = null;
            try
            {
                if (Parametry.DowolnyAdapter)
                {
                    _listener = new TcpListener(IPAddress.Any, Parametry.ServerPort);
                }
                else
                {
                    _listener = new TcpListener(_hostAddress, Parametry.ServerPort);
                }
                // The backlog equals Program.MaksConnections. A failure to create or start the
                // listener sends ErrorStartServer with the message and ends the thread before the
                // loop.
                _listener.Start(Program.MaksConnections);
            }
            catch (Exception exc)
            {
                InformObserwers(Information.ErrorStartServer, exc.Message);
                return;                
            }

            // i counts loop passes and becomes the id string passed to StartClient. For example,
            // the third pass gives "3". Banned and rejected connections also advance it, so the
            // ids given to clients can have gaps.
            int i = 0;
            InformObserwers(Information.ServerStartedSuccesfull, _hostAddress.ToString());

            //--------------server listning loop ----------
            while (!_forcedClose)
            {                
                // The 100 ms pause comes before every accept, so connections are taken at most
                // about ten per second.
                Thread.Sleep(100);
                i++;
                try
                {
                    // Blocks until a client connects. When Stop calls _listener.Stop, this call
                    // throws and the loop ends through the break.
                    client = _listener.AcceptTcpClient();
                }
                catch
                {
                    break;
                }

                //obsługa klienta
                if (Program.TabelaBannedIP.Select("ip='" + ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString() + "'", "").Length > 0)
                {
                    // Reached when TabelaBannedIP has a row whose ip column equals the remote
                    // address text; the connection is closed without any notice to observers.
                    client.Close();
                }
                else
                {
                    // The count includes every client currently held by ConnectedClients. With
                    // MaksConnections 10 and ten clients registered, the eleventh connection is
                    // closed here.
                    if (ConnectedClients.GetInstance().GetNumberOfClients() >= Program.MaksConnections)
                    {
                        client.Close();
                    }
                    else
                    {
                        HandleClient c = new HandleClient();
                        // Server observers are copied onto the client before StartClient, so they
                        // see its events from the start. Observers added to the server later are
                        // not passed to clients that already exist.
                        foreach (IWatchingObject obs in _obserwers)
                        {
                            c.AddObserver(obs);
                        }

                        // Added to ConnectedClients before StartClient, so the next limit check
                        // already counts this client.
                        ConnectedClients.GetInstance().Add(c);
                        c.StartClient(client, Convert.ToString(i));
                    }
                }

            }//--------------------------

            if (client != null)
            {
                client.Close();
            }

            // ServerStopped is sent with null data when the loop exits through the break or
            // through the flag.
            InformObserwers(Information.ServerStopped, null);
        }

        /// <summary>
        /// Zakańcza wątek i zatrzymuje nasłuch portu serwera.
        /// </summary>
        public void Stop()
        {            
            // When the server is not started, only this flag changes, and the next Start resets
            // it.
            _forcedClose = true;

            if (IsServerStarted)
            {
                _listener.Stop();
                _hostAddress = null;
                // Abort ends the listener thread even while it sits in Thread.Sleep, not only
                // while it is blocked in AcceptTcpClient.
                _serverListenerThread.Abort();
                IsServerStarted = false;
            }
        }

        private void InformObserwers(Information information, Object objectData)
        {
            foreach (IWatchingObject obs in _obserwers)
            {
                obs.Update(information,objectData);
            }
        }

        public void AddObserver(IWatchingObject observer)
        {
            _obserwers.Add(observer);
        }

        public void DeleteObserver(IWatchingObject observer)
        {
            _obserwers.Remove(observer);
        }
    }
}
