/*
 * Dialog form for entering a new product: barcode, symbol, name, product group, VAT rate, PKWiU
 * code and a net price. Whenever the net price or the VAT rate changes, the gross price label is
 * recomputed as net × (100 + rate) / 100, rounded to two places. Save checks that barcode, symbol
 * and name are filled, then copies the fields and both prices into Towar and the selected combo
 * values into GrupaTowarowa and StawkaVat, and closes with OK. Cancel closes with Cancel. Pressing
 * Enter in the text boxes moves focus from barcode to symbol, then name, then the group combo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Klient.Klasy;
using Klient.Properties;

namespace Klient.Okna
{
	/// <summary>
	/// Summary description for NowyTowar.
	/// </summary>
	public class NowyTowar : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pictureBoxKlawiatura;
		private System.Windows.Forms.Button buttonZapisz;
		private System.Windows.Forms.Button buttonAnuluj;
		public System.Windows.Forms.ComboBox comboBoxGrupaTowarowa;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox textBoxKodKreskowy;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox textBoxSymbol;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.TextBox textBoxNazwa;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxCena;
        private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelCenaBrutto;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
		public System.Windows.Forms.ComboBox comboBoxStawkaVat;
		private System.Windows.Forms.Label label7;
	    private System.Windows.Forms.Label label5;
	    /// <summary>
	    /// Filled from the form on save; it is created in the constructor, so a caller can read it
	    /// once the dialog returns.
	    /// </summary>
	    private Klient.Klasy.Towar towar;
	    private int grupaTowarowa;
	    private int stawkaVat;
	    private System.Windows.Forms.Label label8;
	    public System.Windows.Forms.TextBox textBoxPKWiU;
	    private System.Windows.Forms.Button buttonKopiujKod;
	    private string pKWiU;

        /// <summary>
        /// Nowy towar to towar dodawany do wydawalni
        /// </summary>
	    public Klient.Klasy.Towar Towar
	    {
	        get { return towar; }
	        set { towar = value; }
	    }

	    public int GrupaTowarowa
	    {
	        get { return grupaTowarowa; }
	        set { grupaTowarowa = value; }
	    }

	    public int StawkaVat
	    {
	        get { return stawkaVat; }
	        set { stawkaVat = value; }
	    }

	    public string PKWiU
	    {
	        get { return pKWiU; }
	        set { pKWiU = value; }
	    }

	    public NowyTowar()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Klient.Klasy.Okno.StanOkna(this);

            //Resize okna
            Resize resize = new Resize();
            resize.Form(this);
           
            MultiLineButton.MakeButtonMultiline(buttonKopiujKod);

            Towar = new Towar();
            // Both stay -1 unless save gets past the required-field checks, for example when the
            // dialog is cancelled.
            GrupaTowarowa = -1;
            StawkaVat = -1;
            PKWiU = string.Empty;
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.buttonZapisz = new System.Windows.Forms.Button();
			this.buttonAnuluj = new System.Windows.Forms.Button();
			this.pictureBoxKlawiatura = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxKodKreskowy = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxSymbol = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxNazwa = new System.Windows.Forms.TextBox();
			this.comboBoxGrupaTowarowa = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxCena = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.labelCenaBrutto = new System.Windows.Forms.Label();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
			this.comboBoxStawkaVat = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxPKWiU = new System.Windows.Forms.TextBox();
			this.buttonKopiujKod = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonZapisz
			// 
			this.buttonZapisz.BackColor = System.Drawing.Color.White;
			this.buttonZapisz.Location = new System.Drawing.Point(163, 283);
			this.buttonZapisz.Name = "buttonZapisz";
			this.buttonZapisz.Size = new System.Drawing.Size(74, 34);
			this.buttonZapisz.TabIndex = 7;
			this.buttonZapisz.Text = "Zapisz";
			this.buttonZapisz.Click += new System.EventHandler(this.buttonZapisz_Click);
			// 
			// buttonAnuluj
			// 
			this.buttonAnuluj.BackColor = System.Drawing.Color.White;
			this.buttonAnuluj.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.buttonAnuluj.Location = new System.Drawing.Point(3, 283);
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.Size = new System.Drawing.Size(74, 34);
			this.buttonAnuluj.TabIndex = 8;
			this.buttonAnuluj.Text = "Anuluj";
			this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
			// 
			// pictureBoxKlawiatura
			// 
			this.pictureBoxKlawiatura.Location = new System.Drawing.Point(96, 283);
			this.pictureBoxKlawiatura.Name = "pictureBoxKlawiatura";
			this.pictureBoxKlawiatura.Size = new System.Drawing.Size(48, 32);
			this.pictureBoxKlawiatura.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxKlawiatura.Click += new System.EventHandler(this.pictureBoxKlawiatura_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(6, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 14);
			this.label1.Text = "Kod kreskowy";
			// 
			// textBoxKodKreskowy
			// 
			this.textBoxKodKreskowy.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.textBoxKodKreskowy.Location = new System.Drawing.Point(84, 19);
			this.textBoxKodKreskowy.Name = "textBoxKodKreskowy";
			this.textBoxKodKreskowy.Size = new System.Drawing.Size(147, 21);
			this.textBoxKodKreskowy.TabIndex = 0;
			this.textBoxKodKreskowy.GotFocus += new System.EventHandler(this.textGotFocus);
			this.textBoxKodKreskowy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxKodKreskowy_KeyPress);
			this.textBoxKodKreskowy.LostFocus += new System.EventHandler(this.textLostFocus);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(4, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 14);
			this.label2.Text = "Symbol";
			// 
			// textBoxSymbol
			// 
			this.textBoxSymbol.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.textBoxSymbol.Location = new System.Drawing.Point(49, 49);
			this.textBoxSymbol.Name = "textBoxSymbol";
			this.textBoxSymbol.Size = new System.Drawing.Size(123, 21);
			this.textBoxSymbol.TabIndex = 1;
			this.textBoxSymbol.GotFocus += new System.EventHandler(this.textGotFocus);
			this.textBoxSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSymbol_KeyPress);
			this.textBoxSymbol.LostFocus += new System.EventHandler(this.textLostFocus);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(4, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(57, 14);
			this.label3.Text = "Nazwa";
			// 
			// textBoxNazwa
			// 
			this.textBoxNazwa.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.textBoxNazwa.Location = new System.Drawing.Point(49, 84);
			this.textBoxNazwa.Multiline = true;
			this.textBoxNazwa.Name = "textBoxNazwa";
			this.textBoxNazwa.Size = new System.Drawing.Size(190, 39);
			this.textBoxNazwa.TabIndex = 2;
			this.textBoxNazwa.GotFocus += new System.EventHandler(this.textGotFocus);
			this.textBoxNazwa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNazwa_KeyPress);
			this.textBoxNazwa.LostFocus += new System.EventHandler(this.textLostFocus);
			// 
			// comboBoxGrupaTowarowa
			// 
			this.comboBoxGrupaTowarowa.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.comboBoxGrupaTowarowa.Location = new System.Drawing.Point(4, 141);
			this.comboBoxGrupaTowarowa.Name = "comboBoxGrupaTowarowa";
			this.comboBoxGrupaTowarowa.Size = new System.Drawing.Size(232, 21);
			this.comboBoxGrupaTowarowa.TabIndex = 3;
			this.comboBoxGrupaTowarowa.LostFocus += new System.EventHandler(this.comboLostFocus);
			this.comboBoxGrupaTowarowa.GotFocus += new System.EventHandler(this.comboGotFocus);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(5, 126);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(109, 12);
			this.label4.Text = "Grupa towarowa";
			// 
			// textBoxCena
			// 
			this.textBoxCena.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.textBoxCena.Location = new System.Drawing.Point(128, 246);
			this.textBoxCena.Name = "textBoxCena";
			this.textBoxCena.Size = new System.Drawing.Size(48, 24);
			this.textBoxCena.TabIndex = 6;
			this.textBoxCena.Text = "0.0";
			this.textBoxCena.TextChanged += new System.EventHandler(this.textBoxCena_TextChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(2, 248);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(121, 17);
			this.label6.Text = "Cena kartotekowa:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelCenaBrutto
			// 
			this.labelCenaBrutto.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelCenaBrutto.Location = new System.Drawing.Point(182, 248);
			this.labelCenaBrutto.Name = "labelCenaBrutto";
			this.labelCenaBrutto.Size = new System.Drawing.Size(54, 20);
			this.labelCenaBrutto.Text = "0.0";
			// 
			// comboBoxStawkaVat
			// 
			this.comboBoxStawkaVat.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxStawkaVat.Location = new System.Drawing.Point(4, 187);
			this.comboBoxStawkaVat.Name = "comboBoxStawkaVat";
			this.comboBoxStawkaVat.Size = new System.Drawing.Size(232, 19);
			this.comboBoxStawkaVat.TabIndex = 4;
			this.comboBoxStawkaVat.LostFocus += new System.EventHandler(this.comboLostFocus);
			this.comboBoxStawkaVat.SelectedIndexChanged += new System.EventHandler(this.comboBoxStawkaVat_SelectedIndexChanged);
			this.comboBoxStawkaVat.GotFocus += new System.EventHandler(this.comboGotFocus);
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label7.Location = new System.Drawing.Point(6, 172);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(28, 12);
			this.label7.Text = "VAT";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.label5.Location = new System.Drawing.Point(0, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(240, 16);
			this.label5.Text = "Dodawanie nowego towaru";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label8.Location = new System.Drawing.Point(10, 216);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(57, 14);
			this.label8.Text = "PKWiU";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxPKWiU
			// 
			this.textBoxPKWiU.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.textBoxPKWiU.Location = new System.Drawing.Point(69, 213);
			this.textBoxPKWiU.Name = "textBoxPKWiU";
			this.textBoxPKWiU.Size = new System.Drawing.Size(168, 21);
			this.textBoxPKWiU.TabIndex = 5;
			this.textBoxPKWiU.GotFocus += new System.EventHandler(this.textGotFocus);
			this.textBoxPKWiU.LostFocus += new System.EventHandler(this.textLostFocus);
			// 
			// buttonKopiujKod
			// 
			this.buttonKopiujKod.BackColor = System.Drawing.Color.White;
			this.buttonKopiujKod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.buttonKopiujKod.Location = new System.Drawing.Point(174, 45);
			this.buttonKopiujKod.Name = "buttonKopiujKod";
			this.buttonKopiujKod.Size = new System.Drawing.Size(66, 34);
			this.buttonKopiujKod.TabIndex = 9;
			this.buttonKopiujKod.Text = "Użyj kodu kreskowy";
			this.buttonKopiujKod.Click += new System.EventHandler(this.buttonKopiujKod_Click);
			// 
			// NowyTowar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.buttonKopiujKod);
			this.Controls.Add(this.textBoxPKWiU);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboBoxStawkaVat);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.labelCenaBrutto);
			this.Controls.Add(this.textBoxCena);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboBoxGrupaTowarowa);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBoxNazwa);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxSymbol);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxKodKreskowy);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonZapisz);
			this.Controls.Add(this.buttonAnuluj);
			this.Controls.Add(this.pictureBoxKlawiatura);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NowyTowar";
			this.Text = "Form1";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.NowyTowar_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.NowyTowar_Closing);
			this.ResumeLayout(false);
		}

		#endregion

		private void NowyTowar_Load(object sender, System.EventArgs e)
		{
			//Wyswietla ikony
			this.pictureBoxKlawiatura.Image = Resources.klawiaturayellow;

			//Ustawia focus
			textBoxSymbol.Focus();
			// Replaces the designer's "0.0" with 0 formatted as "0". This text change fires
			// textBoxCena_TextChanged, which refreshes the gross label.
			textBoxCena.Text = 0.ToString("0.##");

			Kursor.Ukryj();
		}

		private void buttonZapisz_Click(object sender, System.EventArgs e)
		{
			// Checks run in field order and stop at the first empty field, so each attempt shows
			// at most one message.
			if (textBoxKodKreskowy.Text == String.Empty)
			{
				MessageBox.Show("Nie wypełniono pola kod kreskowy");
				return;
			}

            if (textBoxSymbol.Text == String.Empty)
            {
                MessageBox.Show("Nie wypełniono pola symbol");
                return;
            }

			if (textBoxNazwa.Text == String.Empty)
			{
				MessageBox.Show("Nie wypełniono pola nazwa");
				return;
			}

	        #region pobranie danych z formularza

            //Pobieranie informacji z formularza
            GrupaTowarowa = ((int)comboBoxGrupaTowarowa.SelectedValue);

		    StawkaVat = ((int) comboBoxStawkaVat.SelectedValue);
		    try
		    {
                //Pobiera wartość stawki vat w tym miejscu, poniewaz wielokrotne jej pobieranie powoduje bledy!
		        System.Data.DataRowView red = (System.Data.DataRowView)this.comboBoxStawkaVat.SelectedItem;
		        // The gross price below is computed from this rate, so the product is not saved
		        // without it.
		        Towar.StawkaVAT = (decimal)red["Stawka"];
		    }
		    catch
		    {
		        MessageBox.Show("Nie można odczytać stawki VAT");
		        return;
		    }
        

		    #endregion

			decimal cenaNetto = 0;
			decimal cenaBrutto = 0;

            //Obsluga wczytywania nowego towaru.
            Towar.Barcode = textBoxKodKreskowy.Text;
            Towar.Symbol = textBoxSymbol.Text;
			Towar.Nazwa = textBoxNazwa.Text;
            Towar.PKWiU = textBoxPKWiU.Text;

            

            //Obsluga cen
			try
			{
				// Both ',' and '.' are replaced with the current culture's currency decimal
				// separator, so "12,5" and "12.5" parse to the same value on any device locale.
				cenaNetto = Decimal.Parse(textBoxCena.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator));
				// Gross is computed from the unrounded net. Net 10.005 at rate 23 gives 12.30615.
				// Decimal.Round then rounds midpoints to the even digit, giving 10.00 net and
				// 12.31 gross.
				cenaBrutto = Decimal.Divide(Decimal.Multiply(cenaNetto, 100 + Towar.StawkaVAT), 100);
				cenaNetto = Decimal.Round(cenaNetto, 2);
				cenaBrutto = Decimal.Round(cenaBrutto, 2);
				Towar.CenaNetto = cenaNetto;
				Towar.CenaBrutto = cenaBrutto;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}

			// DialogResult is set before Close so the caller can tell a save from a cancel.
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonAnuluj_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void pictureBoxKlawiatura_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Toggles the on-screen keyboard; any failure to change it is ignored.
				inputPanel.Enabled = !inputPanel.Enabled;
			}
			catch{}
		}

		private void NowyTowar_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Hides the keyboard whenever the form closes, whether by save or by cancel.
				inputPanel.Enabled = false;
			}
			catch{}
		}

		/// <summary>
		/// Recomputes the gross label on each edit, for example net 100 at rate 23 shows 123.00.
		/// Here the text is parsed with the current culture and no separator replacement. A missing
		/// VAT row leaves the rate at 0, so gross equals net. Text that does not parse leaves gross
		/// at 0 and shows 0.00.
		/// </summary>
		private void textBoxCena_TextChanged(object sender, System.EventArgs e)
		{
			decimal vat = 0;
			decimal netto = 0;
			decimal brutto = 0;

			try
			{
				System.Data.DataRowView red = (System.Data.DataRowView)this.comboBoxStawkaVat.SelectedItem;
				vat =(decimal) red["Stawka"];
			}
			catch
			{
			}
			
			try
			{
				netto = Decimal.Parse(textBoxCena.Text);
				brutto = Decimal.Divide(Decimal.Multiply(Decimal.Parse(textBoxCena.Text), 100 + vat), 100);
				netto = Decimal.Round(netto, 2);
				brutto = Decimal.Round(brutto, 2);
			}
			catch
			{
			}
			labelCenaBrutto.Text = brutto.ToString("#0.00");
		}

		/// <summary>
		/// Runs the same computation as textBoxCena_TextChanged when the VAT rate changes; an empty
		/// price box leaves the label as it was.
		/// </summary>
		private void comboBoxStawkaVat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (textBoxCena.Text == String.Empty)
			{
				return;
			}

			decimal vat = 0;
			decimal netto = 0;
			decimal brutto = 0;
						
			try
			{
				netto = Decimal.Parse(textBoxCena.Text);
			}
			catch
			{}

			if (netto == 0)
			{
				labelCenaBrutto.Text = 0.ToString("#.00");
			}

			try
			{
				System.Data.DataRowView red = (System.Data.DataRowView)this.comboBoxStawkaVat.SelectedItem;
				vat =(decimal) red["Stawka"];
			}
			catch
			{
			}
			
			try
			{
				brutto = Decimal.Divide(Decimal.Multiply(Decimal.Parse(textBoxCena.Text), 100 + vat), 100);
				netto = Decimal.Round(netto, 2);
				brutto = Decimal.Round(brutto, 2);
			}
			catch
			{
			}
			labelCenaBrutto.Text = brutto.ToString("#0.00");	
		}

		/// <summary>
		/// Highlights the focused text box and selects its content, so new input replaces it.
		/// </summary>
		private void textGotFocus(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TextBox tb = (System.Windows.Forms.TextBox)sender;
			tb.BackColor = Color.LightGreen;

			tb.SelectAll();
		}

		private void textLostFocus(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TextBox tb = (System.Windows.Forms.TextBox)sender;
			tb.BackColor = SystemColors.Window;
		}

	    /// <summary>
	    /// Enter moves focus to the next field; setting Handled stops the key from reaching the
	    /// box.
	    /// </summary>
	    private void textBoxKodKreskowy_KeyPress(object sender, KeyPressEventArgs e)
	    {
	        if (e.KeyChar == '\r')
	        {
	            e.Handled = true;
                textBoxSymbol.Focus();
	        }
	    }

	    private void textBoxSymbol_KeyPress(object sender, KeyPressEventArgs e)
	    {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                textBoxNazwa.Focus();
            }
	    }

	    /// <summary>
	    /// Setting Handled also keeps Enter from adding a line break to the multiline name box.
	    /// </summary>
	    private void textBoxNazwa_KeyPress(object sender, KeyPressEventArgs e)
	    {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                comboBoxGrupaTowarowa.Focus();
            }
	    }

	    private void comboGotFocus(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ComboBox cb = (System.Windows.Forms.ComboBox)sender;
			cb.BackColor = Color.LightGreen;
		}

		private void comboLostFocus(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ComboBox cb = (System.Windows.Forms.ComboBox)sender;
			cb.BackColor = SystemColors.Window;
		}

	    /// <summary>
	    /// Copies the barcode into the symbol field only when a barcode was entered, then focuses
	    /// the symbol box with its text selected.
	    /// </summary>
	    private void buttonKopiujKod_Click(object sender, EventArgs e)
	    {
	        if (textBoxKodKreskowy.Text != string.Empty)
	        {
	            textBoxSymbol.Text = textBoxKodKreskowy.Text;
            }

	        textBoxSymbol.SelectAll();
            textBoxSymbol.Focus();
	    }
    }
}
