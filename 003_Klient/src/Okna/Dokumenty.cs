/*
 * Runs a full-screen Windows CE form for handheld document work, with four tabs: a list of local
 * documents, details, remarks and a tab for creating a document. The document list and each
 * document are read from the local SQL Server CE table dokumenty, while the warehouses, users,
 * categories, posting and printing go through the shared ServerConnection instance as
 * request/reply pairs. Load binds the document types, WypelnijComba fetches the warehouses and
 * price-level lists, and OdswiezListe refills the list. buttonDodaj_Click builds a new document
 * from the Dodaj tab, the chosen contractor and the values from the additional-options dialog,
 * then resets those values. buttonRealizuj_Click sends a document to the server and stores the
 * number it returns.
 */
namespace Klient.Okna
{
    using Klient.BazaDanych;
    using Klient.BazaDanych.Models;
    using Klient.Data;
    using Klient.Klasy;
    using Klient.ViewModel;
    using Microsoft.WindowsCE.Forms;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlServerCe;
    using System.Drawing;
    using System.Windows.Forms;

    public class Dokumenty : Form
    {
        private IContainer components;
        /// <summary>
        /// Maps a document type id to a price-level id. It is filled by WypelnijComba and stays
        /// null until that method gets past its connection check.
        /// </summary>
        private List<PriceLevelForDocument> _pricesLevelsForDocuments;
        /// <summary>
        /// Price levels with their ids and names, used to turn the id found in
        /// _pricesLevelsForDocuments into a name. Filled in WypelnijComba alongside the map.
        /// </summary>
        private List<PriceLevel> _pricesLevels;
        /// <summary>
        /// Document types bound to comboBoxTypDokumentu, with Nazwa displayed and Id as the value.
        /// Every type check in this form reads that Id.
        /// </summary>
        private DataTable _typyDokumentow;
        private PictureBox pictureBox1;
        private InputPanel inputPanel1;
        private Button buttonAnuluj;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ListView listaDokumenty;
        private Label label3;
        private ComboBox comboBoxMagazyn;
        private Label label2;
        private ComboBox comboBoxTypDokumentu;
        private Label labelKontrahent;
        private Button buttonKontrahent;
        private Panel panelKontrahent;
        private Label label6;
        private Label labelDomyslneCeny;
        /// <summary>
        /// Contractor for the next new document. The add handler treats an Id of -1 as "none
        /// chosen" and sets it back to -1 after each successful add.
        /// </summary>
        private Kontrahent _kontrahent = new Kontrahent();
        /// <summary>
        /// Last document created successfully. It is replaced by an empty Dokument when creation
        /// fails.
        /// </summary>
        private Dokument _dokument = new Dokument();
        private Button buttonDodaj;
        private Button buttonDokDelete;
        private Button buttonDokEdit;
        private Button buttonDokScan;
        private Button buttonRealizuj;
        private TabPage tabPage4;
        private Label labelSzczegoly;
        private Label labelMagazynDocelowy;
        private ComboBox comboBoxMagazyn2;
        /// <summary>
        /// Id text of the document whose remarks are shown on the Uwagi tab. Every tab change
        /// clears it, and only loading that tab sets it, so saving remarks always targets the
        /// document that was loaded there.
        /// </summary>
        private string _idDoUwag = string.Empty;
        private TabPage tabPage3;
        private Button buttonZapiszUwagi;
        private TextBox textBoxUwagi;
        /// <summary>
        /// _subtitle, _documentCategoryId and _userId come from the additional-options dialog. The
        /// next created document uses them, and a successful add resets them to empty and -1.
        /// </summary>
        private string _subtitle = string.Empty;
        private int _documentCategoryId = -1;
        private int _userId = -1;
        private Button buttonAdditionalOptions;
        private Panel panel1;
        private Button buttonEditDocumentParameters;

        /// <summary>
        /// Builds the controls first, then applies the window state and resizing helpers.
        /// Dokumenty_Load applies both again.
        /// </summary>
        public Dokumenty()
        {
            this.InitializeComponent();
            Klasy.Okno.StanOkna(this);
            new Resize().Form(this);
        }

        /// <summary>
        /// The type table is bound before WypelnijComba runs, because that method reads
        /// comboBoxTypDokumentu.SelectedValue to fill the default-price label.
        /// </summary>
        private void Dokumenty_Load(object sender, EventArgs e)
        {
            Klasy.Okno.StanOkna(this);
            new Resize().Form(this);

            _typyDokumentow = new DocumentsTypes().GetAsDataTable();
            this.labelSzczegoly.Text = string.Empty;
            this.textBoxUwagi.Text = string.Empty;
            this.labelDomyslneCeny.Text = string.Empty;
            this.comboBoxTypDokumentu.DataSource = _typyDokumentow;
            this.comboBoxTypDokumentu.DisplayMember = "Nazwa";
            this.comboBoxTypDokumentu.ValueMember = "Id";

            // If setting the configured default type throws, the combo falls back to type value 2.
            try
            {
                this.comboBoxTypDokumentu.SelectedValue = Parametry.DomyslnyDokument;
            }
            catch
            {
                this.comboBoxTypDokumentu.SelectedValue = 2;
            }

            // The warehouses and price levels are loaded before the list is filled. Focusing the
            // list lets the Enter key start scanning at once.
            this.WypelnijComba();
            this.OdswiezListe();
            this.listaDokumenty.Focus();

            Kursor.Ukryj();
        }

        /// <summary>
        /// Fetches the warehouse list from the server into both warehouse combos, loads both
        /// price-level lists, and shows the default price for the current type. With no server
        /// connection it returns at once and changes nothing. Handlers call it again whenever
        /// comboBoxMagazyn is still empty.
        /// </summary>
        private void WypelnijComba()
        {
            if (!new CheckConnectionWithServer().Do())
            {
                return;
            }
            Komunikat komunikat = new Komunikat(TypTabeli.Pusta);
            SubiektCPU subiektCPU = new SubiektCPU();
            this.Refresh();
            Kursor.Pokaz();
            // The request is sent and its reply read right away on the shared connection, so the
            // next ReadDataKomunikat returns this reply.
            ServerConnection.GetInstance().Send(subiektCPU.ZapytanieListaMagazynow());
            komunikat = ServerConnection.GetInstance().ReadDataKomunikat();
            // The combos are bound only when the reply arrived and has rows. Otherwise they stay
            // empty, which the handlers detect through Items.Count == 0.
            if (komunikat.Transmited && komunikat.IleRekordow > 0)
            {
                this.comboBoxMagazyn.DataSource = komunikat.Tabela;
                this.comboBoxMagazyn.DisplayMember = "Nazwa";
                this.comboBoxMagazyn.ValueMember = "Id";

                try
                {
                    this.comboBoxMagazyn.SelectedValue = Parametry.DomyslnyMagazyn;
                }
                catch { }

                // The second combo gets its own copy of the table. Two combos bound to the same
                // DataTable share one currency position, so choosing a destination would also move
                // the source warehouse.
                DataTable clonedData = komunikat.Tabela.Copy();
                this.comboBoxMagazyn2.DataSource = clonedData;
                this.comboBoxMagazyn2.DisplayMember = "Nazwa";
                this.comboBoxMagazyn2.ValueMember = "Id";
            }

            // Both price-level lists are fetched even when the warehouse reply was empty.
            GettingPricesLevelsForDocuments gettingPricesLevelsForDocuments = new GettingPricesLevelsForDocuments();
            gettingPricesLevelsForDocuments.Execute();
            _pricesLevelsForDocuments = gettingPricesLevelsForDocuments.Get();

            GettingPricesLevels gettingPricesLevels = new GettingPricesLevels();
            gettingPricesLevels.Execute();
            _pricesLevels = gettingPricesLevels.Get();

            try
            {
                var typDokumentu = (int)this.comboBoxTypDokumentu.SelectedValue;

                // Type 111 uses the price-level mapping of type 11.
                if (typDokumentu == 111)
                {
                    typDokumentu = 11;
                }

                // If either Find has no match it returns null, and the member access throws. The
                // empty catch then leaves labelDomyslneCeny with its previous text.
                var priceLevelIdForSelectedDocument = _pricesLevelsForDocuments.Find(p => p.DocumentId == typDokumentu).PriceLevelId;
                this.labelDomyslneCeny.Text = _pricesLevels.Find(p => p.Id == priceLevelIdForSelectedDocument).Name;
            }
            catch { }

            Kursor.Ukryj();
        }

        /// <summary>
        /// Hides the software input panel as the form closes. Any exception from the panel is
        /// ignored.
        /// </summary>
        private void Dokumenty_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                this.inputPanel1.Enabled = false;
            }
            catch { }
        }

        /// <summary>
        /// Tapping the picture turns the software input panel on or off.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                this.inputPanel1.Enabled = !this.inputPanel1.Enabled;
            }
            catch { }
        }

        private void buttonAnuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Needs a server connection. It fills the warehouse combos first if they are empty, then
        /// opens the contractor picker. Only an OK result replaces _kontrahent and the label text.
        /// </summary>
        private void buttonKontrahent_Click(object sender, EventArgs e)
        {
            if (!new CheckConnectionWithServer().Do())
            {
                return;
            }

            if (this.comboBoxMagazyn.Items.Count == 0)
            {
                this.WypelnijComba();
            }

            Kursor.Pokaz();
            Kontrahenci kontrahenci = new Kontrahenci();
            Kursor.Ukryj();

            if (kontrahenci.ShowDialog() == DialogResult.OK)
            {
                this._kontrahent = kontrahenci.Kontrahent;
                this.labelKontrahent.Text = this._kontrahent.InfoKrotkie;
            }
        }

        /// <summary>
        /// Shows or hides parts of the Dodaj tab by type. Types 21, 52, 12 and 13 hide the
        /// contractor panel. Type 9 shows the destination warehouse combo and also hides the panel.
        /// Any other type shows the panel.
        /// </summary>
        private void comboBoxTypDokumentu_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.comboBoxTypDokumentu.SelectedValue == null)
            {
                this.panelKontrahent.Visible = false;
            }
            int num = 0;
            try
            {
                // If SelectedValue is not a boxed int, the cast throws and the handler returns
                // without changing the layout.
                num = (int)this.comboBoxTypDokumentu.SelectedValue;
            }
            catch
            {
                return;
            }
            try
            {
                if (((num == 21) || (num == 52)) || ((num == 12) || (num == 13)))
                {
                    this.panelKontrahent.Visible = false;
                }
                else
                {
                    this.panelKontrahent.Visible = true;
                }
                if (num == 9)
                {
                    this.labelMagazynDocelowy.Visible = this.comboBoxMagazyn2.Visible = true;
                    this.panelKontrahent.Visible = false;
                }
                else
                {
                    this.labelMagazynDocelowy.Visible = this.comboBoxMagazyn2.Visible = false;
                }
                int typDokumentu = (int)this.comboBoxTypDokumentu.SelectedValue;
                if (typDokumentu == 111)
                {
                    typDokumentu = 11;
                }
                // Same two-step lookup as in WypelnijComba: type to price-level id, then id to
                // name. A missing entry is swallowed by the catch below.
                int priceLevelIdForSelectedDocument = _pricesLevelsForDocuments.Find(p => p.DocumentId == typDokumentu).PriceLevelId;
                this.labelDomyslneCeny.Text = _pricesLevels.Find(p => p.Id == priceLevelIdForSelectedDocument).Name;
            }
            catch { }
        }

        /// <summary>
        /// Validates the Dodaj tab, builds a Dokument, saves it with Dodaj and refreshes the list.
        /// Each failed check shows a message or returns early, so nothing is saved.
        /// </summary>
        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            if (!new CheckConnectionWithServer().Do())
            {
                return;
            }

            // Each warehouse combo gets one refill attempt. If it is still empty afterwards, the
            // handler stops without a message.
            if (this.comboBoxMagazyn.Items.Count == 0)
            {
                this.WypelnijComba();
            }
            if (this.comboBoxMagazyn.Items.Count == 0)
            {
                return;
            }
            if (this.comboBoxMagazyn2.Items.Count == 0)
            {
                this.WypelnijComba();
            }
            if (this.comboBoxMagazyn2.Items.Count == 0)
            {
                return;
            }

            string nrObcy = string.Empty;

            // These are the same types for which the contractor panel is hidden. For any other
            // type a chosen contractor (Id not -1) is required.
            if ((((int)this.comboBoxTypDokumentu.SelectedValue != 21) &&
                ((int)this.comboBoxTypDokumentu.SelectedValue != 52) &&
                ((int)this.comboBoxTypDokumentu.SelectedValue != 9) &&
                ((int)this.comboBoxTypDokumentu.SelectedValue != 12) &&
                ((int)this.comboBoxTypDokumentu.SelectedValue != 13)) && 
                (this._kontrahent.Id == -1))
            {
                MessageBox.Show("Ten typ dokumentu wymaga określenia kontrahenta", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            // The issuer date defaults to now. For type 1 it is replaced by the date entered in
            // FormaFZ.
            DateTime data = DateTime.Now;

            // Type 1 asks FormaFZ for an external document number and a date. Cancelling disposes
            // the dialog and aborts. An empty number aborts with a message.
            if ((int)this.comboBoxTypDokumentu.SelectedValue == 1)
            {
                FormaFZ formaFZ = new FormaFZ();

                if (formaFZ.ShowDialog() == DialogResult.OK)
                {
                    nrObcy = formaFZ.Result;
                    data = formaFZ.DataWystawieniaFaktury;
                }
                else
                {
                    formaFZ.Dispose();
                    return;
                }

                formaFZ.Dispose();
                // Restores TopMost on this form after the dialog closes.
                this.TopMost = true;

                if (nrObcy == string.Empty)
                {
                    MessageBox.Show("Ten typ dokumentu wymaga podania numeru dokumentu obcego", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            // Type 9 needs two different warehouses. object.Equals compares the boxed Id values,
            // not references.
            if ((int)this.comboBoxTypDokumentu.SelectedValue == 9 && object.Equals(this.comboBoxMagazyn.SelectedValue, this.comboBoxMagazyn2.SelectedValue))
            {
                MessageBox.Show("Magazyn docelowy musi być innny niż źródłowy", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            // ID typu dokumentu
            int typTransakcji = (int)this.comboBoxTypDokumentu.SelectedValue;

            // Type 111 is stored as 11 in TypSubiekta and in the price lookup below, while Typ
            // keeps the combo text.
            if (typTransakcji == 111)
            {
                typTransakcji = 11;
            }

            Dokument dokument = new Dokument();
            dokument.DataWystawcy = data;
            dokument.Data = DateTime.Now;

            // Both lookups must find an entry. A type with no price-level mapping makes Find
            // return null, and this handler throws before anything is saved.
            var priceLevelIdForSelectedDocument = _pricesLevelsForDocuments.Find(p => p.DocumentId == typTransakcji).PriceLevelId;
            dokument.DomyslnaCenaId = _pricesLevels.Find(p => p.Id == priceLevelIdForSelectedDocument).Id;
            dokument.DomyslnaCenaNazwa = _pricesLevels.Find(p => p.Id == priceLevelIdForSelectedDocument).Name;

            dokument.Kompletacja = false;
            dokument.MagazynId = (int)this.comboBoxMagazyn.SelectedValue;
            dokument.MagazynNazwa = this.comboBoxMagazyn.Text.ToString();
            // NrDokumentu starts as the type text and then gets the new number appended with at
            // least two digits. For type text "X" and Nr 7 the result is "X 07"; for Nr 123 it is
            // "X 123".
            dokument.NrDokumentu = this.comboBoxTypDokumentu.Text;
            dokument.Typ = this.comboBoxTypDokumentu.Text;
            dokument.TypSubiekta = typTransakcji;
            dokument.Podtytul = _subtitle;
            dokument.ReceiverId = _userId;
            dokument.CategoryId = _documentCategoryId;
            dokument.Nr = dokument.WyznaczNowyNumer();
            dokument.NrDokumentu = dokument.NrDokumentu + ' ' + dokument.Nr.ToString("#00");

            // The contractor is attached only to types that require one.
            if ((((int)this.comboBoxTypDokumentu.SelectedValue != 21) &&
                ((int)this.comboBoxTypDokumentu.SelectedValue != 52) &&
                ((int)this.comboBoxTypDokumentu.SelectedValue != 9) &&
                ((int)this.comboBoxTypDokumentu.SelectedValue != 12) &&
                ((int)this.comboBoxTypDokumentu.SelectedValue != 13)))
            {
                dokument.Kontrahent = this._kontrahent;
            }
            // For type 9 a fresh Kontrahent whose Id is the destination warehouse id replaces
            // _kontrahent. The destination is therefore stored both as the contractor and as
            // DestinationWarehouseId.
            if ((int)this.comboBoxTypDokumentu.SelectedValue == 9)
            {
                this._kontrahent = new Kontrahent();
                this._kontrahent.Id = (int)this.comboBoxMagazyn2.SelectedValue;
                dokument.DestinationWarehouseId = (int)this.comboBoxMagazyn2.SelectedValue;
                dokument.Kontrahent = this._kontrahent;
            }
            if ((int)this.comboBoxTypDokumentu.SelectedValue == 1)
            {
                dokument.NrObcy = nrObcy;
            }

            // A non-zero result from Dodaj counts as success. The one-time options are reset, the
            // contractor is cleared so the next document needs a new pick, and the form returns to
            // the list tab.
            if (dokument.Dodaj() != 0)
            {
                this._dokument = dokument;
                _subtitle = string.Empty;
                _documentCategoryId = -1;
                _userId = -1;
                this._kontrahent.Id = -1;
                this.panelKontrahent.Visible = false;
                this.labelKontrahent.Text = string.Empty;
                this.tabControl1.SelectedIndex = 0;
                for (int index = 0; index < this.listaDokumenty.Items.Count; ++index)
                {
                    // Compares against the text of the hidden first column, which holds the
                    // document id.
                    if (this.listaDokumenty.Items[index].SubItems[0].Text == this._dokument.Id.ToString())
                    {
                        this.listaDokumenty.Items[index].Selected = true;
                        this.listaDokumenty.Items[index].Focused = true;
                        break;
                    }
                }
            }
            else
            {
                MessageBox.Show("Utworzenie dokumentu nie powiodło się", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this._dokument = new Dokument();
            }
            // Runs in both branches, so the list always shows the current local table.
            this.OdswiezListe();
        }

        /// <summary>
        /// Rebuilds listaDokumenty from a query. Reader column 0 becomes the item text, and columns
        /// 1 to kolumny.Length-1 become subitems. szerokosci must have at least as many entries as
        /// kolumny. The list is hidden and its layout suspended while it fills. Returns the number
        /// of rows added.
        /// </summary>
        public int FillListViewlistaDokumenty(SqlCeCommand command, string[] kolumny, int[] szerokosci)
        {
            this.listaDokumenty.Visible = false;
            this.listaDokumenty.SuspendLayout();
            this.listaDokumenty.Items.Clear();
            this.listaDokumenty.Columns.Clear();
            for (int index = 0; index < kolumny.Length; ++index)
            {
                this.listaDokumenty.Columns.Add(kolumny[index], szerokosci[index], HorizontalAlignment.Left);
            }
            SqlCeDataReader sqlCeDataReader = command.ExecuteReader();
            while (sqlCeDataReader.Read())
            {
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Text = sqlCeDataReader[0].ToString();
                for (int index = 0; index < kolumny.Length - 1; ++index)
                {
                    listViewItem.SubItems.Add(sqlCeDataReader[1 + index].ToString());
                }
                this.listaDokumenty.Items.Add(listViewItem);
            }
            this.listaDokumenty.ResumeLayout();
            this.listaDokumenty.Visible = true;
            sqlCeDataReader.Close();
            sqlCeDataReader.Dispose();
            return this.listaDokumenty.Items.Count;
        }

        private void OdswiezListe()
        {
            // Only rows with kompletacja=0 are listed. The id column has width 0, so it is not
            // visible, but its text stays in SubItems[0], where every handler reads the document
            // id.
            SqlCeCommand command = new SqlCeCommand("SELECT id_dokumentu,numer as [Dok],nazwa_kontrahenta FROM dokumenty WHERE kompletacja=0", Program.ConnectionCE);
            this.FillListViewlistaDokumenty(command, new string[3]
            {
                "id",
                "Dok",
                "Kontrahent"
            }, new int[3]
            {
                0,
                70,
                this.listaDokumenty.Width - 72
            });
            command.Dispose();
            // The first row is selected and focused so that FocusedItem is set for the buttons. An
            // empty list leaves nothing focused.
            if (this.listaDokumenty.Items.Count <= 0)
                return;
            this.listaDokumenty.Items[0].Selected = true;
            this.listaDokumenty.Items[0].Focused = true;
        }

        /// <summary>
        /// Opens the scanning window for the focused document, loaded from the local database by
        /// its id. Needs a focused row and a server connection, and fills the warehouse combos
        /// first if they are empty.
        /// </summary>
        private void buttonDokScan_Click(object sender, EventArgs e)
        {
            ListViewItem focusedItem = this.listaDokumenty.FocusedItem;
            if (focusedItem == null)
            {
                return;
            }

            if (!new CheckConnectionWithServer().Do())
            {
                return;
            }

            if (this.comboBoxMagazyn.Items.Count == 0)
            {
                this.WypelnijComba();
            }
            using (Skanowanie skanowanie = new Skanowanie(false))
            {
                skanowanie.Dokument = new Dokument();
                skanowanie.Dokument.WczytajZBazy(int.Parse(focusedItem.SubItems[0].Text));
                skanowanie.ShowDialog();
            }
            this.listaDokumenty.Focus();
            // Forces a collection after the scanning window is disposed.
            GC.Collect();
        }

        /// <summary>
        /// Opens the preview/edit window for the focused document. Unlike scanning, this does not
        /// check the server connection.
        /// </summary>
        private void buttonDokEdit_Click(object sender, EventArgs e)
        {
            if (this.listaDokumenty.Items.Count == 0)
            {
                return;
            }
            ListViewItem focusedItem = this.listaDokumenty.FocusedItem;
            if (focusedItem == null)
            {
                return;
            }
            using (DokumentPodglad dokumentPodglad = new DokumentPodglad())
            {
                dokumentPodglad.Dokument = new Dokument();
                dokumentPodglad.Dokument.WczytajZBazy(int.Parse(focusedItem.SubItems[0].Text));
                dokumentPodglad.ShowDialog();
            }
            GC.Collect();
        }

        /// <summary>
        /// Asks for confirmation, showing the document number from SubItems[1], then deletes the
        /// document by id through Usun. If deletion fails, Usun.Error is shown. The list is
        /// refreshed in both cases.
        /// </summary>
        private void buttonDokDelete_Click(object sender, EventArgs e)
        {
            if (this.listaDokumenty.Items.Count == 0)
            {
                return;
            }
            ListViewItem focusedItem = this.listaDokumenty.FocusedItem;
            if (focusedItem == null)
            {
                return;
            }
            else
            {
                if (MessageBox.Show(focusedItem.SubItems[1].Text + "\nCzy chcesz usunąć ten dokument?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return;
                }

                int id = int.Parse(focusedItem.SubItems[0].Text);
                Usun usun = new Usun();
                bool flag = usun.Dokument(id);
                if (!flag)
                {
                    MessageBox.Show(usun.Error);
                }
                this.OdswiezListe();
            }
        }

        /// <summary>
        /// Tab indexes follow the order in InitializeComponent: 0 Lista, 1 Szczegóły, 2 Uwagi, 3
        /// Dodaj. Each branch loads data for the tab being opened.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._idDoUwag = string.Empty;
            if (this.tabControl1.SelectedIndex == 1)
            {
                this.labelSzczegoly.Text = string.Empty;
                if (this.listaDokumenty.Items.Count == 0)
                {
                    this.buttonEditDocumentParameters.Visible = false;
                    return;
                }
                ListViewItem focusedItem = this.listaDokumenty.FocusedItem;
                if (focusedItem == null)
                {
                    this.buttonEditDocumentParameters.Visible = false;
                    return;
                }
                // The edit-parameters button is visible only while a document is focused, so its
                // handler usually has a document to load.
                this.buttonEditDocumentParameters.Visible = true;
                Dokument dokument = new Dokument();
                dokument.WczytajZBazy(int.Parse(focusedItem.SubItems[0].Text));
                this.labelSzczegoly.Text = dokument.DokumentInfo();
            }
            if (this.tabControl1.SelectedIndex == 2)
            {
                this.textBoxUwagi.Text = string.Empty;
                if (this.listaDokumenty.Items.Count == 0)
                {
                    return;
                }
                ListViewItem focusedItem = this.listaDokumenty.FocusedItem;
                if (focusedItem == null)
                {
                    return;
                }
                Dokument dokument = new Dokument();
                dokument.WczytajZBazy(int.Parse(focusedItem.SubItems[0].Text));
                // Remembers which document the remarks came from, so that buttonZapiszUwagi_Click
                // saves to the same one.
                this._idDoUwag = focusedItem.SubItems[0].Text;
                this.textBoxUwagi.Text = dokument.Uwagi;
            }
            if (this.tabControl1.SelectedIndex != 3)
            {
                return;
            }
            if (this.comboBoxTypDokumentu.SelectedValue == null)
            {
                this.panelKontrahent.Visible = false;
            }

            int num = 0;

            try
            {
                num = (int)this.comboBoxTypDokumentu.SelectedValue;
            }
            catch
            {
                return;
            }
            try
            {
                // Same rule as comboBoxTypDokumentu_SelectedValueChanged, with type 9 included:
                // the panel is hidden for these types and shown for all others.
                if (((num == 21) || (num == 52)) || ((num == 9) || (num == 12) || (num == 13)))
                {
                    this.panelKontrahent.Visible = false;
                    return;
                }
                this.panelKontrahent.Visible = true;
            }
            catch { }
        }

        /// <summary>
        /// Sends the focused document to the server and waits for the number the server assigns. It
        /// rejects a document with no items. It then checks the connection, the send, the reply's
        /// echoed value and the returned number, and stops with a message at the first failure. On
        /// success it stores the number locally and offers printing and deletion from the handheld.
        /// </summary>
        private void buttonRealizuj_Click(object sender, EventArgs e)
        {
            if (this.listaDokumenty.Items.Count == 0)
            {
                return;
            }
            ListViewItem focusedItem = this.listaDokumenty.FocusedItem;
            if (focusedItem == null)
            {
                return;
            }
            else
            {
                Dokument dokument = new Dokument();
                dokument.WczytajZBazy(int.Parse(focusedItem.SubItems[0].Text));
                // The outgoing message is built from the loaded document before the item count is
                // checked.
                Komunikat komunikat1 = dokument.KomunikatZDokumentem();
                if (dokument.IlePozycji == 0)
                {
                    MessageBox.Show("Dokument nie zawiera pozycji.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    if (!new CheckConnectionWithServer().Do())
                    {
                        return;
                    }

                    Kursor.Pokaz();
                    Komunikat komunikat2 = new Komunikat(TypTabeli.Dokument);

                    try
                    {
                        ServerConnection.GetInstance().Send(komunikat1);
                    }
                    catch (Exception ex)
                    {
                        Kursor.Ukryj();
                        MessageBox.Show(ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Connected is checked after the send as well as after the read, because
                    // either step can drop the connection without throwing.
                    if (!ServerConnection.GetInstance().Connected)
                    {
                        Kursor.Ukryj();
                        MessageBox.Show("Utracono połączenie z serwerem", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        if (!komunikat1.Transmited)
                        {
                            Kursor.Ukryj();
                            MessageBox.Show("Błąd w trakcie wysyłania", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            return;
                        }

                        try
                        {
                            komunikat2 = ServerConnection.GetInstance().ReadDataKomunikat();
                        }
                        catch (Exception ex)
                        {
                            Kursor.Ukryj();
                            MessageBox.Show(ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        if (!ServerConnection.GetInstance().Connected)
                        {
                            Kursor.Ukryj();
                            MessageBox.Show("Utracono połączenie z serwerem", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            this.listaDokumenty.Focus();
                        }
                        else
                        {
                            // The reply must carry the same ValueInt as the request. A mismatch
                            // aborts before the returned number is stored.
                            if (komunikat2.ValueInt != komunikat1.ValueInt)
                            {
                                Kursor.Ukryj();
                                MessageBox.Show("Błąd nr dokumentu", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                this.listaDokumenty.Focus();
                            }
                            else if (komunikat2.ValueString == string.Empty)
                            {
                                Kursor.Ukryj();
                                MessageBox.Show("Błąd, serwer nie zwrócił numeru utworzonego dokumentu\n" + komunikat2.Pole10, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                this.listaDokumenty.Focus();
                            }
                            else
                            {
                                Kursor.Ukryj();
                                // The old local number is kept only for the confirmation message.
                                // The server's number replaces it and is saved.
                                string nrDokumentu = dokument.NrDokumentu;
                                dokument.NrDokumentu = komunikat2.ValueString;
                                dokument.ZapiszNrDokumentu();
                                MessageBox.Show(nrDokumentu + "\nDokument został przetworzony i zapisany w Subiekcie jako\n" + komunikat2.ValueString, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                                // The print question is asked only when the setting allows it.
                                // Printing uses the number the server just returned.
                                if (ShouldAskAboutDocumentPrinting() && MessageBox.Show("Wydrukować dokument?", "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    DocumentPrinting(dokument);
                                }

                                // The default answer is Yes, which deletes the local copy by id
                                // and refreshes the list.
                                if (MessageBox.Show("Usunąć dokument z kolektora?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                                {
                                    this.listaDokumenty.Focus();
                                }
                                else
                                {
                                    Usun usun = new Usun();
                                    bool flag = usun.Dokument(dokument.Id);
                                    if (!flag)
                                    {
                                        MessageBox.Show(usun.Error);
                                    }
                                    this.OdswiezListe();
                                    this.listaDokumenty.Focus();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the setting again on each call, so a change takes effect at the next realization.
        /// </summary>
        private bool ShouldAskAboutDocumentPrinting()
        {
            return Parametry.PrintingDocumentPossibilityAfterRealization;
        }

        /// <summary>
        /// Asks the server to print the document by number and type, then shows the reply, with
        /// Pole01 as the title and Pole02 as the text. The loop repeats for as long as the user
        /// answers Yes. A failed send or read also offers a retry.
        /// </summary>
        private void DocumentPrinting(Dokument dokument)
        {
            string docNr = dokument.NrDokumentu;
            int docType = dokument.TypSubiekta;
            bool printAgain = false;

            do
            {
                // The flag is reset at the start of each pass, so only a new Yes answer causes
                // another round.
                printAgain = false;

                try
                {
                    ServerConnection.GetInstance().Send(new SubiektCPU().ZapytanieDrukujDokument(docNr, docType));
                    Komunikat komunikat = new Komunikat(TypTabeli.Pusta);
                    komunikat = ServerConnection.GetInstance().ReadDataKomunikat();

                    if (MessageBox.Show(komunikat.Pole02 + "\nPowtórzyć wydruk?", komunikat.Pole01, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        printAgain = true;
                    }
                }
                catch (Exception ex)
                {
                    if (MessageBox.Show(ex.Message + "\nPowtórzyć wydruk?", "Błąd", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        printAgain = true;
                    }
                }
            } while (printAgain == true);
        }

        /// <summary>
        /// Enter on the list works like the scan button. The handler ignores sender and args, so
        /// passing null is harmless.
        /// </summary>
        private void listaDokumenty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                return;
            }
            this.buttonDokScan_Click(null, null);
        }

        /// <summary>
        /// Saves the remarks text box to the document recorded in _idDoUwag. If the Uwagi tab has
        /// not loaded a document since the last tab change, it does nothing. The document is
        /// reloaded from the database and only its Uwagi is replaced before saving.
        /// </summary>
        private void buttonZapiszUwagi_Click(object sender, EventArgs e)
        {
            if (this.listaDokumenty.Items.Count == 0)
            {
                return;
            }
            if (this._idDoUwag == string.Empty)
            {
                return;
            }
            Dokument dokument = new Dokument();
            dokument.WczytajZBazy(int.Parse(this._idDoUwag));
            dokument.Uwagi = this.textBoxUwagi.Text;
            Kursor.Pokaz();
            try
            {
                dokument.ZapiszUwagi();
                MessageBox.Show(dokument.NrDokumentu + "Dokument " + dokument.NrDokumentu + "\nUwagi zostały zapisane", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            catch
            {
                MessageBox.Show(dokument.NrDokumentu + "Wystapił problem przy zapisywaniu uwag.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            Kursor.Ukryj();
        }

        /// <summary>
        /// Fetches users from the server. With no connection it returns an empty list instead of
        /// failing.
        /// </summary>
        private IEnumerable<User> LoadUsers()
        {
            IEnumerable<User> users = new List<User>();

            if (new CheckConnectionWithServer().Do())
            {
                Kursor.Pokaz();
                SubiektCPU subiektCPU = new SubiektCPU();
                ServerConnection.GetInstance().Send(subiektCPU.GetUsersQuery());
                Komunikat komunikatUsers = ServerConnection.GetInstance().ReadDataKomunikat();
                users = new UsersFromDataTable().Get(komunikatUsers.Tabela);
                Kursor.Ukryj();
            }

            return users;
        }

        /// <summary>
        /// Same request/reply pattern as LoadUsers, for document categories. Returns an empty list
        /// when there is no connection.
        /// </summary>
        private IEnumerable<DocumentCategory> LoadDocumentsCategories()
        {
            IEnumerable<DocumentCategory> documentsCategories = new List<DocumentCategory>();

            if (new CheckConnectionWithServer().Do())
            {
                Kursor.Pokaz();
                SubiektCPU subiektCPU = new SubiektCPU();
                ServerConnection.GetInstance().Send(subiektCPU.GetDocumentsCategoryQuery());
                Komunikat komunikatDocumentsCategory = ServerConnection.GetInstance().ReadDataKomunikat();
                documentsCategories = new DocumentsCategoriesFromDataTable().Get(komunikatDocumentsCategory.Tabela);
                Kursor.Ukryj();
            }

            return documentsCategories;
        }

        /// <summary>
        /// Loads users and categories, then opens the options dialog. The values are stored only if
        /// the dialog raises AdditionalOptionsConfirmed. Closing it otherwise keeps the previous
        /// values.
        /// </summary>
        private void buttonAdditionalOptions_Click(object sender, EventArgs e)
        {
            IEnumerable<User> users = LoadUsers();
            IEnumerable<DocumentCategory> documentsCategories = LoadDocumentsCategories();
            var viewModel = new NewDocumentAdditionalOptionsViewModel(documentsCategories, users);

            using (NewDocumentAdditionalOptions additionalOptions = new NewDocumentAdditionalOptions(viewModel))
            {
                additionalOptions.AdditionalOptionsConfirmed += AdditionalOptionsConfirmed;
                additionalOptions.ShowDialog();
                additionalOptions.Dispose();
            }
        }

        /// <summary>
        /// Stores the confirmed values until the next successful add consumes and resets them.
        /// </summary>
        private void AdditionalOptionsConfirmed(NewDocumentAdditionalOptionsViewModel viewmodel)
        {
            _subtitle = viewmodel.Subtitle;
            _documentCategoryId = viewmodel.CategoryId;
            _userId = viewmodel.UserId;
        }

        /// <summary>
        /// Collects warehouses, users, categories, the focused document and the document types, and
        /// passes them to the edit dialog. The warehouses come from comboBoxMagazyn, so that list
        /// is empty if the combo was never filled.
        /// </summary>
        private void buttonEditDocumentParameters_Click(object sender, EventArgs e)
        {
            List<Warehouse> warehouses = GetWarehouses();
            IEnumerable<User> users = LoadUsers();
            IEnumerable<DocumentCategory> documentsCategories = LoadDocumentsCategories();
            Dokument document = GetDocumentToEdit();
            List<DocumentType> documentTypes = new DocumentsTypes().GetList();

            using (EditDocument editDocument = new EditDocument(document, warehouses, documentsCategories, users, documentTypes))
            {
                editDocument.ShowDialog();
                editDocument.Dispose();
            }
        }

        /// <summary>
        /// Turns the rows bound to comboBoxMagazyn into Warehouse objects. This needs the combo to
        /// hold DataRowView items with int Id and Nazwa columns, which is what WypelnijComba binds.
        /// </summary>
        private List<Warehouse> GetWarehouses()
        {
            var warehouses = new List<Warehouse>();

            foreach (DataRowView item in this.comboBoxMagazyn.Items)
            {
                var warehouse = new Warehouse { Id = (int)item["Id"], Name = item["Nazwa"].ToString() };
                warehouses.Add(warehouse);
            }

            return warehouses;
        }

        /// <summary>
        /// Returns the focused document loaded from the database, or an empty Dokument when nothing
        /// is focused.
        /// </summary>
        private Dokument GetDocumentToEdit()
        {
            var document = new Dokument();
            ListViewItem focusedItem = this.listaDokumenty.FocusedItem;

            if (focusedItem != null)
            {
                int id = int.Parse(focusedItem.SubItems[0].Text);
                document.WczytajZBazy(id);
            }

            return document;
        }

        /// <summary>
        /// Disposes the designer container when the form is disposed explicitly, then the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Dokumenty));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonRealizuj = new System.Windows.Forms.Button();
            this.buttonDokDelete = new System.Windows.Forms.Button();
            this.buttonDokEdit = new System.Windows.Forms.Button();
            this.buttonDokScan = new System.Windows.Forms.Button();
            this.listaDokumenty = new System.Windows.Forms.ListView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.buttonEditDocumentParameters = new System.Windows.Forms.Button();
            this.labelSzczegoly = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.buttonZapiszUwagi = new System.Windows.Forms.Button();
            this.textBoxUwagi = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonAdditionalOptions = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxTypDokumentu = new System.Windows.Forms.ComboBox();
            this.labelMagazynDocelowy = new System.Windows.Forms.Label();
            this.comboBoxMagazyn2 = new System.Windows.Forms.ComboBox();
            this.buttonDodaj = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxMagazyn = new System.Windows.Forms.ComboBox();
            this.labelDomyslneCeny = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelKontrahent = new System.Windows.Forms.Panel();
            this.buttonKontrahent = new System.Windows.Forms.Button();
            this.labelKontrahent = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelKontrahent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(96, 289);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 28);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.BackColor = System.Drawing.Color.White;
            this.buttonAnuluj.Location = new System.Drawing.Point(3, 286);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(68, 32);
            this.buttonAnuluj.TabIndex = 1;
            this.buttonAnuluj.Text = "Wróć";
            this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 283);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tabPage1.Controls.Add(this.buttonRealizuj);
            this.tabPage1.Controls.Add(this.buttonDokDelete);
            this.tabPage1.Controls.Add(this.buttonDokEdit);
            this.tabPage1.Controls.Add(this.buttonDokScan);
            this.tabPage1.Controls.Add(this.listaDokumenty);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(232, 254);
            this.tabPage1.Text = "Lista";
            // 
            // buttonRealizuj
            // 
            this.buttonRealizuj.BackColor = System.Drawing.Color.White;
            this.buttonRealizuj.Location = new System.Drawing.Point(120, 221);
            this.buttonRealizuj.Name = "buttonRealizuj";
            this.buttonRealizuj.Size = new System.Drawing.Size(61, 30);
            this.buttonRealizuj.TabIndex = 5;
            this.buttonRealizuj.Text = "Realizuj";
            this.buttonRealizuj.Click += new System.EventHandler(this.buttonRealizuj_Click);
            // 
            // buttonDokDelete
            // 
            this.buttonDokDelete.BackColor = System.Drawing.Color.White;
            this.buttonDokDelete.Location = new System.Drawing.Point(185, 221);
            this.buttonDokDelete.Name = "buttonDokDelete";
            this.buttonDokDelete.Size = new System.Drawing.Size(45, 30);
            this.buttonDokDelete.TabIndex = 4;
            this.buttonDokDelete.Text = "Usuń";
            this.buttonDokDelete.Click += new System.EventHandler(this.buttonDokDelete_Click);
            // 
            // buttonDokEdit
            // 
            this.buttonDokEdit.BackColor = System.Drawing.Color.White;
            this.buttonDokEdit.Location = new System.Drawing.Point(61, 221);
            this.buttonDokEdit.Name = "buttonDokEdit";
            this.buttonDokEdit.Size = new System.Drawing.Size(56, 30);
            this.buttonDokEdit.TabIndex = 3;
            this.buttonDokEdit.Text = "Edytuj";
            this.buttonDokEdit.Click += new System.EventHandler(this.buttonDokEdit_Click);
            // 
            // buttonDokScan
            // 
            this.buttonDokScan.BackColor = System.Drawing.Color.White;
            this.buttonDokScan.Location = new System.Drawing.Point(1, 221);
            this.buttonDokScan.Name = "buttonDokScan";
            this.buttonDokScan.Size = new System.Drawing.Size(56, 30);
            this.buttonDokScan.TabIndex = 2;
            this.buttonDokScan.Text = "Skanuj";
            this.buttonDokScan.Click += new System.EventHandler(this.buttonDokScan_Click);
            // 
            // listaDokumenty
            // 
            this.listaDokumenty.FullRowSelect = true;
            this.listaDokumenty.Location = new System.Drawing.Point(0, 1);
            this.listaDokumenty.Name = "listaDokumenty";
            this.listaDokumenty.Size = new System.Drawing.Size(234, 216);
            this.listaDokumenty.TabIndex = 1;
            this.listaDokumenty.View = System.Windows.Forms.View.Details;
            this.listaDokumenty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listaDokumenty_KeyPress);
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPage4.Controls.Add(this.buttonEditDocumentParameters);
            this.tabPage4.Controls.Add(this.labelSzczegoly);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(232, 254);
            this.tabPage4.Text = "Szczegóły";
            // 
            // buttonEditDocumentParameters
            // 
            this.buttonEditDocumentParameters.BackColor = System.Drawing.Color.White;
            this.buttonEditDocumentParameters.Location = new System.Drawing.Point(20, 213);
            this.buttonEditDocumentParameters.Name = "buttonEditDocumentParameters";
            this.buttonEditDocumentParameters.Size = new System.Drawing.Size(192, 40);
            this.buttonEditDocumentParameters.TabIndex = 1;
            this.buttonEditDocumentParameters.Text = "Edytuj parametry dokumentu";
            this.buttonEditDocumentParameters.Visible = false;
            this.buttonEditDocumentParameters.Click += new System.EventHandler(this.buttonEditDocumentParameters_Click);
            // 
            // labelSzczegoly
            // 
            this.labelSzczegoly.BackColor = System.Drawing.Color.AliceBlue;
            this.labelSzczegoly.Location = new System.Drawing.Point(9, 11);
            this.labelSzczegoly.Name = "labelSzczegoly";
            this.labelSzczegoly.Size = new System.Drawing.Size(214, 196);
            this.labelSzczegoly.Text = "label5";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tabPage3.Controls.Add(this.buttonZapiszUwagi);
            this.tabPage3.Controls.Add(this.textBoxUwagi);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(232, 254);
            this.tabPage3.Text = "Uwagi";
            // 
            // buttonZapiszUwagi
            // 
            this.buttonZapiszUwagi.BackColor = System.Drawing.Color.White;
            this.buttonZapiszUwagi.Location = new System.Drawing.Point(154, 216);
            this.buttonZapiszUwagi.Name = "buttonZapiszUwagi";
            this.buttonZapiszUwagi.Size = new System.Drawing.Size(72, 33);
            this.buttonZapiszUwagi.TabIndex = 1;
            this.buttonZapiszUwagi.Text = "Zapisz";
            this.buttonZapiszUwagi.Click += new System.EventHandler(this.buttonZapiszUwagi_Click);
            // 
            // textBoxUwagi
            // 
            this.textBoxUwagi.Location = new System.Drawing.Point(4, 8);
            this.textBoxUwagi.Multiline = true;
            this.textBoxUwagi.Name = "textBoxUwagi";
            this.textBoxUwagi.Size = new System.Drawing.Size(224, 190);
            this.textBoxUwagi.TabIndex = 0;
            this.textBoxUwagi.Text = "textBox1";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.labelMagazynDocelowy);
            this.tabPage2.Controls.Add(this.comboBoxMagazyn2);
            this.tabPage2.Controls.Add(this.buttonDodaj);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.comboBoxMagazyn);
            this.tabPage2.Controls.Add(this.labelDomyslneCeny);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.panelKontrahent);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 254);
            this.tabPage2.Text = "Dodaj";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.buttonAdditionalOptions);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.comboBoxTypDokumentu);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 52);
            // 
            // buttonAdditionalOptions
            // 
            this.buttonAdditionalOptions.BackColor = System.Drawing.Color.White;
            this.buttonAdditionalOptions.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.buttonAdditionalOptions.Location = new System.Drawing.Point(143, 5);
            this.buttonAdditionalOptions.Name = "buttonAdditionalOptions";
            this.buttonAdditionalOptions.Size = new System.Drawing.Size(85, 42);
            this.buttonAdditionalOptions.TabIndex = 26;
            this.buttonAdditionalOptions.Text = "Dodatkowe";
            this.buttonAdditionalOptions.Click += new System.EventHandler(this.buttonAdditionalOptions_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(82, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 17);
            this.label2.Text = "Typ";
            // 
            // comboBoxTypDokumentu
            // 
            this.comboBoxTypDokumentu.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.comboBoxTypDokumentu.Location = new System.Drawing.Point(3, 11);
            this.comboBoxTypDokumentu.Name = "comboBoxTypDokumentu";
            this.comboBoxTypDokumentu.Size = new System.Drawing.Size(78, 29);
            this.comboBoxTypDokumentu.TabIndex = 0;
            this.comboBoxTypDokumentu.SelectedValueChanged += new System.EventHandler(this.comboBoxTypDokumentu_SelectedValueChanged);
            // 
            // labelMagazynDocelowy
            // 
            this.labelMagazynDocelowy.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelMagazynDocelowy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelMagazynDocelowy.Location = new System.Drawing.Point(2, 104);
            this.labelMagazynDocelowy.Name = "labelMagazynDocelowy";
            this.labelMagazynDocelowy.Size = new System.Drawing.Size(60, 26);
            this.labelMagazynDocelowy.Text = "Magazyn docelowy";
            this.labelMagazynDocelowy.Visible = false;
            // 
            // comboBoxMagazyn2
            // 
            this.comboBoxMagazyn2.Location = new System.Drawing.Point(64, 106);
            this.comboBoxMagazyn2.Name = "comboBoxMagazyn2";
            this.comboBoxMagazyn2.Size = new System.Drawing.Size(165, 23);
            this.comboBoxMagazyn2.TabIndex = 13;
            this.comboBoxMagazyn2.Visible = false;
            // 
            // buttonDodaj
            // 
            this.buttonDodaj.BackColor = System.Drawing.Color.White;
            this.buttonDodaj.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.buttonDodaj.Location = new System.Drawing.Point(3, 205);
            this.buttonDodaj.Name = "buttonDodaj";
            this.buttonDodaj.Size = new System.Drawing.Size(226, 48);
            this.buttonDodaj.TabIndex = 7;
            this.buttonDodaj.Text = "Dodaj dokument";
            this.buttonDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label6.Location = new System.Drawing.Point(2, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(95, 14);
            this.label6.Text = "Domyślna cena:";
            // 
            // comboBoxMagazyn
            // 
            this.comboBoxMagazyn.Location = new System.Drawing.Point(64, 79);
            this.comboBoxMagazyn.Name = "comboBoxMagazyn";
            this.comboBoxMagazyn.Size = new System.Drawing.Size(165, 23);
            this.comboBoxMagazyn.TabIndex = 2;
            // 
            // labelDomyslneCeny
            // 
            this.labelDomyslneCeny.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelDomyslneCeny.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelDomyslneCeny.Location = new System.Drawing.Point(103, 59);
            this.labelDomyslneCeny.Name = "labelDomyslneCeny";
            this.labelDomyslneCeny.Size = new System.Drawing.Size(125, 15);
            this.labelDomyslneCeny.Text = "label5";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label3.Location = new System.Drawing.Point(2, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.Text = "Magazyn";
            // 
            // panelKontrahent
            // 
            this.panelKontrahent.BackColor = System.Drawing.Color.SteelBlue;
            this.panelKontrahent.Controls.Add(this.buttonKontrahent);
            this.panelKontrahent.Controls.Add(this.labelKontrahent);
            this.panelKontrahent.Location = new System.Drawing.Point(0, 137);
            this.panelKontrahent.Name = "panelKontrahent";
            this.panelKontrahent.Size = new System.Drawing.Size(234, 52);
            // 
            // buttonKontrahent
            // 
            this.buttonKontrahent.BackColor = System.Drawing.Color.White;
            this.buttonKontrahent.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.buttonKontrahent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.buttonKontrahent.Location = new System.Drawing.Point(162, 5);
            this.buttonKontrahent.Name = "buttonKontrahent";
            this.buttonKontrahent.Size = new System.Drawing.Size(67, 42);
            this.buttonKontrahent.TabIndex = 4;
            this.buttonKontrahent.Text = "Wybierz";
            this.buttonKontrahent.Click += new System.EventHandler(this.buttonKontrahent_Click);
            // 
            // labelKontrahent
            // 
            this.labelKontrahent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelKontrahent.BackColor = System.Drawing.Color.SteelBlue;
            this.labelKontrahent.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelKontrahent.ForeColor = System.Drawing.Color.White;
            this.labelKontrahent.Location = new System.Drawing.Point(1, 1);
            this.labelKontrahent.Name = "labelKontrahent";
            this.labelKontrahent.Size = new System.Drawing.Size(159, 50);
            this.labelKontrahent.Text = "KONTRAHENT";
            // 
            // Dokumenty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonAnuluj);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dokumenty";
            this.Text = "Form1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Dokumenty_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Dokumenty_Closing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelKontrahent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
