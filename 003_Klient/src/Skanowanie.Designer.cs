namespace Klient
{
    partial class Skanowanie
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Skanowanie));
            this.pictureBoxKlawiatura = new System.Windows.Forms.PictureBox();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
            this.textBoxSearchedPhrase = new CustomControls.HintTextbox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.labelLicznik = new System.Windows.Forms.Label();
            this.buttonSzukaj = new System.Windows.Forms.Button();
            this.textBoxIlosc = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.buttonZmianaCeny = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.labelNaDokumencie = new System.Windows.Forms.Label();
            this.labelCenaBrutto = new System.Windows.Forms.Label();
            this.labelCenaNetto = new System.Windows.Forms.Label();
            this.labelStan = new System.Windows.Forms.Label();
            this.labelQuantityInDoc = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelQuantityInWarehouse = new System.Windows.Forms.Label();
            this.labelSymbol = new System.Windows.Forms.Label();
            this.labelNazwa = new System.Windows.Forms.Label();
            this.label_znak_dzialania = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelPriceCheckerMode = new System.Windows.Forms.Panel();
            this.buttonPrintLabel = new System.Windows.Forms.Button();
            this.pictureBoxKeyboard = new System.Windows.Forms.PictureBox();
            this.buttonReturn = new System.Windows.Forms.Button();
            this.pictureBoxEnter = new System.Windows.Forms.PictureBox();
            this.pictureBoxKropka = new System.Windows.Forms.PictureBox();
            this.pictureBoxBackspace = new System.Windows.Forms.PictureBox();
            this.pictureBoxESC = new System.Windows.Forms.PictureBox();
            this.p9 = new System.Windows.Forms.PictureBox();
            this.p8 = new System.Windows.Forms.PictureBox();
            this.p7 = new System.Windows.Forms.PictureBox();
            this.p6 = new System.Windows.Forms.PictureBox();
            this.p0 = new System.Windows.Forms.PictureBox();
            this.p5 = new System.Windows.Forms.PictureBox();
            this.p4 = new System.Windows.Forms.PictureBox();
            this.p3 = new System.Windows.Forms.PictureBox();
            this.p2 = new System.Windows.Forms.PictureBox();
            this.p1 = new System.Windows.Forms.PictureBox();
            this.panelSzukajSymbol = new System.Windows.Forms.Panel();
            this.labelF1 = new System.Windows.Forms.Label();
            this.panelSzukajNazwa = new System.Windows.Forms.Panel();
            this.labelF2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelPriceCheckerMode.SuspendLayout();
            this.panelSzukajSymbol.SuspendLayout();
            this.panelSzukajNazwa.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxKlawiatura
            // 
            this.pictureBoxKlawiatura.Location = new System.Drawing.Point(144, 89);
            this.pictureBoxKlawiatura.Name = "pictureBoxKlawiatura";
            this.pictureBoxKlawiatura.Size = new System.Drawing.Size(48, 32);
            this.pictureBoxKlawiatura.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxKlawiatura.Click += new System.EventHandler(this.pictureBoxKlawiatura_Click);
            // 
            // textBoxSearchedPhrase
            // 
            this.textBoxSearchedPhrase.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxSearchedPhrase.HintText = "Szukaj...";
            this.textBoxSearchedPhrase.Location = new System.Drawing.Point(3, 13);
            this.textBoxSearchedPhrase.Name = "textBoxSearchedPhrase";
            this.textBoxSearchedPhrase.Size = new System.Drawing.Size(170, 21);
            this.textBoxSearchedPhrase.TabIndex = 2;
            this.textBoxSearchedPhrase.GotFocus += new System.EventHandler(this.textGotFocus);
            this.textBoxSearchedPhrase.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxKodKreskowy_KeyDown);
            this.textBoxSearchedPhrase.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxKodKreskowy_KeyPress);
            this.textBoxSearchedPhrase.LostFocus += new System.EventHandler(this.textLostFocus);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(11, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(219, 61);
            this.panel1.Visible = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(10, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(198, 48);
            this.label2.Text = "Nie znaleziono produktu !!!";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelLicznik
            // 
            this.labelLicznik.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelLicznik.ForeColor = System.Drawing.Color.Navy;
            this.labelLicznik.Location = new System.Drawing.Point(0, 304);
            this.labelLicznik.Name = "labelLicznik";
            this.labelLicznik.Size = new System.Drawing.Size(240, 16);
            this.labelLicznik.Text = "_licznik_";
            // 
            // buttonSzukaj
            // 
            this.buttonSzukaj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSzukaj.Location = new System.Drawing.Point(178, 8);
            this.buttonSzukaj.Name = "buttonSzukaj";
            this.buttonSzukaj.Size = new System.Drawing.Size(56, 24);
            this.buttonSzukaj.TabIndex = 13;
            this.buttonSzukaj.TabStop = false;
            this.buttonSzukaj.Text = "Szukaj";
            this.buttonSzukaj.Click += new System.EventHandler(this.buttonSzukaj_Click);
            // 
            // textBoxIlosc
            // 
            this.textBoxIlosc.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.textBoxIlosc.Location = new System.Drawing.Point(88, 150);
            this.textBoxIlosc.Name = "textBoxIlosc";
            this.textBoxIlosc.Size = new System.Drawing.Size(69, 24);
            this.textBoxIlosc.TabIndex = 22;
            this.textBoxIlosc.GotFocus += new System.EventHandler(this.textGotFocus);
            this.textBoxIlosc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxIlosc_KeyPress);
            this.textBoxIlosc.LostFocus += new System.EventHandler(this.textLostFocus);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(38, 153);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 20);
            this.label3.Text = "Dodaj:";
            // 
            // panelInfo
            // 
            this.panelInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panelInfo.Controls.Add(this.buttonZmianaCeny);
            this.panelInfo.Controls.Add(this.label6);
            this.panelInfo.Controls.Add(this.labelNaDokumencie);
            this.panelInfo.Controls.Add(this.labelCenaBrutto);
            this.panelInfo.Controls.Add(this.labelCenaNetto);
            this.panelInfo.Controls.Add(this.labelStan);
            this.panelInfo.Controls.Add(this.labelQuantityInDoc);
            this.panelInfo.Controls.Add(this.label7);
            this.panelInfo.Controls.Add(this.labelQuantityInWarehouse);
            this.panelInfo.Controls.Add(this.labelSymbol);
            this.panelInfo.Controls.Add(this.labelNazwa);
            this.panelInfo.Location = new System.Drawing.Point(0, 35);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(240, 112);
            // 
            // buttonZmianaCeny
            // 
            this.buttonZmianaCeny.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonZmianaCeny.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonZmianaCeny.Location = new System.Drawing.Point(199, 52);
            this.buttonZmianaCeny.Name = "buttonZmianaCeny";
            this.buttonZmianaCeny.Size = new System.Drawing.Size(40, 24);
            this.buttonZmianaCeny.TabIndex = 10;
            this.buttonZmianaCeny.TabStop = false;
            this.buttonZmianaCeny.Text = "Zmień";
            this.buttonZmianaCeny.Click += new System.EventHandler(this.buttonZmianaCeny_Click);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(123, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(10, 18);
            this.label6.Text = "/";
            // 
            // labelNaDokumencie
            // 
            this.labelNaDokumencie.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.labelNaDokumencie.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelNaDokumencie.ForeColor = System.Drawing.Color.Red;
            this.labelNaDokumencie.Location = new System.Drawing.Point(160, 91);
            this.labelNaDokumencie.Name = "labelNaDokumencie";
            this.labelNaDokumencie.Size = new System.Drawing.Size(76, 18);
            this.labelNaDokumencie.Text = "label6";
            this.labelNaDokumencie.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelCenaBrutto
            // 
            this.labelCenaBrutto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelCenaBrutto.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelCenaBrutto.Location = new System.Drawing.Point(135, 56);
            this.labelCenaBrutto.Name = "labelCenaBrutto";
            this.labelCenaBrutto.Size = new System.Drawing.Size(62, 18);
            this.labelCenaBrutto.Text = "1234.44";
            // 
            // labelCenaNetto
            // 
            this.labelCenaNetto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelCenaNetto.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelCenaNetto.Location = new System.Drawing.Point(64, 56);
            this.labelCenaNetto.Name = "labelCenaNetto";
            this.labelCenaNetto.Size = new System.Drawing.Size(62, 18);
            this.labelCenaNetto.Text = "1234.44";
            // 
            // labelStan
            // 
            this.labelStan.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.labelStan.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelStan.Location = new System.Drawing.Point(4, 91);
            this.labelStan.Name = "labelStan";
            this.labelStan.Size = new System.Drawing.Size(68, 18);
            this.labelStan.Text = "label5";
            this.labelStan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelQuantityInDoc
            // 
            this.labelQuantityInDoc.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.labelQuantityInDoc.Location = new System.Drawing.Point(127, 77);
            this.labelQuantityInDoc.Name = "labelQuantityInDoc";
            this.labelQuantityInDoc.Size = new System.Drawing.Size(109, 16);
            this.labelQuantityInDoc.Text = "W dokumencie:";
            this.labelQuantityInDoc.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(4, 58);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 16);
            this.label7.Text = "Cena n/b:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelQuantityInWarehouse
            // 
            this.labelQuantityInWarehouse.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.labelQuantityInWarehouse.Location = new System.Drawing.Point(4, 77);
            this.labelQuantityInWarehouse.Name = "labelQuantityInWarehouse";
            this.labelQuantityInWarehouse.Size = new System.Drawing.Size(109, 16);
            this.labelQuantityInWarehouse.Text = "W magazynie:";
            // 
            // labelSymbol
            // 
            this.labelSymbol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelSymbol.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelSymbol.Location = new System.Drawing.Point(0, 34);
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Size = new System.Drawing.Size(236, 14);
            this.labelSymbol.Text = "symbol";
            // 
            // labelNazwa
            // 
            this.labelNazwa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelNazwa.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelNazwa.Location = new System.Drawing.Point(0, 0);
            this.labelNazwa.Name = "labelNazwa";
            this.labelNazwa.Size = new System.Drawing.Size(236, 34);
            this.labelNazwa.Text = "nazwa";
            // 
            // label_znak_dzialania
            // 
            this.label_znak_dzialania.Location = new System.Drawing.Point(178, 154);
            this.label_znak_dzialania.Name = "label_znak_dzialania";
            this.label_znak_dzialania.Size = new System.Drawing.Size(19, 19);
            this.label_znak_dzialania.Text = "+";
            this.label_znak_dzialania.Visible = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.panel3.Controls.Add(this.pictureBoxEnter);
            this.panel3.Controls.Add(this.pictureBoxKropka);
            this.panel3.Controls.Add(this.pictureBoxBackspace);
            this.panel3.Controls.Add(this.pictureBoxESC);
            this.panel3.Controls.Add(this.p9);
            this.panel3.Controls.Add(this.p8);
            this.panel3.Controls.Add(this.pictureBoxKlawiatura);
            this.panel3.Controls.Add(this.p7);
            this.panel3.Controls.Add(this.p6);
            this.panel3.Controls.Add(this.p0);
            this.panel3.Controls.Add(this.p5);
            this.panel3.Controls.Add(this.p4);
            this.panel3.Controls.Add(this.p3);
            this.panel3.Controls.Add(this.p2);
            this.panel3.Controls.Add(this.p1);
            this.panel3.Location = new System.Drawing.Point(0, 177);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 126);
            // 
            // panelPriceCheckerMode
            // 
            this.panelPriceCheckerMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.panelPriceCheckerMode.Controls.Add(this.buttonPrintLabel);
            this.panelPriceCheckerMode.Controls.Add(this.pictureBoxKeyboard);
            this.panelPriceCheckerMode.Controls.Add(this.buttonReturn);
            this.panelPriceCheckerMode.Location = new System.Drawing.Point(245, 147);
            this.panelPriceCheckerMode.Name = "panelPriceCheckerMode";
            this.panelPriceCheckerMode.Size = new System.Drawing.Size(240, 173);
            this.panelPriceCheckerMode.Visible = false;
            // 
            // buttonPrintLabel
            // 
            this.buttonPrintLabel.BackColor = System.Drawing.Color.Transparent;
            this.buttonPrintLabel.Location = new System.Drawing.Point(126, 102);
            this.buttonPrintLabel.Name = "buttonPrintLabel";
            this.buttonPrintLabel.Size = new System.Drawing.Size(110, 50);
            this.buttonPrintLabel.TabIndex = 15;
            this.buttonPrintLabel.Text = "Drukuj etykietę";
            this.buttonPrintLabel.Click += new System.EventHandler(this.buttonPrintLabel_Click);
            // 
            // pictureBoxKeyboard
            // 
            this.pictureBoxKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxKeyboard.Image")));
            this.pictureBoxKeyboard.Location = new System.Drawing.Point(96, 61);
            this.pictureBoxKeyboard.Name = "pictureBoxKeyboard";
            this.pictureBoxKeyboard.Size = new System.Drawing.Size(48, 32);
            this.pictureBoxKeyboard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxKeyboard.Click += new System.EventHandler(this.pictureBoxKeyboard_Click);
            // 
            // buttonReturn
            // 
            this.buttonReturn.BackColor = System.Drawing.Color.Transparent;
            this.buttonReturn.Location = new System.Drawing.Point(5, 102);
            this.buttonReturn.Name = "buttonReturn";
            this.buttonReturn.Size = new System.Drawing.Size(110, 50);
            this.buttonReturn.TabIndex = 31;
            this.buttonReturn.Text = "Wróć";
            this.buttonReturn.Click += new System.EventHandler(this.buttonReturn_Click);
            // 
            // pictureBoxEnter
            // 
            this.pictureBoxEnter.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxEnter.Image")));
            this.pictureBoxEnter.Location = new System.Drawing.Point(194, 86);
            this.pictureBoxEnter.Name = "pictureBoxEnter";
            this.pictureBoxEnter.Size = new System.Drawing.Size(42, 36);
            this.pictureBoxEnter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxEnter.Click += new System.EventHandler(this.pictureBoxEnter_Click);
            // 
            // pictureBoxKropka
            // 
            this.pictureBoxKropka.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxKropka.Image")));
            this.pictureBoxKropka.Location = new System.Drawing.Point(98, 86);
            this.pictureBoxKropka.Name = "pictureBoxKropka";
            this.pictureBoxKropka.Size = new System.Drawing.Size(42, 36);
            this.pictureBoxKropka.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxKropka.Click += new System.EventHandler(this.pictureBoxKropka_Click);
            // 
            // pictureBoxBackspace
            // 
            this.pictureBoxBackspace.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBackspace.Image")));
            this.pictureBoxBackspace.Location = new System.Drawing.Point(50, 86);
            this.pictureBoxBackspace.Name = "pictureBoxBackspace";
            this.pictureBoxBackspace.Size = new System.Drawing.Size(42, 36);
            this.pictureBoxBackspace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxBackspace.Click += new System.EventHandler(this.pictureBoxBackspace_Click);
            // 
            // pictureBoxESC
            // 
            this.pictureBoxESC.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxESC.Image")));
            this.pictureBoxESC.Location = new System.Drawing.Point(2, 86);
            this.pictureBoxESC.Name = "pictureBoxESC";
            this.pictureBoxESC.Size = new System.Drawing.Size(42, 36);
            this.pictureBoxESC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxESC.Click += new System.EventHandler(this.pictureBoxESC_Click);
            // 
            // p9
            // 
            this.p9.Image = ((System.Drawing.Image)(resources.GetObject("p9.Image")));
            this.p9.Location = new System.Drawing.Point(146, 44);
            this.p9.Name = "p9";
            this.p9.Size = new System.Drawing.Size(42, 36);
            this.p9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.p9.Click += new System.EventHandler(this.pictureKeyClick);
            // 
            // p8
            // 
            this.p8.Image = ((System.Drawing.Image)(resources.GetObject("p8.Image")));
            this.p8.Location = new System.Drawing.Point(98, 44);
            this.p8.Name = "p8";
            this.p8.Size = new System.Drawing.Size(42, 36);
            this.p8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.p8.Click += new System.EventHandler(this.pictureKeyClick);
            // 
            // p7
            // 
            this.p7.Image = ((System.Drawing.Image)(resources.GetObject("p7.Image")));
            this.p7.Location = new System.Drawing.Point(50, 44);
            this.p7.Name = "p7";
            this.p7.Size = new System.Drawing.Size(42, 36);
            this.p7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.p7.Click += new System.EventHandler(this.pictureKeyClick);
            // 
            // p6
            // 
            this.p6.Image = ((System.Drawing.Image)(resources.GetObject("p6.Image")));
            this.p6.Location = new System.Drawing.Point(2, 44);
            this.p6.Name = "p6";
            this.p6.Size = new System.Drawing.Size(42, 36);
            this.p6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.p6.Click += new System.EventHandler(this.pictureKeyClick);
            // 
            // p0
            // 
            this.p0.Image = ((System.Drawing.Image)(resources.GetObject("p0.Image")));
            this.p0.Location = new System.Drawing.Point(194, 44);
            this.p0.Name = "p0";
            this.p0.Size = new System.Drawing.Size(42, 36);
            this.p0.Click += new System.EventHandler(this.pictureKeyClick);
            // 
            // p5
            // 
            this.p5.Image = ((System.Drawing.Image)(resources.GetObject("p5.Image")));
            this.p5.Location = new System.Drawing.Point(194, 2);
            this.p5.Name = "p5";
            this.p5.Size = new System.Drawing.Size(42, 36);
            this.p5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.p5.Click += new System.EventHandler(this.pictureKeyClick);
            // 
            // p4
            // 
            this.p4.Image = ((System.Drawing.Image)(resources.GetObject("p4.Image")));
            this.p4.Location = new System.Drawing.Point(146, 2);
            this.p4.Name = "p4";
            this.p4.Size = new System.Drawing.Size(42, 36);
            this.p4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.p4.Click += new System.EventHandler(this.pictureKeyClick);
            // 
            // p3
            // 
            this.p3.Image = ((System.Drawing.Image)(resources.GetObject("p3.Image")));
            this.p3.Location = new System.Drawing.Point(98, 2);
            this.p3.Name = "p3";
            this.p3.Size = new System.Drawing.Size(42, 36);
            this.p3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.p3.Click += new System.EventHandler(this.pictureKeyClick);
            // 
            // p2
            // 
            this.p2.Image = ((System.Drawing.Image)(resources.GetObject("p2.Image")));
            this.p2.Location = new System.Drawing.Point(50, 2);
            this.p2.Name = "p2";
            this.p2.Size = new System.Drawing.Size(42, 36);
            this.p2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.p2.Click += new System.EventHandler(this.pictureKeyClick);
            // 
            // p1
            // 
            this.p1.Image = ((System.Drawing.Image)(resources.GetObject("p1.Image")));
            this.p1.Location = new System.Drawing.Point(2, 2);
            this.p1.Name = "p1";
            this.p1.Size = new System.Drawing.Size(42, 36);
            this.p1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.p1.Click += new System.EventHandler(this.pictureKeyClick);
            // 
            // panelSzukajSymbol
            // 
            this.panelSzukajSymbol.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelSzukajSymbol.Controls.Add(this.labelF1);
            this.panelSzukajSymbol.Location = new System.Drawing.Point(17, 0);
            this.panelSzukajSymbol.Name = "panelSzukajSymbol";
            this.panelSzukajSymbol.Size = new System.Drawing.Size(84, 14);
            this.panelSzukajSymbol.Click += new System.EventHandler(this.panelSzukajSymbol_Click);
            // 
            // labelF1
            // 
            this.labelF1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelF1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.labelF1.ForeColor = System.Drawing.Color.Red;
            this.labelF1.Location = new System.Drawing.Point(0, 0);
            this.labelF1.Name = "labelF1";
            this.labelF1.Size = new System.Drawing.Size(76, 14);
            this.labelF1.Text = "F1 wg symbolu";
            // 
            // panelSzukajNazwa
            // 
            this.panelSzukajNazwa.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelSzukajNazwa.Controls.Add(this.labelF2);
            this.panelSzukajNazwa.Location = new System.Drawing.Point(110, 0);
            this.panelSzukajNazwa.Name = "panelSzukajNazwa";
            this.panelSzukajNazwa.Size = new System.Drawing.Size(84, 14);
            this.panelSzukajNazwa.Click += new System.EventHandler(this.panelSzukajNazwa_Click);
            // 
            // labelF2
            // 
            this.labelF2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelF2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.labelF2.ForeColor = System.Drawing.Color.Red;
            this.labelF2.Location = new System.Drawing.Point(0, 0);
            this.labelF2.Name = "labelF2";
            this.labelF2.Size = new System.Drawing.Size(76, 14);
            this.labelF2.Text = "F2 wg nazwy";
            // 
            // Skanowanie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(505, 320);
            this.ControlBox = false;
            this.Controls.Add(this.panelPriceCheckerMode);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label_znak_dzialania);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxIlosc);
            this.Controls.Add(this.buttonSzukaj);
            this.Controls.Add(this.textBoxSearchedPhrase);
            this.Controls.Add(this.labelLicznik);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelSzukajSymbol);
            this.Controls.Add(this.panelSzukajNazwa);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Skanowanie";
            this.Text = "Form1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Skanowanie_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Skanowanie_Closing);
            this.panel1.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelPriceCheckerMode.ResumeLayout(false);
            this.panelSzukajSymbol.ResumeLayout(false);
            this.panelSzukajNazwa.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxKlawiatura;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private CustomControls.HintTextbox textBoxSearchedPhrase;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelLicznik;
        private System.Windows.Forms.Button buttonSzukaj;
        private System.Windows.Forms.TextBox textBoxIlosc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label labelQuantityInWarehouse;
        public System.Windows.Forms.Label labelStan;
        private System.Windows.Forms.Label labelSymbol;
        public System.Windows.Forms.Label labelNazwa;
        public System.Windows.Forms.Label labelNaDokumencie;
        private System.Windows.Forms.Label labelQuantityInDoc;
        public System.Windows.Forms.Label labelCenaBrutto;
        public System.Windows.Forms.Label labelCenaNetto;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label_znak_dzialania;
        private System.Windows.Forms.Button buttonZmianaCeny;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBoxEnter;
        private System.Windows.Forms.PictureBox pictureBoxKropka;
        private System.Windows.Forms.PictureBox pictureBoxBackspace;
        private System.Windows.Forms.PictureBox pictureBoxESC;
        private System.Windows.Forms.PictureBox p9;
        private System.Windows.Forms.PictureBox p8;
        private System.Windows.Forms.PictureBox p7;
        private System.Windows.Forms.PictureBox p6;
        private System.Windows.Forms.PictureBox p0;
        private System.Windows.Forms.PictureBox p5;
        private System.Windows.Forms.PictureBox p4;
        private System.Windows.Forms.PictureBox p3;
        private System.Windows.Forms.PictureBox p2;
        private System.Windows.Forms.PictureBox p1;
        private System.Windows.Forms.Panel panelSzukajSymbol;
        private System.Windows.Forms.Label labelF1;
        private System.Windows.Forms.Panel panelSzukajNazwa;
        private System.Windows.Forms.Label labelF2;
        private System.Windows.Forms.Button buttonPrintLabel;
        private System.Windows.Forms.Button buttonReturn;
        private System.Windows.Forms.Panel panelPriceCheckerMode;
        private System.Windows.Forms.PictureBox pictureBoxKeyboard;
    }
}
