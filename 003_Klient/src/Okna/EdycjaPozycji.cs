/*
 * A Windows CE form for adding a goods item or editing a document line. The caller sets Towar,
 * Pozycja and TrybDodawania before showing it. EdycjaTowaru_Load fills and shows fields according
 * to the mode and derives a VAT rate from Pozycja's net and gross prices. That rate drives the
 * live gross preview and the gross price computed on save. buttonZapisz_Click validates the fields
 * and writes them back into Towar or Pozycja, then closes with OK; Wróć or ESC closes with Cancel.
 * Load reads Pozycja in every mode, so Pozycja must be assigned before the form is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Klient.Common;
using Klient.Klasy;
using Microsoft.WindowsCE.Forms;

namespace Klient.Okna
{
    public class EdycjaPozycji : Form
    {
        private IContainer components = null;

        private TextBox textBoxBarcode;

        private TextBox textBoxNazwa;

        private TextBox textBoxCena;

        private Label label1;

        private Label label2;

        private Label labelCena;

        private Button buttonAnuluj;

        private Button buttonZapisz;

        private TextBox textBoxStan;

        private Label labelStan;

        private InputPanel inputPanel1;

        public TextBox textBoxPole01;

        public Label label_pole02;

        public TextBox textBoxPole02;

        private PictureBox pictureBox1;

        private Label labelSymbol;

        private TextBox textBoxSymbol;

        public Label label_pole01;

        private PictureBox pictureBox2;

        private Label label_cenabrutto;

        /// <summary>
        /// VAT percentage derived in Load from the position's prices. It stays 0 when the net price
        /// is zero, so gross then equals net.
        /// </summary>
        private decimal _vat;

        /// <summary>
        /// Set to a new empty Towar by the constructor; callers can replace it through the Towar
        /// property before showing the form.
        /// </summary>
        private Towar towar;

        private Pozycja pozycja;

        /// <summary>
        /// Selects which fields Load shows and which checks Zapisz runs. Any other mode skips both
        /// branches, and Zapisz then closes with OK without writing anything.
        /// </summary>
        private TrybEdycji trybDodawania;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The placeholder texts are overwritten in Load, and both extra fields
        /// start hidden. textBoxCena's KeyPress goes to buttonAnuluj_KeyPress, which reacts to ESC
        /// the same way as textBox_KeyPress.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(EdycjaPozycji));
            this.textBoxBarcode = new System.Windows.Forms.TextBox();
            this.textBoxNazwa = new System.Windows.Forms.TextBox();
            this.textBoxCena = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelCena = new System.Windows.Forms.Label();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.buttonZapisz = new System.Windows.Forms.Button();
            this.textBoxStan = new System.Windows.Forms.TextBox();
            this.labelStan = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.textBoxPole01 = new System.Windows.Forms.TextBox();
            this.label_pole02 = new System.Windows.Forms.Label();
            this.textBoxPole02 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelSymbol = new System.Windows.Forms.Label();
            this.textBoxSymbol = new System.Windows.Forms.TextBox();
            this.label_pole01 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label_cenabrutto = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxBarcode
            // 
            this.textBoxBarcode.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.textBoxBarcode.Location = new System.Drawing.Point(87, 5);
            this.textBoxBarcode.Name = "textBoxBarcode";
            this.textBoxBarcode.Size = new System.Drawing.Size(153, 23);
            this.textBoxBarcode.TabIndex = 0;
            this.textBoxBarcode.Text = "barcode";
            this.textBoxBarcode.GotFocus += new System.EventHandler(this.textbox_GotFocus);
            this.textBoxBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBoxBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxBarcode.LostFocus += new System.EventHandler(this.textbox_LostFocus);
            // 
            // textBoxNazwa
            // 
            this.textBoxNazwa.BackColor = System.Drawing.Color.White;
            this.textBoxNazwa.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.textBoxNazwa.Location = new System.Drawing.Point(3, 104);
            this.textBoxNazwa.Multiline = true;
            this.textBoxNazwa.Name = "textBoxNazwa";
            this.textBoxNazwa.Size = new System.Drawing.Size(234, 30);
            this.textBoxNazwa.TabIndex = 2;
            this.textBoxNazwa.Text = "nazwa";
            this.textBoxNazwa.GotFocus += new System.EventHandler(this.textbox_GotFocus);
            this.textBoxNazwa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBoxNazwa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxNazwa.LostFocus += new System.EventHandler(this.textbox_LostFocus);
            // 
            // textBoxCena
            // 
            this.textBoxCena.BackColor = System.Drawing.Color.White;
            this.textBoxCena.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.textBoxCena.Location = new System.Drawing.Point(3, 159);
            this.textBoxCena.Name = "textBoxCena";
            this.textBoxCena.Size = new System.Drawing.Size(62, 24);
            this.textBoxCena.TabIndex = 3;
            this.textBoxCena.Text = "cena";
            this.textBoxCena.TextChanged += new System.EventHandler(this.textBox_cena_TextChanged);
            this.textBoxCena.GotFocus += new System.EventHandler(this.textbox_GotFocus);
            this.textBoxCena.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBoxCena.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonAnuluj_KeyPress);
            this.textBoxCena.LostFocus += new System.EventHandler(this.textbox_LostFocus);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 22);
            this.label1.Text = "Kod kreskowy:";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(3, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(204, 16);
            this.label2.Text = "Nazwa:";
            // 
            // labelCena
            // 
            this.labelCena.BackColor = System.Drawing.Color.Transparent;
            this.labelCena.ForeColor = System.Drawing.Color.Navy;
            this.labelCena.Location = new System.Drawing.Point(3, 143);
            this.labelCena.Name = "labelCena";
            this.labelCena.Size = new System.Drawing.Size(121, 16);
            this.labelCena.Text = "Cena netto/brutto";
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonAnuluj.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonAnuluj.Location = new System.Drawing.Point(3, 279);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(79, 39);
            this.buttonAnuluj.TabIndex = 7;
            this.buttonAnuluj.Text = "Wróć [ESC]";
            this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
            this.buttonAnuluj.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonAnuluj_KeyPress);
            // 
            // buttonZapisz
            // 
            this.buttonZapisz.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonZapisz.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonZapisz.Location = new System.Drawing.Point(141, 279);
            this.buttonZapisz.Name = "buttonZapisz";
            this.buttonZapisz.Size = new System.Drawing.Size(98, 39);
            this.buttonZapisz.TabIndex = 8;
            this.buttonZapisz.Text = "Zapisz  [ENTER]";
            this.buttonZapisz.Click += new System.EventHandler(this.buttonZapisz_Click);
            this.buttonZapisz.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonZapisz_KeyPress);
            // 
            // textBoxStan
            // 
            this.textBoxStan.BackColor = System.Drawing.Color.White;
            this.textBoxStan.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.textBoxStan.Location = new System.Drawing.Point(160, 159);
            this.textBoxStan.Name = "textBoxStan";
            this.textBoxStan.Size = new System.Drawing.Size(77, 24);
            this.textBoxStan.TabIndex = 4;
            this.textBoxStan.Text = "stan";
            this.textBoxStan.GotFocus += new System.EventHandler(this.textbox_GotFocus);
            this.textBoxStan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBoxStan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxStan.LostFocus += new System.EventHandler(this.textbox_LostFocus);
            // 
            // labelStan
            // 
            this.labelStan.BackColor = System.Drawing.Color.Transparent;
            this.labelStan.ForeColor = System.Drawing.Color.Navy;
            this.labelStan.Location = new System.Drawing.Point(160, 143);
            this.labelStan.Name = "labelStan";
            this.labelStan.Size = new System.Drawing.Size(68, 16);
            this.labelStan.Text = "Stan:";
            // 
            // textBoxPole01
            // 
            this.textBoxPole01.BackColor = System.Drawing.Color.White;
            this.textBoxPole01.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.textBoxPole01.Location = new System.Drawing.Point(3, 206);
            this.textBoxPole01.Name = "textBoxPole01";
            this.textBoxPole01.Size = new System.Drawing.Size(234, 23);
            this.textBoxPole01.TabIndex = 5;
            this.textBoxPole01.Text = "textBox1";
            this.textBoxPole01.Visible = false;
            this.textBoxPole01.GotFocus += new System.EventHandler(this.textbox_GotFocus);
            this.textBoxPole01.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBoxPole01.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxPole01.LostFocus += new System.EventHandler(this.textbox_LostFocus);
            // 
            // label_pole02
            // 
            this.label_pole02.BackColor = System.Drawing.Color.Transparent;
            this.label_pole02.ForeColor = System.Drawing.Color.Navy;
            this.label_pole02.Location = new System.Drawing.Point(3, 235);
            this.label_pole02.Name = "label_pole02";
            this.label_pole02.Size = new System.Drawing.Size(234, 17);
            this.label_pole02.Text = "label_pole02";
            this.label_pole02.Visible = false;
            // 
            // textBoxPole02
            // 
            this.textBoxPole02.BackColor = System.Drawing.Color.White;
            this.textBoxPole02.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.textBoxPole02.Location = new System.Drawing.Point(3, 252);
            this.textBoxPole02.Name = "textBoxPole02";
            this.textBoxPole02.Size = new System.Drawing.Size(234, 23);
            this.textBoxPole02.TabIndex = 6;
            this.textBoxPole02.Text = "textBox2";
            this.textBoxPole02.Visible = false;
            this.textBoxPole02.GotFocus += new System.EventHandler(this.textbox_GotFocus);
            this.textBoxPole02.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBoxPole02.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxPole02.LostFocus += new System.EventHandler(this.textbox_LostFocus);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(89, 284);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // labelSymbol
            // 
            this.labelSymbol.BackColor = System.Drawing.Color.Transparent;
            this.labelSymbol.ForeColor = System.Drawing.Color.Navy;
            this.labelSymbol.Location = new System.Drawing.Point(3, 38);
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Size = new System.Drawing.Size(234, 16);
            this.labelSymbol.Text = "Symbol:";
            // 
            // textBoxSymbol
            // 
            this.textBoxSymbol.BackColor = System.Drawing.Color.White;
            this.textBoxSymbol.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.textBoxSymbol.Location = new System.Drawing.Point(3, 54);
            this.textBoxSymbol.Name = "textBoxSymbol";
            this.textBoxSymbol.Size = new System.Drawing.Size(234, 24);
            this.textBoxSymbol.TabIndex = 1;
            this.textBoxSymbol.Text = "symbol";
            this.textBoxSymbol.GotFocus += new System.EventHandler(this.textbox_GotFocus);
            this.textBoxSymbol.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBoxSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxSymbol.LostFocus += new System.EventHandler(this.textbox_LostFocus);
            // 
            // label_pole01
            // 
            this.label_pole01.BackColor = System.Drawing.Color.Transparent;
            this.label_pole01.ForeColor = System.Drawing.Color.Navy;
            this.label_pole01.Location = new System.Drawing.Point(3, 189);
            this.label_pole01.Name = "label_pole01";
            this.label_pole01.Size = new System.Drawing.Size(234, 17);
            this.label_pole01.Text = "label_pole01";
            this.label_pole01.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(213, 84);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 20);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // label_cenabrutto
            // 
            this.label_cenabrutto.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label_cenabrutto.Location = new System.Drawing.Point(68, 163);
            this.label_cenabrutto.Name = "label_cenabrutto";
            this.label_cenabrutto.Size = new System.Drawing.Size(69, 16);
            this.label_cenabrutto.Text = "label3";
            // 
            // EdycjaPozycji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.label_cenabrutto);
            this.Controls.Add(this.textBoxBarcode);
            this.Controls.Add(this.label_pole01);
            this.Controls.Add(this.labelSymbol);
            this.Controls.Add(this.textBoxSymbol);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.textBoxPole02);
            this.Controls.Add(this.label_pole02);
            this.Controls.Add(this.textBoxPole01);
            this.Controls.Add(this.labelStan);
            this.Controls.Add(this.textBoxStan);
            this.Controls.Add(this.buttonZapisz);
            this.Controls.Add(this.buttonAnuluj);
            this.Controls.Add(this.labelCena);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxCena);
            this.Controls.Add(this.textBoxNazwa);
            this.Controls.Add(this.pictureBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EdycjaPozycji";
            this.Text = "EdycjaPozycji";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.EdycjaTowaru_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EdycjaTowaru_Closing);
            this.ResumeLayout(false);
        }

        public Towar Towar
        {
            get
            {
                return this.towar;
            }
            set
            {
                this.towar = value;
            }
        }

        public Pozycja Pozycja
        {
            get
            {
                return this.pozycja;
            }
            set
            {
                this.pozycja = value;
            }
        }

        public TrybEdycji TrybDodawania
        {
            get
            {
                return this.trybDodawania;
            }
            set
            {
                this.trybDodawania = value;
            }
        }

        /// <summary>
        /// Controls must exist before StanOkna and Resize act on the form. Inicjalizacja then
        /// supplies a default Towar.
        /// </summary>
        public EdycjaPozycji()
        {
            this.InitializeComponent();
            Klient.Klasy.Okno.StanOkna(this);
            new Klient.Klasy.Resize().Form(this);
            this.Inicjalizacja();
        }

        private void Inicjalizacja()
        {
            this.Towar = new Towar();
        }

        private void buttonAnuluj_Click(object sender, EventArgs e)
        {
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Character 27 is ESC.
        /// </summary>
        private void buttonAnuluj_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                this.buttonAnuluj_Click(null, null);
            }
        }

        /// <summary>
        /// In add mode only barcode and name are required, and symbol may be empty. Price and stock
        /// are not copied into Towar. In document mode barcode, name and quantity are required,
        /// then quantity, net and gross prices and the configured extra fields are written into
        /// Pozycja.
        /// </summary>
        private void buttonZapisz_Click(object sender, EventArgs e)
        {
            if (this.TrybDodawania == TrybEdycji.DodawanieZBazyTowarow)
            {
                if (this.textBoxBarcode.Text == string.Empty)
                {
                    MessageBox.Show("Nie wypełniono pola kod kreskowy");
                    return;
                }
                else if (this.textBoxNazwa.Text == string.Empty)
                {
                    MessageBox.Show("Nie wypełniono pola nazwa");
                    return;
                }
                this.Towar.Barcode = this.textBoxBarcode.Text;
                this.Towar.Nazwa = this.textBoxNazwa.Text;
                this.Towar.Symbol = this.textBoxSymbol.Text;
            }
            if (this.TrybDodawania == TrybEdycji.EdycjaDokumentu)
            {
                if (this.textBoxBarcode.Text == string.Empty)
                {
                    MessageBox.Show("Nie wypełniono pola kod kreskowy");
                    return;
                }
                else if (this.textBoxNazwa.Text == string.Empty)
                {
                    MessageBox.Show("Nie wypełniono pola nazwa");
                    return;
                }
                else if (this.textBoxStan.Text == string.Empty)
                {
                    MessageBox.Show("Nie wypełniono pola ilości towaru");
                    return;
                }
                else
                {
                    // Parsing is tried first with commas turned into dots, then with dots turned
                    // into commas, so "2,5" and "2.5" are both accepted under either culture
                    // separator. Ilosc is already written if the price check below fails and the
                    // form stays open.
                    try
                    {
                        this.Pozycja.Ilosc = decimal.Parse(this.textBoxStan.Text.Replace(",", "."));
                    }
                    catch
                    {
                        try
                        {
                            this.Pozycja.Ilosc = decimal.Parse(this.textBoxStan.Text.Replace(".", ","));
                        }
                        catch
                        {
                            MessageBox.Show("Nieprawidłowy format ilości towaru");
                            return;
                        }
                    }
                    try
                    {
                        // The price is parsed with the current culture only. Gross = round(net ×
                        // (100 + vat) / 100, 2). For example, net 10.00 with vat 23 gives 12.30. A
                        // negative result throws into the same catch as a parse failure.
                        this.Pozycja.CenaNetto = decimal.Parse(this.textBoxCena.Text);
                        this.Pozycja.CenaBrutto = decimal.Round(decimal.Divide(decimal.Multiply(this.Pozycja.CenaNetto, new decimal(100) + this._vat), new decimal(100)), 2);
                        if (this.Pozycja.CenaNetto < new decimal(0) || this.Pozycja.CenaBrutto < new decimal(0))
                        {
                            throw new Exception();
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Nieprawidłowy format ceny towaru");
                        return;
                    }
                    if (Parametry.Pole01Type != PoleType.Brak)
                    {
                        this.Pozycja.Pole01 = this.textBoxPole01.Text;
                    }
                    if (Parametry.Pole02Type != PoleType.Brak)
                    {
                        this.Pozycja.Pole02 = this.textBoxPole02.Text;
                    }
                }
            }
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Character 13 is Enter.
        /// </summary>
        private void buttonZapisz_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                this.buttonZapisz_Click(null, null);
            }
        }

        /// <summary>
        /// Hides the soft input panel so it does not stay up after the form closes. Exceptions from
        /// the panel are ignored, and TopMost is cleared so other windows can come in front.
        /// </summary>
        private void EdycjaTowaru_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (this.inputPanel1.Enabled)
                {
                    this.inputPanel1.Enabled = false;
                }
            }
            catch
            {
            }
            this.TopMost = false;
        }

        private void EdycjaTowaru_Load(object sender, EventArgs e)
        {
            this.pictureBox1.Image = Properties.Resources.klawiatura_white;
            this.label_cenabrutto.Text = string.Empty;
            // The rate is recovered as (gross − net) / net × 100, rounded to whole percent. For
            // example, gross 12.30 and net 10.00 gives 23. It is skipped for a zero net price,
            // which would divide by zero.
            if (this.Pozycja.CenaNetto != new decimal(0))
            {
                this._vat = decimal.Round(decimal.Multiply(decimal.Divide(decimal.Subtract(this.Pozycja.CenaBrutto, this.Pozycja.CenaNetto), this.Pozycja.CenaNetto), new decimal(100)), 0);
            }
            if (this.TrybDodawania == TrybEdycji.DodawanieZBazyTowarow)
            {
                this.textBoxBarcode.Text = this.Towar.Barcode;
                this.textBoxBarcode.Enabled = true;
                this.textBoxNazwa.Text = this.Towar.Nazwa;
                this.textBoxSymbol.Text = string.Empty;
                this.labelSymbol.Visible = true;
                this.textBoxSymbol.Visible = true;
                // Setting this text raises textBox_cena_TextChanged, which already reads Pozycja.
                this.textBoxCena.Text = new decimal(0).ToString();
                this.textBoxStan.Visible = false;
                this.textBoxStan.Visible = false;
                this.label_pole01.Visible = false;
                this.label_pole02.Visible = false;
                this.textBoxPole01.Visible = false;
                this.textBoxPole02.Visible = false;
            }
            if (this.TrybDodawania == TrybEdycji.EdycjaDokumentu)
            {
                this.textBoxBarcode.Enabled = false;
                this.textBoxSymbol.Enabled = false;
                this.textBoxNazwa.Enabled = false;
                // The quantity precision comes from the configured accuracy through
                // GetFormatDisplayingQuantityOfProduct.
                this.textBoxStan.Text = this.Pozycja.Ilosc.ToString(GetFormatDisplayingQuantityOfProduct());
                this.labelStan.Text = "Ilość";
                this.labelStan.Visible = true;
                this.textBoxStan.Visible = true;
                this.textBoxBarcode.Text = Pozycja.Barcode;
                this.textBoxBarcode.Enabled = false;
                // This raises textBox_cena_TextChanged. The next line then overwrites the preview
                // with the stored gross price.
                this.textBoxCena.Text = Pozycja.CenaNetto.ToString();
                this.label_cenabrutto.Text = Pozycja.CenaBrutto.ToString("#0.00");
                this.textBoxNazwa.Text = Pozycja.Nazwa;
                this.textBoxSymbol.Text = Pozycja.Symbol;
                this.labelSymbol.Visible = true;
                this.textBoxSymbol.Visible = true;
                this.label_pole01.Text = "Pole dodatkowe 01";
                this.label_pole02.Text = "Pole dodatkowe 02";
                this.label_pole01.Visible = false;
                this.textBoxPole01.Visible = false;
                this.label_pole02.Visible = false;
                this.textBoxPole02.Visible = false;
                this.textBoxPole01.Text = Pozycja.Pole01;
                this.textBoxPole02.Text = Pozycja.Pole02;
                // Focus lands on the quantity with its text selected, so typing replaces it at
                // once.
                this.textBoxStan.Focus();
                this.textBoxStan.SelectAll();
                // The extra fields are shown under the same condition Zapisz uses to write them
                // back.
                if (Parametry.Pole01Type != PoleType.Brak)
                {
                    label_pole01.Visible = true;
                    textBoxPole01.Visible = true;
                }
                if (Parametry.Pole02Type != PoleType.Brak)
                {
                    label_pole02.Visible = true;
                    textBoxPole02.Visible = true;
                }
            }
            Kursor.Ukryj();
        }

        /// <summary>
        /// Turns the configured quantity accuracy into a numeric format string for
        /// decimal.ToString.
        /// </summary>
        private string GetFormatDisplayingQuantityOfProduct()
        {
            return new DisplayingFormat().Get(Parametry.AccuracyDisplayingOnDocumentsQuantityOfProduct);
        }

        /// <summary>
        /// Toggles the soft keyboard. Exceptions from the input panel are ignored.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                this.inputPanel1.Enabled = !this.inputPanel1.Enabled;
            }
            catch
            {
            }
        }

        /// <summary>
        /// ESC in any wired text box cancels the form.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                this.buttonAnuluj_Click(null, null);
            }
        }

        /// <summary>
        /// F1 always applies Znaki.Polskie to textBoxNazwa, whichever box has focus.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F1)
            {
                new Znaki().Polskie(ref textBoxNazwa);
            }
        }

        /// <summary>
        /// Shared focus handler that highlights the box and selects its text for overwriting.
        /// </summary>
        private void textbox_GotFocus(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.BackColor = Color.LightGreen;
            tb.SelectAll();
        }

        private void textbox_LostFocus(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Live gross preview. If the text equals the stored net price in "#0.00", the stored gross
        /// is shown so the saved value is not recomputed. Otherwise it shows net × (100 + vat) /
        /// 100 unrounded, formatted "#0.00"; for example, "10" with vat 23 shows 12.30. Empty or
        /// unparseable text clears the label.
        /// </summary>
        private void textBox_cena_TextChanged(object sender, EventArgs e)
        {
            if (textBoxCena.Text == string.Empty)
            {
                label_cenabrutto.Text = string.Empty;
                return;
            }
            if (this.textBoxCena.Text == this.Pozycja.CenaNetto.ToString("#0.00"))
            {
                label_cenabrutto.Text = this.Pozycja.CenaBrutto.ToString("#0.00");
                return;
            }
            try
            {
                this.label_cenabrutto.Text = decimal.Divide(decimal.Multiply(decimal.Parse(this.textBoxCena.Text), new decimal(100) + this._vat), new decimal(100)).ToString("#0.00");
            }
            catch
            {
                this.label_cenabrutto.Text = string.Empty;
            }
        }

        /// <summary>
        /// Same action as F1 in textBox_KeyDown, available by tapping the image.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            new Znaki().Polskie(ref textBoxNazwa);
        }
    }
}
