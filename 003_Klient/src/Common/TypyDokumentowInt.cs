namespace Klient.Common
{
    /// <summary>
    /// Document types with Subiekt GT's type ids; the name is stored as the document's type.
    /// </summary>
    public enum TypyDokumentowInt
    {
        FZ = 1,
        FS = 2,
        MM = 9,
        PZ = 10,
        WZ = 11,
        PW = 12,
        RW = 13,
        ZD = 15,
        ZK = 16,
        PA = 21,
        INW = 52,
        WzV = 111
    }
}
