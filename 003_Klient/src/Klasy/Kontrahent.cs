namespace Klient.Klasy
{
    /// <summary>
    /// The document's contractor. Id -1 means none is chosen; the texts start empty because they
    /// are saved as parameters.
    /// </summary>
    public class Kontrahent
    {
        public Kontrahent()
        {
            Id = -1;
            Nazwa = Nip = Adres = Miejscowosc = KodPocztowy = Symbol = string.Empty;
        }

        public int Id { get; set; }
        public string Nazwa { get; set; }
        public string Nip { get; set; }
        public string Adres { get; set; }
        public string Miejscowosc { get; set; }
        public string KodPocztowy { get; set; }
        public string Symbol { get; set; }

        /// <summary>Short label for the document screen: name and town.</summary>
        public string InfoKrotkie
        {
            get { return Id == -1 ? string.Empty : Nazwa + ", " + Miejscowosc; }
        }
    }
}
