/// <summary>
/// Table kinds. Pusta is set to 0, so it is the enum's default value.
/// </summary>
public enum RodzajTabeli
{
    Pusta = 0,
    Towar,
    Dokument,
    DokumentKompletacja
}
