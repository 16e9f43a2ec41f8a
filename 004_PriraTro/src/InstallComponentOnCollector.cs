/*
 * Runs the device application manager ceappmgr.exe with the quoted path of a setup .ini file from
 * the ContentFiles folder beside the executable. InstallProgram and InstallSqlServer differ only
 * in which .ini they pass to InstallOnDevice. InstallOnDevice locates the executable, reports a
 * missing one with a message box, and otherwise runs it elevated and waits for it to finish.
 * Registered observers are told only about failures, through InstallingProgramOnCollectorError
 * with a message text; a successful run sends them nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace PriraTro
{
    public class InstallComponentOnCollector:IObserverObject
    {
        List<IWatchingObject> _obserwers = new List<IWatchingObject>();

        public void InstallProgram()
        {
            var relativePathToIniFile = @"ContentFiles\mgtol.ini";
            // The path is wrapped in double quotes because it is passed as a command-line
            // argument, where a startup folder containing spaces would otherwise split it.
            var pathToIniFile = "\"" + Application.StartupPath + "\\" + relativePathToIniFile + "\"";
            InstallOnDevice(pathToIniFile);
        }

        public void InstallSqlServer()
        {
            var relativePathToIniFile = @"ContentFiles\sql.ini";
            var pathToIniFile = "\"" + Application.StartupPath + "\\" + relativePathToIniFile + "\"";
            InstallOnDevice( pathToIniFile);
        }

        private void InstallOnDevice(string pathCabFile)
        {
            var pathToActiveSync = @"C:\Program Files\Microsoft ActiveSync\";
            try
            {
                pathToActiveSync = Environment.GetEnvironmentVariable("ProgramFiles") + @"\Microsoft ActiveSync\";
            }
            catch { }
            // sprawdzenie systemu operacyjnogo
            var operatingSystem = Environment.OSVersion;

            // Major version 6 switches to the WindowsMobile folder under windir instead of the
            // Program Files location chosen above.
            if (operatingSystem.Version.Major == 6)
            {  // wersja windows 7
                pathToActiveSync = Environment.GetEnvironmentVariable("windir") + @"\WindowsMobile\";
            }

            pathToActiveSync += "ceappmgr.exe";

            if (!File.Exists(pathToActiveSync))
            {
                if (operatingSystem.Version.Major == 6)
                {
                    // wersja windows 7
                    var message = "Nie można odnaleźć programu Windows Mobile Device.\nInstalacja zostanie przerwana.";
                    MessageBox.Show("Nie można odnaleźć programu Windows Mobile Device.\nInstalacja zostanie przerwana.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    InformObserwers(Information.InstallingProgramOnCollectorError, message);
                }
                else
                {
                    var message = "Nie można odnaleźć programu ActiveSync.\nInstalacja zostanie przerwana."; 
                    MessageBox.Show("Nie można odnaleźć programu ActiveSync.\nInstalacja zostanie przerwana.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    InformObserwers(Information.InstallingProgramOnCollectorError, message);
                }
            }
            else
            {
                try
                {
                    var process = new Process();
                    process.StartInfo.FileName = pathToActiveSync;
                    process.StartInfo.Arguments = pathCabFile;
                    // The runas verb asks Windows to start the program elevated, so the user may
                    // see a consent prompt; WaitForExit then blocks the calling thread until the
                    // program closes.
                    process.StartInfo.Verb = "runas";
                    process.Start();
                    process.WaitForExit();
                }
                catch (Exception ex)
                {
                    // A failure to start the process reaches observers as the exception message,
                    // with no message box.
                    InformObserwers(Information.InstallingProgramOnCollectorError, ex.Message);
                }
            }
        }

        private void InformObserwers(Information information, object objectData)
        {
            foreach (var observer in _obserwers)
            {
                observer.Update(information, objectData);
            }
        }

        public void AddObserver(IWatchingObject observer)
        {
             _obserwers.Add(observer);
        }

        public void DeleteObserver(IWatchingObject observer)
        {
            _obserwers.Remove(observer);
        }
    }
}
