// Stand-in for Subiekt GT's Sfera automation (COM, namespace InsERT), the ERP host program that
// cannot be had on this machine. It holds only the members the server calls and keeps what they
// make in memory; it is not the maker's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace InsERT
{
    public enum ProduktEnum { gtaProduktSubiekt = 1 }

    public enum AutentykacjaEnum { gtaAutentykacjaWindows = 0, gtaAutentykacjaMieszana = 1 }

    public enum SubiektDokumentStatusEnum { gtaDokumentStatusCzesciowo = 7, gtaDokumentStatusZrealizowane = 8 }

    public enum SubiektDokumentEnum
    {
        sdCeP = -1, sdCeAP = -2, sdCeM = -3, sdCeE = -4, sdCeRW = -5, sdCeWZK = -6, sdCeZ = -7, sdCeAZ = -8,
        sdCeAPZ = -9, sdCePF = -25, sdCePRO = -27, sdCeWNK = -46,
        gtaSubiektDokumentPZ = -3, gtaSubiektDokumentWZ = -4, gtaSubiektDokumentMM = -27,
        dokZD = -7, dokZK = -8
    }

    public class GT
    {
        public ProduktEnum Produkt { get; set; }
        public string Baza { get; set; }
        public string Serwer { get; set; }
        public AutentykacjaEnum Autentykacja { get; set; }
        public string Uzytkownik { get; set; }
        public string UzytkownikHaslo { get; set; }
        public string Operator { get; set; }
        public string OperatorHaslo { get; set; }

        /// <summary>Starts a Subiekt for the operator; an operator without a name is refused.</summary>
        public object Uruchom(int dopasuj, int tryb)
        {
            if (string.IsNullOrEmpty(Operator) || Operator.Trim().Length == 0)
            {
                throw new Exception("Nie wskazano operatora.");
            }
            return new Subiekt();
        }
    }

    public class Dodatki
    {
        /// <summary>The password as Sfera expects it for OperatorHaslo.</summary>
        public string Szyfruj(string tekst)
        {
            return tekst ?? string.Empty;
        }
    }

    public class Subiekt
    {
        private readonly Dokumenty dokumenty = new Dokumenty();
        private readonly InwentaryzacjaManager inwentaryzacja = new InwentaryzacjaManager();

        public Subiekt()
        {
            MagazynId = 1;
        }

        public Dokumenty Dokumenty { get { return dokumenty; } }
        public InwentaryzacjaManager InwentaryzacjaManager { get { return inwentaryzacja; } }
        public TowaryManager TowaryManager { get { return new TowaryManager(); } }
        public Uzytkownicy Uzytkownicy { get { return new Uzytkownicy(); } }
        public object MagazynId { get; set; }
    }

    public class Dokumenty
    {
        internal static readonly List<SuDokument> Zapisane = new List<SuDokument>();

        public object Dodaj(SubiektDokumentEnum typ)
        {
            return new SuDokument(typ);
        }

        /// <summary>Loads a saved document by its id (int) or its full number (string).</summary>
        public object Wczytaj(object klucz)
        {
            lock (Zapisane)
            {
                foreach (SuDokument d in Zapisane)
                {
                    if ((klucz is int && (int)d.Identyfikator == (int)klucz) || (klucz is string && (string)d.NumerPelny == (string)klucz))
                    {
                        return d;
                    }
                }
            }
            throw new Exception("Nie znaleziono dokumentu " + klucz);
        }
    }

    public class SuDokument
    {
        private static int ostatniId;
        private readonly SuPozycje pozycje = new SuPozycje();

        internal SuDokument(SubiektDokumentEnum typ)
        {
            Typ = typ;
            NumerPelny = string.Empty;
            Identyfikator = 0;
        }

        public SubiektDokumentEnum Typ { get; private set; }
        public SuPozycje Pozycje { get { return pozycje; } }
        public object KategoriaId { get; set; }
        public object Podtytul { get; set; }
        public object MagazynNadawczyId { get; set; }
        public object MagazynOdbiorczyId { get; set; }
        public object Uwagi { get; set; }
        public object NumerOryginalny { get; set; }
        public object DataWystawienia { get; set; }
        public object DataOtrzymania { get; set; }
        public object KontrahentId { get; set; }
        public object OdbiorcaId { get; set; }
        public object Odebral { get; set; }
        public object NumerPelny { get; private set; }
        public object DoDokumentuNumerPelny { get; set; }
        public object Identyfikator { get; private set; }
        public object NaPodstawieId { get; private set; }
        public SubiektDokumentStatusEnum StatusDokumentu { get; set; }

        public void NaPodstawie(object identyfikator)
        {
            NaPodstawieId = identyfikator;
        }

        /// <summary>A first save gives the document its id and full number.</summary>
        public void Zapisz()
        {
            lock (Dokumenty.Zapisane)
            {
                if ((int)Identyfikator == 0)
                {
                    Identyfikator = ++ostatniId;
                    NumerPelny = Typ.ToString() + " " + Identyfikator + "/" + DateTime.Now.Year;
                    Dokumenty.Zapisane.Add(this);
                }
            }
        }

        public void Zamknij() { }

        public void Drukuj(bool zOknem) { }
    }

    public class SuPozycje : IEnumerable
    {
        private readonly List<SuPozycja> lista = new List<SuPozycja>();

        public object Dodaj(object towarSymbol)
        {
            SuPozycja pozycja = new SuPozycja(lista.Count + 1, towarSymbol.ToString());
            lista.Add(pozycja);
            return pozycja;
        }

        public IEnumerator GetEnumerator()
        {
            return lista.GetEnumerator();
        }
    }

    public class SuPozycja
    {
        private decimal iloscJm;

        internal SuPozycja(int lp, string towarSymbol)
        {
            Lp = lp;
            TowarSymbol = towarSymbol;
            CenaNettoPoRabacie = 0m;
        }

        public object Lp { get; private set; }
        public object TowarSymbol { get; private set; }
        public object Ilosc { get { return iloscJm; } }
        public object IloscJm { get { return iloscJm; } set { iloscJm = Convert.ToDecimal(value); } }
        public object Jm { get; set; }
        public object CenaNettoPoRabacie { get; set; }
        public object CenaBruttoPoRabacie { get; set; }
        public object CenaNettoPrzedRabatem { get; set; }
        public object CenaBruttoPrzedRabatem { get; set; }
        public object RabatProcent { get; set; }
    }

    public class InwentaryzacjaManager
    {
        private static readonly List<IWcDokument> zapisane = new List<IWcDokument>();

        public IWcDokument Dodaj(string data)
        {
            return new IWcDokument(zapisane);
        }

        public object Wczytaj(object klucz)
        {
            lock (zapisane)
            {
                foreach (IWcDokument d in zapisane)
                {
                    if ((klucz is int && (int)d.Identyfikator == (int)klucz) || (klucz is string && (string)d.NumerPelny == (string)klucz))
                    {
                        return d;
                    }
                }
            }
            throw new Exception("Nie znaleziono inwentaryzacji " + klucz);
        }
    }

    public class IWcDokument
    {
        private readonly List<IWcDokument> zapisane;
        private readonly IWcPozycje pozycje = new IWcPozycje();

        internal IWcDokument(List<IWcDokument> zapisane)
        {
            this.zapisane = zapisane;
            Identyfikator = 0;
            NumerPelny = string.Empty;
        }

        public object Uwagi { get; set; }
        public IWcPozycje Pozycje { get { return pozycje; } }
        public object Identyfikator { get; private set; }
        public object NumerPelny { get; private set; }

        public void Zapisz()
        {
            lock (zapisane)
            {
                if ((int)Identyfikator == 0)
                {
                    zapisane.Add(this);
                    Identyfikator = zapisane.Count;
                    NumerPelny = "IW " + Identyfikator + "/" + DateTime.Now.Year;
                }
            }
        }

        public void Zamknij() { }

        public void Drukuj(bool zOknem) { }
    }

    public class IWcPozycje
    {
        private readonly List<IWcPozycja> lista = new List<IWcPozycja>();

        public object Dodaj(object towarSymbol)
        {
            IWcPozycja pozycja = new IWcPozycja { TowarSymbol = towarSymbol.ToString() };
            lista.Add(pozycja);
            return pozycja;
        }
    }

    public class IWcPozycja
    {
        public string TowarSymbol { get; set; }
        public object StanFaktyczny { get; set; }
    }

    public class TowaryManager
    {
        public Towar DodajTowar()
        {
            return new Towar();
        }
    }

    public class Towar
    {
        private readonly KodyKreskowe kody = new KodyKreskowe();

        public object Symbol { get; set; }
        public object Nazwa { get; set; }
        public object PKWiU { get; set; }
        public KodyKreskowe KodyKreskowe { get { return kody; } }
        public object CenaKartotekowa { get; set; }
        public object GrupaId { get; set; }
        public object SprzedazVatId { get; set; }

        public void Zapisz()
        {
            if (Symbol == null || Symbol.ToString() == string.Empty)
            {
                throw new Exception("Symbol towaru jest wymagany.");
            }
        }
    }

    public class KodyKreskowe
    {
        public object Podstawowy { get; set; }
    }

    public class Uzytkownicy
    {
        public object Wczytaj(object id)
        {
            throw new Exception("Nie znaleziono użytkownika " + id);
        }
    }

    public class Uzytkownik
    {
        public object Imie { get; set; }
        public object Nazwisko { get; set; }
    }
}
