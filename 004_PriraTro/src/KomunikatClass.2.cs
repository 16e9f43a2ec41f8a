/*
 * Wraps a DataTable as a network message. The constructor picks a column layout by table kind and
 * seeds ExtendedProperties with a message type, a command, a reply flag, four typed values and ten
 * string fields Pole01 to Pole10. The properties read and write those entries, and each getter
 * parses the stored value back through its string form, so a value stored as text reads the same
 * as one stored typed. Send serializes the table with its schema to XML and writes it to a
 * TcpClient stream behind a ten-digit ASCII length prefix.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Data;
using System.IO;

namespace PriraTro
{
    public class KomunikatClass
    {
        /// <summary>
        /// The message itself. Every property below reads and writes its ExtendedProperties, so a
        /// table assigned through Tabela must carry the same keys for the getters to work.
        /// </summary>
        private DataTable _tabela;

        /// <summary>
        /// Each supported kind gets a fresh table named Komunikat; Pusta gets one with no columns.
        /// </summary>
        public KomunikatClass(RodzajTabeli rodzajTabeli)
        {
            if (rodzajTabeli == RodzajTabeli.Dokument)
                this._tabela = WzorTabeliDokumentu();
            if (rodzajTabeli == RodzajTabeli.Towar)
                this._tabela = WzorTabeliTowaru();
            if (rodzajTabeli == RodzajTabeli.Pusta)
                this._tabela = new DataTable("Komunikat");
            if (rodzajTabeli == RodzajTabeli.DokumentKompletacja)
                this._tabela = WzorTabeliDokumentuKompletacja();


            // Every key is added up front so the getters below always find an entry; the enum
            // slots start at their empty member.
            _tabela.ExtendedProperties.Add("KomunikatTyp", RodzajKomunikatu.empty);
            _tabela.ExtendedProperties.Add("KomunikatKomenda", Komenda.empty);
            _tabela.ExtendedProperties.Add("KomunikatWymagaOdpowiedzi", Odpowiedz.empty);

            _tabela.ExtendedProperties.Add("ValueString", "");
            _tabela.ExtendedProperties.Add("ValueInt", 0);
            _tabela.ExtendedProperties.Add("ValueDecimal", 0m);
            _tabela.ExtendedProperties.Add("ValueBool", false);


            // Adds the keys Pole01 through Pole10. The 00 format pads single digits, e.g. i = 3
            // gives Pole03, matching the property names below.
            for (int i = 1; i <= 10; i++)
            {
                _tabela.ExtendedProperties.Add("Pole" + i.ToString("00"), "");
            }


        }
        public DataTable Tabela { get { return _tabela; } set { _tabela = value; } }
        public RodzajKomunikatu KomunikatTyp
        {
            // Round-trips through ToString and Enum.Parse by member name, so the getter works both
            // for a stored enum value and for its name held as text.
            get { return (RodzajKomunikatu)Enum.Parse(typeof(RodzajKomunikatu), _tabela.ExtendedProperties["KomunikatTyp"].ToString()); }
            set { _tabela.ExtendedProperties["KomunikatTyp"] = value; }
        }
        public Odpowiedz KomunikatWymagaOdpowiedzi
        {
            get { return (Odpowiedz)Enum.Parse(typeof(Odpowiedz), _tabela.ExtendedProperties["KomunikatWymagaOdpowiedzi"].ToString()); }
            set { _tabela.ExtendedProperties["KomunikatWymagaOdpowiedzi"] = value; }
        }
        public Komenda KomunikatKomenda
        {
            get { return (Komenda)Enum.Parse(typeof(Komenda), _tabela.ExtendedProperties["KomunikatKomenda"].ToString()); }
            set { _tabela.ExtendedProperties["KomunikatKomenda"] = value; }
        }
        /// <summary>
        /// The typed setters swallow any exception and leave the previous value in place. The
        /// getters parse the text form, e.g. the initial ValueDecimal of 0m reads back through
        /// decimal.Parse("0").
        /// </summary>
        public string ValueString { get { return _tabela.ExtendedProperties["ValueString"].ToString(); } set { try { _tabela.ExtendedProperties["ValueString"] = value; } catch { } } }
        public int ValueInt { get { return int.Parse(_tabela.ExtendedProperties["ValueInt"].ToString()); } set { try { _tabela.ExtendedProperties["ValueInt"] = value; } catch { } } }
        public decimal ValueDecimal { get { return decimal.Parse(_tabela.ExtendedProperties["ValueDecimal"].ToString()); } set { try { _tabela.ExtendedProperties["ValueDecimal"] = value; } catch { } } }
        public bool ValueBool { get { return bool.Parse(_tabela.ExtendedProperties["ValueBool"].ToString()); } set { try { _tabela.ExtendedProperties["ValueBool"] = value; } catch { } } }
        public string Pole01 { get { return _tabela.ExtendedProperties["Pole01"].ToString(); } set { _tabela.ExtendedProperties["Pole01"] = value; } }
        public string Pole02 { get { return _tabela.ExtendedProperties["Pole02"].ToString(); } set { _tabela.ExtendedProperties["Pole02"] = value; } }
        public string Pole03 { get { return _tabela.ExtendedProperties["Pole03"].ToString(); } set { _tabela.ExtendedProperties["Pole03"] = value; } }
        public string Pole04 { get { return _tabela.ExtendedProperties["Pole04"].ToString(); } set { _tabela.ExtendedProperties["Pole04"] = value; } }
        public string Pole05 { get { return _tabela.ExtendedProperties["Pole05"].ToString(); } set { _tabela.ExtendedProperties["Pole05"] = value; } }
        public string Pole06 { get { return _tabela.ExtendedProperties["Pole06"].ToString(); } set { _tabela.ExtendedProperties["Pole06"] = value; } }
        public string Pole07 { get { return _tabela.ExtendedProperties["Pole07"].ToString(); } set { _tabela.ExtendedProperties["Pole07"] = value; } }
        public string Pole08 { get { return _tabela.ExtendedProperties["Pole08"].ToString(); } set { _tabela.ExtendedProperties["Pole08"] = value; } }
        public string Pole09 { get { return _tabela.ExtendedProperties["Pole09"].ToString(); } set { _tabela.ExtendedProperties["Pole09"] = value; } }
        public string Pole10 { get { return _tabela.ExtendedProperties["Pole10"].ToString(); } set { _tabela.ExtendedProperties["Pole10"] = value; } }

        /// <summary>
        /// Builds the Dokument layout. Send writes these column names and types into the XML
        /// schema, so renaming a column changes what goes over the wire.
        /// </summary>
        private DataTable WzorTabeliDokumentu()
        {
            DataTable table = new DataTable("Komunikat");
            table.Columns.Add("DokumentId", typeof(int));
            table.Columns.Add("NumerPelny", typeof(string));
            table.Columns.Add("KodKreskowy", typeof(string));
            table.Columns.Add("extraBarcodes", typeof(string));
            table.Columns.Add("TowarNazwa", typeof(string));
            table.Columns.Add("TowarSymbol", typeof(string));
            table.Columns.Add("Lp", typeof(int));
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("CenaBruttoPoRabacie", typeof(decimal));
            table.Columns.Add("CenaNettoPoRabacie", typeof(decimal));
            table.Columns.Add("IloscJm", typeof(decimal));
            table.Columns.Add("Ilosc", typeof(decimal));
            table.Columns.Add("IloscKompletacja", typeof(decimal));
            table.Columns.Add("TypDokumentu", typeof(int));


            return table;
        }
        /// <summary>
        /// Layout for the DokumentKompletacja kind: a narrower column set that shares Ilosc,
        /// TowarSymbol, TowarNazwa, KodKreskowy, extraBarcodes and Id with the Dokument layout.
        /// </summary>
        private DataTable WzorTabeliDokumentuKompletacja()
        {
            DataTable table = new DataTable("Komunikat");
            table.Columns.Add("NumberOnDocument", typeof(int));
            table.Columns.Add("Ilosc", typeof(decimal));
            table.Columns.Add("TowarSymbol", typeof(string));
            table.Columns.Add("TowarNazwa", typeof(string));
            table.Columns.Add("KodKreskowy", typeof(string));
            table.Columns.Add("extraBarcodes", typeof(string));
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Stan", typeof(int));

            return table;
        }
        /// <summary>
        /// Layout for the Towar kind: ids, texts, prices, stock, five Cecha strings, and unit, VAT,
        /// weight and currency columns.
        /// </summary>
        private DataTable WzorTabeliTowaru()
        {
            DataTable table = new DataTable("Komunikat");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Symbol", typeof(string));
            table.Columns.Add("Nazwa", typeof(string));
            table.Columns.Add("Opis", typeof(string));
            table.Columns.Add("KodKreskowy", typeof(string));
            table.Columns.Add("KodDodatkowy", typeof(string));
            table.Columns.Add("CenaBrutto", typeof(decimal));
            table.Columns.Add("CenaNetto", typeof(decimal));
            table.Columns.Add("StanMagazynu", typeof(decimal));
            table.Columns.Add("Cecha01", typeof(string));
            table.Columns.Add("Cecha02", typeof(string));
            table.Columns.Add("Cecha03", typeof(string));
            table.Columns.Add("Cecha04", typeof(string));
            table.Columns.Add("Cecha05", typeof(string));
            table.Columns.Add("Jm", typeof(string));
            table.Columns.Add("Vat", typeof(decimal));
            table.Columns.Add("Waga", typeof(decimal));
            table.Columns.Add("Waluta", typeof(string));

            return table;
        }
        public void Send(TcpClient klient)
        {
            MemoryStream ms = new MemoryStream();
            MemoryStream transport = new MemoryStream();
            // WriteXml needs a table name, so an empty name is replaced with the same Komunikat
            // name that the layouts use.
            if (Tabela.TableName.Equals(string.Empty))
            {
                Tabela.TableName = "Komunikat";
            }
            try
            {
                // WriteSchema puts the column definitions ahead of the data, so the reader can
                // rebuild typed columns. The ExtendedProperties are carried in the schema as well.
                Tabela.WriteXml(ms, XmlWriteMode.WriteSchema);
                // The prefix counts itself: a 250-byte XML body gives 260, written as the ten
                // ASCII digits 0000000260.
                long packageLength = ms.Length + 10;
                string p = packageLength.ToString("0000000000");
                transport.Write(System.Text.Encoding.ASCII.GetBytes(p), 0, 10);
                // GetBuffer returns the backing array, which can be longer than the data, so only
                // ms.Length bytes are copied. The int cast limits the body to int.MaxValue bytes.
                transport.Write(ms.GetBuffer(), 0, (int)ms.Length);
                // WriteTo sends the whole contents whatever the Position, so the rewind does not
                // change what is written.
                transport.Position = 0;
                transport.WriteTo(klient.GetStream());
                klient.GetStream().Flush();
            }
            catch
            {
                // The caller reports a message that could not be sent.
                throw;
            }
            transport.Close();
            ms.Close();
        }
    }
}
