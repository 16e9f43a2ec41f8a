/*
 * One shared instance, reached through GetInstance, turns incoming KomunikatClass messages into
 * Subiekt GT actions and builds the KomunikatClass replies. Each action fetches a Subiekt instance
 * for the caller's clientId and hands the work to SubiektDocument, SubiektOrder or the instance's
 * TowaryManager. It then maps the outcome to reply fields, passing error texts through
 * MessageFromSferaSubiektGT. Observers registered here receive printing outcomes and are handed on
 * to the RunningSubiektGtBasedOnIdentificationData runner. OdczytajUstawienia fills
 * SferaListaBledow from an XML file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace PriraTro
{
    public class SubiektGT : IObserverObject
    {
        private static SubiektGT _subiektGtInstance;
        private DataTable sferaListaBledow;
        private bool isSubiektRun;

        private SubiektGT()
        {
            SferaListaBledow = new DataTable();
        }

        /// <summary>
        /// The instance is created on the first read and reused by every later read; the private
        /// constructor blocks any other creation.
        /// </summary>
        public static SubiektGT GetInstance
        {
            get
            {
                if (_subiektGtInstance == null)
                {
                    _subiektGtInstance = new SubiektGT();
                }
                return _subiektGtInstance;
            }
        }

        public DataTable SferaListaBledow
        {
            get { return sferaListaBledow; }
            set { sferaListaBledow = value; }
        }

        public bool IsSubiektRun
        {
            get { return isSubiektRun; }
            set { isSubiektRun = value; }
        }

        /// <summary>
        /// Loads ContentFiles\SferaListaBledow.xml under the application's startup folder into
        /// SferaListaBledow. Any exception, such as a missing or malformed file, is swallowed and
        /// reported only as false.
        /// </summary>
        public bool OdczytajUstawienia()
        {
            bool retval = true;
            try
            {
                SferaListaBledow.ReadXml(Application.StartupPath + "\\ContentFiles\\SferaListaBledow.xml");
            }
            catch
            {
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// A fresh runner is built on every call and given the observers registered at that moment,
        /// so its notifications reach the same listeners; observers added later never reach it. The
        /// runner's result is both stored in IsSubiektRun and returned.
        /// </summary>
        public bool RunSubiektGtInstanceBasedOnIdentificationDataAndGetResponse(PriraTro.Identification.SubiektIdentificationData identificationData)
        {
            RunningSubiektGtBasedOnIdentificationData running = new RunningSubiektGtBasedOnIdentificationData();
            foreach (IWatchingObject observer in _obserwers)
            {
                running.AddObserver(observer);
            }
            return IsSubiektRun = running.Run(identificationData);
        }

        /// <summary>
        /// Notifies each registered observer synchronously, in the order they were added.
        /// </summary>
        private void InformObserwers(Information information, object objectData)
        {
            foreach (IWatchingObject observer in _obserwers)
            {
                observer.Update(information, objectData);
            }
        }

        #region Implementacja wzorca projektowego OBSERWATOR
        List<IWatchingObject> _obserwers = new List<IWatchingObject>();

        public void AddObserver(IWatchingObject observer)
        {
            _obserwers.Add(observer);
        }

        public void DeleteObserver(IWatchingObject observer)
        {
            _obserwers.Remove(observer);
        }
        #endregion

        /// <summary>
        /// Pole09 carries the outcome: '1' only after a document was created, otherwise '0'. On
        /// success ValueString holds the new document's FullNumber; on failure ValueString is empty
        /// and Pole10 holds the translated error. Without an instance, the method returns early
        /// with the initial reply plus a fixed Pole10 message.
        /// </summary>
        public KomunikatClass CreateDocument(KomunikatClass komunikat, string clientId)
        {
            KomunikatClass response = InitResponseCreateSubiektDocument(komunikat);
            InsERT.Subiekt subiekt = GetSubiektInstance(clientId);

            if (subiekt == null)
            {
                response.Pole10 = "Błąd uruchomienia instancji Subiekta GT";
                return response;
            }

            SubiektDocument document = new SubiektDocument(subiekt);
            document.Create(komunikat);
            if (!document.IsError)
            {
                response.ValueString = document.FullNumber;
                response.Pole09 = "1";
            }
            else
            {
                response.Pole09 = "0";
                response.ValueString = string.Empty;
                response.Pole10 = new MessageFromSferaSubiektGT().Get(document.Error);
            }
            return response;
        }

        /// <summary>
        /// A new SubiektInstanceAssignedToCollector is built on each call; callers that check treat
        /// a null result as failure to obtain an instance.
        /// </summary>
        private InsERT.Subiekt GetSubiektInstance(string clientId)
        {
            return new PriraTro.BusinessClasses.SubiektInstanceAssignedToCollector().Get(clientId);
        }

        /// <summary>
        /// Pole09 starts at '0', so an early return reads as failure, and ValueInt is copied from
        /// the request.
        /// </summary>
        private KomunikatClass InitResponseCreateSubiektDocument(KomunikatClass komunikat)
        {
            KomunikatClass response = new KomunikatClass(RodzajTabeli.Dokument);
            response.Pole09 = "0";
            response.KomunikatTyp = RodzajKomunikatu.answer;
            response.KomunikatKomenda = Komenda.DokumentPozycje;
            response.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            response.ValueInt = komunikat.ValueInt;
            response.ValueString = string.Empty;
            return response;
        }

        /// <summary>
        /// SetNumber is called before Print, both with the same message. The reply uses
        /// RodzajTabeli.Pusta, with a title in Pole01 and text in Pole02. Observers receive
        /// DocumentPrintingError with the error, or DocumentPrintedSuccesfull with the document's
        /// FullNumber.
        /// </summary>
        public KomunikatClass PrintDocument(KomunikatClass komunikat, string clientId)
        {
            InsERT.Subiekt subiekt = GetSubiektInstance(clientId);
            SubiektDocument document = new SubiektDocument(subiekt);
            document.SetNumber(komunikat);
            document.Print(komunikat);

            KomunikatClass response = new KomunikatClass(RodzajTabeli.Pusta);
            if (document.IsError)
            {
                response.Pole01 = "Błąd";
                response.Pole02 = "Wystąpił błąd przy próbie wydruku dokumentu.";
                InformObserwers(Information.DocumentPrintingError, document.Error);
            }
            else
            {
                response.Pole01 = "Informacja";
                response.Pole02 = "Dokument wysłany do drukarki.";
                InformObserwers(Information.DocumentPrintedSuccesfull, document.FullNumber);
            }
            return response;
        }

        /// <summary>
        /// ValueInt 1 means the product was saved; -1 with Pole10 text means failure. Pole02 maps
        /// to Symbol, Pole03 to Nazwa, Pole01 to KodyKreskowe.Podstawowy, Pole08 to PKWiU, Pole04
        /// to CenaKartotekowa, Pole06 to GrupaId and Pole07 to SprzedazVatId.
        /// </summary>
        public KomunikatClass DodajNowyTowar(KomunikatClass kom_nowy_towar, string clientId)
        {
            KomunikatClass response = new KomunikatClass(RodzajTabeli.Towar);
            response.Pole10 = string.Empty;
            response.KomunikatKomenda = Komenda.DodanieNowegoTowaru;
            response.KomunikatTyp = RodzajKomunikatu.answer;
            response.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            response.ValueInt = -1;
            response.ValueString = string.Empty;

            InsERT.Subiekt subiekt = GetSubiektInstance(clientId);
            if (subiekt == null)
            {
                response.Pole10 = "Błąd uruchomienia instancji Subiekta GT";
                return response;
            }

            try
            {
                InsERT.Towar towar = subiekt.TowaryManager.DodajTowar();
                towar.Symbol = kom_nowy_towar.Pole02;
                towar.Nazwa = kom_nowy_towar.Pole03;
                towar.KodyKreskowe.Podstawowy = kom_nowy_towar.Pole01;
                towar.PKWiU = kom_nowy_towar.Pole08;
                // decimal.Parse uses the current culture; if that fails, the text is retried with
                // every '.' turned into ','. Under a culture with a comma separator, '12.50' fails
                // first and '12,50' then parses to 12.50. If both attempts fail, the price stays
                // as the new product had it and saving still goes on.
                try
                {
                    towar.CenaKartotekowa = decimal.Parse(kom_nowy_towar.Pole04);
                }
                catch
                {
                    try
                    {
                        towar.CenaKartotekowa = decimal.Parse(kom_nowy_towar.Pole04.Replace(".", ","));
                    }
                    catch
                    {
                    }
                }
                // A non-numeric Pole06 or Pole07 throws here, before Zapisz, so the product is not
                // saved and the outer catch sets ValueInt back to -1.
                towar.GrupaId = int.Parse(kom_nowy_towar.Pole06);
                towar.SprzedazVatId = int.Parse(kom_nowy_towar.Pole07);
                towar.Zapisz();
                response.ValueInt = 1;
                response.Pole10 = string.Empty;
            }
            catch (Exception ex)
            {
                response.ValueInt = -1;
                response.Pole10 = new MessageFromSferaSubiektGT().Get(ex.Message);
            }
            return response;
        }

        /// <summary>
        /// Realises the order through SubiektOrder.RealiseAs and replies via
        /// GetResponseForActionWithCompletedOrder. Without an instance, it replies with isError
        /// true and a fixed message, which is then also passed through MessageFromSferaSubiektGT.
        /// </summary>
        public KomunikatClass RealiseCompletedOrder(KomunikatClass communique, string clientId)
        {
            KomunikatClass response = null;
            InsERT.Subiekt subiekt = GetSubiektInstance(clientId);
            if (subiekt != null)
            {
                PriraTro.Subiekt.SubiektOrder order = new PriraTro.Subiekt.SubiektOrder(subiekt, communique);
                order.RealiseAs();
                response = GetResponseForActionWithCompletedOrder(communique, order.IsError, order.Message);
            }
            else
            {
                response = GetResponseForActionWithCompletedOrder(communique, true, "Nie udało sie otworzyć instancji programu Subiekt GT");
            }
            return response;
        }

        /// <summary>
        /// Same flow as RealiseCompletedOrder, but calls SubiektOrder.Update instead of RealiseAs.
        /// </summary>
        public KomunikatClass UpdateCompletedOrder(KomunikatClass communique, string clientId)
        {
            KomunikatClass response = null;
            InsERT.Subiekt subiekt = GetSubiektInstance(clientId);
            if (subiekt != null)
            {
                PriraTro.Subiekt.SubiektOrder order = new PriraTro.Subiekt.SubiektOrder(subiekt, communique);
                order.Update();
                response = GetResponseForActionWithCompletedOrder(communique, order.IsError, order.Message);
            }
            else
            {
                response = GetResponseForActionWithCompletedOrder(communique, true, "Nie udało sie otworzyć instancji programu Subiekt GT");
            }
            return response;
        }

        /// <summary>
        /// Builds the reply for both order actions: Pole01 gets 'Błąd' or 'Informacja', and Pole02
        /// gets the text. The text is translated through MessageFromSferaSubiektGT only on error
        /// and copied verbatim on success. KomunikatKomenda and ValueInt come from the request, so
        /// the reply names the command it answers.
        /// </summary>
        private KomunikatClass GetResponseForActionWithCompletedOrder(KomunikatClass komunikat, bool isError, string message)
        {
            string title = string.Empty;
            string text = string.Empty;
            if (isError)
            {
                title = "Błąd";
                text = new MessageFromSferaSubiektGT().Get(message);
            }
            else
            {
                title = "Informacja";
                text = message;
            }

            KomunikatClass response = new KomunikatClass(RodzajTabeli.Dokument);
            response.KomunikatTyp = RodzajKomunikatu.answer;
            response.KomunikatKomenda = komunikat.KomunikatKomenda;
            response.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            response.ValueInt = komunikat.ValueInt;
            response.ValueString = string.Empty;
            response.Pole01 = title;
            response.Pole02 = text;
            return response;
        }
    }
}
