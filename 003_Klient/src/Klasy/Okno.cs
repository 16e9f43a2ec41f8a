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
            // Assigning the designed client size again is not a no-op under Mono: without it the
            // window comes up 19 pixels short of the device's 240x320 layout.
            Size clientSize = form.ClientSize;
            form.ClientSize = clientSize;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(0, 0);
            form.WindowState = FormWindowState.Normal;
        }
    }
}
