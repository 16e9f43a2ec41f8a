/*
 * Starts the application. It reads settings through Ustawienia, then loads the banned-IP table
 * from a BannedIP XML file next to the executable, or builds an empty one with a single ip column.
 * It then runs Form1, and logs and shows any exception that escapes it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Reflection;


namespace PriraTro
{
    internal static class Program
    {
        public static DataTable TabelaBannedIP;
        public static string ProductName = Assembly.GetExecutingAssembly().GetName().Name;
        public static int MaksConnections = 5;
        [STAThread]
        private static void Main()
        {
            Ustawienia ust = new Ustawienia();
            ust.Odczytaj();
            try
            {
                TabelaBannedIP = new XmlFile().LoadDataTableFromXML(Application.StartupPath + "\\BannedIP");
                // A null result is turned into an exception, so a null load takes the same
                // fallback as a failed one.
                if (TabelaBannedIP == null) { throw new Exception(); }
            }
            catch
            {
                TabelaBannedIP = new DataTable("bannedIP");
                TabelaBannedIP.Columns.Add("ip", typeof(string));
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                Application.Run(new Form1());
            }
            catch (Exception ex)
            {
                LogFile logFile = new LogFile();
                logFile.Dodaj(DateTime.Now + "  " + ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

    }//program
}
