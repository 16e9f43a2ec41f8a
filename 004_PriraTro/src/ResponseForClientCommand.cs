/*
 * Answers one parsed client message. Do chooses the handling from the message's command, builds an
 * answer KomunikatClass, sends it back on the client's socket and reports each step to the
 * observers. Data queries go to the SubiektCPU held by this object, while product creation,
 * document, print and order operations go to the SubiektGT singleton. The IdentificationData
 * command prepares the SQL connection, the SubiektCPU and a running Subiekt GT instance, and
 * registers the collector when the start succeeds. Most handlers turn an exception into an empty
 * answer, so the client still gets a reply.
 */
using InsERT;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using PriraTro.BusinessClasses;
using PriraTro.Identification;

namespace PriraTro
{
    class ResponseForClientCommand : IObserverObject
    {
        /// <summary>
        /// Observers are notified synchronously, in the order they were added.
        /// </summary>
        private List<IWatchingObject> _obserwers = new List<IWatchingObject>();
        /// <summary>
        /// One SubiektCPU serves every command this object handles. It is also the object on which
        /// Identification calls SetSqlConnection.
        /// </summary>
        private SubiektCPU _subiektCPU = new SubiektCPU();

        public void Do(ReceivedData receivedData)
        {
            KomunikatClass kom = receivedData.Komunikat;
            TcpClient incomingHandler = receivedData.ClientSocket;
            string clientId = receivedData.ClientId;

            // A Disconnect message gets no answer and no QueryRead report.
            if (kom.KomunikatKomenda == Komenda.Disconnect) return;

            // Default answer: an empty message. It is sent for any command that no branch below
            // matches, for example ListaKontrahentow, ListaKontrahentow_wgNip,
            // ListaDokumentow_wgIdDok or CzasSerwera.
            KomunikatClass kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
            InformObserwers(Information.QueryRead, kom.KomunikatKomenda.ToString());

            // The branches are separate ifs on distinct command values, so at most one of them
            // runs. Single-product lookups parse Pole01 to Pole03 as ints, and a missing or
            // non-numeric field throws and produces the empty answer.
            if (kom.KomunikatKomenda == Komenda.TowarInfo_wgBarcode)
            {
                try
                {
                    kom_query_answer = _subiektCPU.TowarPobierz(kom.ValueString, SzukaniaWg.Barcode, int.Parse(kom.Pole01), int.Parse(kom.Pole02), int.Parse(kom.Pole03));
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            if (kom.KomunikatKomenda == Komenda.ProductByName)
            {
                try
                {
                    kom_query_answer = _subiektCPU.TowarPobierz(kom.ValueString, SzukaniaWg.Nazwa, int.Parse(kom.Pole01), int.Parse(kom.Pole02), int.Parse(kom.Pole03));
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            if (kom.KomunikatKomenda == Komenda.TowarInfo_wgNazwa)
            {
                try
                {
                    // Search by name or symbol returns a list through
                    // TowarListaWyszukiwaniaPobierz and uses no Pole fields, unlike the
                    // single-product lookups.
                    kom_query_answer = _subiektCPU.TowarListaWyszukiwaniaPobierz(kom.ValueString, SzukaniaWg.Nazwa);
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            if (kom.KomunikatKomenda == Komenda.TowarInfo_wgSymbol)
            {
                try
                {
                    kom_query_answer = _subiektCPU.TowarPobierz(kom.ValueString, SzukaniaWg.Symbol, int.Parse(kom.Pole01), int.Parse(kom.Pole02), int.Parse(kom.Pole03));
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            if (kom.KomunikatKomenda == Komenda.SzukajTowarWgSymbol)
            {
                try
                {
                    kom_query_answer = _subiektCPU.TowarListaWyszukiwaniaPobierz(kom.ValueString, SzukaniaWg.Symbol);
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            if (kom.KomunikatKomenda == Komenda.ListaMagazynow)
            {
                try
                {
                    // Needs ConnectedCollectors to hold an entry for clientId, since the warehouse
                    // list is chosen by the Subiekt user stored with that collector. Any exception
                    // from the lookup is caught below.
                    kom_query_answer = GetMagazinesAssignedToUser(clientId);
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            if (kom.KomunikatKomenda == Komenda.ListaStawekVat)
            {
                try
                {
                    kom_query_answer = _subiektCPU.ListaStawekVatPobierz();
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            if (kom.KomunikatKomenda == Komenda.ListaGrupTowarowych)
            {
                try
                {
                    kom_query_answer = _subiektCPU.ListaGrupTowarowychPobierz();
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            if (kom.KomunikatKomenda == Komenda.ListaKontrahentow_wgNazwy)
            {
                try
                {
                    kom_query_answer = _subiektCPU.ListaKontrahentowWgNazwy(kom.ValueString);
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            if (kom.KomunikatKomenda == Komenda.ListaDomyslnychPoziomowCenDlaDokumentow)
            {
                try
                {
                    kom_query_answer = _subiektCPU.ListaDomyslnychPoziomowCenDlaDokumentow();
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            if (kom.KomunikatKomenda == Komenda.ListaWszystkichMozliwychCen)
            {
                try
                {
                    kom_query_answer = _subiektCPU.ListaWszystkichMozliwychCenPobierz();
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            if (kom.KomunikatKomenda == Komenda.DokumentKompletacjaPozycje)
            {
                try
                {
                    // Pole10 is parsed as an int, while ValueInt and ValueBool are passed straight
                    // through.
                    int d2_GIDType = int.Parse(kom.Pole10);
                    kom_query_answer = _subiektCPU.DokumentKompletacjaPobierz(kom.ValueInt, kom.ValueBool, d2_GIDType);
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            if (kom.KomunikatKomenda == Komenda.ListaDokumentow)
            {
                try
                {
                    // An empty ValueString selects the overload that takes the date in Pole02 and
                    // the int in Pole03. Otherwise ValueString is passed with Pole04 instead.
                    // Pole01 and the bool in Pole05 are used in both cases.
                    if (kom.ValueString.Equals(string.Empty))
                    {
                        kom_query_answer = _subiektCPU.DokumentPobierzListe(int.Parse(kom.Pole01), DateTime.Parse(kom.Pole02), int.Parse(kom.Pole03), bool.Parse(kom.Pole05));
                    }
                    else
                    {
                        kom_query_answer = _subiektCPU.DokumentPobierzListe(int.Parse(kom.Pole01), kom.ValueString, int.Parse(kom.Pole04), bool.Parse(kom.Pole05));
                    }

                    // ValueInt 1 tells the client the list was built. On failure the catch sets 0
                    // and an empty ValueString.
                    kom_query_answer.ValueInt = 1;
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                    kom_query_answer.ValueString = string.Empty;
                    kom_query_answer.ValueInt = 0;
                }
            }

            // nowy towar
            if (kom.KomunikatKomenda == Komenda.DodanieNowegoTowaru)
            {
                try
                {
                    kom_query_answer = DodajNowyTowar(kom, clientId);
                }
                catch
                {
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                }
            }

            // utworzenie dokumentu
            if (kom.KomunikatKomenda == Komenda.DokumentPozycje)
            {
                try
                {
                    kom_query_answer = UtworzDokumentSubiekta(kom, clientId);
                    // Pole09 equal to "1" in the answer selects the SubiektDokumentDone report,
                    // and any other value selects the error report. Either report is the answer's
                    // ValueString followed by the client's endpoint.
                    if (kom_query_answer.Pole09 == "1")
                    {
                        string report = kom_query_answer.ValueString + " [" + incomingHandler.Client.RemoteEndPoint.ToString() + "]";
                        InformObserwers(Information.SubiektDokumentDone, report);
                    }
                    else
                    {
                        string report = kom_query_answer.ValueString + " [" + incomingHandler.Client.RemoteEndPoint.ToString() + "]";
                        InformObserwers(Information.ErrorSubiektDokument, report);
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the other handlers, a failure here is also reported to the observers
                    // with the exception message.
                    kom_query_answer = new KomunikatClass(RodzajTabeli.Pusta);
                    string report = ex.Message + " [" + incomingHandler.Client.RemoteEndPoint.ToString() + "]";
                    InformObserwers(Information.ErrorSubiektDokument, report);
                }
            }

            // wydruk dokumentu
            if (kom.KomunikatKomenda == Komenda.DrukujDokument)
            {
                // This and the branches below have no try/catch. An exception from them leaves Do
                // before any answer is sent.
                kom_query_answer = PrintDocument(kom, clientId);
            }

            // identyfikacja
            if (kom.KomunikatKomenda == Komenda.IdentificationData)
            {
                kom_query_answer = Identification(kom,clientId);
            }

            if (kom.KomunikatKomenda == Komenda.RealiseCompletedOrder)
            {
                kom_query_answer = RealiseCompletedOrder(kom, clientId);
            }

            if (kom.KomunikatKomenda == Komenda.UpdateCompletedOrder)
            {
                kom_query_answer = UpdateCompletedOrder(kom, clientId);
            }

            if (kom.KomunikatKomenda == Komenda.GetDocumentsCategories)
            {
                kom_query_answer = GetDocumentsCategories();
            }

            if (kom.KomunikatKomenda == Komenda.GetUsers)
            {
                kom_query_answer = GetUsers();
            }

            if (kom.KomunikatKomenda == Komenda.GetMeasurmentsUnits)
            {
                kom_query_answer = GetMeasurmentsUnits();
            }

            if (kom.KomunikatKomenda == Komenda.GetMeasurmentsUnitsForProduct)
            {
                kom_query_answer = GetMeasurmentsUnitsForProduct(kom);
            }

            // A fixed 150 ms delay comes before every answer is sent.
            Thread.Sleep(150);

            // wyślij kommunikat do handlera
            try
            {
                // A send failure is reported to the observers and is not rethrown.
                kom_query_answer.Send(incomingHandler);
                string report = kom_query_answer.KomunikatKomenda.ToString() + " [" + incomingHandler.Client.RemoteEndPoint.ToString() + "]";
                InformObserwers(Information.QuerySend, report);
            }
            catch (Exception ex)
            {
                string report = ex.Message + " [" + incomingHandler.Client.RemoteEndPoint.ToString() + "]";
                InformObserwers(Information.ErrorQuerySend, report);
            }
        }

        private KomunikatClass GetMeasurmentsUnitsForProduct(KomunikatClass komunikat)
        {
            // The product id travels in ValueInt.
            var productId = komunikat.ValueInt;
            return _subiektCPU.GetMeasurmentsUnitsForProduct(productId);

        }

        private KomunikatClass GetMeasurmentsUnits()
        {
            return _subiektCPU.GetMeasurmentsUnits();
        }

        private KomunikatClass GetUsers()
        {
            return _subiektCPU.GetUsers();
        }

        private KomunikatClass GetDocumentsCategories()
        {
            return _subiektCPU.GetDocumentsCategories();
        }

        private KomunikatClass RealiseCompletedOrder(KomunikatClass komunikat, string clientId)
        {
            // Order, document, print and product-creation calls go to the SubiektGT singleton
            // along with the clientId.
            return SubiektGT.GetInstance.RealiseCompletedOrder(komunikat, clientId);
        }

        private KomunikatClass UpdateCompletedOrder(KomunikatClass komunikat, string clientId)
        {
            return SubiektGT.GetInstance.UpdateCompletedOrder(komunikat, clientId);
        }

        private KomunikatClass GetMagazinesAssignedToUser(string clientId)
        {
            SubiektIdentificationData currentSubiektIdentificationData = ConnectedCollectors.GetInstance().GetById(clientId).IdentificationData;
            string subiektUserName = currentSubiektIdentificationData.SubiektUserName;
            string subiektUserSurname = currentSubiektIdentificationData.SubiektUserSurname;

            return _subiektCPU.GetMagazinesAssignedToUser(subiektUserName, subiektUserSurname);
        }

        private KomunikatClass Identification(KomunikatClass komunikat, string clientId)
        {
            // Order matters here. The SQL connection and the SubiektCPU are set up before the
            // Subiekt GT instance starts, and the collector is registered only after a successful
            // start.
            SubiektIdentificationData identificationData = new GetSubiektIdentificationData().Do(komunikat, clientId);
            
            IfIdentificationDataFromCollectorAreUsedMakeConnectionToDatabase(identificationData);
          
            InitSubiektCPU();
            
            bool runSubiektGtInstanceSuccessfully = 
                SubiektGT.GetInstance.RunSubiektGtInstanceBasedOnIdentificationDataAndGetResponse(identificationData);

            if (runSubiektGtInstanceSuccessfully)
            {
                 DeviceProperties deviceProperties = new DevicePropertiesFromCommunique().Get(komunikat);
                 // The HandleNewConnectedCollector object is created only for its constructor and
                 // is not kept.
                 HandleNewConnectedCollector handleNewClient = new HandleNewConnectedCollector(identificationData, deviceProperties, clientId);
            }
         
            // The answer depends only on whether the instance started.
            return new ResponseForIdentificationRequest().Get(runSubiektGtInstanceSuccessfully);

        }

        private void IfIdentificationDataFromCollectorAreUsedMakeConnectionToDatabase(SubiektIdentificationData identificationData)
        {
            // When default identification data is configured, no connection is made here and the
            // collector's SQL fields go unused.
            if (!Parametry.UseDefaultIdentificationDataToRunSubiektInstance)
            {
                string connectionString = GetConnectionString(identificationData);
                SqlConnecter.Instancja.Connect(connectionString);
            }
        }

        /// <summary>
        /// Runs on every identification, whichever connection setting is in force.
        /// </summary>
        private void InitSubiektCPU()
        {
            _subiektCPU.SetSqlConnection();
        }

        private string GetConnectionString(SubiektIdentificationData identificationData)
        {
            System.Data.SqlClient.SqlConnectionStringBuilder sqlConnectionStringBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
            sqlConnectionStringBuilder.DataSource = identificationData.SqlServer;
            sqlConnectionStringBuilder.UserID = identificationData.SqlUserName;
            sqlConnectionStringBuilder.Password = identificationData.SqlUserPassword;
            // With IntegratedSecurity true, SQL Server uses Windows authentication and ignores
            // UserID and Password.
            sqlConnectionStringBuilder.IntegratedSecurity = identificationData.IntegratedSecurity;
            sqlConnectionStringBuilder.InitialCatalog = identificationData.Database;

            return sqlConnectionStringBuilder.ToString();
        }

        private KomunikatClass PrintDocument(KomunikatClass komunikat, string clientId)
        {
           return SubiektGT.GetInstance.PrintDocument(komunikat, clientId);
        }

        private KomunikatClass UtworzDokumentSubiekta(KomunikatClass komunikat, string clientId)
        {
            return SubiektGT.GetInstance.CreateDocument(komunikat, clientId);
        }

        private KomunikatClass DodajNowyTowar(KomunikatClass kom_nowy_towar, string clientId)
        {
          return SubiektGT.GetInstance.DodajNowyTowar(kom_nowy_towar, clientId);
        }

        #region Kod komunikacji z obserwerem

        public void AddObserver(IWatchingObject observer)
        {
            _obserwers.Add(observer);
        }

        public void DeleteObserver(IWatchingObject observer)
        {
            _obserwers.Remove(observer);
        }

        /// <summary>
        /// Calls each observer in turn on the caller's thread; an exception from one skips the rest
        /// and propagates out of Do.
        /// </summary>
        private void InformObserwers(Information information, object objectData)
        {
            foreach (IWatchingObject observer in _obserwers)
            {
                observer.Update(information, objectData);
            }
        }

        #endregion Kod komunikacji z obserwerem
    }
}
