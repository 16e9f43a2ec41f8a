namespace PriraTro
{
    partial class Form1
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

        private System.Windows.Forms.ToolStripMenuItem MenuItem(string text, System.EventHandler click)
        {
            System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem(text);
            if (click != null) item.Click += click;
            return item;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageLog = new System.Windows.Forms.TabPage("Log");
            this.tabPageKolektory = new System.Windows.Forms.TabPage("Kolektory");
            this.tabPageBannedIP = new System.Windows.Forms.TabPage("Zablokowane IP");
            this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
            this.listViewKolektory = new System.Windows.Forms.ListView();
            this.dataGridViewBannedIP = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelServer = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSql = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSubiekt = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerOdswiez = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            System.Windows.Forms.ToolStripMenuItem serwer = MenuItem("Serwer", null);
            serwer.DropDownItems.Add(MenuItem("Start", this.startToolStripMenuItem_Click));
            serwer.DropDownItems.Add(MenuItem("Stop", this.stopToolStripMenuItem_Click));
            serwer.DropDownItems.Add(MenuItem("Ustawienia...", this.ustawieniaToolStripMenuItem_Click));
            System.Windows.Forms.ToolStripMenuItem sql = MenuItem("SQL", null);
            sql.DropDownItems.Add(MenuItem("Połącz", this.polaczSqlToolStripMenuItem_Click));
            sql.DropDownItems.Add(MenuItem("Rozłącz", this.rozlaczSqlToolStripMenuItem_Click));
            System.Windows.Forms.ToolStripMenuItem subiekt = MenuItem("Subiekt GT", null);
            subiekt.DropDownItems.Add(MenuItem("Uruchom", this.uruchomSubiektaToolStripMenuItem_Click));
            System.Windows.Forms.ToolStripMenuItem kolektory = MenuItem("Kolektory", null);
            kolektory.DropDownItems.Add(MenuItem("Rozłącz zaznaczony", this.rozlaczKolektorToolStripMenuItem_Click));
            kolektory.DropDownItems.Add(MenuItem("Rozłącz wszystkie", this.rozlaczWszystkieToolStripMenuItem_Click));
            kolektory.DropDownItems.Add(MenuItem("Instaluj program na kolektorze", this.instalujProgramToolStripMenuItem_Click));
            kolektory.DropDownItems.Add(MenuItem("Instaluj SQL CE na kolektorze", this.instalujSqlToolStripMenuItem_Click));
            System.Windows.Forms.ToolStripMenuItem zablokowane = MenuItem("Zablokowane IP", null);
            zablokowane.DropDownItems.Add(MenuItem("Dodaj...", this.dodajIpToolStripMenuItem_Click));
            zablokowane.DropDownItems.Add(MenuItem("Usuń zaznaczone", this.usunIpToolStripMenuItem_Click));
            zablokowane.DropDownItems.Add(MenuItem("Eksportuj...", this.eksportujIpToolStripMenuItem_Click));
            zablokowane.DropDownItems.Add(MenuItem("Importuj...", this.importujIpToolStripMenuItem_Click));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { serwer, sql, subiekt, kolektory, zablokowane });
            // 
            // richTextBoxLog
            // 
            this.richTextBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxLog.ReadOnly = true;
            this.richTextBoxLog.Name = "richTextBoxLog";
            this.tabPageLog.Controls.Add(this.richTextBoxLog);
            // 
            // listViewKolektory
            // 
            this.listViewKolektory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewKolektory.View = System.Windows.Forms.View.Details;
            this.listViewKolektory.FullRowSelect = true;
            this.listViewKolektory.Columns.Add("Id", 50);
            this.listViewKolektory.Columns.Add("IP", 120);
            this.listViewKolektory.Columns.Add("Numer seryjny", 140);
            this.listViewKolektory.Columns.Add("Typ", 100);
            this.listViewKolektory.Columns.Add("Operator", 160);
            this.tabPageKolektory.Controls.Add(this.listViewKolektory);
            // 
            // dataGridViewBannedIP
            // 
            this.dataGridViewBannedIP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewBannedIP.AllowUserToAddRows = false;
            this.dataGridViewBannedIP.ReadOnly = true;
            this.dataGridViewBannedIP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tabPageBannedIP.Controls.Add(this.dataGridViewBannedIP);
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Controls.Add(this.tabPageLog);
            this.tabControl1.Controls.Add(this.tabPageKolektory);
            this.tabControl1.Controls.Add(this.tabPageBannedIP);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabelServer, this.toolStripStatusLabelSql, this.toolStripStatusLabelSubiekt });
            // 
            // timerOdswiez
            // 
            this.timerOdswiez.Interval = 2000;
            this.timerOdswiez.Enabled = true;
            this.timerOdswiez.Tick += new System.EventHandler(this.timerOdswiez_Tick);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "PriraTro - serwer kolektorów";
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageLog;
        private System.Windows.Forms.TabPage tabPageKolektory;
        private System.Windows.Forms.TabPage tabPageBannedIP;
        private System.Windows.Forms.RichTextBox richTextBoxLog;
        private System.Windows.Forms.ListView listViewKolektory;
        private System.Windows.Forms.DataGridView dataGridViewBannedIP;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelServer;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSql;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSubiekt;
        private System.Windows.Forms.Timer timerOdswiez;
    }
}
