/*
 * Holds the one TCP connection to the server as a singleton. ConnectToServer resolves the
 * configured server, opens the socket, waits for a greeting, raises ConnectedEvent and runs an
 * identification exchange. Each message is a DataTable written as XML with its schema, preceded by
 * a 10-digit ASCII length. That length counts the 10 header bytes too. Send writes one such frame.
 * ReadDataKomunikat keeps receiving until the announced length has arrived, while TimeoutChecker
 * watches for silence; when it reports Timeout, Update stops the loop. Connection errors go to
 * registered observers as Message values.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Klient.Klasy
{
    using Klasy.Interfaces;

    public sealed class ServerConnection : IWatchingObject, IObservedObject
    {
        /// <summary>
        /// The first chunk received has to hold the whole 10-byte length header, because only that
        /// chunk is parsed for it.
        /// </summary>
        private const int READ_BUFFER_SIZE = 8192;
        
        /// <summary>
        /// Created on the first GetInstance call and shared by every caller after that.
        /// </summary>
        private static ServerConnection serverConnectionInstance;
        private bool _shouldDo;
        private TcpClient TcpKlient;
        public event eventDisconnected DisconnectedEvent;
        public event eventConnected ConnectedEvent;
        /// <summary>
        /// This value is refreshed from the socket at the start of Send and ReadDataKomunikat, and
        /// both return early when it is false.
        /// </summary>
        public bool Connected;
        
        private List<IWatchingObject> _obserwers = new List<IWatchingObject>();

        /// <summary>
        /// Registering with TimeoutChecker is what routes Timeout messages to Update.
        /// </summary>
        private ServerConnection()
        {
            TcpKlient = new TcpClient();
            Connected = false;

            TimeoutChecker.GetInstance().AddObserver(this);
        }

        public static ServerConnection GetInstance()
        {
            if (serverConnectionInstance == null)
            {
                serverConnectionInstance = new ServerConnection();
            }
            return serverConnectionInstance;
        }

        public void ConnectToServer()
        {
            Kursor.Pokaz();

            // A new TcpClient is made for each attempt, because a closed TcpClient cannot connect
            // again.
            TcpKlient = new TcpClient();

            string Serwer = Parametry.Serwer;
            int Port = Parametry.Port;

            // An empty server setting ends the attempt silently; observers are not informed.
            if (Serwer == String.Empty)
            {
                Kursor.Ukryj();
                return;
            }

            try
            {
                // The result is not used; this only checks that the server name resolves before
                // any socket is opened. A literal address is taken as it is, without a reverse
                // lookup.
                IPAddress[] myIPHostEntry = Dns.GetHostAddresses(Serwer);

            }
            catch (Exception)
            {
                Kursor.Ukryj();
                InformObserver(Message.ErrorOccuredWhileConnectingToServer, null);
              
                return;
            }


            try
            {
                // The special name PPP_PEER is resolved to the first address of its host entry. If
                // that lookup fails, the name becomes empty and the attempt ends silently below.
                if (Serwer.ToUpper() == "PPP_PEER")
                {
                    try
                    {
                        Serwer = Dns.GetHostEntry("PPP_PEER").AddressList[0].ToString();
                    }
                    catch
                    {
                        Serwer = String.Empty;
                    }
                }


                if (Serwer == String.Empty)
                {
                    Kursor.Ukryj();

                    return;
                }

                try
                {
                    // From here on, the server value must be a literal IP address. Anything
                    // IPAddress.Parse rejects ends the attempt without an observer message.
                    IPAddress.Parse(Serwer);
                }
                catch
                {
                    Kursor.Ukryj();
                    return;
                }


                TcpKlient.Connect(new IPEndPoint(IPAddress.Parse(Serwer), Port));

                System.Byte[] myBufor = new System.Byte[64];

                // This blocks until the server sends its greeting. Zero bytes means the server
                // closed the connection, so the client is closed and the method returns.
                if (TcpKlient.Client.Receive(myBufor) == 0)
                {
                    TcpKlient.Close();
                    Kursor.Ukryj();
                    return;
                }

                string Odpowiedz = string.Empty;


                Odpowiedz = System.Text.Encoding.ASCII.GetString(myBufor, 0, myBufor.Length);

                Connected = true;
                // ConnectedEvent fires before identification, so subscribers see a connection even
                // when identification then fails and disconnects.
                ConnectedEvent();
                MakeIdentification();
            }
            catch
            {
                // Any failure in the connect sequence closes the socket if it is connected.
                // Observers then get ErrorOccuredWhileConnectingToServer.
                if (TcpKlient != null)
                {

                    if (TcpKlient.Client != null)
                    {

                        if (TcpKlient.Client.Connected == true)
                        {

                            TcpKlient.Close();
                        }
                    }
                }
                
                    Kursor.Ukryj();
                    InformObserver(Message.ErrorOccuredWhileConnectingToServer, null);
                    return;
            }


            Kursor.Ukryj();
        }

        /// <summary>
        /// The identification request is sent and its reply read synchronously on the calling
        /// thread. A rejected reply sends IdentificationError to observers and disconnects, which
        /// includes sending the disconnect request.
        /// </summary>
        private void MakeIdentification()
        {
            Send(new GetIdentificationCommuniqueToSend().Do());
            Komunikat response = ReadDataKomunikat();
            if (!IsIdentificationSuccesfull(response))
            {
                InformObserver(Message.IdentificationError, null);
                DisconnectFromServer();
            }
        }

        private bool IsIdentificationSuccesfull(Komunikat response)
        {
            return new MessageFromIdentificationCommunique().IsIdentificationSuccessfull(response);
        }
           
        /// <summary>
        /// This is an orderly close: the disconnect request goes to the server before the socket
        /// closes. A SocketException is swallowed and leaves Connected unchanged.
        /// </summary>
        public void DisconnectFromServer()
        {
            if (TcpKlient == null)
            {
                return;
            }

            try
            {
                // Disconnect

                Send(new SubiektCPU().ZapytanieDisconnect());

                TcpKlient.Client.Close();
                TcpKlient.Close();
                DisconnectedEvent();
                Connected = false;
            }
            catch (SocketException)
            {
              
            }
        }

        /// <summary>
        /// Reports the socket's last known state; a missing client or socket counts as not
        /// connected.
        /// </summary>
        public bool IsConnected()
        {
            bool returnValue = false;
            try
            {
                 returnValue = TcpKlient.Client.Connected;
            }
            catch
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Closes the connection without sending a disconnect request. ReadDataKomunikat uses it
        /// when a receive returns zero bytes before a valid header arrives.
        /// </summary>
        public void DisconnectedFromServer()
        {
            if (TcpKlient == null)
            {
                return;
            }
            try
            {
                TcpKlient.Client.Close();
                TcpKlient.Close();
                DisconnectedEvent();
                Connected = false;
            }
            catch (SocketException)
            {
            }
        }
       /// <summary>
       /// Frames one message and sends it. Example: XML of 1234 bytes gives a length of 1244, sent
       /// as "0000001244" followed by the XML. Any failure disconnects through
       /// DisconnectFromServer, and Transmited then stays false.
       /// </summary>
       public void Send(Komunikat komunikat)
        {
            try
            {
                Connected = TcpKlient.Client.Connected;
                
            }
            catch
            { }

            if (Connected == false) return;

            
            MemoryStream MA = new MemoryStream();
            MemoryStream MB = new MemoryStream();

            try
            {
                komunikat.Tabela.WriteXml(MA, XmlWriteMode.WriteSchema);
                long length = MA.Length + 10;
                string sLength = length.ToString("0000000000");
                MB.Write(System.Text.Encoding.ASCII.GetBytes(sLength), 0, 10);
                // GetBuffer may return an array longer than the written data, so only MA.Length
                // bytes are copied.
                MB.Write(MA.GetBuffer(), 0, (int)MA.Length);
                MB.Position = 0;
                MB.WriteTo(TcpKlient.GetStream());
                TcpKlient.GetStream().Flush();
                komunikat.Transmited = true;
            }
            catch (Exception)
            {
                if (TcpKlient != null)
                {
                    try
                    {
                        DisconnectFromServer();
                    }
                    catch
                    { }
                }
            }
            MB.Close();
            MA.Close();

        }

       /// <summary>
       /// Receives one framed message. An empty Komunikat of type Pusta is returned in three cases:
       /// when not connected, when the first chunk has no numeric header, and on any exception.
       /// </summary>
       public Komunikat ReadDataKomunikat()
        {
            try
            {
                Connected = TcpKlient.Client.Connected;
                
            }
           
            catch
            { }

            Komunikat komunikat = new Komunikat(TypTabeli.Pusta);

            if (Connected == false) return komunikat;

            int buforSize = 0;

            byte[] Bufor = new byte[READ_BUFFER_SIZE];

            int i = 0;
            bool poczatek = true;
            int cnt = 0;

            MemoryStream MS = new MemoryStream();

            // The timeout checker runs only during the receive loop. It is reset on every
            // non-empty chunk, so it measures silence rather than total time.
            RunTimeoutChecker();

            // Update sets this to false when a Timeout message arrives and shuts the socket down,
            // so a receive still waiting returns and the loop ends.
            _shouldDo = true;

            try
            {

                do
                {
                    buforSize = TcpKlient.Client.Receive(Bufor);

                    if (buforSize > 0)
                    {

                        ResetTimeoutChecker();
                    }

                    if (poczatek)
                    {
                        try
                        {
                            // The first 10 bytes of the first chunk give the total frame length.
                            // If fewer arrived, the rest of the buffer is still zero, and parsing
                            // fails.
                            cnt = int.Parse(System.Text.Encoding.ASCII.GetString(Bufor, 0, 10));
                        }
                        catch
                        {
                            // A zero-byte receive here means the server closed the connection, so
                            // the socket is closed locally too.
                            if (buforSize == 0)
                            {
                                DisconnectedFromServer();
                            }
                            komunikat = new Komunikat(TypTabeli.Pusta);
                            return komunikat;
                        }
                        MS.Write(Bufor, 10, buforSize - 10);
                        poczatek = false;
                    }
                    else
                    {
                        MS.Write(Bufor, 0, buforSize);
                    }
                    // The running total includes the header, just like cnt. Example: cnt 1244, a
                    // first chunk of 1000 and a second of 244 make i reach 1244, and the loop
                    // ends.
                    i += buforSize;

                } while (i < cnt && _shouldDo == true);

                // This is reached both after a complete frame and after a timeout stop.
                StopTimeoutChecker();

                if (MS.Length == 0)
                {
                    return komunikat;

                }

                komunikat = new Komunikat(TypTabeli.Pusta);
                MS.Position = 0;
                XmlReaderSettings xmlSettings = new XmlReaderSettings();
                // Document type definitions are refused in the incoming XML.
                xmlSettings.ProhibitDtd = true;
                using (XmlReader xmlReader = XmlReader.Create(MS, xmlSettings))
                {
                    // The schema was written into the stream by the sender, so ReadXml rebuilds
                    // the table's columns as well as its rows.
                    komunikat.Tabela.ReadXml(xmlReader);
                }
                komunikat.Transmited = true;
            }
            catch (Exception)
            {

                MS = new MemoryStream();

            }
            MS.Close();
            return komunikat;

        }

        private void ResetTimeoutChecker()
        {
            TimeoutChecker.GetInstance().ResetTimeout();
        }

        private void StopTimeoutChecker()
        {
            TimeoutChecker.GetInstance().StopTimer();
        }

        private void RunTimeoutChecker()
        {
            TimeoutChecker.GetInstance().Run();
        }

        /// <summary>
        /// Only Timeout is handled; any other message is ignored.
        /// </summary>
        public void Update(Message message, object data)
        {
            switch (message)
            {
                case Message.Timeout:
                    _shouldDo = false;
                    // A receive still waiting for data would block the loop; shutting the socket
                    // down ends it.
                    try { TcpKlient.Client.Shutdown(SocketShutdown.Both); } catch { }
                    break;
            }
        }

        /// <summary>
        /// Closes with the disconnect request, but only when the socket reports that it is
        /// connected.
        /// </summary>
        public void CloseConnection()
        {
            if (TcpKlient != null)
            {
                if (TcpKlient.Client != null)
                {
                    if (TcpKlient.Client.Connected == true)
                    {
                        DisconnectFromServer();
                    }
                }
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

        /// <summary>
        /// Observers are called synchronously, on the thread that hit the error, in the order they
        /// registered.
        /// </summary>
        private void InformObserver(Message message, object data)
        {
            foreach (IWatchingObject watchingObject in _obserwers)
            {
                watchingObject.Update(message, data);
            }
        }
    }
}
