using System;

namespace Klient.Klasy
{
    /// <summary>
    /// One document line loaded for completion. It holds the quantity completed so far (Ilosc) and
    /// the ordered quantity to complete (IloscKompletacja), and both progress strings are derived
    /// from these two values.
    /// </summary>
    public class Pozycja
    {
        /// <summary>
        /// Identyfikator unikalny pozycji wczytywanej do programu w celu kompletacji
        /// </summary>
        private Int64 id;
        /// <summary>
        /// Id dokumentu na którym dokonuje się kompletacji
        /// </summary>
        private int dokumentId;
        /// <summary>
        /// Id produktu na pozycji
        /// </summary>
        private int productId;
        /// <summary>
        /// Kod kreskowy produktu na pozycji
        /// </summary>
        private string kodKreskowy;
        /// <summary>
        /// Dodatkowe kody kreskowe przypisane do tego produktu
        /// Dodatkowe kody kreskowe są używane w programie tylko do wyswietlenia listy kodow kreskowych przypisanych do towaru, które widzi użytkownik
        /// </summary>
        private string dodatkoweKodyKreskowe;
        /// <summary>
        /// Nazwa produktu na pozycji
        /// </summary>
        private string nazwa;
        /// <summary>
        /// Cena netto na dokumencie
        /// </summary>
        private decimal cenaNetto;
        /// <summary>
        /// Cena brutto na dokumencie
        /// </summary>
        private decimal cenaBrutto;
        /// <summary>
        /// Ilosc skompletowana
        /// </summary>
        private decimal ilosc;
        /// <summary>
        /// Ilosc do skompletowania (zamowiona)
        /// </summary>
        private decimal iloscKompletacja;
        /// <summary>
        /// Numer pozycji na dokumencie 
        /// </summary>
        private int numberOnDocument;
        /// <summary>
        /// Pole pomocnicze numer 1
        /// </summary>
        private string pole01;
        /// <summary>
        /// Pole pomocnicze numer 2
        /// </summary>
        private string pole02;
        /// <summary>
        /// Rabat na pozycji
        /// </summary>
        private int rabat;
        /// <summary>
        /// Id pozycji wczytanej do programu
        /// </summary>
        private int idPozycjiKompletacja;
        /// <summary>
        /// Symbol produktu
        /// </summary>
        private string symbol;
        /// <summary>
        /// Data wystawienia dokumentu
        /// </summary>
        private DateTime data;
        /// <summary>
        /// Stan pozycji na dokumencie, sprawdzana wartosc pozwala okreslic czy dokument jest otwarty, czy zamkniety itp
        /// </summary>
        private int magazinState;
        /// <summary>
        /// Jednostka miary dodana na dokumencie
        /// </summary>
        private string measurmentUnitOnDoc;

        public Int64 Id
        {
            get { return id; }
            set { id = value; }
        }

        public int DokumentId
        {
            get { return dokumentId; }
            set { dokumentId = value; }
        }

        public int ProductId
        {
            get { return productId; }
            set { productId = value; }
        }

        public string Barcode
        {
            get { return kodKreskowy; }
            set { kodKreskowy = value; }
        }

        public string extraBarcodes
        {
            // Dodatkowe kody kreskowe sluza do wyswietlenia listy kodow kreskowych jaki otrzymal towar, zeby uzytkownik mogl porownac przypisane kody kreskowe
            get { return dodatkoweKodyKreskowe; }
            set { dodatkoweKodyKreskowe = value; }
        }

        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }

        public decimal CenaNetto
        {
            get { return cenaNetto; }
            set { cenaNetto = value; }
        }

        public decimal CenaBrutto
        {
            get { return cenaBrutto; }
            set { cenaBrutto = value; }
        }

        public decimal Ilosc
        {
            get { return ilosc; }
            set { ilosc = value; }
        }

        public decimal IloscKompletacja
        {
            get { return iloscKompletacja; }
            set { iloscKompletacja = value; }
        }

        /// <summary>
        ///  Zwraca informacje w postaci string o procentowej ilosci skompletowanej dla pozycji
        /// </summary>
        public string CompletionProgressInformPercent
        {
            get
            {
                decimal procent = 0;
                // A zero quantity to complete reports 0% instead of dividing by zero.
                if (IloscKompletacja != 0)
                {
                    // Completed (Ilosc) over ordered (IloscKompletacja): 3 completed of 4 gives
                    // 0.75 * 100 = 75, and 1 of 3 gives 33.33... before formatting.
                    procent = Ilosc / IloscKompletacja * 100;
                }
                // N2 rounds to two decimals and uses the current culture's separators, so 75
                // appears as "75.00%" or "75,00%".
                string procentString = string.Format("{0:N2}%", procent);

                return procentString;
            }
        }

        /// <summary>
        /// Zwraca informacje o ilosci jaka zostala skompletowana dla pozycji w postaci ilosc skompletowana/ilosc do skompletowania
        /// </summary>
        public string CompletionProgressInformQuantity
        {
            // The completed quantity comes first and the ordered quantity second, e.g. 3 completed
            // of 4 ordered gives "3/4". Decimals print with their stored scale, so 4.000 shows as
            // "4.000".
            get { return string.Format("{0}/{1}", Ilosc, IloscKompletacja); }
        }

        public int NumberOnDocument
        {
            get { return numberOnDocument; }
            set { numberOnDocument = value; }
        }

        public string Pole01
        {
            get { return pole01; }
            set { pole01 = value; }
        }

        public string Pole02
        {
            get { return pole02; }
            set { pole02 = value; }
        }

        public int Rabat
        {
            get { return rabat; }
            set { rabat = value; }
        }

        public int IdPozycjiKompletacja
        {
            get { return idPozycjiKompletacja; }
            set { idPozycjiKompletacja = value; }
        }

        public string Symbol
        {
            get { return symbol; }
            set { this.symbol = value; }
        }

        public DateTime Data
        {
            get { return data; }
            set { data = value; }
        }

        public int MagazinState
        {
            get { return magazinState; }
            set { magazinState = value; }
        }

        public string MeasurmentUnitOnDoc
        {
            get { return measurmentUnitOnDoc; }
            set { measurmentUnitOnDoc = value; }
        }

        /// <summary>
        /// Id, DokumentId, ProductId and NumberOnDocument start at -1, while IdPozycjiKompletacja
        /// starts at 0. Any check for an unset value must test the matching default. Strings start
        /// empty rather than null. Data defaults to the moment of construction, not to a document
        /// date.
        /// </summary>
        public Pozycja()
        {
            Id = -1;
            DokumentId = -1;
            ProductId = -1;
            Barcode = string.Empty;
            extraBarcodes = string.Empty;
            Nazwa = string.Empty;
            Pole01 = string.Empty;
            Pole02 = string.Empty;
            Symbol = string.Empty;
            Data = DateTime.Now;
            CenaBrutto = 0;
            CenaNetto = 0;
            Ilosc = 0;
            IloscKompletacja = 0;
            IdPozycjiKompletacja = 0;
            Rabat = 0;
            MagazinState = 0;
            MeasurmentUnitOnDoc = string.Empty;
            NumberOnDocument = -1;
        }
    }
}
