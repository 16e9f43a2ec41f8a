using System;
using System.IO;
using System.Reflection;

namespace Klient.Klasy
{
    /// <summary>
    /// Appends timestamped messages to log.txt in the application's directory.
    /// </summary>
    public class Log
    {
        /// <summary>Zapisuje komunikat razem z data w logu błędów </summary>
        public void Write(string komunikat)
        {
            try
            {
                // Location is the executable's path, so the log sits next to the program. Any I/O
                // failure is swallowed so logging never breaks the caller.
                using (StreamWriter sw = File.AppendText(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\log.txt"))
                {
                    sw.WriteLine("Data: " + DateTime.Now.ToString());
                    sw.WriteLine("msg: " + komunikat);
                    sw.WriteLine("-----------------------");
                }
            }
            catch { }
        }

        
    }
}
