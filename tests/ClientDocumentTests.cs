/*
 * Tests the collector's local documents on the database started by ClientStartTests. NewDocument
 * numbers a document with WyznaczNowyNumer and adds it. The tests check totals, numbering, the
 * message built for Subiekt, saving and reloading, and deletion, then edit and delete a position.
 * They also open two dialogs and drive the edit view model through its checks. Tests that open the
 * local database close Klient.Program.ConnectionCE in finally.
 */
using System.Collections.Generic;
using Klient.BazaDanych;
using Klient.BazaDanych.Models;
using Klient.BazaDanych.Repositories;
using Klient.Interfaces;
using Klient.Klasy;
using Klient.Okna;
using Klient.ViewModel;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>The collector's local documents: numbering, positions, totals, edition and the message to Subiekt.</summary>
    [Collection("Client")]
    public class ClientDocumentTests
    {
        private static Towar Product(string symbol, decimal netto, decimal brutto)
        {
            // The barcode is the symbol prefixed with 590, and the id is always 1.
            return new Towar { Id = 1, Symbol = symbol, Nazwa = symbol, Barcode = "590" + symbol, CenaNetto = netto, CenaBrutto = brutto, MeasurmentUnitOnDocument = "szt." };
        }

        /// <summary>A new local document as Dokumenty adds it.</summary>
        private static Dokument NewDocument(string type, int subiektType, int contractorId)
        {
            Dokument document = new Dokument { Typ = type, TypSubiekta = subiektType, MagazynId = 1 };
            document.Kontrahent = new Kontrahent { Id = contractorId, Nazwa = "Hurt-Pol" };
            document.Nr = document.WyznaczNowyNumer();
            // The pattern pads the number to two digits, so number 1 gives the type followed by
            // 01.
            document.NrDokumentu = type + " " + document.Nr.ToString("#00");
            document.Dodaj();
            return document;
        }

        [Fact]
        public void LocalDocumentKeepsItsPositionsTotalsAndNumberAndIsSentWithThem()
        {
            ClientStartTests.StartLocalDatabase();
            try
            {
                Dokument wz = NewDocument("WZ", 11, 1);
                Assert.True(wz.DodajPozycje(Product("WODA-05", 1.20m, 1.48m), 2, string.Empty, string.Empty));
                Assert.True(wz.DodajPozycje(Product("KAWA-250", 14.00m, 15.12m), 3, string.Empty, string.Empty));
                Assert.Equal(2, wz.IlePozycji);
                // Net total is 2 × 1.20 + 3 × 14.00 = 2.40 + 42.00 = 44.40. Gross total is 2 ×
                // 1.48 + 3 × 15.12 = 2.96 + 45.36 = 48.32.
                Assert.Equal(44.40m, wz.WartoscNetto);
                Assert.Equal(48.32m, wz.WartoscBrutto);
                // The next WZ added after this one gets number 2.
                Assert.Equal(2, NewDocument("WZ", 11, 1).Nr);

                Komunikat message = wz.KomunikatZDokumentem();
                Assert.Equal(Klient.KomendaKomunikatu.DokumentPozycje, message.KomunikatKomenda);
                Assert.Equal("1", message.Pole02);
                // The second field carries 1 for this WZ, and the fourth carries its Subiekt type
                // 11.
                Assert.Equal("11", message.Pole04);
                Assert.Equal(new[] { 1.20m, 14.00m }, new[] { (decimal)message.Tabela.Rows[0]["cenan"], (decimal)message.Tabela.Rows[1]["cenan"] });
                Assert.Equal(0, (int)message.Tabela.Rows[0]["rabat"]);

                Dokument mm = NewDocument("MM", 9, -1);
                mm.DestinationWarehouseId = 2;
                // For an MM the second field carries the destination warehouse id.
                Assert.Equal("2", mm.KomunikatZDokumentem().Pole02);

                wz.NrDokumentu = "WZ 7/2026";
                // The new number is saved and then read back through a separate object.
                Assert.True(wz.ZapiszNrDokumentu());
                Dokument loaded = new Dokument();
                Assert.True(loaded.WczytajZBazy(wz.Id));
                Assert.Equal("WZ 7/2026", loaded.NrDokumentu);
                loaded.Data = new System.DateTime(2026, 12, 13, 17, 21, 0);
                // The date is shown to the minute, without seconds.
                Assert.Contains("Data: 2026-12-13 17:21", loaded.DokumentInfo());

                Assert.True(new Usun().Dokument(wz.Id));
                // Deleting the document also removes its positions.
                Assert.Empty(new PositionRepository().GetAllForDocument(wz.Id));
                // A newly added ZK with no positions reports itself as completed.
                Assert.True(NewDocument("ZK", 16, 1).Skompletowany());
            }
            finally
            {
                Klient.Program.ConnectionCE.Close();
            }
        }

        [Fact]
        public void PositionIsEditedAndDeletedInTheLocalDatabase()
        {
            ClientStartTests.StartLocalDatabase();
            try
            {
                Dokument pz = NewDocument("PZ", 10, 3);
                pz.DodajPozycje(Product("SOK-1L", 2.40m, 2.59m), 5, string.Empty, string.Empty);
                Pozycja position = new PositionRepository().GetAllForDocument(pz.Id)[0];
                position.Ilosc = 7.5m;
                position.CenaNetto = 2.10m;
                Assert.True(new PositionRepository().Update(position));
                Pozycja edited = new PositionRepository().GetById((int)position.Id);
                Assert.Equal(7.5m, edited.Ilosc);
                Assert.Equal(2.10m, edited.CenaNetto);
                // Updating quantity and price leaves the position's number on the document
                // unchanged.
                Assert.Equal(1, edited.NumberOnDocument);

                Assert.True(new PositionRepository().Delete((int)position.Id));
                // Once the only position is deleted, the document counts none.
                Assert.Equal(0, pz.IlePozycji);
            }
            finally
            {
                Klient.Program.ConnectionCE.Close();
            }
        }

        [Fact]
        public void PositionDialogsShowTheEnabledExtraFieldsAndTakeOnlyAListedUnit()
        {
            // Pole02Type is static, so it is restored in finally for later tests.
            PoleType pole02Type = Klient.Parametry.Pole02Type;
            Klient.Parametry.Pole02Type = PoleType.Tekst;
            try
            {
                using (EdycjaPozycji edit = new EdycjaPozycji { TrybDodawania = TrybEdycji.EdycjaDokumentu, Pozycja = new Pozycja { Nazwa = "Sok", Barcode = "5900000000029" } })
                {
                    edit.Show();
                    // Find with true also searches nested controls, and [0] throws if the box is
                    // absent. Visible reads true only once the form itself is shown, hence Show
                    // first.
                    Assert.True(edit.Controls.Find("textBoxPole02", true)[0].Visible);
                }
            }
            finally
            {
                Klient.Parametry.Pole02Type = pole02Type;
            }

            SelectProductUnitViewModel units = new SelectProductUnitViewModel(new List<MeasurmentUnit> { new MeasurmentUnit { Id = "karton" } });
            using (SelectProductUnit select = new SelectProductUnit(units))
            {
                select.Show();
                // Text typed into the box that matches no unit leaves no item selected.
                ((ComboBox)select.Controls.Find("comboBoxSelectUnit", true)[0]).SelectedIndex = -1;
                ((Button)select.Controls.Find("buttonOk", true)[0]).PerformClick();
                // With no item selected, OK leaves no unit chosen.
                Assert.Null(units.GetSelectedUnit());
            }
        }

        private class EditView : IEditView
        {
            public readonly List<string> Messages = new List<string>();
            public bool Closed;

            public void DisplayInfo(string message, bool isError) { Messages.Add(message); }
            public void CloseWindow() { Closed = true; }
        }

        [Fact]
        public void EditedParametersAreCheckedBeforeTheDocumentIsSaved()
        {
            ClientStartTests.StartLocalDatabase();
            try
            {
                Dokument pw = NewDocument("PW", 12, -1);
                List<Warehouse> warehouses = new List<Warehouse> { new Warehouse { Id = 1, Name = "Magazyn główny" }, new Warehouse { Id = 2, Name = "Sklep" } };
                List<DocumentType> types = new List<DocumentType> { new DocumentType { Id = 12, Name = "PW" }, new DocumentType { Id = 1, Name = "FZ" }, new DocumentType { Id = 9, Name = "MM" } };
                EditView view = new EditView();
                EditDocumentViewModel viewModel = new EditDocumentViewModel(view, pw, warehouses, new List<DocumentCategory>(), new List<User>(), types);

                viewModel.DocumentType = types[1];
                viewModel.Contractor = null;
                viewModel.Execute(viewModel.EditDocumentCommand, null);
                // FZ needs a contractor, and none is set.
                Assert.Contains("Ten typ dokumentu wymaga określenia kontrahenta", view.Messages);

                viewModel.DocumentType = types[2];
                // MM with no destination set fails the destination check. The messages are then
                // cleared so the next attempt is judged alone.
                viewModel.Execute(viewModel.EditDocumentCommand, null);
                Assert.Contains("Magazyn docelowy musi być innny niż źródłowy", view.Messages);
                view.Messages.Clear();
                viewModel.DestinationWarehouse = warehouses[0];
                viewModel.Execute(viewModel.EditDocumentCommand, null);
                // The destination now equals the document's own warehouse 1, so the same message
                // appears and the view stays open.
                Assert.Contains("Magazyn docelowy musi być innny niż źródłowy", view.Messages);
                Assert.False(view.Closed);

                viewModel.DestinationWarehouse = warehouses[1];
                viewModel.Subtitle = "Dostawa do sklepu";
                viewModel.Execute(viewModel.EditDocumentCommand, null);
                // With warehouse 2 as the destination the save goes through. The reloaded document
                // carries the new type, destination and subtitle.
                Assert.True(view.Closed);
                Dokument saved = new Dokument();
                saved.WczytajZBazy(pw.Id);
                Assert.Equal(9, saved.TypSubiekta);
                Assert.Equal(2, saved.DestinationWarehouseId);
                Assert.Equal("Dostawa do sklepu", saved.Podtytul);

                // Type 52 is not in the list, so the view model has no document type to select.
                Assert.Null(new EditDocumentViewModel(view, NewDocument("INW", 52, -1), warehouses, new List<DocumentCategory>(), new List<User>(), types).DocumentType);
            }
            finally
            {
                Klient.Program.ConnectionCE.Close();
            }
        }
    }
}
