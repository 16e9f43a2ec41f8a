/*
 * When first shown, the window starts whichever server parts Parametry enables. After that it
 * observes the client-command handler, the TCP server, Subiekt GT and any installer or settings
 * dialog it opens. Update receives their events on the reporting thread: a client command is
 * answered right there, and every other event becomes a log entry that DodajLog hands over to the
 * window thread. The two-second timer and most menu actions call OdswiezStan, which rebuilds the
 * status bar and the collector list from the shared singletons. Blocked addresses live in
 * Program.TabelaBannedIP, which is bound to the grid and written to the BannedIP file after each
 * add, removal or import.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PriraTro.BusinessClasses;
using PriraTro.Identification;

namespace PriraTro
{
    /// <summary>
    /// Main window of the server: the log, the TCP server, the SQL link, Subiekt GT, the connected
    /// collectors and the blocked addresses. It watches every part that reports events.
    /// </summary>
    public partial class Form1 : Form, IWatchingObject
    {
        private Log _log;
        /// <summary>
        /// Created at field initialisation, so it already exists when the constructor registers
        /// this form as its observer.
        /// </summary>
        private ResponseForClientCommand _responseForClientCommand = new ResponseForClientCommand();

        public Form1()
        {
            InitializeComponent();
            // _log can only be built after InitializeComponent has created richTextBoxLog. It is
            // set before the form subscribes to Server and SubiektGT, so an event raised right
            // after subscribing already finds a log to write to.
            _log = new Log(richTextBoxLog);
            _responseForClientCommand.AddObserver(this);
            Server.GetInstance().AddObserver(this);
            SubiektGT.GetInstance.AddObserver(this);
            // The grid edits the shared table directly, so removing a grid row removes it from
            // Program.TabelaBannedIP, which usunIpToolStripMenuItem_Click relies on before saving.
            dataGridViewBannedIP.DataSource = Program.TabelaBannedIP;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            // SQL, Subiekt GT and the server start in this order, each only when its Parametry
            // flag is true. OdswiezStan then shows the result at once instead of waiting for the
            // timer's first tick.
            if (Parametry.StartSQl) PolaczSql();
            if (Parametry.StartSubiekt) UruchomSubiekta();
            if (Parametry.StartServer) StartServer();
            OdswiezStan();
        }

        public void Update(Information information, object objectData)
        {
            // A request is answered on the collector's own (STA) thread, not on the window's.
            if (information == Information.ClientSendCommand)
            {
                _responseForClientCommand.Do((ReceivedData)objectData);
                return;
            }
            if (information == Information.ClientDisconnected || information == Information.ClientPingTimeout
                || information == Information.ClientInactivityTimeout)
            {
                // For these three kinds, objectData must be the collector's id as a string,
                // otherwise the cast throws. The event still goes on to be logged below.
                new RemoveDisconnectedCollectorFromList().Do((string)objectData);
            }
            // A null objectData logs an empty argument. Operator data is shown as surname then
            // name, for example "Nowak Jan", instead of its ToString text.
            string argument = objectData == null ? string.Empty : objectData.ToString();
            SubiektIdentificationData operatorData = objectData as SubiektIdentificationData;
            if (operatorData != null)
            {
                argument = operatorData.SubiektUserSurname + " " + operatorData.SubiektUserName;
            }
            if (information == Information.ServerStartedSuccesfull)
            {
                // The start entry gains the port, so an argument "host" with Parametry.ServerPort
                // 5000 is logged as "host:5000".
                argument += ":" + Parametry.ServerPort;
            }
            DodajLog(RodzajLoguDla(information), argument);
        }

        /// <summary>
        /// Only the four kinds whose names differ from their log kind are mapped by hand. Every
        /// other Information value is looked up by its own name in RodzajLogu, so a new Information
        /// member needs a RodzajLogu member of the same name, or Enum.Parse throws
        /// ArgumentException.
        /// </summary>
        private static RodzajLogu RodzajLoguDla(Information information)
        {
            switch (information)
            {
                case Information.ServerStartedSuccesfull: return RodzajLogu.ServerStarted;
                case Information.QuerySend: return RodzajLogu.QuerySent;
                case Information.SuccesfullConnectedToSqlServer: return RodzajLogu.SQLConnected;
                case Information.SqlServerErrorConnected: return RodzajLogu.ErrorSQLConnect;
                default: return (RodzajLogu)Enum.Parse(typeof(RodzajLogu), information.ToString());
            }
        }

        /// <summary>
        /// Events arriving after the window has closed are dropped. From another thread, the same
        /// method is queued on the window thread with both arguments through BeginInvoke, which
        /// does not wait, so the reporting thread is never blocked by the log.
        /// </summary>
        private void DodajLog(RodzajLogu typ, string argument)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker2(DodajLog), typ, argument);
                return;
            }
            _log.Dodaj(typ, argument);
        }

        private void OdswiezStan()
        {
            // The status bar and the list are rebuilt from scratch each time, so a selection made
            // in the collector list lasts only until the next refresh.
            toolStripStatusLabelServer.Text = "Serwer: " + (Server.GetInstance().IsServerStarted ? "uruchomiony" : "zatrzymany");
            toolStripStatusLabelSql.Text = "SQL: " + SqlConnecter.Instancja.SqlConnection.State;
            // Subiekt GT counts as running if either the shared instance reports it or
            // CheckSubiekt finds it.
            toolStripStatusLabelSubiekt.Text = "Subiekt GT: " + (SubiektGT.GetInstance.IsSubiektRun || new CheckSubiekt().CzyUruchomiony() ? "uruchomiony" : "nieuruchomiony");
            listViewKolektory.Items.Clear();
            foreach (HandleClient client in ConnectedClients.GetInstance().GetAll().ToArray())
            {
                // Each row starts with the client's id and address plus three empty cells. Serial
                // number, type and operator are filled in only when ConnectedCollectors holds an
                // entry with the same id.
                ListViewItem item = new ListViewItem(new string[] { client.GetId(), client.GetIpAddress(), "", "", "" });
                ConnectedCollector collector = ConnectedCollectors.GetInstance().GetById(client.GetId());
                if (collector != null)
                {
                    item.SubItems[2].Text = collector.DeviceProperties.DeviceSerialNumber;
                    item.SubItems[3].Text = collector.DeviceProperties.DeviceType;
                    item.SubItems[4].Text = collector.IdentificationData.SubiektUserSurname + " " + collector.IdentificationData.SubiektUserName;
                }
                listViewKolektory.Items.Add(item);
            }
        }

        private void StartServer()
        {
            // The guard keeps a second Start from being sent to a server that is already running.
            // The status is refreshed either way.
            if (!Server.GetInstance().IsServerStarted)
            {
                Server.GetInstance().Start();
            }
            OdswiezStan();
        }

        private void PolaczSql()
        {
            if (SqlConnecter.Instancja.Connect())
            {
                DodajLog(RodzajLogu.SQLConnected, Parametry.SQL_Server + " " + Parametry.SQL_Database);
            }
            else
            {
                DodajLog(RodzajLogu.ErrorSQLConnect, SqlConnecter.Instancja.Error);
            }
        }

        private void UruchomSubiekta()
        {
            // The start uses the default identification data, and both outcomes are logged with
            // the same user fields from Parametry.
            if (SubiektGT.GetInstance.RunSubiektGtInstanceBasedOnIdentificationDataAndGetResponse(new DefaultSubiektGtIdentificationData().Get()))
            {
                DodajLog(RodzajLogu.SubiektStarted, Parametry.SbUser2 + " " + Parametry.SbUser);
            }
            else
            {
                DodajLog(RodzajLogu.ErrorSubiektStart, Parametry.SbUser2 + " " + Parametry.SbUser);
            }
        }

        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartServer();
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Server.GetInstance().Stop();
            OdswiezStan();
        }

        private void polaczSqlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PolaczSql();
        }

        private void rozlaczSqlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a successful disconnect is logged; a false result leaves no entry.
            if (SqlConnecter.Instancja.Disconnect())
            {
                DodajLog(RodzajLogu.SQLDisconnected, Parametry.SQL_Server);
            }
        }

        private void uruchomSubiektaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UruchomSubiekta();
        }

        private void rozlaczKolektorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewKolektory.SelectedItems)
            {
                // item.Text is the first column, the client id. The client may have gone between
                // refreshes, hence the null check.
                HandleClient client = ConnectedClients.GetInstance().GetById(item.Text);
                if (client != null)
                {
                    client.StopClient();
                }
            }
            OdswiezStan();
        }

        private void rozlaczWszystkieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectedClients.GetInstance().StopAllClients();
            OdswiezStan();
        }

        private void instalujProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new installer is built per click, with this form as its observer so that its
            // events reach the log.
            InstallComponentOnCollector install = new InstallComponentOnCollector();
            install.AddObserver(this);
            install.InstallProgram();
        }

        private void instalujSqlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InstallComponentOnCollector install = new InstallComponentOnCollector();
            install.AddObserver(this);
            install.InstallSqlServer();
        }

        private void dodajIpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InputBoxIP inputBox = new InputBoxIP("Zablokowane IP", "Podaj adres IP do zablokowania", "");
            if (inputBox.ShowDialog() == DialogResult.OK && inputBox.maskedTextBoxIp.Text.Trim() != string.Empty)
            {
                // The mask pads each part with zeros ("010.001.002.003"), so each part is read as a number.
                string ip = string.Join(".", Array.ConvertAll(inputBox.maskedTextBoxIp.Text.Split('.'), part => int.Parse(part.Trim()).ToString()));
                // The address is added and saved only when no row with the same text exists yet.
                if (Program.TabelaBannedIP.Select("ip='" + ip + "'").Length == 0)
                {
                    Program.TabelaBannedIP.Rows.Add(ip);
                    ZapiszZablokowane();
                }
            }
        }

        private void usunIpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridViewBannedIP.SelectedRows)
            {
                if (!row.IsNewRow) dataGridViewBannedIP.Rows.Remove(row);
            }
            ZapiszZablokowane();
        }

        private void ZapiszZablokowane()
        {
            new XmlFile().SaveDataTableAsXML(Program.TabelaBannedIP, Application.StartupPath + "\\BannedIP");
        }

        private void eksportujIpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new XmlFile().SaveDataTableAsXML(Program.TabelaBannedIP, string.Empty);
        }

        private void importujIpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable table = new XmlFile().LoadDataTableFromXML(string.Empty);
            // Only a file whose table has an "ip" column is taken. Existing entries stay,
            // addresses already present are skipped, and the file is saved only after an accepted
            // import.
            if (table != null && table.Columns.Contains("ip"))
            {
                foreach (DataRow row in table.Rows)
                {
                    if (Program.TabelaBannedIP.Select("ip='" + row["ip"] + "'").Length == 0)
                    {
                        Program.TabelaBannedIP.Rows.Add(row["ip"]);
                    }
                }
                ZapiszZablokowane();
            }
        }

        private void ustawieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog gets this form as its observer, so the database lookup and the connection
            // test report into this window's log.
            new FormParametry(this).ShowDialog(this);
        }

        private void timerOdswiez_Tick(object sender, EventArgs e)
        {
            OdswiezStan();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Shutdown first stops the server, then drops every connected client, then closes SQL.
            Server.GetInstance().Stop();
            ConnectedClients.GetInstance().StopAllClients();
            SqlConnecter.Instancja.Disconnect();
        }
    }
}
