// Stand-in for Subiekt GT's Sfera automation (COM, namespace InsERT), the ERP host program that
// cannot be had on this machine. It holds only the members the server calls and keeps its data in
// the Subiekt database it is started for (the SQL Server stand-in's demo database), so what it
// saves shows up in the server's later queries. It is not the maker's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace InsERT
{
    /// <summary>
    /// Imitates Subiekt GT's Sfera automation objects on top of a SQL Server database. GT.Uruchom
    /// builds a connection string, looks up the operator in pd_Uzytkownik and returns a Subiekt
    /// object bound to that operator's warehouse. Its managers create or load documents,
    /// stocktakings, products and users, all read from and written to the tables the server itself
    /// queries. Saving a new document takes the next id and numbers it "symbol N/year". Saving one
    /// made from another also marks the source as realised or partly realised by comparing
    /// quantities per position.
    /// </summary>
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

    /// <summary>Errors as Sfera reports them: a text and an HRESULT the server's error list knows.</summary>
    internal static class Blad
    {
        public const int Operator = unchecked((int)0x80040001), Dokument = unchecked((int)0x80040002), Towar = unchecked((int)0x80040003),
            TowarIstnieje = unchecked((int)0x80040004), Magazyn = unchecked((int)0x80040005), Uzytkownik = unchecked((int)0x80040006);

        public static COMException Nowy(string tekst, int kod)
        {
            return new COMException(tekst + " (Exception from HRESULT: 0x" + kod.ToString("X8") + ")", kod);
        }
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

        /// <summary>Starts Subiekt on the database for the operator ("Surname Name") with its password.</summary>
        public object Uruchom(int dopasuj, int tryb)
        {
            // The dopasuj and tryb arguments are ignored in this stub, while Sfera's Uruchom takes
            // them into account when starting Subiekt.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = Serwer;
            builder.InitialCatalog = Baza;
            builder.IntegratedSecurity = Autentykacja == AutentykacjaEnum.gtaAutentykacjaWindows;
            if (!builder.IntegratedSecurity)
            {
                builder.UserID = Uzytkownik;
                builder.Password = UzytkownikHaslo;
            }
            BazaSubiekta baza = new BazaSubiekta(builder.ConnectionString);
            DataRow uzytkownik = baza.Wiersz("SELECT uz_Id, uz_IdMagazynu, uz_Haslo FROM pd_Uzytkownik WHERE uz_Nazwisko + ' ' + uz_Imie = @operator",
                "@operator", Operator);
            if (uzytkownik == null || Convert.ToString(uzytkownik["uz_Haslo"]) != (OperatorHaslo ?? string.Empty))
            {
                throw Blad.Nowy("Nieprawidłowy operator lub hasło operatora", Blad.Operator);
            }
            return new Subiekt(baza, Convert.ToInt32(uzytkownik["uz_IdMagazynu"]));
        }
    }

    public class Dodatki
    {
        /// <summary>The operator's password in the form GT.OperatorHaslo takes it.</summary>
        public string Szyfruj(string tekst)
        {
            // This stub gives the text back unchanged, with null turned into an empty string,
            // unlike Sfera, where Szyfruj returns an encrypted form of the password.
            return tekst ?? string.Empty;
        }
    }

    /// <summary>The Subiekt database: each call opens a pooled connection of its own.</summary>
    internal class BazaSubiekta
    {
        private readonly string _connectionString;

        public BazaSubiekta(string connectionString)
        {
            _connectionString = connectionString;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
            }
        }

        private SqlCommand Polecenie(SqlConnection connection, string sql, object[] parametry)
        {
            SqlCommand command = new SqlCommand(sql, connection);
            for (int i = 0; i + 1 < parametry.Length; i += 2)
            {
                command.Parameters.AddWithValue((string)parametry[i], parametry[i + 1] ?? DBNull.Value);
            }
            return command;
        }

        public DataTable Tabela(string sql, params object[] parametry)
        {
            using (SqlConnection connection = new SqlConnection(_connectionString))
            {
                connection.Open();
                DataTable table = new DataTable();
                using (SqlDataReader reader = Polecenie(connection, sql, parametry).ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            }
        }

        public DataRow Wiersz(string sql, params object[] parametry)
        {
            DataTable table = Tabela(sql, parametry);
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }

        public object Wartosc(string sql, params object[] parametry)
        {
            DataRow row = Wiersz(sql, parametry);
            return row == null ? null : row[0];
        }

        public void Wykonaj(string sql, params object[] parametry)
        {
            using (SqlConnection connection = new SqlConnection(_connectionString))
            {
                connection.Open();
                Polecenie(connection, sql, parametry).ExecuteNonQuery();
            }
        }

        /// <summary>The next free id of a table's key column.</summary>
        public int NoweId(string tabela, string kolumna)
        {
            object max = Wartosc("SELECT MAX(" + kolumna + ") FROM " + tabela);
            return max == null || max is DBNull ? 1 : Convert.ToInt32(max) + 1;
        }
    }

    public class Subiekt
    {
        internal readonly BazaSubiekta Baza;
        private readonly int _magazynOperatora;
        private int _magazynId;

        internal Subiekt(BazaSubiekta baza, int magazynOperatora)
        {
            Baza = baza;
            _magazynOperatora = magazynOperatora;
            _magazynId = magazynOperatora != 0 ? magazynOperatora : Convert.ToInt32(baza.Wartosc("SELECT MIN(mag_Id) FROM sl_Magazyn"));
        }

        public Dokumenty Dokumenty { get { return new Dokumenty(this); } }
        public InwentaryzacjaManager InwentaryzacjaManager { get { return new InwentaryzacjaManager(this); } }
        public TowaryManager TowaryManager { get { return new TowaryManager(this); } }
        public Uzytkownicy Uzytkownicy { get { return new Uzytkownicy(this); } }

        /// <summary>The warehouse documents are made in; an operator bound to one warehouse may not change it.</summary>
        public object MagazynId
        {
            get { return _magazynId; }
            set
            {
                int magazyn = Convert.ToInt32(value);
                if ((_magazynOperatora != 0 && _magazynOperatora != magazyn)
                    || Baza.Wiersz("SELECT mag_Id FROM sl_Magazyn WHERE mag_Id = @id", "@id", magazyn) == null)
                {
                    throw Blad.Nowy("Brak uprawnień do magazynu " + magazyn, Blad.Magazyn);
                }
                _magazynId = magazyn;
            }
        }
    }

    public class Dokumenty
    {
        private readonly Subiekt _subiekt;

        internal Dokumenty(Subiekt subiekt)
        {
            _subiekt = subiekt;
        }

        public object Dodaj(SubiektDokumentEnum typ)
        {
            return new SuDokument(_subiekt, typ);
        }

        /// <summary>A saved document by its id (int) or its full number (string).</summary>
        public object Wczytaj(object klucz)
        {
            DataRow naglowek = klucz is string
                ? _subiekt.Baza.Wiersz("SELECT * FROM dok__Dokument WHERE dok_NrPelny = @nr", "@nr", klucz)
                : _subiekt.Baza.Wiersz("SELECT * FROM dok__Dokument WHERE dok_Id = @id", "@id", Convert.ToInt32(klucz));
            if (naglowek == null)
            {
                throw Blad.Nowy("Nie znaleziono dokumentu " + klucz, Blad.Dokument);
            }
            return new SuDokument(_subiekt, naglowek);
        }
    }

    public class SuDokument
    {
        private static readonly Dictionary<int, int> TypyDokumentow = new Dictionary<int, int>
        {
            { -1, 1 }, { -2, 2 }, { -3, 10 }, { -4, 11 }, { -5, 12 }, { -6, 13 }, { -7, 15 }, { -8, 16 }, { -9, 21 },
            { -25, 52 }, { -27, 9 }, { -45, 11 }, { -46, 111 }
        };
        private static readonly Dictionary<int, string> Symbole = new Dictionary<int, string>
        {
            { 1, "FZ" }, { 2, "FS" }, { 9, "MM" }, { 10, "PZ" }, { 11, "WZ" }, { 12, "PW" }, { 13, "RW" }, { 15, "ZD" },
            { 16, "ZK" }, { 21, "PA" }, { 52, "IW" }, { 111, "WNK" }
        };

        internal readonly Subiekt Subiekt;
        private readonly SuPozycje _pozycje;
        private int _id;
        private readonly int _typ;
        private readonly int _podtyp;
        private object _naPodstawie;

        internal SuDokument(Subiekt subiekt, SubiektDokumentEnum typ)
        {
            Subiekt = subiekt;
            int kod = (int)typ;
            if (!TypyDokumentow.ContainsKey(kod))
            {
                throw Blad.Nowy("Nieobsługiwany typ dokumentu " + kod, Blad.Dokument);
            }
            _typ = TypyDokumentow[kod];
            _podtyp = kod == -45 ? 1 : 0;
            _pozycje = new SuPozycje(this);
            NumerPelny = string.Empty;
            MagazynNadawczyId = subiekt.MagazynId;
            DataWystawienia = DateTime.Now;
            StatusDokumentu = 0;
        }

        internal SuDokument(Subiekt subiekt, DataRow naglowek)
        {
            Subiekt = subiekt;
            _id = Convert.ToInt32(naglowek["dok_Id"]);
            _typ = Convert.ToInt32(naglowek["dok_Typ"]);
            _podtyp = naglowek["dok_Podtyp"] is DBNull ? 0 : Convert.ToInt32(naglowek["dok_Podtyp"]);
            NumerPelny = naglowek["dok_NrPelny"].ToString();
            NumerOryginalny = naglowek["dok_NrPelnyOryg"];
            MagazynNadawczyId = naglowek["dok_MagId"];
            MagazynOdbiorczyId = naglowek["dok_MagDocelowyId"];
            DataWystawienia = naglowek["dok_DataWyst"];
            DataOtrzymania = naglowek["dok_DataOtrzym"];
            StatusDokumentu = (SubiektDokumentStatusEnum)Convert.ToInt32(naglowek["dok_Status"]);
            KontrahentId = naglowek["dok_PlatnikId"];
            OdbiorcaId = naglowek["dok_OdbiorcaId"];
            KategoriaId = naglowek["dok_KatId"];
            Podtytul = naglowek["dok_Podtytul"];
            Uwagi = naglowek["dok_Uwagi"];
            Odebral = naglowek["dok_Odebral"];
            DoDokumentuNumerPelny = naglowek["dok_DoDokNrPelny"];
            _naPodstawie = naglowek["dok_DoDokId"];
            _pozycje = new SuPozycje(this);
            foreach (DataRow pozycja in subiekt.Baza.Tabela("SELECT ob_Id, ob_DokHanLp, tw_Symbol, ob_TowId, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_CenaBrutto, ob_Rabat "
                + "FROM dok_Pozycja INNER JOIN tw__Towar ON ob_TowId = tw_Id WHERE ob_DokHanId = @id ORDER BY ob_DokHanLp", "@id", _id).Rows)
            {
                _pozycje.Wczytana(new SuPozycja(pozycja));
            }
        }

        internal int Typ { get { return _typ; } }
        public SuPozycje Pozycje { get { return _pozycje; } }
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
        public object Identyfikator { get { return _id; } }
        public SubiektDokumentStatusEnum StatusDokumentu { get; set; }

        /// <summary>Makes this document from another one: its contractor and its positions.</summary>
        public void NaPodstawie(object identyfikator)
        {
            SuDokument zrodlo = (SuDokument)Subiekt.Dokumenty.Wczytaj(Convert.ToInt32(identyfikator));
            _naPodstawie = zrodlo._id;
            KontrahentId = zrodlo.KontrahentId;
            OdbiorcaId = zrodlo.OdbiorcaId;
            foreach (SuPozycja pozycja in zrodlo.Pozycje)
            {
                _pozycje.Skopiowana(pozycja);
            }
        }

        /// <summary>
        /// Saves the document; a new one gets its id and full number. A document made from another
        /// one marks the other as realised, or partly realised when it covers less.
        /// </summary>
        public void Zapisz()
        {
            BazaSubiekta baza = Subiekt.Baza;
            if (_id == 0)
            {
                _id = baza.NoweId("dok__Dokument", "dok_Id");
                string symbol = _podtyp == 1 ? "WZv" : Symbole[_typ];
                string rok = Convert.ToDateTime(DataWystawienia).Year.ToString();
                int numer = Convert.ToInt32(baza.Wartosc("SELECT COUNT(*) FROM dok__Dokument WHERE dok_NrPelny LIKE @wzor", "@wzor", symbol + " %/" + rok)) + 1;
                NumerPelny = symbol + " " + numer + "/" + rok;
                baza.Wykonaj("INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Podtyp, dok_NrPelny, dok_Status) VALUES (@id, @typ, @podtyp, @nr, 0)",
                    "@id", _id, "@typ", _typ, "@podtyp", _podtyp, "@nr", NumerPelny);
            }
            baza.Wykonaj("UPDATE dok__Dokument SET dok_NrPelnyOryg = @oryg, dok_MagId = @mag, dok_MagDocelowyId = @magDoc, dok_DataWyst = @wyst, "
                + "dok_DataOtrzym = @otrz, dok_Status = @status, dok_PlatnikId = @platnik, dok_OdbiorcaId = @odbiorca, dok_KatId = @kat, "
                + "dok_Podtytul = @podtytul, dok_Uwagi = @uwagi, dok_Odebral = @odebral, dok_DoDokNrPelny = @doDok, dok_DoDokId = @doDokId WHERE dok_Id = @id",
                "@oryg", NumerOryginalny, "@mag", MagazynNadawczyId, "@magDoc", MagazynOdbiorczyId, "@wyst", DataWystawienia,
                "@otrz", DataOtrzymania, "@status", (int)StatusDokumentu, "@platnik", KontrahentId, "@odbiorca", OdbiorcaId,
                "@kat", KategoriaId, "@podtytul", Podtytul, "@uwagi", Uwagi, "@odebral", Odebral, "@doDok", DoDokumentuNumerPelny,
                "@doDokId", _naPodstawie, "@id", _id);
            foreach (SuPozycja pozycja in _pozycje)
            {
                pozycja.Zapisz(baza, _id);
            }
            if (_naPodstawie != null && !(_naPodstawie is DBNull))
            {
                object brakujace = baza.Wartosc("SELECT COUNT(*) FROM dok_Pozycja z WHERE z.ob_DokHanId = @zrodlo AND z.ob_Ilosc > "
                    + "(SELECT ifnull(SUM(p.ob_Ilosc), 0) FROM dok_Pozycja p INNER JOIN dok__Dokument d ON p.ob_DokHanId = d.dok_Id "
                    + "WHERE d.dok_DoDokId = @zrodlo AND p.ob_DokHanLp = z.ob_DokHanLp)", "@zrodlo", _naPodstawie);
                SubiektDokumentStatusEnum status = Convert.ToInt32(brakujace) == 0
                    ? SubiektDokumentStatusEnum.gtaDokumentStatusZrealizowane : SubiektDokumentStatusEnum.gtaDokumentStatusCzesciowo;
                baza.Wykonaj("UPDATE dok__Dokument SET dok_Status = @status WHERE dok_Id = @id", "@status", (int)status, "@id", _naPodstawie);
            }
        }

        /// <summary>
        /// The body is empty in this stub, whereas Sfera's Zamknij closes the document object.
        /// </summary>
        public void Zamknij() { }

        /// <summary>Prints the document: a plain text printout in the Wydruki folder beside the program.</summary>
        public void Drukuj(bool zOknemDialogowym)
        {
            // The zOknemDialogowym flag is ignored, and no printer is used. This stub writes a
            // text file under Wydruki, while Sfera prints the document, showing a print dialog
            // when the flag asks for one.
            if (_id == 0)
            {
                throw Blad.Nowy("Dokument nie jest zapisany", Blad.Dokument);
            }
            StringBuilder wydruk = new StringBuilder();
            wydruk.AppendLine(NumerPelny.ToString());
            wydruk.AppendLine("Data wystawienia: " + Convert.ToDateTime(DataWystawienia).ToString("yyyy-MM-dd"));
            wydruk.AppendLine("Magazyn: " + MagazynNadawczyId + "   Kontrahent: " + KontrahentId);
            if (Convert.ToString(Podtytul) != string.Empty) wydruk.AppendLine("Podtytuł: " + Podtytul);
            wydruk.AppendLine("Lp  Symbol                Ilość  Jm      Cena netto");
            foreach (SuPozycja pozycja in _pozycje)
            {
                wydruk.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0,-3} {1,-20} {2,6:0.###}  {3,-6} {4,10:0.00}",
                    pozycja.Lp, pozycja.TowarSymbol, pozycja.IloscJm, pozycja.Jm, pozycja.CenaNettoPoRabacie));
            }
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Wydruki");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, NumerPelny.ToString().Replace('/', '_').Replace(' ', '_') + ".txt"), wydruk.ToString());
        }
    }

    public class SuPozycje : IEnumerable
    {
        private readonly SuDokument _dokument;
        private readonly List<SuPozycja> _lista = new List<SuPozycja>();

        internal SuPozycje(SuDokument dokument)
        {
            _dokument = dokument;
        }

        internal void Wczytana(SuPozycja pozycja)
        {
            _lista.Add(pozycja);
        }

        internal void Skopiowana(SuPozycja zrodlo)
        {
            _lista.Add(new SuPozycja(zrodlo));
        }

        /// <summary>A new position of the product with this symbol, at the price level of the document's kind.</summary>
        public object Dodaj(object towarSymbol)
        {
            BazaSubiekta baza = _dokument.Subiekt.Baza;
            DataRow towar = baza.Wiersz("SELECT tw_Id, tw_Symbol, tw_JednMiary FROM tw__Towar WHERE tw_Symbol = @symbol", "@symbol", Convert.ToString(towarSymbol));
            if (towar == null)
            {
                throw Blad.Nowy("Nie znaleziono towaru " + towarSymbol, Blad.Towar);
            }
            object poziom = baza.Wartosc("SELECT dkp_CenyPoziom FROM dok_Parametr WHERE dkp_Typ = @typ AND dkp_Podtyp = 0", "@typ", _dokument.Typ);
            int p = poziom == null || poziom is DBNull ? 0 : Convert.ToInt32(poziom);
            DataRow cena = baza.Wiersz("SELECT tc_CenaNetto" + p + " AS netto, tc_CenaBrutto" + p + " AS brutto FROM tw_Cena WHERE tc_IdTowar = @id", "@id", towar["tw_Id"]);
            SuPozycja pozycja = new SuPozycja(_lista.Count + 1, Convert.ToInt32(towar["tw_Id"]), towar["tw_Symbol"].ToString(), towar["tw_JednMiary"].ToString(),
                cena == null ? 0m : Convert.ToDecimal(cena["netto"]), cena == null ? 0m : Convert.ToDecimal(cena["brutto"]));
            _lista.Add(pozycja);
            return pozycja;
        }

        public IEnumerator GetEnumerator()
        {
            return _lista.GetEnumerator();
        }
    }

    public class SuPozycja
    {
        private int _id;
        private readonly int _towarId;
        private decimal _ilosc;
        private decimal _nettoPrzed, _bruttoPrzed, _nettoPo, _bruttoPo;
        private int _rabat;

        internal SuPozycja(int lp, int towarId, string symbol, string jm, decimal netto, decimal brutto)
        {
            Lp = lp;
            _towarId = towarId;
            TowarSymbol = symbol;
            Jm = jm;
            _nettoPrzed = _nettoPo = netto;
            _bruttoPrzed = _bruttoPo = brutto;
        }

        internal SuPozycja(DataRow wiersz)
            : this(Convert.ToInt32(wiersz["ob_DokHanLp"]), Convert.ToInt32(wiersz["ob_TowId"]), wiersz["tw_Symbol"].ToString(), wiersz["ob_Jm"].ToString(),
                Convert.ToDecimal(wiersz["ob_CenaNetto"]), Convert.ToDecimal(wiersz["ob_CenaBrutto"]))
        {
            _id = Convert.ToInt32(wiersz["ob_Id"]);
            _ilosc = Convert.ToDecimal(wiersz["ob_Ilosc"]);
            _rabat = wiersz["ob_Rabat"] is DBNull ? 0 : Convert.ToInt32(wiersz["ob_Rabat"]);
        }

        internal SuPozycja(SuPozycja zrodlo)
            : this((int)zrodlo.Lp, zrodlo._towarId, (string)zrodlo.TowarSymbol, (string)zrodlo.Jm, zrodlo._nettoPo, zrodlo._bruttoPo)
        {
            _ilosc = zrodlo._ilosc;
        }

        public object Lp { get; private set; }
        public object TowarSymbol { get; private set; }
        public object Jm { get; set; }
        public object Ilosc { get { return _ilosc; } }
        public object IloscJm { get { return _ilosc; } set { _ilosc = Convert.ToDecimal(value); } }
        public object CenaNettoPoRabacie { get { return _nettoPo; } set { _nettoPo = Convert.ToDecimal(value); } }
        public object CenaBruttoPoRabacie { get { return _bruttoPo; } set { _bruttoPo = Convert.ToDecimal(value); } }
        public object CenaNettoPrzedRabatem { get { return _nettoPrzed; } set { _nettoPrzed = Convert.ToDecimal(value); _nettoPo = Math.Round(_nettoPrzed * (100 - _rabat) / 100, 2); } }
        public object CenaBruttoPrzedRabatem { get { return _bruttoPrzed; } set { _bruttoPrzed = Convert.ToDecimal(value); _bruttoPo = Math.Round(_bruttoPrzed * (100 - _rabat) / 100, 2); } }
        public object RabatProcent { get { return _rabat; } set { _rabat = Convert.ToInt32(value); } }

        internal void Zapisz(BazaSubiekta baza, int dokumentId)
        {
            if (_id == 0)
            {
                _id = baza.NoweId("dok_Pozycja", "ob_Id");
                baza.Wykonaj("INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_DokMagId, ob_TowId, ob_DokHanLp, ob_DokMagLp) VALUES (@id, @dok, @dok, @towar, @lp, @lp)",
                    "@id", _id, "@dok", dokumentId, "@towar", _towarId, "@lp", Lp);
            }
            baza.Wykonaj("UPDATE dok_Pozycja SET ob_Ilosc = @ilosc, ob_IloscMag = @ilosc, ob_Jm = @jm, ob_CenaNetto = @netto, ob_CenaBrutto = @brutto, ob_Rabat = @rabat WHERE ob_Id = @id",
                "@ilosc", _ilosc, "@jm", Convert.ToString(Jm), "@netto", _nettoPo, "@brutto", _bruttoPo, "@rabat", _rabat, "@id", _id);
        }
    }

    public class InwentaryzacjaManager
    {
        private readonly Subiekt _subiekt;

        internal InwentaryzacjaManager(Subiekt subiekt)
        {
            _subiekt = subiekt;
        }

        /// <summary>A new stocktaking (IW) dated yyyy-MM-dd.</summary>
        public IWcDokument Dodaj(string data)
        {
            SuDokument dokument = new SuDokument(_subiekt, SubiektDokumentEnum.sdCePF);
            dokument.DataWystawienia = DateTime.ParseExact(data, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            return new IWcDokument(dokument);
        }

        public object Wczytaj(object klucz)
        {
            return new IWcDokument((SuDokument)_subiekt.Dokumenty.Wczytaj(klucz));
        }
    }

    public class IWcDokument
    {
        private readonly SuDokument _dokument;

        internal IWcDokument(SuDokument dokument)
        {
            _dokument = dokument;
        }

        public object Uwagi { get { return _dokument.Uwagi; } set { _dokument.Uwagi = value; } }
        public IWcPozycje Pozycje { get { return new IWcPozycje(_dokument.Pozycje); } }
        public object Identyfikator { get { return _dokument.Identyfikator; } }
        public object NumerPelny { get { return _dokument.NumerPelny; } }
        public void Zapisz() { _dokument.Zapisz(); }
        public void Zamknij() { _dokument.Zamknij(); }
        public void Drukuj(bool zOknemDialogowym) { _dokument.Drukuj(zOknemDialogowym); }
    }

    public class IWcPozycje
    {
        private readonly SuPozycje _pozycje;

        internal IWcPozycje(SuPozycje pozycje)
        {
            _pozycje = pozycje;
        }

        public object Dodaj(object towarSymbol)
        {
            return new IWcPozycja((SuPozycja)_pozycje.Dodaj(towarSymbol));
        }
    }

    /// <summary>A stocktaking position: the counted quantity of a product.</summary>
    public class IWcPozycja
    {
        private readonly SuPozycja _pozycja;

        internal IWcPozycja(SuPozycja pozycja)
        {
            _pozycja = pozycja;
        }

        public object StanFaktyczny { get { return _pozycja.IloscJm; } set { _pozycja.IloscJm = value; } }
    }

    public class TowaryManager
    {
        private readonly Subiekt _subiekt;

        internal TowaryManager(Subiekt subiekt)
        {
            _subiekt = subiekt;
        }

        public Towar DodajTowar()
        {
            return new Towar(_subiekt.Baza);
        }
    }

    public class Towar
    {
        private readonly BazaSubiekta _baza;
        private readonly KodyKreskowe _kody = new KodyKreskowe();

        internal Towar(BazaSubiekta baza)
        {
            _baza = baza;
            CenaKartotekowa = 0m;
            GrupaId = 1;
        }

        public object Symbol { get; set; }
        public object Nazwa { get; set; }
        public object PKWiU { get; set; }
        public KodyKreskowe KodyKreskowe { get { return _kody; } }
        public object CenaKartotekowa { get; set; }
        public object GrupaId { get; set; }
        public object SprzedazVatId { get; set; }

        /// <summary>Adds the product with its price on every level and no stock in any warehouse.</summary>
        public void Zapisz()
        {
            string symbol = Convert.ToString(Symbol).Trim();
            if (symbol == string.Empty || _baza.Wiersz("SELECT tw_Id FROM tw__Towar WHERE tw_Symbol = @symbol", "@symbol", symbol) != null)
            {
                throw Blad.Nowy("Towar o symbolu '" + symbol + "' już istnieje lub symbol jest pusty", Blad.TowarIstnieje);
            }
            object stawka = _baza.Wartosc("SELECT vat_Stawka FROM sl_StawkaVAT WHERE vat_Id = @id", "@id", Convert.ToInt32(SprzedazVatId));
            if (stawka == null)
            {
                throw Blad.Nowy("Nie znaleziono stawki VAT " + SprzedazVatId, Blad.Towar);
            }
            decimal netto = Convert.ToDecimal(CenaKartotekowa);
            decimal brutto = Math.Round(netto * (100 + Convert.ToDecimal(stawka)) / 100, 2);
            int id = _baza.NoweId("tw__Towar", "tw_Id");
            _baza.Wykonaj("INSERT INTO tw__Towar (tw_Id, tw_Symbol, tw_Nazwa, tw_Opis, tw_PodstKodKresk, tw_Masa, tw_JednMiary, tw_IdVatSp, tw_IdGrupa, tw_PKWiU, tw_Zablokowany) "
                + "VALUES (@id, @symbol, @nazwa, '', @kod, 0, 'szt.', @vat, @grupa, @pkwiu, 0)",
                "@id", id, "@symbol", symbol, "@nazwa", Convert.ToString(Nazwa), "@kod", Convert.ToString(_kody.Podstawowy),
                "@vat", Convert.ToInt32(SprzedazVatId), "@grupa", Convert.ToInt32(GrupaId), "@pkwiu", Convert.ToString(PKWiU));
            StringBuilder kolumny = new StringBuilder("tc_IdTowar, tc_IdWaluta0");
            StringBuilder wartosci = new StringBuilder("@id, 'PLN'");
            for (int i = 0; i <= 10; i++)
            {
                kolumny.Append(", tc_CenaNetto" + i + ", tc_CenaBrutto" + i);
                wartosci.Append(", @netto, @brutto");
            }
            _baza.Wykonaj("INSERT INTO tw_Cena (" + kolumny + ") VALUES (" + wartosci + ")", "@id", id, "@netto", netto, "@brutto", brutto);
            _baza.Wykonaj("INSERT INTO tw_Stan (st_TowId, st_MagId, st_Stan) SELECT @id, mag_Id, 0 FROM sl_Magazyn", "@id", id);
        }
    }

    public class KodyKreskowe
    {
        public object Podstawowy { get; set; }
    }

    public class Uzytkownicy
    {
        private readonly Subiekt _subiekt;

        internal Uzytkownicy(Subiekt subiekt)
        {
            _subiekt = subiekt;
        }

        public object Wczytaj(object id)
        {
            DataRow wiersz = _subiekt.Baza.Wiersz("SELECT uz_Imie, uz_Nazwisko FROM pd_Uzytkownik WHERE uz_Id = @id", "@id", Convert.ToInt32(id));
            if (wiersz == null)
            {
                throw Blad.Nowy("Nie znaleziono użytkownika " + id, Blad.Uzytkownik);
            }
            return new Uzytkownik { Imie = wiersz["uz_Imie"], Nazwisko = wiersz["uz_Nazwisko"] };
        }
    }

    public class Uzytkownik
    {
        public object Imie { get; set; }
        public object Nazwisko { get; set; }
    }
}
