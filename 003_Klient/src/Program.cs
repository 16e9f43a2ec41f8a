/*
 * Entry point of the client. It returns early if another instance is running; otherwise it loads
 * settings with a start page as observer, sets the application folder, creates the local database
 * if missing, tests the connection and updates the database, then runs the main window. The static
 * fields are shared state read across the program, and ApplicationPath must be set before
 * InitDatabase because both the connection string and the database file path are built from it. An
 * exception that escapes the main window is logged and shown, after which the process is ended.
 */
namespace Klient
{
    using System;
    using System.Data.SqlServerCe;
    using System.Diagnostics;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;

    using Klient.BazaDanych;
    using Klient.Klasy;
    using Klient.Klasy.Interfaces;
    using Klient.Okna;

    internal static class Program
    {
        /// <summary>
        /// Created by InitDatabase.Do and copied by each Database; it stays null until then.
        /// </summary>
        public static SqlCeConnection ConnectionCE;

        public static string SerialNumber = string.Empty;

        public static string ApplicationPath = string.Empty;

        /// <summary>
        /// Starts as true; nothing shown here changes it.
        /// </summary>
        public static bool IsDemo = true;

        public static string OperatingSystem = string.Empty;

        public static TypTerminala TypTerminala = TypTerminala.Nieznany;

        /// <summary>
        /// Marks the main thread as a multithreaded apartment.
        /// </summary>
        [MTAThread]
        private static void Main()
        {
            try
            {
                OperatingSystem = new PlatformType().Get();

                if (CheckIfAnotherProgramInstanceIsRunning())
                {
                    return;
                }

                // The start page is passed to the settings step and the connection test as an
                // observer, and it stays open until the main window exists.
                var startPage = new StartPage();

                SetClassParameters(startPage);
                
                SetApplicationPath();

                // On failure Database.Create has already shown an error, so Main only returns.
                if (InitDatabase() == false)
                {
                    return;
                }

                CheckDatabaseConnectionState(startPage);                

                DatabaseActualization();

                var mainWindow = new Main();

                // The start page is closed only after Main has been constructed, so a window stays
                // on screen while the main window loads.
                CloseStartPage(startPage);

                var message = string.Empty;

                try
                {
                    Application.Run(mainWindow);
                }
                catch (SqlCeException ex)
                {
                    // Every catch below builds the message the same way; a null InnerException
                    // adds nothing, which leaves "\n" followed by the message.
                    message = ex.InnerException + "\n" + ex.Message;
                }
                catch (System.IO.IOException ex)
                {
                    message = ex.InnerException + "\n" + ex.Message;
                }
                catch (SocketException ex)
                {
                    message = ex.InnerException + "\n" + ex.Message;
                }
                catch (ThreadStateException ex)
                {
                    message = ex.InnerException + "\n" + ex.Message;
                }
                catch (OutOfMemoryException ex)
                {
                    message = ex.InnerException + "\n" + ex.Message;
                }
                catch (NullReferenceException ex)
                {
                    message = ex.InnerException + "\n" + ex.Message;
                }
                catch (NotSupportedException ex)
                {
                    message = ex.InnerException + "\n" + ex.Message;
                }
                catch (InvalidCastException ex)
                {
                    message = ex.InnerException + "\n" + ex.Message;
                }
                catch (IndexOutOfRangeException ex)
                {
                    message = ex.InnerException + "\n" + ex.Message;
                }
                catch (ApplicationException ex)
                {
                    message = ex.InnerException + "\n" + ex.Message;
                }
                catch (Exception ex)
                {
                    message = ex.InnerException + "\n" + ex.Message;
                }

                // On a normal exit the message is empty, so nothing is logged or shown, but the
                // process is still closed.
                SaveLogAndDisplayErrorMessageIfOccured(message);
                CloseApplication();
            }
            catch (Exception ex)
            {
                // Catches failures in the start-up steps and in logging or closing, and shows only
                // the exception text.
                MessageBox.Show(ex.Message, "Błąd");
            }
        }

        private static void CloseStartPage(StartPage startPage)
        {
            startPage.Hide();
            startPage.Dispose();
        }

        private static bool CheckIfAnotherProgramInstanceIsRunning()
        {
            var checker = new CheckIfAnotherProgramInstanceIsRunning();

            return checker.Do();
        }

        private static void SaveLogAndDisplayErrorMessageIfOccured(string errorMessage)
        {
            if (errorMessage != string.Empty)
            {
                var logger = new Log();
                logger.Write(errorMessage);

                MessageBox.Show(errorMessage);
            }
        }

        private static void CloseApplication()
        {
            // Application.Exit is followed by killing the current process, so the process ends
            // even if something would keep it running; a failure in either call is ignored.
            GC.Collect();

            try
            {
                Application.Exit();
            }
            catch
            {
            }

            try
            {
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            catch
            {
            }
        }
        
        private static void DatabaseActualization()
        {
            var databaseUpdater = new DatabaseUpdater();
            databaseUpdater.Update();
        }

        private static void CheckDatabaseConnectionState(IWatchingObject watchingObject)
        {
            var testConnectionWithLocalDatabase = new TestConnectionWithLocalDatabase();
            testConnectionWithLocalDatabase.AddObserver(watchingObject);
            testConnectionWithLocalDatabase.Do();
        }       

        private static bool InitDatabase()
        {
            return new InitDatabase().Do();
        }

        private static void SetApplicationPath()
        {
            ApplicationPath = new ApplicationPath().Get();
        }

        private static void SetClassParameters(IWatchingObject watchingObject)
        {
            var setClassParameters = new SettingParameters();
            setClassParameters.AddObserver(watchingObject);
            setClassParameters.Do();
        }
    }
}
