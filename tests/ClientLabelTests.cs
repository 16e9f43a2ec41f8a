/*
 * Drives the label printer and the font installer against a TCP listener on the loopback address
 * and checks the text they send. Printed points the shared printer settings at a fresh listener,
 * runs the print action and collects one connection's stream. The tests then assert on that
 * decoded text or, when the template file is absent, check that the error is recorded and no
 * connection was made.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Klient.Klasy;
using Klient.Printer;
using Xunit;

namespace Tests
{
    /// <summary>Label printing and printer fonts, sent to a printer listening on this machine.</summary>
    [Collection("Client")]
    public class ClientLabelTests
    {
        /// <summary>Points the settings at a listener and returns what one connection sends to it.</summary>
        private static string Printed(System.Action print)
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint and
            // written into the shared settings before the print action runs.
            TcpListener printer = new TcpListener(IPAddress.Loopback, 0);
            printer.Start();
            Klient.Parametry.LabelPrinterAddress = "127.0.0.1";
            Klient.Parametry.LabelPrinterPort = ((IPEndPoint)printer.LocalEndpoint).Port;
            MemoryStream received = new MemoryStream();
            // The reader accepts a single connection and copies until the sender closes it, so the
            // result holds one whole transmission.
            Thread reader = new Thread(() =>
            {
                using (TcpClient client = printer.AcceptTcpClient())
                {
                    client.GetStream().CopyTo(received);
                }
            });
            // As a background thread it cannot keep the test process alive if no connection ever
            // arrives.
            reader.IsBackground = true;
            reader.Start();
            print();
            // Waits at most five seconds, then stops the listener and returns whatever had been
            // received by then.
            reader.Join(5000);
            printer.Stop();
            // Decoding as code page 1250 makes the Polish letters compare equal to the expected
            // strings.
            return Encoding.GetEncoding(1250).GetString(received.ToArray());
        }

        [Fact]
        public void PriceCheckersLabelCarriesTheProductsValues()
        {
            Towar product = new Towar { Id = 2, Nazwa = "Sok jabłkowy 1 l", Symbol = "SOK-1L", Barcode = "5900000000029", CenaNetto = 4.20m, CenaBrutto = 4.54m,
                Currency = "PLN", BasicMeasurmentUnit = "szt.", Weight = 1.05m };
            LabelPrinter printer = new LabelPrinter();
            string label = Printed(() => printer.Print(new ProductToLabelDataMapper().Get(product)));

            Assert.False(printer.IsError);
            Assert.Contains("^FDSok jabłkowy 1 l^FS", label);
            // The gross price 4.54 is printed with the zł sign, while the net line joins 4.20 with
            // the unit szt.
            Assert.Contains("^FD4.54 zł^FS", label);
            Assert.Contains("Netto: 4.20 zł / szt.", label);
            Assert.Contains("^FD5900000000029^FS", label);
            // Fails if any '[' is left anywhere in the sent text.
            Assert.DoesNotContain("[", label);
        }

        [Fact]
        public void MissingTemplateIsThePrintersErrorAndNothingIsSent()
        {
            // The template setting is shared static state, so it is saved here and restored in
            // finally for the other tests of the collection.
            string template = Klient.Parametry.LabelPrinterTemplate;
            Klient.Parametry.LabelPrinterTemplate = "brak.txt";
            try
            {
                LabelPrinter printer = new LabelPrinter();
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                // Pointing the port at this listener lets Pending show whether the printer tried
                // to connect at all.
                Klient.Parametry.LabelPrinterPort = ((IPEndPoint)listener.LocalEndpoint).Port;
                printer.Print(new ProductToLabelDataMapper().Get(new Towar()));
                Assert.True(printer.IsError);
                Assert.Contains("brak.txt", printer.Error);
                Assert.False(listener.Pending());
                listener.Stop();
            }
            finally
            {
                Klient.Parametry.LabelPrinterTemplate = template;
            }
        }

        [Fact]
        public void InstalledFontsFileIsSentToThePrinter()
        {
            Assert.Contains("polskie.fnt", new PrinterFonts().Get());
            PrinterFontsInstaller installer = new PrinterFontsInstaller();
            string sent = Printed(() => installer.Install("polskie.fnt"));
            Assert.False(installer.IsError);
            // The sent text must equal the font file in the Fonts folder under the application's
            // base directory, unchanged.
            Assert.Equal(File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Fonts", "polskie.fnt")), sent);
        }
    }
}
