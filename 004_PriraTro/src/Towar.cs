/*
 * Plain data holder for one Towar record with text, price, stock, VAT rate, weight and currency
 * properties and no behaviour beyond its defaults.
 */
namespace PriraTro
{
    class Towar
    {
        public int Id { get; set; }
        public string Nazwa { get; set; }
        public string Symbol { get; set; }
        public string KodKreskowy { get; set; }
        public string KodKreskowyDodatkowy { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal CenaBrutto { get; set; }
        public decimal StanMag { get; set; }
        public string Opis { get; set; }
        public string Jm { get; set; }
        public bool CzyJestWBazie { get; set; }
        public decimal StawkaVAT { get; set; }
        public decimal Weight { get; set; }
        public string Currency { get; set; }

        /// <summary>
        /// Strings start empty rather than null, so a fresh instance can be formatted or compared
        /// without null checks; StanMag is not set here and starts at its default of zero like the
        /// other numbers.
        /// </summary>
        public Towar()
        {
            Nazwa = string.Empty;
            Opis = string.Empty;
            KodKreskowy = string.Empty;
            KodKreskowyDodatkowy = string.Empty;
            Symbol = string.Empty;
            CenaBrutto = new decimal(0);
            CenaNetto = new decimal(0);
            Id = 0;
            Jm = string.Empty;
            CzyJestWBazie = false;
            StawkaVAT = new decimal(0);
            Weight = new decimal(0);
            Currency = string.Empty;
        }
    }
}
