/*
 * Lets the user find an order on the server and start or resume its completion. The constructor
 * lays out the controls and fills the type and date-range combos locally. The warehouse combo is
 * filled on Load from the server, and the same rows are kept in _magazyny as Warehouse objects. A
 * search sends one of two query forms, depending on whether the text box is empty, and binds the
 * returned table to the list. Kompletuj, or a double-click, resumes the stored local completion
 * when its number matches, or deletes it after confirmation and downloads the chosen order; it
 * then shows CompletionWindow modally with a CompletionProcessController built around it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Klient.BazaDanych.Models;
using Klient.BazaDanych.Repositories;
using Klient.Klasy;
using Klient.Okna.Completion;
using Klient.ViewModel.Completion;

namespace Klient
{
    /// <summary>
    /// Orders to complete: lists the server's documents (400) by warehouse, type and day, or by a
    /// text over a date range; the chosen one is downloaded (503) into the local completion document,
    /// or the one already stored is resumed, and its completion starts.
    /// </summary>
    public partial class DokumentyKompletacja : Form
    {
        private readonly ComboBox _comboMagazyn = new ComboBox();
        private readonly ComboBox _comboTyp = new ComboBox();
        private readonly DateTimePicker _data = new DateTimePicker();
        private readonly TextBox _textSzukane = new TextBox();
        private readonly ComboBox _comboZakres = new ComboBox();
        private readonly CheckBox _checkNiezrealizowane = new CheckBox();
        private readonly ListBox _listaDokumentow = new ListBox();
        /// <summary>
        /// Rebuilt on each warehouse load; each completion window gets its own copy of this list,
        /// not the list itself.
        /// </summary>
        private List<Warehouse> _magazyny = new List<Warehouse>();

        public DokumentyKompletacja()
        {
            Text = "Kompletacja";
            ClientSize = new Size(240, 320);
            Okno.StanOkna(this);

            Controls.Add(new Label { Text = "Magazyn:", Bounds = new Rectangle(2, 4, 60, 18) });
            _comboMagazyn.Bounds = new Rectangle(64, 2, 174, 22);
            Controls.Add(new Label { Text = "Typ:", Bounds = new Rectangle(2, 28, 60, 18) });
            _comboTyp.Bounds = new Rectangle(64, 26, 70, 22);
            _data.Bounds = new Rectangle(138, 26, 100, 22);
            _data.Format = DateTimePickerFormat.Short;
            Controls.Add(new Label { Text = "Numer:", Bounds = new Rectangle(2, 52, 60, 18) });
            _textSzukane.Bounds = new Rectangle(64, 50, 174, 22);
            Controls.Add(new Label { Text = "Zakres:", Bounds = new Rectangle(2, 76, 60, 18) });
            _comboZakres.Bounds = new Rectangle(64, 74, 174, 22);
            _checkNiezrealizowane.Bounds = new Rectangle(2, 98, 150, 20);
            _checkNiezrealizowane.Text = "tylko niezrealizowane";
            _checkNiezrealizowane.Checked = true;
            Button buttonSzukaj = new Button { Text = "Szukaj", Bounds = new Rectangle(160, 97, 78, 24) };
            buttonSzukaj.Click += buttonSzukaj_Click;
            _listaDokumentow.Bounds = new Rectangle(2, 124, 236, 156);
            _listaDokumentow.DoubleClick += buttonKompletuj_Click;
            Button buttonWroc = new Button { Text = "Wróć", Bounds = new Rectangle(2, 286, 80, 30), DialogResult = DialogResult.Cancel };
            Button buttonKompletuj = new Button { Text = "Kompletuj", Bounds = new Rectangle(138, 286, 100, 30) };
            buttonKompletuj.Click += buttonKompletuj_Click;
            Controls.AddRange(new Control[] { _comboMagazyn, _comboTyp, _data, _textSzukane, _comboZakres, _checkNiezrealizowane,
                buttonSzukaj, _listaDokumentow, buttonWroc, buttonKompletuj });
            CancelButton = buttonWroc;

            // All three combos bind by Nazwa and Id, so their sources need members with those
            // names; SelectedValue then yields the Id that the click handlers cast to int.
            foreach (ComboBox combo in new[] { _comboMagazyn, _comboTyp, _comboZakres })
            {
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.DisplayMember = "Nazwa";
                combo.ValueMember = "Id";
            }
            // The type and range combos start on fixed Id values of their local lists.
            _comboTyp.DataSource = new TypyDokumentow().Pobierz();
            _comboTyp.SelectedValue = 16;
            _comboZakres.DataSource = new ZakresDat().Pobierz();
            _comboZakres.SelectedValue = 3;
            // Warehouses are fetched when the form loads, not in the constructor, so the server is
            // queried only once the window is shown.
            Load += delegate { WczytajMagazyny(); };
        }

        private void WczytajMagazyny()
        {
            // Without a connection the warehouse combo stays empty, and buttonSzukaj_Click then
            // returns at once because SelectedValue is null.
            if (!new CheckConnectionWithServer().Do())
            {
                return;
            }
            // Send and ReadDataKomunikat work as a request/reply pair on the shared connection, so
            // the reply is read straight after the send.
            ServerConnection.GetInstance().Send(new SubiektCPU().ZapytanieListaMagazynow());
            DataTable magazyny = ServerConnection.GetInstance().ReadDataKomunikat().Tabela;
            _magazyny = new List<Warehouse>();
            foreach (DataRow row in magazyny.Rows)
            {
                // The Id column is cast straight to int, and the combo binds to Id and Nazwa too,
                // so the reply table must carry both columns.
                _magazyny.Add(new Warehouse { Id = (int)row["Id"], Name = row["Nazwa"].ToString() });
            }
            // The combo binds the DataTable itself, not _magazyny; both hold the same rows.
            _comboMagazyn.DataSource = magazyny;
            try
            {
                // Any exception from setting the configured default warehouse is swallowed, and
                // the combo keeps the selection the binding gave it.
                _comboMagazyn.SelectedValue = Parametry.DomyslnyMagazyn;
            }
            catch { }
        }

        private void buttonSzukaj_Click(object sender, EventArgs e)
        {
            // A search needs a selected warehouse and a live connection; otherwise the list keeps
            // whatever it showed before.
            if (_comboMagazyn.SelectedValue == null || !new CheckConnectionWithServer().Do())
            {
                return;
            }
            Kursor.Pokaz();
            SubiektCPU cpu = new SubiektCPU();
            int magazyn = (int)_comboMagazyn.SelectedValue;
            // A trimmed empty text, such as "   ", searches by the picker's date, the type combo
            // and the checkbox, passing 0 as the third argument. Any other text searches by that
            // text over the range chosen in _comboZakres.
            Komunikat zapytanie = _textSzukane.Text.Trim() == string.Empty
                ? cpu.ZapytanieListaDokumentow(magazyn, _data.Value, 0, (int)_comboTyp.SelectedValue, _checkNiezrealizowane.Checked)
                : cpu.ZapytanieListaDokumentow(magazyn, _textSzukane.Text.Trim(), (int)_comboZakres.SelectedValue, _checkNiezrealizowane.Checked);
            ServerConnection.GetInstance().Send(zapytanie);
            DataTable dokumenty = ServerConnection.GetInstance().ReadDataKomunikat().Tabela;
            Kursor.Ukryj();
            // A reply table without dok_NrPelny clears the list. buttonKompletuj_Click reads that
            // column from the selected row.
            if (!dokumenty.Columns.Contains("dok_NrPelny"))
            {
                _listaDokumentow.DataSource = null;
                return;
            }
            // The computed column joins the number, two spaces and the full name, and ISNULL turns
            // a null name into an empty string. For example, "ZK 12" with no name shows as "ZK 12
            // ". The expression names adr_NazwaPelna, so the reply must carry that column as well.
            dokumenty.Columns.Add("Opis", typeof(string), "dok_NrPelny + '  ' + ISNULL(adr_NazwaPelna, '')");
            _listaDokumentow.DataSource = dokumenty;
            _listaDokumentow.DisplayMember = "Opis";
        }

        /// <summary>
        /// Runs for both the Kompletuj button and a double-click on the list, and does nothing when
        /// no row is selected.
        /// </summary>
        private void buttonKompletuj_Click(object sender, EventArgs e)
        {
            DataRowView wybrany = _listaDokumentow.SelectedItem as DataRowView;
            if (wybrany == null)
            {
                return;
            }
            Dokument dokument = new Dokument();
            // A fresh Dokument is asked whether a completion is already stored locally. If one is,
            // it is loaded and compared with the chosen row by full number.
            if (dokument.CheckIfCompletionExistInLocalDatabase())
            {
                dokument.LoadFromLocalDatabase();
                // The same number resumes the stored completion without downloading anything. A
                // different number asks before deleting it, with No as the default button, so
                // pressing Enter keeps the stored one and leaves.
                if (dokument.NrDokumentu != wybrany["dok_NrPelny"].ToString())
                {
                    if (MessageBox.Show("Odłożona kompletacja dokumentu " + dokument.NrDokumentu + " zostanie usunięta. Kontynuować?", Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }
                    dokument.UsunPoprzedniaKompletacje();
                    // Clearing the reference makes the download below run for the newly chosen
                    // order.
                    dokument = null;
                }
            }
            else
            {
                dokument = null;
            }
            if (dokument == null)
            {
                // The download receives the selected warehouse's Id, and its name as shown in the
                // combo.
                dokument = new DownloadingDocumentToComplete().Execute(wybrany.Row, (int)_comboMagazyn.SelectedValue, _comboMagazyn.Text);
            }
            // Execute returns null when there is no connection, when the reply is not usable, or
            // when the header is not stored.
            if (dokument == null)
            {
                MessageBox.Show("Nie udało się pobrać pozycji dokumentu", Text);
                return;
            }
            // The controller is built with the window, the document and a copy of the warehouse
            // list, and no reference to it is kept here. The window is disposed once ShowDialog
            // returns.
            using (CompletionWindow okno = new CompletionWindow())
            {
                new CompletionProcessController(okno, dokument, new List<Warehouse>(_magazyny));
                okno.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Downloads an order's positions (503) into a new local completion document: the ordered
    /// quantity is to be completed (IloscKompletacja) and nothing is completed yet (Ilosc).
    /// </summary>
    internal class DownloadingDocumentToComplete
    {
        public Dokument Execute(DataRow order, int warehouseId, string warehouseName)
        {
            if (!new CheckConnectionWithServer().Do())
            {
                return null;
            }
            // The request is keyed by the order's dok_Id and the chosen warehouse.
            ServerConnection.GetInstance().Send(new SubiektCPU().ZapytanieDokumentKompletacjaPozycje((int)order["dok_Id"], true, warehouseId));
            Komunikat reply = ServerConnection.GetInstance().ReadDataKomunikat();
            // The reply must be marked as transmitted and carry a TowarSymbol column; otherwise
            // nothing is written locally.
            if (!reply.Transmited || !reply.Tabela.Columns.Contains("TowarSymbol"))
            {
                return null;
            }
            // Convert.ToInt32 accepts whatever numeric type the column holds. Typ gets the enum
            // name only when the number is a defined TypyDokumentowInt value and is empty
            // otherwise, while TypSubiekta keeps the raw number in both cases.
            int typ = Convert.ToInt32(order["dok_Typ"]);
            Dokument document = new Dokument
            {
                Kompletacja = true,
                NrDokumentu = order["dok_NrPelny"].ToString(),
                TypSubiekta = typ,
                Typ = Enum.IsDefined(typeof(Common.TypyDokumentowInt), typ) ? ((Common.TypyDokumentowInt)typ).ToString() : string.Empty,
                MagazynId = warehouseId,
                MagazynNazwa = warehouseName
            };
            int contractorId;
            // The contractor comes from the reply's Pole fields. A Pole08 that is not an integer,
            // including an empty one, gives Id -1.
            document.Kontrahent = new Kontrahent
            {
                Id = int.TryParse(reply.Pole08, out contractorId) ? contractorId : -1,
                Symbol = reply.Pole01, Nazwa = reply.Pole03, Nip = reply.Pole04, Miejscowosc = reply.Pole05,
                KodPocztowy = reply.Pole06, Adres = reply.Pole07
            };
            // A zero from Dodaj is treated as a failed header insert, and the method returns
            // before any position is written. The positions below take their DokumentId from
            // document.Id after this call.
            if (document.Dodaj() == 0)
            {
                return null;
            }
            PositionRepository positions = new PositionRepository();
            // Each reply row becomes one position whose target is the ordered quantity, with
            // nothing counted yet. A row with Ilosc 5 gives IloscKompletacja 5 and Ilosc 0.
            // ToString turns a DBNull barcode column into an empty string.
            foreach (DataRow row in reply.Tabela.Rows)
            {
                positions.Add(new Pozycja
                {
                    DokumentId = document.Id,
                    Symbol = row["TowarSymbol"].ToString(),
                    Nazwa = row["TowarNazwa"].ToString(),
                    Barcode = row["KodKreskowy"].ToString(),
                    extraBarcodes = row["extraBarcodes"].ToString(),
                    Ilosc = 0,
                    IloscKompletacja = Convert.ToDecimal(row["Ilosc"]),
                    NumberOnDocument = Convert.ToInt32(row["NumberOnDocument"]),
                    IdPozycjiKompletacja = Convert.ToInt32(row["Id"]),
                    MagazinState = Convert.ToInt32(row["Stan"]),
                    Pole01 = string.Empty,
                    Pole02 = string.Empty,
                    MeasurmentUnitOnDoc = string.Empty
                });
            }
            return document;
        }
    }
}
