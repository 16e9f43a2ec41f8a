/*
 * Builds documents in the collector's local database, sends them through the server as the
 * collector does, and reads the results back from the demo database with plain SQL. LocalDocument
 * writes a header and its positions locally, so tests that use it start the local database first
 * and close its connection at the end. The server is asked to create, print, realise or update
 * documents, and the tests check both the reply fields and the rows left behind. Query is also
 * used by the other server test class to change and restore demo rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Klient.BazaDanych.Repositories;
using Klient.Klasy;
using PriraTro;
using Xunit;
using ClientCpu = Klient.SubiektCPU;

namespace Tests
{
    /// <summary>
    /// The server's jobs that change Subiekt GT, sent as the collector builds them from its local
    /// documents, and what they leave in the demo database.
    /// </summary>
    [Collection("Server")]
    public class ServerSferaTests : IClassFixture<SqlStandIn>
    {
        internal static DataTable Query(string sql, params object[] parameters)
        {
            // The password is appended to the server's own connection string, and each call opens
            // a separate connection.
            using (SqlConnection connection = new SqlConnection(SqlConnecter.Instancja.SqlConnection.ConnectionString + ";Password=Demo#2026"))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                connection.Open();
                // Parameters come as name and value pairs, e.g. ("@nr", number); an odd count
                // throws when the value index runs past the end.
                for (int i = 0; i < parameters.Length; i += 2) command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                DataTable table = new DataTable();
                // Load reads the whole result, so statements that return no rows give an empty
                // table.
                table.Load(command.ExecuteReader());
                return table;
            }
        }

        /// <summary>A local document of the collector with its positions (symbol, quantity, net price, lp).</summary>
        private static Dokument LocalDocument(string type, int subiektType, string number, params object[] positions)
        {
            // Kompletacja is true whenever a document number is given, as for the orders realised
            // below, and false for new documents.
            Dokument document = new Dokument { Typ = type, TypSubiekta = subiektType, MagazynId = 1, NrDokumentu = number, Kompletacja = number != string.Empty };
            document.Kontrahent = new Kontrahent { Id = 2, Nazwa = "Sklep ABC" };
            // Dodaj must run first because it assigns the Id that each position refers to.
            document.Dodaj();
            // Positions come in groups of four. The lp must be a boxed int for the cast, while
            // quantity and price may be int or decimal. Gross is net times 1.23, rounded to cents
            // with the default to-even rounding: 3.50 gives 4.305, which is stored as 4.30.
            for (int i = 0; i < positions.Length; i += 4)
            {
                new PositionRepository().Add(new Pozycja
                {
                    DokumentId = document.Id, Symbol = (string)positions[i], Ilosc = Convert.ToDecimal(positions[i + 1]),
                    CenaNetto = Convert.ToDecimal(positions[i + 2]), CenaBrutto = Math.Round(Convert.ToDecimal(positions[i + 2]) * 1.23m, 2),
                    NumberOnDocument = (int)positions[i + 3], MeasurmentUnitOnDoc = "szt.", Nazwa = string.Empty, Barcode = string.Empty,
                    Pole01 = string.Empty, Pole02 = string.Empty, Data = DateTime.Now
                });
            }
            return document;
        }

        [Fact]
        public void CollectorsDocumentIsCreatedInSubiektAndPrinted()
        {
            ServerTests.StartServer();
            // The local database must exist because LocalDocument writes to it.
            ClientStartTests.StartLocalDatabase();
            using (Collector collector = ServerDataTests.IdentifiedCollector())
            {
                Dokument wz = LocalDocument("WZ", 11, string.Empty, "WODA-05", 2, 1.20m, 1, "SOK-1L", 1, 3.50m, 2, "KAWA-250", 3, 14.00m, 3);
                KomunikatClass reply = collector.Ask(wz.KomunikatZDokumentem().Tabela);
                // Pole09 "1" means the document was created; ValueInt echoes the local id, and
                // ValueString holds the new number.
                Assert.Equal("1", reply.Pole09);
                Assert.Equal(wz.Id, reply.ValueInt);
                string number = reply.ValueString;
                Assert.StartsWith("WZ ", number);

                DataRow header = Query("SELECT dok_Id, dok_Typ, dok_PlatnikId, dok_MagId FROM dok__Dokument WHERE dok_NrPelny = @nr", "@nr", number).Rows[0];
                // The header must have type 11, the local contractor's id 2 as payer, and
                // warehouse 1; the positions are then checked in lp order.
                Assert.Equal(new object[] { 11, 2, 1 }, new[] { header["dok_Typ"], header["dok_PlatnikId"], header["dok_MagId"] });
                DataTable positions = Query("SELECT tw_Symbol, ob_Ilosc, ob_CenaNetto FROM dok_Pozycja INNER JOIN tw__Towar ON ob_TowId = tw_Id "
                    + "WHERE ob_DokHanId = @id ORDER BY ob_DokHanLp", "@id", header["dok_Id"]);
                Assert.Equal(new[] { "WODA-05", "SOK-1L", "KAWA-250" }, positions.Rows.Cast<DataRow>().Select(r => r["tw_Symbol"]).ToArray());
                Assert.Equal(new[] { 2m, 1m, 3m }, positions.Rows.Cast<DataRow>().Select(r => (decimal)r["ob_Ilosc"]).ToArray());
                Assert.Equal(new[] { 1.20m, 3.50m, 14.00m }, positions.Rows.Cast<DataRow>().Select(r => (decimal)r["ob_CenaNetto"]).ToArray());
                // One unknown symbol makes the whole document fail, with Pole09 "0".
                Dokument unknown = LocalDocument("WZ", 11, string.Empty, "WODA-05", 1, 1.20m, 1, "NIEZNANY", 1, 1.00m, 2);
                Assert.Equal("0", collector.Ask(unknown.KomunikatZDokumentem().Tabela).Pole09);

                KomunikatClass printed = collector.Ask(new ClientCpu().ZapytanieDrukujDokument(number, 11).Tabela);
                Assert.Equal("Informacja", printed.Pole01);
                // The printout file is named after the number with '/' and spaces replaced by '_',
                // e.g. "WZ 5/X" becomes "WZ_5_X.txt" in the Wydruki folder.
                string printout = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Wydruki", number.Replace('/', '_').Replace(' ', '_') + ".txt");
                Assert.Contains("KAWA-250", File.ReadAllText(printout));
                // An unknown number is answered with Pole01 Błąd.
                Assert.Equal("Błąd", collector.Ask(new ClientCpu().ZapytanieDrukujDokument("WZ 999/1999", 11).Tabela).Pole01);

                // The local type INW with type 52 produces a number starting "IW ", carrying the
                // counted quantity 7.
                Dokument iw = LocalDocument("INW", 52, string.Empty, "CUKIER-1KG", 7, 0m, 1);
                KomunikatClass inventory = collector.Ask(iw.KomunikatZDokumentem().Tabela);
                Assert.StartsWith("IW ", inventory.ValueString);
                Assert.Equal(7m, (decimal)Query("SELECT ob_Ilosc FROM dok_Pozycja INNER JOIN dok__Dokument ON ob_DokHanId = dok_Id WHERE dok_NrPelny = @nr",
                    "@nr", inventory.ValueString).Rows[0][0]);
                Dokument unknownCount = LocalDocument("INW", 52, string.Empty, "CUKIER-1KG", 7, 0m, 1, "NIEZNANY", 2, 0m, 2);
                Assert.Equal("0", collector.Ask(unknownCount.KomunikatZDokumentem().Tabela).Pole09);
            }
            Klient.Program.ConnectionCE.Close();
        }

        [Fact]
        public void NewProductIsAddedAndThenFoundByItsBarcode()
        {
            ServerTests.StartServer();
            using (Collector collector = ServerDataTests.IdentifiedCollector())
            {
                ClientCpu cpu = new ClientCpu();
                Klient.Klasy.Towar product = new Klient.Klasy.Towar { Barcode = "5909999999999", Symbol = "HERBATA-100", Nazwa = "Herbata czarna 100 g", CenaNetto = 6.50m, CenaBrutto = 8.00m };
                // ValueInt 1 reports success; the product is then found by its barcode, with its
                // net price.
                Assert.Equal(1, collector.Ask(cpu.ZapytanieDodajNowyTowar(product, 1, 100).Tabela).ValueInt);

                DataRow found = collector.Ask(cpu.ZapytanieTowarBarcode("5909999999999", 1, 1, 0).Tabela).Tabela.Rows[0];
                Assert.Equal("HERBATA-100", found["Symbol"]);
                Assert.Equal(6.50m, (decimal)found["CenaNetto"]);

                // Adding the same product again returns -1, and the error text in Pole10 carries
                // the code the test expects.
                KomunikatClass again = collector.Ask(cpu.ZapytanieDodajNowyTowar(product, 1, 100).Tabela);
                Assert.Equal(-1, again.ValueInt);
                Assert.Contains("0x80040004", again.Pole10);
            }
        }

        [Fact]
        public void CompletedOrdersAreRealisedAndUpdatedInSubiekt()
        {
            ServerTests.StartServer();
            ClientStartTests.StartLocalDatabase();
            using (Collector collector = ServerDataTests.IdentifiedCollector())
            {
                Dokument zk = LocalDocument("ZK", 16, "ZK 1/2026", "WODA-05", 10, 1.50m, 1, "SOK-1L", 6, 4.20m, 2, "KAWA-250", 2, 15.90m, 3);
                // Realising the order as type 11 sets the order's status to 8 and creates a linked
                // document holding the collected quantities in lp order.
                KomunikatClass realised = collector.Ask(zk.GetCommuniqueForRealisationCompletedDocument(11, false, 0).Tabela);
                Assert.Equal("Informacja", realised.Pole01);
                Assert.Equal(8, Query("SELECT dok_Status FROM dok__Dokument WHERE dok_Id = 1").Rows[0][0]);
                DataTable wz = Query("SELECT ob_Ilosc FROM dok_Pozycja INNER JOIN dok__Dokument ON ob_DokHanId = dok_Id WHERE dok_Typ = 11 AND dok_DoDokId = 1 ORDER BY ob_DokHanLp");
                Assert.Equal(new[] { 10m, 6m, 2m }, wz.Rows.Cast<DataRow>().Select(r => (decimal)r[0]).ToArray());

                Dokument partly = LocalDocument("ZK", 16, "ZK 2/2026", "MYDLO-300", 5, 7.50m, 1, "CUKIER-1KG", 3, 4.50m, 2);
                // With the second argument true, the server also creates a new type 16 document
                // that refers to the realised order's number and has the same payer.
                Assert.Equal("Informacja", collector.Ask(partly.GetCommuniqueForRealisationCompletedDocument(11, true, 0).Tabela).Pole01);
                DataRow differential = Query("SELECT dok_Id, dok_Typ, dok_PlatnikId FROM dok__Dokument WHERE dok_DoDokNrPelny = 'ZK 2/2026' AND dok_Typ = 16").Rows[0];
                Assert.Equal(2, differential["dok_PlatnikId"]);
                Assert.Equal(5m, (decimal)Query("SELECT ob_Ilosc FROM dok_Pozycja WHERE ob_DokHanId = @id", "@id", differential["dok_Id"]).Rows[0][0]);

                Dokument zd = LocalDocument("ZD", 15, "ZD 1/2026", "KAWA-250", 20, 9.00m, 1, "CUKIER-1KG", 50, 2.80m, 2);
                // The order realised as type 10 gets status 8 and exactly one linked type-10
                // document.
                Assert.Equal("Informacja", collector.Ask(zd.GetCommuniqueForRealisationCompletedDocument(10, false, 0).Tabela).Pole01);
                Assert.Equal(8, Query("SELECT dok_Status FROM dok__Dokument WHERE dok_Id = 3").Rows[0][0]);
                Assert.Equal(1, Query("SELECT COUNT(*) FROM dok__Dokument WHERE dok_Typ = 10 AND dok_DoDokId = 3").Rows[0][0]);

                Dokument update = LocalDocument("ZK", 16, "ZK 3/2026", "WODA-05", 4, 1.50m, 1);
                // The update message rewrites the order's position quantity in place to the local
                // value 4.
                Assert.Equal("Informacja", collector.Ask(update.GetCommuniqueForUpdateCompletedDocument().Tabela).Pole01);
                Assert.Equal(4m, (decimal)Query("SELECT ob_Ilosc FROM dok_Pozycja WHERE ob_DokHanId = 4").Rows[0][0]);

                // Realising as type 9 with last argument 2 yields a document moving from warehouse
                // 1 to target warehouse 2, with the same quantity.
                Assert.Equal("Informacja", collector.Ask(update.GetCommuniqueForRealisationCompletedDocument(9, false, 2).Tabela).Pole01);
                DataRow mm = Query("SELECT dok_Id, dok_MagId, dok_MagDocelowyId FROM dok__Dokument WHERE dok_Typ = 9 AND dok_DoDokNrPelny = 'ZK 3/2026'").Rows[0];
                Assert.Equal(new object[] { 1, 2 }, new[] { mm["dok_MagId"], mm["dok_MagDocelowyId"] });
                Assert.Equal(4m, (decimal)Query("SELECT ob_Ilosc FROM dok_Pozycja WHERE ob_DokHanId = @id", "@id", mm["dok_Id"]).Rows[0][0]);
            }
            // Closes the local connection opened by StartLocalDatabase.
            Klient.Program.ConnectionCE.Close();
        }
    }
}
