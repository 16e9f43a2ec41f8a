namespace Klient.Okna
{
    public enum TrybEdycji
    {
        DodawanieZBazyTowarow,
        EdycjaDokumentu
    }

    /// <summary>
    /// Kind of the extra position fields Pole01 and Pole02; Brak hides the field.
    /// </summary>
    public enum PoleType
    {
        Brak,
        Tekst,
        Liczba,
        Data
    }
}
