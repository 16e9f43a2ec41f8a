/*
 * Runs order completion on the collector from end to end. DownloadOrder starts the server and the
 * local database, connects, and picks a ZK order by its full number from the downloaded list. The
 * fake MainView stands in for the window: it records the control the controller shows and every
 * message or question. The first test scans all positions, runs into the over-quantity check,
 * realises the order as WZ and reads the outcome straight from Subiekt's tables. The second
 * completes part of an order, puts it aside, resumes it from the local database and updates it in
 * Subiekt, then repeats the update with no server. Both tests close Klient.Program.ConnectionCE in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Klient;
using Klient.BazaDanych.Models;
using Klient.BazaDanych.Repositories;
using Klient.Interfaces;
using Klient.Klasy;
using Klient.ViewModel.Completion;
using Klient.ViewModel.Completion.Controller;
using Klient.ViewModel.Completion.DocumentRealisation;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Order completion as the collector runs it: the order downloaded from the server, the
    /// controller with its parts and views, and the order realised or updated in Subiekt.
    /// </summary>
    [Collection("Server")]
    public class ClientCompletionTests : IClassFixture<SqlStandIn>
    {
        /// <summary>
        /// A window-free view. Messages are kept trimmed so Assert.Contains can match their exact
        /// text. Questions are logged in the same list and answered with Answer, which is Yes
        /// unless changed. Main is set only through SetViewModel.
        /// </summary>
        private class MainView : ICompletionProcessMainView
        {
            public Control Shown;
            public readonly List<string> Infos = new List<string>();
            public bool Closed;
            public DialogResult Answer = DialogResult.Yes;

            public CompletionMainViewModel Main;

            public void SetViewModel(CompletionMainViewModel viewModel) { Main = viewModel; }
            public void DisplayView(Control control) { Shown = control; }
            public void DisplayInfo(string message, bool isError, bool useNewLayout) { Infos.Add(message.Trim()); }
            public void CloseWindow() { Closed = true; }
            public DialogResult DisplayQuery(string query) { Infos.Add(query); return Answer; }

            /// <summary>
            /// Casts the binding context of the control shown last. If the controller shows a view
            /// of another type, the cast throws InvalidCastException.
            /// </summary>
            public T ViewModel<T>() { return (T)((IView)Shown).GetBindingContext(); }

            /// <summary>Scans a barcode on the list and enters the quantity for the position.</summary>
            public void Complete(string barcode, decimal quantity)
            {
                // Expects the position list to be on screen. The scan then has to bring up the
                // quantity view, or the next cast throws.
                CompletionSelectingPositionViewModel select = ViewModel<CompletionSelectingPositionViewModel>();
                select.Execute(select.BarcodeReadedCommand, barcode);
                CompletionAddingQuantityViewModel add = ViewModel<CompletionAddingQuantityViewModel>();
                add.Execute(add.UpdatePositionCommand, quantity);
            }
        }

        /// <summary>
        /// The first name matches the warehouse name passed by DownloadOrder.
        /// </summary>
        private static readonly List<Warehouse> Warehouses = new List<Warehouse> { new Warehouse { Id = 1, Name = "Magazyn główny" }, new Warehouse { Id = 2, Name = "Sklep" } };

        /// <summary>The collector connected and the order downloaded as DokumentyKompletacja does it.</summary>
        private static Dokument DownloadOrder(string number, int type)
        {
            ServerTests.StartServer();
            ClientStartTests.StartLocalDatabase();
            ServerDataTests.IdentifiedCollector().Dispose();
            Klient.Parametry.Serwer = "127.0.0.1";
            Klient.Parametry.Port = ServerTests.Port;
            ServerConnection connection = ServerConnection.GetInstance();
            connection.ConnectedEvent += () => { };
            connection.DisconnectedEvent += () => { };
            connection.ConnectToServer();
            connection.Send(new SubiektCPU().ZapytanieListaDokumentow(1, DateTime.Today, 0, type, true));
            // Single throws if the number is missing from the list or appears more than once.
            DataRow order = connection.ReadDataKomunikat().Tabela.Rows.Cast<DataRow>().Single(r => (string)r["dok_NrPelny"] == number);
            return new DownloadingDocumentToComplete().Execute(order, 1, "Magazyn główny");
        }

        private static object Subiekt(string sql)
        {
            // Appends a password to the client's connection string. ExecuteScalar gives the first
            // column of the first row.
            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(PriraTro.SqlConnecter.Instancja.SqlConnection.ConnectionString + ";Password=Demo#2026"))
            {
                connection.Open();
                return new System.Data.SqlClient.SqlCommand(sql, connection).ExecuteScalar();
            }
        }

        [Fact]
        public void OrderIsCompletedByScanningAndRealisedAsWz()
        {
            Dokument order = DownloadOrder("ZK 1/2026", 16);
            try
            {
                List<Pozycja> positions = new PositionRepository().GetAllForDocument(order.Id);
                // A fresh download has nothing completed yet. The targets to complete are 10, 6
                // and 2.
                Assert.Equal(new[] { 0m, 0m, 0m }, positions.Select(p => p.Ilosc).ToArray());
                Assert.Equal(new[] { 10m, 6m, 2m }, positions.Select(p => p.IloscKompletacja).ToArray());
                Assert.Equal(3, new ProductsPositionsFromLocalDatabase().Get("id_pozycje", "asc", order).Count);

                MainView view = new MainView();
                new CompletionProcessController(view, order, Warehouses);
                // 7 exceeds the 6 declared for this barcode's position, so an error is shown. The
                // quantity view stays up, which lets the next line enter 6 on it.
                view.Complete("2000000000022", 7m);
                Assert.Contains("Nie można przekroczyć ilości zadeklarowanej na dokumencie", view.Infos);
                view.ViewModel<CompletionAddingQuantityViewModel>().Execute(view.ViewModel<CompletionAddingQuantityViewModel>().UpdatePositionCommand, 6m);
                view.Complete("5900000000012", 10m);
                view.Complete("5900000000050", 2m);
                // The third position is the last one needed, so the completion message appears.
                Assert.Contains("Dokument został skompletowany", view.Infos);

                DocumentRealisationViewModel realise = view.ViewModel<DocumentRealisationViewModel>();
                Assert.Equal("WZ", realise.DocumentType.Name);
                realise.Execute(realise.RealiseDocumentCommand, null);
                Assert.Contains("Zamówienie zrealizowane w Subiekcie GT.", view.Infos);
                Assert.True(view.Closed);
                // Both checks read Subiekt directly. The WZ linked to the order must hold 10 + 6 +
                // 2 = 18.
                Assert.Equal(8, Subiekt("SELECT dok_Status FROM dok__Dokument WHERE dok_NrPelny = 'ZK 1/2026'"));
                Assert.Equal(18m, Subiekt("SELECT SUM(ob_Ilosc) FROM dok_Pozycja INNER JOIN dok__Dokument ON ob_DokHanId = dok_Id WHERE dok_Typ = 11 AND dok_DoDokId = 1"));
                // After realisation no completion is left in the local database.
                Assert.False(new Dokument().CheckIfCompletionExistInLocalDatabase());
            }
            finally
            {
                Klient.Program.ConnectionCE.Close();
            }
        }

        [Fact]
        public void PartlyCompletedOrderIsPutAsideResumedAndUpdated()
        {
            Dokument order = DownloadOrder("ZK 2/2026", 16);
            try
            {
                MainView view = new MainView();
                new CompletionProcessController(view, order, Warehouses);
                // The keypad's point is read as such on a terminal whose culture writes a comma.
                CompletionSelectingPositionViewModel scan = view.ViewModel<CompletionSelectingPositionViewModel>();
                scan.Execute(scan.BarcodeReadedCommand, "5900000000067");
                // The quantity is typed with a point. Enter is then sent under pl-PL, a culture
                // that writes a comma, to show the point is still read as a decimal separator.
                view.ViewModel<CompletionAddingQuantityViewModel>().QuantityToAdd = "1.5";
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
                try
                {
                    // OnKeyPress is protected, so it is reached by reflection. It is invoked on
                    // the control shown at that moment.
                    typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(view.Shown, new object[] { new KeyPressEventArgs('\r') });
                }
                finally
                {
                    // The thread's culture is restored even if the key press throws, so later
                    // tests run with the culture they started with.
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
                Assert.Equal(1.5m, new PositionRepository().GetAllForDocument(order.Id).Single(p => p.Symbol == "CUKIER-1KG").Ilosc);
                // A second 1.5 on the same position brings it to 3, the value checked in Subiekt
                // after the update.
                view.Complete("5900000000067", 1.5m);
                CompletionSelectingPositionViewModel select = view.ViewModel<CompletionSelectingPositionViewModel>();
                // Leaving an unfinished document asks whether to put it aside. The view answers
                // Yes, after which the window closes and the completion stays local.
                select.Execute(select.ReturnCommand, null);
                Assert.Contains("Dokument nieskompletowany. Czy chcesz odłożyć dokument?", view.Infos);
                Assert.True(view.Closed);

                Dokument resumed = new Dokument();
                Assert.True(resumed.CheckIfCompletionExistInLocalDatabase());
                resumed.LoadFromLocalDatabase();
                Assert.Equal("ZK 2/2026", resumed.NrDokumentu);
                MainView again = new MainView();
                new CompletionProcessController(again, resumed, Warehouses);
                // The resumed order still lists this position as uncompleted.
                Assert.Single(new GettingPositionsForDocument(resumed.Id).GetAllUncompleted().Where(p => p.Symbol == "CUKIER-1KG"));

                // The first context-menu item has to open the realisation view, or the cast on the
                // next line throws.
                again.Main.ContextMenu.MenuItems[0].PerformClick();
                DocumentRealisationViewModel realise = again.ViewModel<DocumentRealisationViewModel>();
                realise.Execute(realise.UpdateDocumentCommand, null);
                Assert.Contains("Zamówienie zaktualizowane w Subiekcie GT", again.Infos);
                Assert.Equal(3m, Subiekt("SELECT ob_Ilosc FROM dok_Pozycja WHERE ob_DokHanId = 2 AND ob_DokHanLp = 2"));

                // With the connection closed and no server address set, the update sent with
                // AutoConnect on must end with IsError.
                ServerConnection.GetInstance().CloseConnection();
                Klient.Parametry.Serwer = string.Empty;
                bool autoConnect = Klient.Parametry.AutoConnect;
                Klient.Parametry.AutoConnect = true;
                ActionWithCompletedOrder withoutServer = new ActionWithCompletedOrder();
                withoutServer.Execute(resumed.GetCommuniqueForUpdateCompletedDocument());
                Klient.Parametry.AutoConnect = autoConnect;
                Assert.True(withoutServer.IsError);
            }
            finally
            {
                Klient.Program.ConnectionCE.Close();
            }
        }
    }
}
