/*
 * Main menu form of a handheld terminal client: it opens the documents, completion and
 * price-checker screens and the settings dialog, and shows a status bar with battery, Wi-Fi,
 * server and IP indicators. On load it subscribes to server connect and disconnect events and
 * registers itself with the IP, battery and wireless monitors. It also creates shortcuts, sets up
 * the barcode reader and license check, and then may connect to the server. Monitors report
 * through Update, which dispatches by message type. The handlers move each UI change onto the
 * form's thread with BeginInvoke or Invoke. Screens that need the server first run a connection
 * check and open nothing if it fails.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using Symbol.ResourceCoordination;
using Datalogic.API;
using Klient.Battery;
using Klient.Klasy;
using Klient.Klasy.Interfaces;
using Klient.Okna;
using StatusNapiecia = Klient.Battery.BatteryChargingStatus;
using Message = Klient.Klasy.Message;

namespace Klient
{ public class Main : Form, IWatchingObject
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_batstatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_net;
        public System.Windows.Forms.PictureBox pictureBox_wifi;
        public System.Windows.Forms.PictureBox pictureBox_battery;
        public System.Windows.Forms.PictureBox pictureBox_server;
        private System.Windows.Forms.Button buttonKonfiguracja;
        private System.Windows.Forms.Button buttonDokumenty;
        private System.Windows.Forms.Button buttonKompletacja;
        private System.Windows.Forms.Button buttonSprawdzarka;

        /// <summary>
        /// Windows Mobile shell call that changes a window's full-screen state; InitLayout passes
        /// 2, SHFS_HIDETASKBAR.
        /// </summary>
        [DllImport("aygshell.dll", EntryPoint = "SHFullScreen", SetLastError = true)]
        private static extern bool SHFullScreen(IntPtr hwnd, int state);

        /// <summary>
        /// Designer components are released only on explicit disposal, not on the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a 240x320 screen: five buttons stacked at x=54 with tab order
        /// Dokumenty, Kompletacja, Sprawdzarka cen, Konfiguracja, Exit, and a 34-pixel status panel
        /// at y=286.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonExit = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_batstatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label_net = new System.Windows.Forms.Label();
            this.pictureBox_wifi = new System.Windows.Forms.PictureBox();
            this.pictureBox_battery = new System.Windows.Forms.PictureBox();
            this.pictureBox_server = new System.Windows.Forms.PictureBox();
            this.buttonKonfiguracja = new System.Windows.Forms.Button();
            this.buttonDokumenty = new System.Windows.Forms.Button();
            this.buttonKompletacja = new System.Windows.Forms.Button();
            this.buttonSprawdzarka = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonExit
            // 
            this.buttonExit.BackColor = System.Drawing.Color.White;
            this.buttonExit.Location = new System.Drawing.Point(54, 233);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(132, 38);
            this.buttonExit.TabIndex = 4;
            this.buttonExit.Text = "Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label_batstatus);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label_net);
            this.panel1.Controls.Add(this.pictureBox_wifi);
            this.panel1.Controls.Add(this.pictureBox_battery);
            this.panel1.Controls.Add(this.pictureBox_server);
            this.panel1.Location = new System.Drawing.Point(0, 286);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 34);
            // 
            // label_batstatus
            // 
            this.label_batstatus.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label_batstatus.Location = new System.Drawing.Point(4, 1);
            this.label_batstatus.Name = "label_batstatus";
            this.label_batstatus.Size = new System.Drawing.Size(20, 10);
            this.label_batstatus.Text = "100";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(130, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 16);
            this.label1.Text = "Bufor:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label1.Visible = false;
            // 
            // label_net
            // 
            this.label_net.BackColor = System.Drawing.Color.White;
            this.label_net.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label_net.ForeColor = System.Drawing.Color.Black;
            this.label_net.Location = new System.Drawing.Point(95, 17);
            this.label_net.Name = "label_net";
            this.label_net.Size = new System.Drawing.Size(145, 16);
            this.label_net.Text = "label1";
            this.label_net.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBox_wifi
            // 
            this.pictureBox_wifi.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.pictureBox_wifi.Location = new System.Drawing.Point(37, 11);
            this.pictureBox_wifi.Name = "pictureBox_wifi";
            this.pictureBox_wifi.Size = new System.Drawing.Size(20, 20);
            this.pictureBox_wifi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBox_battery
            // 
            this.pictureBox_battery.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.pictureBox_battery.Location = new System.Drawing.Point(4, 11);
            this.pictureBox_battery.Name = "pictureBox_battery";
            this.pictureBox_battery.Size = new System.Drawing.Size(20, 20);
            this.pictureBox_battery.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBox_server
            // 
            this.pictureBox_server.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.pictureBox_server.Location = new System.Drawing.Point(69, 11);
            this.pictureBox_server.Name = "pictureBox_server";
            this.pictureBox_server.Size = new System.Drawing.Size(20, 20);
            this.pictureBox_server.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // buttonKonfiguracja
            // 
            this.buttonKonfiguracja.BackColor = System.Drawing.Color.White;
            this.buttonKonfiguracja.Location = new System.Drawing.Point(54, 179);
            this.buttonKonfiguracja.Name = "buttonKonfiguracja";
            this.buttonKonfiguracja.Size = new System.Drawing.Size(132, 41);
            this.buttonKonfiguracja.TabIndex = 3;
            this.buttonKonfiguracja.Text = "Konfiguracja";
            this.buttonKonfiguracja.Click += new System.EventHandler(this.buttonKonfiguracja_Click);
            // 
            // buttonDokumenty
            // 
            this.buttonDokumenty.BackColor = System.Drawing.Color.White;
            this.buttonDokumenty.Location = new System.Drawing.Point(54, 17);
            this.buttonDokumenty.Name = "buttonDokumenty";
            this.buttonDokumenty.Size = new System.Drawing.Size(132, 41);
            this.buttonDokumenty.TabIndex = 0;
            this.buttonDokumenty.Text = "Dokumenty";
            this.buttonDokumenty.Click += new System.EventHandler(this.buttonDokumenty_Click);
            // 
            // buttonKompletacja
            // 
            this.buttonKompletacja.BackColor = System.Drawing.Color.White;
            this.buttonKompletacja.Location = new System.Drawing.Point(54, 72);
            this.buttonKompletacja.Name = "buttonKompletacja";
            this.buttonKompletacja.Size = new System.Drawing.Size(132, 41);
            this.buttonKompletacja.TabIndex = 1;
            this.buttonKompletacja.Text = "Kompletacja";
            this.buttonKompletacja.Click += new System.EventHandler(this.buttonKompletacja_Click);
            // 
            // buttonSprawdzarka
            // 
            this.buttonSprawdzarka.BackColor = System.Drawing.Color.White;
            this.buttonSprawdzarka.Location = new System.Drawing.Point(54, 126);
            this.buttonSprawdzarka.Name = "buttonSprawdzarka";
            this.buttonSprawdzarka.Size = new System.Drawing.Size(132, 41);
            this.buttonSprawdzarka.TabIndex = 2;
            this.buttonSprawdzarka.Text = "Sprawdzarka cen";
            this.buttonSprawdzarka.Click += new System.EventHandler(this.buttonSprawdzarka_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.buttonSprawdzarka);
            this.Controls.Add(this.buttonKompletacja);
            this.Controls.Add(this.buttonDokumenty);
            this.Controls.Add(this.buttonKonfiguracja);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Main";
            this.Text = "Form1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Main_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Constructor
        /// <summary>
        /// Only builds and sizes the window here; monitoring and server work wait for the Load
        /// event.
        /// </summary>
        public Main()
        {
            InitializeComponent();
            InitLayout();
        }

        /// <summary>
        /// On Pocket PC the form becomes a borderless, maximized, always-on-top window with no
        /// title, menu or taskbar before it is shown.
        /// </summary>
        private void InitLayout()
        {
            Okno.StanOkna(this);
            new Resize().Form(this);

            // The comparison ignores case through ToUpper. Any other system value keeps the
            // designer's dialog-style window.
            if (Program.OperatingSystem.ToUpper() == "POCKETPC")
            {              
                // Reading Handle creates the window handle if it doesn't exist yet, so the call
                // has a valid target.
                SHFullScreen(this.Handle, 2);

                this.AutoScroll = false;
                this.Menu = null;
                this.ControlBox = false;
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
                this.Text = String.Empty;
                this.TopMost = true;

                // Forces a repaint after the border, menu and title changes.
                Invalidate();
            }

            Show();
        }
        #endregion
        private void Main_Load(object sender, System.EventArgs e)
        {           
            // Background setup runs before the UI pass. The UI pass sets icon visibility and the
            // starting images.
            Initialization();
            InitializationUI();
        }
        private void Initialization()
        {
            // Subscribing comes before any connect attempt, so a connection made by the
            // auto-connect at the end is reported.
            StartMonitoringConnectionWithServer();
            CreateLinks();
            SetIPAdress();
            SetSerialNumberAndDeviceType();
            StartDetectingWirelessNetworkSignal();
            StartMonitoringbatteryLevel();
            StartMonitoringIPAddress();
            InitBarcodeReader();
            CheckLicense();

            // Runs last, after handlers, monitors and the license check are in place.
            CheckIfShouldConnectAutomaticallyToServerAndDoIt();
        }

        private void InitializationUI()
        {
            SetVisibilityWifiIcon();
            SetVisibilityBatteryIcon();
            CheckIfShouldDisplayStatusBar();
            // Resets the server and Wi-Fi images to not connected and clears the battery text.
            InitIcons();
            // Applies the user's settings last, overriding the terminal-type visibility set above.
            WidocznoscIkon();
        }
        private void StartMonitoringConnectionWithServer()
        {
            ServerConnection.GetInstance().ConnectedEvent +=
                                                   new eventConnected(notifyServerConnected);
            ServerConnection.GetInstance().DisconnectedEvent +=
                                               new eventDisconnected(notifyServerDisconnected);
        }
        private void StartMonitoringIPAddress()
        {
            // Registers as an observer before starting the monitor, so its reports reach Update.
            MonitorIPAddress.GetInstance().AddObserver(this);
            MonitorIPAddress.GetInstance().Start();
        }
        private void InitBarcodeReader()
        {
           // Constructed only for its side effects; the instance is discarded.
           new InitBarcodeReader();
        }
        private void StartMonitoringbatteryLevel()
        {
            BatteryLevel.GetInstance().Start(this);
        }
        /// <summary>
        /// If the wireless monitor can't start, the Wi-Fi icon shows not connected and the
        /// exception goes no further than here.
        /// </summary>
        private void StartDetectingWirelessNetworkSignal()
        {
            try
            {
                WirelessNetworkSignal.GetInstance().Start(this);
            }
            catch(Exception)
            {
                pictureBox_wifi.Image = Properties.Resources.wlan_notconnected;
            }

        }
        private void CheckIfShouldConnectAutomaticallyToServerAndDoIt()
        {
            if (Parametry.AutoConnect == true)
            {
                ServerConnection.GetInstance().ConnectToServer();
            }
        }

        private void InitIcons()
        {
            pictureBox_server.Image = Properties.Resources.net_fail_nov;
            pictureBox_wifi.Image = Properties.Resources.wlan_notconnected;
            label_batstatus.Text = string.Empty;
        }
        private void CheckLicense()
        {
            new CheckLicense();
        }
        /// <summary>
        /// Terminal type Inne hides the whole status bar; other types keep it.
        /// </summary>
        private void CheckIfShouldDisplayStatusBar()
        {
            if(Program.TypTerminala == TypTerminala.Inne)
            {
                panel1.Visible = false;
            }
        }

        /// <summary>
        /// Honeywell models show the battery icon and Motorola hides it. Other types keep the
        /// designer's value.
        /// </summary>
        private void SetVisibilityBatteryIcon()
        {
            if (Program.TypTerminala == TypTerminala.Honeywell ||
               Program.TypTerminala == TypTerminala.HoneywellWEH ||
               Program.TypTerminala == TypTerminala.Honeywell60S)
            {
                pictureBox_battery.Visible = true;
            }

            if (Program.TypTerminala == TypTerminala.Motorola)
            {
                pictureBox_battery.Visible = false;
            }
        }
        /// <summary>
        /// Same rule as the battery icon, applied to the Wi-Fi icon.
        /// </summary>
        private void SetVisibilityWifiIcon()
        {
            if (Program.TypTerminala == TypTerminala.Honeywell ||
              Program.TypTerminala == TypTerminala.HoneywellWEH ||
              Program.TypTerminala == TypTerminala.Honeywell60S)
            {
                pictureBox_wifi.Visible = true;
            }

            if (Program.TypTerminala == TypTerminala.Motorola)
            {
                pictureBox_wifi.Visible = false;
            }
        }
        private void SetSerialNumberAndDeviceType()
        {
            new SetSerialNumberAndDeviceType();
        }
        /// <summary>
        /// Shows the address once at startup; later changes arrive through
        /// ObtainingIPAddressNotify.
        /// </summary>
        private void SetIPAdress()
        {
            string ipAdress = new IpAddress().GetAsString();
            DisplayIPAddress(ipAdress);
        }

        /// <summary>
        /// A loopback address turns the label red and anything else black. Refresh repaints at once
        /// instead of waiting for the message loop.
        /// </summary>
        private void DisplayIPAddress(string ipAddress)
        {
            if (ipAddress == IPAddress.Parse("127.0.0.1").ToString())
            {
                label_net.ForeColor = Color.Red;
            }
            else
            {
                label_net.ForeColor = Color.Black;
            }
            label_net.Text = ipAddress;
            label_net.Refresh();
        }

        /// <summary>
        /// Creates four shortcuts to Klient.exe: one beside the executable and three in the
        /// device's desktop, programs and start-menu folders.
        /// </summary>
        private void CreateLinks()
        {
            new CreateLink(Program.ApplicationPath + "\\Klient.exe",
                        Program.ApplicationPath + "\\VALTAVO.lnk", "");
            new CreateLink(Program.ApplicationPath + "\\Klient.exe",
                        @"\windows\Desktop\VALTAVO.lnk", "");
            new CreateLink(Program.ApplicationPath + "\\Klient.exe",
                        @"\windows\Programs\VALTAVO.lnk", "");
            new CreateLink(Program.ApplicationPath + "\\Klient.exe",
                        @"\windows\Start Menu\Programs\VALTAVO.lnk", "");
        }

        /// <summary>
        /// Called at startup and again after the settings dialog closes, so changed settings show
        /// at once.
        /// </summary>
        private void WidocznoscIkon()
        {
            this.pictureBox_battery.Visible = Parametry.ShowBatteryLevel;
            this.label_batstatus.Visible = Parametry.ShowBatteryLevel;
            this.pictureBox_wifi.Visible = Parametry.ShowWlanSignal;
        }

        #region Zdarzenia przycisków i pozycji menu

        /// <summary>
        /// The server connection is closed under a wait cursor before the form closes.
        /// </summary>
        private void buttonExit_Click(object sender, System.EventArgs e)
        {
            Kursor.Pokaz();

            ServerConnection.GetInstance().CloseConnection();

            Kursor.Ukryj();
            this.Close();
        }

        private void buttonKonfiguracja_Click(object sender, System.EventArgs e)
        {
            Konfiguracja konf = new Konfiguracja();
            konf.ShowDialog();
            konf.Dispose();
            // Memory is collected after the dialog is disposed. Icon visibility is then reapplied
            // from the settings.
            GC.Collect();

            WidocznoscIkon();
        }

        private void buttonDokumenty_Click(object sender, System.EventArgs e)
        {
            if( !new CheckConnectionWithServer().Do()) {
               return;
            }
            
            Kursor.Pokaz(); 
            // The wait cursor covers only construction and is reset before ShowDialog blocks;
            // using disposes the form afterwards.
            using (Dokumenty dokumenty = new Dokumenty())
            {
                Kursor.Ukryj();
                dokumenty.ShowDialog();
            }
            GC.Collect(); 
        }

        private void buttonKompletacja_Click(object sender, System.EventArgs e)
        {
            if(!new CheckConnectionWithServer().Do() ) {
               return;
            }
            
            Kursor.Pokaz();
            // Disposed by hand after the modal dialog returns.
            DokumentyKompletacja dkomp = new DokumentyKompletacja();
            Kursor.Ukryj();
            dkomp.ShowDialog();
            dkomp.Dispose();
            GC.Collect();
        }

        private void buttonSprawdzarka_Click(object sender, System.EventArgs e)
        {
            if( ! new CheckConnectionWithServer().Do() )
            {
               return;
            }
            Kursor.Pokaz();
            // Passes true to the Skanowanie constructor and shows the screen modally.
            Skanowanie skanowanie = new Skanowanie(true);
            Kursor.Ukryj();
            skanowanie.ShowDialog();
            GC.Collect();
        }
        #endregion

        /// <summary>
        /// Posts the icon change to the UI thread without waiting, so the monitor's thread isn't
        /// blocked.
        /// </summary>
        private void WirelessNetworkOutOfRange()
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                WirelessNetworkOutOfRangeNotify();
            }
            ));
        }
        private void WirelessNetworkInRange(bool IsAssociated)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                WirelessNetworkInRangeNotify(IsAssociated);
            }
            ));
        }
        /// <summary>
        /// Associated shows Wi-Fi connected. In range but not associated marks both Wi-Fi and
        /// server as failed.
        /// </summary>
        private void WirelessNetworkInRangeNotify(bool IsAssociated)
        {
            if (IsAssociated)
            {
                pictureBox_wifi.Image = Properties.Resources.wlan_connected;
            }
            else
            {
                pictureBox_wifi.Image = Properties.Resources.wlan_notconnected;
                pictureBox_server.Image = Properties.Resources.net_fail_nov;
            }
        }
        private void WirelessNetworkOutOfRangeNotify()
        {
            pictureBox_wifi.Image = Properties.Resources.wlan_notconnected;
            pictureBox_server.Image = Properties.Resources.net_fail_nov;
        }

        public delegate void imgserver1_invoke();
        /// <summary>
        /// Off the UI thread it calls itself again through Invoke, which blocks the raising thread
        /// until the image is set.
        /// </summary>
        private void notifyServerConnected()
        {
            if (pictureBox_server.InvokeRequired) { pictureBox_server.Invoke(new imgserver1_invoke(notifyServerConnected)); }
            else pictureBox_server.Image = Properties.Resources.net_ok_nov;
        }

        public delegate void imgserver2_invoke();
        private void notifyServerDisconnected()
        {
            if (pictureBox_server.InvokeRequired) { pictureBox_server.Invoke(new imgserver2_invoke(notifyServerDisconnected)); }
            else pictureBox_server.Image = Properties.Resources.net_fail_nov;
        }

        /// <summary>
        /// errorMessage is not used; the UI thread just hides the battery icon and text. Exceptions
        /// from BeginInvoke, such as one thrown when the form has no handle, are swallowed.
        /// </summary>
        private void ErrorReadingBatteryLevel(string errorMessage)
        {   
           MethodInvoker invoke = null;
            try
            {
                if (invoke == null)
                {
                    invoke = new MethodInvoker(() =>
                    {
                        ErrorReadingbatteryLevel();
                    }
                    );
                }
                BeginInvoke(invoke);
            }
            catch
            { }
        }

        private void ErrorReadingbatteryLevel()
        {
            this.pictureBox_battery.Visible = false;
            this.label_batstatus.Visible = false;
        }

        /// <summary>
        /// Does nothing when battery display is off. Level and icon updates are posted to the UI
        /// thread, but the warning box is shown on the calling thread whenever Information is
        /// non-empty.
        /// </summary>
        private  void BatteryLevelNotify(BatteryInfo batteryInfo)
        {
            if (!Parametry.ShowBatteryLevel)
            {
                return;
            }
            
            DisplayBatteryLevel(batteryInfo.Level);
            DisplayBatteryLevelIcon(batteryInfo.Status);

            if (batteryInfo.Information != string.Empty)
            {
                MessageBox.Show(batteryInfo.Information, "Ostrzeżenie",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// The lambda captures batteryLevel, so the posted call shows this report's value; posting
        /// failures are ignored.
        /// </summary>
        private void DisplayBatteryLevel(string batteryLevel)
        {
            MethodInvoker invoke = null;
            try
            {
                if (invoke == null)
                {
                    invoke = new MethodInvoker(() =>
                    {
                        InvokeDisplayBatteryLevel(batteryLevel);
                    }
                    );
                }
                BeginInvoke(invoke);
            }
            catch (Exception)
            { }
        }

        private void InvokeDisplayBatteryLevel(string batteryLevel)
        {
            label_batstatus.Text = batteryLevel;
        }

        /// <summary>
        /// Posts the status so that icon and colour change on the UI thread.
        /// </summary>
        private void DisplayBatteryLevelIcon(StatusNapiecia batteryChangingStatus)
        {
            MethodInvoker invoke = null;
            try
            {
                if (invoke == null)
                {
                    invoke = new MethodInvoker(() =>
                    {
                        InvokeDisplayBatteryLevelIcon(batteryChangingStatus);
                    }
                    );
                }
                BeginInvoke(invoke);
            }
            catch
            { }
        }

        /// <summary>
        /// Low gives red text and Middle and High black; Unknown hides icon and text, and any other
        /// status changes nothing.
        /// </summary>
        private void InvokeDisplayBatteryLevelIcon(StatusNapiecia batteryChangingStatus)
        {
            switch (batteryChangingStatus)
            {
                case StatusNapiecia.Low:
                    pictureBox_battery.Image = Properties.Resources.battery_low;
                    label_batstatus.ForeColor = Color.Red;
                    break;

                case StatusNapiecia.Middle:
                    pictureBox_battery.Image = Properties.Resources.battery_middle;
                    label_batstatus.ForeColor = Color.Black;
                    break;

                case StatusNapiecia.High:
                    pictureBox_battery.Image = Properties.Resources.battery_ok;
                    label_batstatus.ForeColor = Color.Black;
                    break;

                case StatusNapiecia.Unknown:
                    pictureBox_battery.Visible = false;
                    label_batstatus.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// Posts a newly reported address to the UI thread, where DisplayIPAddress colours and
        /// shows it.
        /// </summary>
        private void ObtainingIPAddressNotify(string ipAddress)
        {
            MethodInvoker invoke = null;
            try
            {
                if (invoke == null)
                {
                    invoke = new MethodInvoker(() =>
                    {
                        InvokeObtainingIPAddress(ipAddress);
                    }
                    );
                }
                BeginInvoke(invoke);
            }
            catch
            { }
        }

        private void InvokeObtainingIPAddress(string ipAddress)
        {
            DisplayIPAddress(ipAddress);
        }
        #region interface IWatchingObject Members

        /// <summary>
        /// data is cast by message type: bool for in range, BatteryInfo for level, string for
        /// battery error and IP address. Unknown messages are ignored, and data of the wrong type
        /// throws InvalidCastException here.
        /// </summary>
        public void Update(Message message, object data)
        {
            switch (message)
            {
                case Message.WirelessNetworkInRangeNotify:
                    WirelessNetworkInRange((bool)data);
                    break;

                case Message.WirelessNetworkOutOfRangeNotify:
                    WirelessNetworkOutOfRange();
                    break;

                case Message.BatteryLevelNotify:
                    BatteryLevelNotify((BatteryInfo)data);
                    break;

                case Message.ErrorReadingBatteryLevel:
                    ErrorReadingBatteryLevel((string)data);
                    break;

                case Message.ObtainingIPAddressNotify:
                    ObtainingIPAddressNotify((string)data);
                    break;

                default:
                    break;
            }

        }
        #endregion
    }
}
