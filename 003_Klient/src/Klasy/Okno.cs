using System.Drawing;
using System.Windows.Forms;

namespace Klient.Klasy
{
    /// <summary>
    /// Puts a window where the device shows it: at the top left corner of the screen.
    /// </summary>
    public static class Okno
    {
        public static void StanOkna(Form form)
        {
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(0, 0);
            form.WindowState = FormWindowState.Normal;
        }
    }
}
