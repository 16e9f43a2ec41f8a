/*
 * Loads program settings. On first run it copies config.txt from the program folder into a .cfg
 * named after the assembly, then loads parameters, falling back to ParametrySubiekta when
 * Parametry.LoadParameters returns false or throws; SubiektGT then reads its settings whatever
 * happened before.
 */
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace PriraTro
{
    public class Ustawienia
    {
        /// <summary>
        /// Odczytuje ustawienia programu
        /// </summary>
        public void Odczytaj()
        {
            // Taking the parent of UserAppDataPath drops its version folder, so every version
            // shares the same .cfg.
            if (!File.Exists(Directory.GetParent(Application.UserAppDataPath) + @"\" +
              Assembly.GetExecutingAssembly().GetName().Name + ".cfg"))
            {
                //kopiuje plik konfiguracyjny zapisany w katalogu g³ównym wraz z akrualnym plikiem wykonywalnym
                // do katalogu danych aplikacji użytkownika

                try
                {
                    // A failed copy, such as a missing config.txt, is ignored and loading goes on.
                    File.Copy(Application.StartupPath + @"\config.txt", Directory.GetParent(Application.UserAppDataPath) + @"\" +
                      Assembly.GetExecutingAssembly().GetName().Name + ".cfg");
                }
                catch
                {
                }
            }

            try
            {
                if (Parametry.LoadParameters() == false)
                {
                    try
                    {
                        new ParametrySubiekta().Odczyt();
                    }
                    catch
                    {
                    }
                }

            }
            catch
            {
                //Zak³adam swoje ustawienia
                try
                {
                    new ParametrySubiekta().Odczyt();
                }
                catch
                {
                }
            }

            SubiektGT.GetInstance.OdczytajUstawienia();
        }
    }
}
