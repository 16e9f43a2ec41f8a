/*
 * Wraps a DataTable as a message: rows carry the payload, and the table's ExtendedProperties carry
 * a header of type, command, reply flag, four typed values and ten text fields. The constructor
 * picks a column layout by table type and seeds every header key with a default, so the properties
 * below can read any key without a missing-key check. Each property reads and writes the
 * ExtendedProperties entry of the same name through Tabela. Replacing Tabela therefore swaps the
 * whole header along with the data.
 */
using System;
using System.Data;

namespace Klient.Klasy
{
    public class Komunikat
    {
        public Komunikat(TypTabeli typTabeli)
        {
            Transmited = false;
            // Only Towar gets a column layout; Dokument, DokumentKompletacja and empty all get a
            // table with no columns. Tabela must be assigned by one of these four branches,
            // because the header entries below are added to it.
            if(typTabeli == TypTabeli.Towar)
                Tabela = WzorTabeliTowaru();
            if (typTabeli == TypTabeli.Dokument)
                Tabela = new DataTable("Komunikat");
            if (typTabeli == TypTabeli.empty)
                Tabela = new DataTable("Komunikat");
            if (typTabeli == TypTabeli.DokumentKompletacja)
                Tabela = new DataTable("Komunikat");

            // Each key is added once here; the property setters later overwrite these entries.
            Tabela.ExtendedProperties.Add("KomunikatTyp", TypKomunikatu.empty);
            Tabela.ExtendedProperties.Add("KomunikatKomenda", KomendaKomunikatu.empty);
            Tabela.ExtendedProperties.Add("KomunikatWymagaOdpowiedzi", Klient.KomunikatWymagaOdpowiedzi.empty);
            Tabela.ExtendedProperties.Add("ValueString", "");
            Tabela.ExtendedProperties.Add("ValueInt", 0);
            Tabela.ExtendedProperties.Add("ValueDecimal", 0M);
            Tabela.ExtendedProperties.Add("ValueBool", false);

            // Creates keys Pole01 through Pole10: the format "00" pads 1 to "01" and leaves 10 as
            // "10", matching the names the PoleNN properties use.
            for (int i = 1; i <= 10; i++)
            {
                Tabela.ExtendedProperties.Add("Pole" + i.ToString("00"), "");
            }
        }

        /// <summary>
        /// Column layout for document lines, with Lp and Id as int and prices and quantities as
        /// decimal.
        /// </summary>
        private DataTable WzorTabeliDokumentu()
        {
            return new DataTable("Komunikat")
            {
                Columns =
                    {
                        {"KodKreskowy",typeof(string)},
                        {"TowarNazwa",typeof(string)},
                        {"TowarSymbol",typeof(string)},
                        {"Lp",typeof(int)},
                        {"Id",typeof(int)},
                        {"CenaBruttoPoRabacie",typeof(decimal)},
                        {"CenaNettoPoRabacie",typeof(decimal)},
                        {"IloscJm",typeof(Decimal)},
                        {"Ilosc",typeof(Decimal)},
                        {"IloscKompletacja",typeof(Decimal)}
                    }
            };
        }

        /// <summary>
        /// Layout for product messages, the one the constructor applies for TypTabeli.Towar.
        /// </summary>
        private DataTable WzorTabeliTowaru()
        {
            return new DataTable("Komunikat")
            {
                Columns =
                    {
                        {"Id",typeof(int)},
                        {"Symbol",typeof(string)},
                        {"Nazwa",typeof(string)},
                        {"Opis",typeof(string)},
                        {"KodKreskowy",typeof(string)},
                        {"CenaBrutto",typeof(decimal)},
                        {"CenaNetto",typeof(decimal)},
                        {"StanMagazynu",typeof(decimal)},
                        {"Cecha01",typeof(string)},
                        {"Cecha02",typeof(string)},
                        {"Cecha03",typeof(string)},
                        {"Cecha04",typeof(string)},
                        {"Cecha05",typeof(string)},
                        {"Jm",typeof(string)},
                        {"Waga",typeof(decimal)},
                        {"Waluta",typeof(string)}
                    }
            };
        }

        /// <summary>
        /// Id, Symbol and Nazwa layout, shared by the three list tables: warehouses here, price
        /// levels and product groups below. All are named Komunikat like the others.
        /// </summary>
        private DataTable WzorTabeliListaMagazynow()
        {
            return new DataTable("Komunikat")
            {
                Columns =
                    {
                        {"Id",typeof(int)},
                        {"Symbol",typeof(string)},
                        {"Nazwa",typeof(string)}
                    }
            };
        }

        private DataTable WzorTabeliListPoziomowCenowych()
        {
            return new DataTable("Komunikat")
            {
                Columns =
                    {
                        {"Id",typeof(int)},
                        {"Symbol",typeof(string)},
                        {"Nazwa",typeof(string)}
                    }
            };
        }

        private DataTable WzorTabeliListaGrupTowarowych()
        {
            return new DataTable("Komunikat")
            {
                Columns =
                    {
                        {"Id",typeof(int)},
                        {"Symbol",typeof(string)},
                        {"Nazwa",typeof(string)}
                    }
            };
        }

        /// <summary>
        /// Holds both the rows and the header; every header property dereferences it, so it must
        /// not be set to null while the message is in use.
        /// </summary>
        public DataTable Tabela { get; set; }

        public bool Transmited { get; set; }

        /// <summary>
        /// Reads via ToString and Enum.Parse with ignoreCase true, so the entry may hold either the
        /// enum value itself or its name as a string. For example, the seeded empty and a string
        /// "EMPTY" both parse to empty, and an unknown name throws ArgumentException.
        /// </summary>
        public TypKomunikatu KomunikatTyp 
        {
            get { return (TypKomunikatu)Enum.Parse(typeof(TypKomunikatu), Tabela.ExtendedProperties["KomunikatTyp"].ToString(), true); }
            set { Tabela.ExtendedProperties["KomunikatTyp"] = value; }
        }

        /// <summary>
        /// The same parsing rule as KomunikatTyp applies here and to the command below.
        /// </summary>
        public KomunikatWymagaOdpowiedzi KomunikatWymagaOdpowiedzi
        {
            get { return (KomunikatWymagaOdpowiedzi)Enum.Parse(typeof(KomunikatWymagaOdpowiedzi), Tabela.ExtendedProperties["KomunikatWymagaOdpowiedzi"].ToString(), true); }
            set { Tabela.ExtendedProperties["KomunikatWymagaOdpowiedzi"] = value; }
        }

        public KomendaKomunikatu KomunikatKomenda
        {
            get { return (KomendaKomunikatu)Enum.Parse(typeof(KomendaKomunikatu), Tabela.ExtendedProperties["KomunikatKomenda"].ToString(), true); }
            set { Tabela.ExtendedProperties["KomunikatKomenda"] = value; }
        }

        /// <summary>
        /// The setter swallows any exception from the store, leaving the previous value in place if
        /// it fails; the same holds for the three typed values below.
        /// </summary>
        public string ValueString
        {
            get {return Tabela.ExtendedProperties["ValueString"].ToString();  }
            set 
            {
                try
                {
                    Tabela.ExtendedProperties["ValueString"] = value;
                }
                catch { }
            }
        }

        public int ValueInt
        {
            // Parses the string form of the stored value, so it works for an int and for a numeric
            // string; the seeded 0 gives 0, and a non-numeric string throws FormatException.
            get { return Int32.Parse(Tabela.ExtendedProperties["ValueInt"].ToString()); }
            set 
            {
                try
                {
                    Tabela.ExtendedProperties["ValueInt"] = value;
                }
                catch { }
            }
        }

        public decimal ValueDecimal
        {
            // ToString and decimal.Parse both follow the current culture, so a stored 1.5 comes
            // back as 1.5 as long as the culture is the same at set and get.
            get { return decimal.Parse(Tabela.ExtendedProperties["ValueDecimal"].ToString()); }
            set 
            {
                try
                {
                    Tabela.ExtendedProperties["ValueDecimal"] = value;
                }
                catch { }
            }
        }

        public bool ValueBool
        {
            get { return bool.Parse(Tabela.ExtendedProperties["ValueBool"].ToString()); }
            set 
            {
                try
                {
                    Tabela.ExtendedProperties["ValueBool"] = value;
                }
                catch { }
            }
        }


        /// <summary>
        /// Text fields keyed Pole01 to Pole10, created empty by the constructor; values are stored
        /// as given and read back with ToString.
        /// </summary>
        public string Pole01 { 
            get { return Tabela.ExtendedProperties["Pole01"].ToString(); } 
            set { Tabela.ExtendedProperties["Pole01"] = value; }
        }

        public string Pole02
        {
            get { return Tabela.ExtendedProperties["Pole02"].ToString(); } 
            set { Tabela.ExtendedProperties["Pole02"] = value; }
        }

        public string Pole03
        {
            get { return Tabela.ExtendedProperties["Pole03"].ToString(); } 
            set { Tabela.ExtendedProperties["Pole03"] = value; }
        }

        public string Pole04
        {
            get { return Tabela.ExtendedProperties["Pole04"].ToString(); }
            set { Tabela.ExtendedProperties["Pole04"] = value; }
        }

        public string Pole05
        {
            get { return Tabela.ExtendedProperties["Pole05"].ToString(); }
            set { Tabela.ExtendedProperties["Pole05"] = value; }
        }

        public string Pole06
        {
            get { return Tabela.ExtendedProperties["Pole06"].ToString(); }
            set { Tabela.ExtendedProperties["Pole06"] = value; }
        }

        public string Pole07
        {
            get { return Tabela.ExtendedProperties["Pole07"].ToString(); }
            set { Tabela.ExtendedProperties["Pole07"] = value; }
        }

        public string Pole08
        {
            get { return Tabela.ExtendedProperties["Pole08"].ToString(); }
            set { Tabela.ExtendedProperties["Pole08"] = value; }
        }

        public string Pole09
        {
            get { return Tabela.ExtendedProperties["Pole09"].ToString(); }
            set { Tabela.ExtendedProperties["Pole09"] = value; }
        }

        public string Pole10
        {
            get { return Tabela.ExtendedProperties["Pole10"].ToString(); }
            set { Tabela.ExtendedProperties["Pole10"] = value; }
        }

        /// <summary>
        /// Counts data rows only, not header entries; a newly built message of any type reports 0.
        /// </summary>
        public int IleRekordow { get { return Tabela.Rows.Count; } }
    }
}
