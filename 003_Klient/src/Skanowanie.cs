/*
 * Runs a handheld scanning screen that looks up products on a server and adds them to a document;
 * in price-checker mode it only shows price and stock and can print a label. A scanner read, Enter
 * in the search box or the Szukaj button all lead to Skanowanie_Wyszukiwanie, which sends one
 * query through the shared ServerConnection, reads one reply and lets ProcesorKomend fill the
 * current product _towar; the F1/F2 pickers go through Skanowanie_WyszukiwanieSymbol instead.
 * PokazInfo then shows or clears the product, and the on-screen keypad edits the quantity box
 * until Enter runs AddPosition, which checks the quantity and adds or updates the document
 * position. Every request is a Send followed at once by ReadDataKomunikat, so each reply is read
 * as the answer to the query just sent. Unless price-checker mode is on, the caller must set
 * Dokument before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Data.SqlServerCe;
using System.Net.Sockets;
using Microsoft.WindowsCE.Forms;
using CustomControls;
using Klient.Klasy;
using Klient.Printer;
using ProductLabel;
using System.Globalization;
using Klient.Common;
using Klient.BazaDanych.Repositories;
using Klient.BazaDanych.Models;

namespace Klient
{
    public partial class Skanowanie : Form
    {
        #region Zmienne

        private System.Windows.Forms.Timer _timeoutTimer;
        /// <summary>
        /// Builds every server query and new-product request sent from this form.
        /// </summary>
        private SubiektCPU _subiektCPU;
        /// <summary>
        /// Cache of VAT rates, filled by ProcesorKomend on a ListaStawekVat reply; stays empty
        /// until the first new-product attempt needs it, then is reused.
        /// </summary>
        private DataTable _stawkaVat;
        /// <summary>
        /// Cache of product groups, filled the same way from a ListaGrupTowarowych reply; both this
        /// and the VAT cache must hold rows before the new-product dialog opens.
        /// </summary>
        private DataTable _grupy;
        /// <summary>
        /// Null until Skanowanie_Load creates it, which is why Skanowanie_Closing checks it before
        /// disposing.
        /// </summary>
        private Skaner _skaner;
        /// <summary>
        /// The product last looked up or picked; the keypad, price change, label printing and
        /// AddPosition all act on it and do nothing while it is not marked as found in the
        /// database.
        /// </summary>
        private Towar _towar;
        private delegate void eventWyszukiwanieKodKreskowy(string szukane);
        private event eventWyszukiwanieKodKreskowy Wyszukiwanie;
        private delegate void eventWyszukiwanieSymbol(string symbol);
        private event eventWyszukiwanieSymbol Wyszukiwanie2;

        /// <summary>
        /// Document the scanned positions go to; its warehouse, price level and contractor go into
        /// every product query, and its type decides which branches run.
        /// </summary>
        private Dokument _dokument;
        public Dokument Dokument
        {
            get { return _dokument; }
            set { _dokument = value; }
        }

        /// <summary>
        /// True for the price-checker mode: no quantity entry, no unit choice, no new products, and
        /// a separate panel with label printing and return buttons.
        /// </summary>
        private bool _czyTrybSprawdzarki;
        public bool CzyTrybSprawdzarki
        {
            get { return _czyTrybSprawdzarki; }
            set { _czyTrybSprawdzarki = value; }
        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// The mode is set after Inicjalizacja because Inicjalizacja resets it to false;
        /// Skanowanie_Load, which runs later, reads it to lay out the screen.
        /// </summary>
        public Skanowanie(bool trybsprawdzarki)
        {
            InitializeComponent();
            Wyszukiwanie += new eventWyszukiwanieKodKreskowy(Skanowanie_Wyszukiwanie);
            Wyszukiwanie2 += new eventWyszukiwanieSymbol(Skanowanie_WyszukiwanieSymbol);
            Okno.StanOkna(this);
            Resize r = new Resize();
            r.Form(this);
            this.Inicjalizacja();
            this.CzyTrybSprawdzarki = trybsprawdzarki;

            // The price-checker panel sits beside the 240-pixel-wide screen in the designer (x =
            // 245) and is moved over the keypad area here; it stays hidden until Load makes it
            // visible.
            this.panelPriceCheckerMode.Location = new Point(0, 147);
            this.panelPriceCheckerMode.BringToFront();
        }

        #endregion

        #region Metody

        /// <summary>
        /// Resets the form's working state: empty caches, no scanner, a new empty product, normal
        /// (non-checker) mode, the "not found" panel hidden and the search box emptied and focused.
        /// </summary>
        private void Inicjalizacja()
        {
            _timeoutTimer = new System.Windows.Forms.Timer();
            _subiektCPU = new SubiektCPU();
            _stawkaVat = new DataTable();
            _grupy = new DataTable();
            _skaner = null;
            _towar = new Towar();
            CzyTrybSprawdzarki = false;
            panel1.Visible = false;
            textBoxSearchedPhrase.Text = string.Empty;
            textBoxSearchedPhrase.Init();
            textBoxSearchedPhrase.Focus();
        }

        /// <summary>
        /// Main lookup for a scanned or typed phrase: an empty phrase or a failed connection check
        /// returns at once, and any exception while sending or reading the reply also ends the
        /// search silently, leaving the new empty product in _towar.
        /// </summary>
        private void Skanowanie_Wyszukiwanie(string searchedPhrase)
        {
            if (searchedPhrase == string.Empty)
            {
                return;
            }
            else
            {
                if (new CheckConnectionWithServer().Do() == false)
                {
                    return;
                }

                // A fresh product is created before each search, so fields from the previous
                // product never survive into a reply that finds nothing.
                this._towar = new Towar();

                try
                {
                    // GetQuery picks barcode, symbol or name search from the configured searching
                    // method.
                    Komunikat wyslaneKomunikaty = GetQuery(searchedPhrase);

                    ServerConnection.GetInstance().Send(wyslaneKomunikaty);
                }
                catch
                {
                    return;
                }

                try
                {
                    ProcesorKomend(ServerConnection.GetInstance().ReadDataKomunikat());
                }
                catch
                {
                    return;
                }

                // Unit selection can change the prices shown and the unit written to the document,
                // so it runs before anything is displayed; price-checker mode always shows the
                // basic unit.
                if (CzyTrybSprawdzarki == false)
                {
                    CheckUnits();
                }

                // The found / not-found sound plays in every mode, before the screen is updated.
                if (_towar.JestWBazie)
                {
                    new Sound().Found();
                }
                else
                {
                    new Sound().NoFound();
                }

                //wyjekcie jesli znaleziono towar lub jeśli wyłaczono dodawanie towarów z okna skanowania
                if ((CzyTrybSprawdzarki == false) && (_towar.JestWBazie == false) && (Parametry.AllowNoweTowary == true))
                {
                    #region jeśli dokument RW lub ZW nie dodajemy nowego towaru

                    //RW wewnętrzne lub ZW wewnętrzne
                    if ((this.Dokument.TypSubiekta == 2) || (this.Dokument.TypSubiekta == 21) || (this.Dokument.TypSubiekta == 11) || (this.Dokument.TypSubiekta == 16))
                    {
                        // Refresh forces the panel to paint before Sleep blocks the UI thread for
                        // PanelShowTime milliseconds; without it the message might never appear.
                        panel1.Visible = true;
                        panel1.BringToFront();
                        panel1.Refresh();
                        System.Threading.Thread.Sleep(Parametry.PanelShowTime);
                        panel1.Visible = false;                        

                        this.textBoxSearchedPhrase.Focus();
                        this.textBoxSearchedPhrase.SelectAll();
                        return;
                    } 
                    else 

                    #endregion

                    {
                        if (CzyTrybSprawdzarki == false)
                        {
                            // Adding a new product first checks the connection again, since the
                            // dialog and its extra requests follow.
                            Kursor.Pokaz();

                            if (new CheckConnectionWithServer().Do() == false)
                            {
                                PokazInfo(true);
                                this.BringToFront();
                                Kursor.Ukryj();
                                return;
                            }

                            Okna.NowyTowar n = new Klient.Okna.NowyTowar();

                            // VAT rates and groups are requested only when one of the caches is
                            // empty; each reply is routed through ProcesorKomend, which stores the
                            // table. DoEvents lets the screen process pending messages between the
                            // blocking network calls.
                            if (this._stawkaVat.Rows.Count == 0 || this._grupy.Rows.Count == 0)
                            {
                                try
                                {
                                    ServerConnection.GetInstance().Send(this._subiektCPU.ZapytanieListaStawekVAT());
                                    Application.DoEvents();
                                    ProcesorKomend(ServerConnection.GetInstance().ReadDataKomunikat());
                                    Application.DoEvents();
                                    ServerConnection.GetInstance().Send(this._subiektCPU.ZapytanieListaGrupTowarowych());
                                    Application.DoEvents();
                                    ProcesorKomend(ServerConnection.GetInstance().ReadDataKomunikat());
                                }
                                catch
                                {
                                }
                            }

                            // Checked again after the requests, because a failed or swallowed
                            // request leaves the cache empty and the dialog cannot offer a group
                            // or VAT rate without it.
                            if (this._stawkaVat.Rows.Count == 0 || this._grupy.Rows.Count == 0)
                            {
                                Kursor.Ukryj();
                                n.Dispose();
                                this.BringToFront();
                                MessageBox.Show("Nie udało się pobrać list grup towarowych i stawek VAT niezbędnych do dodania nowego towaru");
                                return; //wyjdź bez dodawania towaru
                            }

                            n.comboBoxGrupaTowarowa.DataSource = this._grupy;
                            n.comboBoxGrupaTowarowa.DisplayMember = "Nazwa";
                            n.comboBoxGrupaTowarowa.ValueMember = "Id";
                            n.comboBoxStawkaVat.DataSource = this._stawkaVat;
                            n.comboBoxStawkaVat.DisplayMember = "Nazwa";
                            n.comboBoxStawkaVat.ValueMember = "Id";
                            // The scanned phrase becomes the new product's barcode; symbol and
                            // name start empty for the user to type.
                            n.textBoxKodKreskowy.Text = searchedPhrase;
                            n.textBoxSymbol.Text = string.Empty;
                            n.textBoxNazwa.Text = string.Empty;

                            Kursor.Ukryj();
                            if (n.ShowDialog() == DialogResult.OK)
                            {
                                Kursor.Pokaz();

                                // The product built in the dialog replaces _towar before being
                                // sent, so on success the quantity entry acts on it directly.
                                this._towar = n.Towar;
                                ServerConnection.GetInstance().Send(
                                                this._subiektCPU.ZapytanieDodajNowyTowar(this._towar, n.GrupaTowarowa, n.StawkaVat)
                                                    );
                                Komunikat k = ServerConnection.GetInstance().ReadDataKomunikat();

                                // Success needs both the reply to be a DodanieNowegoTowaru answer
                                // and ValueInt equal to 1; any other reply shows Pole10 as the
                                // error text and clears the screen.
                                if ((k.ValueInt == 1) && (k.KomunikatKomenda == KomendaKomunikatu.DodanieNowegoTowaru))
                                {
                                    this._towar.JestWBazie = true;

                                    Kursor.Ukryj();

                                    PokazInfo(false);

                                    // A positive AutoIlosc pre-fills the quantity and selects it,
                                    // so pressing Enter accepts it and typing a digit replaces it
                                    // (the keypad replaces selected text).
                                    if (Parametry.AutoIlosc > 0)
                                    {
                                        this.textBoxIlosc.Text = Parametry.AutoIlosc.ToString();
                                        this.textBoxIlosc.Focus();
                                        this.textBoxIlosc.SelectAll();                                        
                                    }
                                    else
                                    {
                                        this.textBoxIlosc.Focus();
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Błąd podczas dodawania nowego towaru.\n" + k.Pole10);                                    
                                    Kursor.Ukryj();

                                    PokazInfo(true);
                                }
                            }
                            else  //ANULOWANO
                            {
                                this.textBoxSearchedPhrase.Focus();
                                this.textBoxSearchedPhrase.SelectAll();
                            }

                            // Reached after both OK and cancel, so the cursor is hidden and the
                            // dialog disposed on every path that opened it.
                            Kursor.Ukryj();
                            n.Dispose();
                        }                        
                    }
                }
                else
                {
                    // This branch covers price-checker mode, found products, and unfound products
                    // when adding new ones is turned off.
                    if (_towar.JestWBazie == false)
                    {
                        panel1.Visible = true;
                        panel1.BringToFront();
                        panel1.Refresh();
                        // Uses a fixed 1000 ms rather than PanelShowTime; Refresh paints the panel
                        // before the thread sleeps.
                        System.Threading.Thread.Sleep(1000);
                        panel1.Visible = false;

                        this.textBoxSearchedPhrase.Focus();
                        PokazInfo(true);
                        this.textBoxSearchedPhrase.SelectAll();
                    }
                    else
                    {
                        PokazInfo(false);

                        // In price-checker mode the search text is selected so the next scan or
                        // typed code replaces it.
                        if (CzyTrybSprawdzarki)
                        {
                            this.textBoxSearchedPhrase.SelectAll();
                            this.textBoxSearchedPhrase.Focus();
                        }
                        else
                        {
                            if (Parametry.AutoIlosc > 0)
                            {
                                this.textBoxIlosc.Text = Parametry.AutoIlosc.ToString();
                                this.textBoxIlosc.Focus();
                                this.textBoxIlosc.SelectAll();
                            }
                            else
                            {
                                this.textBoxIlosc.Focus();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the unit of measure for the product on the document. With the configured method
        /// None, or when no unit is chosen, the product keeps its basic unit and prices.
        /// </summary>
        private void CheckUnits()
        {
            var c = new UsingProductsMeasurmentsUnits();
            UsingProductMeasurmentUnit u = c.GetUsingProductUnitMethodFromInt(Parametry.UsingProductUnitMethod);
            if (u != UsingProductMeasurmentUnit.None)
            {
                // An empty list comes back when the request fails or the reply has a different
                // command, which leaves measurmentUnit null.
                ICollection<MeasurmentUnit> measurmentsUnits = this.GetMeasurmentsUnitsForProduct();
                MeasurmentUnit measurmentUnit = null;

                switch(u)
                {
                    case UsingProductMeasurmentUnit.UseDefined:
                        measurmentUnit = this.CheckIfProductHasDefinedUnitAndGetIt(measurmentsUnits);
                        break;
                    case UsingProductMeasurmentUnit.AskIfMoreThanOne:
                        // With one unit or none there is nothing to ask, so the basic unit is
                        // used.
                        if (measurmentsUnits.Count > 1)
                        {
                            measurmentUnit = this.AskAboutUnit(measurmentsUnits);
                        }
                        break;
                }

                // Prices are scaled by the unit's converter value; for example a net price of 2.00
                // with a converter value of 6 becomes 12.00, and the gross price is scaled the
                // same way.
                if (measurmentUnit != null)
                {
                    this._towar.MeasurmentUnitOnDocument = measurmentUnit.Id;
                    this._towar.CenaNetto = this._towar.CenaNetto * measurmentUnit.ConverterValue;
                    this._towar.CenaBrutto = this._towar.CenaBrutto * measurmentUnit.ConverterValue;
                }
            }

            // Fallback whenever no unit was set above, so the document always gets a unit name.
            if (String.IsNullOrEmpty(this._towar.MeasurmentUnitOnDocument))
            {
                this._towar.MeasurmentUnitOnDocument = this._towar.BasicMeasurmentUnit;
            }
        }

        /// <summary>
        /// Shows the unit selection dialog and returns the chosen unit, or null when it is
        /// cancelled.
        /// </summary>
        private MeasurmentUnit AskAboutUnit(IEnumerable<MeasurmentUnit> measurmentsUnits)
        {
            MeasurmentUnit unit = null;
            ViewModel.SelectProductUnitViewModel viewModel = new ViewModel.SelectProductUnitViewModel(measurmentsUnits);

            using (var selectProductUnit = new Okna.SelectProductUnit(viewModel))
            {
                if (selectProductUnit.ShowDialog() == DialogResult.OK)
                {
                    unit = selectProductUnit.GetViewModel().GetSelectedUnit();
                }

                selectProductUnit.Dispose();
            }

            return unit;
        }

        /// <summary>
        /// Returns the first unit whose Id equals the configured defined unit, or null when the
        /// product has no such unit.
        /// </summary>
        private MeasurmentUnit CheckIfProductHasDefinedUnitAndGetIt(IEnumerable<MeasurmentUnit> measurmentsUnits)
        {
            MeasurmentUnit unit = null;

            foreach (MeasurmentUnit m in measurmentsUnits)
            {
                if (m.Id == Parametry.DefinedMeasurmentUnit)
                {
                    unit = m;
                    break;
                }
            }

            return unit;
        }

        /// <summary>
        /// Asks the server for the product's units; any exception is swallowed and yields the empty
        /// list, so a unit lookup never stops a search.
        /// </summary>
        private ICollection<MeasurmentUnit> GetMeasurmentsUnitsForProduct()
        {
            ICollection<MeasurmentUnit> units = new List<MeasurmentUnit>();

            try
            {
                // Uses the Id already filled in by ProcesorKomend, so this must run after the
                // product reply is processed.
                var query = this._subiektCPU.GetMeasurmentsUnitsForProductQuery(this._towar.Id);
                ServerConnection.GetInstance().Send(query);

                var answer = ServerConnection.GetInstance().ReadDataKomunikat();
                if (answer.KomunikatKomenda == KomendaKomunikatu.GetMeasurmentsUnitsForProduct)
                {
                    units = new MeasurmentsUnitsFromDataTable().Get(answer.Tabela);
                }
            }
            catch
            {
            }

            return units;
        }

        /// <summary>
        /// Builds the product query for the configured searching method, using the document's
        /// warehouse, default price level and contractor; a method outside the three cases leaves
        /// the result null.
        /// </summary>
        private Komunikat GetQuery(string searchedPhrase)
        {
            Komunikat query = null;

            var c = new SearchingProductsMethods();
            SearchingProductMethods m = c.GetSearchingMethodFromInt(Parametry.SearchingProductMethod);

            switch (m)
            {
                case SearchingProductMethods.ByBarcode:
                    query = this._subiektCPU.ZapytanieTowarBarcode(searchedPhrase, this.Dokument.MagazynId, this.Dokument.DomyslnaCenaId, this.Dokument.Kontrahent.Id);
                    break;
                case SearchingProductMethods.BySymbol:
                    query = this._subiektCPU.ZapytanieTowarSymbol(searchedPhrase, this.Dokument.MagazynId, this.Dokument.DomyslnaCenaId, this.Dokument.Kontrahent.Id);
                    break;
                case SearchingProductMethods.ByName:
                    query = this._subiektCPU.ProductByNameQuery(searchedPhrase, this.Dokument.MagazynId, this.Dokument.DomyslnaCenaId, this.Dokument.Kontrahent.Id);
                    break;
            }

            return query;
        }

        /// <summary>
        /// Lookup by symbol, used after a product is picked in the search dialog. It always queries
        /// by symbol, whatever searching method is configured, and discards the picked product in
        /// favour of the server's reply.
        /// </summary>
        private void Skanowanie_WyszukiwanieSymbol(string symbol)
        {
            if (symbol == string.Empty)
            { return; }
            else
            {
                if (new CheckConnectionWithServer().Do() == false)
                {
                    return;
                }

                this._towar = new Towar();

                #region tworzenie zapytania

                try
                {
                    ServerConnection.GetInstance().Send(this._subiektCPU.ZapytanieTowarSymbol(symbol, this.Dokument.MagazynId, this.Dokument.DomyslnaCenaId, this.Dokument.Kontrahent.Id));
                }
                catch
                {
                    // On a send or read failure the form is brought to the front and the cursor
                    // hidden, since the pick dialog has just closed.
                    this.BringToFront();
                    Kursor.Ukryj();
                    return;
                }

                #endregion

                try
                {
                    ProcesorKomend(ServerConnection.GetInstance().ReadDataKomunikat());
                }
                catch
                {
                    this.BringToFront();
                    Kursor.Ukryj();
                    return;
                }

                #region jeśli towar nie został znaleziony

                // Units are resolved before the found check, as in the barcode search.
                if (CzyTrybSprawdzarki == false)
                {
                    CheckUnits();            
                }

                if (_towar.JestWBazie == false)
                {
                    panel1.Visible = true;
                    panel1.BringToFront();
                    panel1.Refresh();
                    System.Threading.Thread.Sleep(Parametry.PanelShowTime);
                    panel1.Visible = false;
                    PokazInfo(true);
                    this.textBoxSearchedPhrase.Focus();
                    this.textBoxSearchedPhrase.SelectAll();
                    return;
                }

                #endregion

                // The search box shows the product's barcode, so the screen matches what a scan of
                // it would show.
                this.textBoxSearchedPhrase.Text = this._towar.Barcode;

                PokazInfo(false);

                if (Parametry.AutoIlosc > 0)
                {
                    this.textBoxIlosc.Text = Parametry.AutoIlosc.ToString();
                    this.textBoxIlosc.Focus();
                    this.textBoxIlosc.SelectAll();
                }
                else
                {
                    this.textBoxIlosc.Focus();
                }
            }
        }

        /// <summary>
        /// Lays out the screen for the chosen mode, starts the scanner and fills the counter label.
        /// In normal mode Dokument must already be set, as its type and counter are read here.
        /// </summary>
        private void Skanowanie_Load(object sender, EventArgs e)
        {
            this.pictureBoxKlawiatura.Image = Properties.Resources.klawiaturablue;
            PokazInfo(true);
            panel1.Visible = false;

            if (CzyTrybSprawdzarki)
            {
                // Price-checker mode has no real document, so a new one is created to carry the
                // warehouse and price level that queries need.
                Dokument = new Dokument();

                // SprawdzarkaDM decides whether queries use the default warehouse or the fixed
                // value -100.
                if (Parametry.SprawdzarkaDM)
                    Dokument.MagazynId = Parametry.DomyslnyMagazyn;
                else
                    Dokument.MagazynId = -100;
            }

            if (CzyTrybSprawdzarki)
            {
                this.labelLicznik.Visible = false;

                // The keypad panel's controls are hidden; quantity entry has no use in this mode
                // and the price-checker panel is shown in their place.
                foreach (Control c in this.panel3.Controls)
                {
                    c.Visible = false;

                    if (c.Name == "pictureBox1") //przycisk klawiatury
                    {
                        c.Visible = true;
                    }
                }

                this.panelPriceCheckerMode.Visible = true;

                this.label3.Visible = false;
                this.label_znak_dzialania.Visible = false;
                this.textBoxIlosc.Visible = false;
                this.labelQuantityInDoc.Visible = false;
                this.labelNaDokumencie.Visible = false;
                this.buttonZmianaCeny.Visible = false;

                //wybór innej skali skali do sprawdzarki cen
                try
                {
                    // Price-checker queries use their own configured price level in place of the
                    // document default; a failure here keeps the default.
                    this.Dokument.DomyslnaCenaId = Parametry.PriceCheckerPriceLevelId;                    
                } 
                catch 
                { 
                }
            }

            EnableScaner();

            // For documents of type 52 the stock figures and price change button are hidden and
            // the counter uses InfoNaLabelInw.
            if (Dokument.TypSubiekta == 52)
            {
                labelQuantityInWarehouse.Visible = false;
                labelStan.Visible = false;
                buttonZmianaCeny.Visible = false;
            }
            
            InfoNaLabel();

            Kursor.Ukryj();
        }

        /// <summary>
        /// The read handler is attached before the scanner is enabled, so the first read already
        /// reaches the form.
        /// </summary>
        private void EnableScaner()
        {
            this._skaner = new Skaner(Program.TypTerminala, true);
            this._skaner.OdczytSkanera += new Skaner.OdczytSkaneraEvent(skaner_OdczytSkanera);

            this._skaner.EnableSkaner();
        }

        private void pictureBoxKlawiatura_Click(object sender, EventArgs e)
        {
            this.TurnOnOffKeyboard();
        }

        /// <summary>
        /// Toggles the on-screen keyboard; any exception from the input panel is ignored.
        /// </summary>
        private void TurnOnOffKeyboard()
        {
            try
            {
                this.inputPanel.Enabled = !this.inputPanel.Enabled;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hides the on-screen keyboard and releases the scanner when the form closes; the null
        /// check covers a form closed before Load created the scanner.
        /// </summary>
        private void Skanowanie_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                this.inputPanel.Enabled = false;
            }
            catch
            {
            }

            if (this._skaner != null)
            {
                this._skaner.DisposeSkaner();
            }
        }

        /// <summary>
        /// A scanner read is shown in the search box and searched straight away, just like typed
        /// text followed by Enter.
        /// </summary>
        private void skaner_OdczytSkanera(string barcode)
        {
            if (barcode == string.Empty)
            {
                return;
            }

            this.textBoxSearchedPhrase.Text = barcode;
            this.Skanowanie_Wyszukiwanie(barcode);
        }

        /// <summary>
        /// Enter searches the typed text with CR and LF removed, but only when the box is not
        /// empty; Esc (character 27) closes the form.
        /// </summary>
        private void textBoxKodKreskowy_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '\r') && (this.textBoxSearchedPhrase.Text != string.Empty))
            {
                this.Skanowanie_Wyszukiwanie(this.textBoxSearchedPhrase.Text.Replace("\r", "").Replace("\n", ""));
            }
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Applies a server reply to the form's state. Replies not marked as transmitted are
        /// ignored.
        /// </summary>
        private void ProcesorKomend(Komunikat komunikat)
        {
            if (!komunikat.Transmited)
            {
                return;
            }

            // The three product reply types share one row layout; only the first row is used, and
            // a reply with no rows leaves the product empty and therefore not found.
            if ((komunikat.KomunikatKomenda == KomendaKomunikatu.TowarInfo_wgBarcode) || (komunikat.KomunikatKomenda == KomendaKomunikatu.TowarInfo_wgSymbol) || (komunikat.KomunikatKomenda == KomendaKomunikatu.ProductByName))
            {
                try
                {
                    if (komunikat.IleRekordow > 0)
                    {
                        // The casts need the columns to hold an int or decimal; an exception stops
                        // the copy part-way and is swallowed, leaving the fields set so far and
                        // skipping the found flag below.
                        this._towar.Id = (int)komunikat.Tabela.Rows[0]["Id"];
                        this._towar.Symbol = komunikat.Tabela.Rows[0]["Symbol"].ToString();
                        this._towar.Nazwa = komunikat.Tabela.Rows[0]["Nazwa"].ToString();
                        this._towar.Opis = komunikat.Tabela.Rows[0]["Opis"].ToString();
                        this._towar.Barcode = komunikat.Tabela.Rows[0]["KodKreskowy"].ToString();
                        this._towar.BarcodeDodatkowy = komunikat.Tabela.Rows[0]["KodDodatkowy"].ToString();
                        this._towar.CenaBrutto = (decimal)komunikat.Tabela.Rows[0]["CenaBrutto"];
                        this._towar.CenaNetto = (decimal)komunikat.Tabela.Rows[0]["CenaNetto"];
                        this._towar.StanNaMagazynie = (decimal)komunikat.Tabela.Rows[0]["StanMagazynu"];
                        this._towar.BasicMeasurmentUnit = komunikat.Tabela.Rows[0]["Jm"].ToString();
                        this._towar.StawkaVAT = (decimal)komunikat.Tabela.Rows[0]["Vat"];
                        this._towar.Weight = (decimal)komunikat.Tabela.Rows[0]["Waga"];
                        this._towar.Currency = komunikat.Tabela.Rows[0]["Waluta"].ToString();
                        
                        // A product counts as found only when its symbol is not empty.
                        if (this._towar.Symbol != string.Empty)
                        {
                            this._towar.JestWBazie = true;
                        }
                        else
                        {
                            this._towar.JestWBazie = false;
                        }
                    }
                }
                catch
                {
                }
            }

            try
            {                
                // Replaces the whole VAT cache with the reply's table; the groups cache below is
                // replaced the same way.
                if (komunikat.KomunikatKomenda == KomendaKomunikatu.ListaStawekVat)
                {
                    this._stawkaVat = komunikat.Tabela;
                }

                if (komunikat.KomunikatKomenda == KomendaKomunikatu.ListaGrupTowarowych)
                {
                    this._grupy = komunikat.Tabela;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same search as Enter in the box, with CR and LF removed; an empty box does nothing.
        /// </summary>
        private void buttonSzukaj_Click(object sender, EventArgs e)
        {
            if (this.textBoxSearchedPhrase.Text != string.Empty)
            {
                this.Skanowanie_Wyszukiwanie(this.textBoxSearchedPhrase.Text.Replace("\r", "").Replace("\n", ""));
            }
        }

        private void button_enter_Click(object sender, EventArgs e)
        {
            this.AddPosition();
        }

        private void button_esc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Button-based decimal point: selected text is replaced by ".", otherwise "." is added
        /// only when the text has none yet, so "12" becomes "12." and "12." stays as it is.
        /// </summary>
        private void button_kropka_Click(object sender, EventArgs e)
        {
            if (this.textBoxIlosc.SelectedText.Length > 0)
            {
                this.textBoxIlosc.Text = ".";
                return;
            }
            if (this.textBoxIlosc.Text.IndexOf(".") == -1)
            {
                this.textBoxIlosc.Text = this.textBoxIlosc.Text + ".";
            }
        }

        /// <summary>
        /// Button-based backspace: selected text clears the whole box, otherwise the last character
        /// is removed, so "2.5" becomes "2.".
        /// </summary>
        private void button_cofnij_Click(object sender, EventArgs e)
        {
            if (this.textBoxIlosc.SelectedText.Length > 0)
            {
                this.textBoxIlosc.Text = string.Empty;
                return;
            }
            if (this.textBoxIlosc.Text.Length > 0)
            {
                this.textBoxIlosc.Text = this.textBoxIlosc.Text.Substring(0, this.textBoxIlosc.Text.Length - 1);
            }
        }

        /// <summary>
        /// The digit comes from the button's own text.
        /// </summary>
        private void buttonCyfraClick(object sender, EventArgs e)
        {
            Button tmp = ((Button)sender);

            // A digit replaces the selected quantity, or is added to it.
            if (this.textBoxIlosc.SelectedText.Length > 0)
            {
                this.textBoxIlosc.Text = tmp.Text;
            }
            else
            {
                this.textBoxIlosc.Text = this.textBoxIlosc.Text + tmp.Text;
            }
        }

        /// <summary>
        /// Passing true clears every product label, the quantity and the search box and puts focus
        /// back in the search box; false shows _towar, or empties the labels when there is none or
        /// it was not found.
        /// </summary>
        private void PokazInfo(bool czyWyczyscic)
        {
            if (czyWyczyscic)
            {
                this.labelNazwa.Text = string.Empty;
                this.labelSymbol.Text = string.Empty;
                this.labelNaDokumencie.Text = string.Empty;
                this.labelQuantityInDoc.Text = "W dokumencie:";
                this.labelCenaBrutto.Text = string.Empty;
                this.labelCenaNetto.Text = string.Empty;
                this.labelStan.Text = string.Empty;
                this.labelQuantityInWarehouse.Text = "W magazynie:";
                this.label6.Visible = false;
                this.textBoxIlosc.Text = string.Empty;
                this.textBoxSearchedPhrase.Text = string.Empty;
                this.textBoxSearchedPhrase.Focus();
            }
            else
            {
                // The "not found" and null cases leave the quantity and search box untouched,
                // unlike the true path.
                if (_towar == null)
                {
                    this.labelNazwa.Text = string.Empty;
                    this.labelNaDokumencie.Text = string.Empty;
                    this.labelQuantityInDoc.Text = "W dokumencie:";
                    this.labelCenaBrutto.Text = string.Empty;
                    this.labelCenaNetto.Text = string.Empty;
                    this.labelStan.Text = string.Empty;
                    this.labelQuantityInWarehouse.Text = "W magazynie:";
                    this.label6.Visible = false;
                    return;
                }
                else if (_towar.JestWBazie == false)
                {
                    this.labelNazwa.Text = string.Empty;
                    this.labelNaDokumencie.Text = string.Empty;
                    this.labelQuantityInDoc.Text = "W dokumencie:";
                    this.labelCenaBrutto.Text = string.Empty;
                    this.labelCenaNetto.Text = string.Empty;
                    this.labelStan.Text = string.Empty;
                    this.labelQuantityInWarehouse.Text = "W magazynie:";
                    this.label6.Visible = false;
                }
                else
                {
                    try
                    {
                        this.label6.Visible = true;
                        // Stock and document quantity use the configured display accuracy; prices
                        // always show two decimals, so 1234.4 becomes "1234.40" and 0.5 becomes
                        // "0.50".
                        this.labelStan.Text = _towar.StanNaMagazynie.ToString(GetFormatDisplayingQuantityOfProduct());
                        this.labelQuantityInWarehouse.Text = String.Format("W magazynie [{0}]", _towar.BasicMeasurmentUnit);
                        this.labelNazwa.Text = _towar.Nazwa;
                        this.labelSymbol.Text = _towar.Symbol;

                        // The quantity already on the document is shown only for a real document,
                        // not in price-checker mode.
                        if (CzyTrybSprawdzarki == false)
                        {
                            this.labelNaDokumencie.Text = _towar.NaDokumencie(Dokument.Id).ToString(GetFormatDisplayingQuantityOfProduct());
                            this.labelQuantityInDoc.Text = String.Format("W dokumencie [{0}]", _towar.MeasurmentUnitOnDocument);
                        }

                        this.labelCenaNetto.Text = _towar.CenaNetto.ToString("#0.00");
                        this.labelCenaBrutto.Text = _towar.CenaBrutto.ToString("#0.00");
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Maps the configured quantity accuracy to a numeric format string.
        /// </summary>
        private string GetFormatDisplayingQuantityOfProduct()
        {
            var c = new Common.DisplayingFormat();
            return c.Get(Parametry.AccuracyDisplayingOnDocumentsQuantityOfProduct);
        }

        /// <summary>
        /// Enter adds the position through the same path as the on-screen Enter key; Esc closes the
        /// form.
        /// </summary>
        private void textBoxIlosc_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.pictureBoxEnter_Click(null, null);
            }
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Opens a price change dialog for a found product and, on OK, replaces _towar with the
        /// edited product and refreshes the labels.
        /// </summary>
        private void buttonZmianaCeny_Click(object sender, EventArgs e)
        {
            if (_towar == null)
            {
                return;
            }

            if (_towar.JestWBazie == false)
            {
                return;
            }

            // Document types 2, 21 and 16 first get a dialog for choosing how to change the price;
            // all other types open the plain price change dialog.
            if (Dokument.TypSubiekta == 2 || Dokument.TypSubiekta == 21 || Dokument.TypSubiekta == 16)
            {
                ViewModel.SelectMethodOfChangingPriceViewModel viewModel = new Klient.ViewModel.SelectMethodOfChangingPriceViewModel(this._towar);

                using (var selectMethodOfChangingPrice = new Klient.Okna.SelectMethodOfChangingPrice(viewModel))
                {
                    if (selectMethodOfChangingPrice.ShowDialog() == DialogResult.OK)
                    {
                        this._towar = selectMethodOfChangingPrice.GetViewModel().GetProduct();
                        this.PokazInfo(false);
                    }
                }
            }
            else
            {
                using (var zmianacen = new Klient.Okna.ZmianaCeny())
                {
                    zmianacen.Towar = this._towar;

                    if (zmianacen.ShowDialog() == DialogResult.OK)
                    {
                        this._towar = zmianacen.Towar;
                        this.PokazInfo(false);
                    }
                }
            }

            GC.Collect();
        }

        /// <summary>
        /// Fills the bottom counter from the document; type 52 uses its own counter text.
        /// </summary>
        private void InfoNaLabel()
        {
            if (this.Dokument.TypSubiekta == 52)
            {
                this.labelLicznik.Text = this.Dokument.InfoNaLabelInw();
            }
            else
            {
                this.labelLicznik.Text = this.Dokument.InfoNaLabel();
            }
        }

        /// <summary>
        /// Shared click handler for the digit pictures p0 to p9: the digit is the control name
        /// without its first letter, so "p7" types "7". Selected text is replaced, otherwise the
        /// digit is appended, and the caret moves to the end.
        /// </summary>
        private void pictureKeyClick(object sender, EventArgs e)
        {
            if (_towar == null)
            {
                return;
            }
            if (this._towar.JestWBazie == false)
            {
                return;
            }

            PictureBox tmp = (PictureBox)sender;

            if (this.textBoxIlosc.SelectedText.Length > 0)
            {
                this.textBoxIlosc.Text = tmp.Name.Remove(0, 1);
                this.textBoxIlosc.SelectionStart = textBoxIlosc.TextLength;
            }
            else
            {
                this.textBoxIlosc.Text = this.textBoxIlosc.Text + tmp.Name.Remove(0, 1);
                this.textBoxIlosc.SelectionStart = textBoxIlosc.TextLength;
            }
        }

        /// <summary>
        /// Keypad backspace, ignored until a product is found: selected text clears the box,
        /// otherwise the last character is removed.
        /// </summary>
        private void pictureBoxBackspace_Click(object sender, EventArgs e)
        {
            if (_towar == null)
            {
                return;
            }
            if (this._towar.JestWBazie == false)
            {
                return;
            }

            if (this.textBoxIlosc.SelectedText.Length > 0)
            {
                this.textBoxIlosc.Text = string.Empty;
            }
            else if (this.textBoxIlosc.Text.Length > 0)
            {
                this.textBoxIlosc.Text = this.textBoxIlosc.Text.Substring(0, this.textBoxIlosc.Text.Length - 1);
                this.textBoxIlosc.SelectionStart = textBoxIlosc.TextLength;
            }
        }

        /// <summary>
        /// Adds the current culture's decimal separator, at most once; selected text is replaced by
        /// it. AddPosition accepts either separator, so the culture choice here does not block
        /// parsing.
        /// </summary>
        private void pictureBoxKropka_Click(object sender, EventArgs e)
        {
            if (_towar == null)
            {
                return;
            }

            if (this._towar.JestWBazie == false)
            {
                return;
            }

            if (this.textBoxIlosc.SelectedText.Length > 0)
            {
                this.textBoxIlosc.Text = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                this.textBoxIlosc.SelectionStart = textBoxIlosc.TextLength;
            }
            else
            {
                if (this.textBoxIlosc.Text.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) == -1)
                {
                    this.textBoxIlosc.Text = this.textBoxIlosc.Text + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    this.textBoxIlosc.SelectionStart = textBoxIlosc.TextLength;
                }
            }
        }

        private void pictureBoxESC_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pictureBoxEnter_Click(object sender, EventArgs e)
        {
            AddPosition();
        }

        /// <summary>
        /// Checks the product and typed quantity and adds them to the document. Nothing happens
        /// without a found product or with an empty quantity box.
        /// </summary>
        private void AddPosition()
        {
            if (_towar == null)
            {
                return;
            }

            if (this._towar.JestWBazie == false)
            {
                return;
            }
            if (textBoxIlosc.Text == string.Empty)
            {
                return;
            }

            decimal val = 0;
            try
            {
                // The sign label's text is put in front of the quantity with "+" removed. The
                // value is parsed with "." as separator first and, if the current culture rejects
                // that, with ","; so "2,5" and "2.5" both give 2.5 under either culture setting.
                val = decimal.Parse(label_znak_dzialania.Text.Replace("+", "") + textBoxIlosc.Text.Replace(",", "."));
            }
            catch
            {
                try
                {
                    val = decimal.Parse(label_znak_dzialania.Text.Replace("+", "") + textBoxIlosc.Text.Replace(".", ","));
                }
                catch
                {
                    MessageBox.Show("Nieprawidłowa ilość dodawanego towaru");
                    return;
                }
            }
            // A zero quantity is dropped silently unless zero-quantity positions are allowed.
            if ((val == 0) && (Parametry.AllowPositionsWithZeroQuantity == false))
            {
                return;
            }

            if (Program.IsDemo)
            {
                // In demo mode, adding is refused once the document already holds more than five
                // positions.
                if (this.Dokument.IlePozycji > 5)
                {
                    MessageBox.Show("W wersji demonstracyjnej ograniczono liczbę pozycji dokumentu do 5", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            // For these issue-type documents, with NieZezwalajPonadStan set, the quantity already
            // on the document plus the new one may not exceed stock: with 3 on the document, 5 in
            // stock and 3 more typed, 6 > 5 and the position is refused.
            if ((Dokument.Typ == "FS") || (Dokument.Typ == "WZ") || (Dokument.Typ == "PA") || (Dokument.Typ == "WZv") || (Dokument.Typ == "MM") || (Dokument.Typ == "RW") || (Dokument.Typ == "WzV"))
            {
                if (Parametry.NieZezwalajPonadStan)
                {
                    if (_towar.NaDokumencie(Dokument.Id) + val > _towar.StanNaMagazynie)
                    {
                        MessageBox.Show("Nie można wydać tej ilości towaru.\nIlość towaru w magazynie:" + _towar.StanNaMagazynie, "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
            }
            this.AddOrUpdatePositionQuantity(val);
        }

        /// <summary>
        /// Adds IleDodac to the document. With DefaultAddingOnDocumentQuantityOfExistingProducts
        /// set, an existing position for the same product gets the quantity added (2 on the
        /// document plus 3 gives 5); otherwise, or when none exists, a new position is created.
        /// </summary>
        private void AddOrUpdatePositionQuantity(decimal IleDodac)
        {
            bool addingOrUpdatingPositionSuccessfull = false;

            if (Parametry.DefaultAddingOnDocumentQuantityOfExistingProducts == true)
            {
                PositionRepository repository = new PositionRepository();
                List<Klient.Klasy.Pozycja> positions = repository.GetAllForDocument(this.Dokument.Id);
                // Only the first position with this product Id is updated if several exist.
                Klient.Klasy.Pozycja position = positions.Find(p => p.ProductId == this._towar.Id);

                if (position != null)
                {
                    position.Ilosc = position.Ilosc + IleDodac;

                    if (repository.Update(position) == true)
                    {
                        addingOrUpdatingPositionSuccessfull = true;
                    }
                }
                else
                {
                    if (this.Dokument.DodajPozycje(this._towar, IleDodac, string.Empty, string.Empty) == true)
                    {
                        addingOrUpdatingPositionSuccessfull = true;
                    }
                }
            }
            else
            {
                if (this.Dokument.DodajPozycje(this._towar, IleDodac, string.Empty, string.Empty) == true)
                {
                    addingOrUpdatingPositionSuccessfull = true;
                }
            }

            this.DisplayResultOfAddingOrUpdatingPosition(addingOrUpdatingPositionSuccessfull);
        }

        /// <summary>
        /// On success the screen is cleared for the next scan and the counter refreshed; on failure
        /// the product stays on screen with an error message.
        /// </summary>
        private void DisplayResultOfAddingOrUpdatingPosition(bool addingOrUpdatingPositionSuccessfull)
        {
            if (addingOrUpdatingPositionSuccessfull == true)
            {
                this.PokazInfo(true);
                this.InfoNaLabel();
            }
            else
            {
                MessageBox.Show("Wystąpił błąd podczas dodawania/aktualizacji pozycji");
            }
        }

        /// <summary>
        /// F2 opens the search by name and F1 the search by symbol; after a product is picked the
        /// handler returns so no further key check runs.
        /// </summary>
        private void textBoxKodKreskowy_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F2)
            {
                bool b = SzukajTowaru(false);

                if (b == false)
                {
                    return;
                }
            }
            if (e.KeyData == Keys.F1)
            {
                bool a = SzukajTowaru(true);

                if (a == false)
                {
                    return;
                }
            }

            // Honeywell terminals also accept the combined key codes below, mapped to symbol
            // search and name search in the same way as F1 and F2.
            if (Program.TypTerminala == TypTerminala.Honeywell)
            {
                if ((e.KeyCode == (Keys.E | Keys.F17)) || (e.KeyCode == (Keys.NumPad3 | Keys.F17)))
                {
                    bool a = SzukajTowaru(true);

                    if (a == false)
                    {
                        return;
                    }
                }
                if ((e.KeyCode == (Keys.F | Keys.F17)) || (e.KeyCode == (Keys.NumPad4 | Keys.F17)))
                {
                    bool a = SzukajTowaru(false);
                }
            }
        }

        /// <summary>
        /// Opens the product search dialog by symbol or by name. On OK the picked product's symbol
        /// is looked up again on the server and false is returned, telling the key handler to stop;
        /// cancel returns true.
        /// </summary>
        private bool SzukajTowaru(bool czySzukacPoSymbolu)
        {
            bool b = true;

            using (Okna.SzukajWNazwie d = new Klient.Okna.SzukajWNazwie())
            {
                d.CzySzukacPoSymbolu = czySzukacPoSymbolu;
                if (d.ShowDialog() == DialogResult.OK)
                {
                    this._towar = d.Towar;
                    d.Dispose();
                    this.Skanowanie_WyszukiwanieSymbol(this._towar.Symbol);
                    b = false;
                }
            }
            return b;
        }

        private void panelSzukajNazwa_Click(object sender, EventArgs e)
        {
            this.SzukajTowaru(false);
        }

        private void panelSzukajSymbol_Click(object sender, EventArgs e)
        {
            this.SzukajTowaru(true);
        }

        /// <summary>
        /// Shared by the search and quantity boxes: a focused box turns light green and its text is
        /// selected, so the next input replaces it.
        /// </summary>
        private void textGotFocus(object sender, EventArgs e)
        {
            TextBox tbx = ((TextBox)sender);
            tbx.BackColor = Color.LightGreen;
            tbx.SelectAll();
        }

        private void textLostFocus(object sender, EventArgs e)
        {
            TextBox tbx = ((TextBox)sender);
            tbx.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// A label is printed only for a product with a non-zero Id; otherwise a message says
        /// nothing was scanned.
        /// </summary>
        private void buttonPrintLabel_Click(object sender, EventArgs e)
        {
            if ((this._towar != null) && (this._towar.Id != 0))
            {
                this.PrintLabel();
            }
            else
            {
                //komunikat o braku wybranego produktu
                MessageBox.Show("Nie zeskanowano produktu!");
            }
        }

        /// <summary>
        /// Maps the current product to label data and sends it to the label printer. The busy
        /// cursor is hidden before any error message, so the message is not shown under it.
        /// </summary>
        private void PrintLabel()
        {
            Kursor.Pokaz();

            var m = new ProductToLabelDataMapper();
            ILabelData labelData = m.Get(this._towar);

            var l = new LabelPrinter();
            l.Print(labelData);

            Kursor.Ukryj();

            if (l.IsError)
            {
                MessageBox.Show(String.Format("Wystąpił błąd podczas wydruku etykiety: \n{0}", l.Error), "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Closes the form, the same as Esc in the normal mode.
        /// </summary>
        private void buttonReturn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pictureBoxKeyboard_Click(object sender, EventArgs e)
        {
            this.TurnOnOffKeyboard();
        }
    }
        #endregion
}
