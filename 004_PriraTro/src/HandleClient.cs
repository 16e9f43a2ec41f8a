/*
 * Serves one TCP client on up to three threads. StartClient stores the socket and settings, then
 * starts DoChat, which sends a fixed 64-character banner, reads length-prefixed XML messages and
 * hands each one to the observers. It can also start a ping watchdog and an inactivity watchdog.
 * All three threads poll the shared ForceAbort flag under forceAbortLocker. A watchdog ends a
 * session by closing the socket, which makes DoChat's blocking Receive fail and its loop end. Both
 * StopClient and the end of DoChat call ClientDisconnected, which removes the client from
 * ConnectedClients and reports the reason to the observers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PriraTro.BusinessClasses;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Net.NetworkInformation;

namespace PriraTro
{
    public class HandleClient : IObserverObject
    {
        /// <summary>
        /// Size of both socket buffers and of the receive buffer, so a long message body is read in
        /// chunks of at most 8192 bytes.
        /// </summary>
        private const int READ_BUFFER_SIZE = 8192;

        /// <summary>
        /// Observers are called synchronously, in the order they were added, on whichever thread
        /// raises the event. They must be added before StartClient to receive ClientConnected.
        /// </summary>
        private List<IWatchingObject> _obserwers = new List<IWatchingObject>();

        private TcpClient _clientSocket;
        private string _clNo;

        /// <summary>
        /// Guards ForceAbort, which the chat, ping and inactivity threads check at the top of each
        /// cycle. Each acquire waits at most LockTimeout ms. If the lock cannot be taken, the
        /// exception is swallowed and that cycle runs without checking the flag.
        /// </summary>
        private ReaderWriterLock forceAbortLocker = new ReaderWriterLock();
        public IPAddress Ip;
        public string ProductVersion;
        public bool ForceAbort = false;
        public Thread PingThread;
        public Thread InactivityThread;
        /// <summary>
        /// Set by a watchdog thread just before it closes the socket, and read by
        /// ClientDisconnected to choose which event to report.
        /// </summary>
        public bool ClientPingTimeout = false; 
        public bool ClientInactivityTimeout = false;

        private bool _usePing;
        private bool _useInactivity;
        private int _pingInterval;
        private int _pingTimeout;
        private int _pingRetry;
        /// <summary>
        /// True only while Ping.Send is in flight; PingThreadStop waits on it.
        /// </summary>
        private bool _pingPending = false;
        private bool _cancelPingRequest = false;
        private bool _cancelInactivityRequest = false;
        /// <summary>
        /// Time of the last complete, non-empty message. DoChat writes it and InactivityMethod
        /// compares against it.
        /// </summary>
        private DateTime _lastActivity;
        /// <summary>
        /// Minutes of silence allowed before the inactivity watchdog ends the session.
        /// </summary>
        private int _inactivityInterval;

        /// <summary>
        /// Milliseconds to wait for forceAbortLocker.
        /// </summary>
        private int LockTimeout = 1000;

        public void StartClient(TcpClient inClientSocket, string clineNo)
        {
            // Resets the per-session flags and reloads every watchdog setting from Parametry on
            // each call.
            ForceAbort = false;
            ClientInactivityTimeout = false;
            ClientPingTimeout = false;
            ProductVersion = string.Empty;
            _clientSocket = inClientSocket;
            _clNo = clineNo;
            _pingInterval = Parametry.PingInterval;
            _pingTimeout = Parametry.PingTimeout;
            _pingRetry = Parametry.PingRetry;
            _usePing = Parametry.PingUse;
            _useInactivity = Parametry.InactivityCheck;
            _inactivityInterval = Parametry.InactivityInterval;

            // With a zero interval the check would fire at its first 3-second poll, so zero turns
            // the inactivity check off.
            if (_inactivityInterval == 0)
                 _useInactivity = false;
           
            // For a TCP socket the remote endpoint is an IPEndPoint. Its address is also the
            // target the ping watchdog uses.
            Ip = ((IPEndPoint)_clientSocket.Client.RemoteEndPoint).Address;
            Thread ctThread = new Thread(DoChat);
            // ClientConnected is raised before the chat thread starts.
            InformObserwers(Information.ClientConnected, Ip.ToString());
            // Observers called from DoChat run on this thread, so they run in a single-threaded
            // apartment.
            ctThread.SetApartmentState(ApartmentState.STA);
            ctThread.Start();

            // Ping is used only with a non-zero timeout, at least 3 retries and an interval of at
            // least 5 seconds. For example, interval 5 with retry 3 keeps ping on, while retry 2
            // or interval 4 turns it off.
            if (_pingTimeout == 0 || _pingRetry < 3 || _pingInterval < 5)
                 _usePing = false;
           
            if (_usePing)
            {
                PingThread = new Thread(PingMethod);
                PingThread.Priority = ThreadPriority.BelowNormal;
                PingThread.Start();
            }

            if (_useInactivity)
            {
                // Seeded before the watchdog starts, so the first comparison measures from
                // connection time.
                _lastActivity = DateTime.Now;
                InactivityThread = new Thread(InactivityMethod);
                InactivityThread.Priority = ThreadPriority.BelowNormal;
                InactivityThread.Start();
            }

            // Clears any cancel request left over from an earlier session of this object.
            _cancelPingRequest = false;
            _cancelInactivityRequest = false;
        }

        public void StopClient()
        {
            try
            {
                // Setting ForceAbort makes each polling thread leave its loop at its next check.
                // If the lock is not obtained within LockTimeout, the exception is swallowed and
                // the flag stays unset.
                forceAbortLocker.AcquireReaderLock(LockTimeout);
                try
                {
                    ForceAbort = true;
                }
                finally
                {
                    forceAbortLocker.ReleaseReaderLock();
                }
            }
            catch (Exception)
            {

            }

             if (_usePing)
                PingThreadStop();

            if (_useInactivity)
                InactivityThreadStop();

            // Closing the socket makes a Receive that is blocked in DoChat throw. The chat loop
            // then comes back round to its exit checks.
            _clientSocket.Close();
            ClientDisconnected();
        }

        public string GetId()
        {
            return _clNo;
        }

        public string GetIpAddress()
        {
            return Ip.ToString();
        }

        private void ClientDisconnected()
        {
            ConnectedClients.GetInstance().Remove(this);

            // Both stops are called unconditionally; each returns at once when its watchdog is
            // disabled.
            PingThreadStop();
            InactivityThreadStop();

            // Both timeout events can be reported for one session. ClientDisconnected is reported
            // only when neither flag is set.
            if (ClientInactivityTimeout)
            {
                InformObserwers(Information.ClientInactivityTimeout, _clNo);
            }
            if (ClientPingTimeout)
            {
                InformObserwers(Information.ClientPingTimeout, _clNo);
            }
            if ((ClientInactivityTimeout == false) & (ClientPingTimeout == false))
            {
                InformObserwers(Information.ClientDisconnected, _clNo);
            }
        }

        private void DoChat()
        {
            byte[] bytes = new byte[10025];

            // wyślij nazwę i wersje produktu
            string productInfo = "JALNODEX Online;" + ProductVersion;
            // Pads the banner with spaces to at least 64 characters; PadRight never truncates
            // longer text. ASCII encoding turns each non-ASCII character of ProductVersion into
            // '?', so the banner stays one byte per character.
            productInfo = productInfo.PadRight(64, ' ');
           
            _clientSocket.Client.Send(Encoding.ASCII.GetBytes(productInfo));

            // rozmiar bufora do odczytu i wysyłania ustawiony na
            _clientSocket.ReceiveBufferSize = READ_BUFFER_SIZE;
            _clientSocket.SendBufferSize = READ_BUFFER_SIZE;
            
            byte[] buffer = new byte[READ_BUFFER_SIZE];
            // Framing state for the message being read. While first is true, the next Receive
            // reads the 10-byte header. allMessageSize is the header's value, and
            // totalReceivedBytesCount counts header and body bytes together.
            int receivedBytesCount = 0;
            int totalReceivedBytesCount = 0;
            bool first = true;
            int allMessageSize = 0;
            int serverTimeout = Parametry.ServerTimeout * 100;

            // Collects the body of the current message. It is replaced with a new stream after
            // each message and after each error.
            MemoryStream memoryStream = new MemoryStream();
             
            while (true)
            {
                try
                {
                    // Receive blocks, so this flag is checked only between messages or after a
                    // failed read.
                    forceAbortLocker.AcquireReaderLock(LockTimeout);
                    try
                    {
                        if (ForceAbort)
                            break;
                    }
                    finally
                    {
                        forceAbortLocker.ReleaseReaderLock();
                    }
                }
                catch (Exception)
                {

                }
                // Either condition ends the loop and moves on to the disconnect handling below.
                if (_clientSocket.Client == null)
                    break; 

                if (!_clientSocket.Connected)
                    break;

                try
                {
                    do
                    {
                        // The header is read on its own and then no more than the rest of this
                        // message, so bytes of a message sent right after it stay for the next one.
                        receivedBytesCount = _clientSocket.Client.Receive(buffer, first ? 10 : Math.Min(buffer.Length, allMessageSize - totalReceivedBytesCount), SocketFlags.None);
                        // Receive returns zero when the peer has shut the connection down. This
                        // break and the one after the inner loop end the session.
                        if (receivedBytesCount == 0) break;

                        if (first)
                        {
                            // The header is 10 ASCII digits giving the size of the whole message,
                            // header included. For example, with header "0000000150", 10 bytes are
                            // read first, then up to 140 more. The loop stops at 150 with a
                            // 140-byte body in memoryStream. A non-numeric header throws, and the
                            // catch below drops the message.
                            allMessageSize = Int32.Parse(Encoding.ASCII.GetString(buffer, 0, 10));
                            memoryStream.Write(buffer, 10, receivedBytesCount - 10);
                            first = false;
                        }
                        else
                        {
                            memoryStream.Write(buffer, 0, receivedBytesCount);
                        }
                        totalReceivedBytesCount += receivedBytesCount;

                        Thread.Sleep(10);

                    } while (totalReceivedBytesCount < allMessageSize);

                    if (receivedBytesCount == 0) break;
                    if (memoryStream.Length == 0) continue;

                    // Only a complete, non-empty message counts as activity for the inactivity
                    // watchdog.
                    _lastActivity = DateTime.Now;
                    
                    KomunikatClass kom = new KomunikatClass(RodzajTabeli.Pusta);
                    memoryStream.Position = 0;
                    // The body is read as XML into the message's Tabela, starting from the
                    // beginning of the stream.
                    kom.Tabela.ReadXml(memoryStream);

                    // A Disconnect command ends the session and is never passed to the observers.
                    if (kom.KomunikatKomenda == Komenda.Disconnect)
                        break;

                    ReceivedData receivedData = new ReceivedData()
                    {
                        Komunikat = kom,
                        ClientSocket = _clientSocket,
                        ClientId = _clNo
                    };
                    
                    // Observers run synchronously here, so the next message is not read until they
                    // return.
                    InformObserwers(Information.ClientSendCommand, receivedData);

                    memoryStream = new MemoryStream();

                    // Resetting the framing state makes the next Receive read a fresh 10-byte
                    // header.
                    totalReceivedBytesCount = allMessageSize = 0; 
                    first = true;
                }
                catch
                {
                    // Any failure, whether a bad header, bad XML, an observer exception or a
                    // closed socket, discards the partial message and starts over with a new
                    // header read.
                    memoryStream.Close();
                    memoryStream = new MemoryStream();

                    totalReceivedBytesCount = allMessageSize = 0;
                    first = true;
                }
            }

            try
            {
                // ClientDisconnected runs in both branches, but the socket is closed only while it
                // still has an underlying Socket. Any exception here is ignored.
                if (_clientSocket.Client != null) 
                {
                    _clientSocket.Close();
                    ClientDisconnected();
                }
                else
                {
                    ClientDisconnected();
                }
            }
            catch
            { }
        }

        private void PingMethod()
        {
            IPStatus icmpStatus = IPStatus.Unknown;
            PingReply Reply;

            // If the socket is already disconnected, the thread ends at once and reports nothing.
            if (!_clientSocket.Connected)
                return;

            // retry counts the remaining allowed failures, and each success resets it, so only
            // consecutive failures end the session. For example, with _pingRetry 3 and an interval
            // of 5 s, three failed pings in a row end the session after about 15 s plus the ping
            // timeouts.
            int retry = _pingRetry;

            while (true)
            {
                try
                {
                    forceAbortLocker.AcquireReaderLock(LockTimeout);
                    try
                    {
                        if (ForceAbort)
                            break;
                    }
                    finally
                    {
                        forceAbortLocker.ReleaseReaderLock();
                    }
                }
                catch (Exception)
                {

                }

                // A cancel seen before the sleep returns quietly. Every break, including
                // ForceAbort and a cancel seen after the sleep, reaches the code after the loop,
                // which marks a ping timeout and closes the socket.
                if (_cancelPingRequest)
                    return;

                // This check catches the null-address path, which decrements retry without
                // reaching the check inside the else branch.
                if (retry == 0)
                    break;

                // _pingInterval is in seconds, while _pingTimeout is passed to Ping.Send in
                // milliseconds.
                Thread.Sleep(_pingInterval * 1000);

                if (_cancelPingRequest)
                    break;

                _pingPending = true;
                Reply = new Ping().Send(Ip, _pingTimeout);
                _pingPending = false;

                // A reply with no address counts as a failure, as TimedOut and
                // DestinationHostUnreachable do. Any other non-success status leaves the count
                // unchanged.
                if (Reply.Address == null)
                {
                    retry--;
                }
                else
                {

                    icmpStatus = Reply.Status;
                    if (icmpStatus == IPStatus.TimedOut)
                        retry--;

                    if (icmpStatus == IPStatus.DestinationHostUnreachable)
                        retry--;

                    if (icmpStatus == IPStatus.Success)
                        retry = _pingRetry;

                    if (retry == 0)
                        break;
                }
            }
            _pingPending = false;
            ClientPingTimeout = true;
            // Closing the socket ends DoChat's loop, and its ClientDisconnected then reports
            // ClientPingTimeout.
            _clientSocket.Close();
        }

        public void PingThreadStart()
        {
            // Unlike StartClient, this neither checks _usePing nor clears _cancelPingRequest
            // before starting a new thread.
            PingThread = new Thread(PingMethod);
            PingThread.Priority = ThreadPriority.BelowNormal;
            PingThread.Start();
        }

        public void PingThreadStop()
        {
            if (_usePing == false)
                return;
            // The flag is set before any waiting, so the thread returns at its next check instead
            // of pinging again.
            _cancelPingRequest = true;

            if (PingThread == null)
                return;

            if (PingThread.IsAlive)
            {
                // While a ping is in flight, polls every 500 ms and stops waiting early once
                // ForceAbort is set. It never waits for the thread itself to finish.
                while (_pingPending)
                {
                    try
                    {
                        forceAbortLocker.AcquireReaderLock(LockTimeout);
                        try
                        {
                            if (ForceAbort)
                                break;
                        }
                        finally
                        {
                            forceAbortLocker.ReleaseReaderLock();
                        }
                    }
                    catch (Exception)
                    {

                    }

                    Thread.Sleep(500);
                }

                try
                {   
                    _cancelPingRequest = true;
                }
                catch
                { }
            }
        }

        public void InactivityThreadStart()
        {
            // Unlike StartClient, this neither checks _useInactivity nor clears
            // _cancelInactivityRequest.
            InactivityThread = new Thread(InactivityMethod);
            InactivityThread.Priority = ThreadPriority.BelowNormal;
            InactivityThread.Start();
        }

        public void InactivityThreadStop()
        {
            if (_useInactivity == false)
                return;

            if (InactivityThread == null)
                return;

            if (InactivityThread.IsAlive)
            { 
                try
                {
                    // The thread sees this flag only at the top of its next cycle, up to 3 s
                    // later, and nothing here waits for it.
                    _cancelInactivityRequest = true;
                }
                catch
                { }
            }
        }

        public void InactivityMethod()
        {
            while (true)
            {
                try
                {
                    forceAbortLocker.AcquireReaderLock(LockTimeout);
                    try
                    {
                        if (ForceAbort)
                            break;
                    }
                    finally
                    {
                        forceAbortLocker.ReleaseReaderLock();
                    }
                }
                catch (Exception)
                {

                }

                if (_cancelInactivityRequest)
                    return;
            
                // Polls every 3 s, so the timeout is noticed up to 3 s late. For example, with an
                // interval of 5, the thread breaks at the first poll more than 5 minutes after
                // _lastActivity.
                Thread.Sleep(3000);

                if (DateTime.Now > _lastActivity.AddMinutes(_inactivityInterval))
                    break;
            }

            ClientInactivityTimeout = true;
           
            // Closing the socket ends DoChat, whose ClientDisconnected then reports
            // ClientInactivityTimeout.
            _clientSocket.Close();
        }
        
        #region Kod komunikacji z obserwerem

        /// <summary>
        /// Calls each observer in turn on the caller's thread; an exception from one skips the
        /// rest.
        /// </summary>
        private void InformObserwers(Information information, object objectData)
        {
            foreach (IWatchingObject observer in _obserwers)
            {
                observer.Update(information, objectData);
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

        #endregion Kod komunikacji z obserwerem
    }
}
