/*
 * Checks the client's start-up: building a fresh local SQL Server Compact database with the schema
 * the program reads, and saving and reloading the settings file. Both tests touch static state,
 * namely the program's path and connection and the Parametry values. The Client collection
 * therefore runs them one at a time, and each test closes or restores what it changed.
 */
using System.Data.SqlServerCe;
using System.IO;
using Klient;
using Klient.Okna;
using Xunit;

namespace Tests
{
    /// <summary>
    /// DisableParallelization keeps this collection from running alongside any other, since its
    /// tests share static settings and the local connection.
    /// </summary>
    [CollectionDefinition("Client", DisableParallelization = true)]
    public class ClientCollection { }

    [Collection("Client")]
    public class ClientStartTests
    {
        /// <summary>Starts the local database as Program.Main does, in a folder of its own.</summary>
        internal static void StartLocalDatabase()
        {
            string folder = Path.Combine(Path.GetTempPath(), "klient-tests");
            Directory.CreateDirectory(folder);
            // Deleting the file first makes InitDatabase create it anew; File.Delete does nothing
            // when the file is absent.
            File.Delete(Path.Combine(folder, "mgtol.sdf"));
            Klient.Program.ApplicationPath = folder;
            // The order mirrors start-up: create the file, open and test the connection, then
            // apply the schema updates.
            Assert.True(new InitDatabase().Do());
            new TestConnectionWithLocalDatabase().Do();
            new DatabaseUpdater().Update();
        }

        private static bool HasColumn(string table, string column)
        {
            // WHERE 1=0 returns no rows, but the reader still exposes every column name; the
            // comparison below is case-sensitive.
            using (SqlCeCommand command = new SqlCeCommand("SELECT * FROM " + table + " WHERE 1=0", Klient.Program.ConnectionCE))
            using (SqlCeDataReader reader = command.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (reader.GetName(i) == column) return true;
                }
            }
            return false;
        }

        [Fact]
        public void StartCreatesTheLocalDatabaseWithEveryColumnTheProgramReads()
        {
            StartLocalDatabase();
            Assert.True(HasColumn("dokumenty", "destinationWarehouseId"));
            Assert.True(HasColumn("towary", "nowy"));
            Assert.True(HasColumn("pozycje", "extraBarcodes"));
            // The shared connection is closed so that the next test starts from a closed
            // connection.
            Klient.Program.ConnectionCE.Close();
        }

        [Fact]
        public void SettingsAreSavedAndReadBackWithTheirTypesAndThePasswordHidden()
        {
            // Backslashes become '/', which the file APIs accept as a separator; the original
            // bytes are kept so finally can restore the file exactly.
            string file = Parametry.FileName.Replace('\\', '/');
            byte[] savedFile = File.ReadAllBytes(file);
            string serwer = Parametry.Serwer, password = Parametry.SubiektUserPassword;
            int port = Parametry.Port;
            decimal autoIlosc = Parametry.AutoIlosc;
            PoleType pole01Type = Parametry.Pole01Type;
            try
            {
                Parametry.Serwer = "127.0.0.1";
                Parametry.Port = 8081;
                Parametry.AutoIlosc = 2.5m;
                Parametry.Pole01Type = PoleType.Liczba;
                Parametry.SubiektUserPassword = "Tajne#1";
                Parametry.SaveParameters();
                // The password must not appear as plain text in the saved file, yet loading must
                // give it back unchanged.
                Assert.DoesNotContain("Tajne#1", File.ReadAllText(file));

                // Every value is cleared before loading, so each assertion below proves the value
                // was read from the file.
                Parametry.Serwer = string.Empty;
                Parametry.Port = 0;
                Parametry.AutoIlosc = 0;
                Parametry.Pole01Type = PoleType.Brak;
                Parametry.SubiektUserPassword = string.Empty;
                Assert.True(Parametry.LoadParameters());

                Assert.Equal("127.0.0.1", Parametry.Serwer);
                Assert.Equal(8081, Parametry.Port);
                Assert.Equal(2.5m, Parametry.AutoIlosc);
                Assert.Equal(PoleType.Liczba, Parametry.Pole01Type);
                Assert.Equal("Tajne#1", Parametry.SubiektUserPassword);
            }
            finally
            {
                Parametry.Serwer = serwer;
                Parametry.Port = port;
                Parametry.AutoIlosc = autoIlosc;
                Parametry.Pole01Type = pole01Type;
                Parametry.SubiektUserPassword = password;
                File.WriteAllBytes(file, savedFile);
            }
        }
    }
}
