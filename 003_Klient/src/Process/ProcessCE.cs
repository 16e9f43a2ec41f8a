using System;
using System.IO;

namespace Klient.Process
{
    /// <summary>
    /// Ends a running program given by its executable path (the vendors' keyboard-wedge tools that
    /// would take the scanner from this program).
    /// </summary>
    public static class ProcessCE
    {
        public static bool FindAndKill(string exePath)
        {
            bool killed = false;
            string name = Path.GetFileNameWithoutExtension(exePath.Replace('\\', Path.DirectorySeparatorChar));
            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcessesByName(name))
            {
                try
                {
                    process.Kill();
                    killed = true;
                }
                catch (Exception)
                {
                }
            }
            return killed;
        }
    }
}
