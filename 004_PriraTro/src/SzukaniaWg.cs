/// <summary>
/// Search criteria. Wszystkiego comes first and is implicitly 0, so it is the default.
/// </summary>
public enum SzukaniaWg
{
        Wszystkiego,
        Barcode,
        Symbol,
        Nazwa,
        NIP,
        Id
}
