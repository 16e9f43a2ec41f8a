using System;
using System.Drawing;
using System.Windows.Forms;

namespace Klient.Okna
{
	public partial class Kontrahenci : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelWyszukiwanie;
		private System.Windows.Forms.TextBox textBoxSzukanyFragment;
		private System.Windows.Forms.ListBox listBoxWynikiWyszukania;
		private System.Windows.Forms.Label labelSzukanaFraza;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Button buttonAnuluj;
		private System.Windows.Forms.Button buttonWybierz;
		private System.Windows.Forms.PictureBox pictureBoxKlawiatura;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
		private System.Windows.Forms.Button buttonSzukaj;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;

		
		protected override void Dispose(Boolean disposing)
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
			this.labelWyszukiwanie = new System.Windows.Forms.Label();
			this.textBoxSzukanyFragment = new System.Windows.Forms.TextBox();
			this.listBoxWynikiWyszukania = new System.Windows.Forms.ListBox();
			this.labelSzukanaFraza = new System.Windows.Forms.Label();
			this.labelInfo = new System.Windows.Forms.Label();
			this.buttonAnuluj = new System.Windows.Forms.Button();
			this.buttonWybierz = new System.Windows.Forms.Button();
			this.pictureBoxKlawiatura = new System.Windows.Forms.PictureBox();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
			this.buttonSzukaj = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelWyszukiwanie
			// 
			this.labelWyszukiwanie.BackColor = System.Drawing.Color.White;
			this.labelWyszukiwanie.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelWyszukiwanie.ForeColor = System.Drawing.Color.Red;
			this.labelWyszukiwanie.Location = new System.Drawing.Point(24, 118);
			this.labelWyszukiwanie.Name = "labelWyszukiwanie";
			this.labelWyszukiwanie.Size = new System.Drawing.Size(186, 20);
			this.labelWyszukiwanie.Text = "Trwa wyszukiwanie...";
			this.labelWyszukiwanie.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.labelWyszukiwanie.Visible = false;
			// 
			// textBoxSzukanyFragment
			// 
			this.textBoxSzukanyFragment.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.textBoxSzukanyFragment.Location = new System.Drawing.Point(59, 3);
			this.textBoxSzukanyFragment.Name = "textBoxSzukanyFragment";
			this.textBoxSzukanyFragment.Size = new System.Drawing.Size(78, 26);
			this.textBoxSzukanyFragment.TabIndex = 3;
			this.textBoxSzukanyFragment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSzukanyFragment_KeyDown);
			// 
			// listBoxWynikiWyszukania
			// 
			this.listBoxWynikiWyszukania.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.listBoxWynikiWyszukania.Location = new System.Drawing.Point(1, 31);
			this.listBoxWynikiWyszukania.Name = "listBoxWynikiWyszukania";
			this.listBoxWynikiWyszukania.Size = new System.Drawing.Size(236, 184);
			this.listBoxWynikiWyszukania.TabIndex = 5;
			this.listBoxWynikiWyszukania.DataSourceChanged += new System.EventHandler(this.listBoxWynikiWyszukania_DataSourceChanged);
			this.listBoxWynikiWyszukania.SelectedIndexChanged += new System.EventHandler(this.listBoxWynikiWyszukania_SelectedIndexChanged);
			// 
			// labelSzukanaFraza
			// 
			this.labelSzukanaFraza.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelSzukanaFraza.Location = new System.Drawing.Point(0, 2);
			this.labelSzukanaFraza.Name = "labelSzukanaFraza";
			this.labelSzukanaFraza.Size = new System.Drawing.Size(54, 28);
			this.labelSzukanaFraza.Text = "Fragment nazwy:";
			this.labelSzukanaFraza.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelInfo
			// 
			this.labelInfo.BackColor = System.Drawing.Color.FromArgb(((Int32)(192)), ((Int32)(224)), ((Int32)(255)));
			this.labelInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelInfo.Location = new System.Drawing.Point(1, 220);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(236, 58);
			this.labelInfo.Text = "labelInfo";
			// 
			// buttonAnuluj
			// 
			this.buttonAnuluj.BackColor = System.Drawing.Color.WhiteSmoke;
			this.buttonAnuluj.Location = new System.Drawing.Point(2, 281);
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.Size = new System.Drawing.Size(57, 35);
			this.buttonAnuluj.TabIndex = 11;
			this.buttonAnuluj.Text = "Anuluj";
			this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
			// 
			// buttonWybierz
			// 
			this.buttonWybierz.BackColor = System.Drawing.Color.WhiteSmoke;
			this.buttonWybierz.Location = new System.Drawing.Point(173, 281);
			this.buttonWybierz.Name = "buttonWybierz";
			this.buttonWybierz.Size = new System.Drawing.Size(64, 35);
			this.buttonWybierz.TabIndex = 12;
			this.buttonWybierz.Text = "Wybierz";
			this.buttonWybierz.Click += new System.EventHandler(this.buttonWybierz_Click);
			// 
			// pictureBoxKlawiatura
			// 
			this.pictureBoxKlawiatura.Location = new System.Drawing.Point(62, 285);
			this.pictureBoxKlawiatura.Name = "pictureBoxKlawiatura";
			this.pictureBoxKlawiatura.Size = new System.Drawing.Size(48, 28);
			this.pictureBoxKlawiatura.Click += new System.EventHandler(this.pictureBoxKlawiatura_Click);
			// 
			// buttonSzukaj
			// 
			this.buttonSzukaj.BackColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSzukaj.Location = new System.Drawing.Point(173, 3);
			this.buttonSzukaj.Name = "buttonSzukaj";
			this.buttonSzukaj.Size = new System.Drawing.Size(63, 26);
			this.buttonSzukaj.TabIndex = 16;
			this.buttonSzukaj.Text = "Szukaj";
			this.buttonSzukaj.Click += new System.EventHandler(this.buttonSzukaj_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(141, 4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(24, 24);
			this.panel1.Click += new System.EventHandler(this.panelZnaki_Click);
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
			// Kontrahenci
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((Int32)(192)), ((Int32)(224)), ((Int32)(255)));
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.buttonSzukaj);
			this.Controls.Add(this.textBoxSzukanyFragment);
			this.Controls.Add(this.pictureBoxKlawiatura);
			this.Controls.Add(this.buttonWybierz);
			this.Controls.Add(this.buttonAnuluj);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.labelWyszukiwanie);
			this.Controls.Add(this.listBoxWynikiWyszukania);
			this.Controls.Add(this.labelSzukanaFraza);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Kontrahenci";
			this.Text = "Kontrahenci";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Kontrahenci_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Kontrahenci_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Kontrahenci_KeyDown);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
