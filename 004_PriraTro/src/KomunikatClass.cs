using System.Net.Sockets;

/// <summary>
/// Command codes compared against the parsed message. Disconnect ends the client's receive loop,
/// and the others are dispatched in ResponseForClientCommand.Do.
/// </summary>
public enum Komenda
{
    // ZAPYTANIA

    // dane PZERO
    ListaMagazynow = 100,
    ListaGrupTowarowych = 101,
    ListaWszystkichMozliwychCen = 103,
    ListaDomyslnychPoziomowCenDlaDokumentow = 104,

    //Lista typów dokumentów
    GetDocumentsCategories = 105,

    // Lista pracowników
    GetUsers = 106,

    // Pobierz jednostki miar
    GetMeasurmentsUnits = 107,

    // Pobierz jednostki miar dla produktu
    GetMeasurmentsUnitsForProduct = 108,
    
    // KONTRAHENCI
    ListaKontrahentow = 200,
    ListaKontrahentow_wgNazwy = 201,
    ListaKontrahentow_wgNip = 202,
    ListaStawekVat = 203,

    // TOWARY
    TowarInfo_wgBarcode = 300,
    TowarInfo_wgSymbol = 301,
    TowarInfo_wgNazwa = 302,
    DodanieNowegoTowaru = 303,
    SzukajTowarWgSymbol = 304,
    ProductByName = 305,

    // DOKUMENTY
    ListaDokumentow = 400,
    ListaDokumentow_wgIdDok = 401,
    ListaDokumentow_wgNrDok = 402,

    DokumentPozycje = 501,
    DokumentyPozycje = 502,
    DokumentKompletacjaPozycje = 503,

    //Kolektor
    DrukujDokument = 504,

    //Uruchom/Zrealizuj zamowienie
    RealiseCompletedOrder = 505,

    //Aktualizuj zamowienie bez uruchamiania
    UpdateCompletedOrder = 506,

    // Dane do identyfikacji
    IdentificationData = 600,

    // INNE
    CzasSerwera = 900,

    // Disconnect
    Disconnect = 901,

    /// <summary>
    /// empty is 0, so it is the default value of a Komenda field.
    /// </summary>
    empty = 0
}

public enum Odpowiedz
{
    /// <summary>
    /// TAK is 0 and therefore the default, not empty.
    /// </summary>
    TAK = 0,
    NIE = 1,
    empty = 2
}

public enum RodzajKomunikatu
{
    question = 0,
    answer = 1,
    sterowanie = 2,
    empty = 3

}
