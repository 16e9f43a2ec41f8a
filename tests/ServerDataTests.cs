/*
 * Sends the server the same request tables the collector's own code builds and checks the replies
 * against the demo database. Each test starts the shared server and opens a session through
 * IdentifiedCollector. That helper first sets the connection and user settings and sends the
 * identification message, then the test asks all of its queries over that one connection. Some
 * tests change demo rows through the other server test class's Query helper and put them back,
 * because every test in the Server collection shares the database.
 */
using System;
using System.Data;
using System.Linq;
using PriraTro;
using Xunit;
using ClientCpu = Klient.SubiektCPU;

namespace Tests
{
    /// <summary>
    /// The server's data commands, sent as the collector builds them, answered from the demo
    /// database through the SQL Server stand-in.
    /// </summary>
    [Collection("Server")]
    public class ServerDataTests : IClassFixture<SqlStandIn>
    {
        /// <summary>
        /// Turns a reply's table into an array so LINQ can select and filter its rows.
        /// </summary>
        private static DataRow[] Rows(KomunikatClass reply)
        {
            return reply.Tabela.Rows.Cast<DataRow>().ToArray();
        }

        /// <summary>A collector that has identified itself (600), as every session of the collector starts.</summary>
        internal static Collector IdentifiedCollector()
        {
            // These settings feed the identification message built below; the server must answer
            // Success before any data query is asked.
            Parametry.UseDefaultIdentificationDataToRunSubiektInstance = false;
            Klient.Parametry.SubiektSqlServer = Parametry.SQL_Server;
            Klient.Parametry.SubiektDatabase = "DEMO";
            Klient.Parametry.SubiektSqlUserName = "sa";
            Klient.Parametry.SubiektSqlUserPassword = "Demo#2026";
            Klient.Parametry.SubiektDatabaseIntegratedSecurity = false;
            Klient.Parametry.SubiektUserName = "Jan";
            Klient.Parametry.SubiektUserSurname = "Kowalski";
            Klient.Parametry.SubiektUserPassword = "jan";
            Collector collector = new Collector(ServerTests.Port);
            // The collector is handed back still open; each caller disposes it with using.
            Assert.Equal("Success", collector.Ask(new Klient.GetIdentificationCommuniqueToSend().Do().Tabela).Pole01);
            return collector;
        }

        [Fact]
        public void ListsComeFromTheDemoDatabase()
        {
            ServerTests.StartServer();
            using (Collector collector = IdentifiedCollector())
            {
                ClientCpu cpu = new ClientCpu();
                Assert.Equal(new[] { "Magazyn główny" }, Rows(collector.Ask(cpu.ZapytanieListaMagazynow().Tabela)).Select(r => r["Nazwa"]).ToArray());
                Assert.Equal(3, Rows(collector.Ask(cpu.ZapytanieListaGrupTowarowych().Tabela)).Length);
                // VAT rates come back in this order, so the assertion also checks ordering.
                Assert.Equal(new[] { "23%", "8%", "5%" }, Rows(collector.Ask(cpu.ZapytanieListaStawekVAT().Tabela)).Select(r => r["Nazwa"]).ToArray());

                DataRow[] levels = Rows(collector.Ask(cpu.ZapytanieWszystkieMozliweCeny().Tabela));
                Assert.Contains(levels, r => (int)r["IdCeny"] == 2 && (string)r["Nazwa"] == "Hurtowa");
                // Besides the named levels, the list includes an entry with id -1.
                Assert.Contains(levels, r => (int)r["IdCeny"] == -1);
                // For document type 11 the default price level is 2, compared as text.
                DataRow wz = Rows(collector.Ask(cpu.ZapytanieDomyslneCeny().Tabela)).Single(r => (int)r["TypDokumentu"] == 11);
                Assert.Equal("2", wz["IdCeny"].ToString());

                Assert.Equal(3, Rows(collector.Ask(cpu.GetDocumentsCategoryQuery().Tabela)).Length);
                DataRow[] users = Rows(collector.Ask(cpu.GetUsersQuery().Tabela));
                Assert.Contains(users, r => (string)r["Surname"] == "Kowalski");
                Assert.Equal(3, users.Length);
                DataRow[] units = Rows(collector.Ask(cpu.GetMeasurmentsUnitsQuery().Tabela));
                // The full unit list gives karton a converter value of 0 and szt. a value of 1.
                // Product 4 lists only its own units, in the order opak., karton.
                Assert.Contains(units, r => (string)r["Id"] == "karton" && (decimal)r["ConverterValue"] == 0m);
                Assert.Contains(units, r => (string)r["Id"] == "szt." && (decimal)r["ConverterValue"] == 1m);
                DataRow[] productUnits = Rows(collector.Ask(cpu.GetMeasurmentsUnitsForProductQuery(4).Tabela));
                Assert.Equal(new[] { "opak.", "karton" }, productUnits.Select(r => r["Id"]).ToArray());

                // A unit with a NULL third column is added for product 5, and the reply to that
                // query is ignored. The VAT list asked afterwards must still arrive, showing the
                // session survives it. The row is then deleted so other tests see the original
                // data.
                ServerSferaTests.Query("INSERT INTO tw_JednMiary VALUES (5, 'worek', NULL)");
                collector.Ask(cpu.GetMeasurmentsUnitsForProductQuery(5).Tabela);
                Assert.Equal(3, Rows(collector.Ask(cpu.ZapytanieListaStawekVAT().Tabela)).Length);
                ServerSferaTests.Query("DELETE FROM tw_JednMiary WHERE jm_IdJednMiary = 'worek'");
            }
        }

        [Fact]
        public void ProductIsFoundByBarcodeSymbolOrNameWithPriceAndStock()
        {
            ServerTests.StartServer();
            using (Collector collector = IdentifiedCollector())
            {
                ClientCpu cpu = new ClientCpu();
                // A barcode lookup returns exactly one row, here with net price 3.50 and stock 12.
                DataRow byBarcode = Rows(collector.Ask(cpu.ZapytanieTowarBarcode("2000000000022", 2, 2, 0).Tabela)).Single();
                Assert.Equal("SOK-1L", byBarcode["Symbol"]);
                Assert.Equal(3.50m, (decimal)byBarcode["CenaNetto"]);
                Assert.Equal(12m, (decimal)byBarcode["StanMagazynu"]);

                // Changing only the second and third arguments selects another price: 14.90 here,
                // 13.90 on the next query.
                DataRow anyWarehouse = Rows(collector.Ask(cpu.ZapytanieTowarSymbol("KAWA", -100, -11, 1).Tabela)).Single();
                Assert.Equal("KAWA-250", anyWarehouse["Symbol"]);
                Assert.Equal(14.90m, (decimal)anyWarehouse["CenaNetto"]);
                Assert.Equal(24.5m, (decimal)anyWarehouse["StanMagazynu"]);
                Assert.Equal(13.90m, (decimal)Rows(collector.Ask(cpu.ZapytanieTowarSymbol("KAWA", 1, -14, 0).Tabela)).Single()["CenaNetto"]);
                // When the product has no price for the requested level, the row still comes back,
                // with net price 0 but a non-zero VAT rate.
                DataRow noPriceAtLevel = Rows(collector.Ask(cpu.ZapytanieTowarSymbol("SOK", 1, -10, 0).Tabela)).Single();
                Assert.Equal("SOK-1L", noPriceAtLevel["Symbol"]);
                Assert.Equal(0m, (decimal)noPriceAtLevel["CenaNetto"]);
                Assert.NotEqual(0m, (decimal)noPriceAtLevel["Vat"]);

                KomunikatClass byName = collector.Ask(cpu.ProductByNameQuery("Cukier", 1, 1, 0).Tabela);
                Assert.Equal("CUKIER-1KG", Rows(byName).Single()["Symbol"]);

                // An unknown barcode yields a single row with an empty Symbol rather than an empty
                // table.
                KomunikatClass missing = collector.Ask(cpu.ZapytanieTowarBarcode("0000000000000", 1, 1, 0).Tabela);
                Assert.Equal(string.Empty, Rows(missing).Single()["Symbol"].ToString());

                // With the flag false, 'Sok' finds SOK-1L and 'wycofany' finds nothing; with the
                // flag true, 'WY' finds the WYCOFANY product.
                Assert.Equal(new[] { "SOK-1L" }, Rows(collector.Ask(cpu.SzukanieTowar("Sok", false).Tabela)).Select(r => r["Symbol"]).ToArray());
                Assert.Empty(Rows(collector.Ask(cpu.SzukanieTowar("wycofany", false).Tabela)));
                Assert.Equal(new[] { "WYCOFANY" }, Rows(collector.Ask(cpu.SzukanieTowar("WY", true).Tabela)).Select(r => r["Symbol"]).ToArray());
                // A NULL mass is reported as Waga 0. The original 0.25 is written back before the
                // assertion, so a failure still leaves the data intact.
                ServerSferaTests.Query("UPDATE tw__Towar SET tw_Masa = NULL WHERE tw_Symbol = 'KAWA-250'");
                DataRow[] listed = Rows(collector.Ask(cpu.SzukanieTowar("A", true).Tabela));
                ServerSferaTests.Query("UPDATE tw__Towar SET tw_Masa = 0.25 WHERE tw_Symbol = 'KAWA-250'");
                Assert.Equal(0m, (decimal)listed.Single(r => (string)r["Symbol"] == "KAWA-250")["Waga"]);
            }
        }

        /// <summary>The contractor search as Kontrahenci sends it (201).</summary>
        private static DataTable ContractorQuery(string text)
        {
            // Type question plus the required-answer flag make the server reply with the matching
            // rows; the search text travels in ValueString.
            Klient.Klasy.Komunikat query = new Klient.Klasy.Komunikat(Klient.TypTabeli.Pusta);
            query.KomunikatTyp = Klient.TypKomunikatu.question;
            query.KomunikatKomenda = Klient.KomendaKomunikatu.ListaKontrahentow_wgNazwy;
            query.KomunikatWymagaOdpowiedzi = Klient.KomunikatWymagaOdpowiedzi.TAK;
            query.ValueString = text;
            return query.Tabela;
        }

        [Fact]
        public void ContractorsAreSearchedByNameOrSymbolSkippingBlockedOnes()
        {
            ServerTests.StartServer();
            using (Collector collector = IdentifiedCollector())
            {
                // 'hurt' matches HURT-POL whatever the letter case. 'Zablok' matches only a
                // blocked contractor, so nothing is returned.
                Assert.Equal(new[] { "HURT-POL" }, Rows(collector.Ask(ContractorQuery("hurt"))).Select(r => r["Symbol"]).ToArray());
                Assert.Empty(Rows(collector.Ask(ContractorQuery("Zablok"))));
            }
        }

        [Fact]
        public void OrdersAreListedAndTheirPositionsDownloaded()
        {
            ServerTests.StartServer();
            using (Collector collector = IdentifiedCollector())
            {
                ClientCpu cpu = new ClientCpu();
                // Orders dated today come back with the higher number first.
                DataRow[] today = Rows(collector.Ask(cpu.ZapytanieListaDokumentow(1, DateTime.Today, 1, 16, true).Tabela));
                Assert.Equal(new[] { "ZK 2/2026", "ZK 1/2026" }, today.Select(r => r["dok_NrPelny"]).ToArray());
                // Searching by number text finds order 3 when the last flag is false, but the same
                // search returns nothing with the flag true.
                DataRow[] searched = Rows(collector.Ask(cpu.ZapytanieListaDokumentow(1, "ZK 3", 5, false).Tabela));
                Assert.Equal("ZK 3/2026", searched.Single()["dok_NrPelny"]);
                Assert.Empty(Rows(collector.Ask(cpu.ZapytanieListaDokumentow(1, "ZK 3", 5, true).Tabela)));

                // Pole01 of the positions reply carries the contractor's symbol. Each row carries
                // the quantity, the product's extra barcodes each followed by ';', and the stock
                // as an int.
                KomunikatClass positions = collector.Ask(cpu.ZapytanieDokumentKompletacjaPozycje(1, true, 1).Tabela);
                Assert.Equal("HURT-POL", positions.Pole01);
                DataRow juice = Rows(positions).Single(r => (string)r["TowarSymbol"] == "SOK-1L");
                Assert.Equal(6m, (decimal)juice["Ilosc"]);
                Assert.Equal("2000000000015;2000000000022;", juice["extraBarcodes"]);
                Assert.Equal(60, (int)juice["Stan"]);

                // Without a stock row for product 4 in warehouse 1, the position still appears
                // with Stan 0 and the order keeps all three rows. The stock row is re-inserted
                // right after the query.
                ServerSferaTests.Query("DELETE FROM tw_Stan WHERE st_TowId = 4 AND st_MagId = 1");
                DataRow[] withoutStock = Rows(collector.Ask(cpu.ZapytanieDokumentKompletacjaPozycje(1, true, 1).Tabela));
                ServerSferaTests.Query("INSERT INTO tw_Stan VALUES (4, 1, 18.5)");
                Assert.Equal(0, (int)withoutStock.Single(r => (string)r["TowarSymbol"] == "KAWA-250")["Stan"]);
                Assert.Equal(3, withoutStock.Length);
            }
        }

        /// <summary>
        /// Observer that keeps only the most recent notification, so the test can check the outcome
        /// of each Do call.
        /// </summary>
        private class Watcher : IWatchingObject
        {
            public Information Last;

            public void Update(Information information, object objectData)
            {
                Last = information;
            }
        }

        [Fact]
        public void SettingsDialogListsTheSubiektDatabasesAndTestsTheConnection()
        {
            DatabaseConnectionParameters parameters = new DatabaseConnectionParameters
            {
                Server = Parametry.SQL_Server, UserID = "sa", Password = "Demo#2026", IntegratedSecurity = false, InitialCatalog = string.Empty
            };
            // With an empty initial catalog the server's databases are listed, and only DEMO is
            // returned.
            Assert.Equal(new[] { "DEMO" }, new GetDatabases().Do(parameters).ToArray());

            Watcher watcher = new Watcher();
            TestConnectionToDatabase test = new TestConnectionToDatabase();
            test.AddObserver(watcher);
            // The connection test reports through its observers rather than a return value:
            // success first, then the SQL error once the password is changed.
            test.Do(parameters);
            Assert.Equal(Information.SuccesfullConnectedToSqlServer, watcher.Last);
            parameters.Password = "zle";
            test.Do(parameters);
            Assert.Equal(Information.SqlServerErrorConnected, watcher.Last);
        }
    }
}
