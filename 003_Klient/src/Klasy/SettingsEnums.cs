/*
 * Setting choices for how a product is searched, which measurement unit is used and what a
 * document's subtitle defaults to, plus two handler types for connection events.
 */
namespace Klient.Klasy
{
    public enum SearchingProductMethods
    {
        ByBarcode = 0,
        BySymbol = 1,
        ByName = 2
    }

    public enum UsingProductMeasurmentUnit
    {
        None = -1,
        UseBasic = 0,
        UseDefined = 1,
        AskIfMoreThanOne = 2
    }

    public enum DocumentSubtitleDefaultText
    {
        WriteWhileEdition = 0,
        ConstantText = 1,
        Category = 2,
        Receiver = 3
    }

    public delegate void eventConnected();

    public delegate void eventDisconnected();
}
