/*
 * Plays wave files from the application folder as scan feedback through the native PlaySound
 * function of CoreDll. Found, NoFound and PlaySuccess each pick their own file, and each plays it
 * only when Parametry.PlayScanSound is true.
 */
using System;
using System.Runtime.InteropServices;

namespace Klient.Klasy
{
    public class Sound
    {
        [DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
        private static extern int WCE_PlaySound(string szSound, IntPtr hMod, int flags);

        /// <summary>
        /// Every exception from the native call is caught and discarded, so sound playback cannot
        /// throw into the scanning code that calls it.
        /// </summary>
        private void PlaySound(string filename) {
            try {
                Sound.WCE_PlaySound(filename, IntPtr.Zero, 131073);
            }
            catch {
            }
        }

        public void Found()
        {
            if (Parametry.PlayScanSound == true)
            {
                PlaySound(Program.ApplicationPath + "\\found.wav");
            }
        }

        public void NoFound()
        {
            if (Parametry.PlayScanSound == true)
            {
                PlaySound(Program.ApplicationPath + "\\nofound.wav");
            }
        }

        public void PlaySuccess()
        {
            if (Parametry.PlayScanSound == true)
            {
                PlaySound(Program.ApplicationPath + "\\ScanSuccess.wav");
            }
        }
    }
}
