using System;


namespace PriraTro
{
    /// <summary>
    /// Klasa do obs³ugi komunikatów wysy³anuych do raportu.
    /// </summary>
   public class Komunikat
    {


        /// <summary>
        /// Komunikat na podtsawie typu
        /// </summary>
        public String Pobierz(RodzajLogu logtyp, String argument)
        {
            // A log type with no branch below returns this empty string.
            string Wynik = string.Empty;
            // The checks are separate ifs, not else-if. Each compares the same value, so at most
            // one branch matches unless two RodzajLogu members share a value, in which case the
            // later branch wins.
            if (logtyp == RodzajLogu.ClientConnected)
            {
                //uwarunkowanie 1 
                //Je¿eli wysy³any jest log o typie RodzajLogu.ClientConnected
                //to do zmiennej przypisz tekst o wartoœci "Po³¹czono klienta:" + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Połączono klienta: " + argument;
            }

            if (logtyp == RodzajLogu.ClientDisconnected)
            {
                //uwarunkowanie 2
                //Je¿eli wysy³any jest log o typie RodzajLogu.ClientDisconnected
                //to do zmiennej przypisz tekst o wartoœci "Roz³¹czono klienta: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Rozłączono klienta: " + argument;
            }

            if (logtyp == RodzajLogu.QueryRead)
            {
                //uwarunkowanie 3
                //Je¿eli wysy³any jest log o typie RodzajLogu.QueryRead
                //to do zmiennej przypisz tekst o wartoœci "Odebrano polecenie: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Odebrano polecenie: " + argument;
            }

            if (logtyp == RodzajLogu.QuerySent)
            {
                //uwarunkowanie 4
                //Je¿eli wysy³any jest log o typie RodzajLogu.QuerySent
                //to do zmiennej przypisz tekst o wartoœci "Wys³ano polecenie: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Wysłano polecenie: " + argument;
            }

            if (logtyp == RodzajLogu.ServerStarted)
            {
                //uwarunkowanie 5
                //Je¿eli wysy³any jest log o typie RodzajLogu.ServerStarted
                //to do zmiennej przypisz tekst o wartoœci "Uruchomiono serwer kolektorów: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Uruchomiono serwer kolektorów: " + argument;
            }

            if (logtyp == RodzajLogu.ServerStopped)
            {
                //uwarunkowanie 6
                //Je¿eli wysy³any jest log o typie RodzajLogu.ServerStopped
                //to do zmiennej przypisz tekst o wartoœci "Zatrzymano serwer kolektorów" + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Zatrzymano serwer kolektorów" + argument;
            }

            if (logtyp == RodzajLogu.SQLConnected)
            {
                //uwarunkowanie 7
                //Je¿eli wysy³any jest log o typie RodzajLogu.SQLConnected
                //to do zmiennej przypisz tekst o wartoœci "Po³¹czono z serwerem SQL: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Połączono z serwerem SQL: " + argument;
            }

            if (logtyp == RodzajLogu.SQLDisconnected)
            {
                //uwarunkowanie 8
                //Je¿eli wysy³any jest log o typie RodzajLogu.SQLDisconnected
                //to do zmiennej przypisz tekst o wartoœci "Roz³¹czono z serwerem SQL: "  + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Rozłączono z serwerem SQL: " + argument;
            }

            if (logtyp == RodzajLogu.SubiektStarted)
            {
                //uwarunkowanie 9
                //Je¿eli wysy³any jest log o typie RodzajLogu.SubiektStarted
                //to do zmiennej przypisz tekst o wartoœci "Uruchomiono Subiekta: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Uruchomiono Subiekta: " + argument;
            }

            if (logtyp == RodzajLogu.SubiektDokumentDone)
            {
                //uwarunkowanie 10
                //Je¿eli wysy³any jest log o typie RodzajLogu.SubiektDokumentDone
                //to do zmiennej przypisz tekst o wartoœci "Utworzono dokument:" za którym bêdzie liczba przekazana w metodzie w zmiennej o nazwie argument jako to numer dokumentu wstawiony do ci¹gu znaków

                Wynik = "Utworzono dokument: " + argument;
            }

            if (logtyp == RodzajLogu.ErrorQueryRead)
            {
                //uwarunkowanie 11
                //Je¿eli wysy³any jest log o typie RodzajLogu.ErrorQueryRead
                //to do zmiennej przypisz tekst o wartoœci "B³¹d odczytu polecenia: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Błąd odczytu polecenia: " + argument;
            }

            if (logtyp == RodzajLogu.ErrorQuerySend)
            {
                //uwarunkowanie 12
                //Je¿eli wysy³any jest log o typie RodzajLogu.ErrorQuerySend
                //to do zmiennej przypisz tekst o wartoœci "B³¹d wys³ania polecenia: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Błąd wysłania polecenia: " + argument;
            }

            if (logtyp == RodzajLogu.ErrorSQLConnect)
            {
                //uwarunkowanie 13
                //Je¿eli wysy³any jest log o typie RodzajLogu.ErrorSQLConnect
                //to do zmiennej przypisz tekst o wartoœci "B³¹d po³¹czenia z serwerem SQL: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Błąd połączenia z serwerem SQL: " + argument;
            }

            if (logtyp == RodzajLogu.ErrorStartServer)
            {
                //uwarunkowanie 14
                //Je¿eli wysy³any jest log o typie RodzajLogu.ErrorStartServer
                //to do zmiennej przypisz tekst o wartoœci "B³¹d uruchomienia serwera kolektorów: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Błąd uruchomienia serwera kolektorów: " + argument;
            }

            if (logtyp == RodzajLogu.ErrorSubiektStart)
            {
                //uwarunkowanie 15
                //Je¿eli wysy³any jest log o typie RodzajLogu.ErrorSubiektStart
                //to do zmiennej przypisz tekst o wartoœci "B³¹d uruchomienia Subiekta: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Błąd uruchomienia Subiekta: " + argument;
            }

            if (logtyp == RodzajLogu.ErrorSubiektDokument)
            {
                //uwarunkowanie 16
                //Je¿eli wysy³any jest log o typie RodzajLogu.ErrorSubiektDokument
                //to do zmiennej przypisz tekst o wartoœci "B³¹d przetworzenia dokumentu: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Błąd przetworzenia dokumentu: " + argument;
            }

            if (logtyp == RodzajLogu.ClientPingTimeout)
            {
                //uwarunkowanie 17
                //Je¿eli wysy³any jest log o typie RodzajLogu.ClientPingTimeout
                //to do zmiennej przypisz tekst o wartoœci "Roz³¹czono klienta [brak odpowiedzi]:  " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Rozłączono klienta [brak odpowiedzi]:  " + argument;
            }

            if (logtyp == RodzajLogu.ClientInactivityTimeout)
            {
                //uwarunkowanie 18
                //Je¿eli wysy³any jest log o typie RodzajLogu.ClientInactivityTimeout
                //to do zmiennej przypisz tekst o wartoœci "Roz³¹czono klienta [brak aktywnoœci]: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Rozłączono klienta [brak aktywności]: " + argument;
            }

            if (logtyp == RodzajLogu.DocumentPrintedSuccesfull)
            {
                //uwarunkowanie 19
                //Je¿eli wysy³any jest log o typie RodzajLogu.DocumentPrintedSuccesfull
                //to do zmiennej przypisz tekst o wartoœci "Wys³ano do drukarki dokument: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Wysłano do drukarki dokument: " + argument;
            }

            if (logtyp == RodzajLogu.DocumentPrintingError)
            {
                //uwarunkowanie 20
                //Je¿eli wysy³any jest log o typie RodzajLogu.DocumentPrintingError
                //to do zmiennej przypisz tekst o wartoœci "Wyst¹pi³ b³¹d przy próbie wydruku dokumentu: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Wystąpił błąd przy próbie wydruku dokumentu: " + argument;
            }

            if (logtyp == RodzajLogu.SubiektGtInstanceIsRunning)
            {
                //uwarunkowanie 21
                //Je¿eli wysy³any jest log o typie RodzajLogu.SubiektGtInstanceIsRunning
                //to do zmiennej przypisz tekst o wartoœci "Uruchomiono instancjê Subiekta GT, operator: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Uruchomiono instancję Subiekta GT, operator: " + argument;
            }

            if (logtyp == RodzajLogu.ErrorRunningSubiektGtInstance)
            {
                //uwarunkowanie 22
                //Je¿eli wysy³any jest log o typie RodzajLogu.ErrorRunningSubiektGtInstance
                //to do zmiennej przypisz tekst o wartoœci "Wyst¹pi³ b³¹d przy próbie uruchomienia instancji Subiekta GT: " + zawartoœæ zmiennej o nazwie argument przekazanej do metody

                Wynik = "Wystąpił błąd przy próbie uruchomienia instancji Subiekta GT: " + argument;
            }

            if (logtyp == RodzajLogu.InstallingProgramOnCollectorError)
            {
                Wynik = "Błąd instalacji na kolektorze: " + argument;
            }

            // The text is returned as built. The prefix and argument are not trimmed or
            // reformatted, so any spacing in the literals goes into the report unchanged.
            return Wynik;
        }
    }
}
