/*
 * Opens a text log next to the application executable and writes lines to it. On construction the
 * file is created if absent. Once it has reached Parametry.LogMaxSizeKb kilobytes, it is copied to
 * the old-log file and restarted empty. Otherwise it is opened for appending. Any failure leaves
 * the writer null, so later writes are silently skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace PriraTro
{
    public class LogFile
    {
        private StreamWriter _logFile;
        /// <summary>
        /// The leading backslash lets the name be appended straight to Application.StartupPath,
        /// which has no trailing separator.
        /// </summary>
        private static string _fileName = "\\logfile.txt";
        private static string _fileNameOld = "\\logfile.old.txt";

        public LogFile()
        {
            Inicjalizacja();
        }

        public void Inicjalizacja()
        {
                try
                {
                    if (File.Exists(Application.StartupPath + _fileName) == false)
                    {
                        _logFile = new StreamWriter(Application.StartupPath + _fileName);
                    }
                    else
                    {
                        System.IO.FileInfo logfileInfo = new System.IO.FileInfo(Application.StartupPath + _fileName);
                        // With LogMaxSizeKb at 100, a file of 102400 bytes or more is rotated.
                        if (logfileInfo.Length >= Parametry.LogMaxSizeKb * 1024)
                        {
                            // Overwrites any earlier old log; the StreamWriter created next then
                            // truncates the current file.
                            logfileInfo.CopyTo(Application.StartupPath + _fileNameOld, true);

                            _logFile = new StreamWriter(Application.StartupPath + _fileName);
                        }
                        else
                        {
                             _logFile = File.AppendText(Application.StartupPath + _fileName);
                        }
                    }
                }
                catch
                { 
                    _logFile = null;
                }
        }

        /// <summary>
        /// Dodaje zdarzenie do logu
        /// </summary>
        /// <param name="text">Tekst do zapisania w logu</param>
        internal void Dodaj(string text)
        {
            if (_logFile != null)
            {
                _logFile.WriteLine(text);
                // Closing flushes the line to disk, and nothing reopens the writer, so one
                // instance serves one write.
                _logFile.Close();
            }
        }
        
    }
}
