namespace Klient.Okna
{
    partial class SzukajWNazwie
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
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxZnalezionePozycje = new System.Windows.Forms.ListBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.label_info = new System.Windows.Forms.Label();
            this.buttonWybierz = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
            this.textBoxSzukanaNazwa = new System.Windows.Forms.TextBox();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.buttonSzukaj = new System.Windows.Forms.Button();
            this.labelTrwaWyszukiwanie = new System.Windows.Forms.Label();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPrev = new System.Windows.Forms.Button();
            this.labelCurrentPage = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelZnaki = new System.Windows.Forms.Panel();
            this.panelZnaki.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 20);
            this.label1.Text = "Nazwa zawiera tekst:";
            // 
            // listBoxZnalezionePozycje
            // 
            this.listBoxZnalezionePozycje.ContextMenu = this.contextMenu1;
            this.listBoxZnalezionePozycje.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.listBoxZnalezionePozycje.Location = new System.Drawing.Point(1, 42);
            this.listBoxZnalezionePozycje.Name = "listBoxZnalezionePozycje";
            this.listBoxZnalezionePozycje.Size = new System.Drawing.Size(238, 162);
            this.listBoxZnalezionePozycje.TabIndex = 1;
            this.listBoxZnalezionePozycje.DataSourceChanged += new System.EventHandler(this.listBoxZnalezionePozycje_DataSourceChanged);
            this.listBoxZnalezionePozycje.SelectedIndexChanged += new System.EventHandler(this.listBoxZnalezionePozycje_SelectedIndexChanged);
            this.listBoxZnalezionePozycje.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBoxZnalezionePozycje_KeyPress);
            this.listBoxZnalezionePozycje.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SzukajWNazwie_KeyDown);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem1);
            this.contextMenu1.MenuItems.Add(this.menuItem2);
            this.contextMenu1.MenuItems.Add(this.menuItem3);
            this.contextMenu1.MenuItems.Add(this.menuItem4);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "10 pozycji";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Checked = true;
            this.menuItem2.Text = "20 pozycji";
            this.menuItem2.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "50 pozycji";
            this.menuItem3.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "100 pozycji";
            this.menuItem4.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // label_info
            // 
            this.label_info.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_info.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label_info.Location = new System.Drawing.Point(1, 205);
            this.label_info.Name = "label_info";
            this.label_info.Size = new System.Drawing.Size(237, 77);
            // 
            // buttonWybierz
            // 
            this.buttonWybierz.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonWybierz.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonWybierz.Location = new System.Drawing.Point(139, 283);
            this.buttonWybierz.Name = "buttonWybierz";
            this.buttonWybierz.Size = new System.Drawing.Size(96, 36);
            this.buttonWybierz.TabIndex = 2;
            this.buttonWybierz.Text = "Wybierz [Enter]";
            this.buttonWybierz.Click += new System.EventHandler(this.buttonWybierz_Click);
            this.buttonWybierz.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SzukajWNazwie_KeyPress);
            this.buttonWybierz.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SzukajWNazwie_KeyDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(88, 285);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // textBoxSzukanaNazwa
            // 
            this.textBoxSzukanaNazwa.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.textBoxSzukanaNazwa.Location = new System.Drawing.Point(30, 15);
            this.textBoxSzukanaNazwa.Name = "textBoxSzukanaNazwa";
            this.textBoxSzukanaNazwa.Size = new System.Drawing.Size(90, 26);
            this.textBoxSzukanaNazwa.TabIndex = 0;
            this.textBoxSzukanaNazwa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SzukajWNazwie_KeyDown);
            this.textBoxSzukanaNazwa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSzukanaNazwa_KeyPress);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonAnuluj.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonAnuluj.Location = new System.Drawing.Point(3, 283);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(82, 36);
            this.buttonAnuluj.TabIndex = 3;
            this.buttonAnuluj.Text = "Anuluj [ESC]";
            this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
            this.buttonAnuluj.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SzukajWNazwie_KeyPress);
            this.buttonAnuluj.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SzukajWNazwie_KeyDown);
            // 
            // buttonSzukaj
            // 
            this.buttonSzukaj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSzukaj.Location = new System.Drawing.Point(123, 12);
            this.buttonSzukaj.Name = "buttonSzukaj";
            this.buttonSzukaj.Size = new System.Drawing.Size(53, 29);
            this.buttonSzukaj.TabIndex = 5;
            this.buttonSzukaj.Text = "Szukaj";
            this.buttonSzukaj.Click += new System.EventHandler(this.buttonSzukaj_Click);
            // 
            // labelTrwaWyszukiwanie
            // 
            this.labelTrwaWyszukiwanie.BackColor = System.Drawing.Color.White;
            this.labelTrwaWyszukiwanie.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelTrwaWyszukiwanie.ForeColor = System.Drawing.Color.Red;
            this.labelTrwaWyszukiwanie.Location = new System.Drawing.Point(24, 109);
            this.labelTrwaWyszukiwanie.Name = "labelTrwaWyszukiwanie";
            this.labelTrwaWyszukiwanie.Size = new System.Drawing.Size(186, 20);
            this.labelTrwaWyszukiwanie.Text = "Trwa wyszukiwanie...";
            this.labelTrwaWyszukiwanie.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelTrwaWyszukiwanie.Visible = false;
            // 
            // buttonNext
            // 
            this.buttonNext.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonNext.Enabled = false;
            this.buttonNext.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.buttonNext.ForeColor = System.Drawing.Color.Red;
            this.buttonNext.Location = new System.Drawing.Point(210, 12);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(28, 29);
            this.buttonNext.TabIndex = 9;
            this.buttonNext.Text = ">";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            this.buttonNext.EnabledChanged += new System.EventHandler(this.buttonNext_EnabledChanged);
            // 
            // buttonPrev
            // 
            this.buttonPrev.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonPrev.Enabled = false;
            this.buttonPrev.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.buttonPrev.ForeColor = System.Drawing.Color.Red;
            this.buttonPrev.Location = new System.Drawing.Point(181, 12);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(28, 29);
            this.buttonPrev.TabIndex = 10;
            this.buttonPrev.Text = "<";
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            this.buttonPrev.EnabledChanged += new System.EventHandler(this.buttonPrev_EnabledChanged);
            // 
            // labelCurrentPage
            // 
            this.labelCurrentPage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelCurrentPage.Location = new System.Drawing.Point(183, 0);
            this.labelCurrentPage.Name = "labelCurrentPage";
            this.labelCurrentPage.Size = new System.Drawing.Size(53, 12);
            this.labelCurrentPage.Text = "labelCurrentPage";
            this.labelCurrentPage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(4, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 13);
            this.label2.Text = "PL";
            // 
            // panelZnaki
            // 
            this.panelZnaki.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelZnaki.Controls.Add(this.label2);
            this.panelZnaki.Location = new System.Drawing.Point(1, 16);
            this.panelZnaki.Name = "panelZnaki";
            this.panelZnaki.Size = new System.Drawing.Size(24, 24);
            this.panelZnaki.Click += new System.EventHandler(this.panel1_Click);
            // 
            // SzukajWNazwie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.panelZnaki);
            this.Controls.Add(this.labelCurrentPage);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.labelTrwaWyszukiwanie);
            this.Controls.Add(this.buttonSzukaj);
            this.Controls.Add(this.buttonAnuluj);
            this.Controls.Add(this.textBoxSzukanaNazwa);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonWybierz);
            this.Controls.Add(this.label_info);
            this.Controls.Add(this.listBoxZnalezionePozycje);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SzukajWNazwie";
            this.Text = "SzukajWNazwie";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SzukajWNazwie_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SzukajWNazwie_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SzukajWNazwie_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SzukajWNazwie_KeyDown);
            this.panelZnaki.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listBoxZnalezionePozycje;
        private System.Windows.Forms.Label label_info;
        private System.Windows.Forms.Button buttonWybierz;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.TextBox textBoxSzukanaNazwa;
        private System.Windows.Forms.Button buttonAnuluj;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.Button buttonSzukaj;
        private System.Windows.Forms.Label labelTrwaWyszukiwanie;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Label labelCurrentPage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelZnaki;
    }
}
