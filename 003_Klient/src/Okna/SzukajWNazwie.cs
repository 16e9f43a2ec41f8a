/*
 * A product-search dialog: the typed text goes to the server as a name search, or a symbol search
 * when CzySzukacPoSymbolu is set, and the whole reply is kept in _listaTowarow. Szukaj loads that
 * reply and shows its first page. buttonNext_Click and buttonPrev_Click then copy other slices of
 * _maxRows rows into a fresh table bound to the list box, sharing _currentPage and _recordCount
 * with Szukaj. Choosing a row writes its Symbol into Towar and closes with OK, while Esc or Anuluj
 * closes with Cancel. Arrow keys reach the list and the paging buttons through the KeyDown handler
 * that the designer attaches to the list box, the text box, both dialog buttons and the form.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data;

namespace Klient.Okna
{
    public partial class SzukajWNazwie : Form
    {
        #region Publiczne - Właściwości
        /// <summary>
        /// Created in the constructor so buttonWybierz_Click can set Symbol on it; the caller reads
        /// it back through Towar after an OK result.
        /// </summary>
        private Klasy.Towar _towar;
        public Klasy.Towar Towar { get { return _towar; } set { _towar = value; } }

        /// <summary>
        /// When true, the load handler relabels the prompt and Szukaj asks the server to match on
        /// symbol instead of name.
        /// </summary>
        private bool _szukajposymbolu;
        public bool CzySzukacPoSymbolu { get { return _szukajposymbolu; } set { _szukajposymbolu = value; } }

        private string _wybranykodtowaru;

        public string WybranyKodTowaru
        {
            get { return _wybranykodtowaru; }
            set { _wybranykodtowaru = value; }
        }
        #endregion        

        #region Prywatne zmienne
        /// <summary>
        /// Builds the request that Szukaj sends, from the typed text and the symbol flag.
        /// </summary>
        private SubiektCPU _subiektCPU = new SubiektCPU();
        /// <summary>
        /// Full server reply for the last search; every page copies its rows from Tabela. It is
        /// null until Szukaj runs, but the paging handlers never reach it before then because
        /// _recordCount starts at 0.
        /// </summary>
        private Klasy.Komunikat _listaTowarow;
        /// <summary>
        /// Rows per page. It is 10 until a context-menu item sets 10, 20, 50 or 100.
        /// </summary>
        private int _maxRows = 10;

        /// <summary>
        /// Zero-based page shown in the list; row index = _currentPage * _maxRows + i.
        /// </summary>
        private int _currentPage = 0;
        /// <summary>
        /// Rows in _listaTowarow. Zero means there is nothing to page through, and both paging
        /// handlers return at once.
        /// </summary>
        private int _recordCount = 0; 
        #endregion

        #region Konstruktor
        public SzukajWNazwie()
        {
            InitializeComponent();
            // Window setup is done after InitializeComponent, because the controls must exist
            // first.
            Klasy.Okno.StanOkna(this);
            new Klasy.Resize().Form(this);
            _towar = new Klasy.Towar();
            CzySzukacPoSymbolu = false;
            WybranyKodTowaru = string.Empty;
        } 
        #endregion        

        #region Obsługa zdarzeń

        #region Lista - Wiele wyników
        private void buttonWybierz_Click(object sender, EventArgs e)
        {
            // Nothing is selected, for example on an empty list, so the dialog stays open.
            if (listBoxZnalezionePozycje.SelectedValue == null) return;
            // Items are DataRowViews of the bound page table, so the column name indexes the
            // selected row.
            DataRowView r = (DataRowView)listBoxZnalezionePozycje.SelectedItem;
            _towar.Symbol = r["Symbol"].ToString();
            DialogResult = DialogResult.OK;
        }

        private void SzukajWNazwie_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is Esc and 13 is Enter. Enter only selects when a row is selected.
            if (e.KeyChar == 27) this.buttonAnuluj_Click(null, null); 

            if (e.KeyChar == 13)
            {
                if (listBoxZnalezionePozycje.SelectedValue == null) return;
                this.buttonWybierz_Click(null, null);
            } 
        }

        private void SzukajWNazwie_Load(object sender, EventArgs e)
        {
            labelCurrentPage.Text = string.Empty;
            if (CzySzukacPoSymbolu) label1.Text = "Symbol towaru zawiera tekst:";
            pictureBox1.Image = Properties.Resources.klawiaturablue;
            // Clears the previous state so a reused dialog starts with an empty query and no
            // chosen code.
            WybranyKodTowaru = string.Empty;
            textBoxSzukanaNazwa.Text = string.Empty;
            textBoxSzukanaNazwa.Focus();
            Klasy.Kursor.Ukryj();
        }        

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try 
            {
                // Toggles the on-screen keyboard; any failure is ignored and the panel keeps its
                // state.
                inputPanel.Enabled = !inputPanel.Enabled;
            }
            catch { }

            // Returns focus to the text box so keyboard input goes to the query.
            textBoxSzukanaNazwa.Focus();
        }

        private void SzukajWNazwie_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 or any of the three listed key values runs the Polish-character helper, but only
            // while the query box has focus. Control then falls through to the list navigation
            // below.
            if ((e.KeyData == Keys.F2) || (e.KeyValue == 197) || (e.KeyValue == 228) || (e.KeyValue == 216))
            {
                if (!textBoxSzukanaNazwa.Focused) return;
                Klasy.Znaki z = new Klasy.Znaki();
                z.Polskie(ref textBoxSzukanaNazwa);
            }

            // The empty-list check must come first, or the wrapping arithmetic below would produce
            // index -1 for Up.
            if (listBoxZnalezionePozycje.Items.Count == 0) return; // nie ma nic na liście
            if (e.KeyCode == Keys.Down)     // strzałka w dół
            {
                try
                {
                    // Down wraps from the last item to the first. With 3 items: 0→1→2→0.
                    if (listBoxZnalezionePozycje.SelectedIndex < listBoxZnalezionePozycje.Items.Count - 1)
                    {
                        listBoxZnalezionePozycje.SelectedIndex += 1;
                    }
                    else
                    {
                        listBoxZnalezionePozycje.SelectedIndex = 0;
                    }
                    e.Handled = true;
                }
                catch { }
            }
            else if (e.KeyCode == Keys.Up)     // strzałka w górę
            {
                try
                {
                    // Up wraps from the first item to the last. With 3 items: 0→2.
                    if (listBoxZnalezionePozycje.SelectedIndex > 0)
                    {
                        listBoxZnalezionePozycje.SelectedIndex -= 1;
                    }
                    else
                    {
                        listBoxZnalezionePozycje.SelectedIndex =
                            listBoxZnalezionePozycje.Items.Count - 1;
                    }
                    e.Handled = true;
                }
                catch { }
            }
            else if (e.KeyCode == Keys.Right) // strzałka w prawo
            {
                // Right and Left page only while the matching button is enabled, so the enabled
                // state is the only bound on _currentPage.
                if (buttonNext.Enabled) buttonNext_Click(null, null);

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Left) // strzałka w lewo
            {

                if (buttonPrev.Enabled) buttonPrev_Click(null, null);

                e.Handled = true;
            }
        }

        private void listBoxZnalezionePozycje_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebinding fires this with no selection; the guard stops it reading a missing row.
            if (listBoxZnalezionePozycje.SelectedValue == null) 
                return;
            DataRowView r = (DataRowView)listBoxZnalezionePozycje.SelectedItem;
            label_info.SuspendLayout();
            // The info panel shows the barcode, the symbol and the displayed name, each on its own
            // line.
            label_info.Text = r["KodKreskowy"].ToString() + "\n";
            label_info.Text += r["Symbol"].ToString() + "\n";
            label_info.Text += listBoxZnalezionePozycje.Text;
            label_info.ResumeLayout();
        }
        #endregion

        #region Filtr
        private void buttonAnuluj_Click(object sender, EventArgs e)
        {
            // Cancel leaves WybranyKodTowaru empty, so a caller sees no code for a cancelled
            // search.
            WybranyKodTowaru = string.Empty;
            DialogResult = DialogResult.Cancel;
        }
        
        private void textBoxSzukanaNazwa_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27) this.buttonAnuluj_Click(null, null); // ESC

            // Enter searches straight away. Only the Szukaj button goes through the minimum-length
            // check.
            if (e.KeyChar == 13)
            {
                Szukaj();
            }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            // One handler serves all four items. The clicked one is found by matching text,
            // checked, and its index maps to the page size; every other item is unchecked.
            MenuItem item = (MenuItem)sender;
            for (int i = 0; i < contextMenu1.MenuItems.Count; i++)
            {
                if (item.Text == contextMenu1.MenuItems[i].Text)
                {
                    contextMenu1.MenuItems[i].Checked = true;
                    if (i == 0) _maxRows = 10;
                    if (i == 1) _maxRows = 20;
                    if (i == 2) _maxRows = 50;
                    if (i == 3) _maxRows = 100;
                }
                else
                {
                    contextMenu1.MenuItems[i].Checked = false;
                }
            }
            // The search button's caption shows the chosen page size.
            buttonSzukaj.Text = _maxRows.ToString();
            // Pages of the new size are counted from the first.
            _currentPage = 0;
        }

        private void buttonSzukaj_Click(object sender, EventArgs e)
        {
            if (ValidateLengthOfSearchedItem())
                Szukaj();
        }

        private bool ValidateLengthOfSearchedItem()
        {
            bool result = true;
            // With a minimum of 3, "ab" is rejected with a message and "abc" is searched.
            int minSize = Parametry.MinimumSizeSearchedItemOfProduct;
            if (textBoxSzukanaNazwa.Text.Length < minSize)
            {
                MessageBox.Show(string.Format("Minimalna ilość znaków wyszukiwanej frazy to: {0}", minSize),
                                    "Błąd",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1);
                return false;
            }

            return result;
        }

        private void SzukajWNazwie_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Turns the on-screen keyboard off when the dialog closes; errors are ignored.
            try { if (inputPanel.Enabled) inputPanel.Enabled = false; }
            catch { }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            if (!textBoxSzukanaNazwa.Focused) return;
            Klasy.Znaki z = new Klasy.Znaki();
            z.Polskie(ref textBoxSzukanaNazwa);
        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            // Already on the first page, or no results: nothing to go back to.
            if (_currentPage == 0) return;
            if (_recordCount == 0) return;

            // The "searching" label is shown and repainted at once, so it is visible while the
            // list is rebuilt.
            labelTrwaWyszukiwanie.Visible = true;
            this.SuspendLayout();
            labelTrwaWyszukiwanie.Refresh();

            SqlCeCommand cmd = new SqlCeCommand(string.Empty, Program.ConnectionCE);
            cmd.CommandText = @"Select id_towar,nazwa,stan,cena1,symbol,cena2,barcode " +
                "FROM towary WHERE nazwa LIKE @nazwa";
            cmd.Parameters.AddWithValue("@nazwa", "%" + textBoxSzukanaNazwa.Text + "%");

            SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
            // Clone copies only the columns, giving an empty table with the same schema. Rows are
            // added by value through ItemArray because a DataRow cannot belong to two tables.
            DataTable table = _listaTowarow.Tabela.Clone();

            // The binding must be cleared before Items.Clear, because a list box with a DataSource
            // does not allow its Items to be changed.
            listBoxZnalezionePozycje.DataSource = null;
            listBoxZnalezionePozycje.DisplayMember = null;

            listBoxZnalezionePozycje.DataBindings.Clear();
            listBoxZnalezionePozycje.Items.Clear();

            // The page index is decremented before copying, so the loop fills the new page.
            --_currentPage;
            for (int i = 0; i < _maxRows; i++)
            {
                // The bound check skips indexes past the end; earlier pages are always full, so
                // here it only trims if _maxRows changed.
                if (_currentPage * _maxRows + i < _recordCount)
                    table.Rows.Add(_listaTowarow.Tabela.Rows[_currentPage * _maxRows + i].ItemArray);
            }

            buttonNext.Enabled = _recordCount > (_maxRows);
            buttonPrev.Enabled = _currentPage > 0;

            listBoxZnalezionePozycje.DisplayMember = "Nazwa";
            listBoxZnalezionePozycje.ValueMember = "Id";
            listBoxZnalezionePozycje.DataSource = table;
            cmd.Dispose();
            // With 45 rows at 20 per page, going back from the third page shows "2/3": (45-1)/20+1
            // = 3.
            labelCurrentPage.Text = _currentPage + 1 + "/" + ((_recordCount - 1) / _maxRows + 1);
            this.ResumeLayout();
            labelTrwaWyszukiwanie.Visible = false;
            GC.Collect();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Unlike Prev, Next has no upper-page guard; callers rely on buttonNext being disabled
            // on the last page.
            if (_recordCount == 0) return;

            labelTrwaWyszukiwanie.Visible = true;
            this.SuspendLayout();
            labelTrwaWyszukiwanie.Refresh();
            DataTable table = _listaTowarow.Tabela.Clone();

            listBoxZnalezionePozycje.DataSource = null;
            listBoxZnalezionePozycje.DisplayMember = null;

            listBoxZnalezionePozycje.DataBindings.Clear();
            listBoxZnalezionePozycje.Items.Clear();

            ++_currentPage;
            for (int i = 0; i < _maxRows; i++)
            {
                // The bound check trims the last page. With 45 rows at 20 per page, page 2 copies
                // rows 40 to 44, and i = 5 to 19 are skipped.
                if (_currentPage * _maxRows + i < _recordCount)
                    table.Rows.Add(_listaTowarow.Tabela.Rows[_currentPage * _maxRows + i].ItemArray);
            }

            // Next stays enabled while rows remain beyond this page. 45 rows at 20 per page: page
            // 1 leaves 25 > 20 (enabled), page 2 leaves 5 (disabled).
            buttonNext.Enabled = _recordCount - (_currentPage * _maxRows) > _maxRows;
            buttonPrev.Enabled = true;

            listBoxZnalezionePozycje.DisplayMember = "Nazwa";
            listBoxZnalezionePozycje.ValueMember = "Id";
            listBoxZnalezionePozycje.DataSource = table;
            // The page label shows the current page, 1-based, and the pages the rows fill. For
            // example, 25 rows at 10 per page gives "2/3" on the second page, 20 rows "2/2".
            labelCurrentPage.Text = _currentPage + 1 + "/" + ((_recordCount - 1) / _maxRows + 1);
            this.ResumeLayout();
            labelTrwaWyszukiwanie.Visible = false;
            GC.Collect();
        }

        private void buttonPrev_EnabledChanged(object sender, EventArgs e)
        {
            // Enabled arrows are drawn red and disabled ones black.
            if (buttonPrev.Enabled)
                buttonPrev.ForeColor = System.Drawing.Color.Red;
            else
                buttonPrev.ForeColor = System.Drawing.Color.Black;
        }

        private void buttonNext_EnabledChanged(object sender, EventArgs e)
        {
            if (buttonNext.Enabled)
                buttonNext.ForeColor = System.Drawing.Color.Red;
            else
                buttonNext.ForeColor = System.Drawing.Color.Black;
        }    

        private void Szukaj()
        {
            // Without a server connection nothing changes: the list, the counters and the labels
            // keep their old state.
            if(!new Klasy.CheckConnectionWithServer().Do()) return;

            labelTrwaWyszukiwanie.Visible = true;
            this.SuspendLayout();
            labelTrwaWyszukiwanie.Refresh();

            // The old results are unbound and cleared before the request, so on a failed or empty
            // reply the list is left empty.
            listBoxZnalezionePozycje.DataSource = null;
            listBoxZnalezionePozycje.DisplayMember = null;

            listBoxZnalezionePozycje.DataBindings.Clear();
            listBoxZnalezionePozycje.Items.Clear();
            string tekst = textBoxSzukanaNazwa.Text;
            _listaTowarow = new Klasy.Komunikat(TypTabeli.Towar);
            // The request and its read are paired on the shared connection instance, so the reply
            // read back answers this request.
            Klasy.ServerConnection.GetInstance().Send(_subiektCPU.SzukanieTowar(tekst, CzySzukacPoSymbolu));
            _listaTowarow = Klasy.ServerConnection.GetInstance().ReadDataKomunikat();
            // A failed transfer or zero rows sets _recordCount to 0, which makes both paging
            // handlers return at once.
            if (!_listaTowarow.Transmited || _listaTowarow.IleRekordow == 0)
            {
                _recordCount = 0;
                this.ResumeLayout();
                labelTrwaWyszukiwanie.Visible = false; 
                return;
            }
            // Name and symbol replies are handled the same way: reset to page 0, copy the first
            // _maxRows rows, and enable Next only if more rows exist.
            if(_listaTowarow.KomunikatKomenda == KomendaKomunikatu.TowarInfo_wgNazwa)
            {
                DataTable table = _listaTowarow.Tabela.Clone();
                _recordCount = _listaTowarow.IleRekordow;
                _currentPage = 0;

                for (int i = 0; i < _maxRows; i++)
                {
                    if (_currentPage * _maxRows + i < _recordCount)
                        table.Rows.Add(_listaTowarow.Tabela.Rows[_currentPage * _maxRows + i].ItemArray);
                }

                buttonNext.Enabled = _recordCount > _maxRows;
                buttonPrev.Enabled = false;

                listBoxZnalezionePozycje.DisplayMember = "Nazwa";
                listBoxZnalezionePozycje.ValueMember = "Id";
                listBoxZnalezionePozycje.DataSource = table;
                
            }
            if(_listaTowarow.KomunikatKomenda == KomendaKomunikatu.SzukajTowarWgSymbol)
            {
                DataTable table = _listaTowarow.Tabela.Clone();
                _recordCount = _listaTowarow.IleRekordow;
                _currentPage = 0;

                for (int i = 0; i < _maxRows; i++)
                {
                    if (_currentPage * _maxRows + i < _recordCount)
                        table.Rows.Add(_listaTowarow.Tabela.Rows[_currentPage * _maxRows + i].ItemArray);
                }

                buttonNext.Enabled = _recordCount > _maxRows;
                buttonPrev.Enabled = false;

                listBoxZnalezionePozycje.DisplayMember = "Nazwa";
                listBoxZnalezionePozycje.ValueMember = "Id";
                listBoxZnalezionePozycje.DataSource = table;
            }
            // The page label is always "1/n" after a successful search. For example, 45 rows at 10
            // per page gives "1/5".
            labelCurrentPage.Text = _currentPage + 1 + "/" + ((_recordCount - 1) / _maxRows + 1);
            this.ResumeLayout();
            labelTrwaWyszukiwanie.Visible = false;

            // Focus moves to the results so the arrow keys and Enter act on the list right away.
            listBoxZnalezionePozycje.Focus();
        }

        #endregion

        private void listBoxZnalezionePozycje_DataSourceChanged(object sender, EventArgs e)
        {
            // Runs on every rebind, after each search or page change, so the on-screen keyboard is
            // hidden whenever new results appear.
            try {inputPanel.Enabled = false;}catch { }
        }

        private void panel1_Click(object sender, EventArgs e)
        {
            Klasy.Znaki z = new Klasy.Znaki();
            // Unlike the key path, a click on the panel runs the character helper without checking
            // text-box focus.
            z.Polskie(ref textBoxSzukanaNazwa);
        }

        private void listBoxZnalezionePozycje_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every character is marked handled, so only Esc and Enter have an effect here.
            e.Handled = true;
            if (e.KeyChar == 27) this.buttonAnuluj_Click(null, null);
            if (e.KeyChar == 13)
            {
                if (listBoxZnalezionePozycje.SelectedValue == null) return;
                this.buttonWybierz_Click(null, null);
            }  
        }         
        #endregion
    }
}
