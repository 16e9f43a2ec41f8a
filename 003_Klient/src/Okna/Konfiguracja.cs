using System.Drawing;
using System.Windows.Forms;
using Klient.Klasy;

namespace Klient
{
    /// <summary>
    /// The collector's settings window.
    /// </summary>
    public partial class Konfiguracja : Form
    {
        public Konfiguracja()
        {
            Text = "Konfiguracja";
            ClientSize = new Size(240, 320);
            Okno.StanOkna(this);
        }
    }
}
