namespace Klient
{
    /// <summary>
    /// Layout of a message table. empty is the same value as Pusta, the name the server uses.
    /// </summary>
    public enum TypTabeli
    {
        Pusta = 0,
        Towar,
        Dokument,
        DokumentKompletacja,
        empty = Pusta
    }

    /// <summary>
    /// The names travel on the wire and must equal the server's RodzajKomunikatu.
    /// </summary>
    public enum TypKomunikatu
    {
        question = 0,
        answer = 1,
        sterowanie = 2,
        empty = 3
    }

    /// <summary>
    /// The names travel on the wire and must equal the server's Odpowiedz.
    /// </summary>
    public enum KomunikatWymagaOdpowiedzi
    {
        TAK = 0,
        NIE = 1,
        empty = 2
    }

    /// <summary>
    /// Commands sent to the server; names and values equal the server's Komenda.
    /// </summary>
    public enum KomendaKomunikatu
    {
        ListaMagazynow = 100,
        ListaGrupTowarowych = 101,
        ListaWszystkichMozliwychCen = 103,
        ListaDomyslnychPoziomowCenDlaDokumentow = 104,
        GetDocumentsCategories = 105,
        GetUsers = 106,
        GetMeasurmentsUnits = 107,
        GetMeasurmentsUnitsForProduct = 108,
        ListaKontrahentow = 200,
        ListaKontrahentow_wgNazwy = 201,
        ListaKontrahentow_wgNip = 202,
        ListaStawekVat = 203,
        TowarInfo_wgBarcode = 300,
        TowarInfo_wgSymbol = 301,
        TowarInfo_wgNazwa = 302,
        DodanieNowegoTowaru = 303,
        SzukajTowarWgSymbol = 304,
        ProductByName = 305,
        ListaDokumentow = 400,
        ListaDokumentow_wgIdDok = 401,
        ListaDokumentow_wgNrDok = 402,
        DokumentPozycje = 501,
        DokumentyPozycje = 502,
        DokumentKompletacjaPozycje = 503,
        DrukujDokument = 504,
        RealiseCompletedOrder = 505,
        UpdateCompletedOrder = 506,
        IdentificationData = 600,
        CzasSerwera = 900,
        Disconnect = 901,
        empty = 0
    }

    /// <summary>
    /// Make of the terminal; its name is sent to the server at identification.
    /// </summary>
    public enum TypTerminala
    {
        Nieznany = 0,
        Datalogic,
        Honeywell,
        HoneywellWEH,
        Honeywell60S,
        Motorola,
        Cipherlab,
        WinMobile,
        Noname,
        Inne
    }

    public enum DisplayingProductsOnListSettings
    {
        Symbol = 0,
        Name = 1,
        Symbol_Name = 2,
        Name_Symbol = 3
    }
}
