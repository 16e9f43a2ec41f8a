namespace Klient.Okna
{
    partial class ZmianaCeny
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxKlawiatura = new System.Windows.Forms.PictureBox();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.buttonZapisz = new System.Windows.Forms.Button();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelCenaNetto = new System.Windows.Forms.Label();
            this.labelCenaBrutto = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelNowaCenaBrutto = new System.Windows.Forms.Label();
            this.labelNowaCenaNetto = new System.Windows.Forms.Label();
            this.textBoxNowaCena = new System.Windows.Forms.TextBox();
            this.radioButtonRodzajCeny = new System.Windows.Forms.RadioButton();
            this.brutto = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // pictureBoxKlawiatura
            // 
            this.pictureBoxKlawiatura.Location = new System.Drawing.Point(96, 283);
            this.pictureBoxKlawiatura.Name = "pictureBoxKlawiatura";
            this.pictureBoxKlawiatura.Size = new System.Drawing.Size(48, 32);
            this.pictureBoxKlawiatura.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxKlawiatura.Click += new System.EventHandler(this.pictureBoxKlawiatura_Click);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonAnuluj.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonAnuluj.Location = new System.Drawing.Point(3, 283);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(74, 34);
            this.buttonAnuluj.TabIndex = 2;
            this.buttonAnuluj.Text = "Anuluj";
            this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
            // 
            // buttonZapisz
            // 
            this.buttonZapisz.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonZapisz.Location = new System.Drawing.Point(163, 283);
            this.buttonZapisz.Name = "buttonZapisz";
            this.buttonZapisz.Size = new System.Drawing.Size(74, 34);
            this.buttonZapisz.TabIndex = 3;
            this.buttonZapisz.Text = "Zapisz";
            this.buttonZapisz.Click += new System.EventHandler(this.buttonZapisz_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 20);
            this.label1.Text = "Cena netto/brutto:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(234, 50);
            this.label2.Text = "label2";
            // 
            // labelCenaNetto
            // 
            this.labelCenaNetto.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelCenaNetto.Location = new System.Drawing.Point(4, 100);
            this.labelCenaNetto.Name = "labelCenaNetto";
            this.labelCenaNetto.Size = new System.Drawing.Size(100, 20);
            this.labelCenaNetto.Text = "CenaNetto";
            this.labelCenaNetto.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelCenaBrutto
            // 
            this.labelCenaBrutto.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelCenaBrutto.Location = new System.Drawing.Point(128, 100);
            this.labelCenaBrutto.Name = "labelCenaBrutto";
            this.labelCenaBrutto.Size = new System.Drawing.Size(100, 20);
            this.labelCenaBrutto.Text = "CenaBrutto";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(110, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(12, 20);
            this.label5.Text = "/";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(22, 155);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 17);
            this.label3.Text = "Nowa cena:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(110, 237);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 20);
            this.label4.Text = "/";
            // 
            // labelNowaCenaBrutto
            // 
            this.labelNowaCenaBrutto.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelNowaCenaBrutto.Location = new System.Drawing.Point(128, 237);
            this.labelNowaCenaBrutto.Name = "labelNowaCenaBrutto";
            this.labelNowaCenaBrutto.Size = new System.Drawing.Size(100, 20);
            this.labelNowaCenaBrutto.Text = "NCenaBrutto";
            // 
            // labelNowaCenaNetto
            // 
            this.labelNowaCenaNetto.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelNowaCenaNetto.Location = new System.Drawing.Point(4, 237);
            this.labelNowaCenaNetto.Name = "labelNowaCenaNetto";
            this.labelNowaCenaNetto.Size = new System.Drawing.Size(100, 20);
            this.labelNowaCenaNetto.Text = "NCenaNetto";
            this.labelNowaCenaNetto.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxNowaCena
            // 
            this.textBoxNowaCena.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.textBoxNowaCena.Location = new System.Drawing.Point(110, 153);
            this.textBoxNowaCena.Name = "textBoxNowaCena";
            this.textBoxNowaCena.Size = new System.Drawing.Size(89, 24);
            this.textBoxNowaCena.TabIndex = 16;
            this.textBoxNowaCena.TextChanged += new System.EventHandler(this.textBoxNowaCena_TextChanged);
            // 
            // radioButtonRodzajCeny
            // 
            this.radioButtonRodzajCeny.Checked = true;
            this.radioButtonRodzajCeny.Location = new System.Drawing.Point(45, 192);
            this.radioButtonRodzajCeny.Name = "radioButtonRodzajCeny";
            this.radioButtonRodzajCeny.Size = new System.Drawing.Size(77, 20);
            this.radioButtonRodzajCeny.TabIndex = 17;
            this.radioButtonRodzajCeny.Text = "netto";
            this.radioButtonRodzajCeny.CheckedChanged += new System.EventHandler(this.radioButtonRodzajCeny_CheckedChanged);
            // 
            // brutto
            // 
            this.brutto.Location = new System.Drawing.Point(128, 192);
            this.brutto.Name = "brutto";
            this.brutto.Size = new System.Drawing.Size(77, 20);
            this.brutto.TabIndex = 18;
            this.brutto.TabStop = false;
            this.brutto.Text = "brutto";
            this.brutto.CheckedChanged += new System.EventHandler(this.radioButtonRodzajCeny_CheckedChanged);
            // 
            // ZmianaCeny
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.brutto);
            this.Controls.Add(this.radioButtonRodzajCeny);
            this.Controls.Add(this.textBoxNowaCena);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelNowaCenaBrutto);
            this.Controls.Add(this.labelNowaCenaNetto);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelCenaBrutto);
            this.Controls.Add(this.labelCenaNetto);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonZapisz);
            this.Controls.Add(this.buttonAnuluj);
            this.Controls.Add(this.pictureBoxKlawiatura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZmianaCeny";
            this.Text = "Form1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ZmianaCeny_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ZmianaCeny_Closing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxKlawiatura;
        private System.Windows.Forms.Button buttonAnuluj;
        private System.Windows.Forms.Button buttonZapisz;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelCenaNetto;
        private System.Windows.Forms.Label labelCenaBrutto;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelNowaCenaBrutto;
        private System.Windows.Forms.Label labelNowaCenaNetto;
        private System.Windows.Forms.TextBox textBoxNowaCena;
        private System.Windows.Forms.RadioButton radioButtonRodzajCeny;
        private System.Windows.Forms.RadioButton brutto;
    }
}
